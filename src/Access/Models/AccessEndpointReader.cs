namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// A reader reached under a cached access endpoint; BLE summary events carry that endpoint.
    /// </summary>
    public class AccessEndpointReader : Reader
    {
        public string CacheAccessEndpoint { get; set; }
    }
}

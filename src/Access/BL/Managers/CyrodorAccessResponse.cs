namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// One record the server answered with.
    /// </summary>
    public class CyrodorAccessResponse<T>
    {
        public T Value { get; set; }
    }
}

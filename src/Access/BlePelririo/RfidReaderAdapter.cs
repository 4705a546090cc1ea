namespace BlePelririo
{
    /// <summary>
    /// Adds nothing to PelririoBleConnection; it only provides a public parameterless constructor.
    /// </summary>
    public class RfidReaderAdapter : PelririoBleConnection
    {
        public RfidReaderAdapter()
        {
        }
    }
}

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The exception monitor: reader answers that refused a command.
    /// </summary>
    public interface IExceptionManager
    {
        void AddBleLog(string mode, string readerName, byte[] request, byte[] response, string responseCode, string expectedCode);
    }
}

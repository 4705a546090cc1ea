namespace BlePelririo
{
    public partial class PelririoBleConnection
    {
        /// <summary>
        /// The link is up: a connection was made and its disconnect has not come yet.
        /// </summary>
        public bool IsConnection
        {
            get { return _waitDisconnect != null && !_waitDisconnect.Task.IsCompleted; }
        }
    }
}

namespace App.Ble {
    /// <summary>
    /// Disconnecting from Pelririo is on unless turned off through the constructor or setter.
    /// </summary>
    public class SessionOptions {
        public bool GetDisconnectFromPelririo() {
            return this.disconnectFromPelririo;
        }
        
        public void SetDisconnectFromPelririo(bool value) {
            this.disconnectFromPelririo = value;
        }
        
        private bool disconnectFromPelririo = true;
        
        public SessionOptions() {
        }
        
        public SessionOptions(bool disconnectFromPelririo) {
            this.SetDisconnectFromPelririo(disconnectFromPelririo);
        }
    }
}

using System;

namespace AccessControl
{
    /// <summary>
    /// Event payload with a single text message, which stays null until SetMessage is called.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        private string _message;

        public void SetMessage(string value)
        {
            _message = value;
        }

        public string GetMessage()
        {
            return _message;
        }
    }
}

/*
 * Exception whose message is a fixed string-table prefix followed by error text set after
 * construction.
 */
namespace App.Ble {
    using System;
    
    public class CommandException : Exception {
        private string errorText;
        
        public string GetErrorText() {
            return this.errorText;
        }
        
        public void SetErrorText(string value) {
            this.errorText = value;
        }
        
        /// <summary>
        /// If no text was set, the message is the prefix alone.
        /// </summary>
        public override string Message {
            get {
                return Resources.StringTable.GetString5() + this.GetErrorText();
            }
        }
    }
}

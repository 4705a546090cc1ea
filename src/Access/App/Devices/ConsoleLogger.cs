/*
 * ILogger that writes every level the same way to standard output, as the tag, a string-table
 * separator and the message on one line, so levels cannot be told apart in the output.
 */
namespace App.Devices {
    using System;
    using App.Ble;
    
    internal class ConsoleLogger : App.Ble.ILogger {
        public void Info(string tag, string message) {
            System.Console.WriteLine(tag + Resources.StringTable.GetString127() + message);
        }
        
        public void Debug(string tag, string message) {
            System.Console.WriteLine(tag + Resources.StringTable.GetString127() + message);
        }
        
        public void Warning(string tag, string message) {
            System.Console.WriteLine(tag + Resources.StringTable.GetString127() + message);
        }
        
        public void Error(string tag, string message) {
            System.Console.WriteLine(tag + Resources.StringTable.GetString127() + message);
        }
    }
}

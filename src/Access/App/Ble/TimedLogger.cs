/*
 * Logs messages through a static, replaceable ILogger sink and prefixes each with the milliseconds
 * elapsed since the same instance's previous message. Each instance starts its clock at
 * construction. SetSink affects every instance, and the default sink writes to the console.
 */
namespace App.Ble {
    using System;
    
    public class TimedLogger {
        private readonly string tag;
        
        private static ILogger GetSink() {
            return sink;
        }
        
        public static void SetSink(ILogger value) {
            sink = value;
        }
        
        private DateTime lastTime = System.DateTime.Now;
        
        public TimedLogger(string tag) {
            this.tag = tag;
        }
        
        public void Log(string message) {
            System.DateTime now = System.DateTime.Now;
            // The elapsed time is right-aligned in ten characters, followed by a string-table
            // separator and then the message; lastTime moves only after the sink call returns.
            GetSink().Info(this.tag, now.Subtract(this.lastTime).TotalMilliseconds.ToString().PadLeft(10) + Resources.StringTable.GetString1() + message);
            this.lastTime = now;
        }
        
        public void Debug(string message) {
            System.DateTime now = System.DateTime.Now;
            GetSink().Debug(this.tag, now.Subtract(this.lastTime).TotalMilliseconds.ToString().PadLeft(10) + Resources.StringTable.GetString1() + message);
            this.lastTime = now;
        }
        
        private static ILogger sink = new App.Devices.ConsoleLogger();
    }
}

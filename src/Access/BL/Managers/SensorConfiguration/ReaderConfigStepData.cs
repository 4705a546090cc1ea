using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// One payload of a configuration script, as it is written to the reader: the step it belongs
    /// to, its number in the run (0 for the closing reboot), the script's type, the hex payload and
    /// the server's extension steps for it.
    /// </summary>
    public class ReaderConfigStepData
    {
        public ReaderConfigStep Step { get; private set; }
        public int Index { get; private set; }
        public ReaderConfigType Type { get; private set; }
        public string Data { get; private set; }
        public IList<string> ExtensionData { get; set; }

        public ConfigState State => Step.State;

        public ReaderConfigStepData(ReaderConfigStep step, int index, ReaderConfigType type, string data = null)
        {
            this.Step = step;
            this.Index = index;
            this.Type = type;
            this.Data = data;
        }
    }
}

using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    public partial class AdvanceTestingPage
    {
        // The timings (ms) the BLE events reported during the current run, and the title of the
        // last one.
        private List<long> totalTimes;
        private string currentTitle;
        // Which test the last run was: the hardware-info read (true) or the door-open (false).
        private bool isReadHardwareInfo;
        // The reader under test.
        private Reader iSensor;
        private string readHardwareInfoCount;
        private string authenByScanningCount;
    }
}

/*
 * Holds four integer version numbers for a device's firmware parts, all set by the constructor.
 * Afterwards only the STM application value can change; the other three are read-only through
 * getters.
 */
namespace App.Devices {
    public class FirmwareVersion {
        //GENERAL

        private int application;

        private int bootloader;

        private int softdevice;

        private int stmApplication;

        public int GetSoftDevice() {
            return softdevice;
        }

        public int GetBootloader() {
            return bootloader;
        }

        public int GetApplication() {
            return application;
        }

        public int GetStmApplication() {
            return stmApplication;
        }

        public void SetStmApplication(int value) {
            stmApplication = value;
        }

        /// <summary>
        /// The parameter order differs from the field order, so callers must pass softdevice,
        /// bootloader, application, then stmApplication.
        /// </summary>
        public FirmwareVersion(int softdevice, int bootloader, int application, int stmApplication) {
            this.application = application;
            this.bootloader = bootloader;
            this.softdevice = softdevice;
            this.stmApplication = stmApplication;
        }
    }
}

using System;
using System.Collections.ObjectModel;
using System.Linq;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.ViewModels;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller
{
    /// <summary>
    /// The sections InitAdmin and InitWallet list, built from what the last read of the reader
    /// gave (sensorVersion, sensorOperationInfo, samDetail, wifiInfo, hardwareInfo). As the other
    /// creators, each starts a new groupInfoData and returns null when it has nothing to show.
    /// </summary>
    public partial class ReaderInformationsPage
    {
        private static string hex(byte[] bytes)
        {
            return bytes != null && bytes.Length > 0 ? BitConverter.ToString(bytes).Replace("-", "") : null;
        }

        private SensorInformation section(string headerTitle)
        {
            if (groupInfoData.Count == 0)
            {
                return null;
            }
            return new SensorInformation(groupInfoData)
            {
                HeaderTitle = headerTitle
            };
        }

        private void addRowDataIfAny(string title, string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                addRowData(title, value);
            }
        }

        /// <summary>
        /// The reader's main chip: serial, BLE address, firmware and bootloader versions, hardware
        /// revision. The revision row is kept in HarwareRevisonCell and can be edited while keys
        /// can be programmed.
        /// </summary>
        private SensorInformation createHardwareInfoSection()
        {
            groupInfoData = new ObservableCollection<CellViewModel>();
            HarwareRevisonCell = null;
            addRowDataIfAny(TranslationData.SENSOR_SERIAL, iReader.Serial);
            addRowDataIfAny(TranslationData.SENSOR_BLE_MAC_ADDRESS, iReader.BLEMacAddress);
            addRowDataIfAny(TranslationData.SENSOR_BLE_VERSION, iReader.getMainBleVersionDescription());
            addRowDataIfAny(TranslationData.MAIN_BLE_BOOTLOADER, sensorVersion?.Master?.bootloaderVersion.getVersionDesciption());
            if (sensorVersion != null)
            {
                addRowData(TranslationData.SENSOR_HARDWARE_REVISION, sensorVersion.hardwareRevision?.Version.getVersionDesciption(), editable: canProgramKey);
                HarwareRevisonCell = groupInfoData.Last();
            }
            return section(TranslationData.SENSOR_HARDWARE_INFORMATION);
        }

        /// <summary>
        /// Temperatures of the reader's chips and its supply voltages.
        /// </summary>
        private SensorInformation createHealthCheckInfoSection()
        {
            if (sensorOperationInfo == null)
            {
                return null;
            }
            groupInfoData = new ObservableCollection<CellViewModel>();
            if (sensorOperationInfo.Master != null)
            {
                addRowData(TranslationData.MAIN_BLE_TEMPERATURE, sensorOperationInfo.Master.Temperature.ToString());
            }
            if (sensorOperationInfo.Wifi != null)
            {
                addRowData(TranslationData.WIFI_TEMPERATURE, sensorOperationInfo.Wifi.Temperature.ToString());
            }
            var power = sensorOperationInfo.sensorPower;
            if (power != null)
            {
                addRowData(TranslationData.SENSOR_VOLTAGE_CURRENT, power.currentVoltage);
                addRowData(TranslationData.SENSOR_VOLTAGE_MIN, power.minVoltage);
                addRowData(TranslationData.SENSOR_VOLTAGE_MAX, power.maxVoltage);
            }
            return section(TranslationData.HEALTH_CHECK_INFORMATION);
        }

        /// <summary>
        /// The keypad of a reader that has one: its firmware and bootloader (the first peripheral
        /// the reader reports) and temperature.
        /// </summary>
        private SensorInformation createKeypadInfoSection()
        {
            var keypad = sensorVersion?.Peripherals?.FirstOrDefault();
            if (keypad == null)
            {
                return null;
            }
            groupInfoData = new ObservableCollection<CellViewModel>();
            addRowDataIfAny(TranslationData.KEYPAD_FW, keypad.appVersion.getVersionDesciption());
            addRowDataIfAny(TranslationData.KEYPAD_BOOTLOADER, keypad.bootloaderVersion.getVersionDesciption());
            var temperature = sensorOperationInfo?.Peripherals?.FirstOrDefault(p => p.peripheralId == keypad.peripheralId);
            if (temperature != null)
            {
                addRowData(TranslationData.KEYPAD_TEMPERATURE, temperature.Temperature.ToString());
            }
            return section(TranslationData.KEYPAD_SECTION_TITLE);
        }

        /// <summary>
        /// The Wi-Fi module of a reader that has one: versions, MAC address, server connection.
        /// </summary>
        private SensorInformation createWifiInfoSection()
        {
            if (!iReader.IsSupportWifi())
            {
                return null;
            }
            groupInfoData = new ObservableCollection<CellViewModel>();
            addRowDataIfAny(TranslationData.WIFI_VERSION, sensorVersion?.Wifi?.appVersion.getVersionDesciption());
            addRowDataIfAny(TranslationData.WIFI_BOOTLOADER_VERSION, sensorVersion?.Wifi?.bootloaderVersion.getVersionDesciption());
            addRowDataIfAny(TranslationData.SENSOR_WIFI_MACADDRESS, iReader.WifiMacAddress);
            var info = wifiInfo?.getWifiInfoV2();
            if (info != null)
            {
                if (info.serverConnInfo != null)
                {
                    addRowData(TranslationData.SERVER_CONNECT_STATE, info.serverConnInfo.connState.ToString());
                }
                if (info.disconnectInfo != null)
                {
                    addRowData(TranslationData.WIFI_DISCONNECT_REASON, info.disconnectInfo.disconnectReason);
                }
                addRowData(TranslationData.SECURE_BOOT, info.secureBoot ? TranslationData.YES : TranslationData.NO);
                addRowData(TranslationData.FLASH_ENCRYPT, info.flashEncrypt ? TranslationData.YES : TranslationData.NO);
            }
            return section(TranslationData.WIFI_INFORMATION);
        }

        /// <summary>
        /// The SAM: its serial and authentication session (SensorVersion) and its applet
        /// (SamDetail).
        /// </summary>
        private SensorInformation createSamInfoSection()
        {
            if (sensorVersion?.Sam == null && samDetail == null)
            {
                return null;
            }
            groupInfoData = new ObservableCollection<CellViewModel>();
            addRowDataIfAny(TranslationData.SAM_SERIAL, hex(sensorVersion?.Sam?.Serial));
            if (sensorVersion?.Sam != null)
            {
                addRowData(TranslationData.SAM_AUTHEN_SESSION, sensorVersion.Sam.samAuthSession);
            }
            addRowDataIfAny(TranslationData.SAM_APPLET_VERSION, hex(samDetail?.samAppletVersion));
            addRowDataIfAny(TranslationData.SAM_UNIQUE_ID, hex(samDetail?.samAppletUniqueId));
            return section(TranslationData.SAM_INFORMATION);
        }

        /// <summary>
        /// The HID SIO module: version, firmware id and serial.
        /// </summary>
        private SensorInformation createSioInfoSection()
        {
            var sio = sensorVersion?.sioVersion;
            if (sio == null)
            {
                return null;
            }
            groupInfoData = new ObservableCollection<CellViewModel>();
            addRowDataIfAny(TranslationData.SIO_VERSION, hex(sio.Version));
            addRowDataIfAny(TranslationData.SIO_FIRMARE_ID, hex(sio.firmwareId));
            addRowDataIfAny(TranslationData.SIO_SERIAL, hex(sio.serialNumber));
            return section(TranslationData.SIO_INFORMATION);
        }

        /// <summary>
        /// The lidar of a reader that has one: device, revision, module type and driver.
        /// </summary>
        private SensorInformation createLidarInfoSection()
        {
            var lidar = sensorVersion?.lidarVersion;
            if (lidar == null)
            {
                return null;
            }
            groupInfoData = new ObservableCollection<CellViewModel>();
            addRowData(TranslationData.DEVICE_MODEL, lidar.DeviceId);
            addRowData(TranslationData.REVISION_ID, lidar.RevisionId);
            addRowData(TranslationData.LIDAR_MODE, lidar.ModuleType);
            addRowDataIfAny(TranslationData.DRIVER_VERSION, lidar.DriverVersion);
            return section(TranslationData.LIDAR_INFORMATION);
        }

        /// <summary>
        /// The manufacture data of the main board and the antenna, in hex.
        /// </summary>
        private SensorInformation createManufactureInfoSection()
        {
            var data = sensorVersion?.manufactureData;
            if (data == null)
            {
                return null;
            }
            groupInfoData = new ObservableCollection<CellViewModel>();
            addRowDataIfAny(TranslationData.MANUFACTURE_INFORMATION_MASTER_PROGRAM_DATE, hex(data.Master));
            addRowDataIfAny(TranslationData.MANUFACTURE_INFORMATION_ANTENNA_PROGRAM_DATE, hex(data.Antenna));
            return section(TranslationData.MANUFACTURE_INFORMATION);
        }
    }
}

using System.Security.Cryptography;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.TranslatorUtils;


namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// Values are wire bytes; changing them breaks readers.
    /// </summary>
    public enum ReaderConfigType
    {
        /// <summary>
        /// The low three bits read as flags: 4 old reader, 2 Tx power, 1 auto-dis; e.g. 0x07 =
        /// 4+2+1.
        /// </summary>
        NewReader = 0x00,
        NewReaderAutoDis = 0x01,
        NewReaderTxPower = 0x02,
        NewReaderTxPowerAutoDis = 0x03,
        OldReader = 0x04,
        OldReaderAutoDis = 0x05,
        OldReaderTxPower = 0x06,
        OldReaderTxPowerAutoDis = 0x07,

        /// <summary>
        /// From 0x08 on, values are plain ordinals with no flag meaning.
        /// </summary>
        ResetStock = 0x08,
        IotSensorUsbNewReader = 0x09,
        IotSensorUsbOldReader = 0x0A,
        OneCommandNewReader = 0x0B,
        OneCommandOldReader = 0x0C,
        OneCommandIotNewSensor = 0x0D,
        OneCommandIotOldSensor = 0x0E,
        UpdateOSDP = 0x0F,
        RestartHidReader = 0x10,
        SendCLICommand = 0x11,
        /// <summary>
        /// Written as 0x012, yet C# reads it as hex 0x12 (18), not decimal 12.
        /// </summary>
        SendLocateByCLICommand = 0x012,
        SendCLICommandAndReboot = 0x013,
        CustomOSDP = 0x014,
        UpdateLEDInfo = 0x015,
        PowerCycleRModule = 0x016,
        Reboot = 0x017,

        /// <summary>
        /// Unknow is 0x18, next after Reboot at 0x17.
        /// </summary>
        Unknow = 0x18,
        Configure,
        CreateReader,
        NormalReader,
        PullDataG1Stock,
        ReadSAM,
        UpdateStockDeleteCred,

        /// <summary>
        /// The steps ReaderService chains in a ReaderConfigurationCollection (appended after
        /// the wire values, so those stay as they are).
        /// </summary>
        start_connect,
        remove_all_bonded,
        remove_all_bonded_next_close,
        restart_hid,
        stop_hid,
        send_otp_command,
        switch_to_wallet_mode,
        switch_to_app_mode,
        disable_locate,
        power_cycle,
        reboot,
        reboot_wait_restore,
        action_led,
        write_question_sheet,
        write_wallet_command,
        write_custom_conf,
        write_gpio_control,
        reader_baud,
        reader_address_delay,
        link_type,
        conf_osdp,
        write_osdp_detail,
        read_pelririo_info,
        read_wifi_info,
        calculate_wifi_status,
        generate_transport_key,
        factory_reset,

        /// <summary>
        /// The page-level requests of the sensor parameter pages (BaseParamsPage): a new reader
        /// and a changed one; PelririoCommander maps them to the scripts above.
        /// </summary>
        ADD_READER,
        CHANGE_PARAMS,

        /// <summary>
        /// The requests of SensorParamPage (a new reader: Trigger, a changed one: Update; each with the
        /// auto-disconnect form) and of VirtualWalletParamsPage; PelririoCommander maps them too.
        /// </summary>
        Trigger,
        TriggerAutoDisconnect,
        Update,
        UpdateAutoDisconnect,
        VIRTUAL_WALLET,
        VIRTUAL_WALLET_EDIT
    }
}

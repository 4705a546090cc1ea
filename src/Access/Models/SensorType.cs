namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// NOT_SET is 0, and the rest count up from 1 in declaration order.
    /// </summary>
    public enum SensorType
    {
        NOT_SET = 0,
        DOOR,
        DOOR_WITH_RELAY,
        GATE,
        COMPUTER,
        PRINTER,
        ELEVATOR,
        WORKSTATION,
        VIRTUAL_WALLETS,
        MEETING_SPACE,
        DOOR_STRIKE,
        Touchers,
        TOUCHER_READER,
        READER,
        ARMADILLO_READER,
        TOUCHER_POCKET,
        BT101,
        BT0801,
        BT0802,
        BLE_SENSOR_T0815,
        BLE_SENSOR_T08151,
        BLE_SENSOR_L0815,
        // The reader positions A.J's sensor-type names table names (SensorTypeConverter parses server text by name).
        outside,
        inside,
        sas,
        sas_prop,
        combo,
        combo_prop,
        outside_prop,
        inside_prop,
        sas_out,
        combo_led,
        // The sensor type VirtualWalletParamsPage gives a reader it sets up as a virtual wallet.
        WIEGAND_DESFIRE
    }

}

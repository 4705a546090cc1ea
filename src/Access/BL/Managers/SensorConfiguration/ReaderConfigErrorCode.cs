/*
 * Reader configuration error codes with explicit values from 0x00 to 0x0B; 0x01 is unassigned.
 */
namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    public enum ReaderConfigErrorCode
    {
        NOT_DEFINED = 0x00,
        SET_DATA_FAIL = 0x02,
        SENSOR_NOT_SUPPORT = 0x03,
        WRONG_DATA_LENGTH = 0x04,
        RESET_ERROR = 0x05,
        DATA_INVALID = 0x06,
        TIMEOUT = 0x07,
        ST_SECURITY_ERROR = 0x08,
        ST_KEY_NOT_FOUND = 0x09,
        ST_DATA_EXITSTED = 0x0A,
        UNKNOW = 0x0B
    }
}

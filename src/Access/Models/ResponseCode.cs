/*
 * Two-byte status words as enum values; UNKNOW is 0 and SUCCESS is 0x9000, while the rest are
 * error codes.
 */
namespace com.cyrodor.Access.Models
{
    public enum ResponseCode
    {
        UNKNOW = 0,

        SUCCESS = 0x9000,
        NO_SUPPORT = 0x6D00,
        WRONG_DATA_LENGTH = 0x6700,
        RESET_ERROR = 0x6400,
        SET_DATA_FAIL = 0x6401,

        DATA_INVALID = 0x6988,
        TIMEOUT = 0x6A82,
        ST_SECURITY_ERROR = 0x6982
    }
}

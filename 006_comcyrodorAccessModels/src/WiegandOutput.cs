namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// WIEGAND_OUTPUT_UNKNOWN is 0xFFFF, so 0 matches no member.
    /// </summary>
    public enum WiegandOutput
    {
        OSDP_LINES = 1,
        DEFAULT_LINES = 2,
        READER_WIEGAND_LINES = 3,

        WIEGAND_OUTPUT_UNKNOWN = 0xFFFF
    }

}

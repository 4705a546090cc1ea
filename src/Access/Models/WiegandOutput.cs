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

        WIEGAND_OUTPUT_UNKNOWN = 0xFFFF,

        // The names HIDRModuleSection picks the R-module's lines by (aliases, values kept).
        SeosOsdpLines = OSDP_LINES,
        Default = DEFAULT_LINES,
        SeosWiegandLines = READER_WIEGAND_LINES
    }

}

namespace Cyrodor.ZalleRix.CardSimLib
{
    /// <summary>
    /// How an APDU command is framed for the reader: a plain request, a get or a secure write, or the
    /// request for the reader's supported configuration tags.
    /// </summary>
    public enum APDU_CMD_TYPE
    {
        DEFAULT,
        GetCommand,
        WriteSecure,
        APDU_GET_SUPPORT_TAGS
    }
}

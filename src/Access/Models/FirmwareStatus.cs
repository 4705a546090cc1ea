/*
 * Firmware release states, each with a Description attribute from System.ComponentModel that holds
 * its short text form, such as "B" for Beta or "R" for Release.
 */
using System.ComponentModel;

namespace com.cyrodor.Access.Models
{
    public enum FirmwareStatus
    {
        [Description("NONE")]
        None,
        [Description("B")]
        Beta,
        [Description("O")]
        Old,
        [Description("R")]
        Release,
        [Description("T")]
        Test,
        [Description("LATEST")]
        LATEST,
        [Description("OLDER")]
        OLDER,
        [Description("INSTALLED")]
        INSTALLED
    }
}

using System;
using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
    /// <summary>
    /// How the app answers a reader's response; the reader sends it as one byte. The values are flags:
    /// UtilsHelper.CheckResponseMode matches on any shared bit.
    /// </summary>
    [Flags]
    [ProtoContract(Name = @"ResponseUIType")]
    public enum ResponseUIType : byte
    {
        [ProtoEnum(Name = @"VIBRATE")]
        VIBRATE = 0x01,
        [ProtoEnum(Name = @"SEE_EVERY_BEEP_LIGHT")]
        SEE_EVERY_BEEP_LIGHT = 0x02,
        [ProtoEnum(Name = @"REPORT_ACCESS")]
        REPORT_ACCESS = 0x04,
        [ProtoEnum(Name = @"DisplayRfid")]
        DisplayRfid = 0x08,
        [ProtoEnum(Name = @"MUST")]
        MUST = 0x10,
        [ProtoEnum(Name = @"Responsebutton")]
        Responsebutton = 0x20,
        [ProtoEnum(Name = @"RequestResponseGatewayNoRelayPulse")]
        RequestResponseGatewayNoRelayPulse = 0x40,
        [ProtoEnum(Name = @"ALL")]
        ALL = VIBRATE | SEE_EVERY_BEEP_LIGHT | REPORT_ACCESS | DisplayRfid | MUST | Responsebutton,
        [ProtoEnum(Name = @"All")]
        All = ALL
    }
}

using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
    /// <summary>
    /// Output format of the keys typed on the reader's keypad.
    /// </summary>
    [ProtoContract()]
    public enum KeypadDataFormat
    {
        [ProtoEnum(Name = @"FORMAT_UNKNOWN")]
        FormatUnknown = 65535,
        [ProtoEnum(Name = @"ASCII")]
        Ascii = 1,
        [ProtoEnum(Name = @"BCD")]
        Bcd = 2,
        [ProtoEnum(Name = @"CHAR")]
        Char = 3,
        [ProtoEnum(Name = @"DORADO")]
        Dorado = 4,
        [ProtoEnum(Name = @"PRESS_AND_RELEASE")]
        PressAndRelease = 5
    }

    /// <summary>
    /// When the keypad's back light is on.
    /// </summary>
    [ProtoContract()]
    public enum BackLightMode
    {
        [ProtoEnum(Name = @"BL_MODE_UNKNOWN")]
        BlModeUnknown = 65535,
        [ProtoEnum(Name = @"ALWAYS_OFF")]
        AlwaysOff = 1,
        [ProtoEnum(Name = @"ALWAYS_ON")]
        AlwaysOn = 2,
        [ProtoEnum(Name = @"ON_BY_CARD_READ")]
        OnByCardRead = 3,
        [ProtoEnum(Name = @"ON_KEYPRESS")]
        OnKeypress = 4
    }

    /// <summary>
    /// State of the reader's relay.
    /// </summary>
    [ProtoContract()]
    public enum RelayState
    {
        [ProtoEnum(Name = @"STATE_UNKNOWN")]
        StateUnknown = 65535
    }

    /// <summary>
    /// How the reader watches its power supply; Monitor is what an unset field reads as.
    /// </summary>
    [ProtoContract()]
    public enum PowerMonitorMode
    {
        [ProtoEnum(Name = @"MONITOR")]
        Monitor = 1
    }

    /// <summary>
    /// The reader events a UI pattern (LEDs and buzzer) is played for.
    /// </summary>
    [ProtoContract()]
    public enum EventUI
    {
        [ProtoEnum(Name = @"EVENT_UI_UNKNOWN")]
        EventUiUnknown = 65535
    }

    /// <summary>
    /// What a sensor input line is wired to. Unknown is the zero value, which an unset field reads as.
    /// </summary>
    [ProtoContract()]
    public enum SensorInputType
    {
        [ProtoEnum(Name = @"INPUT_TYPE_UNKNOWN")]
        InputTypeUnknown = 0,
        [ProtoEnum(Name = @"MOTION")]
        Motion = 1,
        [ProtoEnum(Name = @"RELAY_CONTROL")]
        RelayControl = 2
    }

    /// <summary>
    /// How a sensor input is sensed. Unknown is the zero value, which an unset field reads as.
    /// </summary>
    [ProtoContract()]
    public enum SensorInputSenseType
    {
        [ProtoEnum(Name = @"INPUT_SENSE_TYPE_UNKNOWN")]
        InputSenseTypeUnknown = 0,
        [ProtoEnum(Name = @"NONE")]
        None = 1
    }

    /// <summary>
    /// The input line of the reader. Unknown is the zero value, which an unset field reads as.
    /// </summary>
    [ProtoContract()]
    public enum SensorInputLine
    {
        [ProtoEnum(Name = @"INPUT_LINE_UNKNOWN")]
        InputLineUnknown = 0,
        [ProtoEnum(Name = @"LINE_ONE")]
        LineOne = 1,
        [ProtoEnum(Name = @"LINE_THREE")]
        LineThree = 3
    }
}

namespace App.Card
{
    /// <summary>
    /// The form of a firmware stream: Secondary is a zip package, Tertiary a serialized
    /// FirmwareFile.
    /// </summary>
    public enum LinkMode
    {
        Secondary,
        Tertiary
    }

    /// <summary>
    /// The bootloader type a device reports, one byte of its answer; None when it does not answer.
    /// </summary>
    public enum PairingMode : byte
    {
        None = 0,
        OS = 1,
        Secure = 2
    }

    /// <summary>
    /// A firmware transfer the caller can start and abort, reporting its stage and progress.
    /// </summary>
    public interface IDataTransferSession
    {
    }

    /// <summary>
    /// Nordic secure DFU control-point object types: A is the command (init packet) object, a the
    /// data object.
    /// </summary>
    public enum ControlOpcode : byte
    {
        A = 0x01,
        a = 0x02
    }

    /// <summary>
    /// The request opcodes a Nordic secure DFU response (0x60) answers: A create, a set receipt
    /// notification, B calculate checksum, b execute, C select.
    /// </summary>
    public enum ResponseOpcode : byte
    {
        A = 0x01,
        a = 0x02,
        B = 0x03,
        b = 0x04,
        C = 0x06
    }
}

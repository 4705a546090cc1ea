namespace App.Devices
{
    /// <summary>
    /// How a firmware transfer, or one step of it, ended. Idle means no result yet: keep waiting.
    /// The parse codes of a firmware archive are taken from here too.
    /// </summary>
    public enum TransferStatus
    {
        Idle,
        Sent,
        Receiving,
        Received,
        PacketQueued,
        PacketSent,
        ChunkSkipped,
        SessionReady,
        TransferCompleted,
        TransferCancelled,
        TransferPaused,
        TransferResumed
    }

    /// <summary>
    /// The stage a firmware transfer has reached, reported to the caller as it goes.
    /// </summary>
    public enum ProgressStage
    {
        Handshaking,
        Initializing,
        Initialized,
        Authenticating,
        Authenticated,
        Transmitting,
        Transmitted,
        Verifying
    }

    /// <summary>
    /// The kind of a firmware archive, written to the device as one byte before the transfer.
    /// </summary>
    public enum PartFlags : byte
    {
        Signed = 1,
        Final = 2
    }

    /// <summary>
    /// Where a BleApduChannel stands in an exchange.
    /// </summary>
    public enum ChannelState
    {
        AwaitingResponse,
        Receiving,
        Received,
        Failed
    }

    /// <summary>
    /// Where a BleCardChannel stands: waiting for the next command, receiving one, or closed. It
    /// starts waiting for a command.
    /// </summary>
    public enum ExchangeState
    {
        AwaitingCommand,
        ReceivingCommand,
        Closed
    }
}

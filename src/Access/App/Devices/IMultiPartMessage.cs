namespace App.Devices
{
    /// <summary>
    /// A firmware update sent part by part: for the current part its type flags, its size header,
    /// its init packet and its image, and the move to the next part.
    /// </summary>
    public interface IMultiPartMessage
    {
        PartFlags Flags();

        FirmwareVersion PartHeader();

        /// <summary>The init packet of the current part (its .dat file).</summary>
        byte[] Checksum();

        /// <summary>The image of the current part (its .bin file).</summary>
        byte[] Payload();

        bool HasNextPart();

        void SwitchToNextPart();
    }
}

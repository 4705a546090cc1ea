namespace AccessUtilities
{
    /// <summary>
    /// The reader distance filter that DoorAccessService reads when it lists the doors to choose
    /// from; no other file gives its value.
    /// </summary>
    internal static class _AccessSettings
    {
        internal static class Settings
        {
            /// <summary>
            /// Distance filter in metres; readers up to three times this far are offered.
            /// </summary>
            public const double RSSI_DISTANCE_METER_FILTER = 1;
        }
    }
}

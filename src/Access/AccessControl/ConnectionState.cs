namespace AccessControl
{
    /// <summary>
    /// Disconnected is zero, so a new ConnectionState starts as Disconnected.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting,
        Failed,
        Lost,
        // The app's scanning modes, which AppManager applies. CurrentState is the sentinel for
        // "reapply the mode already held".
        CurrentState,
        CBeacon,
        BothScanning,
        BothScanningBackground,
        OnlyScanning,
        PowerOn,
        Active,
        LEASHING_SLAVE,
        // Short names the leashing code uses: A is the leashing mode, B the beacon monitoring
        // without leashing, C the background form chosen on restoration.
        A = OnlyScanning,
        B = CBeacon,
        C = BothScanningBackground
    }
}

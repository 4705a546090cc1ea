namespace com.cyrodor.Access.CoreUtils.Helpers
{
    /// <summary>
    /// Reader.PeripheralId values with a meaning of their own. A wireless-case broadcaster
    /// advertises for another reader (its helper); 0 and -1 mean no peripheral.
    /// </summary>
    public static class PeripheralBehavior
    {
        public const int WirelessCaseBroadcaster = 9;
    }
}

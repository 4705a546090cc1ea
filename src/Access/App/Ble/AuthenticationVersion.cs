namespace App.Ble {
    using ProtoBuf;

    /// <summary>
    /// The authentication version of AuthInfo; Unknown is the zero value, which an unset field
    /// reads as.
    /// </summary>
    [ProtoContract()]
    public enum AuthenticationVersion {
        [ProtoEnum(Name = @"UNKNOWN")]
        Unknown = 0
    }
}

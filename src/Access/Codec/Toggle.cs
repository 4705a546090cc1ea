namespace Codec {
    /// <summary>
    /// The handler a Descriptor carries.
    /// </summary>
    public delegate void Toggle();
}

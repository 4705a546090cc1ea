using ProtoBuf;

namespace Cyrodor.ZalleRix.CardSimLib.Proto
{
    /// <summary>
    /// The device features a reader reports to the supports-dev-config request
    /// (ReaderManager.GetDevConfigInfo). No field of it is read by the code, so none is declared:
    /// what the reader sends is kept in the extension data and written back unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class AvailableFeatures : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}

// Device stands in a namespace of its own: in Cyrodor.ZalleRix.CardSimLib.Proto its name would
// clash with Xamarin.Forms.Device and Cyteno.Core.Services.Device in every file that imports both.
namespace Cyrodor.ZalleRix.CardSimLib.Proto.DeviceConfig
{
    /// <summary>
    /// The device configuration a reader answers to the get-device-configuration request
    /// (ReaderManager.GetDevConfigInfo). As with AvailableFeatures, no field is read by the code, so
    /// the reader's fields are kept in the extension data.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class Device : IExtensible
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}

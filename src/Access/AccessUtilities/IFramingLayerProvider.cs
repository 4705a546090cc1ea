/*
 * Supplies the FramingExchanger to use for a given reader.
 */
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;

namespace AccessUtilities
{
    public interface IFramingLayerProvider
    {
        global::App.Bluetooth.FramingExchanger GetFramingLayer(com.cyrodor.Access.Models.Reader reader);
    }
}

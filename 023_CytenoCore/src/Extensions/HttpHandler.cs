using System.Net.Http;

namespace Cyteno.Core.Extensions
{
    /// <summary>
    /// Says whether the handler serves the app itself or the SDK.
    /// </summary>
    public enum HandleMode {
        App,
        Sdk
    }

    public interface HttpHandler
    {
        HandleMode Mode { get; set; }

        HttpMessageHandler GetHandler();
    }
}

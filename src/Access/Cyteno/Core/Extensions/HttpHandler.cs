using System.Net.Http;

namespace Cyteno.Core.Extensions
{
    /// <summary>
    /// Says whether the handler serves the app itself or the SDK; NONE asks for the default handler.
    /// </summary>
    public enum HandleMode {
        App,
        Sdk,
        NONE
    }

    public interface HttpHandler
    {
        HandleMode Mode { get; set; }

        HttpMessageHandler GetHandler();
    }
}

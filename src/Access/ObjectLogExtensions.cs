using Newtonsoft.Json;

namespace com.cyrodor.Access
{
    /// <summary>
    /// Logging from any object as CyroDor SensorProfileViewerPaging writes it
    /// (this.Log().QueueInformation(this.Tag(), data)): the data is written as JSON to the app's
    /// log (Cyteno.Core.Services.Log).
    /// </summary>
    public static class ObjectLogExtensions
    {
        public static ObjectLogger Log(this object source)
        {
            return ObjectLogger.Instance;
        }

        /// <summary>
        /// The object's tag in the log: its type's name.
        /// </summary>
        public static string Tag(this object source)
        {
            return source?.GetType().Name ?? string.Empty;
        }
    }

    public class ObjectLogger
    {
        internal static readonly ObjectLogger Instance = new ObjectLogger();

        public void QueueInformation(string tag, object data)
        {
            Cyteno.Core.Services.Log.Info(tag, JsonConvert.SerializeObject(data, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore }));
        }
    }
}

using Newtonsoft.Json;

namespace com.cyrodor.Access.BL.Managers
{
    public static class JsonHelper
    {
        public static string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}

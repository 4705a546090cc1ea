/*
 * Turns notification payloads into a type name plus JSON and back, so a BaseNotify can travel
 * through a notification as two strings. Convert resolves the type name, rejects anything that is
 * not a BaseNotify, and deserializes with type-name handling turned off.
 */
using System;
using com.cyrodor.Access.Models;
using AccessControl;
using Newtonsoft.Json;

namespace Platform
{
    public class NotificationSerializer
    {
        public static BaseNotify Convert(string type, string json)
        {
            // If either string is missing, the result is null rather than an exception.
            if (type == null || json == null) return null;
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.None
            };
            // Type.GetType with a bare full name, as produced by GetNotificationType, only finds
            // types in the calling assembly or mscorlib; other loaded assemblies are searched next.
            Type theType = Type.GetType(type);
            if (theType == null)
            {
                // The first assembly that returns a match wins, so a type name defined in several
                // loaded assemblies resolves to whichever is found first.
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    theType = assembly.GetType(type);
                    if (theType != null) break;
                }
            }

            // Check the type
            if (theType == null || !typeof(BaseNotify).IsAssignableFrom(theType)) return null;
            var objectWithType = JsonConvert.DeserializeObject(json, theType, settings);
            if (objectWithType is BaseNotify noticationObject) return noticationObject;
            return null;
        }

        public static string GetNotificationData(BaseNotify data)
        {
            if (data != null)
                return JsonExtensions.ToJson(data);
            return null;
        }

        public static string GetNotificationType(BaseNotify data)
        {
            // The full name, without the assembly, is what Convert expects back as its type
            // argument.
            return data?.GetType().FullName;
        }
    }
}

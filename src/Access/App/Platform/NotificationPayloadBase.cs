/*
 * Gives notification payload classes in the App layer a common BaseNotify ancestor.
 */
using Platform;

namespace App.Platform
{
    public abstract class NotificationPayloadBase : BaseNotify
    {
        protected NotificationPayloadBase()
        {
        }
    }
}

using System.Threading.Tasks;

namespace com.cyrodor.Access.UI.Utils
{
    public static partial class Toast
    {
        /// <summary>
        /// An error toast as the sensor configuration sections raise it (SecondMediaSection.ValidData):
        /// the title and text are translated when isTranslationRequired is set; isInforNeeded asks
        /// for the error code in the title, which the coded error always puts there.
        /// </summary>
        public static Task<bool> Error(int errorCode, string title, string description, bool isTranslationRequired, bool isInforNeeded)
        {
            return Error(isInforNeeded ? errorCode : -1, title, description, isTranslationRequired);
        }
    }
}

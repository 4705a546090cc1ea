using PhoneNumbers;

namespace com.cyrodor.Access.Utils
{
    /// <summary>
    /// Phone numbers in the form the server takes them.
    /// </summary>
    public static class PhoneNumberExtension
    {
        /// <summary>
        /// The number in E.164 form (+ and digits only) read in the region; text that is no
        /// phone number is given back as it stands.
        /// </summary>
        public static string GetSanitizedE164Phone(this string phoneNumber, string regionCode = null)
        {
            try
            {
                var phoneUtil = PhoneNumberUtil.GetInstance();
                var phone = phoneUtil.Parse(phoneNumber, regionCode);
                return phoneUtil.Format(phone, PhoneNumberFormat.E164);
            }
            catch (NumberParseException)
            {
                return phoneNumber;
            }
        }
    }
}

namespace App.Access
{
    internal static class ErrorCodeExtensions
    {
        /// <summary>
        /// Emits the numeric enum value as text, for example a member with value 5 becomes "5".
        /// </summary>
        public static string ToCodeString(this com.cyrodor.wallet.sdk.lib.Const.SWDKErrorCode code)
        {
            return ((int)code).ToString();
        }

        public static string ToCodeString(this Direction direction)
        {
            return ((int)direction).ToString();
        }

        public static string ToCodeString(this Tier tier)
        {
            return ((int)tier).ToString();
        }
    }
}

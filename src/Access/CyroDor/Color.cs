/*
 * Holds the app's named colours as static members, each giving a Xamarin.Forms.Color made from a
 * hex string or taken from a built-in Xamarin.Forms value. Callers read them by name, and no
 * member depends on another, so each value can be changed on its own.
 */
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor
{
    /// <summary>
    /// This struct's name hides Xamarin.Forms.Color in this namespace, so members spell out the
    /// full type name.
    /// </summary>
    public struct Color
    {
		/// <summary>
		/// This is the only static readonly field, so unlike the properties below it cannot be
		/// reassigned and keeps one value for the app's lifetime. A six-digit hex such as #294779
		/// gets full opacity.
		/// </summary>
		public static readonly Xamarin.Forms.Color ThemeColorLoginBackground = Xamarin.Forms.Color.FromHex("#294779");

		/// <summary>
		/// Expression-bodied properties build a new colour on each read, while a static readonly
		/// field is computed once.
		/// </summary>
		public static Xamarin.Forms.Color LightBlue => 
			Xamarin.Forms.Color.FromHex("#b0c5d9");
		public static Xamarin.Forms.Color DarkBlue => 
			Xamarin.Forms.Color.FromHex("#195490");
		public static Xamarin.Forms.Color PageTitleColor => 
			Xamarin.Forms.Color.FromHex("#3d4048");
		public static Xamarin.Forms.Color PageSmallTitleColor => 
			Xamarin.Forms.Color.FromHex("#898c90");
		public static Xamarin.Forms.Color BlueText => 
			Xamarin.Forms.Color.FromHex("#3496d9");
		public static Xamarin.Forms.Color BlueToggle => 
			Xamarin.Forms.Color.FromHex("#0b538f");
		public static Xamarin.Forms.Color GreyToggle => 
			Xamarin.Forms.Color.FromHex("#aeb6c4");
		public static Xamarin.Forms.Color GreyText => 
			Xamarin.Forms.Color.FromHex("#7e8294");
		public static Xamarin.Forms.Color GreyBackground => 
			Xamarin.Forms.Color.FromHex("#f3f4f5");
		/// <summary>
		/// PageBackground and AcctionSheetCancelBackgroundColor both give opaque white #FFFFFF but
		/// are separate members, so editing one leaves the other unchanged.
		/// </summary>
		public static Xamarin.Forms.Color PageBackground => 
			Xamarin.Forms.Color.FromHex("#FFFFFF");
        public static Xamarin.Forms.Color SwitchColor => 
            Xamarin.Forms.Color.FromHex("#61D07F");

        /// <summary>
        /// Uses the built-in WhiteSmoke value rather than a hex string, unlike the members around
        /// it.
        /// </summary>
        public static Xamarin.Forms.Color AuthenticatePageBackground => 
			Xamarin.Forms.Color.WhiteSmoke;
		public static Xamarin.Forms.Color SeparatorListViewColor =>
			Xamarin.Forms.Color.FromHex("#D4D4D5");
		/// <summary>
		/// An eight-digit hex value is read as AARRGGBB, so alpha 0x7F = 127/255, about 50%
		/// opacity.
		/// </summary>
		public static Xamarin.Forms.Color PopupPageBackground =>
			Xamarin.Forms.Color.FromHex("#7fb91e2e");
		public static Xamarin.Forms.Color ButtonDeactivedBackground =>
			Xamarin.Forms.Color.FromHex("#EFF0F4");

		public static Xamarin.Forms.Color WalletPageBackgroundColor =>
			Xamarin.Forms.Color.FromHex("#273238");

		public static Xamarin.Forms.Color ThemeColorTextGray =>
			Xamarin.Forms.Color.FromHex("#BEBFC1");
		
		public static Xamarin.Forms.Color AcctionSheetMessageBackgroundColor =>
			Xamarin.Forms.Color.FromHex("#BAC6D6");
		public static Xamarin.Forms.Color AcctionSheetCancelBackgroundColor =>
			Xamarin.Forms.Color.FromHex("#FFFFFF");
		public static Xamarin.Forms.Color AcctionSheetMessageTextColor =>
			Xamarin.Forms.Color.FromHex("#1462FF");
		/// <summary>
		/// Transparent, Gray, Red and Black return the Xamarin.Forms built-ins unchanged, giving
		/// code in this namespace short names for them.
		/// </summary>
		public static Xamarin.Forms.Color Transparent =>
			Xamarin.Forms.Color.Transparent;
		public static Xamarin.Forms.Color Gray =>
			Xamarin.Forms.Color.Gray;
		public static Xamarin.Forms.Color Red =>
			Xamarin.Forms.Color.Red;
		public static Xamarin.Forms.Color Black =>
			Xamarin.Forms.Color.Black;
	}
}

#pragma warning disable 1591

namespace com.cyrodor.Access.Droid
{
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource
	{
		
		public partial class Animation
		{
			
			// aapt resource value: 0x7f010000
			public const int shake_circle = 2130771968;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int algorand = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int circle = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int cyvevex = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int entryline = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int far_pointe_card_bg = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int garbeza_gym = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int hid_card_bg = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int icon = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int indala_card_bg = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int MarkerIcon = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int multi_gym = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int pki_card_bg = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int Template = 2130837516;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Mipmap
		{
			
			// aapt resource value: 0x7f030000
			public const int ic_launcher = 2130903040;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f110000
			public const int foreground_notification_expl = 2131820544;
			
			// aapt resource value: 0x7f110001
			public const int foreground_notification_prompt = 2131820545;
			
			// aapt resource value: 0x7f110002
			public const int restoration_notification_action = 2131820546;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f120000
			public const int Theme_MainTheme_NoShadow = 2131886080;
			
			// aapt resource value: 0x7f120001
			public const int cyroDor = 2131886081;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Xml
		{
			// aapt resource value: 0x7f140000
			public const int hceservice = 2132017152;
			
			// aapt resource value: 0x7f140001
			public const int image_share_filepaths = 2132017153;
			
			// aapt resource value: 0x7f140002
			public const int standalone_badge = 2132017154;
			
			// aapt resource value: 0x7f140003
			public const int standalone_badge_gravity_bottom_end = 2132017155;
			
			// aapt resource value: 0x7f140004
			public const int standalone_badge_gravity_bottom_start = 2132017156;
			
			// aapt resource value: 0x7f140005
			public const int standalone_badge_gravity_top_start = 2132017157;
			
			// aapt resource value: 0x7f140006
			public const int standalone_badge_offset = 2132017158;
			
			// aapt resource value: 0x7f140007
			public const int xamarin_essentials_fileprovider_file_paths = 2132017159;
			
			static Xml()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml()
			{
			}
		}
		
		public partial class Styleable
		{
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591

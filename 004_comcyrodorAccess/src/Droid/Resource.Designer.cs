#pragma warning disable 1591

namespace com.cyrodor.Access.Droid
{
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource
	{
		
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

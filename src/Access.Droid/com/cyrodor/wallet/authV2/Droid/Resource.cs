/*
 * Holds integer ids of XML resources as static fields in nested classes, with missing-doc-comment
 * warning 1591 switched off around them.
 */
#pragma warning disable 1591

namespace com.cyrodor.wallet.authV2.Droid {
	
	
	public partial class Resource {
		
		public partial class Styleable {
			
			private Styleable() {
			}
		}
		
		public partial class Xml {
			
			public static int hceservice = 2131755008;
			
			public static int image_share_filepaths = 2131755009;
			
			public static int standalone_badge = 2131755010;
			
			public static int standalone_badge_gravity_bottom_end = 2131755011;
			
			public static int standalone_badge_gravity_bottom_start = 2131755012;
			
			public static int standalone_badge_gravity_top_start = 2131755013;
			
			public static int standalone_badge_offset = 2131755014;
			
			/// <summary>
			/// Calls ResourceIdManager.UpdateIdValues before any Xml field is first used, so the
			/// ids can be updated at run time.
			/// </summary>
			static Xml() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
}
#pragma warning restore 1591

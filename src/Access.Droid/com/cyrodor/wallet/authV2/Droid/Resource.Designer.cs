#pragma warning disable 1591

namespace com.cyrodor.wallet.authV2.Droid {
	
	
	public partial class Resource {
		
		public partial class Style {
			
			private Style() {
			}
		}
	}
}
#pragma warning restore 1591

namespace App.Resources
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource
	{
		
		public partial class Registers
		{
			
			private Registers()
			{
			}
		}
		
		public partial class Ids
		{
			
			// aapt resource value: 0x7f100000
			public static int ResIdFirst = 2131755008;
			
			// aapt resource value: 0x7f100001
			public static int ResIdSecond = 2131755009;
			
			// aapt resource value: 0x7f100002
			public static int ResIdThird = 2131755010;
			
			// aapt resource value: 0x7f100003
			public static int ResIdFourth = 2131755011;
			
			// aapt resource value: 0x7f100004
			public static int ResIdFifth = 2131755012;
			
			// aapt resource value: 0x7f100005
			public static int ResIdSixth = 2131755013;
			
			static Ids()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Ids()
			{
			}
		}
	}
}

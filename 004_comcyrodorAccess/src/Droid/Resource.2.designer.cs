#pragma warning disable 1591

namespace com.cyrodor.Access.Droid
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		private Resource()
		{
		}
	}
}
#pragma warning restore 1591

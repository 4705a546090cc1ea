#pragma warning disable 1591

namespace com.cyrodor.Access.Droid
{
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

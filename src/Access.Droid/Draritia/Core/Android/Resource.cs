/*
 * Declares an empty nested Style class within Resource, with missing-XML-comment warning 1591
 * silenced throughout.
 */
#pragma warning disable 1591

namespace Draritia.Core.Android
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public partial class Resource
	{
		
		public partial class Style
		{
			
			/// <summary>
			/// Private constructor stops code outside Style from creating instances of it.
			/// </summary>
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591

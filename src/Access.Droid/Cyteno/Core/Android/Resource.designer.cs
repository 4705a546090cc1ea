#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("Cyteno.Core.Android.Resource", IsApplication=false)]
namespace Cyteno.Core.Android
{
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
    public partial class Resource
    {
        public partial class Style
        {
                        private Style() {
            }
        }
    }
}
#pragma warning restore 1591

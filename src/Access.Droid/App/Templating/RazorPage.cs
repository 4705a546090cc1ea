#pragma warning disable 1591

namespace App.Templating
{
    #line hidden
    using System.Runtime.CompilerServices;
    using System.CodeDom.Compiler;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public class RazorPage : TemplateBase
    {
        public override void Execute()
        {
            this.WriteLiteral(Texts.TextTable.GetSecondText());
        }
    }
}
#pragma warning restore 1591

using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Console.Partials
{
    /// <summary>
    /// One console line (a CLICommand) in the console list.
    /// </summary>
    public partial class CLIentryUserView : ViewCell
    {
        public CLIentryUserView()
        {
            InitializeComponent();
        }
    }
}

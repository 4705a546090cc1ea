/*
 * List cell whose layout is defined in compiled XAML and loaded by InitializeComponent when the
 * cell is constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace App.Security
{	
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ResultViewCell : ViewCell
    {
		public ResultViewCell()
		{
			InitializeComponent();
		}
	}
}

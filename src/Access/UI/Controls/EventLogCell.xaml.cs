/*
 * Content view whose whole layout comes from its XAML, loaded by InitializeComponent.
 */
using Draritia.Core.UI.Cells;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls
{
    public partial class EventLogCell : ContentView
    {
        public EventLogCell()
        {
            InitializeComponent();
        }
    }
}

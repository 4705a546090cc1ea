using com.cyrodor.Access.Models;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Pages.Popups
{
    /// <summary>
    /// The fields and the view set-up PopupLidarModePage.xaml.cs uses and does not declare:
    /// the reader whose grid is edited, the selections kept while the user switches modes,
    /// and the start of the view.
    /// </summary>
    public partial class PopupLidarModePage
    {
        /// <summary>
        /// A 4x4 grid has this many cells (createModeGrid keeps a grid of this length as the 4x4
        /// selection); the default 8x8 selection starts at the same cell, its middle four rows
        /// (16..47) as the 4x4 default is its middle two (4..11).
        /// </summary>
        private const int DEFAULT_MODE_8_FROM_CELL = 16;

        private readonly Reader iReader;

        // The last 4x4 and 8x8 selections, restored when the user switches back to that mode.
        private int[] tempMode4Grid;
        private int[] tempMode8Grid;

        private static Cyteno.Core.Services.ScreenInfo ScreenInformation => Cyteno.Core.Services.Device.Info.ScreenInformation;

        /// <summary>
        /// The title, the confirm button (its text and okClicked behind it), then the grid of the
        /// reader's current mode.
        /// </summary>
        private void buildModeView(string title, string ok)
        {
            ActionTitle = title;
            Ok = ok;
            OkCommand = new Command(okClicked);
            InitializeComponent();
            createModeGrid();
        }
    }
}

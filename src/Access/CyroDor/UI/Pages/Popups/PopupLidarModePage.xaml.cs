/*
 * Shows a popup where the user picks a lidar grid mode (none, 4×4 or 8×8) and toggles the cells of
 * that grid, writing each choice straight into the reader's gridConfig.Grids array as 0 or 1.
 * createModeGrid, reached from the radio buttons' checked handler, sets the three mode flags,
 * empties the stored array, then restores or creates the cell array and adds one Button per cell
 * to modeGrid. Each button tap flips its cell through positionPressed. The OK command runs
 * okClicked, which closes the popup and returns the reader as the result only once
 * validGridSelection accepts the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.UI.Pages.Popup;
using com.cyrodor.Access.UI.Utils;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Pages.Popups {
    using Color = Xamarin.Forms.Color;
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class PopupLidarModePage : ResultPopupPage<Reader> {
        /// <summary>
        /// positionPressed reads a cell's state back from its button's BackgroundColor, so these
        /// two colors also serve as the selected or unselected flag.
        /// </summary>
        readonly Color SELECTED_COLOR = Color.FromHex("33FFFF");
        readonly Color UNSELECTED_COLOR = Color.White;
        static readonly BindableProperty ActionTitleProperty = BindableProperty.Create ("ActionTitle", typeof (string), typeof (
            ActionSheetPopupPage), null, BindingMode.TwoWay);
        public string ActionTitle
        {
            get { return (string) GetValue (ActionTitleProperty); }
            set { SetValue (ActionTitleProperty, value); }
        }
        static readonly BindableProperty LidarMode4Property = BindableProperty.Create ("LidarMode4", typeof (bool), typeof (PopupLidarModePage), null, BindingMode.TwoWay);
        /// <summary>
        /// createModeGrid sets LidarMode4, LidarMode8 and LidarModeNone together from the side
        /// length, so for a length of 0, 4 or 8 exactly one of them is true.
        /// </summary>
        public bool LidarMode4
        {
            get { return (bool) GetValue (LidarMode4Property); }
            set { SetValue (LidarMode4Property, value); }
        }
        static readonly BindableProperty LidarMode8Property = BindableProperty.Create ("LidarMode8", typeof (bool), typeof (PopupLidarModePage), null, BindingMode.TwoWay);
        public bool LidarMode8
        {
            get { return (bool) GetValue (LidarMode8Property); }
            set { SetValue (LidarMode8Property, value); }
        }
        static readonly BindableProperty LidarModeNonProperty = BindableProperty.Create ("LidarModeNone", typeof (bool), typeof (PopupLidarModePage), null, BindingMode.TwoWay);
        public bool LidarModeNone
        {
            get { return (bool) GetValue (LidarModeNonProperty); }
            set { SetValue (LidarModeNonProperty, value); }
        }
        static readonly BindableProperty OkProperty = BindableProperty.Create ("Ok", typeof (string), typeof (PopupLidarModePage), null, BindingMode.TwoWay);
        public string Ok
        {
            get { return (string) GetValue (OkProperty); }
            set { SetValue (OkProperty, value); }
        }
        static readonly BindableProperty ConfigListProperty =
            BindableProperty.Create ("ConfigList", typeof (IList<ListViewTile>), typeof (PopupLidarModePage),
                                     new List<ListViewTile> ());
        public IList<ListViewTile> ConfigList
        {
            get { return (IList<ListViewTile>) GetValue (ConfigListProperty); }
            set { SetValue (ConfigListProperty, value); }
        }
        readonly BindableProperty LeadingIconWidthProperty =
            BindableProperty.Create ("LeadingIconWidth", typeof (double), typeof (PopupLidarModePage), (double) 46);
        public double LeadingIconWidth 
        {
            get { return (double) GetValue (LeadingIconWidthProperty); }
            set { SetValue (LeadingIconWidthProperty, value); }
        }
        static readonly BindableProperty OkCommandProperty =
          BindableProperty.Create("OkCommand", typeof(ICommand), typeof(PopupLidarModePage), null, BindingMode.TwoWay);
        public ICommand OkCommand {
            get { return (ICommand)GetValue(OkCommandProperty); }
            set { SetValue(OkCommandProperty, value); }
        }
        public PopupLidarModePage(String title, String cancel, Reader reader) : base(null) {
            // Tapping outside doesn't close the popup, so it only closes through the validated
            // path in okClicked.
            CloseWhenBackgroundIsClicked = false;
            // The grid methods edit this reader's Grids array in place, and the same reader object
            // is handed back as the popup result.
            iReader = reader;
            this.buildModeView(title, cancel);
        }
        /// <summary>
        /// An invalid selection leaves the popup open and shows an error toast, so the user must
        /// correct the grid before the result is set.
        /// </summary>
        private async void okClicked(object item) {
            if (validGridSelection()) {
                await PopupNavigation.Instance.PopAsync (); //close action sheet
                this.SetResult(iReader);
            } else {
                await Toast.Error(624, TranslationData.ERROR, TranslationData.LIDAR_MODE_INVALID, true);
            }
        }
        /// <summary>
        /// None mode needs an empty array, which clearGrid leaves behind; 4 or 8 mode needs at
        /// least two selected cells, so a 4×4 grid with one cell set is rejected and one with two
        /// set is accepted.
        /// </summary>
        private bool validGridSelection() {
            int[] currentGrid = iReader.OneConfigData.presentSensorConfig.gridConfig.Grids;
            bool nonModeValidation = LidarModeNone && currentGrid.Length == 0;
            bool modeValidation = (LidarMode4 || LidarMode8) && currentGrid.Count(g => g == 1) >= 2;
            return nonModeValidation || modeValidation;
        }
        private void positionPressed(object sender, EventArgs e) {
            Button button = ((Button)sender);
            // CommandParameter holds the cell's array index, set in getPosition, so the tap
            // updates the matching entry of Grids.
            int commandParameter = int.Parse(button.CommandParameter.ToString());
            if (button.BackgroundColor == SELECTED_COLOR) {
                iReader.OneConfigData.presentSensorConfig.gridConfig.Grids.SetValue(0, commandParameter);
                button.BackgroundColor = UNSELECTED_COLOR;
            } else {
                iReader.OneConfigData.presentSensorConfig.gridConfig.Grids.SetValue(1, commandParameter);
                button.BackgroundColor = SELECTED_COLOR;
            }
        }
        /// <summary>
        /// A null grid draws every cell as unselected; otherwise only cells holding 1 are drawn
        /// selected.
        /// </summary>
        private Color getColorForCell(int idx, int[] currentGrid) {
            if (currentGrid == null || (int)currentGrid.GetValue(idx) != 1) {
                return UNSELECTED_COLOR;
            }
            return SELECTED_COLOR;
        }
        private Button getPosition(int index, int[] currentGrid) {
            Button position = new Button {
                BorderColor = Color.DarkGray,
                BorderWidth = 0.5,
                BackgroundColor = getColorForCell(index, currentGrid),
                CommandParameter = index
            };
            position.Text = index >= 0 ? index.ToString() : string.Empty;
            position.FontSize = 18;
            position.TextColor = Color.DarkGray;
            position.Clicked += Events.BoundSync(positionPressed);
            return position;
        }
        /// <summary>
        /// Resetting Grids to an empty array makes initGridIfNotExisted build a fresh default array
        /// unless createModeGrid first puts the saved array back.
        /// </summary>
        private void clearGrid() {
            modeGrid.RowDefinitions.Clear();
            modeGrid.ColumnDefinitions.Clear();
            modeGrid.Children.Clear();
            iReader.OneConfigData.presentSensorConfig.gridConfig.Grids = new int[0];
        }
        /// <summary>
        /// Cells are square and sized from the screen width: with a width of 400 and mode 4, each
        /// cell is (400 − 68) / 4 = 83 units on a side.
        /// </summary>
        private int[] doCreateModeGrid(int mode) {
            double width = ScreenInformation.Size.Width;
            double initialHeight = 50; //50 is a rough estimate of the other views above (CA title)
            double gridBufferSpace = 18; //buffer grid is +2 of the grid, + additional buffer for valid tap
            double modeItemSize = (width - (initialHeight + gridBufferSpace)) / mode;
            for (var i = 0; i < mode; i++) {
                modeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(modeItemSize, GridUnitType.Absolute) });
                modeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(modeItemSize, GridUnitType.Absolute) });
            }
            return initGridIfNotExisted(mode);
        }
        /// <summary>
        /// A stored array whose length is already modeLength squared is kept as it is; any other
        /// array is replaced by defaults, which for mode 4 select indices 4 to 11, drawn by
        /// createModeGrid as the two middle rows, and for mode 8 select indices from
        /// DEFAULT_MODE_8_FROM_CELL to 47.
        /// </summary>
        private int[] initGridIfNotExisted(int modeLength) {
            int gridLength = modeLength * modeLength;
            int[] currentGrid = iReader.OneConfigData.presentSensorConfig?.gridConfig?.Grids;
            if (currentGrid == null || currentGrid.Length == 0 || currentGrid.Length != gridLength) {
                currentGrid = new int[gridLength];
                //fill grid and select default mode
                var idx = 0;
                while (idx < gridLength) {
                    //default unselected cell
                    int selectedCell = 0;
                    //mode 4 default selection
                    bool mode4Default = modeLength == 4 && idx >= 4 && idx <= 11;
                    //mode 8 default selection
                    bool mode8Default = modeLength == 8 && idx >= DEFAULT_MODE_8_FROM_CELL && idx <= 47;
                    if (mode4Default || mode8Default) {
                        selectedCell = 1;
                    }
                    currentGrid[idx] = selectedCell;
                    idx++;
                }
            }
            return currentGrid;
        }
        /// <summary>
        /// With a mode given, the side length comes from it; without one, it is read from the
        /// stored array, so reopening the popup shows the saved grid.
        /// </summary>
        public void createModeGrid(int? gridMode = null) {
            int modeLength;
            int[] currentGrid = iReader.OneConfigData.presentSensorConfig?.gridConfig?.Grids;
            if (gridMode.HasValue) {
                modeLength = Convert.ToInt32(gridMode);
                //keep the temporary selected cells before re-render new grid
                if (currentGrid != null) {
                    // A 64-cell array is an 8×8 selection, cached so that switching back to mode 8
                    // restores it.
                    if (currentGrid.Length == 64) {
                        tempMode8Grid = currentGrid;
                    }
                    if (currentGrid.Length == DEFAULT_MODE_8_FROM_CELL) {
                        tempMode4Grid = currentGrid;
                    }
                }
            } else {
                // The side length is the square root of the array length: 16 cells give 4, 64 give
                // 8, and an empty array gives 0, which means no grid.
                modeLength = currentGrid == null ? 0 : (int)Math.Sqrt(Convert.ToDouble(currentGrid.Length)); 
            }
            LidarModeNone = modeLength == 0;
            LidarMode4 = modeLength == 4;
            LidarMode8 = modeLength == 8;
            //clear modeGrid
            clearGrid();
            if (!LidarModeNone) {
                //restore the stored grid so the saved selection is kept when no mode is given
                if (!gridMode.HasValue) {
                    // clearGrid has just emptied Grids, so the saved array is put back here,
                    // letting initGridIfNotExisted keep it when its length matches.
                    iReader.OneConfigData.presentSensorConfig.gridConfig.Grids = currentGrid;
                }
                currentGrid = doCreateModeGrid(modeLength);
                // A cached selection for the chosen mode replaces the array from doCreateModeGrid,
                // so cells toggled before a mode switch survive it.
                if (LidarMode4 && tempMode4Grid != null) {
                    currentGrid = tempMode4Grid;
                } else if (LidarMode8 && tempMode8Grid != null) {
                    currentGrid = tempMode8Grid;
                }
                iReader.OneConfigData.presentSensorConfig.gridConfig.Grids = currentGrid;
                modeGrid.RowSpacing = 1;
                modeGrid.ColumnSpacing = 1;
                modeGrid.Padding = new Thickness(1, 1);

                for (var row = 0; row < modeLength; row++) {
                    for (var col = 0; col < modeLength; col++) {
                        // This works out to modeLength × (modeLength − 1 − row) + col, so index 0
                        // sits at the bottom left; in a 4×4 grid the top-left button is cell 12
                        // and the bottom-right is cell 3.
                        int idx = (modeLength * modeLength - 1) - (modeLength - 1 - col + row * modeLength);
                        Button position = getPosition(idx, currentGrid);
                        modeGrid.Children.Add(position, col, row); //add default grid
                    }
                }
            }
        }
        private void Modes_CheckedChanged(object sender, CheckedChangedEventArgs e) {
            RadioButton modes = sender as RadioButton;
            // CheckedChanged also fires on the radio button that loses its check, so only the
            // newly checked one rebuilds the grid, using its Value as the side length.
            if (modes.IsChecked) {
                createModeGrid(Convert.ToInt32(modes.Value));
            }
        }
    }
}

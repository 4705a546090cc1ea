/*
 * Shows a building system's SDK configurations in a list whose height is sized to fit its rows.
 * Refresh replaces the list and then recomputes the height, and each setter raises a change
 * notification for bindings. It returns the same instance so calls can be chained.
 */
namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    using System.Collections.Generic;

    using com.cyrodor.Access.CoreUtils;
    using com.cyrodor.Access.Models;

    using Xamarin.Forms;

    public partial class SwdkSection : ContentView
    {
        private const float CELLHEIGHT = 40f;

        private IList<SDKConfig> configList;

        private float listviewHeight;

        public IList<SDKConfig> ConfigList
        {
            get => this.configList;

            set
            {
                this.configList = value;
                OnPropertyChanged("ConfigList");
            }
        }

        public float ListviewHeight
        {
            get => this.listviewHeight;

            set
            {
                this.listviewHeight = value;
                OnPropertyChanged("ListviewHeight");
            }
        }

        public SwdkSection()
        {
            this.InitializeComponent();
        }

        public SwdkSection Refresh(BuildingSystem buildingSystem)
        {
            // A missing system and missing configurations both give an empty list, so the row
            // count below never reads a null list.
            if (buildingSystem == null || buildingSystem.SDKConfigurations == null)
            {
                this.ConfigList = new List<SDKConfig>();
            }
            else
            {
                this.ConfigList = buildingSystem.SDKConfigurations;
            }

            // The height grows with the row count: three configs give 3 × 40 = 120, and an empty
            // list gives 0.
            this.ListviewHeight = CELLHEIGHT * this.ConfigList.Count;

            return this;
        }
    }
}

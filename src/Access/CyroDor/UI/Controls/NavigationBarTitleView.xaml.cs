/*
 * Concrete title view that positions lblTitle through UpdateTitleBound and exposes IsShowLogo as a
 * plain property that raises PropertyChanged on every set.
 */
using com.cyrodor.Access;
using Draritia.Core.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls
{
    public partial class NavigationBarTitleView : NavigationBarTitleBaseView
    {
        private bool isShowLogo;
        public bool IsShowLogo
        {
            get => isShowLogo;
            set
            {
                isShowLogo = value;
                OnPropertyChanged(nameof(IsShowLogo));
            }
        }

        public NavigationBarTitleView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called by the base class on layout, page and width changes; lblTitle is the element
        /// whose margin gets adjusted.
        /// </summary>
        protected override void NotifyTitleView()
        {
            this.UpdateTitleBound(lblTitle);
        }
    }
}

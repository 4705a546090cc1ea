using System.Collections.Generic;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class UserGuidePage
    {
        /// <summary>
        /// The rest of the page (used by UserGuidePage.xaml.cs): the guide steps the carousel shows
        /// and the backing fields of its bound properties.
        /// </summary>
        private bool _showAfterFlashScreen;
        private bool _isFinalStep;
        private int _pageSelectedIndex;

        public List<GuideItem> Steps { get; set; }
    }
}

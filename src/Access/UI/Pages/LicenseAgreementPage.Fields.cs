using System.Collections.Generic;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class LicenseAgreementPage
    {
        /// <summary>
        /// The page's state (used by LicenseAgreementPage.xaml.cs): the building systems whose
        /// agreement is still to be answered, the credentials they cover, whether the agreement is
        /// fetched per credential, and the system shown now.
        /// </summary>
        private IList<BuildingSystem> iBuildingSystemList;
        private IList<BuildingAccess> iBuildingAccessList;
        private BuildingSystem iCurrentBuildingSystem;

        public bool IsGetLicenseAgreementFromBuildingAccess { get; set; }
    }
}

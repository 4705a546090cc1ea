using System.Collections.Generic;
using System.Linq;
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    /// <summary>
    /// The badge's credential list as VirtualWalletParamsPage fills it: SetLoading empties the list
    /// and shows the loading state until updateCredentialData hands in the credentials the server
    /// keeps for the badge.
    /// </summary>
    public partial class EcoBadgeSection
    {
        bool isLoading;
        public bool IsLoading
        {
            get => isLoading;
            set { isLoading = value; OnPropertyChanged(); }
        }

        public void SetLoading()
        {
            CredentialList = new List<CredentialItem>();
            ListviewHeight = 0;
            IsLoading = true;
        }

        public void updateCredentialData(IList<CardCredential> cards)
        {
            CredentialList = (cards ?? new List<CardCredential>())
                .Select(card => new CredentialItem
                {
                    ID = card.ID,
                    Account = card.AccountName?.DisplayString() ?? card.LoginName,
                    IdentitySystem = card.IdentitySystemName,
                    CredentialNumber = card.CredentialNumber.ToString()
                })
                .ToList();
            // One fixed-height row per credential, so the list does not scroll inside the page.
            ListviewHeight = CELLHEIGHT * CredentialList.Count;
            IsLoading = false;
        }
    }
}

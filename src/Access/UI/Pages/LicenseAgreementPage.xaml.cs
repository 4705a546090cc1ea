/*
 * Shows a popup that steps through license agreements one building system at a time. The
 * constructor loads the first agreement, and each accept or decline posts that status to the
 * building access service, stores it on the matching building accesses, drops the system from the
 * list and loads the next one. The system list, which shrinks as answers succeed, and the current
 * system field, which tracks the agreement on screen, are the state these steps share.
 * SetResult(true) follows once the list empties, and SetResult(false) follows a missing user or a
 * refused post.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.Utils;
using Xamarin.Forms;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Access.Sdk;
using AccessUtilities;
using Platform;
using Device = Xamarin.Forms.Device;

namespace com.cyrodor.Access.UI.Pages
{
    public partial class LicenseAgreementPage : AgreementPopupPage
    {
        static string Tag = typeof(LicenseAgreementPage).FullName;

        public LicenseAgreementPage(IList<BuildingSystem> buildingSystems, IList<BuildingAccess> buildingAccesses, bool getLicenseAgreementFromBuildingAccess = false)
        {
            this.iBuildingSystemList = buildingSystems;
            this.iBuildingAccessList = buildingAccesses;
            IsGetLicenseAgreementFromBuildingAccess = getLicenseAgreementFromBuildingAccess;
            // When exactly one access is given and it is already approved, the buttons state is
            // updated with false; any other count, including zero, passes true.
            var forceNotUpdate = buildingAccesses.Count == 1 && buildingAccesses[0].LicenseAgreementStatus == LicenseStatus.APPROVE;

            UpdateAgreementButtonsState(!forceNotUpdate);
            // Not awaited, so the first agreement loads after the constructor returns; the default
            // NOT_UPDATED status skips posting and only loads.
            updateStatusAndNext();
        }

        public override async Task HandleAccept(bool accept)
        {
            if (accept)
            {
                await updateStatusAndNext(LicenseStatus.APPROVE);
            }
            else
            {
                await updateStatusAndNext(LicenseStatus.DECLINE);
            }
        }

        /// <summary>
        /// NOT_UPDATED only loads the next agreement; any other status is first posted for the
        /// current system, if one is set.
        /// </summary>
        async Task updateStatusAndNext(LicenseStatus status = LicenseStatus.NOT_UPDATED)
        {
            await TaskRunner.RunAndHandleError(async () =>
            {
                CancellationTokenSource tokenSource = new CancellationTokenSource();
                if (status != LicenseStatus.NOT_UPDATED && iCurrentBuildingSystem != null)
                {
                    var agreementKey = iCurrentBuildingSystem.LicenseAgreementKey;

                    // The user comes from the first building access, and First throws on an empty
                    // access list.
                    var user = ManagerRegistry.Users.Get(iBuildingAccessList.First().UserID);

                    if (user == null)
                    {
                        SetResult(false);
                        return;
                    }
                    // On success, Select sets the status on every access of the current system,
                    // ToList forces that to run, and the list is saved before the system is
                    // removed.
                    if (await ServiceLocator.get<IBuildingAccessService>().approveLicenseAgreement(user.ID, agreementKey, status, tokenSource.Token))
                    {
                        // If approve list done.
                        var list = iBuildingAccessList.Where(access => access.CardSystem.BuildingSystemID == iCurrentBuildingSystem.ID).Select(access =>
                        {
                            access.LicenseAgreementStatus = status;
                            return access;
                        }).ToList();

                        await ManagerRegistry.BuildingAccesses.Set(list);

                        iBuildingSystemList.Remove(iCurrentBuildingSystem);

                        if (iBuildingSystemList.Count == 0)
                        {
                            SetResult(true);
                        }
                    }
                    else
                    {
                        SetResult(false);
                    }
                }
                // Reached from the constructor to show the first system, after a successful answer
                // to show the next one, and after a refused post to show the same system again,
                // because it stays at index 0.
                if (iBuildingSystemList.Count > 0)
                {
                    iCurrentBuildingSystem = iBuildingSystemList[0];

                    var htmlWebViewSource = new HtmlWebViewSource();
                    LicenseAgreement licenseAgreement = null;

                    var access = iBuildingAccessList?.FirstOrDefault(buildingAccess => buildingAccess.CardSystem.BuildingSystemID == iCurrentBuildingSystem.ID);
                    // The per-access agreement is used only when the flag is set and an access
                    // matches; a null result falls through to the cached lookup below.
                    if (IsGetLicenseAgreementFromBuildingAccess && access != null)
                    {
                        licenseAgreement = await ServiceLocator.get<IBuildingAccessService>().retrieveLicenseAgreementForBuildingAccess(access.ID, access.UserID, tokenSource.Token);
                    }
                    if (licenseAgreement == null)
                    {
                        var users = await ManagerRegistry.Users.GetAllAsync();
                        // The first user whose company matches the system's company is used, and
                        // userID is -1 when there is none.
                        var userOfBuildingSystem = users.FirstOrDefault(user => user.CompanyID == iCurrentBuildingSystem.CompanyID);

                        var key = iCurrentBuildingSystem.LicenseAgreementKey;
                        var userID = userOfBuildingSystem?.ID ?? -1;

                        licenseAgreement = await LoadingRunner.RunWithLoadingText(ManagerRegistry.LicenseAgreements.GetOrFetch(key, userID));
                    }

                    iTitle.Text = GetLicenseAgreementType(licenseAgreement) + " " + TranslationData.AGREEMENT_LICENSE_FOR + " " + iCurrentBuildingSystem.Domain;
                    // The stored agreement is Base64 text; html is null when no agreement was
                    // found.
                    var html = licenseAgreement?.Agreement.Base64Decode();

                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        // On iOS a viewport tag is prepended so the page opens at scale 1.0.
                        html = "<meta name=\"viewport\" content=\"initial-scale=1.0\" />" + html;
                    }
                    htmlWebViewSource.Html = html;
                    iWebView.Source = htmlWebViewSource;
                }
            }, async ex =>
            {
                // The handler's verdict on the exception is what gets returned to the runner.
                var resultToHandleError = UtilsHelper.NetworkAndServerExceptHandle(ex);
                Log.Exception(Tag, "updateStatusAndNext () has exception", ex);
                return await Task.FromResult(resultToHandleError);
            });
        }

        /// <summary>
        /// Maps the three known type codes to translated titles, so "SITE_AGREEMENT" yields the
        /// site agreement title; an unknown code comes back unchanged, and a null agreement or type
        /// gives an empty string, which leaves the page title starting with a space.
        /// </summary>
        public static string GetLicenseAgreementType(LicenseAgreement agreement)
        {
            if (agreement?.Type == null)
            {
                return string.Empty;
            }
            var result = new Dictionary<string, string>{
               {
                   "LICENSE_AGREEMENT", TranslationData.AGREEMENT_TITLE_LICENSEAGREEMENT
               },
                { "SITE_AGREEMENT", TranslationData.AGREEMENT_TITLE_SITEAGREEMENT },
                { "CERTIFICATE_AGREEMENT", TranslationData.AGREEMENT_TITLE_CERTAGREEMENT },
            };
            if (result.ContainsKey(agreement.Type))
            {
                return result[agreement.Type];
            }

            return agreement.Type;
        }
    }
}

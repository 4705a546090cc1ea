/*
 * Keeps the observable list of Apple pass credential cells for a user and fills it in batches
 * through an ApplePassCredentialsPaging instance. The paging object's fetched-item count and the
 * collection are shared state. A refresh clears both before the first batch is fetched, and each
 * later batch is appended. Each batch is sorted by last use, newest first, before its cells are
 * built. Revoking a device calls the platform revoke service under a loading overlay, drops the
 * matching cell by DeviceKey on success and reports the outcome with a toast.
 */
using System.Linq;
using System.Threading;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using com.cyrodor.Access.UI.Utils;
using com.cyrodor.Access.ViewModels.ViewerPaging;
using Cyteno.Core;
using Cyteno.Core.Services;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace com.cyrodor.Access.ViewModels
{
    public class ApplePassCredentialsViewModel : BaseViewModel
    {
        private const string TAG = "ApplePassCredentialsViewModel";
        /// <summary>
        /// One paging instance per view model. Its count of fetched items decides whether
        /// doLoadMoreItem may fetch again, so the count must be reset whenever the list is cleared.
        /// </summary>
        private readonly ApplePassCredentialsPaging applePassCredentialsPaging = new ApplePassCredentialsPaging();
        
        private string userName = string.Empty;
        private bool isLoadingMore;
        private ObservableCollection<ApplePassCredentialCellViewModel> applePassCredentials = new ObservableCollection<ApplePassCredentialCellViewModel>();

        public bool IsLoadingMore
        {
            get => isLoadingMore;
            set
            {
                isLoadingMore = value;
                NotifyPropertyChanged("IsLoadingMore");
            }
        }
        
        public string UserName
        {
            get => userName;
            set
            {
                userName = value;
                NotifyPropertyChanged("UserName");
            }
        }

        public ObservableCollection<ApplePassCredentialCellViewModel> ApplePassCredentials
        {
            get => applePassCredentials;
            set
            {
                applePassCredentials = value;
                NotifyPropertyChanged("ApplePassCredentials");
            }
        }

        /// <summary>
        /// Returns at once when the paging object reports nothing more to load. IsLoadingMore stays
        /// true for the whole fetch, and the finally block resets it even when the fetch throws;
        /// the exception still reaches the caller.
        /// </summary>
        public async Task doLoadMoreItem(User user, bool isFetchByApplePass = true, long accountId = -1, long companyId = -1)
        {
            if (!applePassCredentialsPaging.isCanLoadMore())
            {
                return;
            }
            
            IsLoadingMore = true;
            try
            {
                await fetchByApplePass(user);
            }
            finally
            {
                IsLoadingMore = false;
            }
        }

        private async Task fetchByApplePass(User user, bool isClearItems = false, CancellationToken cancellationToken = default)
        {
            // Clears the items and the fetched count together, so the paging position keeps
            // matching what the list shows.
            if (isClearItems)
            {
                ApplePassCredentials.Clear();
                applePassCredentialsPaging.clearCountItemsFetched();
            }
            
            // Sorting applies to the fetched batch only, so with several batches the list is
            // ordered within each batch, not across them. ToList builds all cells before any is
            // added, and each Add raises its own collection change.
            foreach (var item in (await applePassCredentialsPaging.getDeviceListFromApplePass(user,
                    cancellationToken)).OrderByDescending(item => item.LastUsedDateTime).Select(
                    info => new ApplePassCredentialCellViewModel(info)).ToList())
            {
                ApplePassCredentials.Add(item);
            }
        }

        /// <summary>
        /// Does nothing on an empty list. When no cell has the key, FirstOrDefault yields null and
        /// Remove finds nothing to remove. With repeated keys, only the first match is removed.
        /// </summary>
        public void RemoveApplePass(string deviceKey)
        {
            if (ApplePassCredentials == null || !ApplePassCredentials.Any())
            {
                return;
            }
            
            ApplePassCredentialCellViewModel obj = ApplePassCredentials.FirstOrDefault(item => item.DeviceKey == deviceKey);
            ApplePassCredentials.Remove(obj);
        }

        /// <summary>
        /// Starts the list over from the first batch. The items and count are reset here and again
        /// inside fetchByApplePass, because it is called with isClearItems set.
        /// </summary>
        public async Task refreshDevicesList(User user, CancellationToken cancellationToken = default)
        {
            ApplePassCredentials.Clear();
            applePassCredentialsPaging.clearCountItemsFetched();
            await fetchByApplePass(user, true);
        }

        /// <summary>
        /// Returns true only when the revoke call reports success. A false result and a thrown
        /// exception both show the same error toast. An exception is also logged, and the method
        /// returns false instead of rethrowing.
        /// </summary>
        public async Task<bool> revokeDevice(User user, ApplePassCredentialCellViewModel cellView, CancellationToken cancellationToken = default)
        {
            try
            {
                var terminatedSuccess = await LoadingRunner.RunWithLoadingText((global::Platform.ManagerRegistry.AppleAccesses.revokeDeviceWithApplePass(user, cellView.UDID, cancellationToken)), TranslationData.APPLE_PASS_REMOVING, true, null, null, cancellationToken);

                if (terminatedSuccess)
                {
                    // The cell leaves the list only after the revoke call has reported success, so
                    // a failed revoke keeps it visible.
                    RemoveApplePass(cellView.DeviceKey);
                    await Toast.Success(TranslationData.SUCCESS, TranslationData.APPLE_PASS_TERMINATE_PASS_SUCCESSFUL);
                }
                else
                {
                    await Toast.Error(446, TranslationData.ERROR, TranslationData.APPLE_PASS_TERMINATE_PASS_FAILED);
                }

                return terminatedSuccess;
            }
            catch (System.Exception ex)
            {
                await Toast.Error(446, TranslationData.ERROR, TranslationData.APPLE_PASS_TERMINATE_PASS_FAILED);
                Log.Exception(TAG, "revokeDevice() - Exception:", ex);
            }

            return false;
        }
    }
}

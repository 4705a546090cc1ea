using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.ViewModels.AdminInstaller
{
    public partial class FirmwarePageViewModel
    {
        /// <summary>
        /// Fetches the next page of the firmware list (FirmwareViewerPaging.sync, every firmware
        /// type): a refresh starts again from the first page and replaces the rows, a load-more
        /// appends the page's rows.
        /// </summary>
        private async Task RefreshData(bool isRefresh, CancellationToken cancellationToken)
        {
            if (isRefresh)
            {
                viewerPaging.clearCountItemsFetched();
            }

            var items = await viewerPaging.sync(new List<string>(), TIMEOUT, cancellationToken);

            Device.BeginInvokeOnMainThread(() =>
            {
                if (isRefresh)
                {
                    Firmwares.Clear();
                }
                if (items != null)
                {
                    foreach (var firmware in items)
                    {
                        Firmwares.Add(new FirmwareCellViewModel(firmware));
                    }
                }
            });
        }
    }
}

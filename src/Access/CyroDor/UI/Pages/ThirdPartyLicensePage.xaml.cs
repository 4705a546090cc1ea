/*
 * Shows a page listing third-party packages and their licenses. The constructor builds the UI,
 * then starts a background task that reads a JSON array packaged with the app and turns each
 * object into a ThirdPartyData. Each package becomes a ThirdPartyInformation group titled with its
 * package name, holding four cells: source link, description, license link and license type. The
 * finished list is assigned to ThirdPartyInformations, which raises a property change so bindings
 * refresh. Any read or parse failure is logged and leaves the list unassigned. Cancel closes the
 * modal page.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.CyroDor.UI.Pages.Base;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.ViewModels;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Pages
{
    public partial class ThirdPartyLicensePage : BaseContentPage
    {
        IEnumerable thirdPartyInformations;
        /// <summary>
        /// Assigned once, after every group is built, so bindings see the whole list rather than a
        /// growing one.
        /// </summary>
        public IEnumerable ThirdPartyInformations
        {
            get
            {
                return thirdPartyInformations;
            }
            set
            {
                thirdPartyInformations = value;
                OnPropertyChanged(nameof(ThirdPartyInformations));
            }
        }

        private const string THIRD_PARTY_FILE_PATH = "thirdPartyLicenses.json";
        /// <summary>
        /// Replaced with a new collection for each package, so each group gets its own cells.
        /// </summary>
        ObservableCollection<CellViewModel> groupInfoData;
        public ThirdPartyLicensePage()
        {
            InitializeComponent();

            // Not awaited, so the page can appear before the file is read; errors are caught
            // inside the loader.
            Task.Run(() => loadLicenseInformation());
        }

        private async Task loadLicenseInformation()
        {
            try
            {
                using (var stream = await FileSystem.OpenAppPackageFileAsync(THIRD_PARTY_FILE_PATH))
                using (var reader = new System.IO.StreamReader(stream))
                {
                    var contents = await reader.ReadToEndAsync();
                    Log.Debug(nameof(ThirdPartyLicensePage) + " - " + nameof(loadLicenseInformation), "json string data: " + contents);

                    var groupDatasList = new List<ThirdPartyInformation>();
                    var arrayData = new JSONArray(contents);
                    // An empty array still assigns an empty list.
                    for (int i = 0; i < arrayData.Length(); i++)
                    {
                        var jsonObject = arrayData.GetJSONObject(i);
                        var data = new ThirdPartyData();
                        data.FromJsonObject(jsonObject);

                        groupInfoData = new ObservableCollection<CellViewModel>()
                       {
                           new ThirdPartyCellViewModel(TranslationData.PACKAGE_URL, data.DirectLinkToSourceCode, true),
                           new ThirdPartyCellViewModel(TranslationData.THIRD_PARTY_DESCRIPTION, data.PackageUsage),
                           new ThirdPartyCellViewModel(TranslationData.THIRD_PARTY_LICENSE_URL, data.DirectLinkToLicenseWithinThePackage, true),
                           new ThirdPartyCellViewModel(TranslationData.THIRD_PARTY_LICENSE_TYPE, data.PackageLicense)
                       };

                        // For an array of three packages, this adds three groups of four cells
                        // each.
                        groupDatasList.Add(new ThirdPartyInformation(groupInfoData) { HeaderTitle = data.PackageName });
                    }

                    ThirdPartyInformations = groupDatasList;
                }

            }
            catch (Exception ex)
            {
                // Because the list is assigned only at the end, a failure on any element leaves
                // ThirdPartyInformations unset.
                Log.Exception(nameof(loadLicenseInformation), "Got Exception : ", ex);
            }
        }

        public async void CancelClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync();
        }
    }

    public class ThirdPartyInformation : ObservableCollection<CellViewModel>
    {
        /// <summary>
        /// The base constructor copies items into the collection, while GroupData keeps the
        /// sequence that was passed in.
        /// </summary>
        public ThirdPartyInformation(IEnumerable<CellViewModel> items) : base(items)
        {
            GroupData = items;
        }

        public string HeaderTitle { get; set; }

        public IEnumerable GroupData { get; set; }
    }

    class ThirdPartyCellViewModel : CellViewModel
    {
        public ThirdPartyCellViewModel(string title, string text, bool isLink = false)
        {
            Title = title;
            Text = text;
            CellHeight = 50;
            // Only link cells with non-empty text get a command, and Text is parsed as a URI only
            // when the cell is tapped.
            ValueSelectCommand = (isLink && !string.IsNullOrEmpty(Text)) ? new Command(() => Launcher.OpenAsync(new System.Uri(Text))) : null;
        }
    }
}

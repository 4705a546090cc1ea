/*
 * Extension helpers for Xamarin.Forms views, popup navigation, sensor names, wallet data and
 * firmware event payloads. The popup helpers all go through InvokeWhenPopupShown, which checks the
 * runtime platform, the session pause flag and that the popup stack is not empty before calling
 * the navigation method, and logs instead of throwing on failure. The higher-level helpers a(page)
 * and B(page) are built from the pop and remove helpers, so they keep the same guard. The K
 * helpers return the active user from the W service, whatever context they are called on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.CyroDor.ViewModels;
using com.cyrodor.Access.UI;
using com.cyrodor.Access.ViewModels;
using ICSharpCode.SharpZipLib.Zip;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using W = Access.Sdk.IUserService;

namespace A
{
    public static class J
    {
        /// <summary>
        /// Peripheral id checked in A(SensorVersion): a chip with this id makes that method return
        /// true.
        /// </summary>
        private const uint RfidRevertivePeripheralId = 6u;

        /// <summary>
        /// Each call adds one more recognizer, so calling twice on the same view runs action twice
        /// per tap. The view itself is the command parameter, so action receives the tapped view.
        /// </summary>
        public static void A<TView>(this TView view, Action<TView> action) where TView : View
        {
            TapGestureRecognizer tap = new TapGestureRecognizer();
            tap.Command = new Command<TView>(action);
            tap.CommandParameter = view;
            view.GestureRecognizers.Add(tap);
        }

        /// <summary>
        /// Copies every pair into a new JSON object with Put; an empty dictionary gives an empty
        /// object.
        /// </summary>
        public static Cyteno.Core.JSON.JSONObject A(this IDictionary<string, string> values)
        {
            Cyteno.Core.JSON.JSONObject json = new Cyteno.Core.JSON.JSONObject();
            foreach (KeyValuePair<string, string> pair in values)
            {
                json.Put(pair.Key, pair.Value);
            }

            return json;
        }

        /// <summary>
        /// Pops every popup, but only when the shared guard lets it through.
        /// </summary>
        public static async Task A(this IPopupNavigation navigation, bool animate = false)
        {
            await InvokeWhenPopupShown(navigation, async () =>
            {
                await navigation.PopAllAsync(animate);
            });
        }

        /// <summary>
        /// The action runs only when navigation is not null, the popup stack holds at least one
        /// page, and either the session is not paused on one platform or the app runs on the other
        /// checked platform. Any exception from the check or the action is logged and not rethrown,
        /// so callers never see a failed pop.
        /// </summary>
        private static async Task InvokeWhenPopupShown(IPopupNavigation navigation, Func<Task> action)
        {
            try
            {
                if (((!AccessUtilities.SessionState.GetIsPaused() && Xamarin.Forms.Device.RuntimePlatform == da.blt.E()) ||
                     Xamarin.Forms.Device.RuntimePlatform == da.blt.k())
                    && navigation is not null && navigation.PopupStack.Count > 0)
                {
                    await action();
                }
            }
            catch (Exception err)
            {
                Cyteno.Core.Services.Log.Exception(da.blt.bV(), da.blt.bv(), err);
            }
        }

        /// <summary>
        /// Pops only the top popup, under the same guard.
        /// </summary>
        public static async Task a(this IPopupNavigation navigation, bool animate = false)
        {
            await InvokeWhenPopupShown(navigation, async () =>
            {
                await navigation.PopAsync(animate);
            });
        }

        /// <summary>
        /// Removes the given page wherever it sits in the stack, under the same guard.
        /// </summary>
        public static async Task A(this IPopupNavigation navigation, PopupPage page, bool animate = false)
        {
            await InvokeWhenPopupShown(navigation, async () =>
            {
                await navigation.RemovePageAsync(page, animate);
            });
        }

        /// <summary>
        /// Closes page. If it is the top popup, matched by reference or by equal non-empty ids, the
        /// top is popped. Otherwise the first stacked popup with the same non-empty id is removed,
        /// or page itself if none matches. An empty id never matches, so a page without an id falls
        /// back to removing page. Nothing happens on an empty stack.
        /// </summary>
        public static async Task a(this IPopupNavigation navigation, PopupPage page, bool animate = false)
        {
            if (navigation.PopupStack.Count > 0)
            {
                string topId = (navigation.PopupStack.Last() as IPageIdentifier)?.GetId() ?? string.Empty;
                string id = (page as IPageIdentifier)?.GetId() ?? string.Empty;

                if (navigation.PopupStack.Last() == page || (!string.IsNullOrEmpty(topId) && !string.IsNullOrEmpty(id) && string.Equals(topId, id)))
                {
                    await navigation.a(animate);
                }
                else
                {
                    await navigation.A((navigation.PopupStack.Where(delegate(PopupPage popup)
                    {
                        string popupId = (popup as IPageIdentifier)?.GetId();
                        return (!string.IsNullOrEmpty(popupId) && string.Equals(popupId, id));
                    })).FirstOrDefault() ?? page, animate);
                }
            }
        }

        /// <summary>
        /// Pops popups until page is on top, matched by reference or by equal non-empty ids; page
        /// itself stays open. With stack [X, Y, page, Z], only Z is popped. If page is not in the
        /// stack, popping goes on until the stack is empty.
        /// </summary>
        public static async Task B(this IPopupNavigation navigation, PopupPage page, bool animate = false)
        {
            while (navigation.PopupStack.Count > 0)
            {
                string topId = (navigation.PopupStack.Last() as IPageIdentifier)?.GetId();
                string id = (page as IPageIdentifier)?.GetId();

                if (navigation.PopupStack.Last() == page || (!string.IsNullOrEmpty(topId) && !string.IsNullOrEmpty(id) && string.Equals(topId, id)))
                {
                    break;
                }

                // This pop goes through the same platform guard; on a platform the guard skips,
                // or when a pop fails, the stack does not shrink and the loop stops.
                int count = navigation.PopupStack.Count;
                await navigation.a(animate);
                if (navigation.PopupStack.Count >= count)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Unknown sensor types get the same name as SensorType.outside. When status is false, one
        /// fixed substring of the name is replaced with another.
        /// </summary>
        public static string A(this SensorType sensorType, bool status = true)
        {
            string name = sensorTypeNames.ContainsKey(sensorType) ? sensorTypeNames[sensorType] : da.blt.aj();
            if (!status)
            {
                name = name.Replace(da.blt.aK(), da.blt.ak());
            }

            return name;
        }

        /// <summary>
        /// Maps ten sensor types to display names. Types not listed here fall back to the default
        /// in A.
        /// </summary>
        private static IDictionary<SensorType, string> sensorTypeNames = new Dictionary<SensorType, string>(){{SensorType.outside, da.blt.aj()}, {SensorType.inside, da.blt.aL()}, {SensorType.sas, da.blt.al()}, {SensorType.sas_prop, da.blt.aM()}, {SensorType.combo, da.blt.am()}, {SensorType.combo_prop, da.blt.aN()}, {SensorType.outside_prop, da.blt.an()}, {SensorType.inside_prop, da.blt.aO()}, {SensorType.sas_out, da.blt.ao()}, {SensorType.combo_led, da.blt.aP()}};

        /// <summary>
        /// Names the report's sensor with the report's status, so a false status gives the altered
        /// name.
        /// </summary>
        public static string A(this AccessReport report)
        {
            return report.SensorType.A(report.Status);
        }

        /// <summary>
        /// Copies the identifiers and thumbnail from the access model into the wallet model. The
        /// owner display name is first name, a fixed separator, then last name, and the description
        /// is a fixed string.
        /// </summary>
        public static com.cyrodor.wallet.internalCore.Models.AppleAccessData A(this com.cyrodor.Access.Models.AppleAccessData accessData, User owner)
        {
            return new com.cyrodor.wallet.internalCore.Models.AppleAccessData()
            {
                cardConfigurationIdentifier = accessData.cardConfigurationIdentifier,
                provisioningCredentialIdentifier = accessData.provisioningCredentialIdentifier,
                sharingInstanceIdentifier = accessData.sharingInstanceIdentifier,
                ownerDisplayName = owner.FullName.First + da.blt.P() + owner.FullName.Last,
                localizedDescription = da.blt.R(),
                passThumbnailImage = accessData.passThumbnailImage
            };
        }

        /// <summary>
        /// True only when some peripheral has id 6. A null sensorVersion or null Peripherals list
        /// gives false.
        /// </summary>
        public static bool A(this Cyrodor.ZalleRix.CardSimLib.Proto.SensorVersion sensorVersion)
        {
            return sensorVersion?.Peripherals?.FirstOrDefault(
                       delegate(Cyrodor.ZalleRix.CardSimLib.Proto.SensorVersion.ChipVersion chip)
                       {
                           return chip.peripheralId == RfidRevertivePeripheralId;
                       }) is not null;
        }
    }

    public static class j
    {
        /// <summary>
        /// Wraps the firmware's ID and Name in an event extra-information message.
        /// </summary>
        public static com.cyrodor.Access.Models.Protos.WalletEventExtraInformation A(com.cyrodor.Access.Models.Firmware firmware)
        {
            return new com.cyrodor.Access.Models.Protos.WalletEventExtraInformation()
            {
                Firmware = new com.cyrodor.Access.Models.Protos.Firmware()
                {
                    firmwareKey = firmware.ID,
                    firmwareName = firmware.Name
                }
            };
        }

        /// <summary>
        /// Selects the firmware file for this sensor from the package in zipFile. It then calls the
        /// bin and dat Reset methods on the master, every peripheral and the wifi package, and
        /// ResetData and ResetSignature on each sensor-data package, before attaching the file to
        /// the event. Missing packages are skipped through the null checks.
        /// </summary>
        public static com.cyrodor.Access.Models.Protos.WalletEventExtraInformation A(ZipFile zipFile, Cyrodor.ZalleRix.CardSimLib.Proto.SensorVersion sensorVersion)
        {
            Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor.FirmwareFile firmwareFile =
                global::Firmware.FirmwarePackageReader.getSensorUpdateFirmwareFile(global::Firmware.FirmwarePackageReader.getStfFirmwareFilePackage(zipFile), sensorVersion);
            firmwareFile.masterPackage?.ResetbinFile();
            firmwareFile.masterPackage?.ResetdatFile();
            if (firmwareFile.peripheralPackages is not null)
            {
                foreach (Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor.FirmwarePackage peripheralPackage in firmwareFile.peripheralPackages)
                {
                    peripheralPackage.ResetbinFile();
                    peripheralPackage.ResetdatFile();
                }
            }

            firmwareFile.wifiPackage?.ResetbinFile();
            firmwareFile.wifiPackage?.ResetdatFile();
            if (firmwareFile.sensorData?.sensorDataPackages is not null)
            {
                foreach (Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor.SensorDataPackage dataPackage in firmwareFile.sensorData
                    ?.sensorDataPackages)
                {
                    dataPackage.ResetData();
                    dataPackage.packageInfo?.ResetSignature();
                }
            }

            com.cyrodor.Access.Models.Protos.WalletEventExtraInformation information = new com.cyrodor.Access.Models.Protos.WalletEventExtraInformation();
            information.firmwareFile = firmwareFile;
            // When masterPackage or wifiPackage is null, the null-conditional gives null and only
            // the prefix is logged.
            Cyteno.Core.Services.Log.Debug(da.blt.ap(),
                da.blt.aQ() + firmwareFile.masterPackage?.firmwareVersion.getVersionDesciption());
            Cyteno.Core.Services.Log.Debug(da.blt.ap(),
                da.blt.aq() + firmwareFile.wifiPackage?.firmwareVersion.getVersionDesciption());
            return information;
        }
    }

    public static partial class K
    {
        /// <summary>
        /// Each A overload ignores its argument and returns the same result from a.
        /// </summary>
        public static User A(this com.cyrodor.Access.App adapter)
        {
            return a();
        }

        public static User A(this ContentView view)
        {
            return a();
        }

        public static User A(this ContentPage page)
        {
            return a();
        }

        public static User A(this BaseViewModel viewModel)
        {
            return a();
        }

        public static User A(this WalletPageViewModel viewModel)
        {
            return a();
        }

        private static User a()
        {
            // Uses the W alias for Access.Sdk.IUserService and calls getActiveUser on the object
            // A<W>() returns.
            return A<W>().getActiveUser();
        }

        /// <summary>
        /// Builds a new Rectangle with the same X, Y, Width and Height as the input.
        /// </summary>
        public static Rectangle A(this Rectangle rectangle)
        {
            return new Rectangle(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }
    }
}

/*
 * Builds localized option lists and display names for reader settings screens, fills a reader's
 * position from the location service, lays out picker rows, and runs a periodic permission check
 * in the background. Both list builders follow one scheme: generated steps up to 300, then fixed
 * 450, 900 and 1500, then 30000 for the maximum. Labels come from Resources and from the session's
 * translator. GenerateReaderName picks a name from two lookup tables keyed by chip type and by
 * sensor type, and falls back to GetNameFromType. The background class creates its timer once in
 * its static constructor and starts it only on a matching platform and hardware.
 */
using System.Collections.Generic;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Utils;
using Cyrodor.ZalleRix.CardSimLib;
using System;
using System.Linq;
using System.Threading.Tasks;
using AccessUtilities;
using Device = Xamarin.Forms.Device;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace Platform
{
    using Resources = Messages.LogMessages;

    public static class ReaderHelper
    {
        public const string ActionRefreshIconName = "action_refresh.png";
        /// <summary>
        /// The touch entry's value lies below the smallest generated step of 30, so it can never
        /// collide with one.
        /// </summary>
        public const long TouchActivationValue = 10;

        /// <summary>
        /// Returns entries in this order: an optional system entry (value 0), the touch entry
        /// (value 10), generated steps, fixed long steps, and then 30000. A systemValue of
        /// long.MinValue means no system entry is looked for.
        /// </summary>
        public static IList<LengthItem> GetActivationList(bool iUseFeet, long systemValue)
        {
            IList<LengthItem> list = new List<LengthItem>();
            // Produces steps of 10 from 30 to 80: i runs from 3 to 8 and value = i*30/3, so i=4
            // gives 40.
            for (var i = 3; i < 9; i++)
            {
                var rest = Math.Floor((decimal)i / 3);
                var value = i * 30.0 / 3;
                // The feet label uses floor(i/3) and 4*i%12, so i=4 gives 1 and 16%12=4. The other
                // label divides by 100 and rounds to one decimal, so 40 becomes 0.4.
                var display = iUseFeet ? $"{rest}{Resources.Q()}{4 * i % 12}{Resources.q()}" : $"{Math.Round(value / 100, 1)}{Resources.p()}";
                display = $"{display}{Resources.R()}{value}{Resources.r()}";
                var item = new LengthItem((long)value, display);
                list.Add(item);
            }

            // Produces steps of 30 from 90 to 300, continuing right after the 80 from the first
            // loop.
            for (var i = 3; i < 11; i++)
            {
                var value = i * 30.0;
                // Here the feet label is i itself, so value 90 shows 3.
                var display = iUseFeet ? $"{i}{Resources.S()}" : $"{Math.Round(value / 100, 1)}{Resources.p()}";
                display = $"{display}{Resources.R()}{value}{Resources.r()}";
                list.Add(new LengthItem((long)value, display));
            }

            var system = SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SENSOR_ACTIVATION_IDENTITY_SYSTEM);
            LengthItem systemItem = null;
            // Only the generated steps are searched, because touch, the fixed steps and the
            // maximum are added afterwards. A system value of 10 or 450 therefore finds no match,
            // and no system entry appears.
            if (systemValue != long.MinValue)
            {
                systemItem = (from item in list
                              where item.Value == systemValue
                              select item).FirstOrDefault();
            }

            if (systemItem != null)
            {
                // The system entry has value 0. Its text is the translated template with
                // Resources.f() replaced by the matched item's description.
                list.Insert(0, new LengthItem(0, system.Replace(Resources.f(), systemItem.Description)));
            }

            // Touch sits right after the system entry when there is one, otherwise first.
            list.Insert(systemItem == null ? 0 : 1,new LengthItem(TouchActivationValue, SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.SENSOR_ACTIVATION_TOUCH)));
            // The fixed steps have the same values in both modes; only the label resources differ.
            if (iUseFeet)
            {
                list.Add(new LengthItem(450, $"{Resources.s()}{450}{Resources.r()}"));
                list.Add(new LengthItem(900, $"{Resources.T()}{900}{Resources.r()}"));
                list.Add(new LengthItem(1500, $"{Resources.t()}{1500}{Resources.r()}"));
            }
            else
            {
                list.Add(new LengthItem(450, $"{Resources.U()}{450}{Resources.r()}"));
                list.Add(new LengthItem(900, $"{Resources.u()}{900}{Resources.r()}"));
                list.Add(new LengthItem(1500, $"{Resources.V()}{1500}{Resources.r()}"));
            }

            // 30000 is the maximum choice and is always added last.
            list.Add(new LengthItem(30000, SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.MAXIMUM)));
            return list;
        }

        /// <summary>
        /// For each chip type, index 0 holds the prefix form and index 1 the full form, chosen
        /// later by isGetPrefix.
        /// </summary>
        private static IDictionary<ChipType, string[]> _readerNames = new Dictionary<ChipType, string[]>
        {
            {ChipType.SMA, new []{Resources.x(), Resources.x()}},
            {ChipType.Mifare, new []{Resources.y(), Resources.Z()}},
            {ChipType.DESFire, new []{Resources.z(), Resources.aA()}},
            {ChipType.ZalleRixApp, new []{Resources.aa(), Resources.aa()}},
            {ChipType.AppleWallet, new []{Resources.aa(), Resources.aa()}}
        };

        /// <summary>
        /// Uses the same two-form layout per sensor type. Touchers has no entry here.
        /// </summary>
        private static IDictionary<SensorType, string[]> _readerTypes = new Dictionary<SensorType, string[]>
        {
            {SensorType.TOUCHER_READER, new []{Resources.x(), Resources.x()}},
            {SensorType.READER, new []{Resources.X(), Resources.w()}},
            {SensorType.ARMADILLO_READER, new []{Resources.X(), Resources.w()}},
            {SensorType.TOUCHER_POCKET, new []{Resources.aB(), Resources.ab()}},
            {SensorType.BT101, new []{Resources.aC(), Resources.ac()}},
            {SensorType.BT0801, new []{Resources.aD(), Resources.ad()}},
            {SensorType.BT0802, new []{Resources.aE(), Resources.ae()}},
            {SensorType.BLE_SENSOR_T0815, new []{Resources.aF(), Resources.af()}},
            {SensorType.BLE_SENSOR_T08151, new []{Resources.aG(), Resources.ag()}},
            {SensorType.BLE_SENSOR_L0815, new []{Resources.X(), Resources.w()}}
        };

        /// <summary>
        /// Indexing throws KeyNotFoundException for a sensor type without an entry, such as
        /// Touchers. Inside this class it is reached only when readerType is not Touchers.
        /// </summary>
        public static string GetNameFromType(SensorType readerType, bool isGetPrefix)
        {
            var values = _readerTypes[readerType];
            return isGetPrefix ? values[0] : values[1];
        }

        public static string GenerateReaderName(string name, ChipType chipType = ChipType.UNDEFINED, bool isGetPrefix = true,
            SensorType readerType = SensorType.Touchers)
        {
            var readerName = string.Empty;
            // The id is everything from index 6 onward, and only when name has at least 10
            // characters. A 12-character name yields its last 6 characters; a 9-character name
            // yields an empty id.
            var id = !string.IsNullOrEmpty(name) && name.Length >= 10 ? name.Substring(6, name.Length - 6) :
                string.Empty;
            // With no chip type, an empty id leaves readerName empty too.
            if (chipType == ChipType.UNDEFINED)
            {
                if (!string.IsNullOrEmpty(id))
                {
                    if (readerType == SensorType.Touchers)
                    {
                        // For Touchers, a case-insensitive match of the name's start against
                        // Resources.W() chooses between the two name forms.
                        if (name != null && name.StartsWith(Resources.W(), StringComparison.OrdinalIgnoreCase))
                        {
                            readerName = isGetPrefix ? Resources.X() : Resources.w();
                        }
                        else
                        {
                            readerName = Resources.x();
                        }
                    }
                    else
                    {
                        readerName = GetNameFromType(readerType, isGetPrefix);
                    }
                }
            }
            else
            {
                // A known chip uses the chip table when the reader is Touchers, READER or
                // ARMADILLO_READER. ZalleRixApp and AppleWallet use it with any reader type.
                if (_readerNames.ContainsKey(chipType) && (readerType == SensorType.Touchers || readerType ==
                    SensorType.READER || readerType == SensorType.ARMADILLO_READER || chipType == ChipType.ZalleRixApp ||
                    chipType == ChipType.AppleWallet))
                {
                    var values = _readerNames[chipType];
                    readerName = isGetPrefix ? values[0] : values[1];
                }
                else
                {
                    if (readerType == SensorType.Touchers)
                    {
                        readerName = isGetPrefix ? Resources.X() : Resources.w();
                    }
                    else
                    {
                        readerName = GetNameFromType(readerType, isGetPrefix);
                    }
                }
            }

            // The full form puts Resources.Y() between the name and the id, while the prefix form
            // joins them directly. When both are empty, the full form still returns Resources.Y().
            return !isGetPrefix ? $"{readerName}{Resources.Y()}{id}" : $"{readerName}{id}";
        }

        /// <summary>
        /// Polls the location service up to 10 times, 500 ms apart, on a pool thread, and updates
        /// the reader from that thread. After 10 misses, about 5 s, the reader is left unchanged.
        /// </summary>
        public static async Task FetchLocation(Reader reader)
        {
            await Task.Run(async () =>
            {
                for (var i=0; i<10; i++)
                {
                    var position = LocationService.GetLocation();
                    if (position != null)
                    {
                        // The current and installed coordinates both receive the same reading.
                        reader.LocationLatitude = position.Latitude;
                        reader.LocationInstalledLatitude = position.Latitude;
                        reader.LocationLongtitude = position.Longitude;
                        reader.LocationInstalledLongtitude = position.Longitude;
                        // Altitude is multiplied by 100 and written only when positive; otherwise
                        // both altitude fields keep their earlier values.
                        if (position.Altitude > 0)
                        {
                            reader.LocationAltitude = position.Altitude * 100;
                            reader.LocationInstalledAltitude = position.Altitude * 100;
                        }

                        break;
                    }

                    await Task.Delay(500);
                }
            });
        }

        /// <summary>
        /// Follows GetActivationList without the system and touch entries, except that the
        /// generated steps start at 60. Every item is created with false as its third argument.
        /// </summary>
        public static IList<PickerValue> GetJitterList(bool iUseFeet)
        {
            IList<PickerValue> list = new List<PickerValue>();
            for (var i = 6; i < 9; i++)
            {
                var rest = Math.Floor((decimal)i / 3);
                var value = i * 30.0/3;
                var display = iUseFeet ? $"{rest}{Resources.Q()}{4 * i % 12}{Resources.q()}" : $"{Math.Round(value / 100, 1)}{Resources.p()}";
                display = $"{display}{Resources.R()}{value}{Resources.r()}";
                var item = new PickerValue((long)value, display, false);
                list.Add(item);
            }

            for (var i = 3; i < 11; i++)
            {
                var value = i * 30.0;
                var display = iUseFeet ? $"{i}{Resources.S()}" : $"{Math.Round(value / 100, 1)}{Resources.p()}";
                display = $"{display}{Resources.R()}{value}{Resources.r()}";
                list.Add(new PickerValue((long)value, display, false));
            }

            if (iUseFeet)
            {
                list.Add(new  PickerValue(450, $"{Resources.s()}{450}{Resources.r()}", false));
                list.Add(new  PickerValue(900, $"{Resources.T()}{900}{Resources.r()}", false));
                list.Add(new  PickerValue(1500, $"{Resources.t()}{1500}{Resources.r()}", false));
            }
            else
            {
                list.Add(new  PickerValue(450, $"{Resources.U()}{450}{Resources.r()}", false));
                list.Add(new  PickerValue(900, $"{Resources.u()}{900}{Resources.r()}", false));
                list.Add(new  PickerValue(1500, $"{Resources.V()}{1500}{Resources.r()}", false));
            }

            list.Add(new PickerValue(30000, SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.MAXIMUM), false));

            return list;
        }

        /// <summary>
        /// Puts the picker, followed by the button when one is given, in a horizontal row inside a
        /// ViewCell.
        /// </summary>
        public static ViewCell CreateViewCell(View picker, View button = null)
        {
            var grid = new StackLayout { Orientation = StackOrientation.Horizontal };
            grid.Children.Add(picker);
            if (button != null)
            {
                grid.Children.Add(button);
            }

            // On the platform named by Resources.v(), a row with a button gets padding of left 15,
            // top 5, right 20 and bottom 0; a row without one uses
            // UtilsHelper.ANDROID_PADDING_CELL. Other platforms get 15 horizontal and 5 vertical.
            if (Device.RuntimePlatform == Resources.v())
            {
                if (button != null)
                {
                    grid.Padding = new Thickness(15, 5, 20, 0);
                }
                else
                {
                    grid.Padding = UtilsHelper.ANDROID_PADDING_CELL;
                }

            }
            else
            {
                grid.Padding = new Thickness(15, 5);
            }
            // The picker expands to fill whatever space the button leaves.
            picker.HorizontalOptions = LayoutOptions.FillAndExpand;
            var cell = new ViewCell { View = grid };
            return cell;
        }
    }

    public static class XiaomiBackgroundService
    {
        /// <summary>
        /// Starts the timer only on the platform named by Resources.v() and when the hardware
        /// string contains Resources.aH(). The static constructor has already created the timer
        /// before this runs.
        /// </summary>
        public static void StartXiaomiBackground()
        {
            if (Device.RuntimePlatform == Resources.v() && (Cyteno.Core.Services.Device.Info.Hardware.Contains(Resources.aH())))
            {
                _timerXiaomiBackground?.Start();
            }
        }

        private static Timer _timerXiaomiBackground = null;
        private static readonly TimeSpan _timeSpanXiaomiBackground = new TimeSpan(0, 0, 30);
        private const string _hardwareInfoXiaomiMi = "MI";
        /// <summary>
        /// Set once the warning has been pushed and never cleared, so the warning appears at most
        /// once per process.
        /// </summary>
        private static bool _xIsShowedWarningBLE = false;


        static XiaomiBackgroundService()
        {
            // NewInstance gives this class its own timer rather than a shared one.
            _timerXiaomiBackground = Xamarin.Forms.DependencyService.Get<Timer>(Xamarin.Forms.DependencyFetchTarget.NewInstance);
            _timerXiaomiBackground.Init(_timeSpanXiaomiBackground, (sender, e) =>
            {
                // Every 30 seconds, this pushes a warning if auto-connect is on and location
                // permission is missing.
                if (SessionState.GetIsAutoConnect() && !ApplicationService.CheckLocationPermission() && !_xIsShowedWarningBLE)
                {
                    _xIsShowedWarningBLE = true;
                    SessionState.GetInstance().GetPrimaryCredentials().PushNotification(SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.WARNING), SessionState.GetInstance().GetConnectionState().Translate(TRANSLATOR_KEY.BLUETOOTH_REQUIRE_MESSAGE_BACKGROUND), null, false, false);
                }
            }, true);
        }
    }
}

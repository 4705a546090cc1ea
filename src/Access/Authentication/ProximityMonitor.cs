using App.Access;
using App.Logging;

using com.cyrodor.Access.Heper.Models;
using com.cyrodor.Access.Helper.Models;
using com.cyrodor.Access.Models;
using com.cyrodor.wallet.sdk.lib.Const;
using com.cyrodor.wallet.sdk.lib.Models;

using Plugin.BLE;
using Plugin.BLE.Abstractions.Contracts;
using Plugin.BLE.Abstractions.EventArgs;

using Resources;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using Xamarin.Forms;


namespace Authentication
{
    /// <summary>
    /// ACCESS functions for SWDK
    /// </summary>
    public class ProximityMonitor : AccessResultPublisher
    {
        /// <summary>
        /// Lazily created singleton that watches Bluetooth readers and reports how close each
        /// stored credential is to a reader.
        /// </summary>
        private static ProximityMonitor instance;

        private Action<String> callback;

        /// <summary>
        /// Holds the callback saved by WriteFlag(true) until Activate restores it.
        /// </summary>
        private Action<String> rememberedCallback;

        private bool isActive;

        public Action<String> Callback
        {
            set
            {
                callback = value;
            }
        }

        public Action<String> GetCallback()
        {
            return callback;
        }

        private ProximityMonitor()
        {
            scopeName = GetType().Name;
        }

        public static ProximityMonitor GetInstance()
        {
            if (instance == null)
            {
                instance = new ProximityMonitor();
            }
            return instance;
        }

        /// <summary>
        /// Connect to ACCESS services. This should be at least called once before you call BLE reader and credential functions
        /// </summary>
        private Func<Task> BuildInitializer(bool resetTracker, Action<String> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            return async delegate
            {
                // The same reset flag is passed for both arguments. Either failure delegate
                // reports FAIL to this callback, whatever the code or message.
                await global::App.Logging.SdkInitializer.GetInstance().InitializeSDK(resetTracker, resetTracker, delegate (ErrorCodes code, string message)
                {
                    ReportError(SWDKErrorCode.FAIL, callback, methodName);
                }, delegate (ErrorCodes code, string message)
                {
                    ReportError(SWDKErrorCode.FAIL, callback, methodName);
                });
                // Runs only after InitializeSDK has finished.
                await CredentialManager.GetInstance().UseSWDK();
            };
        }

        /// <summary>
        /// Connect to the access services
        /// </summary>
        /// <param name="resetTracker">If set to true, SDK forgets that it gave sign up / initial credential to this app on this device. Eg. when you remove your app, this value should be false, but if you do a "logout" scenaria, you should set it as true</param>
        /// <param name="callback">On initialization success / error</param>
        public void Start(bool resetTracker, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            // Only on the platform this string names does initialization go through RunGuarded;
            // every other platform uses RunGuardedAsync.
            if (Device.RuntimePlatform == StringTable.GetString179())
            {
                RunGuarded(BuildInitializer(resetTracker, callback), callback, methodName, false, false);
            }
            else
            {
                RunGuardedAsync(BuildInitializer(resetTracker, callback), callback, methodName, false, false);
            }
        }

        /// <summary>
        /// Start watching the readers and the Bluetooth state, restoring a remembered callback if none is set
        /// </summary>
        public bool Activate()
        {
            bool result = false;
            string methodName = MethodBase.GetCurrentMethod().Name;
            try
            {
                // This call is not awaited, so card sync can still be running when the handlers
                // are attached.
                CredentialManager.GetInstance().SyncCardsAsync(false, false);
                // Removing before adding keeps one handler per event when Activate is called more
                // than once.
                SyncService.GetReaderManager().ReadersChanged -= OnReadersChanged;
                SyncService.GetReaderManager().ReadersChanged += OnReadersChanged;
                IBluetoothLE current = CrossBluetoothLE.Current;
                current.StateChanged -= OnBluetoothStateChanged;
                current.StateChanged += OnBluetoothStateChanged;
                // A callback set directly takes priority over a remembered one, and the remembered
                // one is always cleared afterwards.
                if (GetCallback() == null)
                {
                    Callback = rememberedCallback;
                }
                rememberedCallback = null;
                isActive = true;
                result = true;
            }
            catch (Exception e)
            {
                // On failure the error is only logged and false is returned; the callback is not
                // used.
                Log(methodName + StringTable.GetString23() + e.Message + StringTable.GetString21() + e.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// Stop watching the BLE readers. This function does not remove links to the Acess services
        /// </summary>
        /// <param name="rememberCallback">If set to true, when you call watch ble reader functions it wont call re initialize again</param>
        public bool WriteFlag(bool rememberCallback = false)
        {
            bool result = false;
            string methodName = MethodBase.GetCurrentMethod().Name;
            try
            {
                SyncService.GetReaderManager().ReadersChanged -= OnReadersChanged;
                if (rememberCallback)
                {
                    rememberedCallback = GetCallback();
                }
                else
                {
                    rememberedCallback = null;
                }
                // Clearing the callback makes OnReadersChanged return early, even if a reader
                // event arrives before unsubscribing finishes.
                Callback = null;
                isActive = false;
                CrossBluetoothLE.Current.StateChanged -= OnBluetoothStateChanged;
                result = true;
            }
            catch (Exception f)
            {
                Log(methodName + StringTable.GetString23() + f.Message + StringTable.GetString21() + f.StackTrace);
            }

            return result;
        }

        /// <summary>
        /// A Bluetooth state change is handled as an empty reader change, so proximities are
        /// recomputed and reported.
        /// </summary>
        private void OnBluetoothStateChanged(object sender, BluetoothStateChangedArgs args)
        {
            OnReadersChanged(new SensorChangeInfo());
        }

        /// <summary>
        /// Only GreenLed and Yellow are mapped; every other color, including off, means Unknown.
        /// </summary>
        private CredentialProximity ToProximity(Color color)
        {
            CredentialProximity result = CredentialProximity.Unknown;
            if (color == CardData.GreenLed)
            {
                result = CredentialProximity.AuthenticationZone;
            }
            else if (color == Color.Yellow)
            {
                result = CredentialProximity.DeviceZone;
            }
            return result;
        }

        private void OnReadersChanged(SensorChangeInfo changeInfo)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            // With no callback set nothing is computed, and stored cards are not updated.
            if (GetCallback() == null)
            {
                return;
            }
            // Errors in this work go to no callback; RunGuardedAsync gets null.
            RunGuardedAsync(async delegate
            {
                string text = SecureStorage.GetLoginKey();
                object value = ReadSetting(text);
                // No stored cards sends an empty event list, so listeners can clear their state.
                if (value == null)
                {
                    ReportErrorWithOptions(new List<CredentialRangingEvent>(), GetCallback(), methodName, false);
                    return;
                }
                if (value is IList<CardData> list && list.Count > 0)
                {
                    for (int index = 0; index < list.Count; index++)
                    {
                        // LED colors are changed on the stored cards themselves, and these changes
                        // are written back below.
                        list[index].updateLEDColor(changeInfo);
                    }
                    IEnumerable<CredentialRangingEvent> enumerable = list.Select(delegate (CardData card)
                    {
                        CredentialRangingEvent credentialRangingEvent = new CredentialRangingEvent();
                        BuildingAccess credential = card.Credential;
                        // A card without a credential gives an event with a null CredentialId, not
                        // a skipped event.
                        credentialRangingEvent.CredentialId = credential?.ID.ToString();
                        credentialRangingEvent.CredentialProximity = ToProximity(card.Led);
                        return credentialRangingEvent;
                    });
                    // Because the list has at least one card, this is always true and every card
                    // produces an event.
                    if (enumerable != null && enumerable.Count() > 0)
                    {
                        IList<CredentialRangingEvent> newValue = enumerable.ToList();
                        ReportErrorWithOptions(newValue, GetCallback(), methodName, false);
                        // Saved only after reporting, so the stored colors match what was just
                        // sent.
                        WriteSetting(text, list);
                    }
                }
                else
                {
                    ReportErrorWithOptions(new List<CredentialRangingEvent>(), GetCallback(), methodName, false);
                }
            }, null, methodName, false, false);
        }

        /// <summary>
        /// Helper method for administration purpose when handling authentication events. This method lets you refresh the Access Tokens and other server objects right away. 
        /// </summary>
        /// <summary>
        /// Whether ranging is on: set by Activate, cleared by WriteFlag.
        /// </summary>
        public bool IsEnabled()
        {
            return isActive;
        }

        /// <summary>
        /// Authenticates the credential at the nearest reader; the outcome code goes to the
        /// callback.
        /// </summary>
        public void RefreshAccess(long credentialId, Action<string> callback)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            RunGuardedAsync(async delegate
            {
                BuildingAccess access = SyncService.GetBuildingAccessManager().Get(credentialId);
                if (access == null)
                {
                    ReportError(SWDKErrorCode.CREDENTIAL_DOESNT_EXIST, callback, methodName);
                    return;
                }
                await AccessUtilities.DoorAccessService.PushToAuthenticate(access);
                ReportError(SWDKErrorCode.SUCCESS, callback, methodName);
            }, callback, methodName, false, false);
        }

        public void HandleAuthentication(AuthenticationResult result)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            PublishAuthenticationResult(result, methodName);
        }
    }
}

/*
 * Static helpers for a Xamarin.Forms app. They build a round profile image, parse, check and
 * format phone numbers with libphonenumber, and show error toasts for a server URL configuration.
 * They also clear a cache under a lock, react to a corrupt database, and read hardware info from a
 * reader. The reader read at 231 runs a caller-supplied read action through
 * trackReadHardwareEvent; if it fails, it switches leashing on and waits up to 25 seconds for a
 * callback that runs the same action again. Finally it builds the tag response. B is a read action
 * of the shape that flow expects: it opens an LF session, reads info and always closes the
 * session.
 */
using Draritia.Core.Effects;
using PhoneNumbers;
using Cyteno.Core.Services;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages;
using System;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.cyrodor.Access.Utils;
using Xamarin.Forms;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.Events;
using EventType = com.cyrodor.Access.Models.Events.EventType;
using com.cyrodor.Access.BL.Managers.Helper;
using com.cyrodor.Access.BL.Models;
using com.cyrodor.wallet.authV2.Models;
using com.cyrodor.wallet.authV2.Models.Card;
using com.cyrodor.wallet.authV2.Services.Contracts;

namespace A
{
    public static partial class l
    {
        private const string TAG = "Utils";
        private const double ImageSize = 100;
        private const int IconSize = 24;
        private const int SecondaryValue = 2;
        private const int PrimaryValue = 1;

        /// <summary>
        /// Builds a centred 100x100 CachedImage that is downsampled to view size, then rounds it in
        /// one of two ways depending on the runtime platform.
        /// </summary>
        public static CachedImage A()
        {
            CachedImage userImage = new CachedImage
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 100,
                WidthRequest = 100,
                DownsampleToViewSize = true,
                Source = blt.ar(),
            };
            // When the runtime platform equals blt.k(), the image fills its bounds and is rounded
            // by CellRoundEffect. On any other platform it keeps its aspect ratio and is clipped
            // by FFImageLoading's CircleTransformation, with border size 10 and border colour
            // blt.aS().
            if (Device.RuntimePlatform == blt.k())
            {
                userImage.Aspect = Aspect.AspectFill;
                userImage.Effects.Add(new CellRoundEffect());
            }
            else
            {
                userImage.Aspect = Aspect.AspectFit;
                userImage.Transformations = new List<FFImageLoading.Work.ITransformation> { new CircleTransformation(10, blt.aS()) };
            }

            return userImage;
        }

        /// <summary>
        /// Passes OnConfigServerUrlError as the error callback to UtilsHelper.ConfigServerUrl and
        /// returns that call's task unchanged.
        /// </summary>
        public static Task<bool> A(string serverUrl, CancellationToken ct = default)
        {
            return UtilsHelper.ConfigServerUrl(serverUrl, ct, null, OnConfigServerUrlError);
        }

        /// <summary>
        /// A number without a leading '+' needs regionCode, or Parse throws NumberParseException,
        /// which is reported as false. For example, a ten-digit US number with a null region gives
        /// false, and with "US" it is parsed and then validated.
        /// </summary>
        public static bool A(string phoneNumber, string regionCode = null)
        {
            try
            {
                var phoneUtil = PhoneNumberUtil.GetInstance();
                PhoneNumber phone = phoneUtil.Parse(phoneNumber, regionCode);
                return phoneUtil.IsValidNumber(phone);
            }
            catch (NumberParseException)
            {
                return false;
            }
        }

        /// <summary>
        /// Formats the parsed number with no calling region given; any input that fails to parse is
        /// returned exactly as passed in.
        /// </summary>
        public static string a(string phoneNumber, string regionCode = null)
        {
            try
            {
                var phoneUtil = PhoneNumberUtil.GetInstance();
                PhoneNumber phone = phoneUtil.Parse(phoneNumber, regionCode);

                return phoneUtil.FormatOutOfCountryCallingNumber(phone, null);
            }
            catch (NumberParseException)
            {
                return phoneNumber;
            }
        }

        /// <summary>
        /// With the default "US" this returns 1, and "DE" gives 49; if a NumberParseException is
        /// thrown, the method also returns 1.
        /// </summary>
        public static long A(string regionCode = "US")
        {
            try
            {
                var code = PhoneNumberUtil.GetInstance().GetCountryCodeForRegion(regionCode);
                return code;
            }
            catch (NumberParseException)
            {
                return 1;
            }
        }

        /// <summary>
        /// Joins the prefix from blt.@as() with the country code and national number as digits. For
        /// example, "+44 20 7946 0958" gives CountryCode 44 and NationalNumber 2079460958, so the
        /// result is that prefix followed by "442079460958". Unparsable input is returned
        /// unchanged.
        /// </summary>
        public static string B(string phoneNumber, string regionCode = null)
        {
            try
            {
                PhoneNumber phone = PhoneNumberUtil.GetInstance().Parse(phoneNumber, regionCode);
                return blt.@as() + phone.CountryCode + phone.NationalNumber;
            }
            catch (NumberParseException)
            {
                return phoneNumber;
            }
        }

        /// <summary>
        /// Unlike the methods above, this catches nothing. With a null region the input must begin
        /// with '+', or NumberParseException reaches the caller.
        /// </summary>
        public static PhoneNumber a(string phoneNumber)
        {
            return PhoneNumberUtil.GetInstance().Parse(phoneNumber, null);
        }

        /// <summary>
        /// One-slot semaphore that lets only one run of the cache-clearing method at 153 proceed at
        /// a time.
        /// </summary>
        private static SemaphoreSlim clearCacheLock = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Maps each configuration error code to an error toast, and codes not listed show nothing.
        /// Because it is async void, ConfigServerUrl cannot await the toast.
        /// </summary>
        private static async void OnConfigServerUrlError(ErrorCodes errorCode)
        {
            switch (errorCode)
            {
                case ErrorCodes.ACCESS_DB_SERVER_URL_INVALID:
                    await global::B.j.GetInstance().I()
                        .ToastError(133, TranslationData.ERROR,
                            TranslationData.LOGIN_SERVER_URL_INVALID, true, true, 2d);
                    break;
                case ErrorCodes.ACCESS_DB_APP_VERSION_INVALID:
                    await global::B.j.GetInstance().I()
                        .ToastError(134, TranslationData.ERROR,
                            TranslationData.LOGIN_APP_VERSION_INVALID, true, true, 5d);
                    break;
                case ErrorCodes.ACCESS_DB_INVALID_CERTIFICATE_CHAIN:
                    await global::B.j.GetInstance().I()
                        .ToastError(143, TranslationData.ERROR,
                            TranslationData.SERVER_CERT_INVALID, true, true, 5d);
                    break;
                // An unreachable host shows the same toast as an invalid server URL.
                case ErrorCodes.ERROR_ACCESS_PLUGIN_HOST_UNREACHABLE:
                    await global::B.j.GetInstance().I()
                        .ToastError(133, TranslationData.ERROR,
                            TranslationData.LOGIN_SERVER_URL_INVALID, true, true, 2d);
                    return;
            }
        }

        /// <summary>
        /// Waits for the lock, then calls dc.n().A with refreshMenu only when global::B.j.L() is
        /// true, and reports whether that happened.
        /// </summary>
        public static async Task<bool> A(bool refreshMenu = true)
        {
            try
            {
                await clearCacheLock.WaitAsync();
                if (global::B.j.L())
                {
                    await dc.n().A(refreshMenu, null);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                // Runs on every path, including when the navigation call throws, so the flag reset
                // and the lock release cannot be skipped.
                global::B.j.g(false);
                clearCacheLock.Release();
            }
        }

        /// <summary>
        /// Does nothing and returns false unless IsDbCorrupt accepts the exception. Otherwise it
        /// calls D(true) on the navigation object, then shows an ErrorBase with the database error
        /// message, and returns true.
        /// </summary>
        public static async Task<bool> A(Exception exception)
        {
            if (!global::B.j.IsDbCorrupt(exception))
                return false;
            else
            {
                var navigation = dc.n();
                await navigation.D(true);
                await navigation.A(new ErrorBase(TranslationData.ERROR, TranslationData.DB_ERROR_MESSAGE, true), true, true);
                return true;
            }
        }

        public static async Task<bool> A(Reader reader, CancellationTokenSource ctsRemote, string statusSubject = "Config - Requested", StatsLogType repeatedAction = default)
        {
            // Both WiFi flags are reset before the read starts.
            reader.WifiReadSuccess = false;
            reader.WifiRead = false;

            // WIFI_HARDWARE is used only for WIFI_ON_RESULT; every other value, including the
            // default, maps to LEASHING_HARDWARE.
            EventType eventType = repeatedAction == StatsLogType.WIFI_ON_RESULT ? EventType.WIFI_HARDWARE : EventType.LEASHING_HARDWARE;
            Func<Reader, LfRequestContext, CancellationTokenSource, Task<PelririoTransportContext<Nothing>>> sendResultToControllerSimple = a;
            var pelririoTransportContext = await A(reader, ctsRemote, sendResultToControllerSimple, eventType);
            // True only when a context came back and its isSuccess is set.
            return pelririoTransportContext != null && pelririoTransportContext.isSuccess;
        }

        public static async Task<PelririoTransportContext<Nothing>> B(Reader reader, LfRequestContext requestContext, CancellationTokenSource cancellationTokenSource)
        {
            CancellationToken cancellationToken = cancellationTokenSource.Token;
            PelririoTransportContext<Nothing> hardwareInfoResponse = PelririoTransportContext<Nothing>.dummy();

            try
            {
                // Each step is wrapped in a loading text whose cancel action cancels the source.
                // If BeginLF reports false, a failure context is returned, although the finally
                // below still runs EndLF.
                if (!await global::B.R.ShowLoadingText(ReaderSessionHelper.BeginLF(requestContext, reader), TranslationData.GET_HARDWARE_INFOS, () => cancellationTokenSource.Cancel(), cancellationToken))
                {
                    Log.Debug(blt.Cn(), blt.CD());
                    return new PelririoTransportContext<Nothing>(false);
                }

                // Cleared once BeginLF has succeeded, so the info read neither sends another init
                // package nor disconnects; the finally closes the session instead.
                requestContext.sendInitPackage = false;
                requestContext.sendDisconnect = false;
                hardwareInfoResponse = await global::B.R.ShowLoadingText(ReaderManagerHelper.ReadPelririoInfoHelper(reader, requestContext, -1, false, false), TranslationData.GET_HARDWARE_INFOS, () => cancellationTokenSource.Cancel(), cancellationToken);

                Log.Debug(blt.Cn(), blt.CO() + hardwareInfoResponse.ToString());

                // A reader with no Version after the read yields a fresh dummy context instead of
                // the read response.
                if (reader.Version == null)
                {
                    return PelririoTransportContext<Nothing>.dummy();
                }
            }
            finally
            {
                // Ends the LF session on every exit, passing whether cancellation had been
                // requested by then.
                await global::B.R.ShowLoadingText(ReaderSessionHelper.EndLF(requestContext, cancellationToken.IsCancellationRequested), TranslationData.GET_HARDWARE_INFOS, () => cancellationTokenSource.Cancel(), cancellationToken);
            }

            return hardwareInfoResponse;
        }

        /// <summary>
        /// Runs readAction once with a fresh DESFire EV1 / ISO 14443 request context. If that
        /// fails, it opens a leashing window and retries through a callback. The source from
        /// ctsRemote is used when given, so the caller's cancel reaches every step.
        /// </summary>
        public static async Task<PelririoTransportContext<Nothing>> A(Reader reader, CancellationTokenSource ctsRemote, Func<Reader, LfRequestContext, CancellationTokenSource, Task<PelririoTransportContext<Nothing>>> readAction, EventType eventType = default)
        {
            PelririoTransportContext<Nothing> assumedResult = PelririoTransportContext<Nothing>.dummy();
            bool isReading = false;
            CancellationTokenSource cts = ctsRemote ?? new CancellationTokenSource();
            CancellationToken cancellationToken = cts.Token;

            var scanning = global::a.D.@get<IAuthV2Scanning>();
            var requestContext = new LfRequestContext(reader);
            requestContext.sendInitPackage = true;
            requestContext.sendDisconnect = false;
            requestContext.waitForResponse = true;
            requestContext.connectedDevice = reader.uuid;
            requestContext.cancellationToken = cancellationToken;
            requestContext.guidDevice = global::a.D.@get<IAuthV2Util>().parseUuid(reader.uuid);
            requestContext.requestDelay = await scanning.getDelay();
            requestContext.isLeashingService = false;
            requestContext.cardType = CardType.DESFIRE_EV1;
            requestContext.technology = Technology.ISO_14443;
            // DESFire is enabled only when canAuthV2 accepts this reader.
            requestContext.enableDESFire = global::a.G.E().canAuthV2(reader);
            // Reset to 0 here; the leashing callback sets it to 1 when it is invoked.
            reader.EventNumberOfFailedAttempts = 0;

            try
            {
                isReading = true;
                Log.Debug(blt.Cp(), blt.CQ());
                // Exceptions are logged and swallowed, so assumedResult stays the dummy and the
                // fallback below decides what happens next.
                assumedResult = await global::a.G.P().trackReadHardwareEvent(eventType, readAction, reader, requestContext, cts);
            }
            catch (Exception exception)
            {
                Log.Exception(blt.Cp(), blt.Cq(), exception);
            }
            finally
            {
                isReading = false;
            }

            // A cancellation throws here, before any leashing is attempted.
            cancellationToken.ThrowIfCancellationRequested();

            // The fallback runs only when the read did not succeed and reader.Serial differs from
            // blt.CR().
            if (!(assumedResult != null && assumedResult.isSuccess || string.Equals(reader.Serial, blt.CR())))
            {
                var leashingDetected = new TaskCompletionSource<bool>();
                var leashingResult = new TaskCompletionSource<PelririoTransportContext<Nothing>>();
                bool leashingFinished = false;

                Func<string, LfRequestContext, bool, Task<bool>> onLeashingDetected = async (identifier, leashingContext, fromService) =>
                {
                    reader.EventNumberOfFailedAttempts = 1;
                    // Rejects a callback for another reader (identifiers compared in lower case),
                    // one that arrives while a read is running, or one after the window has
                    // closed.
                    if (!string.Equals(reader.Identifier.ToLower(), identifier.ToLower()) | isReading | leashingFinished)
                    {
                        Log.Debug(blt.Cp(), string.Format(blt.cZ(), reader.Identifier, identifier, isReading));
                        return false;
                    }

                    Log.Debug(blt.Cp(), blt.cz());
                    // Releases the wait at 327 before reading. The context passed in is reused
                    // with init, disconnect and leashing-service off and with this call's token.
                    leashingDetected.TrySetResult(true);
                    leashingContext.sendInitPackage = false;
                    leashingContext.sendDisconnect = false;
                    leashingContext.isLeashingService = false;
                    leashingContext.cancellationToken = cancellationToken;

                    try
                    {
                        isReading = true;
                        if (leashingFinished)
                        {
                            leashingResult.TrySetResult(assumedResult);
                        }
                        else
                        {
                            leashingResult.TrySetResult(await global::a.G.P().trackReadHardwareEvent(eventType, readAction, reader, leashingContext, cts));
                        }
                    }
                    catch (Exception exception)
                    {
                        Log.Exception(blt.Cp(), blt.DA(), exception);
                        // A failed retry still completes leashingResult with the earlier result,
                        // so the await at 336 cannot hang.
                        leashingResult.TrySetResult(assumedResult);
                    }
                    finally
                    {
                        isReading = false;
                    }

                    return true;
                };

                try
                {
                    // Registers the callback and calls global::B.j.b(true) before turning leashing
                    // on.
                    global::B.j.A(onLeashingDetected);
                    global::B.j.b(true);
                    Log.Debug(blt.Cp(), blt.Cr());

                    await global::B.R.ShowLoadingText(global::A.z.b().On(), TranslationData.SWITCH_TO_LEASHING, () => cts.Cancel(), cancellationToken);

                    Log.Debug(blt.Cp(), blt.CS());

                    // Waits at most 25000 ms for a detection. On timeout the window is marked
                    // finished so that a late callback is rejected.
                    var task = await global::B.R.ShowLoadingText(Task.WhenAny(leashingDetected.Task, Task.Delay(25000)), TranslationData.SWITCH_TO_LEASHING, () => cts.Cancel(), cancellationToken);
                    if (task != leashingDetected.Task)
                    {
                        Log.Debug(blt.Cp(), blt.Cs());
                        leashingFinished = true;
                    }
                    else
                    {
                        Log.Debug(blt.Cp(), blt.CT());
                        // Waits for the retry started by the callback and adopts its result.
                        assumedResult = await leashingResult.Task;
                    }
                }
                finally
                {
                    try
                    {
                        // Set before switching off, so no callback accepted during teardown starts
                        // a new read.
                        leashingFinished = true;
                        await global::B.R.ShowLoadingText(global::A.z.b().Off(), TranslationData.FINISHING_UP, () => cts.Cancel(), cancellationToken);
                    }
                    finally
                    {
                        // Inner finally: the callback is unregistered and the flag reset even if
                        // switching off throws.
                        global::B.j.A(null);
                        global::B.j.b(false);
                    }
                }
            }

            // The tag response is built from whichever result remains, successful or not. The
            // token is then checked again, so a cancellation during leashing still throws.
            Z.finalTag(global::a.G.P().buildTagRepsonse(reader, assumedResult, blt.R()));
            cancellationToken.ThrowIfCancellationRequested();
            return assumedResult;
        }
    }
}

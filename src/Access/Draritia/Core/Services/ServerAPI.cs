/*
 * Wraps calls to a JSON server. Callers pass a request delegate to ParseArray or ParseJSON, which
 * run it under a shared static lock, unwrap the "data" payload and keep the returned check code
 * for the next request. The Password property builds the credential from the user id, that check
 * code, the stored encoded password and an MD5 digest that also covers the signature and the
 * server version. Version is fetched lazily from the server and fetched again when a reply reports
 * an invalid version, after which the request is retried. Failures go out through MessagingCenter
 * as a connection-error message or a password-failure message.
 */
namespace Draritia.Core.Services {
  using System;
  using System.Runtime;
  using System.Net.Http;

  using Cyteno.Core.JSON;
  using Cyteno.Core.Extensions;
  using Cyteno.Core.Webs;
  using Cyteno.Core.Utils;
  using Cyteno.Core.Services;

  using Xamarin.Forms;

  using Draritia.Core.UI;

  public class ServerAPI {

    /// <summary>
    /// Keys of request and reply JSON objects and fixed reply strings that the parse methods
    /// compare against. STATUS and BOOKING_STATUS share the same key.
    /// </summary>
    public const string BID = "bid";
    // Milliseconds a request to the server may take before it is given up (the sign-up's).
    public const int TIMEOUT_RESPONSE = 30000;
    public const string BOOKING_STATUS = "status";
    public const string CHECK_CODE = "chk-code";
    public const string CID = "cid";
    public const string CLOSE = "close";
    public const string CONNECTION_ERROR = "connection error";
    public const string DATA = "data";
    public const string DATE = "dated";
    public const string DEFAULT = "default";
    public const string DESCRIPTION = "description";
    public const string DEVICE = "device";
    public const string DURATION = "duration";
    public const string ERROR = "error";
    public const string FEES = "fees";
    public const string FRIDAY = "friday";
    public const string GENDER = "gender";
    public const string IMAGE_URL = "image-url";
    public const string INFO = "info";
    public const string INVALID_VERSION = "invalid-version";
    public const string LANGUAGE = "language";
    public const string LOCATION = "location";
    public const string MESSAGING_PASS_FAIL = "PassFail";
    public const string MONDAY = "monday";
    public const string NAME = "name";
    public const string NEW_PASS = "new-password";
    public const string NOTIFY = "notify";
    public const string OPEN = "open";
    public const string PASSWORD = "pwd";
    public const string PHONE = "phone";
    public const string PHONE_ID = "phone-id";
    public const string PHONE_NUMBER = "phone-number";
    public const string PIN = "pin";
    public const string SATURDAY = "saturday";
    public const string SERVICE = "service";
    public const string SERVICES = "services";
    public const string SID = "sid";
    public const string STATUS = "status";
    public const string SUCCESS = "success";
    public const string SUNDAY = "sunday";
    public const string TEXT = "text";
    public const string THURSDAY = "thursday";
    public const string TIME = "time";
    public const string TOKEN = "token";
    public const string TRADING = "trading";
    public const string TUESDAY = "tuesday";
    public const string UID = "uid";
    public const string UNAVAILABLE = "unavailable";
    public const string USD = "usd";
    public const string VERSION = "version";
    public const string VID = "vid";
    public const string VND = "vnd";
    public const string WEDNESDAY = "wednesday";
    public const string WRONG_CHECK_CODE = "wrong check-code";
    public const string WRONG_PASS = "wrong password";
    public const string TAG = "Server-API";

    /// <summary>
    /// One lock is shared by the version lookup and both parse methods, so only one request and its
    /// check-code update run at a time. A parse that refetches the version takes it again on the
    /// same thread, which Monitor locks allow.
    /// </summary>
    private static readonly object requestLocker = new object();
    private static string URL = "https://api.example/api";
    private static string iServerURL = string.Empty;
    private static int serverPort = -1;

    /// <summary>
    /// Replaced from every reply that carries data, and read by Password, so each request's
    /// credential depends on the previous reply.
    /// </summary>
    private static string CheckCode = "0000";
    private static string iPassword = "password".Base64Encode();
    /// <summary>
    /// Cleared when the server reports a wrong password or check code. ParseArray then returns an
    /// empty array without calling the server until a new password is set.
    /// </summary>
    private static bool IsPassOK = true;
    private static string Signature = "YOUR_SERVER_SIGNATURE";
    private static string Uid = "0";
    private static string iVersion = null;

    /// <summary>
    /// Setting a password re-enables the requests that a wrong-password reply had blocked.
    /// </summary>
    private static void setPassword(string value) { iPassword = value; IsPassOK = true; }

    private static void setVersion(string value) { iVersion = value; }
    private static string getVersion() {
      return iVersion;
    }

    //################################################
    //  S E T T E R     A N D     G E T T E R
    //################################################

    protected static string Password {
      // Four colon-separated parts: uid, check code, stored password, and the Base64 of the MD5
      // string of check code, password, signature and version. Reading Version here may itself
      // call the server.
      get { return Uid + ":" + CheckCode + ":" + iPassword + ":" + Base64(MD5(CheckCode + ":" + iPassword + ":" + Signature + "." + Version)); }
      set { setPassword(value.Base64Encode()); }
    }

    protected static string Version {
      get {
        // Double-checked: the outer test skips the lock once a version is known, and the inner
        // test stops a second waiting thread from fetching again.
        if (iVersion == null) {
          lock (requestLocker) {
            if (iVersion == null) {
              try {
                var result = new JSONObject(JSONRequest.Get(URL + "/version/1.0.0"));

                // A reply without a version key is turned into an exception, so it falls into the
                // same catch as a failed request and the version becomes "1.0.0".
                if (result.Has(VERSION)) {
                  iVersion = result.GetString(VERSION);
                } else
                  throw new Exception(result.GetString(ERROR));
              } catch { iVersion = "1.0.0"; }
            } // END: if
          } // END: lock
        } // END://if

        return getVersion();
      }

      set {
        // Setting null makes the next read fetch the version again. The parse methods do this on
        // an invalid-version reply.
        setVersion(value);
      }
    }

    public static string ServerURL {
      get {
        if (iServerURL.IsNullOrEmpty()) {
          var TmpR = URL.Replace("https://", "").Replace("http://", "");
          var zIndex = TmpR.IndexOf(":");

          if (zIndex < 0) zIndex = TmpR.IndexOf("/");
          if (zIndex < 0) zIndex = TmpR.Length;
          if (zIndex > 0) iServerURL = TmpR.Substring(0, zIndex);
        } // END: if

        return iServerURL;
      }

      set { iServerURL = value; }
    } // END: ServerURL

    public static int ServerPort {
      get {
        // Parsed only when a colon follows the host and a slash follows that colon. For
        // "host:8080/api" the digits between them give 8080. Without an explicit port the value
        // stays -1 and is recomputed on every read.
        if (serverPort < 0) {
          var TmpR = URL.Replace("https://", "").Replace("http://", "");
          var zIndex = TmpR.IndexOf(":");

          if (zIndex >= 0) {
            var mIndex = TmpR.IndexOf("/", zIndex);

            if (mIndex > zIndex) {
              serverPort = Convert.ToInt32(TmpR.Substring(zIndex + 1, mIndex - zIndex - 1));
            } // END: if
          } // END:if
        } // END: if

        return serverPort;
      }

      set { serverPort = value; }
    }

    protected static string Base64(string str) { return str.Base64Encode(); }

    protected static string IdFormat(string id, string flag) {
      // Null or empty gives an empty string. Otherwise the id is returned lowercased, or unchanged
      // if it is already lowercase.
      if (id.IsNullOrEmpty())return string.Empty;

      if (!id.IsLower()) {
        return id.ToLower();
      } else {
        return id;
      }
    }

    protected static string MD5(string str) { return Cyteno.Core.Utils.MD5.GetMd5String(str); }

    protected static JSONArray ParseArray(Func<string> request) {
      // Stays empty when requests are blocked, and when the reply has neither data nor a handled
      // error.
      JSONArray result = new JSONArray("[]");

      if (IsPassOK) {
        try {
          lock (requestLocker) {
            JSONObject jobj = null;

            try {
              // Any exception from the request or from parsing its text counts as no connection.
              // The result is then one object whose error is "No Internet", and a connection-error
              // message is sent.
              jobj = new JSONObject(request.Invoke());
            } catch {
              jobj = new JSONObject();
              jobj.Put(ERROR, "No Internet");
              result.Put(jobj);
              showDialogConnectError();
              return result;
            }

            Log.Debug(TAG, "ParseArray: " + jobj);

            if (jobj.Has(DATA)) {
              // The check code is stored before the data array is taken, so the next Password uses
              // it.
              CheckCode = jobj.GetString(CHECK_CODE);
              result = jobj.GetJSONArray(DATA, null);
            } else
            if (jobj.Has(ERROR)) {
              var ms = jobj.GetString(ERROR);

              // On an invalid-version reply the version is cleared and fetched again. The request
              // is retried only if the new version differs from the old one.
              if (ms.Equals(INVALID_VERSION)) {
                var oldVersion = iVersion;
                Version = null;
                if (!Version.Equals(oldVersion)) return ParseArray(request);
              }
              // A wrong password or check code blocks later array requests and notifies
              // subscribers with a password-failure message. The result stays empty.
              if (ms.Equals(WRONG_PASS) || ms.Equals(WRONG_CHECK_CODE)) {
                IsPassOK = false;
                MessagingCenter.Send<ServerAPI>(new ServerAPI(), MESSAGING_PASS_FAIL);
              }
            }
          }
        } catch {  // https://bugzilla.xamarin.com/show_bug.cgi?id=22228
          // Exceptions while the reply is handled are only logged. Whatever array was built so far
          // is returned.
          Log.Debug(TAG, "https://bugzilla.xamarin.com/show_bug.cgi?id=22228");
        }
      }

      return result;
    }

    /// <summary>
    /// Unlike ParseArray, this runs whatever IsPassOK holds. On success it returns the data object.
    /// For errors other than an invalid version it returns the whole reply, so callers can still
    /// read the error key.
    /// </summary>
    protected static JSONObject ParseJSON(Func<string> request) {
      lock (requestLocker) {
        JSONObject jobj = null;

        try {
          jobj = new JSONObject(request.Invoke());
        } catch {
          jobj = new JSONObject();
          jobj.Put(ERROR, "No Internet");
          showDialogConnectError();
          return jobj;
        }

        Log.Debug(TAG, "ParseJSON: " + jobj);

        if (jobj.Has(DATA)) {
          CheckCode = jobj.GetString(CHECK_CODE);
          jobj = jobj.GetJSONObject(DATA, null);
        } else
        if (jobj.Has(ERROR) && jobj.GetString(ERROR).Equals(INVALID_VERSION)) {
          var oldVersion = iVersion;
          Version = null;
          if (!Version.Equals(oldVersion)) return ParseJSON(request);
        }

        return jobj;
      }
    }

    private static void showDialogConnectError() {
      // Subscribers receive a new ServerAPI instance as the message sender.
      MessagingCenter.Send<ServerAPI>(new ServerAPI(), CONNECTION_ERROR);
    }
  }
}

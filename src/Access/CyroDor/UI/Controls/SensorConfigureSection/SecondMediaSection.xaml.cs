/*
 * Lets the user turn on a second media output for the bound Reader, edit its host URL and token,
 * and choose an optional mutual-authentication certificate, then check those edits and copy them
 * back to the Reader. Setting IReader loads the saved values from
 * WifiOneConfigData.hostMediaOutputConfig and records whether the reader is new. ValidData uses
 * that flag to decide whether the token and certificate are required. The owning page calls
 * ValidData and then ProcessData, which writes the fields onto the Reader, or clears them when the
 * section is hidden or disabled. The certificate comes from a file picker and is kept as text;
 * binary DER files are converted to PEM first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Utils;
using Cyteno.Core.Extensions;
using Cyteno.Core.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.CyroDor.UI.Controls.SensorConfigureSection
{
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class SecondMediaSection : ContentView
    {
        /// <summary>
        /// Two-way bindable Reader. A change to it reaches the OnPropertyChanged override under the
        /// name "IReader" and reloads the section's fields.
        /// </summary>
        public static readonly BindableProperty IReaderProperty = BindableProperty.Create("IReader",
            typeof(Reader),
            typeof(SecondMediaSection),
            null,
            BindingMode.TwoWay,
            null);

        public Reader IReader
        {
            get => (Reader)GetValue(IReaderProperty);
            set => SetValue(IReaderProperty, value);
        }

        /// <summary>
        /// Each entry is matched with Contains against the lowercased file name, so it can appear
        /// anywhere in the name, not only at the end.
        /// </summary>
        readonly IList<string> certExtList = new List<string> { ".pem", ".cert", ".der", ".cer", "crt" };

        bool isShowSection;
        /// <summary>
        /// Unlike the properties that go through SetProperty, this setter accepts any value and
        /// raises a change even when the value is unchanged.
        /// </summary>
        public bool IsShowSection
        {
            get => isShowSection;
            set
            {
                isShowSection = value;
                OnPropertyChanged(nameof(IsShowSection));
            }
        }

        bool isEnableSecondMedia = true;
        public bool IsEnableSecondMedia
        {
            get => isEnableSecondMedia;
            set => SetProperty(ref isEnableSecondMedia, value);
        }

        string hostName;
        public string HostName
        {
            get => hostName;
            set => SetProperty(ref hostName, value);
        }

        string token;
        public string Token
        {
            get => token;
            set => SetProperty(ref token, value);
        }

        bool isEnableMutualAuthen = true;
        public bool IsEnableMutualAuthen
        {
            get => isEnableMutualAuthen;
            set => SetProperty(ref isEnableMutualAuthen, value);
        }

        string cert;
        public string Cert
        {
            get => cert;
            set => SetProperty(ref cert, value);
        }

        string rootCertTitle = TranslationData.SENSOR_SECOND_MEDIA_CONFIG_CERT;
        public string RootCertTitle
        {
            get => rootCertTitle;
            set => SetProperty(ref rootCertTitle, value);
        }

        /// <summary>
        /// Stores and notifies only when the value differs and is not null. A null is silently
        /// dropped, so these properties cannot be cleared to null through their setters and keep
        /// their previous value instead. Returns whether the value was stored.
        /// </summary>
        bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value) || value == null)
                return false;

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Set from IReader.IsNewReader on load. When true, ValidData also requires a token and,
        /// with mutual authentication on, a certificate.
        /// </summary>
        bool isNewReader;

        public SecondMediaSection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A change to the bound IReader reloads the section data before the base notification is
        /// raised.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (propertyName == nameof(IReader))
            {
                initSectionData();
            }

            base.OnPropertyChanged(propertyName);
        }

        void initSectionData()
        {
            // Host, token and mutual-auth flag are copied only when a saved config exists;
            // otherwise the current values stay. Because SetProperty drops nulls, a null hostUrl
            // or authenToken also leaves the previous text in place.
            if (IReader?.WifiOneConfigData?.hostMediaOutputConfig != null)
            {
                HostName = IReader.WifiOneConfigData.hostMediaOutputConfig.hostUrl;
                Token = IReader.WifiOneConfigData.hostMediaOutputConfig.authenToken;
                IsEnableMutualAuthen = IReader.WifiOneConfigData.hostMediaOutputConfig.enableMutualAuthen;
            }
            if (IReader != null)
            {
                isNewReader = IReader.IsNewReader();
            }
        }

        bool validHostName(string hostName)
        {
            var result = !hostName.IsNullOrEmpty() &&
                          hostName?.Contains(".") == true &&              
                          Uri.IsWellFormedUriString(hostName, UriKind.Absolute);
            return result;
        }

        /// <summary>
        /// Returns true without checks when the section is hidden or second media is disabled.
        /// Otherwise the host must be valid, and for a new reader the token must be present and,
        /// with mutual authentication on, a certificate too. For example, a new reader with a valid
        /// host, token "x", mutual auth on and no certificate fails. On failure an error toast is
        /// awaited before false is returned.
        /// </summary>
        public async Task<bool> ValidData()
        {
            var isValid = true;
            if (IsShowSection && IsEnableSecondMedia)
            {
                isValid = validHostName(HostName) && 
                ((!isNewReader || (!Token.IsNullOrEmpty() && (!IsEnableMutualAuthen || !Cert.IsNullOrEmpty()))));
            }

            if (!isValid)
            {
                await Toast.Error(209, TranslationData.SENSOR_MAP_SAVE, TranslationData.SENSOR_ERROR_FILLDATA, isTranslationRequired: true,
                    isInforNeeded: true);
            }

            return isValid;
        }

        /// <summary>
        /// Copies the edited values onto IReader, which must be set; the certificate is stored only
        /// when mutual authentication is on. When the section is hidden or disabled, every second
        /// media field on the reader is reset, so no earlier host, token or certificate remains.
        /// </summary>
        public async Task ProcessData()
        {
            if (IsShowSection && IsEnableSecondMedia)
            {
                IReader.SecondMediaHost = HostName;
                IReader.SecondMediaToken = Token;
                if (IsEnableMutualAuthen)
                {
                    IReader.SecondMediaCert = Cert;
                }
                else
                {
                    IReader.SecondMediaCert = null;
                }
                IReader.IsConfigSecondMedia = true;
                IReader.EnableSecondMediaMutualAuthen = IsEnableMutualAuthen;
            }
            else
            {
                IReader.IsConfigSecondMedia = false;
                IReader.SecondMediaHost = null;
                IReader.SecondMediaToken = null;
                IReader.SecondMediaCert = null;
                IReader.EnableSecondMediaMutualAuthen = false;
            }
        }

        /// <summary>
        /// Each read builds a new Command. Browse errors are logged rather than thrown, and the
        /// finally block calls btnRootCert.EndClicked so the button leaves its clicked state even
        /// after an error or a cancelled pick.
        /// </summary>
        public ICommand BrowseCertFileCommand
        {
            get => new Command(async() =>
            {
                try
                {
                    await browseRootCertFile();
                }
                catch (Exception ex)
                {
                    Log.Exception(nameof(SecondMediaSection), $"Browse rootCert error :", ex);              
                }
                finally
                {
                    btnRootCert.EndClicked();
                }
            });
        }

        /// <summary>
        /// Wraps DER bytes as PEM: the Base64 text is split into lines of at most 64 characters
        /// between BEGIN and END CERTIFICATE markers, each line ending with '\n'. A 130-character
        /// Base64 string gives lines of 64, 64 and 2.
        /// </summary>
        static string derToPem(byte[] der)
        {
            var b64 = Convert.ToBase64String(der);
            var sb = new System.Text.StringBuilder("-----BEGIN CERTIFICATE-----\n");
            for (int i = 0; i < b64.Length; i += 64)
                sb.Append(b64, i, Math.Min(64, b64.Length - i)).Append('\n');
            return sb.Append("-----END CERTIFICATE-----\n").ToString();
        }

        async Task browseRootCertFile()
        {
              var fileData = await FilePicker.PickAsync();

              // A null result means the picker was cancelled, so nothing changes.
              if (fileData != null)
              {
                  if (!String.IsNullOrEmpty(certExtList.Where(e => fileData.FileName.ToLower().Contains(e)).FirstOrDefault()))
                  {
                      MemoryStream outputStream = new MemoryStream();
                      Stream streamFile = await fileData.OpenReadAsync();
                      await streamFile.CopyToAsync(outputStream);

                      // A binary DER file is stored as PEM text; other files are decoded with
                      // Encoding.Default. The title shows the picked file name.
                      var certBytes = outputStream.ToArray();
                      // DER starts with the ASN.1 SEQUENCE tag 0x30, and a certificate's length
                      // uses the long form, which sets the high bit of the second byte (for
                      // example 30 82). PEM text starts with '-', so it falls through to text
                      // decoding.
                      Cert = certBytes.Length > 1 && certBytes[0] == 0x30 && (certBytes[1] & 0x80) != 0
                          ? derToPem(certBytes)
                          : System.Text.Encoding.Default.GetString(certBytes);
                      RootCertTitle = fileData.FileName;
                  }
                  else
                  {
                      // If the name contains none of the listed extensions, only a warning is
                      // shown; Cert and RootCertTitle keep their values.
                      await Toast.Warning(TranslationData.WARNING, TranslationData.SENSOR_ROOT_CA_FILE_INVALID);
                  }
              }       
        }
    }
}

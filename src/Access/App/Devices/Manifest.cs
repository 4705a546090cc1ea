namespace App.Devices
{
    using Resources;
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;

    /// <summary>
    /// Data class containing DFU firmware metadata.
    ///
    /// This class is typically deserialized from the 'manifest.json' extracted from the zip
    /// distribution file.
    /// </summary>
    public class Manifest
    {
        #region Fields
        // JSON <-> Object Serialization Keys
        private const string APPLICATION_FIELD = "application";
        private const string BOOTLOADER_FIELD = "bootloader";
        private const string SOFTDEVICE_FIELD = "softdevice";
        private const string STM_APPLICATION_FIELD = "stmApplication";
        private const string MANIFEST_FIELD = "manifest";

        /// <summary>
        /// Application firmware Image.
        /// </summary>
        public Image Application { get; protected set; }

        /// <summary>
        /// Bootloader firmware image.
        /// </summary>
        public Image Bootloader { get; protected set; }

        /// <summary>
        /// SoftDevice firmware image.
        /// </summary>
        public Image Softdevice { get; protected set; }

        /// <summary>
        /// STM32 microcontroller firmware Image
        /// </summary>
        public Image StmApplication { get; protected set; }
        #endregion

        /// <summary>
        /// Default input constructor.
        /// </summary>
        /// <param name="fileSrc">string holding file contents</param>
        public Manifest(string fileSrc)
        { 
            // Parsing runs in the constructor, so malformed JSON or a missing top-level entry
            // throws before any instance exists.
            this.parseManifest(fileSrc);
        }

        /// <summary>
        /// Validates whether the manifest has at least one valid image.
        /// </summary>
        public bool IsValid()
        {
            // One of these two fields must be present to be valid.
            return Application != null || StmApplication != null;
        }

        #region Private methods

        private void parseManifest(string contents)
        {
            // Throws a Newtonsoft parse exception for input that is not a JSON object.
            JObject json = JObject.Parse(contents);

            // If the top-level key is absent, GetValue returns null and ToObject throws. Any image
            // key not found leaves its property null.
            IDictionary<string, JToken> m = json.GetValue(StringTable.GetString44()).ToObject<Dictionary<string, JToken>>();
            if (m.ContainsKey(StringTable.GetString45()))
            {
                // Each image entry is passed on as JSON text, and Image parses it again.
                Application = new Image(m[StringTable.GetString45()].ToString());
            }
            if (m.ContainsKey(StringTable.GetString122()))
            {
                Bootloader = new Image(m[StringTable.GetString122()].ToString());
            }
            if (m.ContainsKey(StringTable.GetString123()))
            {
                Softdevice = new Image(m[StringTable.GetString123()].ToString());
            }
            if (m.ContainsKey(StringTable.GetString124()))
            {
                // IsValid depends on Application or StmApplication being set here. Bootloader and
                // Softdevice alone do not make a manifest valid.
                StmApplication = new Image(m[StringTable.GetString124()].ToString());
            }
        }
        #endregion
    }
}

namespace App.Devices
{
    using Resources;
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;

    /// <summary>
    /// Container class for firmware image paths.
    /// 
    /// This class will typically operate on a BIN and DAT file but that may not be strict.
    /// </summary>
    public class Image
    {
        #region Constants

        private const string BIN_FIELD = "bin_file";
        private const string DAT_FIELD = "dat_file";

        #endregion

        #region Fields
        private string binFile;
        /// <summary>
        /// BIN File.
        /// </summary>
        public string BinFile { get { return this.binFile; } protected set { this.binFile = value; } }

        private string datFile;
        /// <summary>
        /// DAT file.
        /// </summary>
        public string DatFile { get { return this.datFile; } protected set { this.datFile = value; } }
        #endregion

        /// <summary>
        /// Standard constructor
        /// </summary>
        public Image(string data)
        {
            JObject json = JObject.Parse(data);
            // The dictionary copy is used only to test which keys exist. Values are read from the
            // JObject.
            Dictionary<string, object> j = json.ToObject<Dictionary<string, object>>();
            // A missing key leaves the path null rather than throwing.
            if (j.ContainsKey(StringTable.GetString107()))
            {
                this.BinFile = json.GetValue(StringTable.GetString107()).ToString();
            }
            if (j.ContainsKey(StringTable.GetString106()))
            {
                this.DatFile = json.GetValue(StringTable.GetString106()).ToString();
            }
        }

    }
}

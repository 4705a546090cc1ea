/*
 * Reads a firmware zip package: the manifest entry is parsed as JSON, a value four keys deep gives
 * the chip type, and that type picks which binary entry to stream out. getBinFileStream calls
 * getBinZipEntry, which calls getFirmwareChipType, which reads the manifest text through
 * getString. All entry names and JSON keys come from StringTable.
 */
using ICSharpCode.SharpZipLib.Zip;
using Resources;
using Newtonsoft.Json.Linq;
using Cyrodor.ZalleRix.CardSimLib;
using System.IO;

namespace App.Ble {
    public class FirmwarePackage2 {
        public const string ManifestFileName = "manifest.json";
        public const string CypressFileName = "cypress_app.bin";
        public const string ProxessFileName = "proxess_app.bin";

        /// <summary>
        /// Starts from one StringTable string and appends each entry name followed by another, so
        /// an empty zip yields only the starting string.
        /// </summary>
        public static string getAllZipEntryName(ZipFile zipFile) {
            string str = StringTable.GetString0();
            foreach (ZipEntry entry in zipFile) {
                str = str + entry.Name + StringTable.GetString11();
            }
            return str;
        }

        public static Stream getBinFileStream(ZipFile zipfile) {
            var entry = getBinZipEntry(zipfile);
            if (entry == null) {
                return null;
            }

            return zipfile.GetInputStream(entry);
        }

        /// <summary>
        /// Yields null for any chip type other than the two handled, and also when the selected
        /// entry is absent from the zip.
        /// </summary>
        public static ZipEntry getBinZipEntry(ZipFile zipfile) {
            ChipType firmwareChipType = getFirmwareChipType(zipfile);
            ZipEntry entry = null;
            if (firmwareChipType == ChipType.CYPRESS_WL) {
                entry = zipfile.GetEntry(StringTable.GetString41());
            }
            else if (firmwareChipType == ChipType.PROXESS) {
                entry = zipfile.GetEntry(StringTable.GetString42());
            }
            return entry;
        }

        public static ChipType getFirmwareChipType(ZipFile zipfile) {
            ZipEntry entry = zipfile.GetEntry(StringTable.GetString43());

            // There is no null handling along this chain, so a missing manifest entry or a missing
            // key on the path ends in an exception rather than a default chip type.
            return JObject.Parse(getString(zipfile.GetInputStream(entry)))[StringTable.GetString44()][StringTable.GetString45()][StringTable.GetString46()][StringTable.GetString47()].ToObject<ChipType>();
        }

        private static string getString(Stream stream) {
            return new StreamReader(stream).ReadToEnd();
        }


    }
}

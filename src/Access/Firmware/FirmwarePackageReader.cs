/*
 * Reads firmware update packages stored as zip archives. A JSON manifest entry inside the archive
 * names the other entries and shows which application sections the package holds. The helpers that
 * read it reopen and re-parse the manifest on each call instead of caching it. The sensor path
 * begins with getStfFirmwareFilePackage, which deserializes a protobuf FirmwareFile from the entry
 * the manifest names. getSensorUpdateFirmwareFile then keeps only the parts whose versions differ
 * from what the sensor reports, and getSensorUpdatePackageStream serializes that subset. The
 * remaining methods format package details as text or test what an archive contains.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Resources;
using Cyrodor.ZalleRix.CardSimLib;
using Cyrodor.ZalleRix.CardSimLib.FirmwareDescriptor;
using Cyrodor.ZalleRix.CardSimLib.Proto;
using Newtonsoft.Json.Linq;

namespace Firmware
{
	public class FirmwarePackageReader
	{
		public static async Task<ZipFile> getZipFileFromPathAsync(string filePath)
		{
			// Opens the file for reading and wraps it only when the extension matches
			// isZipFilePath, compared case-insensitively. Any other path gives null instead of an
			// exception.
			return FirmwarePackageReader.isZipFilePath(filePath) ? new ZipFile(File.OpenRead(filePath)) : null;
		}

		public static bool isZipFilePath(string filePath)
		{
			return string.Equals(Path.GetExtension(filePath), StringTable.GetString94(), StringComparison.OrdinalIgnoreCase);
		}

		public static StreamReader getFileStream(ZipFile zipFile, string contentFileName)
		{
			ZipEntry entry = zipFile.GetEntry(contentFileName);
			return new StreamReader(zipFile.GetInputStream(entry));
		}

		public static long getFileSize(ZipFile zipFile, string contentFileName)
		{
			// Returns 0 when no entry has exactly this name, so a missing entry and an empty entry
			// look the same to callers.
			if (!FirmwarePackageReader.isContainFile(zipFile, contentFileName))
			{
				return 0L;
			}
			return zipFile.GetEntry(contentFileName).Size;
		}

		public static bool isContainFile(ZipFile zipFile, string filePath)
		{
			// Enumerates every entry and compares names with ordinal, case-sensitive Equals. The
			// first exact match ends the scan.
			foreach (object obj in zipFile)
			{
				ZipEntry zipEntry = (ZipEntry)obj;
				if (zipEntry.Name.Equals(filePath))
				{
					return true;
				}
			}
			return false;
		}

		public static string getSingleDfuFileInfo(FirmwareFile firmwareFile)
		{
			// Builds one text block: the file's version and device type come first, then a section
			// for master, for wifi and for each peripheral. Every package present uses the same
			// version and chip-type templates, and peripherals also add their peripheralId. A
			// missing master or wifi package, or a null peripheral list, is skipped.
			string text = string.Format(StringTable.GetString95(), new object[]
			{
				firmwareFile.firmwareVersion.Major,
				firmwareFile.firmwareVersion.Minor,
				firmwareFile.firmwareVersion.buildNumber
			});
			text += string.Format(StringTable.GetString96(), firmwareFile.deviceType);
			if (firmwareFile.masterPackage != null)
			{
				text += StringTable.GetString97();
				text += string.Format(StringTable.GetString98(), firmwareFile.masterPackage.firmwareVersion.Major, firmwareFile.masterPackage.firmwareVersion.Minor, firmwareFile.masterPackage.firmwareVersion.buildNumber);
				text += string.Format(StringTable.GetString99(), firmwareFile.masterPackage.chipType);
			}
			if (firmwareFile.wifiPackage != null)
			{
				text += StringTable.GetString100();
				text += string.Format(StringTable.GetString98(), firmwareFile.wifiPackage.firmwareVersion.Major, firmwareFile.wifiPackage.firmwareVersion.Minor, firmwareFile.wifiPackage.firmwareVersion.buildNumber);
				text += string.Format(StringTable.GetString99(), firmwareFile.wifiPackage.chipType);
			}
			if (firmwareFile.peripheralPackages != null)
			{
				foreach (FirmwarePackage firmwarePackage in firmwareFile.peripheralPackages)
				{
					text += StringTable.GetString101();
					text += string.Format(StringTable.GetString98(), firmwarePackage.firmwareVersion.Major, firmwarePackage.firmwareVersion.Minor, firmwarePackage.firmwareVersion.buildNumber);
					text += string.Format(StringTable.GetString99(), firmwarePackage.chipType);
					text += string.Format(StringTable.GetString102(), firmwarePackage.peripheralId);
				}
			}
			return text;
		}

		public static Stream getSensorUpdatePackageStream(ZipFile zipFile, SensorVersion sensorVersion)
		{
			FirmwareFile sensorUpdateFirmwareFile = FirmwarePackageReader.getSensorUpdateFirmwareFile(FirmwarePackageReader.getStfFirmwareFilePackage(zipFile), sensorVersion);
			// The filtered file is serialized only if it holds at least one package or sensor
			// data; otherwise an empty stream is returned. After Serialize the MemoryStream's
			// position sits at the end of the written bytes, so a reader must seek back to 0
			// first.
			if (sensorUpdateFirmwareFile.masterPackage != null || sensorUpdateFirmwareFile.wifiPackage != null || sensorUpdateFirmwareFile.peripheralPackages.Count > 0 || sensorUpdateFirmwareFile.sensorData != null)
			{
				MemoryStream memoryStream = new MemoryStream();
				ProtoBuf.Serializer.Serialize<FirmwareFile>(memoryStream, sensorUpdateFirmwareFile);
				return memoryStream;
			}
			return new MemoryStream();
		}

		public static FirmwareFile getSensorUpdateFirmwareFile(FirmwareFile firmwareFile, SensorVersion sensorVersion)
		{
			// Starts from an empty FirmwareFile and copies in only what the sensor needs, so a
			// null sensorVersion yields an empty file.
			FirmwareFile firmwareFile2 = new FirmwareFile();
			if (sensorVersion != null)
			{
				// A sensor that reports no master, no wifi and no peripherals gets the original
				// file object back unchanged.
				if (sensorVersion.Master == null && sensorVersion.Wifi == null && sensorVersion.Peripherals.Count == 0)
				{
					return firmwareFile;
				}
				// Master is included only when both sides carry a version and the versions differ.
				// For example, sensor app 1.2.3 against package 1.2.4 adds it, while 1.2.3 against
				// 1.2.3 leaves it out. If the sensor reports no app version, that chip gets no
				// update.
				if (sensorVersion.Master != null && sensorVersion.Master.appVersion != null && firmwareFile.masterPackage != null && firmwareFile.masterPackage.firmwareVersion != null && !FirmwarePackageReader.isVersionEqual(firmwareFile.masterPackage.firmwareVersion, sensorVersion.Master.appVersion))
				{
					firmwareFile2.masterPackage = firmwareFile.masterPackage;
				}
				if (sensorVersion.Wifi != null && sensorVersion.Wifi.appVersion != null && firmwareFile.wifiPackage != null && firmwareFile.wifiPackage.firmwareVersion != null && !FirmwarePackageReader.isVersionEqual(firmwareFile.wifiPackage.firmwareVersion, sensorVersion.Wifi.appVersion))
				{
					firmwareFile2.wifiPackage = firmwareFile.wifiPackage;
				}
				if (sensorVersion.Peripherals != null && sensorVersion.Peripherals.Count > 0)
				{
					List<FirmwarePackage> list = new List<FirmwarePackage>();
					// Peripherals are matched by peripheralId, and a package whose id the sensor
					// did not report is dropped. A reported chip that has no app version but does
					// have a bootloader version always gets its package.
					foreach (FirmwarePackage firmwarePackage in firmwareFile.peripheralPackages)
					{
						SensorVersion.ChipVersion chipVersion = FirmwarePackageReader.getPeripheralsVersion(sensorVersion.Peripherals, firmwarePackage.peripheralId);
						if (chipVersion != null)
						{
							if (chipVersion.appVersion != null)
							{
								if (!FirmwarePackageReader.isVersionEqual(firmwarePackage.firmwareVersion, chipVersion.appVersion))
								{
									list.Add(firmwarePackage);
								}
							}
							else if (chipVersion.bootloaderVersion != null)
							{
								list.Add(firmwarePackage);
							}
						}
					}
					firmwareFile2.peripheralPackages.Clear();
					firmwareFile2.peripheralPackages.AddRange(list);
				}
				// Sensor data is carried over whenever present, regardless of any version
				// comparison.
				if (firmwareFile.sensorData != null)
				{
					firmwareFile2.sensorData = firmwareFile.sensorData;
				}
			}
			return firmwareFile2;
		}

		private static SensorVersion.ChipVersion getPeripheralsVersion(List<SensorVersion.ChipVersion> peripherals, uint id)
		{
			// Linear search that returns the first chip with a matching id, or null when none
			// matches. Later duplicates are ignored.
			foreach (SensorVersion.ChipVersion chipVersion in peripherals)
			{
				if (chipVersion.peripheralId == id)
				{
					return chipVersion;
				}
			}
			return null;
		}

		public static bool isVersionEqual(FirmwareVersion firmwareVersion, SensorVersion.Version appVersion)
		{
			// Only Major, Minor and buildNumber decide equality.
			return firmwareVersion.Major == appVersion.Major && firmwareVersion.Minor == appVersion.Minor && firmwareVersion.buildNumber == appVersion.buildNumber;
		}

		public static FirmwareFile getStfFirmwareFilePackage(ZipFile zipFile)
		{
			// The manifest supplies the entry name, and that entry's bytes are read as a protobuf
			// FirmwareFile.
			ZipEntry entry = zipFile.GetEntry(FirmwarePackageReader.getSensorAppStfFileName(zipFile));
			return ProtoBuf.Serializer.Deserialize<FirmwareFile>(zipFile.GetInputStream(entry));
		}

		public static string getStfFirmwareFileInfo(ZipFile zipFile)
		{
			return FirmwarePackageReader.getSingleDfuFileInfo(FirmwarePackageReader.getStfFirmwareFilePackage(zipFile));
		}

		public static bool isSensorFirmwareFile(ZipFile zipFile)
		{
			// A null archive is not a sensor package. Otherwise the test is whether the manifest's
			// top-level section holds the nested key that getSensorAppStfFileName later reads the
			// file name from.
			if (zipFile != null)
			{
				ZipEntry entry = zipFile.GetEntry(StringTable.GetString43());
				return JObject.Parse(FirmwarePackageReader.readContent(zipFile.GetInputStream(entry)))[StringTable.GetString44()][StringTable.GetString103()] != null;
			}
			return false;
		}

		public static bool isSingleDfuFile(string filePath)
		{
			return string.Equals(Path.GetExtension(filePath), StringTable.GetString104(), StringComparison.OrdinalIgnoreCase);
		}

		public static string getAllZipEntryName(ZipFile zipFile)
		{
			string text = StringTable.GetString0();
			foreach (object obj in zipFile)
			{
				ZipEntry zipEntry = (ZipEntry)obj;
				// Every entry name is followed by the same separator string, so the result ends
				// with a separator when the archive has entries.
				text = text + zipEntry.Name + StringTable.GetString11();
			}
			return text;
		}

		public static string getSensorAppStfFileName(ZipFile zipfile)
		{
			ZipEntry entry = zipfile.GetEntry(StringTable.GetString43());
			var stream = zipfile.GetInputStream(entry);
			JObject jobject = JObject.Parse(FirmwarePackageReader.readContent(stream));
			stream.Dispose();
			// Walks the top-level section, then the sensor-app key, then its file-name key. A
			// missing key makes the JObject indexer return null, and the next access then throws.
			return jobject[StringTable.GetString44()][StringTable.GetString103()][StringTable.GetString105()].ToString();
		}

		public static string getMainAppDatFileName(ZipFile zipfile)
		{
			ZipEntry entry = zipfile.GetEntry(StringTable.GetString43());
			// The dat and bin file names both sit under the main-application section that
			// isMainApllication tests for, each under its own key.
			return JObject.Parse(FirmwarePackageReader.readContent(zipfile.GetInputStream(entry)))[StringTable.GetString44()][StringTable.GetString45()][StringTable.GetString106()].ToString();
		}

		public static string getMainAppBinFileName(ZipFile zipfile)
		{
			ZipEntry entry = zipfile.GetEntry(StringTable.GetString43());
			return JObject.Parse(FirmwarePackageReader.readContent(zipfile.GetInputStream(entry)))[StringTable.GetString44()][StringTable.GetString45()][StringTable.GetString107()].ToString();
		}

		public static string getContent(StreamReader stream)
		{
			return stream.ReadToEnd();
		}

		public static ChipType getFirmwareChipType(ZipFile zipfile)
		{
			ZipEntry entry = zipfile.GetEntry(StringTable.GetString43());
			// The chip type lies one level deeper inside the main-application section, and
			// Json.NET's ToObject converts it to the ChipType enum.
			return JObject.Parse(FirmwarePackageReader.readContent(zipfile.GetInputStream(entry)))[StringTable.GetString44()][StringTable.GetString45()][StringTable.GetString46()][StringTable.GetString47()].ToObject<ChipType>();
		}

		public static bool isEspApllication(ZipFile zipFile)
		{
			ZipEntry entry = zipFile.GetEntry(StringTable.GetString43());
			// True when the manifest's top-level section has this key. isMainApllication tests a
			// different key in the same section, so one package can satisfy both checks.
			return JObject.Parse(FirmwarePackageReader.readContent(zipFile.GetInputStream(entry)))[StringTable.GetString44()][StringTable.GetString108()] != null;
		}

		public static bool isMainApllication(ZipFile zipFile)
		{
			ZipEntry entry = zipFile.GetEntry(StringTable.GetString43());
			return JObject.Parse(FirmwarePackageReader.readContent(zipFile.GetInputStream(entry)))[StringTable.GetString44()][StringTable.GetString45()] != null;
		}

		private static string readContent(Stream stream)
		{
			// Reads the whole stream as text using StreamReader's default UTF-8 decoding with
			// byte-order-mark detection.
			return new StreamReader(stream).ReadToEnd();
		}

		private const string dfuZipExtension = ".zip";

		public const string ManifestFileName = "manifest.json";

		private const string dfuStfExtension = ".stf";
	}
}

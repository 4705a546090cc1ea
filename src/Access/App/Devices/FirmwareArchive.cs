/*
 * Unpacks a firmware zip into two byte arrays and a kind flag. The constructor checks for the
 * manifest entry named by the string table and parses it. It takes the Application section if
 * present, otherwise StmApplication, reads that section's bin and dat entries into PrimaryContent
 * and SecondaryContent, and sets Kind. Each failure raises ParseException with its own
 * TransferStatus code, so callers can tell a missing manifest, an empty manifest and an unreadable
 * entry apart.
 */
using System;
using System.IO;
using Firmware;
using ICSharpCode.SharpZipLib.Zip;
using Resources;

namespace App.Devices
{
    public class FirmwareArchive
    {
        private const string mManifestFileName = "manifest.json";

        public byte[] PrimaryContent { get; set; }

        public byte[] SecondaryContent { get; set; }

        public PartFlags Kind { get; set; }

        public FirmwareArchive(ZipFile zipFile)
        {
            create(zipFile);
        }

        public FirmwareArchive(Stream fileStream)
        {
            create(new ZipFile(fileStream));
        }

        /// <summary>
        /// Copies the whole entry into memory. Any failure, such as a missing path or a read error,
        /// is rethrown as ParseException(TransferCancelled), keeping the original message and inner
        /// exception.
        /// </summary>
        private byte[] FileArrayFromZip(ZipFile firmwareImage, string path)
        {
            try
            {
                using (var fileReader = FirmwarePackageReader.getFileStream(firmwareImage, path))
                using (var memoryStream = new MemoryStream())
                {
                    fileReader.BaseStream.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
            catch (Exception e)
            {
                throw new ParseException(TransferStatus.TransferCancelled, e.Message, e);
            }
        }

        private void create(ZipFile firmwareImage)
        {
            // A missing manifest entry fails with TransferPaused before anything else is read.
            if (!FirmwarePackageReader.isContainFile(firmwareImage, StringTable.GetString43()))
            {
                throw new ParseException(TransferStatus.TransferPaused);
            }

            // Obtaining proto-serialized manifest
            var manifest = new Manifest(FirmwarePackageReader.getContent(
                FirmwarePackageReader.getFileStream(firmwareImage, StringTable.GetString43())));

            // When both sections are present, the application one wins and the STM application is ignored.
            if (manifest.Application != null)
            {
                // The bin file fills PrimaryContent and the dat file SecondaryContent; either read
                // can throw the TransferCancelled ParseException.
                PrimaryContent = FileArrayFromZip(firmwareImage, manifest.Application.BinFile);
                SecondaryContent = FileArrayFromZip(firmwareImage, manifest.Application.DatFile);

                Kind = PartFlags.Signed;
            }
            else if (manifest.StmApplication != null)
            {
                PrimaryContent = FileArrayFromZip(firmwareImage, manifest.StmApplication.BinFile);
                SecondaryContent = FileArrayFromZip(firmwareImage, manifest.StmApplication.DatFile);

                // Kind is Signed for the Application section and Final for the STM section.
                Kind = PartFlags.Final;
            }
            else
            {
                // A manifest with neither section fails with TransferResumed.
                throw new ParseException(TransferStatus.TransferResumed);
            }
        }
    }
}

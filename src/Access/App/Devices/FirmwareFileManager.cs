using System;
using System.Collections.Generic;
using System.IO;
using Firmware;
using ICSharpCode.SharpZipLib.Zip;
using Resources;

namespace App.Devices
{
    /// <summary>
    /// The parts of a firmware package for the legacy bootloader: one part for each image the
    /// manifest names, in the order soft device, bootloader, application, STM application. Each
    /// part is announced with its image type (0x01, 0x02, 0x04, 0x08) and a size header that holds
    /// its image size in its own slot.
    /// </summary>
    public class FirmwareFileManager : IMultiPartMessage
    {
        private const PartFlags SoftDeviceType = (PartFlags)0x01;
        private const PartFlags BootloaderType = (PartFlags)0x02;
        private const PartFlags ApplicationType = (PartFlags)0x04;
        private const PartFlags StmApplicationType = (PartFlags)0x08;

        private class Part
        {
            public PartFlags Type;
            public byte[] Bin;
            public byte[] Dat;
        }

        private readonly List<Part> parts = new List<Part>();
        private int current;

        public FirmwareFileManager(ZipFile zipFile)
        {
            if (!FirmwarePackageReader.isContainFile(zipFile, StringTable.GetString43()))
            {
                throw new ParseException(TransferStatus.TransferPaused);
            }
            Manifest manifest = new Manifest(FirmwarePackageReader.getContent(
                FirmwarePackageReader.getFileStream(zipFile, StringTable.GetString43())));
            if (!manifest.IsValid())
            {
                throw new ParseException(TransferStatus.TransferResumed);
            }
            AddPart(zipFile, SoftDeviceType, manifest.Softdevice);
            AddPart(zipFile, BootloaderType, manifest.Bootloader);
            AddPart(zipFile, ApplicationType, manifest.Application);
            AddPart(zipFile, StmApplicationType, manifest.StmApplication);
        }

        private void AddPart(ZipFile zipFile, PartFlags type, Image image)
        {
            if (image == null)
            {
                return;
            }
            parts.Add(new Part
            {
                Type = type,
                Bin = ReadEntry(zipFile, image.BinFile),
                Dat = ReadEntry(zipFile, image.DatFile)
            });
        }

        private static byte[] ReadEntry(ZipFile zipFile, string path)
        {
            if (path == null)
            {
                return new byte[0];
            }
            try
            {
                using (var reader = FirmwarePackageReader.getFileStream(zipFile, path))
                using (var memoryStream = new MemoryStream())
                {
                    reader.BaseStream.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
            catch (Exception e)
            {
                throw new ParseException(TransferStatus.TransferCancelled, e.Message, e);
            }
        }

        public PartFlags Flags()
        {
            return parts[current].Type;
        }

        public FirmwareVersion PartHeader()
        {
            Part part = parts[current];
            int size = part.Bin.Length;
            return new FirmwareVersion(
                part.Type == SoftDeviceType ? size : 0,
                part.Type == BootloaderType ? size : 0,
                part.Type == ApplicationType ? size : 0,
                part.Type == StmApplicationType ? size : 0);
        }

        public byte[] Checksum()
        {
            return parts[current].Dat;
        }

        public byte[] Payload()
        {
            return parts[current].Bin;
        }

        public bool HasNextPart()
        {
            return current + 1 < parts.Count;
        }

        public void SwitchToNextPart()
        {
            if (HasNextPart())
            {
                current++;
            }
        }
    }
}

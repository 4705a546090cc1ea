using System;
using System.IO;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;
using ICSharpCode.SharpZipLib.Checksum;
using Cyteno.Core.Utils;
using System.Text;
using Newtonsoft.Json;

namespace com.cyrodor.Access.Models
{
  public class MediaFile : BaseIdentity, HasParent
  {
    public const string MEDIA_FOLDER = "cyrodor_access";

    private const string DEFAULT_FILE_TYPE = "image/jpeg";

    /// <summary>
    /// Sentinel for a file with no known checksum. Such a file passes the check whenever it exists.
    /// </summary>
    public const long NONE_CRC32_INFO = -9223372036854775808L; // Long.minValue

    private readonly Lazy<bool> CrcCheck;

    [JsonIgnore]
    public byte[] BytesData { get; set; }

    public GPSPosition GPSPos { get; set; }

    [Obsolete]
    public string Path { get; set; }

    /// <summary>
    /// The stored media file of that code (ReaderService.downloadSelfEnrollmentImage), and
    /// its path.
    /// </summary>
    public static System.Threading.Tasks.Task<MediaFile> find(string mediaCode) => System.Threading.Tasks.Task.FromResult(Platform.ManagerRegistry.MediaFiles.GetMediaFile(mediaCode));

    public string getFile() => Path;

    public string RelativePath { get; set; }

    public bool Local { get; set; }

    public long CRC32 { get; set; }

    public long UserID { get; set; }

    /// <summary>
    /// Tries three things in order. An empty legacy Path uses RelativePath under public pictures. A
    /// Path already under public pictures is returned as is. Otherwise the path is rebuilt from its
    /// "/cyrodor_access/" segment.
    /// </summary>
    public string GetFullPath()
    {
      if (Path.IsNullOrEmpty())
      {
        return Device.Path(DeviceFolder.ExternalPublicPictures, RelativePath);
      }
      else if (Path.Contains(Device.Path(DeviceFolder.ExternalPublicPictures)))
      {
        return Path;
      }

      var startIndex = Path.IndexOf("/cyrodor_access/");
      // A Path that starts with the segment, at index 0, is not rebuilt. Substring drops the
      // leading slash, so "/a/cyrodor_access/p.jpg" sets RelativePath to "cyrodor_access/p.jpg"
      // as a side effect.
      if (startIndex > 0)
      {
        RelativePath = Path.Substring(startIndex + 1);
        Log.Debug("MediaFile", "Patch = " + Path + ", Relative Path =  " + RelativePath);
        return Device.Path(DeviceFolder.ExternalPublicPictures, RelativePath);
      }

      // Should not go to here.
      return "";
    }

    public MediaFile() { }

    public MediaFile(string path, string fileType, GPSPosition gpsPos = null, long crc32 = MediaFile.NONE_CRC32_INFO)
    {
      // Set data need in constructor
      Path = path;
      FileType = fileType;
      GPSPos = gpsPos;
      CRC32 = crc32;

      CrcCheck = crcCheck();
    }

    public bool FileValid(bool isImage = true)
    {
      // Each call builds a new Lazy, so the file is read and checked again every time.
      return crcCheck().Value;
    }

    public string getBase64ImageData()
    {
      var path = GetFullPath();
      if (!File.Exists(path))
      {
        return String.Empty;
      }

      if (!FileValid())
      {
        return String.Empty;
      }

      byte[] imageArray = File.ReadAllBytes(path);
      return Convert.ToBase64String(imageArray);
    }

    #region File Valid


    private Lazy<bool> crcCheck()
    {
      return new Lazy<bool>(() =>
      {
        var path = GetFullPath();
        try
        {
          if (!File.Exists(path))
          {
            return false;
          }

          bool result = false;
          if (CRC32 == NONE_CRC32_INFO)
          {
            result = true;
          }
          else
          {
            Crc32 checksum = new Crc32();
            checksum.Update(File.ReadAllBytes(path));
            long value = checksum.Value;
            // A computed checksum of 0 never counts as a match.
            if (value > 0 && value == CRC32)
            {
              result = true;
            }
            else
            {
              // A mismatch deletes the file, so this check changes what is on disk.
              File.Delete(path);
            }
          }
          return result;
        }
        catch (Exception e)
        {
          Log.Error("Media", $"Got exception {e}");
          // Any failure also deletes the file. A failed delete is ignored.
          try
          {
            File.Delete(path);
          }
          catch { }

          return false;
        }
      });
    }

    #endregion End File Valid

    public override Int64 LocalStoreId()
    {
      var path = GetFullPath();
      // The id is the first 8 bytes of the MD5 of the UTF-8 full path, read in machine byte order.
      // The same path always gives the same id.
      return BitConverter.ToInt64(System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(path)), 0);
    }

    public override string CacheId()
    {
      return this.LocalStoreId().ToString();
    }

    /// <summary>
    /// Set only by the path constructor. The parameterless constructor keeps "image/jpeg".
    /// </summary>
    public string FileType { get; } = DEFAULT_FILE_TYPE;

    public long GetParentID()
    {
      return UserID;
    }
  }
}

/*
 * Platform media operations: taking, rotating, cropping and resizing pictures, reading, saving and
 * deleting files, and querying image type, size and bytes. With nullable annotations enabled,
 * results typed with ? may be null.
 */
using System;
using System.Threading.Tasks;
using System.IO;
using com.cyrodor.Access.Models;
using Xamarin.Forms;

#nullable enable
namespace Platform
{
    public interface IMediaService
    {
        Task<bool> Delete(string filePath);
        Task<string?> GetImageType(string fileName);
        Stream ReadStream(string filePath);
        string CropImage(string filePath, string fileName, float padX, float padY);
        Task<byte[]?> ResizeImage(byte[] originImage, float iW, float iH);
        Task<MediaFile?> RotatePicture(MediaFile md, int angle);
        Task<bool> SaveMediaBytes(byte[] fileAsBytes, string filename);
        Task<MediaFile?> TakePicture(bool isUseCamera);
        bool ValidImage(string filePath);
        Size GetImageSize(string filePath);
        Byte[]? GetByteArrayFromImage(string filePath);
    }
}

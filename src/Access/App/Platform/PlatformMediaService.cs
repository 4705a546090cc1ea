/*
 * Provides a base media service in which each public IMediaService method forwards its arguments
 * to a protected virtual do* hook, so a platform subclass supplies the real behaviour by
 * overriding the hooks. A hook that is not overridden throws an Exception carrying
 * Constants.NO_INSTANCE. The exceptions are resize and rotate, which hand back their input
 * unchanged, and GetImageSize, which returns an empty Size.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using com.cyrodor.Access.Models;
using Platform;
using Cyteno.Core.Services;
using Xamarin.Forms;

namespace App.Platform
{
    public class PlatformMediaService : IMediaService
    {
        /// <summary>
        /// A throwing hook fails only when its public wrapper is called, so a subclass needs to
        /// override only the operations its platform uses.
        /// </summary>
        protected virtual Task<string> doGetImageType(string fileName)
        {
            throw new Exception(Constants.NO_INSTANCE);
        }

        protected virtual string doCropImage(string filePath, string fileName, float padX, float padY)
        {
            throw new Exception(Constants.NO_INSTANCE);
        }

        protected virtual Stream doReadStream(string filePath)
        {
            throw new Exception(Constants.NO_INSTANCE);
        }

        /// <summary>
        /// The default ignores iW and iH and returns the same array, so callers get the original
        /// bytes back on a platform without an override.
        /// </summary>
        protected virtual Task<byte[]> doResizeImage(byte[] originImage, float iW, float iH)
        {
            return Task.FromResult(originImage);
        }

        /// <summary>
        /// The default ignores angle and returns the same MediaFile, leaving the picture as it was
        /// taken.
        /// </summary>
        protected virtual Task<MediaFile> doRotatePicture(MediaFile md, int angle)
        {
            return Task.FromResult(md);
        }

        protected virtual Task<MediaFile> doTakePicture(bool isUseCamera)
        {
            throw new Exception(Constants.NO_INSTANCE);
        }

        protected virtual Task<bool> doSaveMediaBytes(byte[] fileAsBytes, string filename)
        {
            throw new Exception(Constants.NO_INSTANCE);
        }

        protected virtual byte[] doGetByteArrayFromImage(string filePath)
        {
            throw new Exception(Constants.NO_INSTANCE);
        }

        protected virtual Task<bool> doDelete(string filePath)
        {
            throw new Exception(Constants.NO_INSTANCE);
        }

        protected virtual bool doValidImage(string filePath)
        {
            throw new Exception(Constants.NO_INSTANCE);
        }

        public Task<bool> Delete(string filePath)
        {
            return doDelete(filePath);
        }

        public bool ValidImage(string filePath)
        {
            return doValidImage(filePath);
        }

        public Task<string> GetImageType(string fileName)
        {
            return doGetImageType(fileName);
        }

        public Stream ReadStream(string path)
        {
            return doReadStream(path);
        }

        public Task<byte[]> ResizeImage(byte[] originImage, float iW, float iH)
        {
            return doResizeImage(originImage, iW, iH);
        }

        public Task<MediaFile> RotatePicture(MediaFile md, int angle)
        {
            return doRotatePicture(md, angle);
        }

        public Task<bool> SaveMediaBytes(byte[] fileAsBytes, string path)
        {
            return doSaveMediaBytes(fileAsBytes, path);
        }

        public Task<MediaFile> TakePicture(bool isUseCamera)
        {
            return doTakePicture(isUseCamera);
        }

        /// <summary>
        /// This is virtual but not a hook; without an override it returns a default Size, whose
        /// width and height are zero.
        /// </summary>
        public virtual Size GetImageSize(string filePath)
        {
            return new Size();
        }

        /// <summary>
        /// Reads through ReadStream, and so through doReadStream, not doGetByteArrayFromImage;
        /// without a doReadStream override it throws the NO_INSTANCE exception. The whole file is
        /// buffered in memory, and the using blocks dispose both streams even if copying fails.
        /// </summary>
        public byte[] GetByteArrayFromImage(string filePath)
        {
            using (Stream stream = ReadStream(filePath))
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    stream.CopyTo(ms);
                    return ms.ToArray();
                }
            }
        }

        public string CropImage(string filePath, string fileName, float padX, float padY)
        {
            return doCropImage(filePath, fileName, padX, padY);
        }

        public static class Constants
        {
            public const string NO_INSTANCE = "No platform implementation";
        }
    }
}

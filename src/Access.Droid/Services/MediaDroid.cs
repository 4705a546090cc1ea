/*
 * Provides Android media operations: taking or picking a photo and turning it into a stored
 * MediaFile, reading image dimensions, downscaling and rotating images, and small file helpers.
 * The photo path runs in order: doTakePicture creates tcs and checks permissions, ShowPickPhoto
 * registers pickPhotoActivityResult as the activity's result callback and starts a camera or
 * gallery intent, and the callback decodes a bitmap and completes tcs through getData. getData
 * scales the bytes, saves them through MediaService and attaches EXIF GPS data. tcs and
 * iUrlPickPhoto are instance state shared by these steps, and each doTakePicture call replaces
 * tcs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using com.cyrodor.Access.Models;
using App.Platform;
using MediaService = Platform.MediaService;
using Cyteno.Core.Android;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using com.cyrodor.Access.Droid.Services;
using com.cyrodor.Access.Droid.Utils;
using Draritia.Core.Android.Utils;
using Plugin.CurrentActivity;
using Cyteno.Core.Android.Utils;
using Xamarin.EntityFramework.Draritia.Contexts;
using Xamarin.Essentials;
using Xamarin.Forms;
using Environment = Android.OS.Environment;
using T = com.cyrodor.Access.TranslatorUtils.Translator;
using URI = Android.Net.Uri;
using File = System.IO.File;
using Log = Cyteno.Core.Services.Log;

namespace com.cyrodor.Access.Droid.Services
{
    internal class MediaDroid : PlatformMediaService
    {
        #region take / pick images

        /// <summary>
        /// Request code passed to StartActivityForResult; pickPhotoActivityResult ignores results
        /// carrying any other code.
        /// </summary>
        private const int ACTION_MEDIA = 123;
        private const string IMAGE_PICK_TYPE = "image/*";
        private const string TAG = "[com.cyrodor.Access.Droid.Services.MediaDroid]";
        /// <summary>
        /// Completed by pickPhotoActivityResult or faulted by ShowPickPhoto; doTakePicture awaits
        /// whichever instance it created.
        /// </summary>
        private TaskCompletionSource<MediaFile> tcs;
        /// <summary>
        /// Content URI that takePicture creates for the camera's output; the callback reads from it
        /// when the result intent carries no data URI, and it is cleared after a successful decode.
        /// </summary>
        private URI iUrlPickPhoto;
        /// <summary>
        /// Request code for the direct permission request in checkAndRequestCameraPermission.
        /// </summary>
        private const int PERMISSION_CAMERA = 213;

        /// <summary>
        /// Requests the permission only when the current status is not Granted; any status other
        /// than Granted after the request yields false.
        /// </summary>
        private async Task<bool> CheckAndRequestPermission<T>() where T : Permissions.BasePermission, new()
        {
            var status = await Permissions.CheckStatusAsync<T>();
            if (status == PermissionStatus.Granted)
                return true;

            status = await Permissions.RequestAsync<T>();
            return status == PermissionStatus.Granted;
        }

        /// <summary>
        /// Runtime READ_MEDIA_IMAGES permission, used by CheckStoragePermission from Tiramisu (API
        /// 33) on.
        /// </summary>
        public class MediaPermission : Permissions.BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
                new List<(string androidPermission, bool isRuntime)>
                {
                    (Android.Manifest.Permission.ReadMediaImages, true) // For reading media files from external storage
                }.ToArray();
        }

        /// <summary>
        /// Chooses the storage permission by API level: StorageWrite below Tiramisu,
        /// MediaPermission from Tiramisu on.
        /// </summary>
        private async Task<bool> CheckStoragePermission()
        {
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.Tiramisu)
            {
                return await CheckAndRequestPermission<Permissions.StorageWrite>();
            }
            else
            {
                return await CheckAndRequestPermission<MediaPermission>();
            }
        }
        
        protected override async Task<MediaFile> doTakePicture(bool isUseCamera)
        {
            tcs = new TaskCompletionSource<MediaFile>();

            // Short-circuits so the camera permission is only requested when the camera is used;
            // storage permission is checked in both cases.
            var checkCameraPermission = !isUseCamera || await CheckAndRequestPermission<Permissions.Camera>();
            var checkStoragePermission = await CheckStoragePermission();

            if (!checkCameraPermission || !checkStoragePermission)
            {
                // Cancelling makes the awaited tcs.Task throw TaskCanceledException instead of
                // returning null.
                tcs.TrySetCanceled();
            }
            else
            {
                ShowPickPhoto(isUseCamera);
            }

            // When the activity result is cancelled or yields no bitmap, tcs completes with null.
            return await tcs.Task;
        }
        
        /// <summary>
        /// Activity-result callback; it chooses the bitmap source in order: the intent's data URI,
        /// else the camera output URI, else the thumbnail in the "data" extra.
        /// </summary>
        private void pickPhotoActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == ACTION_MEDIA && resultCode == Result.Ok)
            {
                Bitmap bitmap = null;
                Activity act = CytenoActivity.GetActivity();

                // With no result intent, the only possible source is the camera output URI set by
                // takePicture.
                if (data == null)
                {
                    if (iUrlPickPhoto != null)
                    {
                        bitmap = Utils.Utils.GetBitmap(act.ContentResolver, iUrlPickPhoto);
                    }
                }
                else
                {
                    if (data.Data == null)
                    {
                        if (iUrlPickPhoto == null)
                        {
                            // Without an output URI the camera only returns a small thumbnail
                            // bitmap in the "data" extra.
                            bitmap = data.Extras.Get("data") as Bitmap;
                        }
                        else
                        {
                            bitmap = Utils.Utils.GetBitmap(act.ContentResolver, iUrlPickPhoto);
                        }
                    }
                    else
                    {
                        // Gallery picks deliver the chosen image's content URI in data.Data.
                        bitmap = Utils.Utils.GetBitmap(act.ContentResolver, data.Data);
                    }
                }

                if (bitmap != null)
                {
                    // getData runs on a background task; its result or exception completes tcs,
                    // and iUrlPickPhoto is reset only on this path.
                    Task.Run(async () =>
                    {
                        try
                        {
                            var media = await getData(bitmap);
                            tcs.TrySetResult(media);
                        }
                        catch (System.Exception ex)
                        {
                            tcs.TrySetException(ex);
                        }
                        bitmap = null;
                        iUrlPickPhoto = null;
                    });
                }
                else
                {
                    tcs?.TrySetResult(null);
                }
            }
            else if (requestCode == ACTION_MEDIA)
            {
                // Same request code but a non-OK result, such as a user cancel, completes with
                // null rather than cancelling.
                tcs?.TrySetResult(null);
            }
        }

        /// <summary>
        /// Checks camera plus the storage permission for the API level (WriteExternalStorage below
        /// 33, ReadMediaImages from 33); when either is missing it issues a request and returns
        /// false at once, without waiting for the user's answer.
        /// </summary>
        private bool checkAndRequestCameraPermission(Activity act)
        {
            if ((int)Android.OS.Build.VERSION.SdkInt < 33)
            {
                if (ContextCompat.CheckSelfPermission(act, Android.Manifest.Permission.Camera) != Permission.Granted || ContextCompat.CheckSelfPermission(act, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
                {
                    ActivityCompat.RequestPermissions(act, new string[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.WriteExternalStorage }, PERMISSION_CAMERA);
                    return false;
                }
            }
            else
            {
                if (ContextCompat.CheckSelfPermission(act, Android.Manifest.Permission.Camera) != Permission.Granted || ContextCompat.CheckSelfPermission(act, Android.Manifest.Permission.ReadMediaImages) != Permission.Granted)
                {
                    ActivityCompat.RequestPermissions(act, new string[] { Android.Manifest.Permission.Camera, Android.Manifest.Permission.ReadMediaImages }, PERMISSION_CAMERA);
                    return false;
                }
            }
            
            return true;
        }
        
        /// <summary>
        /// Sets the activity result callback before the intent starts, so the result reaches
        /// pickPhotoActivityResult. Exceptions are logged and passed to tcs.
        /// </summary>
        private void ShowPickPhoto(bool isUseCamera)
        {
            try
            {
                BaseMainActivity act = CytenoActivity.GetActivity() as BaseMainActivity;
                // The callback must be registered before StartActivityForResult so the result is
                // routed to pickPhotoActivityResult.
                act.ActivityResultCallback = pickPhotoActivityResult;

                IList<IParcelable> lstAll = new List<IParcelable>();
                Intent intent = new Intent();

                if (isUseCamera)
                {
                    if (act.PackageManager.HasSystemFeature(PackageManager.FeatureCameraAny))
                    {
                        if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.M)
                        {
                            if (!checkAndRequestCameraPermission(act))
                            {
                                // Returning here starts no intent, so tcs is not completed by this
                                // call.
                                return;
                            }
                            takePicture(intent, act, lstAll);
                        }
                        else
                        {
                            takePicture(intent, act, lstAll);
                        }
                    }
                }
                else
                {
                    // Gallery path: whatever AppendIntents adds to lstAll, the last entry becomes
                    // the chooser's target and the remaining entries are offered as initial
                    // intents.
                    intent.SetAction(Intent.ActionGetContent);
                    intent.SetType(IMAGE_PICK_TYPE);
                    lstAll.AppendIntents(intent);

                    int i = lstAll.Count;
                    if (i > 0)
                    {
                        // Example: with three entries, lstAll[2] is removed and wrapped in the
                        // chooser, and the other two are attached below as ExtraInitialIntents.
                        intent = lstAll[i - 1] as Intent;
                        if (intent != null)
                        {
                            lstAll.Remove(intent);
                            intent = Intent.CreateChooser(intent, T.Translate("select picture"));
                        }
                    }
                }

                // In the camera path the capture intent itself is started, with any entries
                // AppendIntents added attached as initial intents.
                if (lstAll.Count > 0 && intent != null)
                {
                    intent.PutExtra(Intent.ExtraInitialIntents, lstAll.ToArray());
                }

                act.StartActivityForResult(intent, ACTION_MEDIA);
            }
            catch (System.Exception e)
            {
                Log.Debug(TAG, "Android pick photo : " + e.Message);
                // Faulting tcs makes the awaiting doTakePicture call throw this exception.
                tcs?.TrySetException(e);
            }
        }

        /// <summary>
        /// Inserts an empty row into MediaStore's external images to get a URI, and passes it as
        /// ExtraOutput so the camera writes the full-size image there instead of returning a
        /// thumbnail.
        /// </summary>
        private void takePicture(Intent intent, Activity atc, IList<IParcelable> lstAll)
        {
            //open camera
            intent.SetAction(MediaStore.ActionImageCapture);
            iUrlPickPhoto = atc.ContentResolver.Insert(MediaStore.Images.Media.ExternalContentUri,
                new Android.Content.ContentValues());
            intent.PutExtra(MediaStore.ExtraOutput, iUrlPickPhoto);
            lstAll.AppendIntents(intent);
        }

        #endregion

        #region image size

        /// <summary>
        /// Maps bundled image names to drawable resource ids, so GetImageSize reads these from app
        /// resources rather than from the file system.
        /// </summary>
        private IDictionary<string, int> defaultImageResourceMapping = new Dictionary<string, int>()
        {
            {"indala_card_bg.png", Resource.Drawable.indala_card_bg}
            ,{"far_pointe_card_bg.png", Resource.Drawable.far_pointe_card_bg}
            ,{"pki_card_bg.png", Resource.Drawable.pki_card_bg}
            ,{"hid_card_bg.png", Resource.Drawable.hid_card_bg}
        };

        /// <summary>
        /// Only the bounds are decoded (InJustDecodeBounds), so no pixel memory is allocated; the
        /// size comes from the options' OutWidth and OutHeight, not from the returned bitmap.
        /// </summary>
        public override Size GetImageSize(string filePath)
        {
            int Width = 0, Height = 0;
            if (defaultImageResourceMapping.ContainsKey(filePath))
            {
                var resource = defaultImageResourceMapping[filePath];
                using (BitmapFactory.Options o = new BitmapFactory.Options { InJustDecodeBounds = true })
                using (Bitmap bitmap = BitmapFactory.DecodeResource(CytenoActivity.GetContext().Resources, resource, o))
                {
                    Width = o.OutWidth;
                    Height = o.OutHeight;
                }
            }
            else
            {
                using (BitmapFactory.Options o = new BitmapFactory.Options { InJustDecodeBounds = true })
                using (Bitmap bitmap = BitmapFactory.DecodeFile(filePath, o))
                {
                    Width = o.OutWidth;
                    Height = o.OutHeight;
                }
            }

            return new Size(Width, Height);
        }

        #endregion

        /// <summary>
        /// Returns the largest power-of-two sample size that keeps both halved dimensions above the
        /// request. Example: 4000x3000 with request 1000x750 gives halves 2000x1500; 2000&gt;1000
        /// and 1500&gt;750 so the size becomes 2; then 1000 is not &gt;1000, so 2 is returned and
        /// decoding yields 2000x1500.
        /// </summary>
        private int calculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            float height = options.OutHeight;
            float width = options.OutWidth;
            double inSampleSize = 1D;

            if (height > reqHeight || width > reqWidth)
            {
                int halfHeight = (int)(height / 2);
                int halfWidth = (int)(width / 2);

                // Calculate the largest inSampleSize value that is a power of 2 and keeps both
                // height and width larger than the requested height and width.
                while ((halfHeight / inSampleSize) > reqHeight
                       && (halfWidth / inSampleSize) > reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return (int)inSampleSize;
        }

        /// <summary>
        /// Scales by the larger ratio of image size to ws/hs. Example: 3000x2000 with ws=hs=1000
        /// gives max(3, 2)=3 and a target of 1000x666; calculateInSampleSize then gives 2, so the
        /// decoded bitmap is 1500x1000, at least as large as the target rather than exactly it.
        /// Images at ratio 1.2 or below, and any exception, return originImage unchanged.
        /// </summary>
        protected override async Task<byte[]> doResizeImage(byte[] originImage, float ws, float hs)
        {
            try
            {
                var options = new BitmapFactory.Options { InJustDecodeBounds = true };
                BitmapFactory.DecodeByteArray(originImage, 0, originImage.Length, options);

                float width = options.OutWidth;
                float height = options.OutHeight;
                float scaledIndex = System.Math.Max(width / ws, height / hs);

                //resize if resulting size is > some value
                if (scaledIndex > 1.2)
                {
                    using (Bitmap bitmapToDisplay = await loadScaledDownBitmapForDisplayAsync(originImage, options, (int)(width / scaledIndex), (int)(height / scaledIndex)))
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // PNG is lossless, so the quality argument 0 has no effect on the output.
                        await bitmapToDisplay.CompressAsync(Bitmap.CompressFormat.Png, 0, ms);
                        return ms.ToArray();
                    }
                }
            }
            catch (System.Exception ex)
            {
                Log.Debug(TAG, "doResizeImage has exception = " + ex.Message);
            }

            return originImage;
        }

        /// <summary>
        /// Reads the file, decodes it fully, rotates it by angle degrees, saves the result as a new
        /// media file through getData, and only then deletes the original file, returning the new
        /// MediaFile.
        /// </summary>
        protected override async Task<MediaFile> doRotatePicture(MediaFile md, Int32 angle)
        {
            var opt = new BitmapFactory.Options { InJustDecodeBounds = false };

            var sourceBytes = Cyteno.Core.Services.Device.FileReadBytes(md.GetFullPath());
            var bitmap = BitmapFactory.DecodeByteArray(sourceBytes, 0, sourceBytes.Length, opt);
            Matrix matrix = new Matrix();
            matrix.PreRotate(angle);
            // CreateBitmap returns a new rotated bitmap, and the variable now refers to it in
            // place of the unrotated decode.
            bitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false);
            matrix.Dispose();
            matrix = null;

            await Task.Delay(1100); // for preventing the app is crashed while rotating picture
            var md1 = await getData(bitmap);
            await Storage.Current.Delete(md.GetFullPath());
            bitmap.Dispose();
            return md1;
        }

        /// <summary>
        /// Converts the bitmap to bytes, scales them, and saves them; an empty or null saved name
        /// returns null. Otherwise it loads the MediaFile, reads GPS from the saved file's EXIF,
        /// and keeps the scaled bytes in BytesData.
        /// </summary>
        private async Task<MediaFile> getData(Bitmap bitmap)
        {
            if (bitmap != null)
            {
                var scalingBytesData = await MediaService.ScalingMediaBytes(bitmap.GetBytes());
                // Store bitmap
                var rs = await MediaService.SaveScalingMediaBytes(scalingBytesData);
                if (!System.String.IsNullOrEmpty(rs))
                {
                    MediaFile media = await MediaService.GetMediaFile(rs);
                    Cyteno.Core.Services.GPSPosition position = await getPosition(media.GetFullPath());
                    if (media != null)
                    {
                        media.GPSPos = position;
                        media.BytesData = scalingBytesData;
                        return media;
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Reads latitude and longitude from EXIF tags; returns null when the file has none, and
        /// altitude is always set to 0. The method contains no await, so it runs synchronously.
        /// </summary>
        private async Task<Cyteno.Core.Services.GPSPosition> getPosition(string imageFile)
        {
            Android.Media.ExifInterface eif = new Android.Media.ExifInterface(imageFile);

            float[] latlong = new float[2];
            if (eif.GetLatLong(latlong))
            {
                return new Cyteno.Core.Services.GPSPosition(latlong[0], latlong[1], 0);
            }
            return null;
        }

        /// <summary>
        /// Reuses the options from the bounds-only pass, setting InSampleSize and switching to a
        /// full decode, so the caller's options object is changed.
        /// </summary>
        private async Task<Bitmap> loadScaledDownBitmapForDisplayAsync(byte[] originalBitmap, BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Calculate inSampleSize and Decode bitmap with inSampleSize set
            options.InSampleSize = calculateInSampleSize(options, reqWidth, reqHeight);
            options.InJustDecodeBounds = false;

            return await BitmapFactory.DecodeByteArrayAsync(originalBitmap, 0, originalBitmap.Length, options);
        }

        protected override Task<String> doGetImageType(String fileName)
        {
            return Task.FromResult<String>(Cyteno.Core.Android.Utils.Utils.GetType(fileName));
        }

        protected override Stream doReadStream(String filePath)
        {
            // The caller owns the returned stream and must dispose it.
            return File.OpenRead(filePath);
        }

        /// <summary>
        /// Write or open errors propagate to the caller; the result is whether the file exists
        /// after writing.
        /// </summary>
        protected override Task<Boolean> doSaveMediaBytes(Byte[] fileAsBytes, String filename)
        {
            using (var dest = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                dest.Write(fileAsBytes, 0, fileAsBytes.Length);
                dest.Close();
            }
            var rs = File.Exists(filename);
            return Task.FromResult(rs);
        }

        /// <summary>
        /// An image counts as valid when a bounds-only decode reports positive width and height;
        /// any exception yields false.
        /// </summary>
        protected override Boolean doValidImage(String filePath)
        {
            var ok = false;
            try
            {
                var options = new BitmapFactory.Options() { InJustDecodeBounds = true };
                BitmapFactory.DecodeFile(filePath, options);
                ok = options.OutHeight > 0 && options.OutWidth > 0;
            }
            catch (System.Exception) {}

            return ok;
        }
    }
}

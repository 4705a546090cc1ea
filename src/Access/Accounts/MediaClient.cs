/*
 * Wraps the media endpoints of an account. It builds fetch URLs for a media code (plain, sized or
 * resized), uploads streams as multipart form posts, and downloads a media file to a device
 * picture path. Each upload goes through UploadFileAsync to the resource URL made by buildURL,
 * then through extractData to read a code from the JSON reply. Download picks a primary URI and an
 * optional fallback URI from the LicenseSettings flags, then fetches inside a Polly retry and
 * writes the body to disk. It checks the file with FileValid, can pass it to a store callback, and
 * returns it through a TaskCompletionSource, giving null on any failure.
 */
using App.Auth;
using com.cyrodor.Access.Models;
using Polly;
using Resources;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Cyteno.Core.JSON;
using Cyteno.Core.Services;

namespace Accounts
{
    /// <summary>
    /// Uploads media files to the backend and downloads them to the device.
    /// </summary>
    public class MediaClient : ApiClientBase
    {
        #region Private/Const Variables
        private const string Crc32Marker = "Crc32";
        private const string DefaultImageName = "default.jpg";

        //v2
        protected const string MediaVersion = "media-v2";
        private const string JsonObjectKeyCode = "CODE";
        private const string JsonObjectKeyMedia = "MEDIA";
        private const string TAG = "[com.cyrodor.Access.Server.Resources.MediaResource]";
        #endregion

        #region Class Life Cycle [Constructor...]
        /// <summary>
        /// Hands the endpoint to ApiClientBase; the class keeps no instance fields of its own, only
        /// constants.
        /// </summary>
        public MediaClient(PortalClient endPoint) : base(endPoint) { }
        #endregion
        protected override string buildURL(long accountID, string template)
        {
            // Every occurrence of the first TEMPLATE entry in the base URL is replaced by
            // RESOURCE, so the uploads post to the resource path.
            return base.buildURL(accountID, template).Replace(Constant.Key.TEMPLATE[0], Constant.Key.RESOURCE);
        }

        public string GetMediaUrl(string code)
        {
            // Formats ApiURL6S with the code alone. Download uses this as the fallback when the
            // code already ends in EXT_JPG or EXT_PNG.
            return fullURL(string.Format(Constant.Key.ApiURL6S, code));
        }

        private string GetMediaUrl(string code, int height, int width)
        {
            // A code that ends in EXT_JPG or EXT_PNG gets ApiURL4 with the code alone, and the
            // size arguments are ignored. Any other code gets ApiURL5 with height before width.
            // For example, code "abc" on a 1920 by 1080 screen formats ApiURL5 with ("abc", 1920,
            // 1080).
            if (code.EndsWith(Constant.Key.EXT_JPG) || code.EndsWith(Constant.Key.EXT_PNG))
            {
                return fullURL(string.Format(Constant.Key.ApiURL4, code));
            }

            return fullURL(string.Format(Constant.Key.ApiURL5, code, height, width));
        }

        public string GetMediaUrlWithSize(string code, int height, int width)
        {
            // Unlike the private overload, this overload does no extension check, so the size is
            // always put into ApiURL8.
            return fullURL(string.Format(Constant.Key.ApiURL8, code, height, width));
        }

        private string GetResizedMediaUrl(string code, int height, int width)
        {
            // Used only by the trial branch of Download, as its primary URI.
            return fullURL(string.Format(Constant.Key.ApiURL9, code, height, width));
        }

        /// <summary>
        /// Uploads an image.
        /// </summary>
        /// <returns>The media code, or an empty string</returns>
        /// <param name="userId">The User ID</param>
        /// <param name="cancellationToken">Cancellation token</param>
        public async Task<string> PostUploadImage(long accountID, long userId, Stream stream, string fileType, CancellationToken cancellationToken = default(CancellationToken))
        {
            // An account ID of -1 means there is no account, so the method returns an empty string
            // without any network call.
            if (accountID == -1L)
            {
                return string.Empty;
            }
            else
            {

                string mediaUrl = fullURL(buildURL(accountID, urlAccountTemplate()));

                // The file name and the form field name come from the string table. fileType must
                // parse as a media type, or MediaTypeHeaderValue.Parse inside UploadFileAsync
                // throws.
                var data = await UploadFileAsync(accountID, userId, mediaUrl, stream, StringTable.GetString909(), fileType, StringTable.GetString910(), cancellationToken);
                string code = string.Empty;
                // extractData unwraps the reply for this account. If the reply is not JSON, the
                // JSONObject constructor is where parsing happens.
                var dataObject = await this.extractData(new JSONObject(data), accountID, -1L);
                // When the key is missing, the empty string is returned, the same value as the
                // no-account case.
                if (dataObject.Has(StringTable.GetString911()))
                {
                    code = dataObject.GetString(StringTable.GetString911());
                }
                return code;
            }
        }

        /// <summary>
        /// Follows the same flow as PostUploadImage, but the file name, content type and form name
        /// are all fixed string-table values.
        /// </summary>
        public async Task<string> PostUploadP12File(long accountID, long userId, Stream stream, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (accountID == -1L)
            {
                return string.Empty;
            }
            else
            {

                string mediaUrl = fullURL(buildURL(accountID, urlAccountTemplate()));

                var data = await UploadFileAsync(accountID, userId, mediaUrl, stream, StringTable.GetString912(), StringTable.GetString913(), StringTable.GetString914(), cancellationToken);
                string code = string.Empty;
                var dataObject = await this.extractData(new JSONObject(data), accountID, -1L);
                if (dataObject.Has(StringTable.GetString911()))
                {
                    code = dataObject.GetString(StringTable.GetString911());
                }
                return code;
            }
        }


        /// <summary>
        /// Posts the Media File
        /// </summary>
        /// <returns>The response body</returns>
        /// <param name="url">The Resource Url</param>
        /// <param name="cancellationToken">Cancellation token</param>
        private async Task<string> UploadFileAsync(long accountId, long userId, string url, Stream stream, string fileName, string contentType, string formName, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The client is disposed when the using block ends, after the response body has been
            // read.
            using (HttpClient client = Http.Create(-1))
            {
                // A new GUID becomes the multipart boundary. It is also written into the
                // Content-Type boundary parameter, so the header and the body delimiters match.
                Guid boundary = Guid.NewGuid();
                var multipartContent = new MultipartFormDataContent(boundary.ToString())
                {
                    Headers =
                        {
                            ContentType = new MediaTypeHeaderValue(StringTable.GetString915())
                            {
                                Parameters = { new NameValueHeaderValue(StringTable.GetString916(), boundary.ToString()) }
                            }
                        }
                };

                // StreamContent reads the caller's stream only when PostAsync sends the body, so
                // the stream must stay open and positioned until then.
                var streamContent = new StreamContent(stream)
                {
                    Headers =
                    {
                        ContentDisposition = new ContentDispositionHeaderValue(StringTable.GetString917())
                        {
                            Name = formName,
                            FileName = fileName
                        },
                        ContentType = MediaTypeHeaderValue.Parse(contentType)
                    }
                };

                multipartContent.Add(streamContent);

                // Upload requests use the FILE_UPLOAD action in the header token. beforeSend
                // applies that header to the client before the post.
                var standardHeader = this.getHeaderToken(accountId, userId, Constant.Key.RESOURCE, Constant.Key.FILE_UPLOAD, null);
                beforeSend(client, standardHeader);

                HttpResponseMessage response = await client.PostAsync(url, multipartContent, cancellationToken).ConfigureAwait(false);

                // Dispose the stream first so it closes and releases the file
                if (stream != null)
                {
                    // The caller's stream is disposed here, so callers must not reuse it. If
                    // PostAsync throws, this line is not reached.
                    stream.Dispose();
                }

                // The body is returned whatever the status code; reading its meaning is left to
                // extractData in the callers.
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns null on any failure. When doStore is given, its return value replaces the
        /// downloaded MediaFile as the result.
        /// </summary>
        public async Task<MediaFile> Download(LicenseSettings mediaResourceContext, Func<MediaFile, Task<MediaFile>> doStore = null)
        {
            // The target path comes from the device pictures folder and Version. Every attempt
            // overwrites that file.
            var path = Device.Path(DeviceFolder.MyPictures, mediaResourceContext.Version);
            MediaFile result = null;

            try
            {
                System.Uri imageUri = null;
                System.Uri fallbackUri = null;

                // Enabled contexts get a sized primary URI. The fallback is the plain URL for a
                // code with a jpg or png extension, and the ApiURL8 sized URL for any other code.
                if (mediaResourceContext.IsEnabled)
                {
                    imageUri = new System.Uri(GetMediaUrl(mediaResourceContext.ProductName, (int)Device.Info.ScreenInformation.Size.Height, (int)Device.Info.ScreenInformation.Size.Width));
                    if (mediaResourceContext.ProductName.EndsWith(Constant.Key.EXT_JPG) || mediaResourceContext.ProductName.EndsWith(Constant.Key.EXT_PNG))
                    {
                        fallbackUri = new System.Uri(GetMediaUrl(mediaResourceContext.ProductName));
                    }
                    else
                    {
                        fallbackUri = new System.Uri(GetMediaUrlWithSize(mediaResourceContext.ProductName, (int)Device.Info.ScreenInformation.Size.Height, (int)Device.Info.ScreenInformation.Size.Width));
                    }

                }
                else if (mediaResourceContext.IsTrial && (!mediaResourceContext.ProductName.IsNullOrEmpty()) && (!mediaResourceContext.ProductName.Contains(StringTable.GetString918())) && (!mediaResourceContext.ProductName.EndsWith(Constant.Key.EXT_JPG)) && (!mediaResourceContext.ProductName.EndsWith(Constant.Key.EXT_PNG)))
                {
                    // This branch applies only to trial contexts whose ProductName is non-empty,
                    // lacks a string-table marker, and has no jpg or png extension. The resized
                    // URL is tried first, with the sized URL as fallback.
                    imageUri = new System.Uri(GetResizedMediaUrl(mediaResourceContext.ProductName, (int)Device.Info.ScreenInformation.Size.Height, (int)Device.Info.ScreenInformation.Size.Width));
                    fallbackUri = new System.Uri(GetMediaUrlWithSize(mediaResourceContext.ProductName, (int)Device.Info.ScreenInformation.Size.Height, (int)Device.Info.ScreenInformation.Size.Width));
                }
                else if ((mediaResourceContext.ProductName.StartsWith(StringTable.GetString919())) || (mediaResourceContext.ProductName.StartsWith(StringTable.GetString920())))
                {
                    // A ProductName that starts with either string-table prefix is used as the URI
                    // as it stands, with no fallback.
                    imageUri = new System.Uri(mediaResourceContext.ProductName);
                }
                else
                {
                    // new Uri throws if the formatted text is not a valid absolute URI. The outer
                    // catch handles that, and the method returns null.
                    imageUri = new System.Uri(GetMediaUrl(mediaResourceContext.ProductName));
                }
                // TrySetResult lets only the first value stick, so a later null after a success
                // leaves the result unchanged.
                var taskCompletionSource = new TaskCompletionSource<MediaFile>();
                MediaFile mediaFileData = null;

                using (HttpClient client = Http.Create(-1))
                {
                    try
                    {
                        mediaFileData = null;
                        // Polly runs the lambda once and retries it twice on any exception, three
                        // attempts in all. Each attempt fetches the headers again and downloads
                        // again.
                        await Policy.Handle<Exception>().RetryAsync(2).ExecuteAsync(async () =>
                        {
                            {
                                ItemInfo standardHeader = null;
                                // A UserId of -1 selects the account-only header overload, which
                                // is awaited. Any other UserId uses the user overload.
                                if (mediaResourceContext.UserId == -1L)
                                {
                                    standardHeader = await this.getHeaderToken(mediaResourceContext.AccountId, Constant.Key.RESOURCE, Constant.Key.CODE, null);
                                }
                                else
                                {
                                    standardHeader = this.getHeaderToken(mediaResourceContext.AccountId, mediaResourceContext.UserId, Constant.Key.RESOURCE, Constant.Key.CODE, null);
                                }
                                beforeSend(client, standardHeader);

                                HttpResponseMessage response;
                                var isErrorResponse = false;

                                // ResponseHeadersRead lets the body stream straight into the file
                                // instead of being buffered in memory first.
                                response = await client.GetAsync(imageUri, HttpCompletionOption.ResponseHeadersRead);

                                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                                {
                                    isErrorResponse = true;
                                    // Only 404, 405 and 400 trigger the fallback, and only when a
                                    // fallback URI exists. Any other non-OK status, or a fallback
                                    // that is not OK, throws and so triggers a retry.
                                    if (((response.StatusCode == System.Net.HttpStatusCode.NotFound)
                                        || (response.StatusCode == System.Net.HttpStatusCode.MethodNotAllowed)
                                        || (response.StatusCode == System.Net.HttpStatusCode.BadRequest)) && (fallbackUri != null))
                                    {
                                        response = await client.GetAsync(fallbackUri, HttpCompletionOption.ResponseHeadersRead);

                                        if (response.StatusCode == System.Net.HttpStatusCode.OK)
                                        {
                                            isErrorResponse = false;
                                        }
                                    }

                                    if (isErrorResponse)
                                    {
                                        throw new Exception(StringTable.GetString943());

                                    }
                                }

                                var headerValues = string.Empty;

                                if (response.Headers.Contains(StringTable.GetString944()))
                                {
                                    headerValues = response.Headers.GetValues(StringTable.GetString944()).FirstOrDefault();
                                }

                                // A missing or empty length header gives a size of long.MinValue.
                                // A value that is not a number makes Convert.ToInt64 throw, which
                                // causes a retry.
                                var size = string.IsNullOrEmpty(headerValues) ? long.MinValue : Convert.ToInt64(headerValues);

                                mediaFileData = new MediaFile(Constant.Key.MEDIA_NAME, mediaResourceContext.Notes, null, size)
                                {
                                    RelativePath = mediaResourceContext.Version,
                                    UserID = mediaResourceContext.UserId,
                                };


                                using (var stream = await response.Content.ReadAsStreamAsync())
                                {
                                    // FileMode.Create truncates the file, so a partial file left
                                    // by a failed attempt is overwritten on the next attempt.
                                    using (var fileStream = File.Open(path, FileMode.Create)) { await stream.CopyToAsync(fileStream); }
                                }
                            }

                            // FileValid, given the trial flag, decides success. A failed check
                            // throws so that Polly retries.
                            if (mediaFileData?.FileValid(mediaResourceContext.IsTrial) ?? false)
                            {
                                if (doStore != null)
                                {
                                    mediaFileData = await doStore.Invoke(mediaFileData);
                                }

                                taskCompletionSource.TrySetResult(mediaFileData);
                            }
                            else
                            {
                                throw new Exception(StringTable.GetString943());
                            }

                        });

                        // Logs when the file held after the loop, which may be what doStore
                        // returned, fails FileValid. A result set earlier stays in place.
                        if (!(mediaFileData?.FileValid(mediaResourceContext.IsTrial) ?? false))
                        {
                            Log.Debug(StringTable.GetString921(), StringTable.GetString922());
                            taskCompletionSource.TrySetResult(null);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached once every attempt has failed. The partly written file is
                        // deleted and the result is null.
                        Log.Exception(StringTable.GetString921(), StringTable.GetString923(), ex);
                        if (File.Exists(path))
                            File.Delete(path);

                        taskCompletionSource.TrySetResult(null);
                    }
                }

                // Every path that reaches this line has already set the source, so the await
                // completes at once.
                result = await taskCompletionSource.Task;
            }
            catch (Exception ex)
            {
                // Catches failures outside the inner try, such as building a URI; the result then
                // stays null.
                Log.Exception(StringTable.GetString921(), StringTable.GetString923(), ex);
            }

            return result;
        }
    }
}

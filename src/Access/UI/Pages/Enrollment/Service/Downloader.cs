using System.Threading.Tasks;
using Access.Sdk;

namespace com.cyrodor.Access.UI.Pages.Enrollment.Service
{
    /// <summary>
    /// Fetches the images the self-enrollment pages show (Gif.setImage): the stored media file of
    /// the image code, through the reader service (ReaderService.downloadSelfEnrollmentImage).
    /// </summary>
    internal class Downloader
    {
        /// <summary>
        /// The local path of the image's file, or null when no file is stored for the code.
        /// </summary>
        public Task<string> downloadSelfEnrollmentImage(string image)
        {
            return ServiceLocator.get<IReaderService>().downloadSelfEnrollmentImage(image);
        }
    }
}

using System.Threading.Tasks;
using AccessApp;
using com.cyrodor.Access.BL.Managers;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// AccessApp's deep-link job: the data of the link the head stored in LinkManager, decoded and
    /// handed on by the link's kind.
    /// </summary>
    [Collection("Forms")]
    public class AccessApplicationTests
    {
        [Theory]
        [InlineData("e30=", LinkType.None, "e30=", false)]
        [InlineData("e30=", LinkType.Login, "e30=", false)]
        [InlineData("not base64!", LinkType.Login, "previous", true)]
        public async Task LinkDataIsKeptRawOnceItDecodesAndAKindWithNoSignInYieldsNoUser(string data, LinkType type, string lastData, bool stillProcessing)
        {
            Forms.Init(new Android.App.Activity(), null);
            var links = LinkManager.GetInstance();
            links.ResetOpenUrlData();
            links.OpenFromUrlType = type;
            links.LastDeepLinkData = "previous";
            var app = new AccessApplication { IsProcessingDataFromDeepLink = true };

            var user = await app.ProcessDeepLinkData(data);

            // A link that does not decode is reported and swallowed before anything is stored.
            Assert.Null(user);
            Assert.Equal(lastData, links.LastDeepLinkData);
            Assert.Equal(stillProcessing, app.IsProcessingDataFromDeepLink);
        }
    }
}

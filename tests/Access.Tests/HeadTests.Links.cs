using System.Threading.Tasks;
using com.cyrodor.Access.BL.Managers;
using Xamarin.Forms;
using Xunit;

namespace Access.Tests
{
    /// <summary>
    /// The App's deep-link job (AccessApplication.cs): the data of the link the head stored
    /// in the AuthenticateManager, decoded and handed on by the link's kind.
    /// </summary>
    [Collection("Forms")]
    public class AccessApplicationTests
    {
        [Theory]
        [InlineData("e30=", LinkType.None, true, false)]
        [InlineData("e30=", LinkType.Login, true, false)]
        [InlineData("not base64!", LinkType.Login, false, true)]
        public async Task LinkDataIsKeptRawOnceItDecodesAndAKindWithNoSignInYieldsNoUser(string data, LinkType type, bool kept, bool stillProcessing)
        {
            Forms.Init(new Android.App.Activity(), null);
            var links = Platform.ManagerRegistry.Authentication;
            links.ResetOpenUrlData();
            links.OpenFromUrlType = type;
            links.OpenFromUrlData = data;
            links.LastDeepLinkData = "previous";
            var app = new com.cyrodor.Access.App { IsProcessingDataFromDeepLink = true };

            var user = await app.ProcessDeepLinkData(data);

            // A link that does not decode is reported and swallowed before anything is stored (the
            // link stays the one being processed only when its raw data was kept as the last one).
            Assert.Null(user);
            Assert.Equal(kept, links.IsDeepLinkProcessing());
            Assert.Equal(stillProcessing, app.IsProcessingDataFromDeepLink);
        }
    }
}

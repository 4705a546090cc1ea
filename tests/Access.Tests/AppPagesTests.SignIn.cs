using Xamarin.Forms;
using Xunit;
using com.cyrodor.Access.UI.Pages;
using MenuPage = com.cyrodor.Access.CyroDor.UI.Pages.MenuPage.MenuPage;
using MenuPageViewModel = com.cyrodor.Access.CyroDor.ViewModels.MenuPage.MenuPageViewModel;

namespace Access.Tests
{
    /// <summary>
    /// The main page the app starts on (002 UI/Pages/MainPage.cs with the CyroDor MenuPage).
    /// </summary>
    [Collection("Forms")]
    public class AppPagesSignInTests
    {
        static AppPagesSignInTests()
        {
            Forms.Init(new Android.App.Activity(), null);
            if (Application.Current == null)
                new Application();
            ConfigurationTests.StoreLeashingProbe();
            // The language the pages translate their texts to, as MainApplication registers it.
            DependencyService.Register<Cyteno.Core.Services.LocalizeService, com.cyrodor.Access.Droid.Services.LocalizeServiceDroid>();
        }

        [Fact]
        public void TheStartBuildsTheMenuAndTakesItsFirstPageAsDetail()
        {
            var main = new MainPage();

            var menu = Assert.IsType<MenuPage>(main.Master);
            Assert.IsType<MenuPageViewModel>(menu.ViewModel);
            Assert.Same(menu.ViewModel, menu.BindingContext);
            var list = menu.FindByName<ListView>("lsvMenus");
            Assert.NotNull(list);
            Assert.NotNull(menu.FindByName<StackLayout>("stlContentMenu"));
            Assert.NotNull(menu.FindByName<Image>("imgLogo"));
            Assert.NotNull(menu.FindByName<FFImageLoading.Forms.CachedImage>("imgUserAvatar"));
            Assert.NotNull(menu.FindByName<Label>("lblUserAvatar"));
            Assert.Same(menu.ViewModel, list.BindingContext);

            var detail = Assert.IsType<CustomNavigationPage>(main.Detail);
            var first = menu.FirstMenu;
            if (first == null)
                Assert.IsType<com.cyrodor.Access.UI.Pages.ContentPage>(detail.RootPage);
            else
                Assert.Same(first, first is CustomNavigationPage ? detail : detail.RootPage);
        }
    }
}

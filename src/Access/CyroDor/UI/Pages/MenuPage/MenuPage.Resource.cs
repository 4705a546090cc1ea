// MenuPage loads its view itself (LoadFromXaml in its own InitializeComponent), so its MenuPage.xaml
// carries no x:Class and the XAML build ties the resource to no type: this ties it to MenuPage.
[assembly: Xamarin.Forms.Xaml.XamlResourceId("com.cyrodor.Access.CyroDor.UI.Pages.MenuPage.MenuPage.xaml", "CyroDor/UI/Pages/MenuPage/MenuPage.xaml", typeof(com.cyrodor.Access.CyroDor.UI.Pages.MenuPage.MenuPage))]

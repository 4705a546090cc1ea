using Xamarin.Forms;

// The renderers of Access.Droid that nothing registered (the others carry their ExportRenderer beside their
// class): each is tied to the control it is named after, so the app draws that control with it.
[assembly: ExportRenderer(typeof(com.cyrodor.Access.CyroDor.UI.Controls.Authentication.MovingStackLayout), typeof(com.cyrodor.Access.share.Droid.CyroDor.Renderers.MovingStackLayoutRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.CyroDor.UI.Controls.Authentication.MovingRelativeLayout), typeof(com.cyrodor.Access.share.Droid.CyroDor.Renderers.MovingRelativeLayoutRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.CyroDor.UI.Controls.Authentication.AuthenticateControl), typeof(com.cyrodor.Access.share.Droid.CyroDor.Renderers.AuthenticateControlRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.CyroDor.UI.Controls.Authentication.ShadowFrame), typeof(com.cyrodor.Access.share.Droid.CyroDor.Renderers.ShadowFrameRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.UI.Pages.WalletLoginPage), typeof(com.cyrodor.Access.share.Droid.CyroDor.Renderers.WalletLoginPageRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.UI.Pages.WalletSignUpPage), typeof(com.cyrodor.Access.share.Droid.CyroDor.Renderers.WalletSignUpPageRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.CyroDor.UI.Controls.PickerBorderless), typeof(com.cyrodor.Access.Droid.UI.Controls.PickerBorderlessRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.UI.Controls.ImageEditorView), typeof(com.cyrodor.Access.Droid.UI.Controls.ImageEditorViewRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.CyroDor.UI.Controls.CustomTimePicker), typeof(com.cyrodor.Access.Droid.UI.Controls.CustomTimePickerRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.UI.Controls.EntryLine), typeof(com.cyrodor.Access.Droid.UI.Controls.EntryLineRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.UI.Controls.ExtendedEntryCell), typeof(com.cyrodor.Access.Droid.UI.Controls.ExtendedEntryCellRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.UI.Controls.HyperLinkLabel), typeof(com.cyrodor.Access.Droid.UI.Controls.HyperLinkLabelRenderer))]
[assembly: ExportRenderer(typeof(com.cyrodor.Access.CyroDor.UI.Controls.CustomDatePicker), typeof(com.cyrodor.Access.Droid.UI.Controls.CustomDatePickerRenderer))]

/*
 * Builds a full-screen popup that announces an app upgrade and resolves with true once the user
 * acknowledges it. The constructor stacks an icon, a translated title, a message and an OK button
 * in a relative layout whose vertical positions chain from one view to the next. It wraps that
 * layout in a scroll view and sets it as the page content. Pressing OK removes this page from the
 * Rg.Plugins.Popup stack without animation, then passes true to SetResult. Background taps are
 * switched off, so OnBackgroundClicked's false result only fires if that flag is turned back on.
 */
using System;
using Draritia.Core.UI.Utils;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using com.cyrodor.Access.Utils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Pages.Popup;

namespace com.cyrodor.Access.UI.Pages
{
    public class UpdateAppWarningPopupPage : ResultPopupPage<bool>
    {
        /// <summary>
        /// Kept as a field so the message constraint and the measuring helper can reach the title
        /// after construction.
        /// </summary>
        private Draritia.Core.UI.Controls.Label iTitleLabel;

        public UpdateAppWarningPopupPage() : base(false)
        {
            var image = PageHelper.CreateAppIcon();
            var imageContainer = new StackLayout()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { image }
            };
            iTitleLabel = Draritia.Core.UI.Utils.UI.Label("update.notice.popup.title", TranslationData.APP_UPGRADE_NOTICE_TITLE, "Label.Title");
            iTitleLabel.VerticalOptions = LayoutOptions.Center;
            iTitleLabel.HorizontalOptions = LayoutOptions.Center;
            iTitleLabel.TextColor = Xamarin.Forms.Color.White;

            var messageLabel = Draritia.Core.UI.Utils.UI.Label("update.notice.popup.message", TranslationData.APP_UPGRADE_NOTICE, null);
            messageLabel.TextColor = Xamarin.Forms.Color.White;
            messageLabel.VerticalOptions = LayoutOptions.Center;

            var okText = TranslationData.APP_UPGRADE_NOTICE_OK_BUTTON;
            // The handler ignores its sender argument and hands the close-then-resolve work to
            // PageHelper.CallAction.
            var okButtonImage = CreateButton("update.notice.popup.ok", okText, async (object obj) =>
            {
                PageHelper.CallAction(async () => {
                    // The false argument pops without animation, and the await means the result is
                    // set only after removal completes.
                    await PopupNavigation.Instance.PopPopupAsync(this, false);
                    SetResult(true);
                }, null);
            });

            var contentLayout = new RelativeLayout()
            {
                BackgroundColor = Themes.Theme.BlueColorAppBackground,
                Margin = new Thickness(10)
            };
            // The icon spans the full width and the top quarter of the height, so a parent 800
            // tall gives it 0 to 200.
            contentLayout.Children.Add(imageContainer,
                Constraint.RelativeToParent(parent =>
                {
                    return 0;
                }),
                Constraint.RelativeToParent(parent =>
                {
                    return 0;
                }),
                Constraint.RelativeToParent(parent =>
                {
                    return parent.Width;
                }),
                Constraint.RelativeToParent(parent =>
                {
                    return parent.Height / 4;
                }));

            // No height constraint is given, so the title's own measured height decides where the
            // message below it lands.
            contentLayout.Children.Add(iTitleLabel,
                Constraint.RelativeToParent(parent =>
                {
                    return 0;
                }),
                Constraint.RelativeToParent(parent =>
                {
                    return parent.Height / 4;
                }),
                Constraint.RelativeToParent(parent =>
                {
                    return parent.Width;
                }));

            contentLayout.Children.Add(messageLabel,
            Constraint.RelativeToParent(arg =>
            {
                return 0;
            }),
            Constraint.RelativeToView(iTitleLabel, (arg1, arg2) =>
            {
                // The message starts 30 units under the title's bottom edge, e.g. title at Y 200
                // with height 40 puts it at 270.
                return arg2.Y + arg2.Height + 30;
            }),
                Constraint.RelativeToParent(arg =>
                {
                    return arg.Width;
                })
            );

            contentLayout.Children.Add(okButtonImage,
                Constraint.RelativeToParent(arg =>
                {
                    // Centres a button one third of the width wide: a width of 360 gives a width
                    // of 120 and X = (360 - 120) / 2 = 120.
                    return ((arg.Width) - ((arg.Width) / 3)) / 2;
                }),
                Constraint.RelativeToView(messageLabel, (arg1, arg2) =>
                {
                    return arg2.Y + arg2.Height + 30;
                }),
                Constraint.RelativeToParent(arg =>
                {
                    return (arg.Width) / 3;
                })
            );

            var scrollView = new ScrollView();
            scrollView.Content = contentLayout;

            var RootContent = new RelativeLayout();

            // The scroll view fills the whole root layout, so the content can scroll when it is
            // taller than the screen.
            RootContent.Children.Add(scrollView,
                Constraint.Constant(0),
                Constraint.Constant(0),
                Constraint.RelativeToParent(parent =>
                {
                    return parent.Width;
                }),
                Constraint.RelativeToParent(parent =>
                {
                    return parent.Height;
                })
            );

            RootContent.BackgroundColor = Themes.Theme.BlueColorAppBackground;

            this.Content = RootContent;
            // Set last, after the layout is built, so backdrop taps never dismiss the popup by
            // default.
            CloseWhenBackgroundIsClicked = false;
        }

        protected override bool OnBackgroundClicked()
        {
            // This stays false unless the flag is changed after construction, so normally only the
            // base handling runs.
            if (this.CloseWhenBackgroundIsClicked)
            {
                this.SetResult(false);
            }
            return base.OnBackgroundClicked();
        }


        /// <summary>
        /// Wraps the optional action in an event handler that passes the clicking sender to it, or
        /// does nothing when the action is null.
        /// </summary>
        private View CreateButton(string id, string text, Action<Object> action)
        {
            // Handle the button click event
            EventHandler handler = Events.Bound(async (sender, e) =>
            {
                if (action != null) action(sender);
            });

            // Create the button
            var button = UtilsHelper.CreatePopupButton(id, text, handler) as View;

            // Fixes the button height at 40 while the layout constraints set its width and
            // position.
            button.HeightRequest = 40;
            return button;
        }

        private async void ClickedOkButtonAction(object obj)
        {
            PageHelper.CallAction(async () => {
                await PopupNavigation.Instance.PopPopupAsync(this, false);
                SetResult(true);
            }, null);

        }

        private async System.Threading.Tasks.Task ClosePopupPageAsync()
        {
            // Same sequence as the OK button: await the pop, then resolve with true.
            await PopupNavigation.Instance.PopPopupAsync(this, false);
            SetResult(true);
        }

        private double GetViewHeight(RelativeLayout parent)
        {
            var req = this.iTitleLabel.Measure(parent.Width, parent.Height);
            return req.Request.Width;
        }

        private double GetViewHeightContent(RelativeLayout parent)
        {
            // Measures the title with the parent's full width and height as limits and returns the
            // requested height.
            var req = this.iTitleLabel.Measure(parent.Width, parent.Height);
            return req.Request.Height;
        }
    }

}

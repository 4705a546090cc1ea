/*
 * Card detail panel that places most of its children by hand and animates between a collapsed and
 * an expanded height. On each layout change it stacks labels through TranslationY offsets, sizes
 * inner containers from their children's heights and pins those heights with HeightRequest. The
 * more button toggles Model.CardData.IsShownFullFrame and animates the view's height between
 * OriginalHeight and FullHeight. Owners can hook the four MoreAction callbacks.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.CompilerServices;
using com.cyrodor.Access.Helper;
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils.Resources;
using com.cyrodor.Access.UI.Commons;
using com.cyrodor.Access.ViewModels;
using FFImageLoading.Transformations;
using Draritia.Core;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace com.cyrodor.Access.UI.Controls.Cards
{
    public partial class CardDetailView : ContentView
    {
        /// <summary>
        /// Expanded target height. Nothing in this class assigns it, so the owner must set it
        /// before the card is expanded.
        /// </summary>
        public double FullHeight { get; set; }

        /// <summary>
        /// Collapsed target height, recorded from the current Height each time the card expands.
        /// </summary>
        public double OriginalHeight { get; set; }

        public CardDetailView()
        {
            InitializeComponent();
            // Root content and rtlInformation each get their own effect instance, both bound to
            // the "LongPressCommand" path, so both areas route to the same bound command.
            Content.SetBinding(Draritia.Core.Effects.LongPressedEffect.CommandProperty, "LongPressCommand");

            Content.Effects.Add(new Draritia.Core.Effects.LongPressedEffect());
            rtlInformation.SetBinding(Draritia.Core.Effects.LongPressedEffect.CommandProperty, "LongPressCommand");

            rtlInformation.Effects.Add(new Draritia.Core.Effects.LongPressedEffect());

            swtAutoAuthenticate.Toggled += SwtAutoAuthenticate_Toggled;

            this.LayoutChanged += CardDetailView_LayoutChanged;

            btnMore.Clicked += BtnMore_Clicked;
        }

        private void SwtAutoAuthenticate_Toggled(object sender, ToggledEventArgs e)
        {
            lblAutoAuthenticateStatus.Text = e.Value ? TranslationData.ENABLED : TranslationData.DISABLED;
        }

        /// <summary>
        /// MoreActionBegin and MoreActionEnd run once per click; MoreActionBeginAnim runs on every
        /// animation frame; MoreActionEndAnim runs when the animation finishes.
        /// </summary>
        public Action MoreActionEnd { get; set; }

        public Action MoreActionBegin { get; set; }

        public Action MoreActionBeginAnim { get; set; }

        public Action MoreActionEndAnim { get; set; }

        public void MoreActionRunAnim()
        {
            // Rectangle is a struct, so this is a copy of Bounds; only its Height changes each
            // frame.
            Rectangle rtlInformationRect = this.Bounds.Offset(0, 0);
            // Animates from the current height to FullHeight when expanded, otherwise to
            // OriginalHeight.
            var aniTask = new Animation((obj) =>
            {
                rtlInformationRect.Height = obj;
                this.Layout(rtlInformationRect);
                MoreActionBeginAnim?.Invoke();
            }, this.Height, Model.CardData.IsShownFullFrame ? (FullHeight) : (OriginalHeight));

            // 16 ms per frame over 250 ms with no easing, about 15 frames. On finish the icon
            // becomes less_icon when expanded and more_icon when collapsed.
            aniTask.Commit(this, "MoreAction", 16, 250, null, (v, c) =>
            {
                if (Model.CardData.IsShownFullFrame)
                {
                    btnMore.Image = "less_icon.png";
                }
                else
                {
                    btnMore.Image = "more_icon.png";
                }
                MoreActionEndAnim?.Invoke();
            });
        }

        private void BtnMore_Clicked(object sender, EventArgs e)
        {
            // Toggled before the height is captured, so the check below already sees the new
            // state.
            Model.CardData.IsShownFullFrame = !Model.CardData.IsShownFullFrame;

            if (Model.CardData.IsShownFullFrame)
            {
                // For example, a card collapsed at 300 stores 300 here, grows to FullHeight, and
                // later shrinks back to 300.
                OriginalHeight = this.Height;
            }

            MoreActionBegin?.Invoke();

            MoreActionRunAnim();

            // Commit does not wait for the animation, so this runs right after it starts; use
            // MoreActionEndAnim to act when it finishes.
            MoreActionEnd?.Invoke();
        }

        void CardDetailView_LayoutChanged(object sender, EventArgs e)
        {
            btnEventLog.TranslationX = -btnEventLog.Width;

            var stlInformationRect = this.stlInformation.Bounds.Offset(0, 0);
            // Leftover height for stlInformation. For example, 600 - 10 - 10 - max(40, 44) - 30 -
            // 20 = 486.
            stlInformationRect.Height = this.rtlContent.Height - this.rtlContent.Margin.Top - this.rtlContent.Margin.Bottom - Math.Max(btnLicense.Height, btnEventLog.Height) - swtAutoAuthenticate.Height - lblAutoAuthenticateTitle.Height;
            stlInformation.Layout(stlInformationRect);

            stlInformation.HeightRequest = stlInformation.Height;

            // Each label is placed at the previous one's offset plus its height, forming a manual
            // vertical stack.
            lblAccountLogin.TranslationY = lblAccountLoginTitle.Height;

            lblIdentitySystemTitle.TranslationY = lblAccountLogin.TranslationY + lblAccountLogin.Height;

            lblIdentitySystem.TranslationY = lblIdentitySystemTitle.TranslationY + lblIdentitySystemTitle.Height;

            lblContactInformationTitle.TranslationY = lblIdentitySystem.TranslationY + lblIdentitySystem.Height;

            lblContactInformation.TranslationY = lblContactInformationTitle.TranslationY + lblContactInformationTitle.Height;

            lblAccountNameTitle.TranslationY = lblContactInformation.TranslationY + lblContactInformation.Height;

            lblAccountName.TranslationY = lblAccountNameTitle.TranslationY + lblAccountNameTitle.Height;

            // Title and value share one offset, so they sit side by side on the same row.
            lblLastUseTitle.TranslationY = lblLastUse.TranslationY = lblAccountName.TranslationY + lblAccountName.Height;

            lblExpire.TranslationY = lblExpireTitle.TranslationY = lblLastUse.TranslationY + lblLastUse.Height;

            stlCertificateExpire.TranslationY = lblExpire.TranslationY + lblExpire.Height;

            var stlCertificateExpireRect = this.stlCertificateExpire.Bounds.Offset(0, 0);
            // Title height, plus the taller row height for each remaining child, plus spacing per
            // child. For example, 20 + 18 * 3 + 6 * 4 = 98 with four children.
            stlCertificateExpireRect.Height = this.lblCertExpireTitle.Height + Math.Max(lblSignature.Height, this.lblCardAuthenticationTitle.Height) * (this.stlCertificateExpire.Children.Count - 1) + this.stlCertificateExpire.Spacing * this.stlCertificateExpire.Children.Count;
            stlCertificateExpire.Layout(stlCertificateExpireRect);

            var rtlInformationRect = this.rtlInformation.Bounds.Offset(0, 0);
            // Ends at the bottom of stlCertificateExpire, or at its top when it is hidden.
            rtlInformationRect.Height = stlCertificateExpire.TranslationY + (this.stlCertificateExpire.IsVisible ? this.stlCertificateExpire.Height : 0);
            this.rtlInformation.Layout(rtlInformationRect);

            rtlInformation.HeightRequest = rtlInformation.Height;

            // Moves the status label up by half its height.
            lblAutoAuthenticateStatus.TranslationY = -(lblAutoAuthenticateStatus.Height / 2);

            var stlAutoAuthenticateRect = this.stlAutoAuthenticate.Bounds.Offset(0, 0);
            stlAutoAuthenticateRect.Height = swtAutoAuthenticate.Height + lblAutoAuthenticateTitle.Height;
            stlAutoAuthenticate.Layout(stlAutoAuthenticateRect);

            // Each element is shifted up by its own height, so its bottom edge sits at its
            // laid-out Y.
            stlAutoAuthenticate.TranslationY = -stlAutoAuthenticate.Height;
            btnMore.TranslationY = -btnMore.Height;
            btnDone.TranslationY = -btnDone.Height;

            // The more button is centred on its position; the done button is right-aligned to it.
            btnMore.TranslationX = -btnMore.Width / 2;
            btnDone.TranslationX = -btnDone.Width;

            // Puts the pin button directly above the auto-authenticate stack.
            btnPinAccess.TranslationY = this.stlAutoAuthenticate.Y - stlAutoAuthenticate.Height - btnPinAccess.Height;

            // Only while collapsed: the more button is shown when the content is taller than the
            // scroll view. When expanded, its visibility is left unchanged.
            if (!Model.CardData.IsShownFullFrame)
            {
                btnMore.IsVisible = rtlInformation.Height > srvInformation.Height;
            }
        }


        public ViewModels.CardDetailViewModel Model
        {
            get
            {
                // Direct cast, so a BindingContext of another type throws InvalidCastException.
                return (ViewModels.CardDetailViewModel)this.BindingContext;
            }
        }

        public bool ShowMoreIcon
        {
            get
            {
                return btnMore.IsVisible;
            }
            set
            {
                btnMore.IsVisible = value;

                // True shows less_icon and false shows more_icon, the same mapping the animation
                // uses for expanded and collapsed.
                if (value)
                {
                    btnMore.Image = "less_icon.png";
                }
                else
                {
                    btnMore.Image = "more_icon.png";
                }
            }
        }
    }
}

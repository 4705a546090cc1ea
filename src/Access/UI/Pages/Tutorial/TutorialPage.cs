/*
 * Builds one tutorial page for a carousel. It has a translated title, a toolbar button that raises
 * Done with true, and the tutorial image above a row of page dots. A spinner sits over these until
 * the image loads, and everything is layered on a full-size background image.
 */
using System;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using Xamarin.Forms;

using FFImageLoading.Forms;

namespace com.cyrodor.Access.UI.Pages.Tutorial
{
    public class TutorialPage : BaseCarouselPage<bool>
    {
        public TutorialPage(string title, string imgSource, int currentPage, int totalPage)
        {
            // The page whose index equals totalPage offers finish and the others offer skip. For
            // example, with currentPage 3 and totalPage 3 it shows finish.
            String doneText = currentPage == totalPage ? TranslationData.TUTORIAL_FINISH : TranslationData.TUTORIAL_SKIP;

            // The title key is translated once and the result is stored in both titles.
            CustomTitle = Title = Translate(title);

             ToolbarItem doneButton = new ToolbarItem { AutomationId = "tutorial.done.btn", Text = Translate(doneText)};

            // With no Done handler attached, the tap does nothing.
            doneButton.Clicked += Events.BoundSync((obj, arg2) => Done?.Invoke(true), this);

            ToolbarItems.Add(doneButton);

            var image = new CachedImage
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Source = imgSource,
                Aspect = Aspect.AspectFit,
                LoadingPlaceholder="background.png"
            };

            // These replace the FillAndExpand values from the initializer, so the image is centred
            // rather than stretched.
            image.HorizontalOptions = LayoutOptions.CenterAndExpand;
            image.VerticalOptions = LayoutOptions.CenterAndExpand;

            StackLayout pageStack = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(10)
            };
            CachedImage pageIcon;

            // The bound is inclusive, so there are totalPage + 1 dots. For example, totalPage 3
            // gives dots 0 to 3, and only the dot at currentPage uses the current image.
            for (int i=0; i<=totalPage;i++)
            {
                String img = (i == currentPage) ? "current_circel.png" : "empty_circel.png";
            pageIcon = new CachedImage()
            {
                Source = img,
                Aspect = Aspect.AspectFit
            };
                pageStack.Children.Add(pageIcon);
                
            }

            var progress = new ActivityIndicator
            {
                IsEnabled = true,
                IsRunning = true,
                 
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };

            StackLayout stack = null;
            stack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children = { image, pageStack}
            };

            // The spinner is hidden only on a successful load, through NavThread. If the image
            // fails, the spinner stays visible.
            image.Success += (sender, e) => NavThread.Execute(() => {
                progress.IsVisible = false;
            });

            var backImg = new CachedImage()
            {
                Source = "background.png"
            };


            var sl = new ScrollView();
            sl.Content = stack;

            var relative = new RelativeLayout();
            // All three children start at 0,0 and fill the parent. Later children are drawn above
            // earlier ones, so the background is at the bottom, then the scrolling content, then
            // the spinner on top.
            relative.Children.Add(backImg, Constraint.Constant(0D), Constraint.Constant(0D), Constraint.RelativeToParent(parent => parent.Width), Constraint.RelativeToParent(parent => parent.Height));
            relative.Children.Add(sl, Constraint.Constant(0D), Constraint.Constant(0D), Constraint.RelativeToParent(parent => parent.Width), Constraint.RelativeToParent(parent => parent.Height));
            relative.Children.Add(progress, Constraint.Constant(0D), Constraint.Constant(0D), Constraint.RelativeToParent(parent => parent.Width), Constraint.RelativeToParent(parent => parent.Height));
            Content = relative;
        }
    }
}

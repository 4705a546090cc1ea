// Stand-in for the renderer of Xamarin.Forms' MasterDetailPage on Android (MasterDetailRenderer), which
// the app head (MainPageDroid) derives from: a drawer layout that holds the page.
using System;
using Android.Content;
using AndroidX.DrawerLayout.Widget;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public class MasterDetailRenderer : DrawerLayout, IVisualElementRenderer
    {
        public MasterDetailRenderer(Context context) : base(context) { }

        public VisualElement Element { get; private set; }

        AView IVisualElementRenderer.View => this;

        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        public void SetElement(VisualElement element)
        {
            var oldElement = Element;
            Element = element;
            if (element != null) Platform.SetRenderer(element, this);
            OnElementChanged(oldElement, element);
            if (element != null) Forms.SendViewInitialized(element, this);
        }

        protected virtual void OnElementChanged(VisualElement oldElement, VisualElement newElement)
        {
            ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(oldElement, newElement));
        }
    }
}

// Stand-in for the renderer bases of Xamarin.Forms' Android platform: a renderer is a view group
// that holds a Forms element, follows its property changes and keeps a native control of the
// Android stand-in in step with the element's plain properties.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer : IDisposable
    {
        VisualElement Element { get; }
        AView View { get; }
        event EventHandler<VisualElementChangedEventArgs> ElementChanged;
        void SetElement(VisualElement element);
    }

    public class VisualElementChangedEventArgs : EventArgs
    {
        public VisualElementChangedEventArgs(VisualElement oldElement, VisualElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public VisualElement OldElement { get; }
        public VisualElement NewElement { get; }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public abstract class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        protected VisualElementRenderer() : this(Forms.Context) { }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        AView IVisualElementRenderer.View => this;

        public event EventHandler<VisualElementChangedEventArgs> ElementChanged;

        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        public void SetElement(TElement element)
        {
            var oldElement = Element;
            if (oldElement != null) oldElement.PropertyChanged -= OnElementPropertyChanged;
            Element = element;
            if (element != null)
            {
                element.PropertyChanged += OnElementPropertyChanged;
                Platform.SetRenderer(element, this);
            }
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
            if (element != null) Forms.SendViewInitialized(element, this);
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
            ElementChanged?.Invoke(this, new VisualElementChangedEventArgs(e.OldElement, e.NewElement));
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
            {
                Element.PropertyChanged -= OnElementPropertyChanged;
                Platform.SetRenderer(Element, null);
            }
            base.Dispose(disposing);
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : Xamarin.Forms.View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        protected ViewRenderer() : this(Forms.Context) { }

        public TNativeView Control { get; private set; }

        protected virtual TNativeView CreateNativeControl() => default(TNativeView);

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null) RemoveView(Control);
            Control = control;
            if (control != null) AddView(control);
        }

        /// <summary>Makes the native control for the first element, then brings it up to date.</summary>
        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            if (e.NewElement != null)
            {
                if (Control == null) SetNativeControl(CreateNativeControl());
                if (Control != null) UpdateNativeControl();
            }
            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (Control != null && Element != null) UpdateNativeControl();
        }

        /// <summary>Copies the element's plain properties onto the native control.</summary>
        internal virtual void UpdateNativeControl() { }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            Control?.Layout(0, 0, r - l, b - t);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Control != null)
            {
                RemoveView(Control);
                Control.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public class ViewRenderer : ViewRenderer<Xamarin.Forms.View, AView>
    {
        public ViewRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public ViewRenderer() { }
    }

    public class FormsEditText : EditText
    {
        public FormsEditText(Context context) : base(context) { }
    }

    public class FormsTextView : TextView
    {
        public FormsTextView(Context context) : base(context) { }
    }

    public class FormsImageView : ImageView
    {
        public FormsImageView(Context context) : base(context) { }
    }

    static class TextViewUpdates
    {
        public static void Text(TextView view, string text, Color textColor)
        {
            view.Text = text ?? string.Empty;
            if (!textColor.IsDefault) view.SetTextColor(textColor.ToAndroid());
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public EntryRenderer() { }

        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);

        /// <summary>The native text field of the entry.</summary>
        protected EditText EditText => Control;

        internal override void UpdateNativeControl()
        {
            TextViewUpdates.Text(Control, Element.Text, Element.TextColor);
            Control.Hint = Element.Placeholder;
            Control.TransformationMethod = Element.IsPassword ? global::Android.Text.Method.PasswordTransformationMethod.Instance : null;
        }
    }

    public class EditorRenderer : ViewRenderer<Editor, FormsEditText>
    {
        public EditorRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public EditorRenderer() { }

        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);

        internal override void UpdateNativeControl()
        {
            TextViewUpdates.Text(Control, Element.Text, Element.TextColor);
            Control.Hint = Element.Placeholder;
        }
    }

    public class LabelRenderer : ViewRenderer<Label, TextView>
    {
        public LabelRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public LabelRenderer() { }

        protected override TextView CreateNativeControl() => new FormsTextView(Context);

        internal override void UpdateNativeControl()
        {
            TextViewUpdates.Text(Control, Element.Text, Element.TextColor);
            Control.SetMaxLines(Element.MaxLines > 0 ? Element.MaxLines : int.MaxValue);
        }
    }

    public class ImageRenderer : ViewRenderer<Image, FormsImageView>
    {
        public ImageRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public ImageRenderer() { }

        protected override FormsImageView CreateNativeControl() => new FormsImageView(Context);

        internal override void UpdateNativeControl()
        {
            Control.SetImageDrawable(Element.Source is FileImageSource file ? ResourceManager.GetDrawable(Context, file.File) : null);
        }
    }

    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
    {
        public ButtonRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public ButtonRenderer() { }

        protected override global::Android.Widget.Button CreateNativeControl() => new global::Android.Widget.Button(Context);

        internal override void UpdateNativeControl() => TextViewUpdates.Text(Control, Element.Text, Element.TextColor);
    }

    public class ImageButtonRenderer : ViewRenderer<ImageButton, global::Android.Widget.ImageButton>
    {
        public ImageButtonRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public ImageButtonRenderer() { }

        protected override global::Android.Widget.ImageButton CreateNativeControl() => new global::Android.Widget.ImageButton(Context);

        internal override void UpdateNativeControl()
        {
            Control.SetImageDrawable(Element.Source is FileImageSource file ? ResourceManager.GetDrawable(Context, file.File) : null);
        }
    }

    /// <summary>The picker of the pre-AppCompat platform.</summary>
    public class PickerRenderer : AppCompat.PickerRenderer
    {
        public PickerRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public PickerRenderer() { }
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        public DatePickerRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public DatePickerRenderer() { }

        protected override EditText CreateNativeControl() => new EditText(Context) { Focusable = false };

        internal override void UpdateNativeControl()
        {
            TextViewUpdates.Text(Control, Element.Date.ToString(Element.Format), Element.TextColor);
        }
    }

    public class TimePickerRenderer : ViewRenderer<TimePicker, EditText>
    {
        public TimePickerRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public TimePickerRenderer() { }

        protected override EditText CreateNativeControl() => new EditText(Context) { Focusable = false };

        internal override void UpdateNativeControl()
        {
            TextViewUpdates.Text(Control, DateTime.Today.Add(Element.Time).ToString(Element.Format), Element.TextColor);
        }
    }

    public class SwitchRenderer : ViewRenderer<Switch, global::Android.Widget.Switch>
    {
        public SwitchRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public SwitchRenderer() { }

        protected override global::Android.Widget.Switch CreateNativeControl() => new global::Android.Widget.Switch(Context);

        internal override void UpdateNativeControl() => Control.Checked = Element.IsToggled;
    }

    public class SearchBarRenderer : ViewRenderer<SearchBar, SearchView>
    {
        public SearchBarRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public SearchBarRenderer() { }

        protected override SearchView CreateNativeControl() => new SearchView(Context);

        internal override void UpdateNativeControl()
        {
            Control.SetQuery(Element.Text, false);
            Control.QueryHint = Element.Placeholder;
        }
    }

    public class TableViewRenderer : ViewRenderer<TableView, global::Android.Widget.ListView>
    {
        public TableViewRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public TableViewRenderer() { }

        protected override global::Android.Widget.ListView CreateNativeControl() => new global::Android.Widget.ListView(Context);
    }

    public class PageRenderer : VisualElementRenderer<Page>
    {
        public PageRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public PageRenderer() { }
    }

    /// <summary>Shows the navigation page's current page.</summary>
    public class NavigationRenderer : VisualElementRenderer<NavigationPage>
    {
        public NavigationRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public NavigationRenderer() { }
    }

    public class CellRenderer
    {
        public AView GetCell(Cell item, AView convertView, ViewGroup parent, Context context) => GetCellCore(item, convertView, parent, context);

        protected virtual AView GetCellCore(Cell item, AView convertView, ViewGroup parent, Context context) => new LinearLayout(context);
    }

    public class EntryCellView : LinearLayout
    {
        public EntryCellView(Context context) : base(context)
        {
            LabelText = new TextView(context);
            EditText = new EditText(context);
            AddView(LabelText);
            AddView(EditText);
        }

        public TextView LabelText { get; }
        public EditText EditText { get; }
    }

    public class EntryCellRenderer : CellRenderer
    {
        protected override AView GetCellCore(Cell item, AView convertView, ViewGroup parent, Context context)
        {
            var view = convertView as EntryCellView ?? new EntryCellView(context);
            if (item is EntryCell cell)
            {
                view.LabelText.Text = cell.Label ?? string.Empty;
                view.EditText.Text = cell.Text ?? string.Empty;
                view.EditText.Hint = cell.Placeholder;
            }
            return view;
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    public class PickerRenderer : ViewRenderer<Picker, EditText>
    {
        public PickerRenderer(Context context) : base(context) { }

        [Obsolete("Use the constructor that takes a Context.")]
        public PickerRenderer() { }

        protected override EditText CreateNativeControl() => new EditText(Context);

        internal override void UpdateNativeControl()
        {
            var index = Element.SelectedIndex;
            TextViewUpdates.Text(Control, index >= 0 && index < Element.Items.Count ? Element.Items[index] : null, Element.TextColor);
            Control.Hint = Element.Title;
        }
    }
}

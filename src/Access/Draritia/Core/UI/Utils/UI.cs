/*
 * Builds the app's own layouts, controls and cells in single calls, filling in the style id,
 * translation keys, starting values and event handlers a screen needs. Most control types come as
 * three overloads: a non-generic one that fixes the type, a generic parameterless one that only
 * runs new T(), and a generic one that builds through the parameterless one, sets the given
 * properties, and last hands the view to ApplyStyle when a style key is given. Cell factories
 * never go through ApplyStyle; their style name goes to a constructor chosen through
 * Activator.CreateInstance. The using aliases make each bare type name below resolve to the
 * Draritia class rather than the Xamarin.Forms one of the same name. FlatMult stands apart: it
 * queues an async action on the main thread and logs what it throws.
 */
using System;
using Draritia.Core.UI.Cells;
using Draritia.Core.UI.Controls;
using Draritia.Core.UI.Layouts;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI.Utils
{
    using AbsoluteLayout = Draritia.Core.UI.Layouts.AbsoluteLayout;
    using ContentView = Draritia.Core.UI.Layouts.ContentView;
    using Frame = Draritia.Core.UI.Layouts.Frame;
    using Grid = Draritia.Core.UI.Layouts.Grid;
    using RelativeLayout = Draritia.Core.UI.Layouts.RelativeLayout;
    using ScrollView = Draritia.Core.UI.Layouts.ScrollView;
    using StackLayout = Draritia.Core.UI.Layouts.StackLayout;
    using ActivityIndicator = Draritia.Core.UI.Controls.ActivityIndicator;
    using BoxView = Draritia.Core.UI.Controls.BoxView;
    using Button = Draritia.Core.UI.Controls.Button;
    using DatePicker = Draritia.Core.UI.Controls.DatePicker;
    using Editor = Draritia.Core.UI.Controls.Editor;
    using Entry = Draritia.Core.UI.Controls.Entry;
    using Image = Draritia.Core.UI.Controls.Image;
    using Label = Draritia.Core.UI.Controls.Label;
    using ListView = Draritia.Core.UI.Controls.ListView;
    using Picker = Draritia.Core.UI.Controls.Picker;
    using ProgressBar = Draritia.Core.UI.Controls.ProgressBar;
    using SearchBar = Draritia.Core.UI.Controls.SearchBar;
    using Slider = Draritia.Core.UI.Controls.Slider;
    using Switch = Draritia.Core.UI.Controls.Switch;
    using TableView = Draritia.Core.UI.Controls.TableView;
    using TimePicker = Draritia.Core.UI.Controls.TimePicker;
    using WebView = Draritia.Core.UI.Controls.WebView;
    using EntryCell = Draritia.Core.UI.Cells.EntryCell;
    using ImageCell = Draritia.Core.UI.Cells.ImageCell;
    using SwitchCell = Draritia.Core.UI.Cells.SwitchCell;
    using TextCell = Draritia.Core.UI.Cells.TextCell;

    /// <summary>
    /// Stateless static factory; nothing is cached, so each call returns a new instance and any
    /// handler passed in is attached to that instance only.
    /// </summary>
    public static class UI
    {
        /// <summary>
        /// Looks up the Style registered under the given key through Application.GetResource and
        /// assigns it. It returns the same view so the factories can end with a single conditional
        /// expression. Properties the factories set directly are local values, which Xamarin.Forms
        /// ranks above style setters, so an explicit argument still wins even though the style is
        /// applied last.
        /// </summary>
        static T ApplyStyle<T>(T view, String style) where T : VisualElement
        {
            view.Style = Application.GetResource<Style>(style);
            return view;
        }

        /// <summary>
        /// Shorthand for the generic overload with the library AbsoluteLayout as the type argument;
        /// the other non-generic overloads below follow the same pattern for their own types.
        /// </summary>
        public static AbsoluteLayout AbsoluteLayout(String id, String style = null)
            => AbsoluteLayout<AbsoluteLayout>(id, style);

        public static T AbsoluteLayout<T>() where T : AbsoluteLayout, new()
            => new T();

        /// <summary>
        /// Generic form for subclasses that need a parameterless constructor. The view is created
        /// first, then StyleId is set from id, and only then is the style considered.
        /// </summary>
        public static T AbsoluteLayout<T>(String id, String style = null) where T : AbsoluteLayout, new()
        {
            var viewLayout = AbsoluteLayout<T>();
            viewLayout.StyleId = id;

            // A null or empty style (as IsNullOrEmpty reports) returns the view untouched. Any
            // other value, e.g. "PageRoot", is looked up and applied through ApplyStyle. Every
            // styled factory in this class ends with this same check.
            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle<T>(viewLayout, style);
        }

        public static ActivityIndicator ActivityIndicator()
            => new ActivityIndicator();

        public static ActivityIndicator ActivityIndicator(String id,
            Color? color = null,
            Boolean isRunning = false,
            String style = null)
            => ActivityIndicator<ActivityIndicator>(id, color, isRunning, style);

        public static T ActivityIndicator<T>() where T : ActivityIndicator, new()
            => new T();

        /// <summary>
        /// isRunning defaults to false, so the indicator is created stopped unless the caller asks
        /// otherwise. Color is nullable so that "not given" differs from any real colour value.
        /// </summary>
        public static T ActivityIndicator<T>(String id,
            Color? color = null,
            Boolean isRunning = false,
            String style = null) where T : ActivityIndicator, new()
        {
            var viewLayout = ActivityIndicator<T>();
            viewLayout.StyleId = id;
            viewLayout.IsRunning = isRunning;

            // With no colour the control keeps whatever colour it already has, which a style
            // applied afterwards can still set.
            if (color != null)
                viewLayout.Color = color.Value;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }
        
        public static BoxView BoxView()
            => BoxView<BoxView>();

        public static BoxView BoxView(String id,
            Color? color = null,
            Double? width = null,
            Double? height = null,
            String style = null)
            => BoxView<BoxView>(id, color, width, height, style);

        public static T BoxView<T>() where T : BoxView, new()
            => new T();

        /// <summary>
        /// Width and height are applied only when given, so BoxView("sep", height: 1) yields a box
        /// one unit tall whose width is left to the layout or the style.
        /// </summary>
        public static T BoxView<T>(String id,
            Color? color = null,
            Double? width = null,
            Double? height = null,
            String style = null) where T : BoxView, new()
        {
            var viewLayout = BoxView<T>();
            viewLayout.StyleId = id;

            if (color != null)
                viewLayout.Color = color.Value;
            if (width != null)
                viewLayout.WidthRequest = width.Value;
            if (height != null)
                viewLayout.HeightRequest = height.Value;


            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static Button Button()
            => Button<Button>();

        public static Button Button(String id,
            String translateKey,
            EventHandler clicked = null,
            String style = null)
            => Button<Button>(id, translateKey, clicked, style);

        public static T Button<T>() where T : Button, new()
            => new T();

        /// <summary>
        /// translateKey is stored as given, null included. The handler, if any, is subscribed on
        /// the new instance only.
        /// </summary>
        public static T Button<T>(String id,
            String translateKey,
            EventHandler clicked = null,
            String style = null) where T : Button, new()
        {
            var viewLayout = Button<T>();
            viewLayout.StyleId = id;
            viewLayout.TranslateKey = translateKey;
            
            // A null handler is skipped rather than subscribed, so no empty subscription is added.
            if(clicked != null)
                viewLayout.Clicked += clicked;


            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static ContentView ContentView(String id,
           View content = null,
           String style = null)
           => ContentView<ContentView>(id, content, style);

        public static T ContentView<T>() where T : ContentView, new()
           => new T();

        /// <summary>
        /// Content is assigned even when null, so a ContentView built without content has none
        /// until the caller sets it.
        /// </summary>
        public static T ContentView<T>(String id,
            View content = null,
            String style = null) where T : ContentView, new()
        {
            var viewLayout = ContentView<T>();
            viewLayout.StyleId = id;
            viewLayout.Content = content;
            

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static DatePicker DatePicker()
            => DatePicker<DatePicker>();

        public static DatePicker DatePicker(String id,
            DateTime date,
            DateTime? min = null,
            DateTime? max = null,
            EventHandler<DateChangedEventArgs> dateSelected = null,
            String style = null)
            => DatePicker<DatePicker>(id, date, min, max, dateSelected, style);

        public static T DatePicker<T>() where T : DatePicker, new()
           => new T();

        /// <summary>
        /// date is always assigned. The bounds and the selection handler are applied only when
        /// supplied.
        /// </summary>
        public static T DatePicker<T>(String id,
            DateTime date,
            DateTime? min = null,
            DateTime? max = null,
            EventHandler<DateChangedEventArgs> dateSelected = null,
            String style = null) where T : DatePicker, new()
        {
            var viewLayout = DatePicker<T>();
            viewLayout.StyleId = id;
            viewLayout.Date = date;

            // The date is assigned before the bounds. How the picker treats a date outside a bound
            // set afterwards is up to the DatePicker type itself.
            if(min != null)
                viewLayout.MinimumDate = min.Value;
            if (max != null)
                viewLayout.MaximumDate = max.Value;
            // The handler is attached after the date and bounds are set, so it does not see the
            // values this factory assigns.
            if(dateSelected != null)
                viewLayout.DateSelected += dateSelected;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static Editor Editor()
            => Editor<Editor>();

        public static Editor Editor(String id,
            String text = null,
            Double? height = null,
            EventHandler<TextChangedEventArgs> textChanged = null,
            EventHandler completed = null,
            String style = null)
            => Editor<Editor>(id, text, height, textChanged, completed, style);

        public static T Editor<T>() where T : Editor, new()
           => new T();

        /// <summary>
        /// Editor text is assigned even when null. The height is applied only when given, leaving
        /// the editor's own sizing otherwise.
        /// </summary>
        public static T Editor<T>(String id,
            String text = null,
            Double? height = null,
            EventHandler<TextChangedEventArgs> textChanged = null,
            EventHandler completed = null,
            String style = null) where T : Editor, new()
        {
            var viewLayout = Editor<T>();
            viewLayout.StyleId = id;
            viewLayout.Text = text;

            if(height != null)
                viewLayout.HeightRequest = height.Value;

            // Both handlers are subscribed after Text has been set, so the starting text does not
            // reach textChanged from this factory.
            if(textChanged != null)
                viewLayout.TextChanged += textChanged;

            if (completed != null)
                viewLayout.Completed += completed;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static Entry Entry()
            => Entry<Entry>();

        public static Entry Entry(String id,
            String placeHolderTranslateKey,
            String text = null,
            EventHandler<TextChangedEventArgs> textChanged = null,
            EventHandler completed = null,
            String style = null)
            => Entry<Entry>(id, placeHolderTranslateKey, text, textChanged, completed, style);

        public static T Entry<T>() where T : Entry, new()
          => new T();

        /// <summary>
        /// The placeholder key goes into TranslateKey. Text is set separately and may be null.
        /// </summary>
        public static T Entry<T>(String id,
            String placeHolderTranslateKey,
            String text = null,
            EventHandler<TextChangedEventArgs> textChanged = null,
            EventHandler completed = null,
            String style = null) where T : Entry, new()
        {
            var viewLayout = Entry<T>();
            viewLayout.StyleId = id;
            viewLayout.TranslateKey = placeHolderTranslateKey;
            viewLayout.Text = text;

            // The same ordering as in Editor: handlers are attached after Text, so the initial
            // value is not reported to them.
            if (textChanged != null)
                viewLayout.TextChanged += textChanged;

            if (completed != null)
                viewLayout.Completed += completed;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }
        
        public static EntryCell EntryCell(String id,
            String labelKey,
            String placeHolderKey = null,
            String text = null,
            EventHandler completed = null,
            String styleName = null )
            => EntryCell<EntryCell>(id, labelKey, placeHolderKey, text, completed, styleName);

        /// <summary>
        /// With no style name the cell comes from its parameterless constructor. Otherwise
        /// Activator.CreateInstance looks for a constructor of T that takes one string, so a
        /// subclass used with a style name must declare one, or the call fails at run time with
        /// MissingMethodException.
        /// </summary>
        public static T EntryCell<T>(String styleName = null) where T : EntryCell, new()
           => styleName.IsNullOrEmpty() ? new T() :  (T)Activator.CreateInstance(typeof(T), styleName);

        /// <summary>
        /// Builds the cell with its style first, then sets the id, the label and placeholder keys,
        /// and the text. Cells are never passed through ApplyStyle.
        /// </summary>
        public static T EntryCell<T>(String id,
            String labelKey,
            String placeHolderKey,
            String text = null,
            EventHandler completed = null,
            String styleName = null ) where T : EntryCell, new()
        {
            var viewCell = EntryCell<T>(styleName);
            viewCell.StyleId = id;
            viewCell.LabelTranslateKey = labelKey;
            viewCell.PlaceHolderTranslateKey = placeHolderKey;
            viewCell.Text = text;

            // completed is subscribed only when non-null, on the new cell alone.
            if (completed != null)
                viewCell.Completed += completed;

            return viewCell;
        }

        /// <summary>
        /// Wraps an existing view, the editor, in a titled FieldCell. The cell type is fixed to
        /// FieldCell of the editor's type.
        /// </summary>
        public static FieldCell<T> FieldCell<T>(String id,
           String titleTranslateKey,
           T editor,
           String styleName = null ) where T : View
           => FieldCell<FieldCell<T>, T>(id, titleTranslateKey, editor, styleName);

        /// <summary>
        /// There is no new() constraint here; T is always built by reflection from a constructor
        /// taking (styleName, editor), and a null styleName is passed through as is rather than
        /// choosing a different constructor.
        /// </summary>
        public static T FieldCell<T,V>(V editor, String styleName = null) where T : FieldCell<V> where V : View
           => (T)Activator.CreateInstance(typeof(T), styleName, editor);

        public static T FieldCell<T,V>(String id,
           String titleTranslateKey,
           V editor,
           String styleName = null) where T : FieldCell<V> where V : View
        {
            // The editor given by the caller is handed to the cell's constructor, so the same view
            // instance becomes the cell's field.
            var viewCell = FieldCell<T,V>(editor, styleName);
            viewCell.StyleId = id;
            viewCell.TranslateKey = titleTranslateKey;

            return viewCell;
        }

        public static Frame Frame(String id,
            String style = null)
            => Frame<Frame>(id, style);

        public static T Frame<T>() where T : Frame, new()
            => new T();

        public static T Frame<T>(String id,
            String style = null) where T : Frame, new()
        {
            var viewLayout = Frame<T>();
            viewLayout.StyleId = id;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static Grid Grid(String id,
            String style = null)
            => Grid<Grid>(id, style);

        public static T Grid<T>() where T : Grid, new()
            => new T();

        public static T Grid<T>(String id,
            String style = null) where T : Grid, new()
        {
            var viewLayout = Grid<T>();
            viewLayout.StyleId = id;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static Image Image()
            => Image<Image>();

        /// <summary>
        /// Defaults: the image fills its bounds with AspectFill and is not marked opaque. The
        /// source may be null and is set as given.
        /// </summary>
        public static Image Image(String id,
            ImageSource source,
            Aspect aspect = Aspect.AspectFill,
            Boolean isOpaque = false,
            String style = null)
            => Image<Image>(id, source, aspect, isOpaque, style);

        public static T Image<T>() where T : Image, new()
            => new T();

        public static T Image<T>(String id,
            ImageSource source,
            Aspect aspect = Aspect.AspectFill,
            Boolean isOpaque = false,
            String style = null) where T : Image, new()
        {
            var viewLayout = Image<T>();
            viewLayout.StyleId = id;
            viewLayout.Source = source;
            viewLayout.Aspect = aspect;
            viewLayout.IsOpaque = isOpaque;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static ImageCell ImageCell(String id,
            String labelKey,
            ImageSource sourse = null,
            String styleName = null)
            => ImageCell<ImageCell>(id, labelKey, sourse, styleName);

        /// <summary>
        /// Same constructor choice as EntryCell: the parameterless one for no style name, otherwise
        /// one taking a single string.
        /// </summary>
        public static T ImageCell<T>(String styleName = null) where T : ImageCell, new()
           => styleName.IsNullOrEmpty() ? new T() : (T)Activator.CreateInstance(typeof(T), styleName);

        public static T ImageCell<T>(String id,
            String labelKey,
            ImageSource sourse = null,
            String styleName = null) where T : ImageCell, new()
        {
            // The parameter spelled sourse is stored unchanged as the cell's ImageSource, null
            // included.
            var viewCell = ImageCell<T>(styleName);
            viewCell.StyleId = id;
            viewCell.TranslateKey = labelKey;
            viewCell.ImageSource = sourse;

            return viewCell;
        }

        public static Label Label()
            => Label<Label>();

        public static Label Label(String id,
            String translateKey = null,
            String style = null)
            => Label<Label>(id, translateKey, style);

        public static T Label<T>() where T : Label, new()
            => new T();

        /// <summary>
        /// translateKey may be null, which is stored as is on the label.
        /// </summary>
        public static T Label<T>(String id,
            String translateKey = null,
            String style = null) where T : Label, new()
        {
            var viewLayout = Label<T>();
            viewLayout.StyleId = id;
            viewLayout.TranslateKey = translateKey;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static ListView ListView(String id,
            String headerKey = null,
            String footerKey = null,
            String style = null)
            => ListView<ListView>(id, headerKey, footerKey, style);

        public static T ListView<T>() where T : ListView, new()
            => new T();

        /// <summary>
        /// Header and footer keys are stored as given, null included. No rows or item source are
        /// set here; callers supply those.
        /// </summary>
        public static T ListView<T>(String id,
            String headerKey = null,
            String footerKey = null,
            String style = null) where T : ListView, new()
        {
            var viewLayout = ListView<T>();
            viewLayout.StyleId = id;
            viewLayout.HeaderTranslateKey = headerKey;
            viewLayout.FooterTranslateKey = footerKey;
            
            

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static Picker Picker()
            => Picker<Picker>();

        public static Picker Picker(String id,
            String titleTranslateKey,
            String[] items,
            Int32 selected,
            EventHandler selectedIndexChanged = null,
            String style = null)
            => Picker<Picker>(id, titleTranslateKey, items, selected, selectedIndexChanged, style);

        public static T Picker<T>() where T : Picker, new()
           => new T();

        /// <summary>
        /// Builds the picker, copies the items in array order, then assigns selected. For example,
        /// items {"Day","Week"} with selected 1 starts on "Week".
        /// </summary>
        public static T Picker<T>(String id,
            String titleTranslateKey,
            String[] items,
            Int32 selected,
            EventHandler selectedIndexChanged = null,
            String style = null) where T : Picker, new()
        {
            var viewLayout = Picker<T>();
            viewLayout.StyleId = id;
            viewLayout.TranslateKey = titleTranslateKey;

            // A null or empty array adds nothing. SelectedIndex is still assigned below, so
            // callers passing no items should pass -1.
            if(items != null && items.Length != 0)
                for(int i=0, len = items.Length; i< len; i++)
                    viewLayout.Items.Add(items[i]);
            // The index is assigned once the items are there, so the picker does not clamp it.
            viewLayout.SelectedIndex = selected;
            
            // The handler is attached after SelectedIndex is set, so the initial selection is not
            // reported to it.
            if (selectedIndexChanged != null)
                viewLayout.SelectedIndexChanged += selectedIndexChanged;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        /// <summary>
        /// A picker with no items yet (its callers set their sources), with an automation id.
        /// </summary>
        public static T Picker<T>(String id,
            String titleTranslateKey,
            String automationId = "") where T : Picker, new()
        {
            // Passes null items, so the copy loop is skipped, and -1 as the index, which in a
            // Xamarin.Forms Picker means nothing is selected.
            var viewLayout = Picker<T>(id, titleTranslateKey, null, -1);
            viewLayout.AutomationId = automationId;
            return viewLayout;
        }

        /// <summary>
        /// Unlike the other cell factories this one has no generic form. It always calls the
        /// (styleName, picker) constructor, even when styleName is null, and sets id and title key
        /// through an object initializer.
        /// </summary>
        public static PickerCell PickerCell(String id,
            String titleTranslateKey,
            Picker picker,
            String styleName = null )
           => new PickerCell(styleName, picker) { StyleId = id, TranslateKey = titleTranslateKey };

        public static ProgressBar ProgressBar(String id,
            String style = null)
            => ProgressBar<ProgressBar>(id, style);

        public static T ProgressBar<T>() where T : ProgressBar, new()
            => new T();

        public static T ProgressBar<T>(String id,
            String style = null) where T : ProgressBar, new()
        {
            var viewLayout = ProgressBar<T>();
            viewLayout.StyleId = id;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static RelativeLayout RelativeLayout(String id,
            String style = null)
            => RelativeLayout<RelativeLayout>(id, style);

        public static T RelativeLayout<T>() where T : RelativeLayout, new()
            => new T();

        public static T RelativeLayout<T>(String id,
            String style = null) where T : RelativeLayout, new()
        {
            var viewLayout = RelativeLayout<T>();
            viewLayout.StyleId = id;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static ScrollView ScrollView(String id,
            View content = null,
            String style = null)
            => ScrollView<ScrollView>(id, content, style);

        public static T ScrollView<T>() where T : ScrollView, new()
            => new T();

        public static T ScrollView<T>(String id,
            View content = null,
            String style = null) where T : ScrollView, new()
        {
            var viewLayout = ScrollView<T>();
            viewLayout.StyleId = id;
            viewLayout.Content = content;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static SearchBar SearchBar(String id,
            String placeHolderKey = null,
            String text = null,
            String style = null)
            => SearchBar<SearchBar>(id, placeHolderKey, text, style);

        public static T SearchBar<T>() where T : SearchBar, new()
           => new T();

        public static T SearchBar<T>(String id,
            String placeHolderKey = null,
            String text = null,
            String style = null) where T : SearchBar, new()
        {
            var viewLayout = SearchBar<T>();
            viewLayout.StyleId = id;
            viewLayout.TranslateKey = placeHolderKey;
            viewLayout.Text = text;
            

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        /// <summary>
        /// Defaults span the whole double range, from Double.MinValue to Double.MaxValue, and value
        /// stays at the slider's own starting value unless given.
        /// </summary>
        public static Slider Slider(String id,
            Double? value = null,
            Double min = Double.MinValue,
            Double max = Double.MaxValue,
            EventHandler<ValueChangedEventArgs> valueChanged = null,
            String style = null)
            => Slider<Slider>(id, value, min, max, valueChanged, style);

        public static T Slider<T>() where T : Slider, new()
           => new T();

        /// <summary>
        /// Sets the range before the value, so a given value is assigned against the final minimum
        /// and maximum rather than the control's defaults.
        /// </summary>
        public static T Slider<T>(String id,
            Double? value = null,
            Double min = Double.MinValue,
            Double max = Double.MaxValue,
            EventHandler<ValueChangedEventArgs> valueChanged = null,
            String style = null) where T : Slider, new()
        {
            var viewLayout = Slider<T>();
            viewLayout.StyleId = id;
            // Minimum is first pushed to Double.MinValue so that the following Maximum assignment
            // is above the current minimum whatever the slider started with. Only then is the
            // requested minimum set against the new maximum. With min 0 and max 10 the sequence is
            // MinValue, then 10, then 0, and Minimum stays below Maximum at every step.
            viewLayout.Minimum = Double.MinValue;
            viewLayout.Maximum = max;
            viewLayout.Minimum = min;

            // The value is set only when given and after the range, e.g. value 5 with range 0 to
            // 10 lands inside the range just assigned.
            if(value != null)
                viewLayout.Value = value.Value;

            // Attached last, so none of the range or value assignments above are reported to
            // valueChanged.
            if (valueChanged != null)
                viewLayout.ValueChanged += valueChanged;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static Switch Switch()
            => Switch<Switch>();

        public static Switch Switch(String id,
            Boolean isToggled,
            String style = null)
            => Switch<Switch>(id, isToggled, style);

        public static T Switch<T>() where T : Switch, new()
            => new T();

        /// <summary>
        /// isToggled has no default, so each caller must choose the switch's starting state.
        /// </summary>
        public static T Switch<T>(String id,
            Boolean isToggled,
            String style = null) where T : Switch, new()
        {
            var viewLayout = Switch<T>();
            viewLayout.StyleId = id;
            viewLayout.IsToggled = isToggled;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static SwitchCell SwitchCell(String id,
            String labelKey,
            Boolean on = false,
            EventHandler<ToggledEventArgs> onChanged = null,
            String styleName = null)
            => SwitchCell<SwitchCell>(id, labelKey, on, onChanged, styleName);

        public static T SwitchCell<T>(String styleName = null) where T : SwitchCell, new()
           => styleName.IsNullOrEmpty() ? new T() : (T)Activator.CreateInstance(typeof(T), styleName);

        /// <summary>
        /// The cell is built through the one-string constructor when a style name is given. on
        /// defaults to false.
        /// </summary>
        public static T SwitchCell<T>(String id,
            String labelKey,
            Boolean on = false,
            EventHandler<ToggledEventArgs> onChanged = null,
            String styleName = null) where T : SwitchCell, new()
        {
            var viewCell = SwitchCell<T>(styleName);
            viewCell.StyleId = id;
            viewCell.TranslateKey = labelKey;
            // On is set before onChanged is subscribed, so the starting state is not reported to
            // the handler.
            viewCell.On = on;
            

            if (onChanged != null)
                viewCell.OnChanged += onChanged;

            return viewCell;
        }

        public static StackLayout StackLayout()
            => StackLayout<StackLayout>();

        public static StackLayout StackLayout(String id,
            String style = null)
            => StackLayout<StackLayout>(id, style);

        public static T StackLayout<T>() where T : StackLayout, new()
            => new T();

        public static T StackLayout<T>(String id,
            String style = null) where T : StackLayout, new()
        {
            var viewLayout = StackLayout<T>();
            viewLayout.StyleId = id;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static TableView TableView(String id,
            TableRoot root = null,
            TableIntent? intend = null,
            String style = null)
            => TableView<TableView>(id, root, intend, style);

        public static T TableView<T>() where T : TableView, new()
           => new T();

        /// <summary>
        /// root is assigned even when null. The parameter spelled intend is nullable, so the
        /// table's own Intent is kept unless one is passed.
        /// </summary>
        public static T TableView<T>(String id,
            TableRoot root = null,
            TableIntent? intend = null,
            String style = null) where T : TableView, new()
        {
            var viewLayout = TableView<T>();
            viewLayout.StyleId = id;
            viewLayout.Root = root;
            
            if(intend != null)
                viewLayout.Intent = intend.Value;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static TextCell TextCell(String id,
            String labelKey,
            String detailText = null,
            String styleName = null)
            => TextCell<TextCell>(id, labelKey, detailText, styleName);

        /// <summary>
        /// Same constructor choice as the other cells: parameterless without a style name,
        /// otherwise a constructor taking one string.
        /// </summary>
        public static T TextCell<T>(String styleName = null) where T : TextCell, new()
           => styleName.IsNullOrEmpty() ? new T() : (T)Activator.CreateInstance(typeof(T), styleName);

        public static T TextCell<T>(String id,
            String labelKey,
            String detailText = null,
            String styleName = null) where T : TextCell, new()
        {
            // The label key goes into TranslateKey, while detailText is stored as plain Detail
            // text and may be null.
            var viewCell = TextCell<T>(styleName);
            viewCell.StyleId = id;
            viewCell.TranslateKey = labelKey;
            viewCell.Detail = detailText;

            return viewCell;
        }

        public static TimePicker TimePicker()
            => TimePicker<TimePicker>();

        public static TimePicker TimePicker(String id,
            TimeSpan time,
            String style = null)
            => TimePicker<TimePicker>(id, time, style);

        public static T TimePicker<T>() where T : TimePicker, new()
           => new T();

        /// <summary>
        /// time is always assigned. There is no handler parameter, so callers that need to track
        /// changes subscribe themselves.
        /// </summary>
        public static T TimePicker<T>(String id,
            TimeSpan time,
            String style = null) where T : TimePicker, new()
        {
            var viewLayout = TimePicker<T>();
            viewLayout.StyleId = id;
            viewLayout.Time = time;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        public static WebView WebView(String id,
            String style = null)
            => WebView<WebView>(id, style);

        public static T WebView<T>() where T : WebView, new()
            => new T();

        /// <summary>
        /// Sets only the id and optional style. The page to show is set by the caller afterwards.
        /// </summary>
        public static T WebView<T>(String id,
            String style = null) where T : WebView, new()
        {
            var viewLayout = WebView<T>();
            viewLayout.StyleId = id;

            return style.IsNullOrEmpty() ? viewLayout : ApplyStyle(viewLayout, style);
        }

        /// <summary>
        /// Starts the action on the main thread without waiting for it (an animation of the owner
        /// page); an error it throws is written to the debug log.
        /// </summary>
        public static void FlatMult(Func<System.Threading.Tasks.Task> action, object owner)
        {
            // BeginInvokeOnMainThread queues the lambda and returns at once, so the caller
            // continues before the action has started. The async lambda is a void delegate, so its
            // exceptions would not reach any caller; the try/catch is where they end.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // Awaiting inside the try also brings exceptions raised after the action's
                    // first await into the catch, not only those thrown before it returns its
                    // task.
                    await action();
                }
                catch (Exception ex)
                {
                    // The log line is prefixed with the owner's runtime type name, e.g. an owner
                    // of type HomePage gives "HomePage: " followed by the exception text. A null
                    // owner falls back to "UI".
                    System.Diagnostics.Debug.WriteLine((owner?.GetType().Name ?? "UI") + ": " + ex);
                }
            });
        }
      
    }
}

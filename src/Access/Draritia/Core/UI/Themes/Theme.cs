/*
 * Builds a set of styles for the app: keyed styles, implicit styles and per-cell setup actions.
 * The constructor creates one empty Style per standard control type and stores each under its key
 * and in the implicit list. Every keyed Style is also copied into
 * Xamarin.Forms.Application.Current.Resources when it is set. Subclasses then reshape entries with
 * the protected Modify, Set, Remove and SetCell methods, and SetupCell later finds and runs the
 * cell action for a given cell.
 */
using Draritia.Core.UI.Fields;
using Draritia.Core.UI.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace Draritia.Core.UI.Themes
{
  public class Theme
  {
    public const string DEFAULT_PAGE_STYLE = "Default.Page.Style";

    public const string DEFAULT_ACTIVITY_INDICATOR_STYLE = "Default.ActivityIndicator.Style";
    public const string DEFAULT_BOX_VIEW_STYLE = "Default.BoxView.Style";
    public const string DEFAULT_BUTTON_STYLE = "Default.Button.Style";
    public const string DEFAULT_DATE_PICKER_STYLE = "Default.DatePicker.Style";
    public const string DEFAULT_EDITOR_STYLE = "Default.Editor.Style";
    public const string DEFAULT_ENTRY_STYLE = "Default.Entry.Style";
    public const string DEFAULT_IMAGE_STYLE = "Default.Image.Style";
    public const string DEFAULT_LABEL_STYLE = "Default.Label.Style";
    public const string DEFAULT_LIST_VIEW_STYLE = "Default.ListView.Style";
    public const string DEFAULT_PICKER_STYLE = "Default.Picker.Style";
    public const string DEFAULT_PROGRESS_BAR_STYLE = "Default.ProgressBar.Style";
    public const string DEFAULT_SEARCH_BAR_STYLE = "Default.SearchBar.Style";
    public const string DEFAULT_SLIDER_STYLE = "Default.Slider.Style";
    public const string DEFAULT_STEPPER_STYLE = "Default.Stepper.Style";
    public const string DEFAULT_SWITCH_STYLE = "Default.Switch.Style";
    public const string DEFAULT_TABLE_VIEW_STYLE = "Default.TableView.Style";
    public const string DEFAULT_TIME_PICKER_STYLE = "Default.TimePicker.Style";
    public const string DEFAULT_WEB_VIEW_STYLE = "Default.WebView.Style";

    public const string DEFAULT_ABSOLUTE_LAYOUT_STYLE = "Default.AbsoluteLayout.Style";
    public const string DEFAULT_CONTENT_VIEW_STYLE = "Default.ContentView.Style";
    public const string DEFAULT_FRAME_STYLE = "Default.Frame.Style";
    public const string DEFAULT_GRID_STYLE = "Default.Grid.Style";
    public const string DEFAULT_RELATIVE_LAYOUT_STYLE = "Default.RelativeLayout.Style";
    public const string DEFAULT_SCROLL_VIEW_STYLE = "Default.ScrollView.Style";
    public const string DEFAULT_STACK_LAYOUT_STYLE = "Default.StackLayout.Style";

    public const string DEFAULT_FIELD_STYLE = "Default.Field.Style";
    public const string DEFAULT_NAVIGATION_PAGE_STYLE = "Default.NavigationPage.Style";

    /// <summary>
    /// Returns the live dictionary, so changes made through it skip the
    /// Application.Current.Resources copy that Set makes.
    /// </summary>
    public IDictionary<string, object> Resources
    {
      get { return iResources; }
    }

    public IList<Style> ImplicitStyles
    {
      get { return iImplicitStyles; }
    }

    /// <summary>
    /// Maps each default style key to the control type its Style targets; the static constructor
    /// fills it once.
    /// </summary>
    private static readonly IDictionary<string, Type> DefaultThemes;

    static Theme()
    {
      DefaultThemes = new Dictionary<string, Type>();

      DefaultThemes[DEFAULT_ACTIVITY_INDICATOR_STYLE] = typeof(ActivityIndicator);
      DefaultThemes[DEFAULT_BOX_VIEW_STYLE] = typeof(BoxView);
      DefaultThemes[DEFAULT_BUTTON_STYLE] = typeof(Button);
      DefaultThemes[DEFAULT_DATE_PICKER_STYLE] = typeof(DatePicker);
      DefaultThemes[DEFAULT_EDITOR_STYLE] = typeof(Editor);
      DefaultThemes[DEFAULT_ENTRY_STYLE] = typeof(Entry);
      DefaultThemes[DEFAULT_IMAGE_STYLE] = typeof(Image);
      DefaultThemes[DEFAULT_LABEL_STYLE] = typeof(Label);
      DefaultThemes[DEFAULT_LIST_VIEW_STYLE] = typeof(ListView);
      DefaultThemes[DEFAULT_PICKER_STYLE] = typeof(Picker);
      DefaultThemes[DEFAULT_PROGRESS_BAR_STYLE] = typeof(ProgressBar);
      DefaultThemes[DEFAULT_SEARCH_BAR_STYLE] = typeof(SearchBar);
      DefaultThemes[DEFAULT_SLIDER_STYLE] = typeof(Slider);
      DefaultThemes[DEFAULT_STEPPER_STYLE] = typeof(Stepper);
      DefaultThemes[DEFAULT_SWITCH_STYLE] = typeof(Switch);
      DefaultThemes[DEFAULT_TABLE_VIEW_STYLE] = typeof(TableView);
      DefaultThemes[DEFAULT_TIME_PICKER_STYLE] = typeof(TimePicker);
      DefaultThemes[DEFAULT_WEB_VIEW_STYLE] = typeof(WebView);
      DefaultThemes[DEFAULT_ABSOLUTE_LAYOUT_STYLE] = typeof(AbsoluteLayout);
      DefaultThemes[DEFAULT_CONTENT_VIEW_STYLE] = typeof(ContentView);
      DefaultThemes[DEFAULT_FRAME_STYLE] = typeof(Frame);
      DefaultThemes[DEFAULT_GRID_STYLE] = typeof(Grid);
      DefaultThemes[DEFAULT_RELATIVE_LAYOUT_STYLE] = typeof(RelativeLayout);
      DefaultThemes[DEFAULT_SCROLL_VIEW_STYLE] = typeof(ScrollView);
      DefaultThemes[DEFAULT_STACK_LAYOUT_STYLE] = typeof(StackLayout);
      DefaultThemes[DEFAULT_FIELD_STYLE] = typeof(Field);
      DefaultThemes[DEFAULT_NAVIGATION_PAGE_STYLE] = typeof(NavigationPage);
    }

    private IList<Style> iImplicitStyles = new List<Style>();
    private IDictionary<string, object> iResources = new Dictionary<string, object>();
    /// <summary>
    /// Cell setup actions, keyed by style name or by the cell type's full name.
    /// </summary>
    private IDictionary<string, Delegate> iCellSetups = new Dictionary<string, Delegate>();

    public Theme()
    {
      // The page style is keyed only; it does not go into the implicit list.
      Set(DEFAULT_PAGE_STYLE, new Style(typeof(Page)));

      foreach (var pair in DefaultThemes)
      {
        // The same Style object is stored under its key and in the implicit list, so changing that
        // object changes both.
        var style = new Style(pair.Value);
        Set(pair.Key, style);
        Set(style);
      }
    }

    protected void Clear()
    {
      // Only the theme's own collections are emptied; cell setups and styles already copied into
      // Application.Current.Resources stay.
      iResources.Clear();
      iImplicitStyles.Clear();
    }

    protected void Modify(string key, Func<Style, Style> modifier)
    {
      if (key.IsNullOrEmpty()) throw new ArgumentNullException("key");
      if (modifier == null) throw new ArgumentNullException("modifier");

      // Example: a modifier that adds setters to s and returns s keeps the same object, which the
      // implicit list also holds. Returning a new Style replaces only the keyed entry, and
      // returning null makes Set throw.
      if (iResources.ContainsKey(key))
      {
        var style = iResources[key] as Style;
        if (style != null)
        {
          Set(key, modifier(style));
        } else
        {
          throw new ArgumentException("The resource for " + key + " could not cast to Xamarin.Forms.Style: "
          + iResources[key].GetType());
        }
      } else
      {
        throw new ArgumentException("Cannot found any resource for key: " + key);
      }
    }

    protected void Modify(Type targetType, Func<Style, Style> modifier)
    {
      if (targetType == null)
        throw new ArgumentNullException("targetType");
      if (modifier == null)
        throw new ArgumentNullException("modifier");

      for (int i = 0, size = iImplicitStyles.Count; i < size; i++)
      {
        var item = iImplicitStyles[i];
        // Matching is by exact type, so styles that target a subclass are left alone; every
        // matching entry is replaced, not only the first.
        if (item.TargetType.Equals(targetType))
        {
          iImplicitStyles[i] = modifier(item);
        }
      }
    }

    protected void Remove(string key)
    {
      if (iResources.ContainsKey(key))
      {
        // Removes only the theme's own entry; a copy already placed in
        // Application.Current.Resources stays there.
        iResources.Remove(key);
      }
    }

    protected void Remove(Type targetType)
    {
      // Only the first style for the type is removed; any duplicates added through Set(Style)
      // remain.
      var style = iImplicitStyles.FirstOrDefault(p => p.TargetType.Equals(targetType));
      if (style != null)
      {
        iImplicitStyles.Remove(style);
      }
    }

    protected void Set(string key, object value)
    {
      if (key.IsNullOrEmpty()) throw new ArgumentNullException("key");
      if (value == null) throw new ArgumentNullException("value");

      iResources[key] = value;
      if (value is Style)
      {
        // Needs Xamarin.Forms.Application.Current to exist, so a Theme can only be built once the
        // application object is set up; a later set under the same key overwrites the app
        // resource.
        Xamarin.Forms.Application.Current.Resources[key] = value;
      }
    }

    protected void Set(Style style)
    {
      if (style == null) throw new ArgumentNullException("style");

      iImplicitStyles.Add(style);
    }

    protected void SetCell<T>(Action<T> setup) where T : Cell, HasStyle
    {
      SetCell<T>("", setup);
    }

    protected void SetCell<T>(string styleName, Action<T> setup) where T : Cell, HasStyle
    {
      if (styleName.IsNullOrEmpty())
      {
        // Example: SetCell<MyCell>(setup) with no name registers under MyCell's full type name,
        // and a later call with the same name replaces the action.
        styleName = typeof(T).FullName;
      }

      iCellSetups[styleName] = setup;
    }

    public void SetupCell<T>(T cell) where T : Cell, HasStyle
    {
      // A null cell fails this test, so SetupCell does nothing for it.
      var styleable = cell as HasStyle;
      if (styleable != null)
      {
        var styleKey = styleable.StyleName;
        if (styleKey.IsNullOrEmpty())
        {
          // The runtime type is used here, so a derived cell with no StyleName matches only
          // actions registered for that derived type.
          styleKey = cell.GetType().FullName;
        }

        if (iCellSetups.ContainsKey(styleKey))
        {
          // The as cast yields null when the stored action's parameter type does not fit T, for
          // example an Action<MyCell> looked up through a call whose T is a base type of MyCell,
          // and the cell is then left untouched.
          var action = iCellSetups[styleKey] as Action<T>;
          if (action != null)
          {
            action(cell);
          }
        }
      }
    }
  }
}

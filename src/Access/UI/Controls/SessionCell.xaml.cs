/*
 * Exposes a one-way bindable Session view model, null by default, for a view whose content is
 * declared in its XAML. The Skip option leaves that XAML to be parsed at run time rather than
 * compiled at build time.
 */
using System.Linq.Expressions;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using com.cyrodor.Access.ViewModels;
using Draritia.Core.UI.Utils;

namespace com.cyrodor.Access.UI.Controls
{
  [XamlCompilation(XamlCompilationOptions.Skip)]
  public partial class SessionCell : ContentView
  {
    public static readonly BindableProperty SessionProperty =
      BindableProperty.Create(nameof(Session), typeof(SessionCellViewModel), typeof(SessionCell), null, BindingMode.OneWay);
    public SessionCellViewModel Session
    {
      get { return (SessionCellViewModel)GetValue(SessionProperty); }
      set { SetValue(SessionProperty, value); }
    }

    public SessionCell()
    {
      InitializeComponent();
    }
  }
}

/*
 * Routing effect resolved as CyroDor.LongPressedEffect, plus attached Command and CommandParameter
 * properties that views carry for it. The static getters and setters read and write these on any
 * BindableObject, and both default to null.
 */
namespace Draritia.Core.Effects {
  using Xamarin.Forms;

  using System.Windows.Input;

  public class LongPressedEffect : RoutingEffect {
    public static readonly BindableProperty CommandProperty =
        BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(LongPressedEffect), null);

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.CreateAttached("CommandParameter", typeof(object),
          typeof(LongPressedEffect), null);

    public static ICommand GetCommand(BindableObject view) {
      return (ICommand)view.GetValue(CommandProperty);
    }

    public static void SetCommand(BindableObject view, ICommand value) {
      view.SetValue(CommandProperty, value);
    }

    public static object GetCommandParameter(BindableObject view) {
      return view.GetValue(CommandParameterProperty);
    }

    public static void SetCommandParameter(BindableObject view, object value) {
      view.SetValue(CommandParameterProperty, value);
    }

    public LongPressedEffect() : base("CyroDor.LongPressedEffect") {
    }
    /// <summary>
    /// The constructor above builds its id from this prefix written out as a literal, so the two
    /// must match for the platform effect to resolve.
    /// </summary>
    public const string ResolutionGroupName = "CyroDor";
  }

}

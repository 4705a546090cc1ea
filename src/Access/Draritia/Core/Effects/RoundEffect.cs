/*
 * Routing effect resolved as CyroDor, a dot and the given name, which is RoundEffect by default.
 */
namespace Draritia.Core.Effects {

  using Xamarin.Forms;

  public class RoundEffect : RoutingEffect {
    public float CornerRadius {
      get;set;
    }
    public RoundEffect() : base("CyroDor." + "RoundEffect") {
    }

    public RoundEffect(string name) : base("CyroDor." + name) {
    }
  }
}

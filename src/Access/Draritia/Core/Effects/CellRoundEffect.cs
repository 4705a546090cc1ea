/*
 * Round-corner routing effect resolved as CyroDor.CellRoundEffect.
 */
namespace Draritia.Core.Effects {

  public class CellRoundEffect : RoundEffect {
    public CellRoundEffect() : base("CellRoundEffect") {
    }
  }
}

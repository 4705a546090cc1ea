// Stand-in for PanCardView's IndicatorsControl (the CardsView package is not served here): the dots
// of a CardsView (CardsView.IndicatorView follows it as the IndicatorView it is); ToFadeDuration is
// the time in milliseconds after which the dots fade out.
namespace PanCardView.Controls
{
    public class IndicatorsControl : Xamarin.Forms.IndicatorView
    {
        public int ToFadeDuration { get; set; }
    }
}

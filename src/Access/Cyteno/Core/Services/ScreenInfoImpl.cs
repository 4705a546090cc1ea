/*
 * Screen size and orientation with fluent setters that return this, so calls chain, for example
 * new ScreenInfoImpl().SetSize(size).SetMode(mode).
 */
namespace Cyteno.Core.Services
{
    public class ScreenInfoImpl: ScreenInfo
    {
        public ScreenMode Mode { get; private set; }
        
        public Xamarin.Forms.Size Size { get; private set; }
        
        public ScreenInfoImpl SetMode(ScreenMode value)
        {
            this.Mode = value;
            return this;
        }

        public ScreenInfoImpl SetSize(Xamarin.Forms.Size value)
        {
            this.Size = value;
            return this;
        }

        /// <summary>
        /// Size 1080x1920 in portrait gives "Size: 1080x1920, Mode: Portrait". Any mode other than
        /// Landscape prints Portrait.
        /// </summary>
        public override string ToString()
        {
            return "Size: " + this.Size.Width + "x" + this.Size.Height + ", Mode: " + (this.Mode == ScreenMode.Landscape ? "Landscape" : "Portrait");
        }
    }
}

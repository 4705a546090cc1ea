namespace com.cyrodor.Access.Const
{
    /// <summary>
    /// The app's current colour theme (used by RES, which picks its theme-dependent image names by
    /// the "X2" text of OtherColors.Admin_Color): one shared instance whose admin colour is an RGBA
    /// value, E60000FF (the admin image set) unless a theme sets another.
    /// </summary>
    public class AppTheme
    {
        private static AppTheme instance;

        public static AppTheme Instance()
        {
            return instance ?? (instance = new AppTheme());
        }

        public ThemeOtherColors OtherColors { get; set; } = new ThemeOtherColors();

        public class ThemeOtherColors
        {
            public uint Admin_Color { get; set; } = 0xE60000FF;
        }
    }
}

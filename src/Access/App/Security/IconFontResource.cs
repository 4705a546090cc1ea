namespace App.Security
{
    /// <summary>
    /// The icons of the invitation popup's buttons (used by AccountLoader): the names of their
    /// images.
    /// </summary>
    public static class IconFontResource
    {
        public const string IC_check = "ic_check.png";
        public const string IC_State_Warning = "ic_state_warning.png";
        public const string IC_Arrow_Right = "ic_arrow_right.png";
    }
}

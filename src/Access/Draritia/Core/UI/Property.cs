namespace Draritia.Core.UI
{
    /// <summary>
    /// The property name of component which can be used in event, css.
    /// </summary>
    public class Property
    {
        #region Style

        /// <summary>
        /// Fill color of component
        /// </summary>
        public const string BACKGROUND_COLOR = "BackgroundColor";

        /// <summary>
        /// Fill background image of component
        /// </summary>
        public const string BACKGROUND_IMAGE = "BackgroundImage";

        /// <summary>
        /// Border color of component
        /// </summary>
        public const string BORDER_COLOR = "BorderColor";

        /// <summary>
        /// Border width of component
        /// </summary>
        public const string BORDER_WIDTH = "BorderWidth";

        /// <summary>
        /// This component is clipped inside a rectangle or not
        /// </summary>
        public const string CLIPS_TO_BOUND = "ClipsToBound";

        /// <summary>
        /// Corner radius of component
        /// </summary>
        public const string CORNER_RADIUS = "CornerRadius";

        /// <summary>
        /// Font style of component
        /// </summary>
        public const string FONT = "Font";

        /// <summary>
        /// Icon image of component which is used top edge or left edge
        /// </summary>
        public const string ICON = "Icon";

        /// <summary>
        /// This component is enabled or not
        /// </summary>
        public const string IS_ENABLED = "IsEnabled";

        /// <summary>
        /// Align text in component
        /// </summary>
        public const string TEXT_ALIGNMENT = "TextAlignment";


        
        /// <summary>
        /// The undelaying text color of component
        /// </summary>
        public const string TEXT_COLOR = "TextColor";

        /// <summary>
        /// The horizontal text margin of component
        /// </summary>
        public const string TEXT_MARGIN_HORIZONTAL = "TextMarginHorizontal";

        /// <summary>
        /// Used by Button.SizeToFit, which raises the same string literal.
        /// </summary>
        public const string SIZE_TO_FIT = "SizeToFit";
        #endregion


    }
}

/*
 * Applies extended Xamarin.Forms properties to Android views. These cover a two-layer
 * LayerDrawable background (an image layer under a filled, rounded, stroked border layer), a
 * compound-drawable icon, hint color, and text typeface, size, color and gravity. Bound, Icon,
 * Placeholder and Text each do a full pass, and each matching PropertyChanged method sends one
 * changed property name to the narrower step. State lives on each property object under the string
 * keys below: the view's original background, text colors and text size are kept for restoring
 * defaults, and each step records the values it last applied so an unchanged repeat call returns
 * early.
 */
namespace Draritia.Core.Android.UI.Utils {
    using global::Android.Content;
    using global::Android.Content.Res;
    using global::Android.Graphics;
    using global::Android.Graphics.Drawables;
    using global::Android.Util;
    using global::Android.Views;
    using global::Android.Widget;
    using Draritia.Core.Android.UI.Extensions;
    using Draritia.Core.UI;
    using Draritia.Core.UI.Properties;
    using Cyteno.Core.Android;
    using Cyteno.Core.Extensions;
    using Xamarin.Forms;
    using Xamarin.Forms.Platform.Android;
    using Color = Xamarin.Forms.Color;
    using Rect = global::Android.Graphics.Rect;
    using Size = Xamarin.Forms.Size;
    using TextAlignment = Xamarin.Forms.TextAlignment;
    using View = global::Android.Views.View;

    public static class ExtendRenderer {
        /// <summary>
        /// Shared placeholders that mark a layer as unused: CreateBoundLayers puts them in every
        /// new stack, and reference equality against them decides whether a layer is free and
        /// whether the whole stack can be dropped. Being one instance for all views, they are
        /// replaced rather than styled.
        /// </summary>
        private static readonly GradientDrawable BoundBGImageLayerEmpty = new GradientDrawable();
        private static readonly GradientDrawable BoundBorderLayerEmpty = new GradientDrawable();
        /// <summary>
        /// Layer ids equal the array positions used in CreateBoundLayers. The image layer is drawn
        /// first, so the border layer's fill and stroke paint over it.
        /// </summary>
        private const int BOUND_BG_IMAGE_LAYER_ID = 0;
        private const int BOUND_BORDER_LAYER_ID = 1;

        /// <summary>
        /// DEFAULT_* keys hold native values captured before this code first changes them. The
        /// *_DIRTY keys hold the values last applied and are used only to skip work when nothing
        /// changed.
        /// </summary>
        private const string DEFAULT_BACKGROUND = "DEFAULT_BACKGROUND";
        private const string DEFAULT_FONT_SIZE = "DEFAULT_FONT_SIZE";
        private const string DEFAULT_TEXT_COLOR = "DEFAULT_TEXT_COLOR";
        private const string BORDER_COLOR_DIRTY = "BORDER_COLOR_DIRTY";
        private const string CORNER_RADIUS_DIRTY = "CORNER_RADIUS_DIRTY";
        private const string BORDER_WIDTH_DIRTY = "BORDER_WIDTH_DIRTY";
        private const string BACKGROUND_COLOR_DIRTY = "BACKGROUND_COLOR_DIRTY";

        private const string ICON_PATH_DIRTY = "ICON_PATH_DIRTY";
        private const string ICON_DOCK_DIRTY = "ICON_DOCK_DIRTY";
        private const string ICON_SIZE_DIRTY = "ICON_SIZE_DIRTY";

        private const string X_ALIGN_DIRTY = "X_ALIGN_DIRTY";
        private const string Y_ALIGN_DIRTY = "Y_ALIGN_DIRTY";

        private const string TEXT_COLOR_DIRTY = "TEXT_COLOR_DIRTY";
        private const string FONT_FAMILY_DIRTY = "FONT_FAMILY_DIRTY";
        private const string FONT_SIZE_DIRTY = "FONT_SIZE_DIRTY";

        /// <summary>
        /// Apply border and bg color then return true if success.
        /// </summary>
        /// <param name="bound"></param>
        /// <param name="native"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool BoundBorderAndBgColor(BoundExtendProperty bound, View native, Context context) {
            // A border is drawn only for a positive width. Zero or a negative width goes to the
            // reset path below and returns false so the caller can fall back to the original
            // background.
            if (bound.BorderWidth > 0d) {
                // The layer stack is obtained before the unchanged-value check, so
                // native.Background is a stack owned by this code even on the early return.
                var layers = ExtendRenderer.BoundLayers(bound, native);
                var bgColor = bound.BackgroundColor;
                var borderColor = bound.BorderColor;
                var cornerRadius = bound.CornerRadius;
                var borderWidth = bound.BorderWidth;

                // 차이가 없으면. 더 이상 할것이 없다.
                if (bound.HasVariable(BORDER_COLOR_DIRTY) &&
                    bound.HasVariable(CORNER_RADIUS_DIRTY) &&
                    bound.HasVariable(BORDER_WIDTH_DIRTY) &&
                    bound.HasVariable(BACKGROUND_COLOR_DIRTY)) {
                    // All four stored values must match to skip. After a border removal the keys
                    // are gone, so the next positive width always restyles the layer.
                    if (bound.GetVariable<Color>(BORDER_COLOR_DIRTY).Equals(borderColor) &&
                        bound.GetVariable<int>(CORNER_RADIUS_DIRTY) == cornerRadius &&
                        bound.GetVariable<double>(BORDER_WIDTH_DIRTY) == borderWidth) {
                        if (bound.GetVariable<Color>(BACKGROUND_COLOR_DIRTY).Equals(bgColor)) {
                            return true;
                        }
                    }
                }

                // 차이가 없으면. border background를 재활용한다.
                GradientDrawable borderBG = null;

                var border = layers.FindDrawableByLayerId(BOUND_BORDER_LAYER_ID);
                // The existing border layer is restyled in place unless it is the shared
                // placeholder. In that case a new GradientDrawable, sized to the view's current
                // width and height, takes its slot.
                if (border != null && border is GradientDrawable && !border.Equals(BoundBorderLayerEmpty))
                    borderBG = (GradientDrawable)border;
                else {
                    borderBG = new GradientDrawable();
                    borderBG.SetSize(native.Width, native.Height);
                    layers.SetDrawableByLayerId(BOUND_BORDER_LAYER_ID, borderBG);
                }

                // With the default background color, the fill is made transparent when an image is
                // set so the image layer below stays visible. Otherwise the default color is
                // converted as is.
                if (bgColor == Color.Default) {
                    if (string.IsNullOrEmpty(bound.BackgroundImage))
                        borderBG.SetColor(bgColor.ToAndroid());
                    else
                        borderBG.SetColor(Color.Transparent.ToAndroid());

                } else {
                    borderBG.SetColor(bgColor.ToAndroid());
                }

                // Radius and stroke width are passed through DpToPixel with the context before
                // reaching the drawable, whose setters take pixels.
                borderBG.SetCornerRadius(DisplayMetricsUtil.DpToPixel(context, cornerRadius));
                borderBG.SetStroke(DisplayMetricsUtil.DpToPixel(context, borderWidth), borderColor.ToAndroid());

                // 차이 검사를 위한 데이터
                bound.SetVariable<Color>(BORDER_COLOR_DIRTY, borderColor);
                // The background color is stored with the border values, so a change to it alone
                // also leads to a restyle.
                bound.SetVariable<int>(CORNER_RADIUS_DIRTY, cornerRadius);
                bound.SetVariable<double>(BORDER_WIDTH_DIRTY, borderWidth);
                bound.SetVariable<Color>(BACKGROUND_COLOR_DIRTY, bgColor);
                return true;
            }

            // Without a border, the border layer goes back to the placeholder and the stored
            // values are dropped, so the next positive width restyles from scratch.
            TryResetBoundLayer(bound, native, BOUND_BORDER_LAYER_ID, BoundBorderLayerEmpty);
            bound
                .RemoveVariable(BORDER_COLOR_DIRTY)
                .RemoveVariable(CORNER_RADIUS_DIRTY)
                .RemoveVariable(BORDER_WIDTH_DIRTY)
                .RemoveVariable(BACKGROUND_COLOR_DIRTY);
            return false;
        }

        /// <summary>
        /// Full background pass. Both steps always run because each result is stored in its own
        /// variable first, and the original background is restored only when neither step applied
        /// anything.
        /// </summary>
        public static void Bound(BoundExtendProperty bound, View native, Context context) {
            if (bound == null || native == null || context == null) return;

            // 최초 기본 백그라운드를 백업
            if (native.Background != null)
                bound.SetVariable<Drawable>(DEFAULT_BACKGROUND, native.Background);

            // The image step runs first. The border step reads BackgroundImage itself to choose a
            // transparent fill.
            bool bgImage = BoundImage(bound, native, context);
            bool borderAndBgColor = BoundBorderAndBgColor(bound, native, context);

            if (!bgImage && !borderAndBgColor) {
                TryResetDefaultBackground(bound, native);
            }
        }

        /// <summary>
        /// Routes one changed property name, compared with the name constants on the property
        /// object, to a single step. An empty or null name throws; other null arguments make the
        /// call do nothing.
        /// </summary>
        public static void BoundPropertyChanged(string propertyName, BoundExtendProperty bound, View native, Context context) {
            if (propertyName.IsNullOrEmpty())
                throw new System.ArgumentNullException(nameof(propertyName));

            if (bound == null || native == null || context == null) return;

            // Only BACKGROUND_IMAGE, the four border and color names, and PADDING are handled; any
            // other name is ignored.
            if (propertyName.Equals(bound.BACKGROUND_IMAGE)) {
                // native 백그라운드 업데이트
                // 이미지 없으면 제거
                if (!BoundImage(bound, native, context)) {
                    TryResetDefaultBackground(bound, native);
                    return;
                }

            } else if (propertyName.EqualsAny(bound.BORDER_COLOR, bound.CORNER_RADIUS, bound.BORDER_WIDTH, bound.BACKGROUND_COLOR)) {
                // 0.4.1. native background 를 재사용 UI 컴포넌트파 layers를 결합한다.
                if (!BoundBorderAndBgColor(bound, native, context)) {
                    TryResetDefaultBackground(bound, native);
                    return;
                }

            } else if (propertyName.Equals(bound.PADDING)) {
                BoundPadding(bound, native);
            }
        }

        /// <summary>
        /// Apply border, background, image and return true if success.
        /// </summary>
        /// <param name="bound"></param>
        /// <param name="native"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static bool BoundImage(BoundExtendProperty bound, View native, Context context) {

            // bg image
            if (string.IsNullOrWhiteSpace(bound.BackgroundImage)) {
                // A null, empty or whitespace-only name returns the image layer to the placeholder
                // and reports false. The layer is changed only if the view has a stack that is not
                // its saved original background.
                TryResetBoundLayer(bound, native, BOUND_BG_IMAGE_LAYER_ID, BoundBGImageLayerEmpty);
                return false;
            }

            // 디버그, 실제 운영 환경 리소스가 다를 수 있어. 리플렉션으로 리소스만 따로 리턴하자.
            // Resource package.test.R
            // Resource package.R
            var layers = BoundLayers(bound, native);
            // The drawable is resolved from the name through GetDrawable with the app's package
            // name. The layer is replaced on every call, with no stored-value check like the other
            // steps have.
            layers.SetDrawableByLayerId(BOUND_BG_IMAGE_LAYER_ID, context.Resources.GetDrawable(bound.BackgroundImage, context.PackageName));
            return true;
        }

        /// <summary>
        /// bound에 대한 backgounrd 레이어를 리턴 한다. native bg가 null일 경우에는 새로등록하거나. 디폴트 bg와 동일하면 새로 등록한다.
        /// 
        /// 최초 등록한 디폴트백그라운드와 동일 비교한다.
        /// 
        /// https://stackoverflow.com/questions/38683034/xamarin-forms-borders-custom-renderer
        /// </summary>
        /// <param name="bound"></param>
        /// <param name="native"></param>
        /// <returns></returns>
        static LayerDrawable BoundLayers(BoundExtendProperty bound, View native) {

            // bg image
            var layers = TryGetBoundLayers(native);

            // background 가 null이면 아직 등록된적이없는것이니 다시 background를 등록한다.
            if (layers == null) {
                // Assigning the new stack to native.Background in the same statement lets later
                // calls find it through TryGetBoundLayers. A LayerDrawable that is the view's
                // saved original is replaced the same way below, so it is never restyled.
                native.Background = layers = CreateBoundLayers(native.Width, native.Height);
            } else if (bound.HasVariable(DEFAULT_BACKGROUND) &&
                        layers.Equals(bound.GetVariable<Drawable>(DEFAULT_BACKGROUND))) {

                // native의 default bg와 동일 하면 다시 background를 등록한다. 원하는 백그라운드를 settin할 수 있도록한다.
                native.Background = layers = CreateBoundLayers(native.Width, native.Height);
            }

            return layers;
        }

        public static bool BoundPadding(BoundExtendProperty bound, View native) {
            return true;
        }

        /// <summary>
        /// Builds a fresh stack holding both placeholders. Each layer gets an id equal to its index
        /// so FindDrawableByLayerId and SetDrawableByLayerId can address it. Bounds take the view's
        /// current size, which is zero if the view has not been laid out yet.
        /// </summary>
        static LayerDrawable CreateBoundLayers(int width, int height) {
            var result = new LayerDrawable(new Drawable[] {
                BoundBGImageLayerEmpty,
                BoundBorderLayerEmpty,
            });

            result.SetId(BOUND_BG_IMAGE_LAYER_ID, BOUND_BG_IMAGE_LAYER_ID);
            result.SetId(BOUND_BORDER_LAYER_ID, BOUND_BORDER_LAYER_ID);
            result.SetBounds(0, 0, width, height);

            return result;
        }

        /// <summary>
        /// Shows the icon as a compound drawable beside the text. Path, dock and size are stored
        /// after each pass so unchanged calls return at once.
        /// </summary>
        public static void Icon(IconExtendProperty icon, TextView native, Context context) {
            if (icon == null || native == null || context == null) return;

            // Stored values exist only after an icon pass. With none stored and no icon, the
            // view's compound drawables are left as they are.
            if (icon.HasVariable(ICON_PATH_DIRTY) &&
                icon.HasVariable(ICON_DOCK_DIRTY) &&
                icon.HasVariable(ICON_SIZE_DIRTY)) {

                // 같은경우 다시 작업하지 않는다.
                if (icon.GetVariable<string>(ICON_PATH_DIRTY) == icon.Icon &&
                    icon.GetVariable<Dock>(ICON_DOCK_DIRTY) == icon.IconDock &&
                    icon.GetVariable<Size>(ICON_SIZE_DIRTY) == icon.IconSize)
                    return;

            } else if (string.IsNullOrEmpty(icon.Icon)) {
                // 처음인데 icon이 empty 면 할 필요가 없다.
                return;
            }

            // 아이콘 경로가 걸어 있으면 비운다
            if (string.IsNullOrEmpty(icon.Icon)) {
                // Reached when an icon was applied before and the path is now empty. All four
                // compound drawables are cleared and the stored values dropped, so the next
                // non-empty path is applied.
                native.SetCompoundDrawablesRelative(null, null, null, null);

                icon
                    .RemoveVariable(ICON_PATH_DIRTY)
                    .RemoveVariable(ICON_DOCK_DIRTY)
                    .RemoveVariable(ICON_SIZE_DIRTY);
                return;
            }

            var drawable = context.Resources.GetDrawable(icon.Icon, context.PackageName);

            // When the drawable lookup yields null, the view is not changed, but the values are
            // still stored below. The same name is then not looked up again until path, dock or
            // size changes.
            if (drawable != null) {
                // 0은 절대로 할당하면 안됨
                var size = icon.IconSize;
                // A zero size falls back to 80 by 80. Bounds are in pixels, so the size is not
                // scaled by density.
                if (size.IsZero) size = new Size(80, 80);

                // The casts truncate, for example a width of 24.7 becomes 24.
                var width = (int)size.Width;
                var height = (int)size.Height;

                drawable.SetBounds(0, 0, width, height);

                // The inset adds 20 pixels on every side, so bounds grow by 40 in each direction.
                // The default 80 by 80 icon becomes a 120 by 120 drawable.
                var padding = 20;
                InsetDrawable insetDrawable = new InsetDrawable(drawable, padding);
                insetDrawable.SetBounds(0, 0, width + (padding * 2), height + (padding * 2));

                // Relative slots are used, so Right maps to the end slot and every dock value
                // other than Top, Right and Bottom uses the start slot. In a right-to-left layout
                // these swap sides.
                switch (icon.IconDock) {
                    case Dock.Top:
                        native.SetCompoundDrawablesRelative(null, insetDrawable, null, null);
                        break;
                    case Dock.Right:
                        native.SetCompoundDrawablesRelative(null, null, insetDrawable, null);
                        break;
                    case Dock.Bottom:
                        native.SetCompoundDrawablesRelative(null, null, null, insetDrawable);
                        break;
                    default:
                        native.SetCompoundDrawablesRelative(insetDrawable, null, null, null);
                        break;
                }
            }

            icon.SetVariable<string>(ICON_PATH_DIRTY, icon.Icon);
            icon.SetVariable<Size>(ICON_SIZE_DIRTY, icon.IconSize);
            icon.SetVariable<Dock>(ICON_DOCK_DIRTY, icon.IconDock);
        }

        /// <summary>
        /// Any of the three icon names reruns the whole Icon pass, whose stored-value check skips
        /// work when nothing differs.
        /// </summary>
        public static void IconPropertyChanged(string propertyName, IconExtendProperty icon, TextView native, Context context) {
            if (propertyName.IsNullOrEmpty())
                throw new System.ArgumentNullException(nameof(propertyName));

            if (icon == null || native == null || context == null) return;

            if (propertyName.EqualsAny(icon.ICON_PATH, icon.ICON_SIZE, icon.ICON_DOCK)) {
                Icon(icon, native, context);
            }
        }

        /// <summary>
        /// No original hint color is saved, so a Default color leaves whatever hint color the view
        /// has.
        /// </summary>
        public static void Placeholder(PlaceholderExtendProperty placeholder, TextView native) {
            if (placeholder == null || native == null) return;

            if (!placeholder.PlaceholderColor.Equals(Color.Default))
                native.SetHintTextColor(placeholder.PlaceholderColor.ToAndroid());
        }

        public static void PlaceholderPropertyChanged(string propertyName, PlaceholderExtendProperty placeholder, TextView native) {
            if (propertyName.IsNullOrEmpty())
                throw new System.ArgumentNullException(nameof(propertyName));

            if (placeholder == null || native == null) return;

            if (string.Equals(propertyName, placeholder.PLACEHOLDER_COLOR)) {
                Placeholder(placeholder, native);
            }
        }

        /// <summary>
        /// Attributes run before the family, and TextFontFamily reuses the current typeface style.
        /// Bold or italic from FontAttributes therefore carries into a newly chosen family.
        /// </summary>
        public static void Text(TextExtendProperty text, TextView native, Context context) {
            if (text == null || native == null || context == null) return;

            TextFontAttributes(text, native, context);
            TextFontFamily(text, native, context);
            TextFontSize(text, native, context);
            TextColor(text, native, context);
            TextAlignment(text, native, context);
        }

        static void TextAlignment(TextExtendProperty text, TextView native, Context context) {

            if (text.HasVariable(X_ALIGN_DIRTY) &&
                text.HasVariable(Y_ALIGN_DIRTY)) {

                // 같은경우 다시 작업하지 않는다.
                if (text.GetVariable<TextAlignment>(X_ALIGN_DIRTY) == text.XAlign &&
                    text.GetVariable<TextAlignment>(Y_ALIGN_DIRTY) == text.YAlign)
                    return;
            }

            var x = text.XAlign;
            var y = text.YAlign;

            // Starts with no flags. An alignment value matched by no case adds nothing for its
            // axis.
            GravityFlags result = 0;

            // Center on both axes yields the same flags the two switches would produce together.
            if (x == Xamarin.Forms.TextAlignment.Center &&
                y == Xamarin.Forms.TextAlignment.Center) {
                result = GravityFlags.CenterHorizontal | GravityFlags.CenterVertical;

            } else {

                switch (x) {
                    case Xamarin.Forms.TextAlignment.Center:
                        result = GravityFlags.CenterHorizontal;
                        break;
                    case Xamarin.Forms.TextAlignment.End:
                        // End and Start map to absolute Right and Left, which do not mirror in
                        // right-to-left layouts. For example, XAlign End with YAlign Start gives
                        // Right | Top.
                        result = GravityFlags.Right;
                        break;
                    case Xamarin.Forms.TextAlignment.Start:
                        result = GravityFlags.Left;
                        break;
                }

                switch (y) {
                    case Xamarin.Forms.TextAlignment.Center:
                        result |= GravityFlags.CenterVertical;
                        break;
                    case Xamarin.Forms.TextAlignment.End:
                        result |= GravityFlags.Bottom;
                        break;
                    case Xamarin.Forms.TextAlignment.Start:
                        result |= GravityFlags.Top;
                        break;
                }

            }

            native.Gravity = result;

            text.SetVariable<TextAlignment>(X_ALIGN_DIRTY, text.XAlign);
            text.SetVariable<TextAlignment>(Y_ALIGN_DIRTY, text.YAlign);
        }

        static void TextColor(TextExtendProperty text, TextView native, Context context) {

            // The native color list is captured only on the first call with a non-default color,
            // before this step changes it. While the color stays Default and nothing was captured,
            // the view is left alone.
            if (!text.HasVariable(DEFAULT_TEXT_COLOR)) {
                if (text.TextColor.Equals(Color.Default))
                    return;

                if (native.TextColors == null) {
                    // A null list would leave nothing to restore later, so this throws instead of
                    // storing null.
                    throw new System.Exception("ExtendRenderer.TextColor: Cannot cache 'null' for default native value");
                }

                text.SetVariable<ColorStateList>(DEFAULT_TEXT_COLOR, native.TextColors);
            }

            // 같은경우 다시 작업하지 않는다.
            if (text.HasVariable(TEXT_COLOR_DIRTY)) {
                if (text.GetVariable<Color>(TEXT_COLOR_DIRTY) == text.TextColor)
                    return;
            }

            // Going back to Default restores the captured ColorStateList, which keeps the view's
            // state-dependent colors, rather than a single color.
            if (text.TextColor == Color.Default) {
                native.SetTextColor(text.GetVariable<ColorStateList>(DEFAULT_TEXT_COLOR));
            } else {
                native.SetTextColor(text.TextColor.ToAndroid());
            }

            text.SetVariable<Color>(TEXT_COLOR_DIRTY, text.TextColor);
        }

        static void TextFontAttributes(TextExtendProperty text, TextView native, Context context) {
            // Runs on every call with no stored-value check. It keeps the current typeface and
            // applies the style converted from FontAttributes.
            native.SetTypeface(native.Typeface, text.FontAttributes.ToAndroid());
        }

        static void TextFontFamily(TextExtendProperty text, TextView native, Context context) {
            // As with color and size, nothing is done until a non-empty family appears for the
            // first time. After that, an empty family restores the default typeface.
            string family = text.FontFamily;

            if (text.HasVariable(FONT_FAMILY_DIRTY)) {
                // 같은경우 다시 작업하지 않는다.
                if (string.Equals(text.GetVariable<string>(FONT_FAMILY_DIRTY), family))
                    return;
            } else {
                if (family.IsNullOrEmpty())
                    return;
            }

            // NOTE: 메서드 중간에 nullfont를 설정하면 본래대로 돌아가는 문제가 있다.
            TypefaceStyle style = native.Typeface == null ? TypefaceStyle.Normal : native.Typeface.Style;

            if (family.IsNullOrEmpty()) {
                native.SetTypeface(Typeface.Default, style);
            } else {
                Typeface t = null;

                // Names ending in .ttf are loaded from the app's assets by that relative path; any
                // other name goes to Typeface.Create with the kept style.
                if (family.EndsWith(".ttf")) {
                    // let's assume it's a file in the assets folder
                    t = Typeface.CreateFromAsset(context.Assets, family);
                } else {
                    // Returns the closest existing typeface
                    //
                    // note that this will not crash even if the family does not exist
                    // system default is used instead.
                    t = Typeface.Create(family, style);
                }

                native.SetTypeface(t, style);
            }

            text.SetVariable<string>(FONT_FAMILY_DIRTY, family);
        }

        static void TextFontSize(TextExtendProperty text, TextView native, Context context) {
            // A FontSize of zero means unset. The native size is captured only on the first call
            // with a nonzero size and kept for restoring.
            var fontSize = text.FontSize;

            if (!text.HasVariable(DEFAULT_FONT_SIZE)) {
                // 크기가 0인면 nativ크기를 수정할 필요가 없다.
                if (fontSize == 0d) return;

                text.SetVariable<float>(DEFAULT_FONT_SIZE, native.TextSize);
                if(native.TextSize == 0f) {
                    throw new System.Exception("ExtendRenderer.TextFontSize: Cannot cache '0' for default native value");
                }
            }

            if (text.HasVariable(FONT_SIZE_DIRTY)) {
                // 같은경우 다시 작업하지 않는다.
                if (text.GetVariable<double>(FONT_SIZE_DIRTY) == fontSize)
                    return;
            }

            // The captured native.TextSize is in pixels, so it is restored with Px. A set size is
            // in dp, so FontSize 14 becomes 42 pixels at density 3.
            if (fontSize == 0d) {
                // 0일경우 초기크기로 돌림
                native.SetTextSize(ComplexUnitType.Px, text.GetVariable<float>(DEFAULT_FONT_SIZE));
            } else {
                native.SetTextSize(ComplexUnitType.Dip, (float)fontSize);
            }

            text.SetVariable<double>(FONT_SIZE_DIRTY, fontSize);
        }

        /// <summary>
        /// Each recognised name runs exactly one text step and returns. Names that match none are
        /// ignored.
        /// </summary>
        public static void TextPropertyChanged(string propertyName, TextExtendProperty text, TextView native, Context context) {
            if (propertyName.IsNullOrEmpty())
                throw new System.ArgumentNullException(nameof(propertyName));

            if (text == null || native == null || context == null) return;

            if (propertyName.Equals(text.FONT_ATTRIBUTES)) {
                TextFontAttributes(text, native, context);
                return;
            }

            if (propertyName.Equals(text.FONT_FAMILY)) {
                TextFontFamily(text, native, context);
                return;
            }

            if (propertyName.Equals(text.FONT_SIZE)) {
                TextFontSize(text, native, context);
                return;
            }

            if (propertyName.Equals(text.TEXT_COLOR)) {
                TextColor(text, native, context);
                return;
            }

            if (propertyName.Equals(text.X_ALIGN) ||
                propertyName.Equals(text.Y_ALIGN)) {
                TextAlignment(text, native, context);
                return;
            }
        }

        /// <summary>
        /// Any LayerDrawable background counts as a stack, including one the view had originally.
        /// That is why callers compare it with the saved DEFAULT_BACKGROUND.
        /// </summary>
        static LayerDrawable TryGetBoundLayers(View native) {
            if (native.Background != null && native.Background is LayerDrawable)
                return (LayerDrawable)native.Background;
            return null;
        }

        /// <summary>
        /// Puts the placeholder back into one layer. Nothing happens when the view has no stack or
        /// when the stack is the saved original, so the view's own drawable is never altered here.
        /// </summary>
        static void TryResetBoundLayer(BoundExtendProperty bound, View native, int layerId, Drawable emptyLayer) {
            var layers = TryGetBoundLayers(native);

            if (layers != null) {
                if (bound.HasVariable(DEFAULT_BACKGROUND)) {
                    // native 기본 백그라운드와 동일하면 리셋을 하지 않는다.
                    if (layers.Equals(bound.GetVariable<Drawable>(DEFAULT_BACKGROUND)))
                        return;
                }

                layers.SetDrawableByLayerId(layerId, emptyLayer);
            }
        }

        /// <summary>
        /// Drops the stack only when both layers hold their placeholders, putting back the saved
        /// background or null. A stack with either layer still in use stays.
        /// </summary>
        static void TryResetDefaultBackground(BoundExtendProperty bound, View native) {
            var layers = TryGetBoundLayers(native);

            if (layers != null) {
                var bgImageLayer = layers.FindDrawableByLayerId(BOUND_BG_IMAGE_LAYER_ID);
                var borderLayer = layers.FindDrawableByLayerId(BOUND_BORDER_LAYER_ID);

                if (bgImageLayer != null && bgImageLayer.Equals(BoundBGImageLayerEmpty) &&
                    borderLayer != null && borderLayer.Equals(BoundBorderLayerEmpty)) {

                    if (bound.HasVariable(DEFAULT_BACKGROUND)) {
                        native.Background = bound.GetVariable<Drawable>(DEFAULT_BACKGROUND);
                    } else {
                        native.Background = null;
                    }
                }
            }
        }

        /// <summary>
        /// With force, any LayerDrawable background is replaced by the saved background or null
        /// regardless of its layers. Without it, this defers to the two-argument check. A
        /// background that is not a LayerDrawable is never touched.
        /// </summary>
        public static void TryResetDefaultBackground(BoundExtendProperty bound, View native, bool force) {
            var layers = TryGetBoundLayers(native);

            if (layers != null) {
                if (force) {
                    if (bound.HasVariable(DEFAULT_BACKGROUND)) {
                        native.Background = bound.GetVariable<Drawable>(DEFAULT_BACKGROUND);
                    } else {
                        native.Background = null;
                    }
                } else {
                    TryResetDefaultBackground(bound, native);
                }
            }
        }



        /// <summary>
        /// Measures the label's text with a throwaway TextView paint at the label's font size and
        /// family. It then lays the label out at its own width and position, with a height for the
        /// number of lines the text would wrap into.
        /// </summary>
        public static void SizeToFit(this Xamarin.Forms.Label lbl) {
            // Null text becomes empty so GetTextBounds has a string and length to read.
            lbl.Text = lbl.Text ?? string.Empty;
            float density = CytenoActivity.GetContext().Resources.DisplayMetrics.Density;
            var textBounds = new Rect();
            var measureView = new TextView(CytenoActivity.GetContext());
            measureView.Paint.TextSize = (float)lbl.FontSize;
            measureView.Paint.SetTypeface(Typeface.Create(lbl.FontFamily, TypefaceStyle.Normal));
            measureView.Paint.GetTextBounds(lbl.Text, 0, lbl.Text.Length, textBounds);
            // The line count is the measured text width divided by the label width, rounded up;
            // for example, 250 over 100 gives 3 lines.
            double lines = System.Math.Ceiling(textBounds.Width() / lbl.Width);
            // Each line's height is the text bounds height plus LineHeight divided by density, and
            // it is multiplied by the line count.
            double height = ((double)(textBounds.Height() + measureView.LineHeight / density) * lines);
            var layoutBounds = lbl.Bounds;
            layoutBounds.Height = height;
            layoutBounds.Width = lbl.Width;
            layoutBounds.X = lbl.Bounds.X;
            layoutBounds.Y = lbl.Bounds.Y;
            lbl.Layout(layoutBounds);
            // MaxLines and word wrapping are set to match the computed line count.
            lbl.MaxLines = (int)lines;
            lbl.LineBreakMode = LineBreakMode.WordWrap;
        }

        /// <summary>
        /// Same measurement as the label version but for one line. The width becomes the measured
        /// text width and the height a single line, with no line limit or wrap mode set.
        /// </summary>
        public static void SizeToFit(this Xamarin.Forms.Button lbl) {
            lbl.Text = lbl.Text ?? string.Empty;
            float density = CytenoActivity.GetContext().Resources.DisplayMetrics.Density;
            var textBounds = new Rect();
            var measureView = new TextView(CytenoActivity.GetContext());
            measureView.Paint.TextSize = (float)lbl.FontSize;
            measureView.Paint.SetTypeface(Typeface.Create(lbl.FontFamily, TypefaceStyle.Normal));
            measureView.Paint.GetTextBounds(lbl.Text, 0, lbl.Text.Length, textBounds);
            int width = textBounds.Width();
            float height = (float)(textBounds.Height() + measureView.LineHeight / density);
            var layoutBounds = lbl.Bounds;
            layoutBounds.Height = height;
            layoutBounds.Width = width;
            layoutBounds.X = lbl.Bounds.X;
            layoutBounds.Y = lbl.Bounds.Y;
            lbl.Layout(layoutBounds);
        }
    }
}

using com.cyrodor.Access.TranslatorUtils;

namespace com.cyrodor.Access.CyroDor.UI.Pages.AdminInstaller.SensorConfiguration
{
    /// <summary>
    /// The text keys the sensor parameter pages name (used by BaseParamsPage). Each value is its
    /// key; Translator gives the key's text in the current language, and the key itself while the
    /// translation table holds no text for it.
    /// </summary>
    public static class text
    {
        public const string ft_common_yes = nameof(ft_common_yes);
        public const string ft_dialog_retry_button = nameof(ft_dialog_retry_button);

        public static class config_param
        {
            public const string ft_sensor_profile_params_load_error_msg = nameof(ft_sensor_profile_params_load_error_msg);
            public const string ft_config_sensor_sending_progress_msg = nameof(ft_config_sensor_sending_progress_msg);
            public const string ft_distance_hint = nameof(ft_distance_hint);
            public const string ft_distance_measure_fail_title = nameof(ft_distance_measure_fail_title);
        }
    }

    /// <summary>
    /// A text key's text in the current language (Translator.Translate).
    /// </summary>
    public static class TextKeyExtensions
    {
        public static string Translate(this string key)
        {
            return Translator.Translate(key);
        }
    }
}

using System;
using System.ComponentModel;
using System.Reflection;

namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// The anti-passback times (seconds) a wallet card may pick (used by the wallet card
    /// detail's picker, whose values are the setting's AntiPassBack value, kept between 0.5 and
    /// 30 seconds).
    /// </summary>
    public enum AntiPassbackMode
    {
        [Description("1")] One = 1,
        [Description("2")] Two = 2,
        [Description("5")] Five = 5,
        [Description("10")] Ten = 10,
        [Description("30")] Thirty = 30
    }
}

namespace com.cyrodor.Access.Models.ModelsExtension
{
    public static class EnumDescriptionExtension
    {
        /// <summary>
        /// The member's [Description] text, else its name.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? value.ToString();
        }
    }
}

using System;

namespace AccessControl
{
    /// <summary>
    /// Thrown when a reader answers no factory config and its Wi-Fi firmware is too old to hold the
    /// factory SSID settings.
    /// </summary>
    public class NotSupportSsidFactoryConfigException : Exception
    {
    }
}

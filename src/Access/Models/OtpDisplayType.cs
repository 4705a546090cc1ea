namespace com.cyrodor.Access.Models
{
    /// <summary>
    /// How a reader shows that an OTP PIN was asked for (ReaderService.requestOtpPin).
    /// </summary>
    public enum OtpDisplayType
    {
        power_up_led,
        power_up_and_switch_led
    }

    /// <summary>
    /// The access mode a reader is put in for an OTP PIN (ReaderService.requestOtpPin).
    /// </summary>
    public enum SensorMode
    {
        power_up_led,
        switch_led
    }
}

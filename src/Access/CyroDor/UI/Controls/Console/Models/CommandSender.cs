/*
 * Tags a console entry as from the user, the sensor, or failed.
 */
namespace com.cyrodor.Access.CyroDor.UI.Controls.Console.Models
{
    public enum CommandSender
    {
        User = 0,
        Sensor = 1,
        Failed = 2,
    }
}

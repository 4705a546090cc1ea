/*
 * One console line: its text and a sender tag that CLITemplateSelector uses to choose the line's
 * view.
 */
using System;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Console.Models
{
    public class CLICommand
    {
        public string Text { get; set; }
        public CommandSender Sender { get; set; }
    }

    public enum CommandSender
    {
        User,
        Sensor,
        Failed
    }
}

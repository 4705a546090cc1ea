/*
 * Picks the cell view for each console entry by who produced it: a user view for typed commands, a
 * result view for sensor output, and a failed view for errors. The three templates are built once
 * in the constructor and reused for every item.
 */
using com.cyrodor.Access.CyroDor.UI.Controls.Console.Models;
using System;
using Xamarin.Forms;

namespace com.cyrodor.Access.CyroDor.UI.Controls.Console.Helpers
{
    class CLITemplateSelector : DataTemplateSelector
    {
        DataTemplate commandDataTemplate;
        DataTemplate resultDataTemplate;
        DataTemplate failedDataTemplate;
        public CLITemplateSelector()
        {
            this.commandDataTemplate = new DataTemplate(typeof(Partials.CLIentryUserView));
            this.resultDataTemplate = new DataTemplate(typeof(Partials.CLIentryView));
            this.failedDataTemplate = new DataTemplate(typeof(Partials.CLIentryFailedView));
        }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var itemAsCommand = item as CLICommand;
            // Items that are not a CLICommand, null included, get no template.
            if (itemAsCommand == null)
                return null;
            return getTemplate(itemAsCommand);
        }
        private DataTemplate getTemplate(CLICommand command)
        {
            switch (command.Sender)
            {
                case CommandSender.User:
                    return this.commandDataTemplate;

                case CommandSender.Sensor:
                    return this.resultDataTemplate;

                case CommandSender.Failed:
                    return this.failedDataTemplate;

                // Sender values outside the three listed ones fall back to the result view, the
                // same as Sensor.
                default:
                    return this.resultDataTemplate;
            }
        }
    }
}

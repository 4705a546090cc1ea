/*
 * Turns an application event's title and message into display text, looking each candidate up as a
 * translation key through Translator.HasKey and using the raw text when no key matches.
 */
using com.cyrodor.Access.Models;
using com.cyrodor.Access.TranslatorUtils;
using com.cyrodor.Access.TranslatorUtils.Resources;
using System;
using Cyteno.Core.Extensions;

namespace com.cyrodor.Access.Applications.Events.UseCases
{
    public class EventService
    {        
        // Translate the message event
        private string TranslateMessageTitle(AppEvent newEvent)
        {
            // Fallback title for events with neither TitleCode nor Title; any type other than
            // ERROR or WARNING keeps INFO.
            string defaultValue = TranslationData.INFO;

            if (newEvent.Type == MessageType.ERROR)
            {
                defaultValue = TranslationData.ERROR;
            }
            else if (newEvent.Type == MessageType.WARNING)
            {
                defaultValue = TranslationData.WARNING;
            }

            // TitleCode takes precedence over Title; for example, a WARNING event with both empty
            // returns TranslationData.WARNING without a Translator lookup.
            string alertTitle = newEvent.TitleCode;
            if (alertTitle.IsNullOrEmpty())
            {
                if (newEvent.Title.IsNullOrEmpty())
                    alertTitle = defaultValue;
                else
                    alertTitle = Translator.HasKey(newEvent.Title)
                    ? Translator.Translate(newEvent.Title)
                    : newEvent.Title;
            }
            else
            {
                alertTitle = Translator.HasKey(alertTitle)
                    ? Translator.Translate(alertTitle)
                    : alertTitle;
            }            

            return alertTitle;
        }

        private string TranslateMessage(AppEvent newEvent)
        {
            string message = newEvent.Message;
            if (message.IsNullOrEmpty())
            {
                // An empty Message falls back to MessageCode, which is returned as it stands
                // without a Translator lookup.
                message = newEvent.MessageCode;
            }
            else
            {
                message = Translator.HasKey(message)
                    ? Translator.Translate(message)
                    : message;
            }
            return message;
        }
    }
}

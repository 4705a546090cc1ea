// Stand-in for Xam.Plugins.Messaging (the package is not served here): the phone call and the
// e-mail are handed to the platform as tel: and mailto: links through Xamarin.Forms.
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Plugin.Messaging
{
    public interface IEmailMessage
    {
        IList<string> Recipients { get; }

        IList<string> RecipientsCc { get; }

        IList<string> RecipientsBcc { get; }

        string Subject { get; }

        string Message { get; }
    }

    public interface IPhoneCallTask
    {
        bool CanMakePhoneCall { get; }

        void MakePhoneCall(string number, string name = null);
    }

    public interface IEmailTask
    {
        bool CanSendEmail { get; }

        void SendEmail(IEmailMessage email);
    }

    public interface IMessaging
    {
        IPhoneCallTask PhoneDialer { get; }

        IEmailTask EmailMessenger { get; }
    }

    public static class CrossMessaging
    {
        private static readonly Lazy<IMessaging> iCurrent = new Lazy<IMessaging>(() => new MessagingImplementation());

        public static IMessaging Current => iCurrent.Value;
    }

    public class EmailMessage : IEmailMessage
    {
        public IList<string> Recipients { get; } = new List<string>();

        public IList<string> RecipientsCc { get; } = new List<string>();

        public IList<string> RecipientsBcc { get; } = new List<string>();

        public string Subject { get; set; }

        public string Message { get; set; }
    }

    public class EmailMessageBuilder
    {
        private readonly EmailMessage iEmail = new EmailMessage();

        public EmailMessageBuilder To(string to)
        {
            if (!string.IsNullOrWhiteSpace(to))
                iEmail.Recipients.Add(to);
            return this;
        }

        public EmailMessageBuilder Cc(string cc)
        {
            if (!string.IsNullOrWhiteSpace(cc))
                iEmail.RecipientsCc.Add(cc);
            return this;
        }

        public EmailMessageBuilder Bcc(string bcc)
        {
            if (!string.IsNullOrWhiteSpace(bcc))
                iEmail.RecipientsBcc.Add(bcc);
            return this;
        }

        public EmailMessageBuilder Subject(string subject)
        {
            iEmail.Subject = subject;
            return this;
        }

        public EmailMessageBuilder Body(string body)
        {
            iEmail.Message = body;
            return this;
        }

        public IEmailMessage Build()
        {
            return iEmail;
        }
    }

    internal class MessagingImplementation : IMessaging, IPhoneCallTask, IEmailTask
    {
        public IPhoneCallTask PhoneDialer => this;

        public IEmailTask EmailMessenger => this;

        public bool CanMakePhoneCall => true;

        public bool CanSendEmail => true;

        public void MakePhoneCall(string number, string name = null)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            Device.OpenUri(new Uri("tel:" + Uri.EscapeDataString(number)));
        }

        public void SendEmail(IEmailMessage email)
        {
            if (email == null)
                throw new ArgumentNullException(nameof(email));
            var query = new List<string>();
            if (email.RecipientsCc.Count > 0)
                query.Add("cc=" + string.Join(",", email.RecipientsCc.Select(Uri.EscapeDataString)));
            if (email.RecipientsBcc.Count > 0)
                query.Add("bcc=" + string.Join(",", email.RecipientsBcc.Select(Uri.EscapeDataString)));
            if (!string.IsNullOrEmpty(email.Subject))
                query.Add("subject=" + Uri.EscapeDataString(email.Subject));
            if (!string.IsNullOrEmpty(email.Message))
                query.Add("body=" + Uri.EscapeDataString(email.Message));
            var uri = "mailto:" + string.Join(",", email.Recipients.Select(Uri.EscapeDataString))
                + (query.Count > 0 ? "?" + string.Join("&", query) : string.Empty);
            Device.OpenUri(new Uri(uri));
        }
    }
}

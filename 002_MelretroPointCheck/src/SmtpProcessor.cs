/*
 * Sends the alert and test e-mails through the configured SMTP server, with SSL and a login when
 * the configuration asks for them. A failed send leaves its reason in SendErrorMessage.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace Melretro.PointCheckCore
{
    public class SmtpProcessor
    {
        public enum NotificationStatus
        {
            Success = 0,
            Failed
        }

        /// <summary>
        /// The reason the last SendEmail failed; "" after a successful one.
        /// </summary>
        public static string SendErrorMessage = "";

        /// <summary>
        /// Sends one message to every non-empty recipient.
        /// </summary>
        public static NotificationStatus SendEmail(string subject, string body, string[] recipients, SmtpConfiguration configuration)
        {
            string error = Send(subject, body, recipients, configuration);
            SendErrorMessage = error;
            return error == "" ? NotificationStatus.Success : NotificationStatus.Failed;
        }

        /// <summary>
        /// Sends a test message to one recipient; false with the reason in error when it fails.
        /// </summary>
        public static bool PerformSmtpTest(string recipient, string subject, string body, SmtpConfiguration configuration, out string error)
        {
            error = Send(subject, body, new string[] { recipient }, configuration);
            return error == "";
        }

        private static string Send(string subject, string body, string[] recipients, SmtpConfiguration configuration)
        {
            try
            {
                using (MailMessage message = new MailMessage())
                using (SmtpClient client = new SmtpClient(configuration.Server, configuration.Port))
                {
                    message.From = new MailAddress(configuration.SenderAddress);
                    foreach (string recipient in recipients)
                    {
                        if (!string.IsNullOrEmpty(recipient))
                        {
                            message.To.Add(recipient);
                        }
                    }
                    message.Subject = subject;
                    message.Body = body;

                    client.EnableSsl = configuration.UseSsl;
                    if (configuration.Authentication == SmtpAuthProtocol.Login)
                    {
                        client.Credentials = new NetworkCredential(configuration.Username, configuration.Password);
                    }
                    client.Send(message);
                }
                return "";
            }
            catch (Exception ex)
            {
                return Helpers.GetCombinedExceptionText(ex);
            }
        }
    }
}

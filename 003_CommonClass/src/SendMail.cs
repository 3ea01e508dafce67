/*
 * Sends one plain-text, normal-priority message through SmtpClient, with a single To address and
 * optional single Bcc and Cc addresses.
 */
using System;
using System.Net.Mail;

namespace CommonClass
{
    public class SendMail
    {
        public static void SendMailMessage(String from, String to, String bcc, String cc, String subject, String body)
        {

            MailMessage message = new MailMessage();
            message.From = new MailAddress(from);
            message.To.Add(new MailAddress(to));

            // A null or empty bcc or cc skips that field. Any other value must be one valid
            // address, since MailAddress rejects a malformed one.
            if (bcc != null && bcc != string.Empty)
            {
                message.Bcc.Add(new MailAddress(bcc));
            }

            if (cc != null && cc != string.Empty)
            {
                message.CC.Add(new MailAddress(cc));
            }

            message.Subject = subject;
            message.Body = body;
            message.IsBodyHtml = false;
            message.Priority = MailPriority.Normal;

            // The parameterless SmtpClient takes its host and port from the application's mail
            // settings configuration.
            SmtpClient client = new SmtpClient();

            // Send the mail mesage
            client.Send(message);
        }
    }
}

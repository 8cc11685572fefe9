/*
 * Sends one Email through SendGrid, using the API key supplied on each call.
 */
using Resume.Core.Models.NonEntity;
using SendGrid;
using SendGrid.Helpers.Mail;
using System.Threading.Tasks;

namespace Resume.Core.Services
{
    public interface IEmailServiceCore
    {
        Task SendEmail(string apiKey, Email email);
    }

    public class EmailServiceCore : IEmailServiceCore
    {
        /// <summary>
        /// The SendGrid host the mail is sent to; null keeps SendGrid's own default.
        /// </summary>
        public string SendGridHost { get; set; }

        public async Task SendEmail(string apiKey, Email email)
        {
            // A new client is built on every call with the given key and the optional host.
            var client = new SendGridClient(apiKey, SendGridHost);

            // Every null field is replaced: addresses and subject by fixed defaults, and names and
            // bodies by empty text, so no null reaches MailHelper.
            var from = new EmailAddress(email.SenderEmail ?? "sender@mail.example", email.SenderName ?? "");
            var subject = email.Subject ?? "No Subject Provided";
            var to = new EmailAddress(email.ReciverEmail ?? "receiver@mail.example", email.ReciverName ?? "");
            var plainTextContent = email.ContentPlain ?? "";
            var htmlContent = email.ContentHtml ?? "";

            var msg = MailHelper.CreateSingleEmail(from, to, subject, plainTextContent, htmlContent);

            await client.SendEmailAsync(msg);
        }
    }
}

/*
 * Carries the sender, receiver, subject and content of one message. Only the plain-text body is
 * marked Required, and EmailServiceCore substitutes empty text if it is null.
 */
using System.ComponentModel.DataAnnotations;

namespace Resume.Core.Models.NonEntity
{
    public class Email
    {
        public int Id { get; set; }
        public string SenderName { get; set; }
        public string SenderEmail { get; set; }
        public string ReciverName { get; set; }
        public string ReciverEmail { get; set; }
        public string Subject { get; set; }

        [Required]
        public string ContentPlain { get; set; }

        public string ContentHtml { get; set; }
    }
}

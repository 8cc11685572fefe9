/*
 * Defines a contact segment whose Html returns HtmlFromSource unchanged, or null until it is set.
 */
namespace Resume.Core.Services.ContentServiceSegments
{
    public interface IContentContactDetails : IHtml
    {
    }


    public class ContentContactDetails : IContentContactDetails
    {
        public string HtmlFromSource { get; set; }
        public string Html()
        {
            return HtmlFromSource;
        }
    }
}

/*
 * Defines an expertise segment whose Html hands back HtmlFromSource unchanged, or null until it is
 * set.
 */
namespace Resume.Core.Services.ContentServiceSegments
{
    public interface IContentSectionExpertise : IHtml
    {
    }

    public class ContentSectionExpertise : IContentSectionExpertise
    {
        public string HtmlFromSource { get; set; }
        public string Html()
        {
            return HtmlFromSource;
        }
    }
}

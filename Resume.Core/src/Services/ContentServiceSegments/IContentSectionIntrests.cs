/*
 * Defines an interests segment whose Html returns the stored HtmlFromSource text, or null until it
 * is set.
 */
namespace Resume.Core.Services.ContentServiceSegments
{
    public interface IContentSectionIntrests : IHtml
    {
    }
    public class ContentSectionIntrests : IContentSectionIntrests
    {
        public string HtmlFromSource { get; set; }
        public string Html()
        {
            return HtmlFromSource;
        }
    }
}

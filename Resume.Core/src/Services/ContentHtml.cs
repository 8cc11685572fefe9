/*
 * Holds six HTML strings for the page sections and sidebar, each produced by applying the Html
 * extension to the matching IContent property.
 */
using Utilities.Extentions;

namespace Resume.Core.Services
{
    public class ContentHtml : IContentHtml
    {
        public string ContentSideBarProfileHtml { get; set; }

        public string ContentSectionEducationHtml { get; set; }

        public string ContentSectionExpertiseHtml { get; set; }

        public string ContentSectionIntrestsHtml { get; set; }

        public string ContentSectionIntroHtml { get; set; }

        public string ContentContactDetailsHtml { get; set; }

        /// <summary>
        /// Leaves every property null until set.
        /// </summary>
        public ContentHtml()
        {
        }

        /// <summary>
        /// Fills all six properties immediately from the given content.
        /// </summary>
        public ContentHtml(IContent content)
        {
            Init(content);
        }

        /// <summary>
        /// Reads each content property once; content itself must not be null, since every line
        /// dereferences it.
        /// </summary>
        private void Init(IContent content)
        {
            ContentContactDetailsHtml = content.ContentContactDetails.Html();
            ContentSectionEducationHtml = content.ContentSectionEducation.Html();
            ContentSectionExpertiseHtml = content.ContentSectionExpertise.Html();
            ContentSectionIntrestsHtml = content.ContentSectionIntrests.Html();
            ContentSectionIntroHtml = content.ContentSectionIntro.Html();
            ContentSideBarProfileHtml = content.ContentSideBarProfile.Html();
        }
    }
}

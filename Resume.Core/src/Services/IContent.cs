/*
 * Declares two views of the page content. IContent hands out the segment objects, while
 * IContentHtml exposes each segment's rendered HTML as a string, one property per segment in the
 * same order.
 */
using Resume.Core.Services.ContentServiceSegments;

namespace Resume.Core.Services
{
    public interface IContent
    {
        IContentSideBarProfile ContentSideBarProfile { get; }
        IContentSectionEducation ContentSectionEducation { get; }
        IContentSectionExpertise ContentSectionExpertise { get; }
        IContentSectionIntrests ContentSectionIntrests { get; }
        IContentSectionIntro ContentSectionIntro { get; }
        IContentContactDetails ContentContactDetails { get; }
    }


    public interface IContentHtml
    {
        string ContentSideBarProfileHtml { get; }
        string ContentSectionEducationHtml { get; }
        string ContentSectionExpertiseHtml { get; }
        string ContentSectionIntrestsHtml { get; }
        string ContentSectionIntroHtml { get; }
        string ContentContactDetailsHtml { get; }
    }
}

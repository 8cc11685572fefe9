/*
 * Gathers the six page segments into one object behind IContent. The constructor receives the
 * concrete segment classes and exposes them only through their interfaces, so whoever builds it
 * must supply each concrete type.
 */
using Resume.Core.Services.ContentServiceSegments;

namespace Resume.Core.Services
{
    public class Content : IContent
    {
        public Content(ContentSideBarProfile contentSideBarProfile,
                       ContentSectionEducation contentSectionEducation,
                       ContentSectionExpertise contentSectionExpertise,
                       ContentSectionIntrests contentSectionIntrests,
                       ContentSectionIntro contentSectionIntro,
                       ContentContactDetails contentContactDetails)
        {
            ContentSideBarProfile = contentSideBarProfile;
            ContentSectionEducation = contentSectionEducation;
            ContentSectionExpertise = contentSectionExpertise;
            ContentSectionIntrests = contentSectionIntrests;
            ContentSectionIntro = contentSectionIntro;
            ContentContactDetails = contentContactDetails;
        }

        /// <summary>
        /// These are get-only and set once in the constructor, so the same segment instances are
        /// returned for the object's lifetime. Their own settable properties can still change.
        /// </summary>
        public IContentSideBarProfile ContentSideBarProfile { get; }
        public IContentSectionEducation ContentSectionEducation { get; }
        public IContentSectionExpertise ContentSectionExpertise { get; }
        public IContentSectionIntrests ContentSectionIntrests { get; }
        public IContentSectionIntro ContentSectionIntro { get; }
        public IContentContactDetails ContentContactDetails { get; }
    }
}

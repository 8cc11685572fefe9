/*
 * Describes the sidebar profile segment. Its values are set through the constructor or the
 * properties, and Html renders them into one fixed markup block with a heading, about paragraphs,
 * a signature image and social links.
 */
namespace Resume.Core.Services.ContentServiceSegments
{
    public interface IContentSideBarProfile : IHtml
    {
        string MainContent01MyName { get; set; }
        string MainContent02JobPosition { get; set; }

        string MainContent03AboutTag01P01 { get; set; }
        string MainContent03AboutTag01P02 { get; set; }
        string MainContent03AboutTag01P03 { get; set; }
        string MainContent03AboutTag01P04 { get; set; }
        string MainContent03AboutTag01P05 { get; set; }

    }

    public class ContentSideBarProfile : IContentSideBarProfile
    {
        /// <summary>
        /// Leaves every value null, and Html then renders each as empty, since interpolating null
        /// gives an empty string.
        /// </summary>
        public ContentSideBarProfile()
        {

        }

        /// <summary>
        /// Arguments map in order. name and jobPosition fill the heading and subtitle, tag01p01 the
        /// bold lead and tag01p02 the text after it. tag01p03 to tag01p05 fill the following
        /// paragraphs, and imgSrcPluralSight the second social icon's image.
        /// </summary>
        public ContentSideBarProfile(string name, string jobPosition, string tag01p01, string tag01p02, string tag01p03, string tag01p04, string tag01p05, string imgSrcPluralSight)
        {
            Init( name,  jobPosition,  tag01p01,  tag01p02,  tag01p03,  tag01p04,  tag01p05,  imgSrcPluralSight);
        }

        void Init(string name, string jobPosition, string tag01p01, string tag01p02, string tag01p03, string tag01p04, string tag01p05, string imgSrcPluralSight)
        {
            MainContent01MyName = name;
            MainContent02JobPosition = jobPosition;

            MainContent03AboutTag01P01 = tag01p01;
            MainContent03AboutTag01P02 = tag01p02;
            MainContent03AboutTag01P03 = tag01p03;
            MainContent03AboutTag01P04 = tag01p04;
            MainContent03AboutTag01P05 = tag01p05;

            MainContent04ImgSrcPluralSight = imgSrcPluralSight;
        }

        public string MainContent01MyName { get; set; }
        public string MainContent02JobPosition { get; set; }

        public string MainContent03AboutTag01P01 { get; set; }
        public string MainContent03AboutTag01P02 { get; set; }
        public string MainContent03AboutTag01P03 { get; set; }
        public string MainContent03AboutTag01P04 { get; set; }
        public string MainContent03AboutTag01P05 { get; set; }

        /// <summary>
        /// Not part of IContentSideBarProfile, so callers holding only the interface cannot set or
        /// read it.
        /// </summary>
        public string MainContent04ImgSrcPluralSight { get; set; }

        public string Html()
        {
            // Values are inserted as they are, without HTML encoding, so any markup they contain
            // is rendered as markup.
            return $@"

<h1>{MainContent01MyName}</h1>
<span class='lead'>{MainContent02JobPosition}</span>

<div class='about-text'>
    <p>
        <strong>{MainContent03AboutTag01P01}</strong>  
        {MainContent03AboutTag01P02}
    </p>
    <p>
       {MainContent03AboutTag01P03}
    </p>

    <p>{MainContent03AboutTag01P04}</p>

    <p>{MainContent03AboutTag01P05}</p>

    <p><img src='~/images/Signature.png' alt='' class='img-responsive' /></p>
</div>


<ul class='social-icon'>
    <li><a href='https://github.com/sample-user' target='_blank'><i class='fa fa-github' aria-hidden='true'></i></a></li>
    <li><a href='https://app.pluralsight.com/profile/sample-user' target='_blank'><i aria-hidden='true'><img src='{MainContent04ImgSrcPluralSight}' width='15px' /></i></a></li>
</ul> 



";
        }
    }
}

/*
 * Common contract that lets each content segment render itself as an HTML string.
 */
namespace Resume.Core.Services.ContentServiceSegments
{
    public interface IHtml
    {
        string Html();
    }
}

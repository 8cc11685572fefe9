/*
 * Lists the client applications by number, starting at 1 so that zero matches no member.
 */
namespace Resume.Core
{
    public enum Client
    {
        Razor = 1,
        Blazor = 2,
        Droid = 3,
        Identity = 4
    }
}

/*
 * Holds the identity and API names, client ids and base addresses shared across the solution. A
 * static IsDevelopment switch picks between local and hosted addresses.
 */
namespace Resume.Core
{
    public static class IdentityVariables
    {
        /// <summary>
        /// This process-wide setting is read on every access to the address properties below. It
        /// starts true, so development addresses are returned until it is set to false.
        /// </summary>
        public static bool IsDevelopment { get; set; } = true;

        public static readonly string ApiDisplayName = "Resume Api";
        public static readonly string ApiName = "resumeapi";

        public static readonly string ClientRazorId = "resumeclientrazor";
        public static readonly string ClientRazorDisplayName = "Resume Client Razor";

        public static readonly string ClientBlazorId = "resumeclientblazor";
        public static readonly string ClientBlazorDisplayName = "Resume Client Blazor";

        public static readonly string ClientBlazorServerId = "resumeclientblazorserver";
        public static readonly string ClientBlazorServerDisplayName = "Resume Client Blazor Server";

        public static readonly string ClientDroidId = "resumeclientdroid";
        /// <summary>
        /// This one is a const, unlike its neighbours, so it can be used where a compile-time
        /// constant is required. The redirect URL below begins with this same scheme.
        /// </summary>
        public const string ClientDroidDataScheme = "com.calnodor.native";
        public static readonly string ClientDroidRedirectUrl = "com.calnodor.native://callback";


        /// <summary>
        /// Both branches return the same value, so IsDevelopment does not change the authority.
        /// </summary>
        public static string UrlAuthority
        {
            get
            {
                if (IsDevelopment)
                    return "https://identity.example";
                else
                    return "https://identity.example";
            }
        }

        /// <summary>
        /// In development this points the mobile client at a local server; otherwise it falls back
        /// to UrlAuthority. UrlApiBaseMobile follows the same pattern with UrlApiBase.
        /// </summary>
        public static string UrlAuthorityMobile
        {
            get
            {
                if (IsDevelopment)
                    return "http://localhost:5000";
                else
                    return UrlAuthority;
            }
        }

        public static string UrlApiBaseMobile
        {
            get
            {
                if (IsDevelopment)
                    return "http://localhost:65094";
                else
                    return UrlApiBase;
            }
        }

        public static string UrlApiBase
        {
            get
            {
                if (IsDevelopment)
                    return "https://api.example";
                else
                    return "https://api.example";
            }
        }
    }
}

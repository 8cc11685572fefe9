using IdentityModel.Client;
using System;

namespace Resume.Droid.Models.Entity
{
    /// <summary>
    /// Token model, for IdentityServer technology
    /// </summary>
    public class Token
    {
        /// <summary>
        /// Database Key
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Access token is a bearer token and your client app should never need to know what it contains.
        /// </summary>
        public string AccessToken { get; set; }
        /// <summary>
        /// Identity Token - OpenID Connect workflows additionally return an identity token (JWT). You should never need to read the contents of the identity token on the client, this is the job of the identity server as well as the target API.
        /// </summary>
        public string IdentityToken { get; set; }
        /// <summary>
        /// Some workflows (including authorization code, hybrid, and resource owner password) additionally return a refresh token. Refresh tokens allow retrieving new access tokens - they essentially allow your application to stay logged in even after the access token expires.
        /// </summary>
        public string RefreshToken { get; set; }
        /// <summary>
        /// Gets the raw response.
        /// </summary>
        public string Raw { get; set; }

        /// <summary>
        /// Token expiry
        /// </summary>
        public int ExpiresIn { get; set; }

        /// <summary>
        /// The data time the token was received
        /// </summary>
        public DateTime TimeObtained { get; set; }

        /// <summary>
        /// Private contructor
        /// </summary>
        private Token()
        {
            
        }

        /// <summary>
        /// Token constructor
        /// </summary>
        /// <param name="tokenResponse">The token response from the oidc client</param>
        public Token(TokenResponse tokenResponse)
        {
            // tokenResponse must not be null, because Init reads its members directly.
            Init(tokenResponse);
        }


        /// <summary>
        /// Assigns the class properties from the token response
        /// </summary>
        /// <param name="tokenResponse">The token response from the oidc client.</param>
        private  void Init(TokenResponse tokenResponse)
        {
            // Each field is copied as the response reports it. Tokens the flow did not return are
            // stored as the response has them.
            AccessToken = tokenResponse.AccessToken;
            IdentityToken = tokenResponse.IdentityToken;
            RefreshToken = tokenResponse.RefreshToken;
            Raw = tokenResponse.Raw;
            // As with the OAuth expires_in field, this is a number of seconds from issue.
            ExpiresIn = tokenResponse.ExpiresIn;
            // This reads the device's local clock when the object is built, not when the server
            // issued the token. Obtained at 10:00 with ExpiresIn 3600, it counts as expired after
            // 11:00, slightly later than the server's own expiry.
            TimeObtained = DateTime.Now;
        }
    }
}

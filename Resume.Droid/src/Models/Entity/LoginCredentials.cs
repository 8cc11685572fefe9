namespace Resume.Droid.Models.Entity
{
    /// <summary>
    /// Login credentials model, 
    /// </summary>
    public class LoginCredentials
    {
        /// <summary>
        /// Database Key
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// The users email credentials
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// The users password credentials
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Private contructor
        /// </summary>
        private LoginCredentials()
        {
            //Required to ensure no direct assigning
        }

        /// <summary>
        /// Initializes with the users login credentials
        /// </summary>
        /// <param name="email"></param>
        /// <param name="password"></param>
        public LoginCredentials(string email, string password)
        {
            // Both values are set only through Init. The parameterless constructor leaves them
            // null.
            Init(email,password);
        }

        /// <summary>
        /// Assigns the class properties
        /// </summary>
        /// <param name="email">The users email credentials</param>
        /// <param name="password">The users password credentials</param>
        private void Init(string email, string password)
        {
            // Stored exactly as given, with no checks, so null or empty values are accepted.
            Email = email;
            Password = password;
        }

    }
}

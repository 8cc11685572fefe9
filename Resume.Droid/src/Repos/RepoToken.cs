using Microsoft.EntityFrameworkCore;
using Resume.Droid.Data;
using Resume.Droid.Models.Entity;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Resume.Droid.Repos
{
    /// <summary>
    /// Represents the public repository for the token database table.
    /// </summary>
    public class RepoToken
    {
        private readonly ApplicationDbContext db;

        /// <summary>
        /// Default constructor which accessps from the public db context.
        /// </summary>
        /// <param name="db">The public db context required for repository</param>
        public RepoToken(ApplicationDbContext db)
        {
            this.db = db;
        }

        /// <summary>
        /// Asynchronously retrieves the token.
        /// </summary>
        /// <returns></returns>
        public async Task<Token> GetFirstOrDefaultAsync()
        {
            //Gets first variable of db.
            return await db.Token.FirstOrDefaultAsync();
        }
        /// <summary>
        /// Gets the first entry within the token table.
        /// </summary>
        /// <returns></returns>
        public Token GetFirstOrDefault()
        {
            //Gets first variable of db and return
            return db.Token.FirstOrDefault();
        }

        /// <summary>
        /// Either adds a token into the database or updates existing entry. Asynchronously.
        /// </summary>
        /// <param name="token">The token object</param>
        /// <param name="saveChanges">If you wish to save to db</param>
        /// <param name="hasChangesFromBefore">If you have changes not save from before</param>
        /// <returns></returns>
        public async Task<(bool success, bool hasChanges)> AddOrUpdateAsync(
            Token token,
            bool saveChanges = true,
            bool hasChangesFromBefore = false)
        {
            try
            {
                bool hasChanges = false;
                //Standard Linq to find first occurrence
                var result = await GetFirstOrDefaultAsync();
                //Null meaning nothing was found
                if (result == null)
                {
                    db.Token.Add(token);
                    hasChanges = true;
                }
                //We have already found an entry
                else
                {
                    result.AccessToken = token.AccessToken;
                    result.ExpiresIn = token.ExpiresIn;
                    result.IdentityToken = token.IdentityToken;
                    result.Raw = token.Raw;
                    result.RefreshToken = token.RefreshToken;
                    result.TimeObtained = DateTime.Now;

                    db.Token.Update(result);
                    hasChanges = true;
                }

                //If they have entry from outside of this this object.
                //Or we want to update then update the database to store.
                if (hasChangesFromBefore || (saveChanges && hasChanges))
                {
                    await db.SaveChangesAsync();
                    hasChanges = false;
                    hasChangesFromBefore = false;
                }
                //If we have complicated changes. Allows multiple changes before saving.
                //meaning we dont have to orchestrate this.
                if (hasChangesFromBefore)
                {
                    hasChanges = true;
                }

                return (true, hasChanges);
            }
            catch (Exception)
            {
                //leave
            }

            return (false, hasChangesFromBefore);
        }
    }
}

using Microsoft.EntityFrameworkCore;
using Resume.Droid.Data;
using Resume.Droid.Models.Entity;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Resume.Droid.Repos
{
    /// <summary>
    /// Represents the public repository for the login credentials database table.
    /// </summary>
    public class RepoLoginCredentials
    {
        private readonly ApplicationDbContext db;

        /// <summary>
        /// Default constructor which accessps from the public db context.
        /// </summary>
        /// <param name="db">The public db context required for repository</param>
        public RepoLoginCredentials(ApplicationDbContext db)
        {
            this.db = db;
        }

        /// <summary>
        /// Asynchronously retrieves the login credentials within the database.
        /// </summary>
        /// <returns></returns>
        public async Task<LoginCredentials> GetFirstOrDefaultAsync()
        {
            //Gets first variable of db.
            return await db.LoginCredentials.FirstOrDefaultAsync();
        }

        /// <summary>
        /// Either adds login credentials into the database or updates existing entry
        /// </summary>
        /// <param name="loginCredentials">The login credentials object</param>
        /// <param name="saveChanges">If you wish to save to db</param>
        /// <param name="hasChangesFromBefore">If you have changes not save from before</param>
        /// <returns></returns>
        public async Task<(bool success, bool hasChanges)> AddOrUpdateAsync(
            LoginCredentials loginCredentials,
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
                    db.LoginCredentials.Add(loginCredentials);
                    hasChanges = true;
                }
                //We have already found an entry
                else if (
                        //Does the provided models values are different to the db entry value.
                        result.Email != loginCredentials.Email ||
                        result.Password != loginCredentials.Password
                    )
                {
                    result.Email = loginCredentials.Email;
                    result.Password = loginCredentials.Password;
                    db.LoginCredentials.Update(result);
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

        /// <summary>
        /// Gets the first entry within the login credentials table.
        /// </summary>
        /// <returns></returns>
        public LoginCredentials GetFirstOrDefault()
        {
            //Gets first variable of db and return
            return db.LoginCredentials.FirstOrDefault();
        }
    }
}

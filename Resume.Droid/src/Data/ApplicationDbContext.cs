using Microsoft.EntityFrameworkCore;
using Resume.Droid.Models.Entity;
using System;
using System.IO;

namespace Resume.Droid.Data
{
    /// <summary>
    /// The database context for the application.
    /// </summary>
    public class ApplicationDbContext : DbContext
    {
        /// <summary>
        /// The login credentials table
        /// </summary>
        public DbSet<LoginCredentials> LoginCredentials { get; set; }
        /// <summary>
        /// The token table
        /// </summary>
        public DbSet<Token> Token { get; set; }
        /// <summary>
        /// The constructor for the database context. ensures database is created.
        /// This is done on the main thread, because this runs only once on startup. 
        /// This is suited for its purpose do not use thread._run as it will discard the result.
        /// </summary>
        public ApplicationDbContext()
        {
            //Thread created in task construct -> RunSync invoke -> EnsureCreated -> CreateIfNoTables
            //-> DatabaseCreator.CreateTables -> RelationalDatabaseCreator.Create -> CreateTableAsync ->
            //ExecuteStepAsync -> await step.Invoke(Dependencies.WriteConnection)
            //this occurring on a different thread.
            //Ensure database is created on startup.
            //Do not use tasks as it will run and discard its results
            Database.EnsureCreated();

        }
        /// <summary>
        /// On database configuration determined the database building storing etc.
        /// </summary>
        /// <param name="optionsBuilder"></param>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            //The following database is an encapsulated sqlite database.
            //Theres not much much getting around this, the database will not function without
            //being encapsulated and a netstandard library do not provide save directories.

            //The database is stored within the personal folder of the application.
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            //Driving for .db file name
            string path = Path.Combine(folder, "resume.db");
            //Use sqlite database
            optionsBuilder.UseSqlite("Filename=" + path);
        }
    }
}

/*
 * Entity Framework context exposing the five tables the repositories query. Its connection string
 * is looked up under the name DatabaseEntities3 in the configuration file.
 */
namespace Semester_Project.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class DatabaseEntities3 : DbContext
    {
        public DatabaseEntities3()
            : base("name=DatabaseEntities3")
        {
        }
    
        /// <summary>
        /// Throwing here stops code-first model building, because the model comes from a
        /// database-first mapping.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<NewsFeed> NewsFeeds { get; set; }
        public DbSet<Person> People { get; set; }
        public DbSet<Project> Projects { get; set; }
        public DbSet<Research> Researches { get; set; }
        public DbSet<Admin> Admins { get; set; }
    }
}

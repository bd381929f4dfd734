/*
 * Project entity with validation limits and a link to people, plus the repository behind IProject.
 * Each repository call opens its own context. Adds and deletes save immediately. updateProject
 * reloads the row by Id and copies the posted values onto it.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace Semester_Project.Models
{
    [MetadataType(typeof(Project))]
    public partial class Project
    {
        /// <summary>
        /// People starts empty, so it is never null on a newly built Project.
        /// </summary>
        public Project()
        {
            People = new HashSet<Person>();
        }
    
        public int Id { get; set; }
        /// <summary>
        /// Title must be 3 to 100 characters, Summery 3 to 150 and Details 3 to 500; all three are
        /// required.
        /// </summary>
        [Required(ErrorMessage = "Title is not entered")]
        [StringLength(100)]
        [MinLength(3)]
        public string Title { get; set; }

        [Required(ErrorMessage = "Summery is not entered")]
        [MinLength(3)]
        [StringLength(150)]
        public string Summery { get; set; }

        [Required(ErrorMessage = "Details are not entered")]
        [MinLength(3)]
        [StringLength(500)]
        public string Details { get; set; }
        public virtual ICollection<Person> People { get; set; }
    }
    public partial class ProjectRepository : IProject
    {
        /// <summary>
        /// Same effect as addProject.
        /// </summary>
        public void insertProject(Project p)
        {
            addProject(p);
        }
        public List<Project> searchProject(string title)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            List<Project> l = db.Projects.Where(q => q.Title.Contains(title)).ToList();
            return l;
        }

        public Project searchProject(int id)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            Project p = db.Projects.Find(id);
            return p;
        }

        public void deleteProject(int id)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            // Unknown Ids are skipped, so a second delete of the same Id does nothing.
            Project p = db.Projects.Find(id);
            if (p != null)
            {
                db.Projects.Remove(p);
                db.SaveChanges();
            }
        }

        public void addProject(Project p)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            db.Projects.Add(p);
            db.SaveChanges();
        }

        public List<Project> getallProjects()
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            List<Project> l = db.Projects.ToList();
            return l;
        }

        public void updateProject(Project p)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            // Find returns null for an unknown Id, and the following lines then throw
            // NullReferenceException.
            Project p1 = db.Projects.Find(p.Id);
            p1.Id = p.Id;
            // Replaces the linked people with the posted set, which is empty unless the form bound
            // it.
            p1.People = p.People;
            p1.Summery = p.Summery;
            p1.Title = p.Title;
            p1.Details = p.Details;
            db.SaveChanges();
        }
    }
}

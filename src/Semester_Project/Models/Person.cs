/*
 * Person entity with validation rules and many-to-many links to projects and research, plus the
 * repository behind IPerson. Controllers bind posted forms to Person, and the data annotations
 * decide ModelState.IsValid before the repository is called. Each repository method uses a fresh
 * context. Update and delete look the row up by Id and do nothing when it is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace Semester_Project.Models
{
    [MetadataType(typeof(Person))]
    public partial class Person
    {
        /// <summary>
        /// Starting with empty sets means Projects and Researches are never null on a newly built
        /// Person.
        /// </summary>
        public Person()
        {
            this.Projects = new HashSet<Project>();
            this.Researches = new HashSet<Research>();
        }

        public int Id { get; set; }

        /// <summary>
        /// Name, JobTitle, Study and Email must each be 3 to 50 characters.
        /// </summary>
        [Required(ErrorMessage = "Name is not entered")]
        [StringLength(50)]
        [MinLength(3)]
        public string Name { get; set; }
        [Required(ErrorMessage = "Name is not entered")]
        [MinLength(3)]
        [StringLength(50)]

        public string JobTitle { get; set; }
        [Required(ErrorMessage = "Name is not entered")]
        [StringLength(50)]
        [MinLength(3)]
        public string Study { get; set; }
        /// <summary>
        /// Required on a nullable int turns an empty field into a validation error; values above
        /// 2147483647, such as 5551234567, don't fit in an int and fail binding.
        /// </summary>
        [Required(ErrorMessage = "Phoneno is not entered")]
        public Nullable<int> PhoneNo { get; set; }
        [Required(ErrorMessage = "EmailAddress is not entered")]
        [EmailAddress(ErrorMessage = "Invalid Email")]
        [StringLength(50)]
        [MinLength(3)]
        public string Email { get; set; }
    
        public virtual ICollection<Project> Projects { get; set; }
        public virtual ICollection<Research> Researches { get; set; }
    }

    public partial class PersonRepository : IPerson
    {
        public List<Person> searchPerson(string name) {

            DatabaseEntities3 db = new DatabaseEntities3();
            // Substring match on Name: 'an' returns every person whose name contains it.
            List<Person> l = db.People.Where(q => q.Name.Contains(name)).ToList();
            return l;
        }

        public Person searchPerson(int id)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            Person p= db.People.Find(id);
            db.SaveChanges();
            return p;
        }

        public void deletePerson(int id)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            Person p = db.People.Find(id);
            if (p != null)
            {
                db.People.Remove(p);
                db.SaveChanges();
            }
        }

        public void addPerson(Person p)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            db.People.Add(p);
            db.SaveChanges();
        }

        public List<Person> getallPeople()
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            List<Person> l = db.People.ToList();
            return l;
        }
        
        public void updatePerson(Person p)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            // Loads the stored row so this context tracks the changes; the posted object itself is
            // never attached.
            Person p1 = db.People.FirstOrDefault(q => q.Id == p.Id);
            if(p1!=null)
            {
                p1.JobTitle = p.JobTitle;
                p1.Name = p.Name;
                p1.PhoneNo = p.PhoneNo;
                p1.Email = p.Email;
                // Both collections are replaced by the posted object's sets, which are the
                // constructor's empty sets unless the form bound them.
                p1.Projects = p.Projects;
                p1.Researches = p.Researches;
                p1.Study = p.Study;
                db.SaveChanges();
            }
        }
        
    }
}

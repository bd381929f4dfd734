/*
 * Research entry entity, whose Paper holds the virtual path of the uploaded file, plus the
 * repository behind IResearch. Every method opens a new context. Deletes ignore unknown Ids, while
 * updateResearch expects the Id to exist.
 */
using System.Collections.Generic;
using System.Linq;

namespace Semester_Project.Models
{
    public partial class Research
    {
        /// <summary>
        /// People starts empty, so it is never null on a newly built Research.
        /// </summary>
        public Research()
        {
            People = new HashSet<Person>();
        }
        public int Id { get; set; }
        public string Title { get; set; }
        public string Summery { get; set; }
        public string Details { get; set; }
        /// <summary>
        /// Virtual path such as ~/Files/&lt;guid&gt;.pdf, set by the admin upload action.
        /// </summary>
        public string Paper { get; set; }

       
        public virtual ICollection<Person> People { get; set; }
    }

    public partial class ResearchRepository : IResearch
    {
        public List<Research> searchResearch(string title)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            // Substring match on Title; every entry whose title contains the text is returned.
            List<Research> l = db.Researches.Where(q => q.Title.Contains(title)).ToList();
            return l;
        }

        public Research searchResearch(int id)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            Research r = db.Researches.Find(id);
            return r;
        }

        public void deleteResearch(int id)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            Research r = db.Researches.Find(id);
            if (r != null)
            {
                db.Researches.Remove(r);
                db.SaveChanges();
            }
        }

        public void addResearch(Research r)
        {

            DatabaseEntities3 db = new DatabaseEntities3();
            db.Researches.Add(r);
            db.SaveChanges();
        }

        public List<Research> getallResearch()
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            List<Research> l = db.Researches.ToList();
            return l;
        }


        public void updateResearch(Research r)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            // An unknown Id makes Find return null, and the assignments below then throw.
            Research r1 = db.Researches.Find(r.Id);
            r1.Id = r.Id;
            r1.People = r.People;
            r1.Summery = r.Summery;
            r1.Title = r.Title;
            r1.Details = r.Details;
            // Paper is overwritten with the posted value, so the update form must send the
            // existing path back to keep the file link.
            r1.Paper = r.Paper;
            db.SaveChanges();
        }


    }
}

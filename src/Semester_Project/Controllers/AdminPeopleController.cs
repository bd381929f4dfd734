/*
 * Admin pages for listing, adding, editing and deleting people, open only to authenticated users.
 * Each action delegates to the injected IPerson repository. Add and Update store the posted Person
 * only when validation passes. Every write ends with a redirect rather than rendering a view.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Semester_Project.Models;



namespace Semester_Project.Controllers
{
    [Authorize]
    public class AdminPeopleController : Controller
    {
        private IPerson p;

        public AdminPeopleController(IPerson ip) {
            p = ip;
        }


        public ActionResult APeople()
        {
            List<Person> list= p.getallPeople();
            return View(list);
        }
        public ActionResult AddPeople()
        {                           
            return View();
        }
        [HttpPost]
        public ActionResult Add(Person pi)
        {

            if (ModelState.IsValid)
            {
            p.addPerson(pi);
            }
            return Redirect("~/AdminPeople/AddPeople");
        }
        /// <summary>
        /// id1 is bound from a request value named id1; when no row matches, the view receives a
        /// null model.
        /// </summary>
        public ActionResult UpdatePerson(int id1)
        {
            Person existperson = p.searchPerson(id1);
            return View(existperson);
        }
        [HttpPost]
        public ActionResult Update (Person p2)
        {
            if (ModelState.IsValid)
            {
            p.updatePerson(p2);
            }
            return Redirect("~/AdminPeople/APeople");
        }

        /// <summary>
        /// Runs on a plain GET, so a link to /AdminPeople/Delete?id1=5 removes person 5; an unknown
        /// id does nothing.
        /// </summary>
        public ActionResult Delete(int id1)
        {
            p.deletePerson(id1);
            return Redirect("~/AdminPeople/APeople");
        }

    }
}

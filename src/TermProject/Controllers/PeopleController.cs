/*
 * Public people page: the injected IPerson repository supplies every person, and the list goes to
 * the People view.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Semester_Project.Models;

namespace TermProject.Controllers
{
    public class PeopleController : Controller
    {
        private IPerson p;
        public PeopleController(IPerson pa)
        {
            p = pa;
        }
        public ActionResult People()
        {
            List<Person> people = p.getallPeople();
            return View(people);
        }
    }
}

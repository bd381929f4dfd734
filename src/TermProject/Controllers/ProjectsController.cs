/*
 * Public projects page: lists every project from the injected IProject repository and passes the
 * list to the Projects view without a sign-in check.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Semester_Project.Models;

namespace TermProject.Controllers
{
    public class ProjectsController : Controller
    {
        private IProject p;
        public ProjectsController(IProject a)
        {
            p = a;
        }
        public ActionResult Projects()
        {
            List<Project> list = p.getallProjects();
            return View(list);
        }
    }
}

/*
 * Admin pages for listing, adding, editing and deleting projects, open only to authenticated
 * users. Every action goes through the injected IProject repository. Add and Update write only
 * when the posted Project passes validation, and both redirect to the project list whether or not
 * anything was saved.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Semester_Project.Models;

namespace Semester_Project.Controllers
{
    [Authorize]
    public class AdminProjectController : Controller
    {
        private IProject pi;

        public AdminProjectController(IProject p) {
            pi = p;
        }


        public ActionResult AProject()
        {
            List<Project> list = pi.getallProjects();
            return View(list);
        }
        public ActionResult AddProject()
        {                           
            return View();
        }
        [HttpPost]
        public ActionResult Add(Project p1)
        {

            if (ModelState.IsValid)
            {
            pi.addProject(p1);
            }
            return Redirect("~/AdminProject/AProject");
        }
        /// <summary>
        /// id1 comes from a request value with that exact name; no match gives the view a null
        /// model.
        /// </summary>
        public ActionResult UpdateProject(int id1)
        {
            Project existproject = pi.searchProject(id1);
            return View(existproject);
        }
        [HttpPost]
        public ActionResult Update (Project p2)
        {
            if (ModelState.IsValid)
            {
            pi.updateProject(p2);
            }
            return Redirect("~/AdminProject/AProject");
        }

        /// <summary>
        /// Reachable by a plain GET link such as /AdminProject/Delete?id1=3; deleting an id with no
        /// row does nothing.
        /// </summary>
        public ActionResult Delete(int id1)
        {
            pi.deleteProject(id1);
            return Redirect("~/AdminProject/AProject");
        }
    }
}

/*
 * Public research page that passes all research entries from the injected IResearch repository to
 * the Research view.
 */
using System.Web;
using System.Web.Mvc;
using Semester_Project.Models;

namespace TermProject.Controllers
{
    public class ResearchController : Controller
    {
        private IResearch ir;
        public ResearchController(IResearch r) {
            ir = r;
        }

        public ActionResult Research()
        {
            return View(ir.getallResearch());
        }
    }
}

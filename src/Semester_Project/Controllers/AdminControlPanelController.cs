/*
 * Serves the admin control panel page, which only signed-in users reach because of the class-level
 * Authorize attribute.
 */
using System.Web;
using System.Web.Mvc;

namespace Semester_Project.Controllers
{
    [Authorize]
    public class AdminControlPanelController : Controller
    {
        //
        // GET: /AdminControlPanel/

        public ActionResult Panel()
        {
            return View();
        }

    }
}

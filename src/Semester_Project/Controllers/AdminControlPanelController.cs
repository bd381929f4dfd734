using System.Web;
using System.Web.Mvc;

namespace Semester_Project.Controllers
{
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

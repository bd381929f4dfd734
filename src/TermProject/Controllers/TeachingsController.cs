/*
 * Renders the public teachings page; it loads no data and passes no model.
 */
using System.Web;
using System.Web.Mvc;

namespace TermProject.Controllers
{
    public class TeachingsController : Controller
    {
        //
        // GET: /Teachings/

        public ActionResult Teachings()
        {
            return View();
        }

    }
}

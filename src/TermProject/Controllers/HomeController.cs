/*
 * Renders the public home page with no model and no data access.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace TermProject.Controllers
{
    public class HomeController : Controller
    {

        
        public ActionResult Index()
        {
            return View();
        }
    }
}

/*
 * Handles admin login and admin account creation. Validate compares the posted user and password
 * fields with fixed strings and, on a match, issues a forms-authentication cookie and sends the
 * user to the control panel. Signup and Sign need that cookie and store a new admin through the
 * injected IAdmin repository. checkUser answers whether a username is already taken.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Semester_Project.Models;

namespace Semester_Project.Controllers
{
    public class AdminController : Controller
    {
        private IAdmin ia;
        public AdminController(IAdmin a)
        {
            ia = a;
        }


        public ActionResult Home()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Validate()
        {
            string username = Request["user"];
            string password= Request["password"];
            if(username == "ADMIN_USERNAME_PLACEHOLDER" && password=="ADMIN_PASSWORD_PLACEHOLDER")
            {
                // Passing false makes the cookie last only for the browser session.
                FormsAuthentication.SetAuthCookie(username, false);
                return Redirect("~/AdminControlPanel/Panel");
            }
            return Redirect("~/Admin/Home");

        }
        [Authorize]
        public ActionResult Signup()
        {
            return View();
        }
        [Authorize]
        public ActionResult Sign(Admin a) {
            if (!ModelState.IsValid)
            {
                return Redirect("~/Admin/Signup");
            }
            ia.addAdmin(a);
            return Redirect("~/AdminControlPanel/Panel");
        }

        [HttpGet]
        public JsonResult checkUser()
        {
            String Username = Request["Username"];
            bool check = ia.searchUsername(Username);
             
            // AllowGet is required; MVC otherwise refuses to return JSON to a GET request.
            return Json(check, JsonRequestBehavior.AllowGet);
        }
  
    }
}

/*
 * Admin pages for research entries, open only to authenticated users, with an uploaded paper file
 * attached on creation. Add takes the first uploaded file and accepts only .pdf, .doc or .docx. It
 * saves the file under ~/Files with a GUID name and stores that virtual path in Paper before
 * handing the entry to IResearch. Update passes the posted entry straight to the repository.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Semester_Project.Models;

namespace Semester_Project.Controllers
{
    [Authorize]
    public class AdminResearchController : Controller
    {
        private IResearch ir;

        public AdminResearchController(IResearch r) {
            ir = r;
        }


        public ActionResult AResearch()
        {
            List<Research> list = ir.getallResearch();
            return View(list);
        }
        public ActionResult AddResearch()
        {                           
            return View();
        }
        [HttpPost]
        public ActionResult Add(Research r)
        {
            // The form must post at least one file; index 0 is the one used.
            HttpPostedFileBase file = Request.Files[0];

            // Lowercased so case doesn't matter: report.PDF gives .pdf and is accepted.
            string extension = Path.GetExtension(file.FileName).ToLowerInvariant();
            if (!new[] { ".pdf", ".doc", ".docx" }.Contains(extension))
            {
                return Redirect("~/AdminResearch/AddResearch");
            }
            // A new GUID per upload keeps stored names distinct, e.g. ~/Files/<guid>.docx; the
            // client's file name is not kept.
            string path = "~/Files/" + Guid.NewGuid() + extension;

            r.Paper = path;
            file.SaveAs(Server.MapPath(path));
            if (ModelState.IsValid)
            {
            ir.addResearch(r);
            }
            return Redirect("~/AdminResearch/AddResearch");
        }
        public ActionResult UpdateResearch(int id1)
        {
            Research existresearch = ir.searchResearch(id1);
            return View(existresearch);
        }
        [HttpPost]
        public ActionResult Update (Research r2)
        {
            ir.updateResearch(r2);
            return Redirect("~/AdminResearch/AResearch");
        }

        public ActionResult Delete(int id1)
        {
            ir.deleteResearch(id1);
            return Redirect("~/AdminResearch/AResearch");
        }
    }
}

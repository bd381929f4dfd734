/*
 * Drives the admin side of the running site over HTTP through the shared Site fixture, whose
 * client is already logged in. Results are checked by the redirect target of each form post and by
 * the HTML of the list pages. Each test makes its own unique names, so rows left by earlier runs
 * or other tests don't match. Ids for editing and deleting come from the edit links of the list
 * pages via Site.IdIn, and deletes are plain GET requests.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Semester_Project.Models;
using Xunit;

namespace Tests
{
    [Collection("site")]
    public class AdminTests
    {
        private readonly Site site;

        public AdminTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void LoginLeadsToThePanelOnlyWithTheCodesCredentials()
        {
            Assert.Contains("name=\"user\"", site.Get("/Admin/Home"));
            // Site.Post answers with the redirect Location, so this shows that the right
            // credentials lead to the panel and a wrong password leads back to the login page.
            Assert.Equal("/AdminControlPanel/Panel", site.Post("/Admin/Validate", null, "user", "ADMIN_USERNAME_PLACEHOLDER", "password", "ADMIN_PASSWORD_PLACEHOLDER"));
            Assert.Equal("/Admin/Home", site.Post("/Admin/Validate", null, "user", "ADMIN_USERNAME_PLACEHOLDER", "password", "wrong"));
            // A fresh WebClient carries none of the fixture's session cookies and follows
            // redirects. A login field on each admin page therefore means the anonymous visitor
            // was turned away.
            foreach (var page in new[] { "AdminControlPanel/Panel", "AdminPeople/APeople", "AdminProject/AProject", "AdminResearch/AResearch", "Admin/Signup" })
                Assert.Contains("name=\"user\"", new WebClient().DownloadString(site.Address + page));
        }

        [Fact]
        public void SignUpStoresTheAdminWhoseNameCheckUserThenFinds()
        {
            string user = Site.Unique("user");
            Assert.Contains("checkUser", site.Get("/Admin/Signup"));
            // A form holding only a username is sent back to the sign-up page, and checkUser still
            // answers false, so nothing was stored.
            Assert.Equal("/Admin/Signup", site.Post("/Admin/Sign", null, "Username", user));
            Assert.Equal("false", site.Get("/Admin/checkUser?Username=" + user));
            Assert.Equal("/AdminControlPanel/Panel", site.Post("/Admin/Sign", null, "Username", user, "Password", "secret", "EmailAddress", "a@example.org", "FirstName", "Ada", "LastName", "Lovelace", "PhoneNo", "123"));
            Assert.Equal("true", site.Get("/Admin/checkUser?Username=" + user));
            // Reads the stored row straight from the database: the password must not be kept as
            // the plain text that was posted.
            Assert.NotEqual("secret", new DatabaseEntities3().Admins.Single(a => a.Username == user).Password);
        }

        [Fact]
        public void PanelLinksToTheListsSignUpAndHome()
        {
            string panel = site.Get("/AdminControlPanel/Panel");
            foreach (var link in new[] { "/AdminPeople/APeople", "/AdminProject/AProject", "/AdminResearch/AResearch", "/Admin/Signup", "href=\"/\"" })
                Assert.Contains(link, panel);
        }

        [Fact]
        public void PeopleAreAddedEditedAndDeleted()
        {
            string name = Site.Unique("Person");
            site.Post("/AdminPeople/Add", null, "Name", name, "JobTitle", "Lecturer", "Study", "Math", "PhoneNo", "42", "Email", "l@example.org");
            // Takes the new person's id from the edit link in its row on the list page.
            string id = Site.IdIn(site.Get("/AdminPeople/APeople"), name);
            // The edit form must carry the same id in a hidden field, so that the update below
            // targets this row.
            Assert.Contains("name=\"Id\" type=\"hidden\" value=\"" + id + "\"", site.Get("/AdminPeople/UpdatePerson?id1=" + id));
            site.Post("/AdminPeople/Update", null, "Id", id, "Name", name + "X", "JobTitle", "Reader", "Study", "Math", "PhoneNo", "42", "Email", "l@example.org");
            // The name and job title cells sit next to each other, so both changed fields are
            // proved to have landed on the same row.
            Assert.Contains(name + "X</td><td>Reader</td>", site.Get("/AdminPeople/APeople"));
            site.Get("/AdminPeople/Delete?id1=" + id);
            Assert.DoesNotContain(name, site.Get("/AdminPeople/APeople"));
        }

        [Fact]
        public void APersonWithoutANameIsNotStored()
        {
            string email = Site.Unique("nameless") + "@example.org";
            site.Post("/AdminPeople/Add", null, "Name", "", "JobTitle", "Lecturer", "Study", "Math", "PhoneNo", "42", "Email", email);
            // The email is searched for because the empty name could not identify the row.
            Assert.DoesNotContain(email, site.Get("/AdminPeople/APeople"));
        }

        [Fact]
        public void ProjectsAreAddedEditedWithTheirDetailsAndDeleted()
        {
            string title = Site.Unique("Project");
            site.Post("/AdminProject/Add", null, "Title", title, "Summery", "First summery", "Details", "First details");
            string id = Site.IdIn(site.Get("/AdminProject/AProject"), title);
            site.Post("/AdminProject/Update", null, "Id", id, "Title", title, "Summery", "New summery", "Details", "New details");
            // Title, summery and details are adjacent cells, so all three are shown to belong to
            // the edited row.
            Assert.Contains(title + "</td><td>New summery</td><td>New details</td>", site.Get("/AdminProject/AProject"));
            site.Get("/AdminProject/Delete?id1=" + id);
            Assert.DoesNotContain(title, site.Get("/AdminProject/AProject"));
        }

        [Fact]
        public void ResearchPapersAreUploadedServedEditedAndDeleted()
        {
            string title = Site.Unique("Research");
            site.Post("/AdminResearch/Add", "paper.pdf", "Title", title, "Summery", "Summery", "Details", "Details");
            site.Post("/AdminResearch/Add", "paper.exe", "Title", title + "exe", "Summery", "Summery", "Details", "Details");
            string list = site.Get("/AdminResearch/AResearch");
            // Singleline lets .*? cross line breaks. Being lazy, it stops at the first href after
            // the title cell, which is this row's paper link.
            string paper = Regex.Match(list, title + "</td>.*?href=\"(.*?)\"", RegexOptions.Singleline).Groups[1].Value;
            // The file is stored under a name other than the uploaded one, and fetching that path
            // returns the body that Site.Post uploads.
            Assert.NotEqual("/Files/paper.pdf", paper);
            Assert.Equal("the paper", site.Get(paper));
            // The upload named .exe is turned away, so its row never appears.
            Assert.DoesNotContain(title + "exe", list);
            string id = Site.IdIn(list, title);
            site.Post("/AdminResearch/Update", null, "Id", id, "Title", title, "Summery", "Summery 2", "Details", "Details 2", "Paper", "~/Files/new.pdf");
            // The ~/ given in the Paper field is rendered as a root-relative /Files/ link.
            Assert.Matches(title + "</td><td>Summery 2</td><td>Details 2</td>\\s*<td>\\s*<a href=\"/Files/new.pdf\"", site.Get("/AdminResearch/AResearch"));
            site.Get("/AdminResearch/Delete?id1=" + id);
            Assert.DoesNotContain(title, site.Get("/AdminResearch/AResearch"));
        }
    }
}

/*
 * Checks the pages open to every visitor. Rows stored through the repositories must appear in the
 * HTML the site then serves, in the markup each page uses. Unique titles keep rows from different
 * tests apart.
 */
using Semester_Project.Models;
using Xunit;

namespace Tests
{
    [Collection("site")]
    public class PublicPagesTests
    {
        private readonly Site site;

        public PublicPagesTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void HomeLinksToTheFourPagesAndTheLogin()
        {
            string home = site.Get("/");
            // Each link is checked as a full href attribute rather than only as text.
            foreach (var link in new[] { "/People/People", "/Projects/Projects", "/Research/Research", "/Teachings/Teachings", "/Admin/Home" })
                Assert.Contains("href=\"" + link + "\"", home);
        }

        [Fact]
        public void PeopleShowsAStoredPerson()
        {
            string name = Site.Unique("Person");
            new PersonRepository().addPerson(new Person { Name = name, JobTitle = "Professor", Study = "Physics", PhoneNo = 5551234, Email = "p@example.org" });
            // The order of the cells fixes the column order of the people table: name, job title,
            // study, phone, email.
            Assert.Contains(name + "</td><td>Professor</td><td>Physics</td><td>5551234</td><td>p@example.org", site.Get("/People/People"));
        }

        [Fact]
        public void ProjectsShowsAStoredProject()
        {
            string title = Site.Unique("Project");
            new ProjectRepository().addProject(new Project { Title = title, Summery = "The summery", Details = "The details" });
            // \s* allows any whitespace between the heading and the two paragraphs, but they must
            // come in this order.
            Assert.Matches("<h2>" + title + "</h2>\\s*<p>The summery</p>\\s*<p>The details</p>", site.Get("/Projects/Projects"));
        }

        [Fact]
        public void ResearchShowsAStoredItemWithItsPaper()
        {
            string title = Site.Unique("Research");
            // The stored path starts with ~/, which the page must turn into a root-relative
            // /Files/ link.
            new ResearchRepository().addResearch(new Research { Title = title, Summery = "Sum", Details = "Det", Paper = "~/Files/" + title + ".pdf" });
            string page = site.Get("/Research/Research");
            Assert.Contains("<h2>" + title + "</h2>", page);
            Assert.Contains("href=\"/Files/" + title + ".pdf\"", page);
        }

        [Fact]
        public void TeachingsIsServed()
        {
            Assert.Contains("<h1>Teachings</h1>", site.Get("/Teachings/Teachings"));
        }

        [Fact]
        public void ApiRequestsGetWebApisNotFound()
        {
            // Send is used instead of Get so the status code can be read. The Web API routes are
            // registered ahead of the MVC default route, so /api/anything gets Web API's not-found
            // answer and is not taken as an MVC controller named api.
            var answer = site.Send("/api/anything");
            Assert.Equal(404, (int)answer.StatusCode);
            Assert.Contains("No HTTP resource was found", answer.Content.ReadAsStringAsync().Result);
        }
    }
}

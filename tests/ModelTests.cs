/*
 * Calls the model repositories directly, without HTTP, to check substring search, inserting, and
 * the full add, find, update and delete cycle of news items. Because they belong to the "site"
 * collection, these tests don't run in parallel with the HTTP tests.
 */
using System;
using System.Linq;
using Semester_Project.Models;
using Xunit;

namespace Tests
{
    [Collection("site")]
    public class ModelTests
    {
        [Fact]
        public void SearchesReturnJustTheItemsThatHoldTheText()
        {
            // The unique key keeps rows from other runs out of the search results.
            string key = Site.Unique("Key");
            foreach (var name in new[] { "A" + key + "B", Site.Unique("Other") })
            {
                new PersonRepository().addPerson(new Person { Name = name, JobTitle = "Dean", Study = "Law", PhoneNo = 1, Email = "d@example.org" });
                new ProjectRepository().addProject(new Project { Title = name, Summery = "Sum", Details = "Det" });
                new ResearchRepository().addResearch(new Research { Title = name });
                new NewsFeedRepository().addNews(new NewsFeed { Title = name });
            }
            // Only the name holding the key in its middle is expected, for example "AKey1a2b3c4dB"
            // for the key "Key1a2b3c4d". Each search must therefore match substrings and leave the
            // "Other" row out.
            var found = new[] { "A" + key + "B" };
            Assert.Equal(found, new PersonRepository().searchPerson(key).Select(p => p.Name));
            Assert.Equal(found, new ProjectRepository().searchProject(key).Select(p => p.Title));
            Assert.Equal(found, new ResearchRepository().searchResearch(key).Select(r => r.Title));
            Assert.Equal(found, new NewsFeedRepository().searchNewsFeed(key).Select(n => n.Title));
        }

        [Fact]
        public void InsertProjectStoresTheProject()
        {
            string title = Site.Unique("Inserted");
            // Uses insertProject, a separate method from addProject in the test above, and checks
            // the result through the full project list.
            new ProjectRepository().insertProject(new Project { Title = title, Summery = "Sum", Details = "Det" });
            Assert.Contains(title, new ProjectRepository().getallProjects().Select(p => p.Title));
        }

        [Fact]
        public void NewsGoesThroughAddListFindUpdateAndDelete()
        {
            var news = new NewsFeedRepository();
            string title = Site.Unique("News");
            news.addNews(new NewsFeed { Title = title, Date = new DateTime(2026, 1, 2), Summary = "Sum", Details = "Det" });
            // Single fails the test if the title was stored twice or not at all, and it yields the
            // database id that the calls below need.
            int id = news.getallNewsFeed().Single(n => n.Title == title).Id;
            news.updateNews(new NewsFeed { Id = id, Title = title, Date = new DateTime(2026, 3, 4), Summary = "Sum 2", Details = "Det 2" });
            // The int overload looks up one item by id and, after the delete below, gives null.
            var found = news.searchNewsFeed(id);
            Assert.Equal(new DateTime(2026, 3, 4), found.Date);
            Assert.Equal("Sum 2", found.Summary);
            Assert.Equal("Det 2", found.Details);
            news.deleteNews(id);
            Assert.Null(news.searchNewsFeed(id));
        }
    }
}

/*
 * News item entity and its repository. Each repository method opens a new DatabaseEntities3
 * context, so nothing is tracked between calls. Updates reload the row by Id and copy the posted
 * values onto it before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Semester_Project.Models
{
    public partial class NewsFeed
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public string Summary { get; set; }
        public string Details { get; set; }
    }

    public partial class NewsFeedRepository : INewsFeed
    {
        public List<NewsFeed> searchNewsFeed(string title)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            // Substring match on Title: 'lab' matches 'New lab opened'.
            List<NewsFeed> l = db.NewsFeeds.Where(q => q.Title.Contains(title)).ToList();
            return l;
        }

        public NewsFeed searchNewsFeed(int id)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            // Find returns null when no row has this Id.
            NewsFeed n = db.NewsFeeds.Find(id);
            return n;
        }

        public void deleteNews(int id)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            // An Id with no row yields null here, and that null is then passed to Remove.
            NewsFeed n = db.NewsFeeds.Find(id);
            db.NewsFeeds.Remove(n);
            db.SaveChanges();
        }

        public void addNews(NewsFeed n)
        {

            DatabaseEntities3 db = new DatabaseEntities3();
            db.NewsFeeds.Add(n);
            db.SaveChanges();
        }

        public List<NewsFeed> getallNewsFeed()
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            List<NewsFeed> l = db.NewsFeeds.ToList();
            return l;
        }


        public void updateNews(NewsFeed n)
        {
            DatabaseEntities3 db = new DatabaseEntities3();
            // n1 is null for an unknown Id, so the assignments below throw NullReferenceException.
            NewsFeed n1 = db.NewsFeeds.Find(n.Id);
            n1.Summary = n.Summary;
            n1.Title = n.Title;
            n1.Date = n.Date;
            n1.Details = n.Details;
            db.SaveChanges();
        }
    }
}

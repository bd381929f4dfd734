/*
 * Contract for news feed storage: title search, lookup by id, add, update, delete and list all,
 * implemented by NewsFeedRepository.
 */
using System;
using System.Collections.Generic;

namespace Semester_Project.Models
{
    public interface INewsFeed
    {
        List<NewsFeed> searchNewsFeed(String title);
        NewsFeed searchNewsFeed(int id);
        void deleteNews(int id);
        void addNews(NewsFeed n);
        void updateNews(NewsFeed n);
        List<NewsFeed> getallNewsFeed();
    }
}

/*
 * Contract for research storage used by the admin and public research controllers: title search,
 * id lookup, add, update, delete and list all.
 */
using System;
using System.Collections.Generic;

namespace Semester_Project.Models
{
    public interface IResearch
    {
        List<Research> searchResearch(String title);
        Research searchResearch(int id);
        void deleteResearch(int id);
        void addResearch(Research r);
        void updateResearch(Research r);
        List<Research> getallResearch();

    }
}

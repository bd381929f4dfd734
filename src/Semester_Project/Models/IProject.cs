/*
 * Contract for project storage; searchProject is overloaded for title match and id lookup, and in
 * ProjectRepository insertProject just calls addProject.
 */
using System;
using System.Collections.Generic;

namespace Semester_Project.Models
{
    public interface IProject
    {
        void insertProject(Project p);
        List<Project> searchProject(String title);
        Project searchProject(int id);
        void deleteProject(int id);
        void addProject(Project p);
        List<Project> getallProjects();
        void updateProject(Project p);
    }
}

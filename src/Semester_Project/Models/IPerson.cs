/*
 * Contract for people storage used by the admin and public people controllers; searchPerson is
 * overloaded for name match and id lookup.
 */
using System;
using System.Collections.Generic;

namespace Semester_Project.Models
{
    public interface IPerson
    {
        List<Person> searchPerson(String name);
        Person searchPerson(int id);
        void deletePerson(int id);
        void addPerson(Person p);
        void updatePerson(Person p);
        List<Person> getallPeople();

    }
}

/*
 * Contract for admin storage: checking whether a username exists and adding an admin.
 */
namespace Semester_Project.Models
{
    public interface IAdmin
    {
        bool searchUsername(string un);
        void addAdmin(Admin a);
        
    }
}

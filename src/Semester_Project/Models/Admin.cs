/*
 * Defines the admin account entity with its validation rules, and the repository that reads and
 * writes admins through DatabaseEntities3. The repository keeps one context in a field for its
 * whole lifetime. searchUsername checks whether a name exists, and addAdmin replaces the plain
 * password with a salted PBKDF2 hash before saving.
 */
using System;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations;

namespace Semester_Project.Models
{
    [MetadataType(typeof(Admin))]
    public partial class Admin
    {
        public int Id { get; set; }

        /// <summary>
        /// Each string field here must be 3 to 50 characters; the password is checked before it is
        /// hashed.
        /// </summary>
        [Required(ErrorMessage = "Username is not entered")]
        [StringLength(50)]
        [MinLength(3)]
        public string Username { get; set; }
        [Required(ErrorMessage = "Password is not entered")]
        [MinLength(3)]
        [StringLength(50)]
        public string Password { get; set; }

        [Required(ErrorMessage = "EmailAddress is not entered")]
        [EmailAddress(ErrorMessage = "Invalid Email")]
        [MinLength(3)]
        [StringLength(50)]
        public string EmailAddress { get; set; }

        [Required(ErrorMessage = "Name is not entered")]
        [MinLength(3)]
        [StringLength(50)]
        public string FirstName { get; set; }

        [Required(ErrorMessage = "Name is not entered")]
        [StringLength(50)]
        [MinLength(3)]
        public string LastName { get; set; }

        [Required(ErrorMessage = "Phoneno is not entered")]
        public Nullable<int> PhoneNo { get; set; }
        
    }

    public partial class AdminRepository:IAdmin
    {
        DatabaseEntities3 db = new DatabaseEntities3();	
       
       /// <summary>
       /// True when an admin row has exactly this username, false otherwise.
       /// </summary>
       public bool searchUsername(string un)
       {
           Admin a = db.Admins.Where(x => x.Username == un).FirstOrDefault();
           if (a != null)
           {
               return (true);
           }
           else
           {
               return (false);
           }
       }
       public void addAdmin(Admin a)
       {
           // Generates a random 16-byte salt and runs 100000 SHA-256 iterations. The stored value
           // is the 16 salt bytes followed by 16 derived bytes, 32 bytes in all, which Base64
           // encodes as 44 characters.
           var hash = new Rfc2898DeriveBytes(a.Password, 16, 100000, HashAlgorithmName.SHA256);
           a.Password = Convert.ToBase64String(hash.Salt.Concat(hash.GetBytes(16)).ToArray());
           db.Admins.Add(a);
           db.SaveChanges();
       }
    }
}

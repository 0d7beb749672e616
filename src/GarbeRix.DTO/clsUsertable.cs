/*
 * Holds one user as text. It has the profile, status and type ids, the profile and status labels
 * that clsUserProfil and clsUserstatustable carry, one address and a list of addresses.
 */
using System.Collections.Generic;

namespace GarbeRix.DTO
{
    public class clsUsertable : clsEntityBase
    {
        public string ContactNo { get; set; }
        public string DateAdd { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string GenderID { get; set; }
        public string LastName { get; set; }
        public string Password { get; set; }
        public string UserDescription { get; set; }
        public string UserID { get; set; }
        public string UserName { get; set; }
        public string UserNumber { get; set; }
        public string UserProfilID { get; set; }
        public string UserProfilLabel { get; set; }
        public string UserStatus { get; set; }
        public string UserStatusID { get; set; }
        public string UserTypeID { get; set; }
        public string UserUrlImage { get; set; }
        /// <summary>
        /// The single address and the list are separate properties; filling one does not fill the
        /// other.
        /// </summary>
        public clsUseraddresstable clsUseraddresstable { get; set; }
        public List<clsUseraddresstable> clsUseraddresstables { get; set; }
    }
}

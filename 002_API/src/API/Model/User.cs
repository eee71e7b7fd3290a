/*
 * Plain record of a registered person's profile and contact details, declared in the Model
 * namespace unlike the other models here, which use the API namespace.
 */
using System;

namespace Model
{
    public class User
    {

        public int UserId { get; set; }
        public string FirstName { get; set; }
        public string SurName { get; set; }
        public string Organization { get; set; }
        public string Designation { get; set; }
        public string EmailAddress { get; set; }
        public string MobileNumber { get; set; }
        public string WebURL { get; set; }
        public DateTime CreatedDate { get; set; }

    }
}

/*
 * Describes an application user. Most descriptive fields default to "Unknown" and UserName to
 * "Anonymous", so a freshly constructed Employee stands for an anonymous user.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace ElneNor.Shared.Models
{
    public class Employee
    {
        [NotMapped]
        public const string ANONYMOUS_USER = "Anonymous";

        public int EmployeeId { get; set; }

        public string? FirstName { get; set; } = "Unknown";

        public string? LastName { get; set; } = "Unknown";

        public string? UserName { get; set; } = ANONYMOUS_USER;

        public string AzureOID { get; set; } = "Unknown";

        public string? Title { get; set; } = "Unknown";

        public string? PasswordHash { get; set; }

        public int? FailedAttempts { get; set; }

        /// <summary>
        /// Starts as an empty string rather than "Unknown".
        /// </summary>
        public string AssignedIdList { get; set; } = "";

        public string WorkPhone { get; set; } = "Unknown";

        public string? Email { get; set; } = "Unknown";

        public string UserRole { get; set; } = "Unknown";

        [NotMapped]
        public string? UserPrincipalNameClient { get; set; }
        [NotMapped]
        public string? UserPrincipalNameServer { get; set; }

        public string? AppRole { get; set; }


        /// <summary>
        /// A new Employee gives "[0] Anonymous  (Principal Name: )", because a null
        /// UserPrincipalNameClient interpolates as empty text.
        /// </summary>
        public string EmployeeUi
        {
            get
            {
                return $"[{this.EmployeeId}] {this.UserName}  (Principal Name: {this.UserPrincipalNameClient})";
            }
        }
    }
}

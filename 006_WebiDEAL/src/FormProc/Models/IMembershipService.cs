/*
 * Contract for membership operations: checking credentials, creating users with a
 * MembershipCreateStatus result, changing passwords, and giving the minimum password length.
 */
using System.Web.Security;

namespace FormProc.Models
{
    public interface IMembershipService
    {
        int MinPasswordLength { get; }

        bool ValidateUser(string userName, string password);
        MembershipCreateStatus CreateUser(string userName, string password, string email);
        bool ChangePassword(string userName, string oldPassword, string newPassword);
    }
}

/*
 * Wraps an ASP.NET MembershipProvider behind IMembershipService. Each method rejects a null or
 * empty argument with ArgumentException before delegating to the provider. The provider is either
 * passed in or defaults to Membership.Provider, the one the application configures. A password
 * change reports the provider's argument and password exceptions as a false result instead of
 * letting them propagate.
 */
using System;
using System.Web.Security;

namespace FormProc.Models
{
    public class AccountMembershipService : IMembershipService
    {
        private readonly MembershipProvider _provider;

        /// <summary>
        /// Chains with null, so the default constructor ends up using the configured provider.
        /// </summary>
        public AccountMembershipService() : this(null)
        {
        }

        public AccountMembershipService(MembershipProvider provider)
        {
            _provider = provider ?? Membership.Provider;
        }

        public int MinPasswordLength
        {
            get
            {
                return _provider.MinRequiredPasswordLength;
            }
        }

        public bool ValidateUser(string userName, string password)
        {
            if (String.IsNullOrEmpty(userName)) throw new ArgumentException("Value cannot be null or empty.", "userName");
            if (String.IsNullOrEmpty(password)) throw new ArgumentException("Value cannot be null or empty.", "password");

            return _provider.ValidateUser(userName, password);
        }

        public MembershipCreateStatus CreateUser(string userName, string password, string email)
        {
            if (String.IsNullOrEmpty(userName)) throw new ArgumentException("Value cannot be null or empty.", "userName");
            if (String.IsNullOrEmpty(password)) throw new ArgumentException("Value cannot be null or empty.", "password");
            if (String.IsNullOrEmpty(email)) throw new ArgumentException("Value cannot be null or empty.", "email");

            MembershipCreateStatus status;
            // The nulls leave the password question, its answer and the provider user key unset,
            // and true creates the account as approved; the outcome comes back through status
            // rather than as an exception.
            _provider.CreateUser(userName, password, email, null, null, true, null, out status);
            return status;
        }

        public bool ChangePassword(string userName, string oldPassword, string newPassword)
        {
            if (String.IsNullOrEmpty(userName)) throw new ArgumentException("Value cannot be null or empty.", "userName");
            if (String.IsNullOrEmpty(oldPassword)) throw new ArgumentException("Value cannot be null or empty.", "oldPassword");
            if (String.IsNullOrEmpty(newPassword)) throw new ArgumentException("Value cannot be null or empty.", "newPassword");

            // The underlying ChangePassword() will throw an exception rather
            // than return false in certain failure scenarios.
            try
            {
                // Passing true marks the user as online, which updates their last-activity time as
                // part of the lookup.
                MembershipUser currentUser = _provider.GetUser(userName, true /* userIsOnline */);
                return currentUser.ChangePassword(oldPassword, newPassword);
            }
            catch (ArgumentException)
            {
                // Either caught exception type reaches the caller as a plain false, the same
                // result as a refused change.
                return false;
            }
            catch (MembershipPasswordException)
            {
                return false;
            }
        }
    }
}

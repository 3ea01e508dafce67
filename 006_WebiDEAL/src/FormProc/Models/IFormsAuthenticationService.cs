/*
 * Contract for signing a user in, with an optional persistent cookie, and for signing out.
 */
namespace FormProc.Models
{
    public interface IFormsAuthenticationService
    {
        void SignIn(string userName, bool createPersistentCookie);
        void SignOut();
    }
}

/*
 * Handles sign-in and sign-out. The sign-in form is shown only once ClsRegistration reports the
 * application registered; otherwise the user is sent to registration. A successful check stores
 * the trimmed login id in session under "LoginId", the key that other controllers test before
 * serving a page.
 */
using System;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
namespace WebiDEAL.Controllers
{
    public class LoginController : Controller
    {
        public ActionResult Login()
        {
            if (new ClsRegistration().FunPubIsRegistered())
            {
                ClsLoginModel obj = new ClsLoginModel();
                return View(obj);
            }
            else
            {
                return RedirectToAction("Index", "Register");
            }
        }

        [HttpPost]
        public ActionResult Login(ClsLoginModel Col)
        {
            if (Col.FunPubBoolUserAuthentication())
            {
                Session.Add("LoginId", Col.LoginId.Trim());
                return RedirectToAction("Index", "Home");
            }
            else
            {
                // An empty key attaches the message to the whole form rather than to one field.
                ModelState.AddModelError("", "Invalid Login-Id or password");
                return View(Col);
            }
        }

        public ActionResult LogOut()
        {
            // Abandoning the session drops "LoginId" with everything else, so later requests are
            // sent back to sign-in.
            Session.Abandon();
            return RedirectToAction("Login", "Login");
        }

    }
}

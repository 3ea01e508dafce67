/*
 * Handles the registration page. A GET shows an empty model, and a POST passes the entered
 * registration value to the registration routine, then either redirects to login or redisplays the
 * form with a message.
 */
using System;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using CommonClass;

namespace WebiDEAL.Controllers
{
    public class RegisterController : Controller
    {
        public ActionResult Index()
        {
            ClsRegisterModel ObjRegMod = new ClsRegisterModel();
            return View(ObjRegMod);
        }

        [HttpPost]
        public ActionResult Index(ClsRegisterModel ObjRegMod)
        {
            try
            {
                int IsRegistered = new ClsRegistration().FunPubRegister(ObjRegMod.PropPubStrRegisterVal);
                // Only 1 redirects to the Login action. Both -1 and -2 set a message. Any other
                // result redisplays the form with the message left as it was bound.
                if (IsRegistered == 1)
                    return RedirectToAction("Login", "Login");
                else if (IsRegistered == -1)
                    ObjRegMod.PropPubStrMessage = "Invalid Registration Key";
                else if (IsRegistered == -2)
                    ObjRegMod.PropPubStrMessage = "Outdated Registration Key";
            }
            catch (Exception e)
            {
                ObjRegMod.PropPubStrMessage = e.Message + " " + e.StackTrace+" Registration UnSuccessfull";
            }
            return View(ObjRegMod);
        }
    }
}

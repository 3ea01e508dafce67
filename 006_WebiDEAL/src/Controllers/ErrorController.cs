using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Configuration;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public class ErrorController : Controller
    {
        /// <summary>
        /// This method is calls when initial view shows
        /// </summary>
        /// <returns>view</returns>
        public ActionResult Index()
        {
            //Redirect Error Page if any error occured on login..!!
            ClsErrorModel clsObjErrorModel = new ClsErrorModel();
            // The stored error is cleared before rendering so that the next request does not show
            // it again.
            Session["Error"] = null;
            return View(clsObjErrorModel);
        }
    }
}

using System;
using System.Web;
using System.Web.Mvc;
using System.Data.SqlClient;
using System.Data.OleDb;
using WebiDEAL.Models;
using CommonClass;
using TblLinkBase;
using Microsoft.Office.Interop.Excel;

namespace WebiDEAL.Controllers
{
    public class NoAccessController : Controller
    {

      
        /// <summary>
        /// This method calls when execution comes this page.
        /// </summary>
        /// <returns>view</returns>
        public ActionResult Index()
        {
            // Renders the default Index view for this controller; no access check or logging
            // happens here.
            return View();
        }
    }
}

/*
 * Serves the signed-in home pages of an MVC site, and each action starts by checking
 * Session["LoginId"]: without it the action redirects to the login page, returns a false JSON
 * payload, or returns null. Index fills one dashboard model from several model classes. It picks
 * either per-login data or site-wide data depending on whether the user's role id matches the
 * AdminRoleId app setting. The calendar and filing-status actions answer AJAX callers with JSON.
 * Get sends a file from a configured repository folder only after confirming that the resolved
 * path stays inside that folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using System.Configuration;

namespace WebiDEAL.Controllers
{
    [HandleError]
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            if (Session["LoginId"] != null)
            {
                // The menu options are loaded first because both the admin branch and the
                // non-admin branch share them.
                ClsHomeModel objHomeModel = new ClsHomeModel
                {
                    PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString())
                };

                ClsUserModel objUser = new ClsUserModel().FunPubSelectUserByLoginId(Session["LoginId"].ToString());

                // Convert.ToInt32 on a missing AdminRoleId setting gives 0, so in that case only a
                // role id of 0 would take the site-wide branch.
                if (objUser.PropPubIntRoleId != Convert.ToInt32(ConfigurationSettings.AppSettings["AdminRoleId"]))
                {
                    objHomeModel.PropPubIEForm = (IEnumerable<ClsReturn>)new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
                    // Sorting by DTC in descending order before Take(3) keeps the three newest log
                    // entries for this login only.
                    objHomeModel.PropPubIEClsInstanceLog = new ClsInstanceLog().Select(Session["LoginId"].ToString()).OrderByDescending(d => d.DTC).Take(3);
                    objHomeModel.PropPubIEClsAudit = new ClsAudit().FunPubSelectAuditDetails(Session["LoginId"].ToString()).Take(3);
                }
                else
                {
                    objHomeModel.PropPubIEForm = ((IEnumerable<ClsReturn>)new ClsReturn().FunPubSelectAll()).Where(dr => dr.PropPubBoolIsActive == true);
                    // Counts instance logs with Status above 5 while excluding 9 and 12. For
                    // example, statuses 6, 9, 12 and 13 give a count of 2.
                    objHomeModel.PropPubIntUnApproved = ((IEnumerable<ClsInstanceLog>)new ClsInstanceLog().Select()).Where(dr => dr.Status > 5 && dr.Status != 12 && dr.Status != 9).Count();
                    objHomeModel.PropPubIEClsInstanceLog = new ClsInstanceLog().Select().OrderByDescending(d => d.DTC).Take(3);
                    objHomeModel.PropPubIEClsAudit = new ClsAudit().FunPubSelectAuditDetails().Take(3);
                    //Reason to Pass
                    objHomeModel.PropPubBoolReqToPass = new ClsReqForPassword().SelectForReq();
                }

                // A question id below 1, such as 0, raises the flag that asks the view to show the
                // user message.
                if (objUser.PropPubIntQuestionId < 1)
                {
                    objHomeModel.PropPubBoolUserMessage = true;
                }
                // The calendar always opens on the server clock's current month and year, and
                // AsyncUpdateCalender replaces it later.
                objHomeModel.PropPubWOMCalender = new ClsCalenderModel().getCalender(DateTime.Now.Month, DateTime.Now.Year);
                return View(objHomeModel);
            }
            else
            {
                return RedirectToAction("Login", "Login");
            }
        }

        public ActionResult AsyncUpdateCalender(int month, int year)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            else if (Request.IsAjaxRequest())
            {
                // Month and year go to getCalender unchecked. A non-AJAX call with a session falls
                // through to the default view instead.
                WeekForMonth Wom = new ClsCalenderModel().getCalender(month, year);
                return Json(Wom, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return View();
            }
        }
        /// <summary>
        /// The JSON reply is a two-element list: a success flag, then either the list of forms or
        /// an error text.
        /// </summary>
        public JsonResult GetFilingFormByDate(DateTime dt)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                ClsReturn objForm = new ClsReturn();
                List<ClsReturnStatus> lst = new List<ClsReturnStatus>();
                foreach (ClsReturn form in objForm.FunPubSelectAllActiveForms())
                {
                    // A form is listed only when its period string, checked by a fresh
                    // CreateInstanceController, accepts the chosen date.
                    if (new CreateInstanceController().ValidateSelectedDate(dt, new ClsPeriodViewModel().FunPubStrSelectPeriod(form.PropPubIntId.ToString())))
                    {
                        ClsReturnStatus ds = new ClsReturnStatus();
                        ds.PropPubIntId = form.PropPubIntId;
                        ds.PropPubStrFormName = form.PropPubStrName;
                        // Filing status is true when any log for this form has a ReportingDate
                        // exactly equal to dt, time part included, and Status above 5. The full
                        // log list is fetched again for each form.
                        ds.PropPubBoolFilingStatus = new ClsInstanceLog().Select().Where(dr => dr.ReportingDate == dt && dr.FormId == form.PropPubIntId && dr.Status > 5).Count() > 0 ? true : false;
                        lst.Add(ds);
                    }
                }

                return Json(new List<object> { true, lst }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                // Failures still return HTTP JSON, with false plus the exception message and stack
                // trace.
                return Json(new List<object> { false, ex.Message + " " + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }


        }
        public ActionResult ContactUs()
        {
            if (Session["LoginId"] != null)
            {
                // Contact and About pages need only the menu, so they use the smaller master
                // model.
                ClsMasterModel objMasterModel = new ClsMasterModel
                {
                    PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString())
                };
                return View(objMasterModel);
            }
            else
            {
                return RedirectToAction("Login", "Login");
            }
        }

        public ActionResult About()
        {
            if (Session["LoginId"] != null)
            {
                ClsMasterModel objMasterModel = new ClsMasterModel
                {
                    PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString())
                };
                return View(objMasterModel);
            }
            else
            {
                return RedirectToAction("Login", "Login");
            }
        }

        public FileResult Get(string Id)
        {
            try
            {
                if (Session["LoginId"] == null)
                    return null;
                string RootDirectory = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"];
                string DwFilePath = "";
                string strContentType = "";
                DwFilePath = RootDirectory + Id;
                // Both paths are made absolute, and the file path must begin with the root plus a
                // separator, compared case-insensitively. For example, with root C:\repo\xml and
                // Id "..\a.txt", the path resolves to C:\repo\a.txt, which lies outside
                // C:\repo\xml\ and returns null.
                if (!System.IO.Path.GetFullPath(DwFilePath).StartsWith(System.IO.Path.GetFullPath(RootDirectory).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                    return null;
                strContentType = "application/txt";
                // The download name is the text after the last backslash of the path, and a file
                // that doesn't exist returns null.
                if (System.IO.File.Exists(DwFilePath))
                    return File(DwFilePath, strContentType, DwFilePath.Remove(0, DwFilePath.LastIndexOf('\\') + 1));
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Any exception is written to the error log under the current controller name
                // before null is returned.
                ClsErrorLog objErrorLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "Download Instance", "Error in AuditController/Get", ex.Message, ex.StackTrace);
                objErrorLog.Insert();

                return null;
            }
        }
    }
}

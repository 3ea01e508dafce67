/*
 * Serves the provider screens: a list, create and edit forms, and a JSON check of a connection
 * string. Each action first requires a LoginId in session, then asks ClsRoleAccess whether the
 * user holds the needed right, and otherwise redirects to Login or NoAccess. Saves first pass
 * through ProviderNameIsExists, which reads the provider XML file to reject duplicate names. A
 * successful save writes an audit row and returns to Index. Failures in the page actions are
 * logged with ClsErrorLog, and the message and stack trace are stored in session under "Error"
 * before redirecting to the Error controller.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using CommonClass;
using System.Configuration;
using System.Xml.Linq;


namespace WebiDEAL.Controllers
{
    /// <summary>
    /// Duration 0 keeps responses out of the output cache, so every request reaches the action and
    /// its session and role checks.
    /// </summary>
    [OutputCache(Duration = 0, VaryByParam = "none")]
    public class ProviderController : Controller
    {
        //
        // GET: /Provider/

        #region Action : Index

        public ActionResult Index()
        {
            try
            {
                // The null check comes before any ToString on LoginId, which would otherwise
                // throw.
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                ClsRoleAccess CommAccess = new ClsRoleAccess();
                // The two-argument overload returns an object with the user's New, Edit and View
                // flags for this controller. The controller name is read from route data.
                CommAccess = CommAccess.FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                // The list is shown if the user holds at least one of the three rights.
                if (!CommAccess.PropPubIntHasNew && !CommAccess.PropPubIntHasEdit && !CommAccess.PropPubIntHasView)
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                // The three flags and the user's menu entries are copied onto the view model.
                ClsProviderListModel CommActivity = new ClsProviderListModel();
                CommActivity.PropPubHasNew = CommAccess.PropPubIntHasNew;
                CommActivity.PropPubHasEdit = CommAccess.PropPubIntHasEdit;
                CommActivity.PropPubHasView = CommAccess.PropPubIntHasView;
                CommActivity.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                // With no argument, FunPubSelectProviders fills the grid with all providers.
                CommActivity.PropPubEnProviderMod = new ClsProviderModel().FunPubSelectProviders();
                return View(CommActivity);
            }
            catch (Exception ex)
            {
                // The record id is logged as empty because no single provider is involved.
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "Provider Index", "Error in ProviderController/Index", ex.Message, ex.StackTrace).Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }
        #endregion

        #region #Create New

        public ActionResult Create()
        {
            try
            {

                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                // The three-argument overload answers directly whether the named right, here
                // "New", is granted for this controller.
                if (new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "New", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    ClsProviderModel oProviderModel = new ClsProviderModel();
                    // The provider type dropdown is built from ClsDBProvider rows, with the
                    // provider name used as both value and text.
                    oProviderModel.PropPubEnProviderType = new ClsDBProvider().FunPubCDPSelect().AsEnumerable().Select(dar => new SelectListItem { Value = dar.PropPubStrProviderName, Text = dar.PropPubStrProviderName });

                    oProviderModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString()); ;
                    return View(oProviderModel);
                }
                else
                {
                    return RedirectToAction("Index", "NoAccess");
                }
            }
            catch (Exception ex)
            {
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "Get Provider Create", "Error in ProviderController/Create", ex.Message, ex.StackTrace).Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        [HttpPost]
        public ActionResult Create(ClsProviderModel Obj)
        {
            // LocIntError is never changed, so it stays 0. It supplies the ProviderId in the audit
            // and the record id in the error log.
            int LocIntError = 0;
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "New", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                // ProviderNameIsExists returns true when the name is free. An id of 0 makes every
                // existing row count as a clash.
                if (ProviderNameIsExists(Obj.PropPubStrProviderName, 0))
                {
                    Obj.FunPubInsertProvider();
                    // Column names and values are paired by position, so both arrays must keep the
                    // same order and length. The connection string is recorded only as a mask.
                    string[] AddColNames = { "ProviderId", "ProviderName", "ConnectionString", "ProviderType", "IsActive" };
                    string[] AddValue = { LocIntError.ToString(), Obj.PropPubStrProviderName, "********", 
                Obj.PropPubStrProviderType, Obj.PropPubBoolIsActive.ToString() };
                    new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Insert, Session["LoginId"].ToString(), "Added New Provider", AddColNames, AddValue).FunPubInsertAudit();
                    return RedirectToAction("Index");
                }
                else
                {
                    // On a duplicate name, the dropdown and menus are rebuilt because they are not
                    // posted back. The error is attached to the name field so the redisplayed form
                    // shows it there.
                    Obj.PropPubEnProviderType = new ClsDBProvider().FunPubCDPSelect().AsEnumerable().Select(dar => new SelectListItem { Value = dar.PropPubStrProviderName, Text = dar.PropPubStrProviderName });
                    Obj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    ModelState.AddModelError("PropPubStrProviderName", "Already Exists");
                    return View(Obj);
                }
            }
            catch (Exception ex)
            {
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), LocIntError.ToString(), Session["LoginId"].ToString(), "Post Provider Create", "Error in ProviderController/Create", ex.Message, ex.StackTrace).Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        #endregion

        #region Action : Edit

        public ActionResult Edit(int ProviderId)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                if (new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    // The string overload loads the stored provider. Its ProviderType then
                    // preselects the matching dropdown item.
                    var ObjLocClsProviderModel = new ClsProviderModel().FunPubSelectProviders(ProviderId.ToString());
                    ObjLocClsProviderModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                    ObjLocClsProviderModel.PropPubEnProviderType = new ClsDBProvider().FunPubCDPSelect().AsEnumerable().Select(dar => new SelectListItem { Value = dar.PropPubStrProviderName, Text = dar.PropPubStrProviderName, Selected = (dar.PropPubStrProviderName == ObjLocClsProviderModel.PropPubStrProviderType) });

                    return View(ObjLocClsProviderModel);
                }
                else
                {
                    return RedirectToAction("Index", "NoAccess");
                }
            }
            catch (Exception ex)
            {
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), ProviderId.ToString(), Session["LoginId"].ToString(), "Get Provider Edit", "Error in ProviderController/Edit", ex.Message, ex.StackTrace).Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        [HttpPost]
        public ActionResult Edit(int ProviderId, ClsProviderModel Obj)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit", ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                // Passing the real id lets a provider keep its own name while still rejecting a
                // name held by another row.
                if (ProviderNameIsExists(Obj.PropPubStrProviderName, ProviderId))
                {
                    Obj.FunPubUpdateProvider(ProviderId);
                    string[] EditColumnName = { "ProviderId", "ProviderName", "ConnectionString", "ProviderType", "IsActive" };
                    // Unlike Create, the audit here records the actual ProviderId from the route.
                    string[] EditValue = { ProviderId.ToString(), Obj.PropPubStrProviderName, "********", 
                                           Obj.PropPubStrProviderType, Obj.PropPubBoolIsActive.ToString() };
                    new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(), "Provider Updated ", EditColumnName, EditValue).FunPubInsertAudit();

                    return RedirectToAction("Index");
                }
                else
                {
                    Obj.FunPubSelectProviders(ProviderId.ToString());
                    Obj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    // The preselection compares against Obj.PropPubStrProviderType, so the type
                    // the user posted stays selected on redisplay.
                    Obj.PropPubEnProviderType = new ClsDBProvider().FunPubCDPSelect().AsEnumerable().Select(dar => new SelectListItem { Value = dar.PropPubStrProviderName, Text = dar.PropPubStrProviderName, Selected = (dar.PropPubStrProviderName == Obj.PropPubStrProviderType) });


                    ModelState.AddModelError("PropPubStrProviderName", "Already Exists");
                    return View(Obj);
                }
            }
            catch (Exception ex)
            {
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), ProviderId.ToString(), Session["LoginId"].ToString(), "Post Provider Edit", "Error in ProviderController/Edit", ex.Message, ex.StackTrace).Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }


        /// <summary>
        /// Returns true when no other provider row has the given name, and false when one does. An
        /// id of 0 means a new record, so every row is compared. Any other id excludes the row with
        /// that id.
        /// </summary>
        public bool ProviderNameIsExists(string ProviderName, int ProviderId)
        {
            // The file is read from disk on every call. Its path is the two app settings
            // concatenated with the file name, so the settings must carry their own separators.
            var XDoc = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Providers.xml");
            int Count;
            if (ProviderId == 0)
            {
                // Both sides are trimmed and upper-cased, so "Sales " and "SALES" clash and the
                // method returns false.
                Count = XDoc.Descendants("Row").Where(xml2 => xml2.Attribute("ProviderName").Value.Trim().ToUpper() == ProviderName.Trim().ToUpper()).Count();
                if (Count > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // For example, renaming id 7 to "Sales" passes if only row 7 holds that name and
                // fails if row 3 does. Every ProviderId attribute must parse as an int.
                Count = XDoc.Descendants("Row").Where(xml2 => xml2.Attribute("ProviderName").Value.Trim().ToUpper() == ProviderName.Trim().ToUpper() && int.Parse(xml2.Attribute("ProviderId").Value) != ProviderId).Count();
                if (Count > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }


        /// <summary>
        /// Returns JSON. A caller with no login, or with neither the New nor the Edit right, gets
        /// the string "Connection Failed" and no check is run.
        /// </summary>
        public JsonResult TestConnection(string ConnStr, string DBProvider, string Valu)
        {
            JsonResult Json = new JsonResult();
            try
            {
                ClsRoleAccess ObjRoleAcc = Session["LoginId"] == null ? null
                    : new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                if (ObjRoleAcc == null || (!ObjRoleAcc.PropPubIntHasNew && !ObjRoleAcc.PropPubIntHasEdit))
                {
                    Json.Data = "Connection Failed";
                    // AllowGet lets the JSON be returned to a GET request, which MVC otherwise
                    // refuses.
                    Json.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
                    return Json;
                }
                // Whatever FunPubBoolCheckConnection returns for the given string and provider
                // becomes the JSON payload.
                Json.Data = new ClsSqlQuerys().FunPubBoolCheckConnection(ConnStr, DBProvider);
                Json.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
                return Json;
            }
            catch (Exception Ex)
            {
                // An exception also yields "Connection Failed" rather than a redirect, so the
                // caller gets the same reply as for a denied request.
                Json.Data = "Connection Failed";
                Json.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), " Provider Connection Failed", "Error in ProviderController/TestConnection", Ex.Message, Ex.StackTrace).Insert();
                return Json;
            }
        }


        #endregion


    }
}

/*
 * Serves the category screens: a list, create and edit forms, and a JSON lookup of the forms
 * assigned to a category. Every action first requires a LoginId in the session and sends visitors
 * without one to the login page. The page actions then ask ClsRoleAccess for the user's rights on
 * this controller, under its route name, and redirect users who lack the needed right to the
 * NoAccess page. Those rights and the user's menu are copied onto each view model so the views can
 * show them. The two POST actions check name, selection and uniqueness in a fixed order, and they
 * write and redirect only when all checks pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public class CategoryController : Controller
    {
        #region ActionMethods
        public ActionResult Index()
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }

            // The controller name comes from route data, so rights are looked up under whatever
            // controller name the route resolved to.
            var XObj = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());

            // Index needs only the view right; the new and edit rights are still passed to the
            // view so it can decide what to offer.
            if (XObj.PropPubIntHasView == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }

            var XReportFormListModel = new ClsCategoryListModel();
            XReportFormListModel.PropPubHasNew = XObj.PropPubIntHasNew;
            XReportFormListModel.PropPubHasEdit = XObj.PropPubIntHasEdit;
            XReportFormListModel.PropPubHasView = XObj.PropPubIntHasView;
            XReportFormListModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

            // The list view gets every category from ClsCategoryModel; no filtering by user
            // happens here.
            XReportFormListModel.PropPubEnCategoryMod = new ClsCategoryModel().GetIECategoryModel();

            return View(XReportFormListModel);
        }

        public ActionResult Create()
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }

            var XObj = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            // Create needs the new right, unlike Index, which needs only view.
            if (XObj.PropPubIntHasNew == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }

            var XCreFormListModel = new ClsCategoryModel();
            XCreFormListModel.PropPubHasNew = XObj.PropPubIntHasNew;
            XCreFormListModel.PropPubHasEdit = XObj.PropPubIntHasEdit;
            XCreFormListModel.PropPubHasView = XObj.PropPubIntHasView;
            XCreFormListModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

            // A new category starts with every active form offered and none selected.
            XCreFormListModel.PropPubIEForms = new ClsReturn().FunPubSelectAllActiveForms();
            XCreFormListModel.PropPubIESelForms = new List<ClsReturn>().AsEnumerable();
            return View(XCreFormListModel);
        }

        [HttpPost]
        public ActionResult Create(ClsCategoryModel Obj)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }

            var XObj = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            if (XObj.PropPubIntHasNew == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }

            // Rights and menu are filled in again on the posted model because the view needs them
            // if the form is shown again.
            Obj.PropPubHasNew = XObj.PropPubIntHasNew;
            Obj.PropPubHasEdit = XObj.PropPubIntHasEdit;
            Obj.PropPubHasView = XObj.PropPubIntHasView;
            Obj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

            // The null check must come before the Trim below, which would throw on a null name.
            // The checks stop at the first failure, so a blank name and a missing selection never
            // produce both errors at once.
            if (Obj.PropPubStrName == null)
            {
                // Each failure path rebuilds both form lists because the view is rendered again
                // from this model; the selected-forms list goes back to empty.
                Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllActiveForms();
                Obj.PropPubIESelForms = new List<ClsReturn>().AsEnumerable();
                ModelState.AddModelError("PropPubStrName", "* Required");
                return View(Obj);
            }
            if (Obj.PropPubStrName.Trim() == "")
            {
                Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllActiveForms();
                Obj.PropPubIESelForms = new List<ClsReturn>().AsEnumerable();
                ModelState.AddModelError("PropPubStrName", "* Required");
                return View(Obj);
            }
            // A null RequestedSelected is rejected with its own field error, after the name
            // checks.
            if (Obj.RequestedSelected == null)
            {
                Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllActiveForms();
                Obj.PropPubIESelForms = new List<ClsReturn>().AsEnumerable();
                ModelState.AddModelError("RequestedSelected", "* Required");
                return View(Obj);
            }
            // Passes 0 as the second argument because a new category has no id yet; Edit passes
            // the edited id instead.
            if (Obj.FunPubIsCategoryAlreadyExists(Obj.PropPubStrName, 0))
            {
                Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllActiveForms();
                Obj.PropPubIESelForms = new List<ClsReturn>().AsEnumerable();
                ModelState.AddModelError("PropPubStrName", "* Already Exists");
                return View(Obj);
            }
            // The insert runs only after every check has passed, and the redirect to Index means
            // refreshing the list page does not send the form again.
            Obj.FunPubVoidInsertCategory();
            return RedirectToAction("Index");
        }

        public ActionResult Edit(int id)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }

            var XObj = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            // Both Edit actions need the edit right, not the new right.
            if (XObj.PropPubIntHasEdit == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }
            // The category is loaded for id first, and the current user's rights and menu are then
            // written over it.
            var XEdiFormListModel = new ClsCategoryModel().GetCategoryMode(id);

            XEdiFormListModel.PropPubHasNew = XObj.PropPubIntHasNew;
            XEdiFormListModel.PropPubHasEdit = XObj.PropPubIntHasEdit;
            XEdiFormListModel.PropPubHasView = XObj.PropPubIntHasView;
            XEdiFormListModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            // The two lists split forms by membership in this category: forms not yet in it, and
            // forms already in it.
            XEdiFormListModel.PropPubIEForms = new ClsReturn().FunPubSelectAllByNotInCategory(id);
            XEdiFormListModel.PropPubIESelForms = new ClsReturn().FunPubSelectAllByCategory(id);
            return View(XEdiFormListModel);
        }

        [HttpPost]
        public ActionResult Edit(ClsCategoryModel Obj, int id)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }

            var XObj = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            if (XObj.PropPubIntHasEdit == false)
            {
                return RedirectToAction("Index", "NoAccess");
            }

            Obj.PropPubHasNew = XObj.PropPubIntHasNew;
            Obj.PropPubHasEdit = XObj.PropPubIntHasEdit;
            Obj.PropPubHasView = XObj.PropPubIntHasView;
            Obj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

            // Same checks in the same order as Create. On failure, both form lists are rebuilt
            // from the stored category rather than from the posted selection, so unsaved selection
            // changes are not shown again.
            if (Obj.PropPubStrName == null)
            {
                Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllByNotInCategory(id);
                Obj.PropPubIESelForms = new ClsReturn().FunPubSelectAllByCategory(id);
                ModelState.AddModelError("PropPubStrName", "* Required");
                return View(Obj);
            }
            if (Obj.PropPubStrName.Trim() == "")
            {
                Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllByNotInCategory(id);
                Obj.PropPubIESelForms = new ClsReturn().FunPubSelectAllByCategory(id);
                ModelState.AddModelError("PropPubStrName", "* Required");
                return View(Obj);
            }
            if (Obj.RequestedSelected == null)
            {
                Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllByNotInCategory(id);
                Obj.PropPubIESelForms = new ClsReturn().FunPubSelectAllByCategory(id);
                ModelState.AddModelError("RequestedSelected", "* Required");
                return View(Obj);
            }
            // Unlike Create, the edited category's id is passed to the duplicate check.
            if (Obj.FunPubIsCategoryAlreadyExists(Obj.PropPubStrName, id))
            {
                Obj.PropPubIEForms = new ClsReturn().FunPubSelectAllByNotInCategory(id);
                Obj.PropPubIESelForms = new ClsReturn().FunPubSelectAllByCategory(id);
                ModelState.AddModelError("PropPubStrName", "* Already Exists");
                return View(Obj);
            }
            // The update is keyed by the route id, not by any id field on the posted model.
            Obj.FunPubVoidUpdateCategory(id);
            return RedirectToAction("Index");
        }
        #endregion


        #region JsonResults
        /// <summary>
        /// Returns a two-element JSON array: [true, forms] on success, where a category with two
        /// forms gives [true, [form, form]], or [false, message] when the session has no LoginId.
        /// Only the session is checked here, not the role rights used by the page actions.
        /// </summary>
        public JsonResult GetFormList(int CategroyId)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }

                var XList = new ClsReturn().FunPubSelectAllByCategory(CategroyId);

                return Json(new List<object> { true, XList },
                    JsonRequestBehavior.AllowGet);
            }
            catch (Exception Ex)
            {
                // Any exception becomes a false result carrying a general message, so
                // the client always gets the same array shape.
                System.Diagnostics.Trace.TraceError(Ex.ToString());
                return Json(new List<object> { false, "Unable to load the forms. Please try again." },
                    JsonRequestBehavior.AllowGet);
            }
        }

        #endregion
    }
}

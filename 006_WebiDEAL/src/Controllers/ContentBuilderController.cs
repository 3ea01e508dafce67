/*
 * Serves the content builder screen and its AJAX edit calls. Both Index actions first require a
 * LoginId in session and at least one of the new, edit or view rights for this controller. They
 * then fill a ClsContentBuilder with menus, active forms and link bases. The POST action also
 * loads dimension domains and primary elements for the chosen role URI, applies the posted mode
 * and builds a vertical or horizontal layout. The JSON actions re-check the single right they need
 * through FunPriHasRight and reply with a list whose first item is a success flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;
using WebiDEAL.Helpers;

namespace WebiDEAL.Controllers
{
    public class ContentBuilderController : Controller
    {
        private int IntDimCnt = 0;
        System.Drawing.Color PreviousColor = System.Drawing.Color.LightBlue;

        public ActionResult Index()
        {
            // Without a LoginId in session no role lookup can be made, so the user is sent to the
            // login page before anything else runs.
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            else
            {
                // The controller name from route data is the key for the role lookup, so the
                // rights used here are those the logged-in user holds for this screen.
                ClsRoleAccess ObjRoleAcc = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                // Only a user with none of the new, edit or view rights is redirected; holding any
                // one of them is enough to open the page.
                if (!ObjRoleAcc.PropPubIntHasNew && !ObjRoleAcc.PropPubIntHasEdit && !ObjRoleAcc.PropPubIntHasView)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                else
                {

                    ClsContentBuilder ObjContBuild = new ClsContentBuilder();
                    // The three flags are copied onto the model so the view can decide which
                    // actions to offer.
                    ObjContBuild.PropPubHasNew = ObjRoleAcc.PropPubIntHasNew;
                    ObjContBuild.PropPubHasEdit = ObjRoleAcc.PropPubIntHasEdit;
                    ObjContBuild.PropPubHasView = ObjRoleAcc.PropPubIntHasView;
                    ObjContBuild.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    ObjContBuild.PropPubLstReturns = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
                    // No return has been chosen on first load, so the link-base list starts as an
                    // empty sequence rather than null; the POST action fills it from the posted
                    // return id.
                    ObjContBuild.PropPubLstPreLnkBases = new List<ClsPreLnkBase>().AsEnumerable();
                    return View(ObjContBuild);
                }
            }
        }

        [HttpPost]
        public ActionResult Index(FormCollection frm, ClsContentBuilder objContBuild)
        {
            // These values are copied back from the posted form unchanged, before the session
            // check, so the next render receives the same values the page sent.
            ViewData["Collapse"] = frm["Collapse"];
            ViewData["ColPri"] = frm["ColPri"];
            ViewData["ColDom"] = frm["ColDom"];
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            else
            {
                ClsRoleAccess ObjRoleAcc = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                if (!ObjRoleAcc.PropPubIntHasNew && !ObjRoleAcc.PropPubIntHasEdit && !ObjRoleAcc.PropPubIntHasView)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                else
                {
                    objContBuild.PropPubHasNew = ObjRoleAcc.PropPubIntHasNew;
                    objContBuild.PropPubHasEdit = ObjRoleAcc.PropPubIntHasEdit;
                    objContBuild.PropPubHasView = ObjRoleAcc.PropPubIntHasView;
                    objContBuild.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    objContBuild.PropPubLstReturns = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
                    // Unlike the GET action, link bases are loaded for the posted return id, so
                    // choosing another return and posting refreshes this list.
                    objContBuild.PropPubLstPreLnkBases = new ClsPreLnkBase().FunPubSelectByReturnId(objContBuild.PropPubIntReturnId);

                    // Everything below needs a selected role URI; with a null or empty URI the
                    // page is re-rendered with only the lists filled above.
                    if (objContBuild.PropPubStrPreLnkBaseRoleURI != null && objContBuild.PropPubStrPreLnkBaseRoleURI != string.Empty)
                    {
                        // Domain and primary-element lists are fetched only when the post did not
                        // carry them, so lists bound from the form take precedence over a fresh
                        // read.
                        if (objContBuild.PropPubLstDimDoms == null)
                            objContBuild.PropPubLstDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);

                        if (objContBuild.PropPubLstPriEles == null)
                            objContBuild.PropPubLstPriEles = new ClsPriEles().FunPubSelectByPreLnkBaseRoleURI(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);

                        // The stopwatch spans the link-base lookup, the two content queries, the
                        // mode handling and the layout build; its elapsed time goes to the view as
                        // timetaken.
                        Stopwatch time = new Stopwatch();
                        time.Start();

                        ClsPreLnkBase ObjPreLnkBase = new ClsPreLnkBase().FunPubSelect(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);


                        IEnumerable<ClsContentViewEle> LstPri = new ClsContentBuilder().FunPubSelPri(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);
                        IEnumerable<ClsContentViewEle> LstDoms = new ClsContentBuilder().FunPubSelDoms(objContBuild.PropPubIntReturnId, objContBuild.PropPubStrPreLnkBaseRoleURI);
                        // Only two modes act here. SELPRELNK takes the orientation from the stored
                        // link base, so a newly selected role URI shows its saved direction, and
                        // SAVE persists the model. Any other mode keeps the orientation as posted.
                        switch (objContBuild.PropPubStrPostMode)
                        {
                            case "SELPRELNK": objContBuild.PropPubIsPriEleVert = ObjPreLnkBase.PropPubBoolIsPriEleVert;
                                break;
                            case "SAVE": objContBuild.FunPubSave();
                                break;
                        }
                        // The orientation decides which builder fills the model's HTML fields;
                        // both builders receive the same link base and lists, with null as the
                        // last argument.
                        if (objContBuild.PropPubIsPriEleVert)
                        {
                            //set the VIEW Model and fill the HTML fields
                            objContBuild.FunPriCreateVerticalContentView(objContBuild, ObjPreLnkBase, LstPri, LstDoms, null);
                        }
                        else
                        {
                            objContBuild.FunPriCreateHorizontalContentView(objContBuild, ObjPreLnkBase, LstPri, LstDoms, null);
                        }

                        time.Stop();

                        ViewData["timetaken"] = time.Elapsed.ToString();
                    }
                    return View(objContBuild);
                }
            }
        }

        /// <summary>
        /// Shared by the JSON actions. It returns false when no one is logged in; otherwise it
        /// passes this user's role access for this controller to the given selector, e.g. r =&gt;
        /// r.PropPubIntHasEdit.
        /// </summary>
        private bool FunPriHasRight(Func<ClsRoleAccess, bool> FunRight)
        {
            if (Session["LoginId"] == null)
                return false;
            ClsRoleAccess ObjRoleAcc = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            return FunRight(ObjRoleAcc);
        }

        /// <summary>
        /// Stores the primary-element direction for one return and role URI and needs the edit
        /// right. The reply is [true] on success or [false, message].
        /// </summary>
        public JsonResult FunPubAssignPriEleDir(int IntReturnId, string StrPreLnkRoleURI, bool IsPriEleVert)
        {
            if (!FunPriHasRight(r => r.PropPubIntHasEdit))
                return Json(new List<Object>() { false, "Access Denied!" }, JsonRequestBehavior.AllowGet);
            try
            {
                new ClsPreLnkBase().FunPubUpdatePriEleDir(IntReturnId, StrPreLnkRoleURI, IsPriEleVert);
                return Json(new List<Object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                // Any exception becomes [false, text], so the client always receives a JSON reply
                // in the same shape.
                return Json(new List<Object>() { false, e.ToString() }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Removing a primary-element row is gated by the edit right. The row is identified by
        /// return, role URI, element, domain combination, dimension and order.
        /// </summary>
        public JsonResult FunPubDeletePri(int IntReturnId, string StrPreLnkRoleURI, string StrPriEle, string StrDimDoms, string StrDim, decimal DecOrder)
        {
            if (!FunPriHasRight(r => r.PropPubIntHasEdit))
                return Json(new List<Object>() { false, "Access Denied!" }, JsonRequestBehavior.AllowGet);
            try
            {
                new ClsContentBuilder().FunPubDeletePri(IntReturnId, StrPreLnkRoleURI, StrPriEle, StrDimDoms, StrDim, DecOrder);
                return Json(new List<Object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new List<Object>() { false, e.ToString() }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Domain-only rows are removed under the same edit right, keyed without a primary element.
        /// </summary>
        public JsonResult FunPubDeleteDom(int IntReturnId, string StrPreLnkRoleURI, string StrDimDoms, string StrDim, decimal DecOrder)
        {
            if (!FunPriHasRight(r => r.PropPubIntHasEdit))
                return Json(new List<Object>() { false, "Access Denied!" }, JsonRequestBehavior.AllowGet);
            try
            {
                new ClsContentBuilder().FunPubDeleteDom(IntReturnId, StrPreLnkRoleURI, StrDimDoms, StrDim, DecOrder);
                return Json(new List<Object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new List<Object>() { false, e.ToString() }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// The old key values (StrPriEle, StrDimDoms, StrDim, DecOrder) locate the row, and the New
        /// values replace them. A result of 1 means updated and is sent back as [true, 1]. A result
        /// of 2 means some domains overlap an existing domain combination, and any other value
        /// means the element and domain pair already exists.
        /// </summary>
        public JsonResult FunPubUpdatePri(int IntReturnId, string StrPreLnkRoleURI, string StrPriEle, string StrDimDoms, string StrDim, string StrNewPriEle, string StrNewDimDoms, string StrNewDim, decimal DecNewOrder, decimal DecOrder, string StrAltText)
        {
            if (!FunPriHasRight(r => r.PropPubIntHasEdit))
                return Json(new List<Object>() { false, "Access Denied!" }, JsonRequestBehavior.AllowGet);
            try
            {
                int i = new ClsContentBuilder().FunPubUpdatePri(IntReturnId, StrPreLnkRoleURI, StrPriEle, StrDimDoms, StrDim, StrNewPriEle, StrNewDimDoms, StrNewDim, DecNewOrder, DecOrder, StrAltText);
                if (i == 1)
                    return Json(new List<Object>() { true, i }, JsonRequestBehavior.AllowGet);
                else if (i == 2)
                    return Json(new List<Object>() { false, "Some of the Domains are already exists in (Domain) Combination!" }, JsonRequestBehavior.AllowGet);
                else
                    return Json(new List<Object>() { false, "Primary Element and Domain Combination Already Exists!" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new List<Object>() { false, e.ToString() }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Uses the same result mapping as FunPubUpdatePri, but for domain-only rows: 2 reports an
        /// overlap with primary element and domain combinations, and other values besides 1 report
        /// a duplicate domain combination.
        /// </summary>
        public JsonResult FunPubUpdateDom(int IntReturnId, string StrPreLnkRoleURI, string StrDimDoms, string StrDim, string StrNewDimDoms, string StrNewDim, decimal DecNewOrder, decimal DecOrder, string StrAltText)
        {
            if (!FunPriHasRight(r => r.PropPubIntHasEdit))
                return Json(new List<Object>() { false, "Access Denied!" }, JsonRequestBehavior.AllowGet);
            try
            {
                int i = new ClsContentBuilder().FunPubUpdateDom(IntReturnId, StrPreLnkRoleURI, StrDimDoms, StrDim, StrNewDimDoms, StrNewDim, DecNewOrder, DecOrder, StrAltText);
                if (i == 1)
                    return Json(new List<Object>() { true, i }, JsonRequestBehavior.AllowGet);
                else if (i == 2)
                    return Json(new List<Object>() { false, "Some of the Domains are already exists in (Primary Element and Domain) Combinations!" }, JsonRequestBehavior.AllowGet);
                else
                    return Json(new List<Object>() { false, "Domain Combination Already Exists!" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new List<Object>() { false, e.ToString() }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Adding requires the new right rather than edit. Only 1 counts as success; every other
        /// result is reported as a duplicate element and domain combination.
        /// </summary>
        public JsonResult FunPubAddPri(int IntReturnId, string StrPreLnkRoleURI, string StrPriEle, string StrDimDoms, string StrDim, decimal DecOrder, string StrAltText)
        {
            if (!FunPriHasRight(r => r.PropPubIntHasNew))
                return Json(new List<Object>() { false, "Access Denied!" }, JsonRequestBehavior.AllowGet);
            try
            {
                int i = new ClsContentBuilder().FunPubAddPri(IntReturnId, StrPreLnkRoleURI, StrPriEle, StrDimDoms, StrDim, DecOrder, StrAltText);
                if (i == 1)
                    return Json(new List<Object>() { true, i }, JsonRequestBehavior.AllowGet);
                else
                    return Json(new List<Object>() { false, "Primary Element and Domain Combination Already Exists!" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new List<Object>() { false, e.ToString() }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Adding a domain row also requires the new right and maps 1, 2 and other results the same
        /// way FunPubUpdateDom does.
        /// </summary>
        public JsonResult FunPubAddDom(int IntReturnId, string StrPreLnkRoleURI, string StrDimDoms, string StrDim, decimal DecOrder, string StrAltText)
        {
            if (!FunPriHasRight(r => r.PropPubIntHasNew))
                return Json(new List<Object>() { false, "Access Denied!" }, JsonRequestBehavior.AllowGet);
            try
            {
                int i = new ClsContentBuilder().FunPubAddDom(IntReturnId, StrPreLnkRoleURI, StrDimDoms, StrDim, DecOrder, StrAltText);
                if (i == 1)
                    return Json(new List<Object>() { true, i }, JsonRequestBehavior.AllowGet);
                else if (i == 2)
                    return Json(new List<Object>() { false, "Some of the Domains are already exists in (Primary Element and Domain) Combinations!" }, JsonRequestBehavior.AllowGet);
                else
                    return Json(new List<Object>() { false, "Domain Combination Already Exists!" }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                return Json(new List<Object>() { false, e.ToString() }, JsonRequestBehavior.AllowGet);
            }
        }

    }
}

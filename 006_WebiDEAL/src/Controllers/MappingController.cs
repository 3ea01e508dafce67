/*
 * Serves the mapping screen and the script calls behind it. Every action first checks
 * Session["LoginId"], and most then ask ClsRoleAccess whether this login may use the controller
 * named in the route data; any one of the new, edit or view rights is enough. The GET Index shows
 * an empty screen. The POST Index reloads the link bases for the posted return and, when a role
 * URI was posted, builds the content grid from staging data, dimension domains, primary elements
 * and saved mappings. The JSON actions pass a ClsMappingEle to ClsMapping to save, delete or clear
 * it, and reply with a list whose first item is a success flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public class MappingController : Controller
    {
        /// <summary>
        /// Opens the screen before a return is picked: no return id is known yet, so the link-base
        /// list starts as an empty sequence and no content grid is built.
        /// </summary>
        public ActionResult Index()
        {
            // A missing login goes to the login page; every later ToString call on the session
            // value relies on this check having passed.
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            // Rights are looked up by login and by the controller name read from the route, so the
            // role record that applies follows the controller's name.
            ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            // Only a user with none of the three rights is sent to NoAccess; any single right lets
            // the user in.
            if (!(objRoleAccess.PropPubIntHasNew || objRoleAccess.PropPubIntHasEdit || objRoleAccess.PropPubIntHasView))
            {
                return RedirectToAction("Index", "NoAccess");
            }
            ClsMapping objMapping = new ClsMapping();

            // The three rights are copied onto the model so the view receives them along with the
            // data.
            objMapping.PropPubHasNew = objRoleAccess.PropPubIntHasNew;
            objMapping.PropPubHasEdit = objRoleAccess.PropPubIntHasEdit;
            objMapping.PropPubHasView = objRoleAccess.PropPubIntHasView;

            objMapping.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            objMapping.PropPubLstReturns = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
            objMapping.PropPubLstPreLnkBases = new List<ClsPreLnkBase>().AsEnumerable();
            objMapping.PropPubStrArrUnitScaleDetails = new ClsUnitScaleDetailsCollection().FunPubFillUnitDetails();
            return View(objMapping);
        }

        /// <summary>
        /// Handles the post made after a return, and optionally a link-base role URI, is chosen.
        /// The model comes from the client, so the rights flags it carries are overwritten below
        /// with the values looked up on the server.
        /// </summary>
        [HttpPost]
        public ActionResult Index(ClsMapping objMapping)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            if (!(objRoleAccess.PropPubIntHasNew || objRoleAccess.PropPubIntHasEdit || objRoleAccess.PropPubIntHasView))
            {
                return RedirectToAction("Index", "NoAccess");
            }

            objMapping.PropPubHasNew = objRoleAccess.PropPubIntHasNew;
            objMapping.PropPubHasEdit = objRoleAccess.PropPubIntHasEdit;
            objMapping.PropPubHasView = objRoleAccess.PropPubIntHasView;

            objMapping.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            objMapping.PropPubLstReturns = new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString());
            // The link bases are reloaded for the posted return id, so posting a different return
            // refreshes this list.
            objMapping.PropPubLstPreLnkBases = new ClsPreLnkBase().FunPubSelectByReturnId(objMapping.PropPubIntReturnId);

            // The grid is built only when a role URI was posted; a null or empty URI returns the
            // page with just the lists filled.
            if (objMapping.PropPubStrPreLnkBaseRoleURI != null && objMapping.PropPubStrPreLnkBaseRoleURI != string.Empty)
            {
                // start load map
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                // The stopwatch covers the whole grid load, from the link-base lookup to the
                // finished content string.
                watch.Start();
                // The link base and the builder are both fetched by the same return id and role
                // URI pair. PreLnkBaseId below is the numeric id of that link base, which the
                // staging queries take.
                ClsPreLnkBase objPreLnk = new ClsPreLnkBase().FunPubSelect(objMapping.PropPubIntReturnId, objMapping.PropPubStrPreLnkBaseRoleURI);
                ClsContentBuilder objBuilder = new ClsContentBuilder().FunPubSelect(objMapping.PropPubIntReturnId, objMapping.PropPubStrPreLnkBaseRoleURI);
                int PreLnkBaseId = new ClsPreLnkBase().FunPubSelect(objMapping.PropPubIntReturnId, objMapping.PropPubStrPreLnkBaseRoleURI).PropPubIntId;
                // Column staging data is loaded only when the link base is flagged for column
                // mapping; otherwise PropPubDtClmnStag is not assigned here.
                if (objPreLnk.PropPubBoolIsClmnMap)
                {
                    objMapping.PropPubDtClmnStag = new ClsStaging().FunPubSelectStagClmnByPreLnkBaseId(objMapping.PropPubIntReturnId, PreLnkBaseId);
                }
                objMapping.PropPubLstStaging = new ClsStaging().FunPubSelectByPreLnkBaseId(objMapping.PropPubIntReturnId, PreLnkBaseId);


                // The domain and primary element lists are loaded here only when FunPubSelect left
                // them null, so a list the builder already holds is kept.
                if (objBuilder.PropPubLstDimDoms == null)
                {
                    objBuilder.PropPubLstDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(objBuilder.PropPubIntReturnId, objBuilder.PropPubStrPreLnkBaseRoleURI);
                }

                if (objBuilder.PropPubLstPriEles == null)
                {
                    objBuilder.PropPubLstPriEles = new ClsPriEles().FunPubSelectByPreLnkBaseRoleURI(objBuilder.PropPubIntReturnId, objBuilder.PropPubStrPreLnkBaseRoleURI);
                }

                // Primary elements, domains and saved mappings for the same return and role URI
                // are all handed to whichever layout method runs next.
                IEnumerable<ClsContentViewEle> pri = new ClsContentBuilder().FunPubSelPri(objBuilder.PropPubIntReturnId, objBuilder.PropPubStrPreLnkBaseRoleURI);
                IEnumerable<ClsContentViewEle> dom = new ClsContentBuilder().FunPubSelDoms(objBuilder.PropPubIntReturnId, objBuilder.PropPubStrPreLnkBaseRoleURI);
                IEnumerable<ClsMappingEle> mapping = new ClsMappingEle().FunPubSelectByPreLnkId(objBuilder.PropPubIntReturnId, objBuilder.PropPubStrPreLnkBaseRoleURI);

                // A true PropPubIsPriEleVert chooses the vertical content view and false the
                // horizontal one. The builder is passed both as the target and as an argument, and
                // the result is read back from its PropPubStrContent.
                if (objBuilder.PropPubIsPriEleVert)
                {
                    objBuilder.FunPriCreateVerticalContentView(objBuilder, objPreLnk, pri, dom, mapping);
                }
                else
                {
                    objBuilder.FunPriCreateHorizontalContentView(objBuilder, objPreLnk, pri, dom, mapping);
                }

                objMapping.PropPubStrContent = objBuilder.PropPubStrContent;
                watch.Stop();

                // TimeSpan.ToString gives a value such as 00:00:01.2500000 for one and a quarter
                // seconds.
                ViewData["timetaken"] = watch.Elapsed.ToString();
                // Stop load map

            }
            // This is set after the branch, so the view gets the unit scale details whether or not
            // a grid was built.
            objMapping.PropPubStrArrUnitScaleDetails = new ClsUnitScaleDetailsCollection().FunPubFillUnitDetails();
            return View(objMapping);
        }


        /// <summary>
        /// Role check shared by the JSON actions. It reads Session["LoginId"] without a null test,
        /// so each caller tests the session first.
        /// </summary>
        private bool FunPriHasMappingAccess()
        {
            ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
            return objRoleAccess.PropPubIntHasNew || objRoleAccess.PropPubIntHasEdit || objRoleAccess.PropPubIntHasView;
        }

        /// <summary>
        /// Saves one cell mapping. Replies [true] on success and [false, text] when the session is
        /// gone or the rights are missing. Any exception from the checks or the save also gives
        /// [false, text], with the exception message directly followed by its stack trace.
        /// </summary>
        public JsonResult FunPubApplyMapping(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    // The script caller gets this list rather than a redirect, so it can show the
                    // text itself.
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (!FunPriHasMappingAccess())
                {
                    return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                new ClsMapping().FunPubSaveMapping(objMappingEle);
                return Json(new List<object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                // Nothing is logged or rethrown; the exception text goes back in the reply.
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Follows the same flow as FunPubApplyMapping, but saves through FunPubSaveFNMapping.
        /// </summary>
        public JsonResult FunPubFNApplyMapping(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (!FunPriHasMappingAccess())
                {
                    return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                new ClsMapping().FunPubSaveFNMapping(objMappingEle);
                return Json(new List<object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Saves the properties of one mapping element. It uses the same session and role checks
        /// and the same reply shape.
        /// </summary>
        public JsonResult FunPubSaveProperties(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (!FunPriHasMappingAccess())
                {
                    return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                new ClsMapping().FunPubSaveProperties(objMappingEle);
                return Json(new List<object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Deletes one cell mapping through FunPubDeleteMapping, with the same checks and reply
        /// shape.
        /// </summary>
        public JsonResult FunPubRemoveMapping(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (!FunPriHasMappingAccess())
                {
                    return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                new ClsMapping().FunPubDeleteMapping(objMappingEle);
                return Json(new List<object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Deletes through FunPubDeleteFNMapping. Otherwise it matches FunPubRemoveMapping.
        /// </summary>
        public JsonResult FunPubRemoveFNMapping(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (!FunPriHasMappingAccess())
                {
                    return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                new ClsMapping().FunPubDeleteFNMapping(objMappingEle);
                return Json(new List<object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Clears one mapping through FunPubClearMapping, with the same checks and reply shape.
        /// </summary>
        public JsonResult FunPubClearMapping(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (!FunPriHasMappingAccess())
                {
                    return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                new ClsMapping().FunPubClearMapping(objMappingEle);
                return Json(new List<object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Reads the stored mapping for one cell and returns it as the second item of the list.
        /// Only the session is checked here; no role rights are tested.
        /// </summary>
        public JsonResult FunPubGetProperties(ClsMappingEle objMappingEle)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                // The same bound instance supplies the fields that identify the cell and receives
                // the loaded values.
                objMappingEle.FunPubSelectByCell(objMappingEle);
                return Json(new List<object>() { true, objMappingEle }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Acts on a whole link base, which is named by the return id and role URI rather than by a
        /// posted element.
        /// </summary>
        public JsonResult FunPubRemoveAllMap(int PropPubIntReturnId, string PropPubStrRoleURI)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (!FunPriHasMappingAccess())
                {
                    return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                new ClsMapping().FunPubRemoveMappingByPreLnkBaseId(PropPubIntReturnId, PropPubStrRoleURI);
                return Json(new List<object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Matches FunPubRemoveAllMap but calls FunPubRemoveAllMappingByPreLnkBaseId. Which rows
        /// each call affects is decided inside ClsMapping.
        /// </summary>
        public JsonResult FunPubClearAllMap(int PropPubIntReturnId, string PropPubStrRoleURI)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (!FunPriHasMappingAccess())
                {
                    return Json(new List<object> { false, "Access denied" }, JsonRequestBehavior.AllowGet);
                }
                new ClsMapping().FunPubRemoveAllMappingByPreLnkBaseId(PropPubIntReturnId, PropPubStrRoleURI);
                return Json(new List<object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Fills the posted object with link-base-level properties and sends it back as the second
        /// list item. Only the session is checked.
        /// </summary>
        public JsonResult FunPubGetPreLinkBaseProperties(ClsMappingEle ObjGetProperties)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                new ClsMapping().FunPubFetchPreLinkBasePropeties(ObjGetProperties);
                return Json(new List<object>() { true, ObjGetProperties }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Saves link-base-level properties after the session check alone, and replies [true] or
        /// [false, text].
        /// </summary>
        public JsonResult FunPubSavePreLinkBaseProperties(ClsMappingEle objSaveProperties)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                new ClsMapping().FunPubSavePreLinkBasePropeties(objSaveProperties);
                return Json(new List<object>() { true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }
    }
}

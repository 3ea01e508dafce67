/*
 * Lists render instances and sends the browser to an external form page for the instance chosen.
 * Both actions need a login in Session["LoginId"] and the view right for this controller. Render
 * builds the target address from an app setting, the instance name, today's date and a map key
 * suffix. Failures are written through ClsErrorLog. After that, Index shows its view without a
 * model, while Render stores the error text in the session and redirects to the Error page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Configuration;
using WebiDEAL.Models;

namespace WebiDEAL.Controllers
{
    public class WebRenderController : Controller
    {
        // GET: /WebRender/

        public ActionResult Index()
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());

                // The view right alone decides access here; new or edit rights do not admit the
                // user.
                if (!objRoleAccess.PropPubIntHasView)
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                ClsWebRenderListModel objModel = new ClsWebRenderListModel();
                objModel.ObjEnWebRenderMod = new ClsWebRenderMst().Select();
                objModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                return View(objModel);
            }
            catch (Exception ex)
            {
                ClsErrorLog objError = new ClsErrorLog("WebRender", "", Session["LoginId"].ToString(), "WebREnder Index", "Error in WebRenderController/Index", ex.Message, ex.StackTrace);
                objError.Insert();
                // The fallback view is rendered with no model.
                return View();
            }
        }

        /// <summary>
        /// id is the instance name; id1 is appended to the map key.
        /// </summary>
        public ActionResult Render(string id, FormCollection coll,string id1)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());

                if (!objRoleAccess.PropPubIntHasView)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                ClsWebRenderMst obj = new ClsWebRenderMst();
                obj.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                string[] strArrFldName = { "Instancename" };
                string[] strArrFldValue = { id };
                // The audit entry pairs the field name Instancename with the instance id.
                ClsAudit objAudit = new ClsAudit("Render", ClsAudit.auditType.Insert, Session["LoginId"].ToString(), "Render Instance", strArrFldName, strArrFldValue);
                string InstName = id;

                DateTime dt = System.DateTime.Now;
               
                // The date uses the server's local clock in dd-MMM-yyyy form. id1 is joined
                // straight onto MapFolder, so id1 = "3" gives MAPKEY=MapFolder3.
                string Url = "http://" +ConfigurationManager.AppSettings["WebRenderIPAddress"] + "/Forms/McaIndex.aspx?ZF=" + InstName + "&COM=iDEAL Banking&DATE=" + dt.ToString("dd-MMM-yyyy") + "&MAPKEY=MapFolder" + id1 + "&TORGEN=0";
              
                return Redirect(Url);
            }
            catch (Exception ex)
            {
                ClsErrorLog objError = new ClsErrorLog("WebRender", "", Session["LoginId"].ToString(), "WebREnder Render", "Error in WebRenderController/Render", ex.Message, ex.StackTrace);
                objError.Insert();
                // The message and stack trace are saved under the session key Error before the
                // redirect.
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }
    }
}

/*
 * Serves the pages and AJAX calls for defining extraction queries. Each query belongs to a return
 * form and a template, reads from a source provider, and maps its result columns onto a fixed list
 * of staging columns taken from the StagingColumns app setting. Index shows the form and template
 * pickers. Create and Edit show a mapping grid on GET; on POST they flatten the posted grid into
 * pipe-delimited strings, save it, and redirect back to Index with the form and template
 * preselected. The JSON actions feed the page with templates, queries, a provider's table tree, a
 * sample query result with group flags, and status changes.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web.Mvc;
using CommonClass;
using WebiDEAL.Models;

#endregion

namespace WebiDEAL.Controllers
{
    /// <summary>
    /// Duration 0 keeps responses out of the output cache, so every request reruns the session and
    /// role checks and reloads the lists below.
    /// </summary>
    [OutputCache(Duration = 0, VaryByParam = "none")]
    public class ExtractController : Controller
    {
        #region Index

        /// <summary>
        /// FormId and TemplateId arrive when Create or Edit redirects back after saving, and the
        /// page then opens with that form and template already chosen. Without FormId both pickers
        /// start empty.
        /// </summary>
        public ActionResult Index(int? FormId, int? TemplateId)
        {
            try
            {
                // With no login in session the user is sent to Login before any role lookup,
                // because the lookups below call ToString on the session value.
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                // This two-argument overload returns the New, Edit and View flags for the screen
                // named by the controller route value. The three-argument overload used elsewhere
                // answers yes or no for a single right.
                var AccessToScreen =
                    new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(),
                                                           ControllerContext.RouteData.Values["Controller"].ToString()
                        );
                // Any one of New, Edit or View is enough to open the list page; only a user with
                // none of them is turned away.
                if (!(AccessToScreen.PropPubIntHasNew || AccessToScreen.PropPubIntHasEdit ||
                      AccessToScreen.PropPubIntHasView))
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                var ReturnPreLnkBaseModel = new ClsReturnPreLnkBase();
                ReturnPreLnkBaseModel.PropPubHasNew = AccessToScreen.PropPubIntHasNew;
                ReturnPreLnkBaseModel.PropPubHasEdit = AccessToScreen.PropPubIntHasEdit;
                ReturnPreLnkBaseModel.PropPubHasView = AccessToScreen.PropPubIntHasView;
                ReturnPreLnkBaseModel.PropPubEnOptions =
                    new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

                // Only forms active for this login are offered, as id and name pairs.
                ReturnPreLnkBaseModel.PropPubEnSelLstItmReturns =
                    new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString()).
                        Select(Frm => new SelectListItem { Value = Frm.PropPubIntId.ToString(), Text = Frm.PropPubStrName });

                // Starts as an empty sequence so the view gets a non-null template list even
                // before a form is chosen. Templates for a chosen form can be fetched through
                // GetTemplatesByForm.
                ReturnPreLnkBaseModel.PropPubEnSelLstItmPreLnkBases =
                    new List<SelectListItem>().AsEnumerable();


                // TemplateId is cast without a check, so a request carrying FormId must also carry
                // TemplateId. A null TemplateId throws here and ends on the error page through the
                // catch below.
                if (FormId != null)
                {
                    ReturnPreLnkBaseModel.PropPubBoolIsBack = true;
                    ReturnPreLnkBaseModel.PropPubIntId = (int)FormId;
                    ReturnPreLnkBaseModel.PropPubIntPreLnkBaseId = (int)TemplateId;
                    // Templates are loaded for the preselected form so the chosen TemplateId has a
                    // matching entry in the list.
                    ReturnPreLnkBaseModel.PropPubEnSelLstItmPreLnkBases =
                        new ClsPreLnkBase().FunPubSelectByReturnId(ReturnPreLnkBaseModel.PropPubIntId).
                            Select(dr => new SelectListItem { Value = dr.PropPubIntId.ToString(), Text = dr.PropPubStrName });
                }
                else
                {
                    ReturnPreLnkBaseModel.PropPubBoolIsBack = false;
                }
                return View(ReturnPreLnkBaseModel);
            }
            catch (Exception Ex)
            {
                // Logs the controller name, the login (an empty string when the session has none),
                // the route and the exception. The message and stack trace are then stored in
                // session under "Error" before redirecting to the Error controller.
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null,
                                Session["LoginId"] != null ? Session["LoginId"].ToString() : "",
                                "Error While listing", ControllerContext.RouteData.Route.ToString(), Ex.Message,
                                Ex.StackTrace).Insert();
                Session.Add("Error", (Ex.Message + Ex.StackTrace));
                return RedirectToAction("Index", "Error");
            }
        }

        #endregion

        #region Create

        /// <summary>
        /// Opens a blank mapping grid for a new query under return id1 and template id2, and
        /// requires the New right.
        /// </summary>
        public ActionResult Create(int id1, int id2)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                // This three-argument overload checks a single right, here New, for the screen
                // named by the route.
                if (
                    new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "New",
                                                           ControllerContext.RouteData.Values["Controller"].ToString()
                        ))
                {
                    // At first the model carries only the return and template ids; the provider
                    // list and staging rows are attached below.
                    var XEleExtrMod = new ClsExtractModel
                                          {
                                              PropPubIntReturnId = id1,
                                              PropPubIntTemplateId = id2
                                          };
                    // First throws when no form has id id1, so an unknown return id goes to the
                    // error page instead of a blank form.
                    var XEleReturn = new ClsReturn().FunPubSelectAll().
                        Where(Frm => Frm.PropPubIntId == XEleExtrMod.PropPubIntReturnId).First();
                    var XEleProvders = new ClsProviderModel().FunPubSelectAllActiveProviders().
                        Select(Prov => new SelectListItem { Value = Prov.PropPubIntProviderId.ToString(), Text = Prov.PropPubStrProviderName });
                    XEleExtrMod.PropPubEnSeleLstItmSourceProvider = XEleProvders;

                    // The staging columns come from the StagingColumns app setting, separated by
                    // pipes, and each entry becomes one grid row with no mapped column yet. For
                    // example, "A|B" gives rows A and B. If the setting is missing, Split is
                    // called on null and throws.
                    string[] ObjLocAryStrDstClmns = ConfigurationSettings.AppSettings["StagingColumns"].Split('|');
                    List<MapTable> XEleEnMTDestColmns = new List<MapTable>();
                    foreach (string dr in ObjLocAryStrDstClmns)
                    {
                        MapTable XEleMTDestClmn = new MapTable();
                        XEleMTDestClmn.DestColmnName = dr;
                        XEleEnMTDestColmns.Add(XEleMTDestClmn);
                    }
                    XEleExtrMod.PropPubEnMTDestColmns = XEleEnMTDestColmns;
                    XEleExtrMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    return View(XEleExtrMod);
                }
                else
                {
                    return RedirectToAction("Index", "NoAccess");
                }
            }
            catch (Exception Ex)
            {
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null,
                                Session["LoginId"] != null ? Session["LoginId"].ToString() : "",
                                "Error While allowing create", ControllerContext.RouteData.Route.ToString(), Ex.Message,
                                Ex.StackTrace).Insert();
                Session.Add("Error", (Ex.Message + Ex.StackTrace));
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// Creates value
        /// </summary>
        /// <returns>Index if success and Create if fail</returns>
        [HttpPost]
        public ActionResult Create(string id1, string id2, FormCollection Collection, ClsExtractModel ObjExtrMod)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "New",
                                                            ControllerContext.RouteData.Values["Controller"].ToString()))
                {
                    return RedirectToAction("Index", "NoAccess");
                }

                // The grid posts every row under the same field names, and FormCollection joins
                // repeated values with commas, so splitting gives one array per grid column.
                // DestColmnName and MapColmnName are paired by index, so the map array must be at
                // least as long as the destination array or the loops below throw. A missing field
                // returns null and Split throws.
                string[] XEleStrAryDstClmns = Collection["DestColmnName"].Split(',');
                string[] XEleStrAryMapClmns = Collection["MapColmnName"].Split(',');
                string[] XEleStrAryChkSlctd = Collection["TrChkSelect"].Split(',');
                // A true result means the name is taken, and the form is redisplayed with an error
                // on the name field. Create passes 0 as the second argument; Edit passes the
                // query's own id.
                if (ObjExtrMod.FunPubIsQueryNameAlreadyExists(ObjExtrMod.PropPubStrQueryName, 0))
                {
                    // Rebuilds the grid rows from the posted arrays so the user's mappings survive
                    // the redisplay.
                    var MTs = new List<MapTable>();
                    for (int i = 0; i < XEleStrAryDstClmns.Count(); i++)
                    {
                        var XEleMapTable = new MapTable
                                               {
                                                   DestColmnName = XEleStrAryDstClmns[i],
                                                   MapColmnName = XEleStrAryMapClmns[i]
                                               };
                        MTs.Add(XEleMapTable);
                    }
                    ObjExtrMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    ObjExtrMod.PropPubEnMTDestColmns = MTs;
                    ModelState.AddModelError("PropPubStrQueryName", "Already Exists");
                    // As in the GET, First throws if the posted return id is not an active form.
                    var XEleReturn1 = new ClsReturn().FunPubSelectAllActiveForms().
                        Where(Frm => Frm.PropPubIntId == ObjExtrMod.PropPubIntReturnId).First();
                    var XEleProvders1 = new ClsProviderModel().FunPubSelectAllActiveProviders().
                        Select(Prov => new SelectListItem { Value = Prov.PropPubIntProviderId.ToString(), Text = Prov.PropPubStrProviderName });

                    // The provider's table tree is loaded only when exactly one active provider
                    // has the posted id. Otherwise, including when no provider was chosen, an
                    // empty list is supplied so the view still gets a sequence.
                    if (XEleProvders1.Where(Prov => Prov.Value == ObjExtrMod.PropPubStrSourceProviderId).Count() == 1)
                    {
                        ObjExtrMod.PropPubEnColLstTblClmn = new ClsCollapsibleList().FunAllT(ObjExtrMod.PropPubStrSourceProviderId);
                    }
                    else
                    {
                        ObjExtrMod.PropPubEnColLstTblClmn = new List<ClsCollapsibleList>().AsEnumerable();
                    }
                    ObjExtrMod.PropPubEnSeleLstItmSourceProvider = XEleProvders1;
                    return View(ObjExtrMod);
                }
                else
                {
                    // Flattens the grid into destination~mapped pairs joined by pipes. For
                    // example, Dest [A,B] and Map [x,y] give "A~x|B~y", and TrimEnd drops the
                    // trailing pipe. Edit GET splits this string back on the same two characters,
                    // so neither may appear inside a column name.
                    var XEleStrQuryMpng = new System.Text.StringBuilder();
                    for (int i = 0; i < XEleStrAryDstClmns.Length; i++)
                    {
                        XEleStrQuryMpng.Append(XEleStrAryDstClmns[i] + "~" + XEleStrAryMapClmns[i] + "|");
                    }
                    ObjExtrMod.PropPubStrMappedFields = XEleStrQuryMpng.ToString().TrimEnd('|');
                    XEleStrQuryMpng = new System.Text.StringBuilder();
                    // Checked group values are stored as posted, joined by pipes, for example
                    // "c~true|d~false". GetQueryResult reads each entry back by splitting on the
                    // tilde and parsing the part after it with bool.Parse.
                    foreach (string dr in XEleStrAryChkSlctd)
                    {
                        XEleStrQuryMpng.Append(dr + "|");
                    }
                    ObjExtrMod.PropPubStrMappedGroups = XEleStrQuryMpng.ToString().TrimEnd('|');

                    // The insert runs before the audit row, so a failed insert throws into the
                    // catch and no audit is written.
                    new ClsExtractModel().FunPubInsertQuery(ObjExtrMod);
                    new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Insert, Session["LoginId"].ToString(),
                        "Query created",
                        null, null)
                        .FunPubInsertAudit();
                    // Redirecting with FormId and TemplateId reopens Index with this form and
                    // template preselected.
                    return RedirectToAction("Index", new
                                                         {
                                                             FormId = ObjExtrMod.PropPubIntReturnId,
                                                             TemplateId = ObjExtrMod.PropPubIntTemplateId
                                                         });
                }
            }
            catch (Exception Ex)
            {
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null,
                                Session["LoginId"] != null ? Session["LoginId"].ToString() : "",
                                "Error While Creating", ControllerContext.RouteData.Route.ToString(), Ex.Message,
                                Ex.StackTrace).Insert();
                Session.Add("Error", (Ex.Message + Ex.StackTrace));
                return RedirectToAction("Index", "Error");
            }
        }

        #endregion

        #region Edit

        /// <summary>
        /// Loads a saved query for editing and requires the Edit right. QueryId stays a string and
        /// goes to FunPubSelectQuery unchanged.
        /// </summary>
        public ActionResult Edit(int ReturnId, string QueryId)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                if (
                    new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit",
                                                           ControllerContext.RouteData.Values["Controller"].ToString()
                        ))
                {
                    var XEleQuryRq = new ClsExtractModel().FunPubSelectQuery(ReturnId, QueryId);
                    // Uses the saved query's own return id; First throws if that form is not among
                    // the active forms, which ends on the error page.
                    var XEleReturn = new ClsReturn().FunPubSelectAllActiveForms().
                        Where(Frm => Frm.PropPubIntId == XEleQuryRq.PropPubIntReturnId).First();
                    var XEleProvders = new ClsProviderModel().FunPubSelectAllActiveProviders().
                        Select(Prov => new SelectListItem { Value = Prov.PropPubIntProviderId.ToString(), Text = Prov.PropPubStrProviderName });
                    // As in Create, the table tree is built only for a single matching provider.
                    // Here a failure while building it is swallowed and leaves the property null,
                    // so the edit page still opens. The view can therefore receive null as well as
                    // an empty list.
                    if (XEleProvders.Where(Prov => Prov.Value == XEleQuryRq.PropPubStrSourceProviderId).Count() == 1)
                    {
                        try
                        {

                            XEleQuryRq.PropPubEnColLstTblClmn = new ClsCollapsibleList().FunAllT(XEleQuryRq.PropPubStrSourceProviderId);
                        }
                        catch (Exception)
                        {
                            XEleQuryRq.PropPubEnColLstTblClmn = null;
                        }
                    }
                    else
                    {
                        XEleQuryRq.PropPubEnColLstTblClmn = new List<ClsCollapsibleList>().AsEnumerable();
                    }
                    XEleQuryRq.PropPubEnSeleLstItmSourceProvider = XEleProvders;
                    // The grid is rebuilt from the current StagingColumns setting rather than from
                    // the saved string. Columns added to the setting appear unmapped, and saved
                    // pairs for columns no longer listed are not shown.
                    string[] ObjLocAryStrDstClmns =
                        ConfigurationSettings.AppSettings["StagingColumns"].Split('|');
                    List<MapTable> XEleEnMTDestColmns = new List<MapTable>();
                    foreach (var ObjLocDtrClmnName in ObjLocAryStrDstClmns)
                    {
                        MapTable XEleMTDestClmn = (new MapTable() { DestColmnName = ObjLocDtrClmnName });

                        // Finds the saved pair whose part before the tilde equals this staging
                        // column and takes the part after it. With setting "A|B|C" and saved
                        // "A~x|C~z", the rows become A→x, B→empty and C→z. If a column appears
                        // twice in the saved string, the first pair wins.
                        IEnumerable<string> Objstrs =
                               XEleQuryRq.PropPubStrMappedFields.Split('|').
                                   Where(
                                       dr => dr.Split('~')[0] == ObjLocDtrClmnName).
                                   Select(dr => dr.Split('~')[1]);

                        if (Objstrs.Count() > 0)
                        {

                            XEleMTDestClmn.MapColmnName = Objstrs.First();
                        }
                        else
                        {
                            XEleMTDestClmn.MapColmnName = string.Empty;
                        }

                        XEleEnMTDestColmns.Add(XEleMTDestClmn);
                    }
                    XEleQuryRq.PropPubEnMTDestColmns = XEleEnMTDestColmns;
                    XEleQuryRq.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    return View(XEleQuryRq);
                }
                else
                {
                    return RedirectToAction("Index", "NoAccess");
                }
            }
            catch (Exception Ex)
            {
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null,
                                Session["LoginId"].ToString(),
                                "Error While allowing edit", ControllerContext.RouteData.Route.ToString(), Ex.Message,
                                Ex.StackTrace).Insert();
                Session.Add("Error", (Ex.Message + Ex.StackTrace));
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// Saves changes to an existing query using the same flattening as Create. A taken name,
        /// checked with the query's own id as the second argument, redisplays the form with an
        /// error.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(FormCollection Collection, ClsExtractModel ObjExtrMod)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                // Same positional pairing as Create: the i-th destination goes with the i-th
                // mapped column.
                string[] XEleStrAryDstClmns = Collection["DestColmnName"].Split(',');
                string[] XEleStrAryMapClmns = Collection["MapColmnName"].Split(',');
                string[] XEleStrAryChkSlctd = Collection["TrChkSelect"].Split(',');
                if (ObjExtrMod.FunPubIsQueryNameAlreadyExists(ObjExtrMod.PropPubStrQueryName,
                                                              ObjExtrMod.PropPubIntQueryId))
                {
                    List<MapTable> MTs = new List<MapTable>();
                    for (int i = 0; i < XEleStrAryDstClmns.Count(); i++)
                    {
                        MapTable XEleMapTable = new MapTable();
                        XEleMapTable.DestColmnName = XEleStrAryDstClmns[i];
                        XEleMapTable.MapColmnName = XEleStrAryMapClmns[i];
                        MTs.Add(XEleMapTable);
                    }
                    ObjExtrMod.PropPubEnMTDestColmns = MTs;
                    ObjExtrMod.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    ModelState.AddModelError("PropPubStrQueryName", "Already Exists");
                    // As in Create, First throws if the posted return id is not an active form.
                    var XEleReturn1 = new ClsReturn().FunPubSelectAllActiveForms().
                        Where(Frm => Frm.PropPubIntId == ObjExtrMod.PropPubIntReturnId).First();
                    var XEleProvders1 = new ClsProviderModel().FunPubSelectAllActiveProviders().
                        Select(Prov => new SelectListItem { Value = Prov.PropPubIntProviderId.ToString(), Text = Prov.PropPubStrProviderName });

                    if (XEleProvders1.Where(Prov => Prov.Value == ObjExtrMod.PropPubStrSourceProviderId).Count() == 1)
                    {
                        ObjExtrMod.PropPubEnColLstTblClmn = new ClsCollapsibleList().FunAllT(ObjExtrMod.PropPubStrSourceProviderId);
                    }
                    else
                    {
                        ObjExtrMod.PropPubEnColLstTblClmn = new List<ClsCollapsibleList>().AsEnumerable();
                    }
                    ObjExtrMod.PropPubEnSeleLstItmSourceProvider = XEleProvders1;
                    return View(ObjExtrMod);
                }
                else
                {
                    var XEleStrQuryMpng = new System.Text.StringBuilder();
                    for (int i = 0; i < XEleStrAryDstClmns.Length; i++)
                    {
                        XEleStrQuryMpng.Append(XEleStrAryDstClmns[i] + "~" + XEleStrAryMapClmns[i] + "|");
                    }
                    ObjExtrMod.PropPubStrMappedFields = XEleStrQuryMpng.ToString().TrimEnd('|');
                    XEleStrQuryMpng = new System.Text.StringBuilder();
                    foreach (var dr in XEleStrAryChkSlctd)
                    {
                        XEleStrQuryMpng.Append(dr + "|");
                    }
                    ObjExtrMod.PropPubStrMappedGroups = XEleStrQuryMpng.ToString().TrimEnd('|');
                    // Updates by the PropPubIntQueryId bound from the form, so the form must post
                    // that id back. An Update audit row follows only if the update does not throw.
                    new ClsExtractModel().FunPubUpdateQuery(ObjExtrMod.PropPubIntQueryId, ObjExtrMod);
                    new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(),
                   "Query updated",
                null, null)
                    .FunPubInsertAudit();
                    return RedirectToAction("Index", new
                                                         {
                                                             FormId = ObjExtrMod.PropPubIntReturnId,
                                                             TemplateId = ObjExtrMod.PropPubIntTemplateId
                                                         });
                }
            }
            catch (Exception Ex)
            {
                // The failing query's id goes into the log entry's second field.
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), ObjExtrMod.PropPubIntQueryId.ToString(),
                                Session["LoginId"].ToString(),
                                "Error While Editing", ControllerContext.RouteData.Route.ToString(), Ex.Message,
                                Ex.StackTrace).Insert();
                Session.Add("Error", (Ex.Message + Ex.StackTrace));
                return RedirectToAction("Index", "Error");
            }
        }

        #endregion

        /// <summary>
        /// Returns a two-item array: true and the table tree of the chosen provider, or, after
        /// logging, false and the exception message.
        /// </summary>
        public JsonResult GetTbleClmnsByProvider(ClsExtractModel ObjLocExtrMod)
        {
            try
            {
                var XEleColLstTblClmn = new ClsCollapsibleList().FunAllT(ObjLocExtrMod.PropPubStrSourceProviderId);
                return Json(new List<object>
                                {
                                    true, XEleColLstTblClmn
                                }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception Ex)
            {
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null, Session["LoginId"].ToString(),
                "Error While Creating", ControllerContext.RouteData.Route.ToString(), Ex.Message,
                Ex.StackTrace).Insert();
                return Json(new List<object>
                                {
                                    false, Ex.Message
                                }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Runs the posted query text against the chosen provider and returns a two-item array of
        /// table structure and status. The status "1" means success; any other string is a message
        /// and comes with an empty structure.
        /// </summary>
        public JsonResult GetQueryResult(ClsExtractModel ObjLocExtrMod)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { new ClsTableStruct(), "Session expired" }, JsonRequestBehavior.AllowGet);
                }
                ClsRoleAccess ObjRoleAcc = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                // Running a query needs New or Edit; View alone gets "No access".
                if (!ObjRoleAcc.PropPubIntHasNew && !ObjRoleAcc.PropPubIntHasEdit)
                {
                    return Json(new List<object> { new ClsTableStruct(), "No access" }, JsonRequestBehavior.AllowGet);
                }
                // int.Parse throws on an empty or non-numeric provider id. That lands in the catch
                // and is returned as the message.
                ClsTableStruct XEleTableStruct = new ClsTableStruct()
                   .FunPubAllGetTblStructData(
                       new ClsExtractModel()
                           .FunPubExecuteQuery(ObjLocExtrMod.PropPubStrQuery, int.Parse(ObjLocExtrMod.PropPubStrSourceProviderId)
                           ));

                // The saved query is loaded only to recover its group flags. When it is null, the
                // columns are still listed but MapColumnIsGroup is left unset.
                ClsExtractModel ObjLocXEleQuery = new ClsExtractModel().FunPubSelectQuery(ObjLocExtrMod.PropPubIntReturnId, ObjLocExtrMod.PropPubIntQueryId.ToString());

                List<MapTablesIsGroup> XEleLstMapTablesIsGroup = new List<MapTablesIsGroup>();

                // Adds one entry per result column, in result order, with the flag saved for it.
                // With saved groups "c~true|d~false" and result columns c, d and e, the flags are
                // c true, d false and e false.
                foreach (var ObjLocDtrClmnName in XEleTableStruct.ObjPubLstStrClmnNames)
                {
                    MapTablesIsGroup XEleMapTablesIsGroup = (new MapTablesIsGroup() { MapColmnName = ObjLocDtrClmnName });

                    if (ObjLocXEleQuery != null)
                    {
                        IEnumerable<string> Objstrs =
                               ObjLocXEleQuery.PropPubStrMappedGroups.Split('|').
                                   Where(dr => dr.Split('~')[0] == ObjLocDtrClmnName).
                                   Select(dr => dr.Split('~')[1]);
                        if (Objstrs.Count() > 0)
                        {
                            XEleMapTablesIsGroup.MapColumnIsGroup = bool.Parse(Objstrs.First());
                        }
                        else
                        {
                            XEleMapTablesIsGroup.MapColumnIsGroup = false;
                        }
                    }

                    XEleLstMapTablesIsGroup.Add(XEleMapTablesIsGroup);
                }
                // The flags travel inside the same table structure, so the client gets data and
                // group settings in one response.
                XEleTableStruct.PropPubMapGroups = XEleLstMapTablesIsGroup;

                return Json(new List<object>
                                {
                                    XEleTableStruct, "1"
                                }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception Ex)
            {
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null, Session["LoginId"].ToString(),
                "Error While Creating", ControllerContext.RouteData.Route.ToString(), Ex.Message,
                Ex.StackTrace).Insert();
                return Json(new List<object>
                                {
                                    new ClsTableStruct(), Ex.Message
                                }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Returns the staging columns from StagingColumns as rows with empty mappings, whatever
        /// model is passed in.
        /// </summary>
        public JsonResult GetColumnsByTableResult(ClsExtractModel ObjLocExtrMod)
        {
            string[] ObjLocAryStrDstClmns =
                       ConfigurationSettings.AppSettings["StagingColumns"].Split('|');

            return Json(ObjLocAryStrDstClmns.Select(dr=>new MapTable { DestColmnName = dr,MapColmnName=""}) ,
                        JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns template id and name pairs for the given form id, turned into a list with ToList
        /// before serializing.
        /// </summary>
        public JsonResult GetTemplatesByForm(ClsReturnPreLnkBase ObjMapping)
        {
            return Json(new ClsPreLnkBase().FunPubSelectByReturnId(ObjMapping.PropPubIntId).
                            Select(dr => new SelectListItem { Value = dr.PropPubIntId.ToString(), Text = dr.PropPubStrName })
                            .ToList(),
                        JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the saved queries for a form and template, serialized whole as the model type.
        /// </summary>
        public JsonResult GetQuerriesByTemplate(ClsReturnPreLnkBase ObjMapping)
        {
            IEnumerable<ClsExtractModel> XEleExtrlst =
                new ClsExtractModel().FunPubSelectQueryByPreLnkBaseId(ObjMapping.PropPubIntId,
                                                                      ObjMapping.PropPubIntPreLnkBaseId);
            return Json(XEleExtrlst, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Changes a query's status through the bound model, for users with the Edit right. The ||
        /// stops at a null session value, so ToString is only reached with a login present. Returns
        /// false with no change otherwise, and true after the update and audit.
        /// </summary>
        public JsonResult ChangeQueryStatus(ClsExtractModel ObjLocExtrMod)
        {
            if (Session["LoginId"] == null ||
                !new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit",
                                                        ControllerContext.RouteData.Values["Controller"].ToString()))
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
            ObjLocExtrMod.FunPubUpdateStatus();
            new ClsAudit(ControllerContext.RouteData.Values["Controller"].ToString(), ClsAudit.auditType.Update, Session["LoginId"].ToString(),
                    "Query updated",
                null, null)
                           .FunPubInsertAudit();
            return Json(true, JsonRequestBehavior.AllowGet);
        }
    }
}

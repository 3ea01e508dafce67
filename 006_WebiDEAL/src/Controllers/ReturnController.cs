/*
 * Serves the MVC pages and AJAX calls that create and edit returns and the presentation link bases
 * that belong to them. Most actions first require a LoginId in session and a role check through
 * ClsRoleAccess, then load models, fill menu and dropdown data, and render a view. Saving a return
 * with a chosen XSD loads the whole taxonomy into the static TaxonomyManaging._DTS. It then builds
 * link bases from the definition linkbase, the presentation linkbase or uploaded table linkbase
 * files, numbering links, primary elements and domain members with counters passed by ref. Uploads
 * land under RepositoryPath plus XmlDataBasePath plus the return id, and zip entries and the
 * chosen XSD path are resolved through FunPriGetPathInFolder, which throws unless they stay inside
 * that folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections;
using System.Configuration;
using WebiDEAL.Models;
using TaxonomyLoader;
using CommonClass;
using System.IO;
using Microsoft.Office.Interop.Excel;
using TblLinkBase;

namespace WebiDEAL.Controllers
{
    public class ReturnController : Controller
    {
        #region AlternateText

        /// <summary>
        /// Stores both ids in ViewData so the form can post them back, and sets PostBackMode to
        /// empty so the view knows no save has happened yet. It then renders the link base that
        /// ClsPreLnkBase.FunPubSelect returns for the pair.
        /// </summary>
        public ActionResult AlternateText(int IntReturnId, int IntPreLnkBaseId)
        {
            ViewData["IntReturnId"] = IntReturnId;
            ViewData["IntPreLnkBaseId"] = IntPreLnkBaseId;
            ViewData["PostBackMode"] = string.Empty;

            return View(new ClsPreLnkBase().FunPubSelect(IntReturnId, IntPreLnkBaseId));
        }

        /// <summary>
        /// Needs a session LoginId and the "Edit" right on this controller; without either the user
        /// is redirected before anything is written. Only PostBackMode "SAVE" stores the domain
        /// list for StrDimension; any other mode just re-renders the same link base with the posted
        /// values echoed back in ViewData.
        /// </summary>
        [HttpPost]
        public ActionResult AlternateText(string PostBackMode, int IntReturnId, int IntPreLnkBaseId, string StrDimension, IEnumerable<ClsDoms> LstDoms)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            if (!new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), "Edit", ControllerContext.RouteData.Values["Controller"].ToString()))
            {
                return RedirectToAction("Index", "NoAccess");
            }
            // MVC HTML helpers prefer ModelState values over model values, so clearing it makes
            // the view show the data reloaded by FunPubSelect below rather than what the form
            // posted.
            ModelState.Clear();

            if (PostBackMode == "SAVE")
            {
                // Stores LstDoms against the dimension named by StrDimension for this return and
                // link base. The view is then built from a fresh select, so it shows what was
                // stored.
                new ClsDimDoms().FunPubSave(IntReturnId, IntPreLnkBaseId, StrDimension, LstDoms);
            }

            ViewData["IntReturnId"] = IntReturnId;
            ViewData["IntPreLnkBaseId"] = IntPreLnkBaseId;
            ViewData["PostBackMode"] = PostBackMode;
            ViewData["StrDimension"] = StrDimension;

            return View(new ClsPreLnkBase().FunPubSelect(IntReturnId, IntPreLnkBaseId));
        }

        #endregion

        #region Index

        /// <summary>
        /// Lists every return. A user needs at least one of the edit, view or new rights to get
        /// here; the three flags are copied onto the list model so the view can offer actions per
        /// right.
        /// </summary>
        public ActionResult Index()
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess ObjRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());

            // All three rights missing is the only case that is turned away; any single right is
            // enough to see the list.
            if (!ObjRoleAccess.PropPubIntHasEdit && !ObjRoleAccess.PropPubIntHasView && !ObjRoleAccess.PropPubIntHasNew)
            {
                return RedirectToAction("Index", "NoAccess");
            }

            ClsReturnList ObjReturnList = new ClsReturnList();
            ObjReturnList.PropPubLstReturns = new ClsReturn().FunPubSelectAll();
            ObjReturnList.PropPubHasEdit = ObjRoleAccess.PropPubIntHasEdit;
            ObjReturnList.PropPubHasView = ObjRoleAccess.PropPubIntHasView;
            ObjReturnList.PropPubHasNew = ObjRoleAccess.PropPubIntHasNew;
            ObjReturnList.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            ObjReturnList.PropPubStrArrUnitScaleDetails = new ClsUnitScaleDetailsCollection().FunPubFillUnitDetails();

            return View(ObjReturnList);
        }
        #endregion

        #region Edit

        /// <summary>
        /// Opening a return for editing needs the edit or view right; the new right alone redirects
        /// to NoAccess. The stored return is loaded by id and then given the period dropdown, the
        /// menus and the unit scale details the view needs.
        /// </summary>
        public ActionResult Edit(int PropPubIntId)
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess ObjRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());

            if (!ObjRoleAccess.PropPubIntHasEdit && !ObjRoleAccess.PropPubIntHasView)
            {
                return RedirectToAction("Index", "NoAccess");
            }

            ClsReturn ObjReturn = new ClsReturn().FunPubSelect(PropPubIntId);

            // Periods become dropdown items with the id as a string value, e.g. period id 4 with
            // name "Quarterly" gives Value "4" and Text "Quarterly".
            ObjReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });

            ObjReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            ObjReturn.PropPubStrArrUnitScaleDetails = new ClsUnitScaleDetailsCollection().FunPubFillUnitDetails();
            return View(ObjReturn);
        }
        #endregion
        #region Split
        /// <summary>
        /// Shows the link base named PreLinkBase of return ReturnId so it can be split. ReturnId is
        /// stored in ViewData as VDReturnId, the name the POST action binds it back from.
        /// </summary>
        public ActionResult Split(int ReturnId, string PreLinkBase)
        {
            ViewData["VDReturnId"] = ReturnId;

            ClsPreLnkBase objPreLnkBase = new ClsPreLnkBase().FunPubSelect(ReturnId, PreLinkBase);
            objPreLnkBase.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

            return View(objPreLnkBase);
        }

        /// <summary>
        /// PreLnkBaseIsExists on the new split name decides the outcome. True splits the link base
        /// and returns to the Edit page of the return. False attaches "Already exists" to
        /// PropPubStrName and redisplays the form with VDReturnId restored, so the next post still
        /// carries it. Menus are filled before the branch because either path may render the view.
        /// </summary>
        [HttpPost]
        public ActionResult Split(int VDReturnId, ClsPreLnkBase objPreLnkBase)
        {
            objPreLnkBase.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());

            if (PreLnkBaseIsExists(objPreLnkBase.PropPubStrSplitName, VDReturnId, objPreLnkBase.PropPubStrRoleURI))
            {
                objPreLnkBase.FunPubSplit(VDReturnId);
                return RedirectToAction("Edit", "Return", new { PropPubIntId = VDReturnId });
            }
            else
            {
                ModelState.AddModelError("PropPubStrName", "Already exists");
                ViewData["VDReturnId"] = VDReturnId;
                return View(objPreLnkBase);
            }
        }


        /// <summary>
        /// Answers an AJAX call with a JSON array whose first item is the success flag: [true,
        /// true] after a copy, or [false, message] otherwise. A lost session is reported as a
        /// message instead of a redirect. Any exception is caught and returned as [false, message
        /// plus stack trace] rather than reaching the error page.
        /// </summary>
        public JsonResult FunPubCopyPreLnkBase(int ReturnId, string PreLinkBase, string NewPreLnkName)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                // The new name is checked together with the source link base name passed as PLBId;
                // a true result lets the copy go ahead, false returns the "already exists"
                // message. Both names are trimmed before FunPubCopy.
                if (PreLnkBaseIsExists(NewPreLnkName, ReturnId, PreLinkBase))
                {
                    new ClsPreLnkBase().FunPubCopy(ReturnId, PreLinkBase.Trim(), NewPreLnkName.Trim());

                    return Json(new List<object> { true, true }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(new List<object>() { false, "Presentation Link Base Name already exists" }, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception ex)
            {
                return Json(new List<object>() { false, ex.Message + " " + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Works like the copy action, with the same session check, name check and JSON shape, but
        /// calls FunPubRename on the trimmed names.
        /// </summary>
        public JsonResult FunPubRenamePreLnkBase(int ReturnId, string PreLinkBase, string NewPreLnkName)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                if (PreLnkBaseIsExists(NewPreLnkName, ReturnId, PreLinkBase))
                {
                    new ClsPreLnkBase().FunPubRename(ReturnId, PreLinkBase.Trim(), NewPreLnkName.Trim());

                    return Json(new List<object> { true, true }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(new List<object>() { false, "Presentation Link Base Name already exists" }, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception ex)
            {
                return Json(new List<object>() { false, ex.Message + " " + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }
        #endregion
        #region Edit

        /// <summary>
        /// PropPubStrPostBackMode picks one of COPY, SAVE, UPLOAD or RESETTAX, compared after
        /// ToUpper so case does not matter; other values go straight to the shared tail that
        /// refills the dropdowns and re-renders. Any exception, including a null mode failing at
        /// ToUpper, is logged through ClsErrorLog, stored in session under "Error" and redirected
        /// to the error page.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(ClsReturn objReturn, bool BoolIsIncludeDomMem)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                // A false result from RetutnNameIsExists for the posted name and id stops the post
                // before any mode runs. The stored return is reloaded so the form shows database
                // values, the name field gets "Already Exists", and the view is returned.
                if (!RetutnNameIsExists(objReturn.PropPubStrName, objReturn.PropPubIntId))
                {
                    ModelState.AddModelError("PropPubStrName", "Already Exists");
                    objReturn = new ClsReturn().FunPubSelect(objReturn.PropPubIntId);
                    objReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    objReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });
                    objReturn.PropPubStrArrUnitScaleDetails = new ClsUnitScaleDetailsCollection().FunPubFillUnitDetails();
                    return View(objReturn);
                }
                else if (objReturn.PropPubStrPostBackMode.ToUpper() == "COPY")
                {
                    // COPY reloads the saved return, discarding the posted edits, and then falls
                    // through to the shared tail.
                    objReturn = new ClsReturn().FunPubSelect(objReturn.PropPubIntId);
                }
                else if (objReturn.PropPubStrPostBackMode.ToUpper() == "SAVE")
                {
                    // An existing return (id not zero) is updated, with link bases built or
                    // updated first when an XSD is set. A new return (id 0) is inserted through
                    // FunPubSave, and the object it returns becomes the model for the view.
                    if (objReturn.PropPubIntId != 0)
                    {
                        if (objReturn.PropPubStrXSDPath != null)
                        {
                            // The absolute XSD path is the configured repository root, the XML
                            // database folder, the return id and "Taxonomy" joined with the posted
                            // relative path. FunPriGetPathInFolder throws if that path resolves
                            // outside the folder, e.g. for "../other.xsd".
                            String StrExpXSDPath = FunPriGetPathInFolder(System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId + "//Taxonomy", objReturn.PropPubStrXSDPath);
                            List<ClsPreLnkBase> LstPreLnkBase = new List<ClsPreLnkBase>();

                            TaxonomyLoading loading = new TaxonomyLoading(null, null, null);
                            // LoadEntireTaxonomy fills the static TaxonomyManaging._DTS that the
                            // ContentBuild methods and the ClsCommon label and prefix helpers
                            // read, so it has to run before them. Forward slashes are turned into
                            // backslashes first.
                            loading.LoadEntireTaxonomy(StrExpXSDPath.Replace("/", "\\"), true, true);
                            TaxonomyManaging txm1 = loading.txm1;

                            // Link bases are generated only when the return has none yet. When the
                            // form posted existing ones they are updated instead, though the
                            // taxonomy above is still loaded.
                            if (objReturn.PropPubLstPreLnkBase == null || objReturn.PropPubLstPreLnkBase.Count() == 0)
                            {
                                List<XsdElement> LstXsdEles = new List<XsdElement>();
                                List<XsdElement> LstXsdElesRemoved = new List<XsdElement>();
                                // Flattens every element of every loaded schema into one working
                                // list. The definition builder moves elements out of it as they
                                // are placed, while the presentation and table builders only read
                                // it.
                                foreach (XsdSchema derivedFromSchema in TaxonomyManaging._DTS.XsdSchemas)
                                {
                                    foreach (XsdElement element in derivedFromSchema.Elements)
                                    {
                                        LstXsdEles.Add(element);
                                    }
                                }
                                // The counters are passed by ref so the builders can number link
                                // bases across the whole run; each builder resets the domain and
                                // primary counters to 1 per link or table.
                                Int32 CntPreLnk = 1;
                                Int32 IntDomCnt = 1;
                                Int32 IntPriCnt = 1;

                                // PropPubStrPriDimDomLoadCriteria selects the source:
                                // "DEFINITION", "PRESENTATION" or "TABLE", compared
                                // case-sensitively. Any other value leaves LstPreLnkBase empty,
                                // and FunPubSavePreLnkBases still runs.
                                if (objReturn.PropPubStrPriDimDomLoadCriteria == "DEFINITION")
                                {
                                    ContentBuildByDefinitionLinkBase(LstPreLnkBase, LstXsdEles, LstXsdElesRemoved, ref CntPreLnk, ref IntDomCnt, ref IntPriCnt, BoolIsIncludeDomMem);
                                }
                                else if (objReturn.PropPubStrPriDimDomLoadCriteria == "PRESENTATION")
                                {
                                    ContentBuildByPresentationLinkBase(LstPreLnkBase, LstXsdEles, ref CntPreLnk, ref IntDomCnt, ref IntPriCnt, BoolIsIncludeDomMem);
                                }
                                else if (objReturn.PropPubStrPriDimDomLoadCriteria == "TABLE")
                                {
                                    ContentBuildByTableLinkbase(objReturn, LstPreLnkBase, LstXsdEles, ref CntPreLnk, ref IntDomCnt, ref IntPriCnt);
                                }

                                // Only a null list is replaced by the built one; a posted list
                                // that is non-null but empty stays as it is when
                                // FunPubSavePreLnkBases runs.
                                if (objReturn.PropPubLstPreLnkBase == null)
                                {
                                    objReturn.PropPubLstPreLnkBase = LstPreLnkBase.AsEnumerable();
                                }

                                objReturn.FunPubSavePreLnkBases();
                            }
                            else
                            {
                                objReturn.FunPubUpdatePreLnkBases();
                            }
                        }
                        // The return row is updated on every SAVE of an existing return, with or
                        // without an XSD, and then reloaded so the view shows stored values.
                        objReturn.FunPubUpdate();
                        objReturn = new ClsReturn().FunPubSelect(objReturn.PropPubIntId);
                    }
                    else
                    {
                        objReturn = objReturn.FunPubSave();
                    }
                }
                else if (objReturn.PropPubStrPostBackMode.ToUpper() == "UPLOAD")
                {
                    // UPLOAD expects the taxonomy zip in the form field "PropPubStrTaxonomyPath".
                    // An upload of length 0 changes nothing, and the view is re-rendered without
                    // an XSD list.
                    HttpPostedFileBase UploadedTaxOnFile = Request.Files["PropPubStrTaxonomyPath"];
                    String path = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId + "//Taxonomy";
                    if (UploadedTaxOnFile.ContentLength > 0)
                    {
                        if (!Directory.Exists(path))
                            Directory.CreateDirectory(path);

                        String StrZipFileName = Path.GetFileName(UploadedTaxOnFile.FileName);
                        // The zip is kept under its own file name inside the Taxonomy folder;
                        // Path.GetFileName drops any folder part sent by the client, e.g.
                        // "C:\files\tax.zip" becomes "tax.zip".
                        UploadedTaxOnFile.SaveAs(Path.Combine(path, StrZipFileName));
                        List<string> LstZipEntries = new List<string>();
                        // Each entry name is checked before extraction. The value
                        // FunPriGetPathInFolder returns is not kept; the call makes an entry that
                        // resolves outside the folder throw, so the catch block runs before
                        // UnZipFiles writes any file.
                        foreach (string file in ZipUtil.GetZipFileNames("", UploadedTaxOnFile.InputStream))
                        {
                            FunPriGetPathInFolder(path, file);
                            LstZipEntries.Add(file);
                        }
                        ZipUtil.UnZipFiles(Path.Combine(path, StrZipFileName), path, "", true);

                        List<SelectListItem> LstXSD = new List<SelectListItem>();
                        // Only entries ending in ".xsd", ignoring case, are offered as the schema
                        // to pick. The entry name serves as both value and text, and the chosen
                        // value comes back later as PropPubStrXSDPath.
                        foreach (string file in LstZipEntries)
                        {
                            if (file.ToLower().EndsWith(".xsd"))
                            {
                                LstXSD.Add(new SelectListItem { Value = file, Text = file });
                            }
                        }
                        objReturn.PropPubXsdFiles = LstXSD.AsEnumerable();
                    }
                }
                else if (objReturn.PropPubStrPostBackMode.ToUpper() == "RESETTAX")
                {
                    // RESETTAX deletes the return's whole folder recursively, including both
                    // Taxonomy and TableLinkBase. It then clears the XSD path and link base list
                    // and updates the return. If the folder is absent, Directory.Delete throws and
                    // the request takes the error route.
                    String newPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId;
                    System.IO.Directory.Delete(newPath, true);
                    objReturn.PropPubStrXSDPath = string.Empty;
                    objReturn.PropPubLstPreLnkBase = null;
                    objReturn.FunPubUpdate();
                }

                // This shared tail runs for every mode that did not return early. Menus, periods
                // and unit scales are filled again, and "Updated Successfully" is added as a
                // model-level error so a validation summary shows it as the status text.
                objReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                objReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });
                ModelState.AddModelError("", "Updated Successfully");
                objReturn.PropPubStrArrUnitScaleDetails = new ClsUnitScaleDetailsCollection().FunPubFillUnitDetails();
                return View(objReturn);
            }
            catch (Exception ex)
            {
                // Records the controller name, the login id or an empty string, the route and the
                // exception details. The message and stack trace are then kept in session under
                // "Error" for the error page.
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null, Session["LoginId"] != null ? Session["LoginId"].ToString() : "", "Error While Editing", ControllerContext.RouteData.Route.ToString(), ex.Message, ex.StackTrace).Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }

        /// <summary>
        /// Builds link bases from uploaded table linkbase XML. The first upload is stored as
        /// TLB.xml and the optional second as TLBGL.xml in the return's TableLinkBase folder; when
        /// a field carries no new content, the file from an earlier upload is used. Each distinct
        /// "from" of the breakdown arcs becomes one link base and one content view, and all views
        /// are saved together at the end.
        /// </summary>
        private void ContentBuildByTableLinkbase(ClsReturn objReturn, List<ClsPreLnkBase> LstPreLnkBase, List<XsdElement> LstXsdEles, ref int CntPreLnk, ref int IntDomCnt, ref int IntPriCnt)
        {
            HttpPostedFileBase UploadedTLBFile1 = Request.Files["StrTLBPath"];
            HttpPostedFileBase UploadedTLBFile2 = Request.Files["StrTLBGLPath"];
            String StrTLBPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId + "//TableLinkBase";

            if (!Directory.Exists(StrTLBPath))
            {
                Directory.CreateDirectory(StrTLBPath);
            }
            if (UploadedTLBFile1.ContentLength > 0)
            {
                // An existing file is deleted before the new upload is saved under the same fixed
                // name.
                if (System.IO.File.Exists(StrTLBPath + "/TLB.xml"))
                {
                    System.IO.File.Delete(StrTLBPath + "/TLB.xml");
                }
                UploadedTLBFile1.SaveAs(StrTLBPath + "/TLB.xml");

            }
            if (UploadedTLBFile2.ContentLength > 0)
            {
                if (System.IO.File.Exists(StrTLBPath + "/TLBGL.xml"))
                {
                    System.IO.File.Delete(StrTLBPath + "/TLBGL.xml");
                }
                UploadedTLBFile2.SaveAs(StrTLBPath + "/TLBGL.xml");

            }

            List<ClsPLBContentView> LstPLBContentView = new List<ClsPLBContentView>();
            ClsTableLnkBase objClsTableLnkBase = new ClsTableLnkBase();
            // TLBGL.xml is optional, and null is passed when it was never uploaded. TLB.xml is
            // read in every case, so it must exist from this upload or an earlier one.
            objClsTableLnkBase.FunPubLoadAll(StrTLBPath + "/TLB.xml", System.IO.File.Exists(StrTLBPath + "/TLBGL.xml") ? StrTLBPath + "/TLBGL.xml" : null);

            // Distinct From values of the breakdown arcs identify the tables. For example, arcs
            // from T1, T1 and T2 yield the two tables T1 and T2, each a separate link base
            // numbered by CntPreLnk.
            IEnumerable<String> LstTableFrom = objClsTableLnkBase.PropPubLstTblBreakDownArcs.Select(a => a.PropPubStrFrom).Distinct();
            foreach (String SelectedTable in LstTableFrom)
            {
                ClsPLBContentView ObjClsContentView = new ClsPLBContentView();
                LstPLBContentView.Add(ObjClsContentView);
                ObjClsContentView.PropPubStrId = SelectedTable;
                Int32 IntCVECntr = 1;
                List<ClsDimDoms> LstDefArcDimDom = new List<ClsDimDoms>();
                List<ClsPriEles> LstXsdPriEle = new List<ClsPriEles>();
                ClsPreLnkBase ObjNewPreLnkBase = new ClsPreLnkBase();
                // The link base is added to the shared list before it is filled. Its dimension and
                // primary lists are assigned by reference, so entries that FunPriCreateTblStruct
                // adds later show up in it.
                LstPreLnkBase.Add(ObjNewPreLnkBase);
                ObjNewPreLnkBase.PropPubIntId = CntPreLnk;
                ObjNewPreLnkBase.PropPubStrName = SelectedTable;
                ObjNewPreLnkBase.PropPubStrRoleURI = SelectedTable;
                ObjNewPreLnkBase.PropPubLstDimDoms = LstDefArcDimDom;
                ObjNewPreLnkBase.PropPubLstPriEles = LstXsdPriEle;

                // Domain and primary numbering restarts at 1 for each table, so those ids are
                // unique only within one link base.
                IntDomCnt = 1;
                IntPriCnt = 1;
                foreach (ClsTableBreakDownArc ObjTblBreakDown in objClsTableLnkBase.PropPubLstTblBreakDownArcs.Where(bca => bca.PropPubStrFrom == SelectedTable))
                {
                    IntCVECntr = 1;
                    List<ClsContentViewEle> ObjLstContentViewEle = new List<ClsContentViewEle>();
                    bool IsPriElePresent = false;
                    // Only breakdowns on axis "x" or "y" become content, and arcs with other axis
                    // values are skipped. IntCVECntr and IsPriElePresent are reset per breakdown,
                    // so display order restarts at 1 for each one.
                    if (ObjTblBreakDown.PropPubStrAxis == "y" || ObjTblBreakDown.PropPubStrAxis == "x")
                    {
                        // The root rule node is the one whose label equals the breakdown's To;
                        // First throws InvalidOperationException when no rule node carries that
                        // label.
                        ClsRuleNode ObjRuleNode = objClsTableLnkBase.PropPubLstRuleNodes.First(a => a.PropPubStrLabel == ObjTblBreakDown.PropPubStrTo);

                        // The root node is processed first and then its subtree, depth-first. The
                        // content elements therefore follow tree order, with orders 1, 2, 3 and so
                        // on.
                        FunPriCreateTblStruct(objClsTableLnkBase, LstXsdEles, LstXsdPriEle, LstDefArcDimDom, ref IntPriCnt, ref IntDomCnt, ObjLstContentViewEle, ref IntCVECntr, ref IsPriElePresent, ObjRuleNode);

                        IEnumerable<ClsDefNodeSubTreeArc> ObjIEnCurrRuleNode = objClsTableLnkBase.PropPubLstDefNodeSubTreeArcs.Where(a => a.PropPubStrFrom == ObjTblBreakDown.PropPubStrTo);
                        FunPriCreateTblStruct(objClsTableLnkBase, ObjIEnCurrRuleNode, LstXsdEles, LstXsdPriEle, LstDefArcDimDom, ref IntPriCnt, ref IntDomCnt, ObjLstContentViewEle, ref IntCVECntr, ref IsPriElePresent);

                        // If any node in this breakdown named a concept, the whole element list is
                        // stored as the primary-element axis, otherwise as the dimension axis. A
                        // later breakdown that lands in the same branch replaces the earlier list.
                        if (IsPriElePresent)
                        {
                            ObjClsContentView.PropPubLstPriEles = ObjLstContentViewEle;
                        }
                        else
                        {
                            ObjClsContentView.PropPubLstDimDoms = ObjLstContentViewEle;
                        }
                    }
                }
                LstPLBContentView.Add(ObjClsContentView);
                // CntPreLnk advances once per table, so link base ids run 1, 2, 3 in the order the
                // tables were first met.
                CntPreLnk++;
            }
            // All content views are saved under the return id after every table has been
            // processed.
            new ClsPLBContentView().FunPubSave(LstPLBContentView, objReturn.PropPubIntId);
        }

        /// <summary>
        /// Builds link bases from presentation links, one per link, with both name and role URI set
        /// to the link's role. Each top-level arc is classified by the substitution group of its
        /// target element. Hypercube items give one dimension entry per child, dimension items give
        /// one entry, and anything else is a primary element whose children FunPriSelectDimDoms
        /// examines further. Elements are never removed from LstXsdEles here, so no "Default" link
        /// base is produced.
        /// </summary>
        private void ContentBuildByPresentationLinkBase(List<ClsPreLnkBase> LstPreLnkBase, List<XsdElement> LstXsdEles, ref int CntPreLnk, ref int IntDomCnt, ref int IntPriCnt, bool BoolIsIncludeDomMem)
        {
            foreach (PresentationLinkbase ObjPresentationLinkBase in TaxonomyManaging._DTS.PresentationLinkbases)
            {
                foreach (PresentationLink ObjPresentationLink in ObjPresentationLinkBase.PresentationLinks)
                {
                    List<ClsDimDoms> LstDefArcDimDom = new List<ClsDimDoms>();
                    List<ClsPriEles> LstXsdPriEle = new List<ClsPriEles>();
                    ClsPreLnkBase ObjNewPreLnkBase = new ClsPreLnkBase();
                    LstPreLnkBase.Add(ObjNewPreLnkBase);
                    ObjNewPreLnkBase.PropPubIntId = CntPreLnk;
                    ObjNewPreLnkBase.PropPubStrName = ObjPresentationLink.Role;
                    ObjNewPreLnkBase.PropPubStrRoleURI = ObjPresentationLink.Role;
                    ObjNewPreLnkBase.PropPubLstDimDoms = LstDefArcDimDom;
                    ObjNewPreLnkBase.PropPubLstPriEles = LstXsdPriEle;

                    IntDomCnt = 1; IntPriCnt = 1;
                    foreach (PresentationArc DA in ObjPresentationLink.PresArcs)
                    {
                        // An arc's target element is the one whose Id ends ToHref. LstCurXsdEles
                        // is a deferred query that runs again on each First(), and First throws
                        // when nothing matches.
                        IEnumerable<XsdElement> LstCurXsdEles = LstXsdEles.Where(a => DA.ToHref.EndsWith(a.Id));
                        // EndsWith on the upper-cased group accepts any prefix, e.g. both
                        // "xbrldt:hypercubeItem" and "hypercubeItem" match.
                        if (LstCurXsdEles.First().SubstitutionGroup.ToUpper().EndsWith("HYPERCUBEITEM"))
                        {
                            if (DA.Children.Count > 0)
                            {
                                foreach (PresentationArc DADim in DA.Children)
                                {
                                    XsdElement ObjDimXEle = LstXsdEles.First(a => DADim.ToHref.EndsWith(a.Id));
                                    ClsDimDoms ObjDimDom = new ClsDimDoms();
                                    // Label and prefix lookups use the part of the element Id
                                    // after the last '#', e.g. "schema.xsd#ns_Assets" gives
                                    // "ns_Assets"; an Id without '#' is used whole. The dimension
                                    // is stored as "prefix:name", and its text falls back to the
                                    // element name when no label arc is found.
                                    LabelArc ObjDimLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(ObjDimXEle.Id.Split('#')[ObjDimXEle.Id.Split('#').Count() - 1]);
                                    ObjDimDom.PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDimXEle.Id.Split('#')[ObjDimXEle.Id.Split('#').Count() - 1]) + ":" + ObjDimXEle.Name;
                                    ObjDimDom.PropPubStrDimText = ObjDimLabelArc != null ? ObjDimLabelArc.LabelValue : ObjDimXEle.Name;

                                    // An explicit dimension (no typed domain reference) gets its
                                    // members from the presentation tree. A typed dimension gets a
                                    // single ClsDoms built from the element that TypedDomainRef
                                    // points to, using that element's name as its text, and is
                                    // flagged as typed.
                                    if (ObjDimXEle.TypedDomainRef == null)
                                    {
                                        List<ClsDoms> LstDefArcDom = new List<ClsDoms>();
                                        // With BoolIsIncludeDomMem true the walk starts below the
                                        // dimension, so the domain and all its members are listed;
                                        // with false it starts below the dimension's first child,
                                        // listing only the members. For dimension D with domain
                                        // Dom holding M1 and M2, true gives Dom=1, M1=2, M2=3 and
                                        // false gives M1=1, M2=2. With false, a dimension without
                                        // children makes Children.First() throw.
                                        if (BoolIsIncludeDomMem)
                                        {
                                            FunPriSelectDom(DADim, LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase);
                                        }
                                        else
                                        {
                                            FunPriSelectDom(DADim.Children.First(), LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase);
                                        }
                                        ObjDimDom.PropPubLstDoms = LstDefArcDom;
                                    }
                                    else
                                    {
                                        ObjDimDom.PropPubBoolIsTypeDim = true;
                                        ClsDoms ObjDom = new ClsDoms();
                                        // A typed domain takes the next domain number, sharing the
                                        // counter with the explicit members of the same link.
                                        ObjDom.PropPubIntId = IntDomCnt++;
                                        ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]) + ":" + WebiDEAL.Models.ClsCommon.GetXsdElebyHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]).Name;
                                        ObjDom.PropPubStrDomText = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]).Name;
                                        ObjDimDom.PropPubLstDoms = new List<ClsDoms> { ObjDom };
                                    }
                                    LstDefArcDimDom.Add(ObjDimDom);
                                }

                            }
                        }
                        else if (LstCurXsdEles.First().SubstitutionGroup.ToUpper().EndsWith("DIMENSIONITEM"))
                        {
                            XsdElement ObjDimXEle = LstCurXsdEles.First();
                            // For a dimension at the top level, the walk starts at the same place
                            // as inside a hypercube: the dimension arc itself, or its first child
                            // when members only are wanted.
                            PresentationArc DADim = BoolIsIncludeDomMem ? DA : DA.Children.First();

                            ClsDimDoms ObjDimDom = new ClsDimDoms();
                            LabelArc ObjDimLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(ObjDimXEle.Id.Split('#')[ObjDimXEle.Id.Split('#').Count() - 1]);
                            ObjDimDom.PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDimXEle.Id.Split('#')[ObjDimXEle.Id.Split('#').Count() - 1]) + ":" + ObjDimXEle.Name;
                            ObjDimDom.PropPubStrDimText = ObjDimLabelArc != null ? ObjDimLabelArc.LabelValue : ObjDimXEle.Name;
                            if (ObjDimXEle.TypedDomainRef == null)
                            {
                                List<ClsDoms> LstDefArcDom = new List<ClsDoms>();
                                FunPriSelectDom(DADim, LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase);
                                ObjDimDom.PropPubLstDoms = LstDefArcDom;
                            }
                            else
                            {
                                ObjDimDom.PropPubBoolIsTypeDim = true;
                                ClsDoms ObjDom = new ClsDoms();
                                ObjDom.PropPubIntId = IntDomCnt++;
                                ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]) + ":" + WebiDEAL.Models.ClsCommon.GetXsdElebyHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]).Name;
                                ObjDom.PropPubStrDomText = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]).Name;
                                ObjDimDom.PropPubLstDoms = new List<ClsDoms> { ObjDom };

                            }
                            LstDefArcDimDom.Add(ObjDimDom);
                        }
                        else
                        {
                            ClsPriEles ObjPriEle = new ClsPriEles();
                            // A PreferredLabel on the arc selects the matching label role through
                            // the two-argument GetLabelArcById; without one, the default lookup is
                            // used.
                            LabelArc ObjPriLabelArc = DA.PreferredLabel == null ? WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]) : WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1], DA.PreferredLabel);

                            ObjPriEle.PropPubIntId = IntPriCnt++;
                            ObjPriEle.PropPubStrPri = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]) + ":" + LstCurXsdEles.First().Name;
                            ObjPriEle.PropPubStrPriText = ObjPriLabelArc != null ? ObjPriLabelArc.LabelValue : LstCurXsdEles.First().Name;
                            ObjPriEle.PropPubBoolIsAbstract = LstCurXsdEles.First().IsAbstract;
                            ObjPriEle.PropPubStrPerType = LstCurXsdEles.First().PeriodType;
                            // The data type keeps the text after the last '/' and then the part
                            // after ':', e.g. "xbrli:monetaryItemType" gives "monetaryItemType". A
                            // type with no ':' raises IndexOutOfRangeException, and the calling
                            // action's catch turns that into the error page.
                            ObjPriEle.PropPubStrDataType = LstCurXsdEles.First().Type.Split('/')[LstCurXsdEles.First().Type.Split('/').Length - 1].Split(':')[1];
                            LstXsdPriEle.Add(ObjPriEle);

                            // A primary element's children may hold further primaries, hypercubes
                            // or dimensions. FunPriSelectDimDoms classifies them the same way,
                            // recursively, into the same link's lists.
                            if (DA.Children.Count > 0)
                            {
                                FunPriSelectDimDoms(DA, LstDefArcDimDom, LstXsdEles, LstXsdPriEle, ref IntPriCnt, ref IntDomCnt, LstPreLnkBase, BoolIsIncludeDomMem);
                            }
                        }

                    }
                    // CntPreLnk goes up once per presentation link, including links with no arcs.
                    CntPreLnk++;
                }
            }
        }

        /// <summary>
        /// Builds link bases from definition links, one per link keyed by its role, classifying
        /// arcs as the presentation builder does. Each placed element is moved from LstXsdEles to
        /// LstXsdElesRemoved, and lookups fall back to the removed list when an earlier link
        /// already placed the element. Elements no definition arc reaches end up in a final
        /// "Default" link base as primaries with no dimensions.
        /// </summary>
        private void ContentBuildByDefinitionLinkBase(List<ClsPreLnkBase> LstPreLnkBase, List<XsdElement> LstXsdEles, List<XsdElement> LstXsdElesRemoved, ref int CntPreLnk, ref int IntDomCnt, ref int IntPriCnt, bool BoolIsIncludeDomMem)
        {
            foreach (DefinitionLinkbase ObjDefinitionLinkBase in TaxonomyManaging._DTS.DefinitionLinkbases)
            {
                foreach (DefinitionLink ObjDefinitionLink in ObjDefinitionLinkBase.DefinitionLinks)
                {
                    List<ClsDimDoms> LstDefArcDimDom = new List<ClsDimDoms>();
                    List<ClsPriEles> LstXsdPriEle = new List<ClsPriEles>();
                    ClsPreLnkBase ObjNewPreLnkBase = new ClsPreLnkBase();
                    LstPreLnkBase.Add(ObjNewPreLnkBase);
                    ObjNewPreLnkBase.PropPubIntId = CntPreLnk;
                    ObjNewPreLnkBase.PropPubStrName = ObjDefinitionLink.Role;
                    ObjNewPreLnkBase.PropPubStrRoleURI = ObjDefinitionLink.Role;
                    ObjNewPreLnkBase.PropPubLstDimDoms = LstDefArcDimDom;
                    ObjNewPreLnkBase.PropPubLstPriEles = LstXsdPriEle;
                    IntDomCnt = 1; IntPriCnt = 1;
                    foreach (DefinitionArc DA in ObjDefinitionLink.DefArcs)
                    {
                        // The fallback lets an element used in more than one link be found again
                        // after an earlier link moved it; First throws only when neither list
                        // holds it.
                        IEnumerable<XsdElement> LstCurXsdEles = LstXsdEles.Where(a => DA.ToHref.EndsWith(a.Id));
                        if (LstCurXsdEles.Count() == 0)
                        {
                            LstCurXsdEles = LstXsdElesRemoved.Where(a => DA.ToHref.EndsWith(a.Id));
                        }

                        if (LstCurXsdEles.First().SubstitutionGroup.ToUpper().EndsWith("HYPERCUBEITEM"))
                        {
                            if (DA.Children.Count > 0)
                            {
                                foreach (DefinitionArc DADim in DA.Children)
                                {
                                    IEnumerable<XsdElement> LstCurXsdElesDim = LstXsdEles.Where(a => DADim.ToHref.EndsWith(a.Id));
                                    if (LstCurXsdElesDim.Count() == 0)
                                    {
                                        LstCurXsdElesDim = LstXsdElesRemoved.Where(a => DADim.ToHref.EndsWith(a.Id));
                                    }

                                    ClsDimDoms ObjDimDom = new ClsDimDoms();
                                    LabelArc ObjDimLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdElesDim.First().Id.Split('#')[LstCurXsdElesDim.First().Id.Split('#').Count() - 1]);
                                    ObjDimDom.PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdElesDim.First().Id.Split('#')[LstCurXsdElesDim.First().Id.Split('#').Count() - 1]) + ":" + LstCurXsdElesDim.First().Name;
                                    ObjDimDom.PropPubStrDimText = ObjDimLabelArc != null ? ObjDimLabelArc.LabelValue : LstCurXsdElesDim.First().Name;
                                    if (LstCurXsdElesDim.First().TypedDomainRef == null)
                                    {
                                        List<ClsDoms> LstDefArcDom = new List<ClsDoms>();
                                        if (DADim.Children.Count > 0)
                                        {
                                            if (BoolIsIncludeDomMem)
                                            {
                                                FunPriSelectDom(DADim, LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase, LstXsdElesRemoved);
                                            }
                                            else
                                            {
                                                FunPriSelectDom(DADim.Children.First(), LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase, LstXsdElesRemoved);
                                            }
                                        }
                                        ObjDimDom.PropPubLstDoms = LstDefArcDom;
                                    }
                                    else
                                    {
                                        ObjDimDom.PropPubBoolIsTypeDim = true;
                                        ClsDoms ObjDom = new ClsDoms();
                                        ObjDom.PropPubIntId = IntDomCnt++;
                                        ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdElesDim.First().TypedDomainRef.Split('#')[LstCurXsdElesDim.First().TypedDomainRef.Split('#').Count() - 1]) + ":" + WebiDEAL.Models.ClsCommon.GetXsdElebyHref(LstCurXsdElesDim.First().TypedDomainRef.Split('#')[LstCurXsdElesDim.First().TypedDomainRef.Split('#').Count() - 1]).Name;
                                        ObjDom.PropPubStrDomText = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(LstCurXsdElesDim.First().TypedDomainRef.Split('#')[LstCurXsdElesDim.First().TypedDomainRef.Split('#').Count() - 1]).Name;
                                        ObjDimDom.PropPubLstDoms = new List<ClsDoms> { ObjDom };
                                    }
                                    LstDefArcDimDom.Add(ObjDimDom);
                                    // The element is moved after its dimension entry is built.
                                    // LstCurXsdElesDim is a deferred query, so the Add runs before
                                    // the Remove, while First still finds the element in its
                                    // source list.
                                    LstXsdElesRemoved.Add(LstCurXsdElesDim.First());
                                    LstXsdEles.Remove(LstCurXsdElesDim.First());
                                    // When members were walked from the first child,
                                    // FunPriSelectDom does not visit that child (the domain)
                                    // itself, so it is moved here to keep it out of the Default
                                    // link base. The Count check skips it when the walk already
                                    // moved it.
                                    if (DADim.Children.Count > 0)
                                    {
                                        if (LstXsdEles.Where(a => DADim.Children.First().ToHref.EndsWith(a.Id)).Count() > 0)
                                        {
                                            XsdElement ObjXsdEle = LstXsdEles.Where(a => DADim.Children.First().ToHref.EndsWith(a.Id)).First();
                                            LstXsdElesRemoved.Add(ObjXsdEle);
                                            LstXsdEles.Remove(ObjXsdEle);
                                        }
                                    }
                                }

                            }
                            // The hypercube element itself is moved last, after its dimensions, so
                            // it also stays out of Default.
                            LstXsdElesRemoved.Add(LstCurXsdEles.First());
                            LstXsdEles.Remove(LstCurXsdEles.First());
                        }
                        else if (LstCurXsdEles.First().SubstitutionGroup.ToUpper().EndsWith("DIMENSIONITEM"))
                        {
                            // When BoolIsIncludeDomMem is false, DADim is the first child, and the
                            // lookup below finds that child's element. The entry's dimension name
                            // and text then come from it rather than from DA's element, and
                            // members are walked from under it.
                            DefinitionArc DADim = BoolIsIncludeDomMem ? DA : DA.Children.First();
                            LstCurXsdEles = LstXsdEles.Where(a => DADim.ToHref.EndsWith(a.Id));
                            if (LstCurXsdEles.Count() == 0)
                            {
                                LstCurXsdEles = LstXsdElesRemoved.Where(a => DADim.ToHref.EndsWith(a.Id));
                            }
                            ClsDimDoms ObjDimDom = new ClsDimDoms();
                            LabelArc ObjDimLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]);
                            ObjDimDom.PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]) + ":" + LstCurXsdEles.First().Name;
                            ObjDimDom.PropPubStrDimText = ObjDimLabelArc != null ? ObjDimLabelArc.LabelValue : LstCurXsdEles.First().Name;
                            if (LstCurXsdEles.First().TypedDomainRef == null)
                            {
                                List<ClsDoms> LstDefArcDom = new List<ClsDoms>();
                                // Members are collected only if the chosen arc has children;
                                // otherwise the entry keeps an empty domain list.
                                if (DADim.Children.Count > 0)
                                {
                                    FunPriSelectDom(DADim, LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase, LstXsdElesRemoved);
                                }
                                ObjDimDom.PropPubLstDoms = LstDefArcDom;
                            }
                            else
                            {
                                ObjDimDom.PropPubBoolIsTypeDim = true;
                                ClsDoms ObjDom = new ClsDoms();
                                ObjDom.PropPubIntId = IntDomCnt++;
                                ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdEles.First().TypedDomainRef.Split('#')[LstCurXsdEles.First().TypedDomainRef.Split('#').Count() - 1]) + ":" + WebiDEAL.Models.ClsCommon.GetXsdElebyHref(LstCurXsdEles.First().TypedDomainRef.Split('#')[LstCurXsdEles.First().TypedDomainRef.Split('#').Count() - 1]).Name;
                                ObjDom.PropPubStrDomText = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(LstCurXsdEles.First().TypedDomainRef.Split('#')[LstCurXsdEles.First().TypedDomainRef.Split('#').Count() - 1]).Name;
                                ObjDimDom.PropPubLstDoms = new List<ClsDoms> { ObjDom };
                            }

                            LstDefArcDimDom.Add(ObjDimDom);
                            LstXsdElesRemoved.Add(LstCurXsdEles.First());
                            LstXsdEles.Remove(LstCurXsdEles.First());
                            if (DADim.Children.Count > 0)
                            {
                                if (LstXsdEles.Where(a => DADim.Children.First().ToHref.EndsWith(a.Id)).Count() > 0)
                                {
                                    XsdElement ObjXsdEle = LstXsdEles.Where(a => DADim.Children.First().ToHref.EndsWith(a.Id)).First();
                                    LstXsdElesRemoved.Add(ObjXsdEle);
                                    LstXsdEles.Remove(ObjXsdEle);
                                }
                            }
                        }
                        else
                        {
                            ClsPriEles ObjPriEle = new ClsPriEles();
                            // Unlike the presentation builder, the label here always comes from
                            // the default lookup; no preferred label is consulted.
                            LabelArc ObjPriLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]);
                            ObjPriEle.PropPubIntId = IntPriCnt++;
                            ObjPriEle.PropPubStrPri = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]) + ":" + LstCurXsdEles.First().Name;
                            ObjPriEle.PropPubStrPriText = ObjPriLabelArc != null ? ObjPriLabelArc.LabelValue : LstCurXsdEles.First().Name;
                            ObjPriEle.PropPubBoolIsAbstract = LstCurXsdEles.First().IsAbstract;
                            ObjPriEle.PropPubStrPerType = LstCurXsdEles.First().PeriodType;
                            ObjPriEle.PropPubStrDataType = LstCurXsdEles.First().Type.Split('/')[LstCurXsdEles.First().Type.Split('/').Length - 1].Split(':')[1];
                            LstXsdPriEle.Add(ObjPriEle);
                            LstXsdElesRemoved.Add(LstCurXsdEles.First());
                            LstXsdEles.Remove(LstCurXsdEles.First());
                            if (DA.Children.Count > 0)
                            {
                                FunPriSelectDimDoms(DA, LstDefArcDimDom, LstXsdEles, LstXsdPriEle, ref IntPriCnt, ref IntDomCnt, LstPreLnkBase, LstXsdElesRemoved, BoolIsIncludeDomMem);
                            }
                        }

                    }
                    CntPreLnk++;
                }
            }
            // Elements still in LstXsdEles were never placed by any definition arc, so they are
            // listed as primaries under a link base named "Default" with no dimensions. IntPriCnt
            // is not reset, so numbering continues from the last link, e.g. from 8 if the last
            // link used 1 to 7.
            if (LstXsdEles.Count > 0)
            {
                List<ClsPriEles> LstXsdPriEle = new List<ClsPriEles>();
                foreach (XsdElement ObjEle in LstXsdEles)
                {
                    ClsPriEles ObjPriEle = new ClsPriEles();
                    LabelArc ObjPriLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(ObjEle.Id.Split('#')[ObjEle.Id.Split('#').Count() - 1]);
                    ObjPriEle.PropPubIntId = IntPriCnt++;
                    ObjPriEle.PropPubStrPri = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjEle.Id.Split('#')[ObjEle.Id.Split('#').Count() - 1]) + ":" + ObjEle.Name;
                    ObjPriEle.PropPubStrPriText = ObjPriLabelArc != null ? ObjPriLabelArc.LabelValue : ObjEle.Name;
                    ObjPriEle.PropPubBoolIsAbstract = ObjEle.IsAbstract;
                    // Null period types and null types are allowed for these leftover elements and
                    // become empty strings; a type without ':' would still throw at Split(':')[1].
                    ObjPriEle.PropPubStrPerType = ObjEle.PeriodType != null ? ObjEle.PeriodType : "";
                    ObjPriEle.PropPubStrDataType = ObjEle.Type == null ? "" : ObjEle.Type.Split('/')[ObjEle.Type.Split('/').Length - 1].Split(':')[1];
                    LstXsdPriEle.Add(ObjPriEle);

                }
                ClsPreLnkBase ObjNewPreLnkBase = new ClsPreLnkBase();
                // CntPreLnk already points past the last link, so Default takes the next id, e.g.
                // 4 after links 1 to 3.
                ObjNewPreLnkBase.PropPubIntId = CntPreLnk;
                ObjNewPreLnkBase.PropPubStrName = "Default";
                ObjNewPreLnkBase.PropPubStrRoleURI = "Default";
                ObjNewPreLnkBase.PropPubLstDimDoms = null;
                ObjNewPreLnkBase.PropPubLstPriEles = LstXsdPriEle;
                LstPreLnkBase.Add(ObjNewPreLnkBase);
            }
        }

        /// <summary>
        /// Adds each child of DA and then that child's own children, in depth-first pre-order,
        /// numbering them from IntDomCnt and moving each element to the removed list. For example,
        /// children A (holding A1) and B, starting at n, give A=n, A1=n+1, B=n+2.
        /// </summary>
        private void FunPriSelectDom(DefinitionArc DA, List<ClsDoms> LstDefArcDom, List<XsdElement> LstXsdEles, ref Int32 IntDomCnt, List<ClsPreLnkBase> LstPreLnkBase, List<XsdElement> LstXsdElesRemoved)
        {
            foreach (DefinitionArc DAChild in DA.Children)
            {
                IEnumerable<XsdElement> LstCurXsdEles = LstXsdEles.Where(a => DAChild.ToHref.EndsWith(a.Id));
                if (LstCurXsdEles.Count() == 0)
                {
                    LstCurXsdEles = LstXsdElesRemoved.Where(a => DAChild.ToHref.EndsWith(a.Id));
                }

                ClsDoms ObjDom = new ClsDoms();
                LabelArc ObjDomLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]);
                ObjDom.PropPubIntId = IntDomCnt++;
                ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]) + ":" + LstCurXsdEles.First().Name;
                ObjDom.PropPubStrDomText = ObjDomLabelArc != null ? ObjDomLabelArc.LabelValue : LstCurXsdEles.First().Name;
                LstDefArcDom.Add(ObjDom);
                // Moving the element keeps it out of Default. The Add comes before the Remove
                // because each First() reruns the deferred query against the current lists.
                LstXsdElesRemoved.Add(LstCurXsdEles.First());
                LstXsdEles.Remove(LstCurXsdEles.First());
                if (DAChild.Children.Count > 0)
                {
                    FunPriSelectDom(DAChild, LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase, LstXsdElesRemoved);
                }
            }
        }

        /// <summary>
        /// Uses the same pre-order numbering as the definition version, but it reads LstXsdEles
        /// only, moves nothing and has no removed-list fallback. A child whose element is not in
        /// the list makes First throw.
        /// </summary>
        private void FunPriSelectDom(PresentationArc DA, List<ClsDoms> LstDefArcDom, List<XsdElement> LstXsdEles, ref Int32 IntDomCnt, List<ClsPreLnkBase> LstPreLnkBase)
        {
            foreach (PresentationArc DAChild in DA.Children)
            {
                IEnumerable<XsdElement> LstCurXsdEles = LstXsdEles.Where(a => DAChild.ToHref.EndsWith(a.Id));

                ClsDoms ObjDom = new ClsDoms();
                LabelArc ObjDomLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]);
                ObjDom.PropPubIntId = IntDomCnt++;
                ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]) + ":" + LstCurXsdEles.First().Name;
                ObjDom.PropPubStrDomText = ObjDomLabelArc != null ? ObjDomLabelArc.LabelValue : LstCurXsdEles.First().Name;
                LstDefArcDom.Add(ObjDom);
                if (DAChild.Children.Count > 0)
                {
                    FunPriSelectDom(DAChild, LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase);
                }
            }
        }

        /// <summary>
        /// Handles the children of a primary element in a presentation link. Each child is treated
        /// like a top-level arc in ContentBuildByPresentationLinkBase and added to the same link's
        /// dimension and primary lists with the shared counters. Numbering therefore follows tree
        /// order however deep the nesting goes.
        /// </summary>
        private void FunPriSelectDimDoms(PresentationArc DAChild, List<ClsDimDoms> LstDefArcDimDom, List<XsdElement> LstXsdEles, List<ClsPriEles> LstXsdPriEle, ref int IntPriCnt, ref Int32 IntDomCnt, List<ClsPreLnkBase> LstPreLnkBase, bool BoolIsIncludeDomMem)
        {
            foreach (PresentationArc DA in DAChild.Children)
            {
                IEnumerable<XsdElement> LstCurXsdEles = LstXsdEles.Where(a => DA.ToHref.EndsWith(a.Id));
                if (LstCurXsdEles.First().SubstitutionGroup.ToUpper().EndsWith("HYPERCUBEITEM"))
                {
                    if (DA.Children.Count > 0)
                    {
                        foreach (PresentationArc DADim in DA.Children)
                        {
                            // Here the dimension element is looked up with First directly on
                            // LstXsdEles, which throws InvalidOperationException when the
                            // hypercube's child has no matching element.
                            XsdElement ObjDimXEle = LstXsdEles.First(a => DADim.ToHref.EndsWith(a.Id));
                            ClsDimDoms ObjDimDom = new ClsDimDoms();
                            LabelArc ObjDimLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(ObjDimXEle.Id.Split('#')[ObjDimXEle.Id.Split('#').Count() - 1]);
                            ObjDimDom.PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDimXEle.Id.Split('#')[ObjDimXEle.Id.Split('#').Count() - 1]) + ":" + ObjDimXEle.Name;
                            ObjDimDom.PropPubStrDimText = ObjDimLabelArc != null ? ObjDimLabelArc.LabelValue : ObjDimXEle.Name;

                            if (ObjDimXEle.TypedDomainRef == null)
                            {
                                List<ClsDoms> LstDefArcDom = new List<ClsDoms>();
                                if (BoolIsIncludeDomMem)
                                {
                                    FunPriSelectDom(DADim, LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase);
                                }
                                else
                                {
                                    FunPriSelectDom(DADim.Children.First(), LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase);
                                }
                                ObjDimDom.PropPubLstDoms = LstDefArcDom;
                            }
                            else
                            {
                                ObjDimDom.PropPubBoolIsTypeDim = true;
                                ClsDoms ObjDom = new ClsDoms();
                                ObjDom.PropPubIntId = IntDomCnt++;
                                ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]) + ":" + WebiDEAL.Models.ClsCommon.GetXsdElebyHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]).Name;
                                ObjDom.PropPubStrDomText = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]).Name;
                                ObjDimDom.PropPubLstDoms = new List<ClsDoms> { ObjDom };
                            }
                            LstDefArcDimDom.Add(ObjDimDom);
                        }

                    }
                }
                else if (LstCurXsdEles.First().SubstitutionGroup.ToUpper().EndsWith("DIMENSIONITEM"))
                {
                    // The dimension entry describes DA's own element; only the starting point of
                    // the member walk depends on BoolIsIncludeDomMem.
                    XsdElement ObjDimXEle = LstCurXsdEles.First();
                    PresentationArc DADim = BoolIsIncludeDomMem ? DA : DA.Children.First();

                    ClsDimDoms ObjDimDom = new ClsDimDoms();
                    LabelArc ObjDimLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(ObjDimXEle.Id.Split('#')[ObjDimXEle.Id.Split('#').Count() - 1]);
                    ObjDimDom.PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDimXEle.Id.Split('#')[ObjDimXEle.Id.Split('#').Count() - 1]) + ":" + ObjDimXEle.Name;
                    ObjDimDom.PropPubStrDimText = ObjDimLabelArc != null ? ObjDimLabelArc.LabelValue : ObjDimXEle.Name;
                    if (ObjDimXEle.TypedDomainRef == null)
                    {
                        List<ClsDoms> LstDefArcDom = new List<ClsDoms>();
                        FunPriSelectDom(DADim, LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase);
                        ObjDimDom.PropPubLstDoms = LstDefArcDom;
                    }
                    else
                    {
                        ObjDimDom.PropPubBoolIsTypeDim = true;
                        ClsDoms ObjDom = new ClsDoms();
                        ObjDom.PropPubIntId = IntDomCnt++;
                        ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]) + ":" + WebiDEAL.Models.ClsCommon.GetXsdElebyHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]).Name;
                        ObjDom.PropPubStrDomText = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]).Name;
                        ObjDimDom.PropPubLstDoms = new List<ClsDoms> { ObjDom };

                    }
                    LstDefArcDimDom.Add(ObjDimDom);
                }
                else
                {
                    ClsPriEles ObjPriEle = new ClsPriEles();
                    LabelArc ObjPriLabelArc = DA.PreferredLabel == null ? WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]) : WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1], DA.PreferredLabel);

                    ObjPriEle.PropPubIntId = IntPriCnt++;
                    ObjPriEle.PropPubStrPri = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]) + ":" + LstCurXsdEles.First().Name;
                    ObjPriEle.PropPubStrPriText = ObjPriLabelArc != null ? ObjPriLabelArc.LabelValue : LstCurXsdEles.First().Name;
                    ObjPriEle.PropPubBoolIsAbstract = LstCurXsdEles.First().IsAbstract;
                    ObjPriEle.PropPubStrPerType = LstCurXsdEles.First().PeriodType;
                    ObjPriEle.PropPubStrDataType = LstCurXsdEles.First().Type.Split('/')[LstCurXsdEles.First().Type.Split('/').Length - 1].Split(':')[1];
                    LstXsdPriEle.Add(ObjPriEle);

                    if (DA.Children.Count > 0)
                    {
                        // Recursion follows the arc tree, so a primary nested under a primary is
                        // numbered right after its parent's earlier siblings' descendants.
                        FunPriSelectDimDoms(DA, LstDefArcDimDom, LstXsdEles, LstXsdPriEle, ref IntPriCnt, ref IntDomCnt, LstPreLnkBase, BoolIsIncludeDomMem);
                    }
                }

            }
        }

        /// <summary>
        /// Does the same classification and recursion as the presentation overload. It also moves
        /// each placed element to LstXsdElesRemoved and falls back to that list when an element is
        /// no longer in LstXsdEles.
        /// </summary>
        private void FunPriSelectDimDoms(DefinitionArc DAChild, List<ClsDimDoms> LstDefArcDimDom, List<XsdElement> LstXsdEles, List<ClsPriEles> LstXsdPriEle, ref int IntPriCnt, ref Int32 IntDomCnt, List<ClsPreLnkBase> LstPreLnkBase, List<XsdElement> LstXsdElesRemoved, bool BoolIsIncludeDomMem)
        {
            foreach (DefinitionArc DA in DAChild.Children)
            {
                IEnumerable<XsdElement> LstCurXsdEles = LstXsdEles.Where(a => DA.ToHref.EndsWith(a.Id));
                if (LstCurXsdEles.Count() == 0)
                {
                    LstCurXsdEles = LstXsdElesRemoved.Where(a => DA.ToHref.EndsWith(a.Id));
                }

                if (LstCurXsdEles.First().SubstitutionGroup.ToUpper().EndsWith("HYPERCUBEITEM"))
                {
                    if (DA.Children.Count > 0)
                    {
                        foreach (DefinitionArc DADim in DA.Children)
                        {
                            IEnumerable<XsdElement> LstCurXsdElesDim = LstXsdEles.Where(a => DADim.ToHref.EndsWith(a.Id));
                            if (LstCurXsdElesDim.Count() == 0)
                            {
                                LstCurXsdElesDim = LstXsdElesRemoved.Where(a => DADim.ToHref.EndsWith(a.Id));
                            }

                            ClsDimDoms ObjDimDom = new ClsDimDoms();
                            LabelArc ObjDimLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdElesDim.First().Id.Split('#')[LstCurXsdElesDim.First().Id.Split('#').Count() - 1]);
                            ObjDimDom.PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdElesDim.First().Id.Split('#')[LstCurXsdElesDim.First().Id.Split('#').Count() - 1]) + ":" + LstCurXsdElesDim.First().Name;
                            ObjDimDom.PropPubStrDimText = ObjDimLabelArc != null ? ObjDimLabelArc.LabelValue : LstCurXsdElesDim.First().Name;
                            if (LstCurXsdElesDim.First().TypedDomainRef == null)
                            {
                                List<ClsDoms> LstDefArcDom = new List<ClsDoms>();
                                // A dimension without children keeps an empty domain list here
                                // instead of throwing at Children.First().
                                if (DADim.Children.Count > 0)
                                {
                                    if (BoolIsIncludeDomMem)
                                    {
                                        FunPriSelectDom(DADim, LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase, LstXsdElesRemoved);
                                    }
                                    else
                                    {
                                        FunPriSelectDom(DADim.Children.First(), LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase, LstXsdElesRemoved);
                                    }
                                }
                                ObjDimDom.PropPubLstDoms = LstDefArcDom;
                            }
                            else
                            {
                                ObjDimDom.PropPubBoolIsTypeDim = true;
                                ClsDoms ObjDom = new ClsDoms();
                                ObjDom.PropPubIntId = IntDomCnt++;
                                ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdElesDim.First().TypedDomainRef.Split('#')[LstCurXsdElesDim.First().TypedDomainRef.Split('#').Count() - 1]) + ":" + WebiDEAL.Models.ClsCommon.GetXsdElebyHref(LstCurXsdElesDim.First().TypedDomainRef.Split('#')[LstCurXsdElesDim.First().TypedDomainRef.Split('#').Count() - 1]).Name;
                                ObjDom.PropPubStrDomText = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(LstCurXsdElesDim.First().TypedDomainRef.Split('#')[LstCurXsdElesDim.First().TypedDomainRef.Split('#').Count() - 1]).Name;
                                ObjDimDom.PropPubLstDoms = new List<ClsDoms> { ObjDom };
                            }
                            LstDefArcDimDom.Add(ObjDimDom);
                            LstXsdElesRemoved.Add(LstCurXsdElesDim.First());
                            LstXsdEles.Remove(LstCurXsdElesDim.First());
                            // As in the top-level builder, the domain under the dimension is moved
                            // out as well when the member walk did not already do so.
                            if (DADim.Children.Count > 0)
                            {
                                if (LstXsdEles.Where(a => DADim.Children.First().ToHref.EndsWith(a.Id)).Count() > 0)
                                {
                                    XsdElement ObjXsdEle = LstXsdEles.Where(a => DADim.Children.First().ToHref.EndsWith(a.Id)).First();
                                    LstXsdElesRemoved.Add(ObjXsdEle);
                                    LstXsdEles.Remove(ObjXsdEle);
                                }
                            }
                        }

                    }
                    // The hypercube element is moved after all of its dimensions have been
                    // handled.
                    LstXsdElesRemoved.Add(LstCurXsdEles.First());
                    LstXsdEles.Remove(LstCurXsdEles.First());

                }
                else if (LstCurXsdEles.First().SubstitutionGroup.ToUpper().EndsWith("DIMENSIONITEM"))
                {
                    // With BoolIsIncludeDomMem false the entry is built from the first child's
                    // element, and its members from that child's subtree.
                    DefinitionArc DADim = BoolIsIncludeDomMem ? DA : DA.Children.First();
                    LstCurXsdEles = LstXsdEles.Where(a => DADim.ToHref.EndsWith(a.Id));
                    if (LstCurXsdEles.Count() == 0)
                    {
                        LstCurXsdEles = LstXsdElesRemoved.Where(a => DADim.ToHref.EndsWith(a.Id));
                    }

                    ClsDimDoms ObjDimDom = new ClsDimDoms();
                    LabelArc ObjDimLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]);
                    ObjDimDom.PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]) + ":" + LstCurXsdEles.First().Name;
                    ObjDimDom.PropPubStrDimText = ObjDimLabelArc != null ? ObjDimLabelArc.LabelValue : LstCurXsdEles.First().Name;
                    if (LstCurXsdEles.First().TypedDomainRef == null)
                    {
                        List<ClsDoms> LstDefArcDom = new List<ClsDoms>();
                        if (DADim.Children.Count > 0)
                        {
                            FunPriSelectDom(DADim, LstDefArcDom, LstXsdEles, ref IntDomCnt, LstPreLnkBase, LstXsdElesRemoved);
                        }
                        ObjDimDom.PropPubLstDoms = LstDefArcDom;
                    }
                    else
                    {
                        ObjDimDom.PropPubBoolIsTypeDim = true;
                        ClsDoms ObjDom = new ClsDoms();
                        ObjDom.PropPubIntId = IntDomCnt++;
                        ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdEles.First().TypedDomainRef.Split('#')[LstCurXsdEles.First().TypedDomainRef.Split('#').Count() - 1]) + ":" + WebiDEAL.Models.ClsCommon.GetXsdElebyHref(LstCurXsdEles.First().TypedDomainRef.Split('#')[LstCurXsdEles.First().TypedDomainRef.Split('#').Count() - 1]).Name;
                        ObjDom.PropPubStrDomText = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(LstCurXsdEles.First().TypedDomainRef.Split('#')[LstCurXsdEles.First().TypedDomainRef.Split('#').Count() - 1]).Name;
                        ObjDimDom.PropPubLstDoms = new List<ClsDoms> { ObjDom };
                    }

                    LstDefArcDimDom.Add(ObjDimDom);
                    LstXsdElesRemoved.Add(LstCurXsdEles.First());
                    LstXsdEles.Remove(LstCurXsdEles.First());
                    if (DADim.Children.Count > 0)
                    {
                        if (LstXsdEles.Where(a => DADim.Children.First().ToHref.EndsWith(a.Id)).Count() > 0)
                        {
                            XsdElement ObjXsdEle = LstXsdEles.Where(a => DADim.Children.First().ToHref.EndsWith(a.Id)).First();
                            LstXsdElesRemoved.Add(ObjXsdEle);
                            LstXsdEles.Remove(ObjXsdEle);
                        }
                    }
                }
                else
                {
                    ClsPriEles ObjPriEle = new ClsPriEles();
                    LabelArc ObjPriLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]);
                    ObjPriEle.PropPubIntId = IntPriCnt++;
                    ObjPriEle.PropPubStrPri = WebiDEAL.Models.ClsCommon.GetPrefixByHref(LstCurXsdEles.First().Id.Split('#')[LstCurXsdEles.First().Id.Split('#').Count() - 1]) + ":" + LstCurXsdEles.First().Name;
                    ObjPriEle.PropPubStrPriText = ObjPriLabelArc != null ? ObjPriLabelArc.LabelValue : LstCurXsdEles.First().Name;
                    ObjPriEle.PropPubBoolIsAbstract = LstCurXsdEles.First().IsAbstract;
                    ObjPriEle.PropPubStrPerType = LstCurXsdEles.First().PeriodType;
                    ObjPriEle.PropPubStrDataType = LstCurXsdEles.First().Type.Split('/')[LstCurXsdEles.First().Type.Split('/').Length - 1].Split(':')[1];
                    LstXsdPriEle.Add(ObjPriEle);
                    LstXsdElesRemoved.Add(LstCurXsdEles.First());
                    // The primary is moved before its children are examined, so a nested arc
                    // pointing at the same element finds it through the removed-list fallback.
                    LstXsdEles.Remove(LstCurXsdEles.First());
                    if (DA.Children.Count > 0)
                    {
                        FunPriSelectDimDoms(DA, LstDefArcDimDom, LstXsdEles, LstXsdPriEle, ref IntPriCnt, ref IntDomCnt, LstPreLnkBase, LstXsdElesRemoved, BoolIsIncludeDomMem);
                    }
                }

            }
        }
        #endregion
        #region Create

        /// <summary>
        /// Opening the create form needs the edit or view right. It builds an empty return carrying
        /// those rights, the period dropdown and the menus.
        /// </summary>
        public ActionResult Create()
        {
            if (Session["LoginId"] == null)
            {
                return RedirectToAction("Login", "Login");
            }
            ClsRoleAccess ObjRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());

            if (!ObjRoleAccess.PropPubIntHasEdit && !ObjRoleAccess.PropPubIntHasView)
            {
                return RedirectToAction("Index", "NoAccess");
            }
            ClsReturn ObjReturn = new ClsReturn();
            ObjReturn.PropPubHasEdit = ObjRoleAccess.PropPubIntHasEdit;
            ObjReturn.PropPubHasView = ObjRoleAccess.PropPubIntHasView;

            ObjReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });

            ObjReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
            return View(ObjReturn);
        }

        /// <summary>
        /// Runs SAVE, UPLOAD and RESETTAX the same way the Edit post does, but has no COPY mode and
        /// does not fill unit scale details. Here a true result from RetutnNameIsExists lets the
        /// post proceed, while false shows "Already Exists" on the name field and keeps the posted
        /// values. Errors go through the same logging and redirect as in Edit.
        /// </summary>
        [HttpPost]
        public ActionResult Create(ClsReturn objReturn, bool BoolIsIncludeDomMem)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }
                if (RetutnNameIsExists(objReturn.PropPubStrName, objReturn.PropPubIntId))
                {
                    objReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    if (objReturn.PropPubStrPostBackMode.ToUpper() == "SAVE")
                    {
                        // Once the return has an id from an earlier SAVE on this page, SAVE
                        // follows the update path: optional taxonomy load and link base build,
                        // then update and reload. Id 0 inserts the return.
                        if (objReturn.PropPubIntId != 0)
                        {
                            if (objReturn.PropPubStrXSDPath != null)
                            {
                                // The XSD path is resolved and checked against the Taxonomy folder
                                // exactly as in the Edit post.
                                String StrExpXSDPath = FunPriGetPathInFolder(System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId + "//Taxonomy", objReturn.PropPubStrXSDPath);
                                List<ClsPreLnkBase> LstPreLnkBase = new List<ClsPreLnkBase>();

                                TaxonomyLoading loading = new TaxonomyLoading(null, null, null);
                                loading.LoadEntireTaxonomy(StrExpXSDPath.Replace("/", "\\"), true, true);
                                TaxonomyManaging txm1 = loading.txm1;

                                if (objReturn.PropPubLstPreLnkBase == null || objReturn.PropPubLstPreLnkBase.Count() == 0)
                                {
                                    List<XsdElement> LstXsdEles = new List<XsdElement>();
                                    List<XsdElement> LstXsdElesRemoved = new List<XsdElement>();
                                    foreach (XsdSchema derivedFromSchema in TaxonomyManaging._DTS.XsdSchemas)
                                    {
                                        foreach (XsdElement element in derivedFromSchema.Elements)
                                        {
                                            LstXsdEles.Add(element);
                                        }
                                    }
                                    Int32 CntPreLnk = 1;
                                    Int32 IntDomCnt = 1;
                                    Int32 IntPriCnt = 1;

                                    if (objReturn.PropPubStrPriDimDomLoadCriteria == "DEFINITION")
                                    {
                                        ContentBuildByDefinitionLinkBase(LstPreLnkBase, LstXsdEles, LstXsdElesRemoved, ref CntPreLnk, ref IntDomCnt, ref IntPriCnt, BoolIsIncludeDomMem);
                                    }
                                    else if (objReturn.PropPubStrPriDimDomLoadCriteria == "PRESENTATION")
                                    {
                                        ContentBuildByPresentationLinkBase(LstPreLnkBase, LstXsdEles, ref CntPreLnk, ref IntDomCnt, ref IntPriCnt, BoolIsIncludeDomMem);
                                    }
                                    else if (objReturn.PropPubStrPriDimDomLoadCriteria == "TABLE")
                                    {
                                        ContentBuildByTableLinkbase(objReturn, LstPreLnkBase, LstXsdEles, ref CntPreLnk, ref IntDomCnt, ref IntPriCnt);
                                    }

                                    if (objReturn.PropPubLstPreLnkBase == null)
                                    {
                                        objReturn.PropPubLstPreLnkBase = LstPreLnkBase.AsEnumerable();
                                    }

                                    objReturn.FunPubSavePreLnkBases();
                                }
                                else
                                {
                                    objReturn.FunPubUpdatePreLnkBases();
                                }
                            }
                            objReturn.FunPubUpdate();
                            objReturn = new ClsReturn().FunPubSelect(objReturn.PropPubIntId);
                        }
                        else
                        {
                            // The object FunPubSave returns replaces the posted model, so later
                            // posts from the rendered view carry its values.
                            objReturn = objReturn.FunPubSave();
                        }
                    }
                    else if (objReturn.PropPubStrPostBackMode.ToUpper() == "UPLOAD")
                    {
                        HttpPostedFileBase UploadedTaxOnFile = Request.Files["PropPubStrTaxonomyPath"];
                        String path = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId + "//Taxonomy";
                        if (UploadedTaxOnFile.ContentLength > 0)
                        {
                            if (!Directory.Exists(path))
                                Directory.CreateDirectory(path);

                            String StrZipFileName = Path.GetFileName(UploadedTaxOnFile.FileName);
                            UploadedTaxOnFile.SaveAs(Path.Combine(path, StrZipFileName));
                            List<string> LstZipEntries = new List<string>();
                            foreach (string file in ZipUtil.GetZipFileNames("", UploadedTaxOnFile.InputStream))
                            {
                                // As in Edit, the return value is discarded and the call throws
                                // for any entry that resolves outside the folder, before anything
                                // is extracted.
                                FunPriGetPathInFolder(path, file);
                                LstZipEntries.Add(file);
                            }
                            ZipUtil.UnZipFiles(Path.Combine(path, StrZipFileName), path, "", true);

                            List<SelectListItem> LstXSD = new List<SelectListItem>();
                            foreach (string file in LstZipEntries)
                            {
                                if (file.ToLower().EndsWith(".xsd"))
                                {
                                    LstXSD.Add(new SelectListItem { Value = file, Text = file });
                                }
                            }
                            objReturn.PropPubXsdFiles = LstXSD.AsEnumerable();
                        }
                    }
                    else if (objReturn.PropPubStrPostBackMode.ToUpper() == "RESETTAX")
                    {
                        String newPath = System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + objReturn.PropPubIntId;
                        // Removes the return's whole folder recursively and then clears the XSD
                        // path and link bases; a missing folder makes Delete throw.
                        System.IO.Directory.Delete(newPath, true);
                        objReturn.PropPubStrXSDPath = string.Empty; objReturn.PropPubLstPreLnkBase = null;
                        objReturn.FunPubUpdate();
                    }

                    objReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });
                    ModelState.AddModelError("", "Updated Successfully");
                    return View(objReturn);
                }
                else
                {
                    ModelState.AddModelError("PropPubStrName", "Already Exists");
                    objReturn.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                    objReturn.PropPubLstPeriod = new ClsPeriodViewModel().FunPubCPVMSelect().Select(dr => new SelectListItem { Text = dr.PropPubStrPeriodName, Value = dr.PropPubIntPeriodId.ToString() });
                    return View(objReturn);
                }
            }
            catch (Exception ex)
            {
                // Follows the same error route as the Edit post, with a different message text in
                // the log.
                new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), null, Session["LoginId"] != null ? Session["LoginId"].ToString() : "", "Error While Listing", ControllerContext.RouteData.Route.ToString(), ex.Message, ex.StackTrace).Insert();
                Session.Add("Error", ex.Message + ex.StackTrace);
                return RedirectToAction("Index", "Error");
            }
        }
        #endregion

        #region FunPriCreateTblStruct


        /// <summary>
        /// For each arc it processes the rule node the arc points to, then recurses into the arcs
        /// that start at that node, so a parent is always added before its children. Reassigning
        /// ObjIEnCurrRuleNode inside the loop does not change the sequence being walked, because
        /// foreach took its enumerator before the first pass.
        /// </summary>
        private void FunPriCreateTblStruct(ClsTableLnkBase ObjTableLnkBase, IEnumerable<ClsDefNodeSubTreeArc> ObjIEnCurrRuleNode, IEnumerable<XsdElement> LstXsdEles, List<ClsPriEles> LstXsdPriEle, List<ClsDimDoms> LstDefArcDimDom, ref int IntPriCnt, ref Int32 IntDomCnt, List<ClsContentViewEle> ObjLstContentViewEle, ref Int32 IntCVECntr, ref bool IsPriElePresent)
        {
            foreach (var ObjDefNodeSubTree in ObjIEnCurrRuleNode)
            {
                // The target rule node is found by label; First throws InvalidOperationException
                // when no node carries the arc's To label.
                ClsRuleNode ObjRuleNode = ObjTableLnkBase.PropPubLstRuleNodes.First(a => a.PropPubStrLabel == ObjDefNodeSubTree.PropPubStrTo);
                FunPriCreateTblStruct(ObjTableLnkBase, LstXsdEles, LstXsdPriEle, LstDefArcDimDom, ref IntPriCnt, ref IntDomCnt, ObjLstContentViewEle, ref IntCVECntr, ref IsPriElePresent, ObjRuleNode);
                ObjIEnCurrRuleNode = ObjTableLnkBase.PropPubLstDefNodeSubTreeArcs.Where(a => a.PropPubStrFrom == ObjDefNodeSubTree.PropPubStrTo);
                // A node with no outgoing subtree arcs gives an empty sequence, which ends the
                // recursion on that branch.
                if (ObjIEnCurrRuleNode.Count() > 0)
                {
                    FunPriCreateTblStruct(ObjTableLnkBase, ObjIEnCurrRuleNode, LstXsdEles, LstXsdPriEle, LstDefArcDimDom, ref IntPriCnt, ref IntDomCnt, ObjLstContentViewEle, ref IntCVECntr, ref IsPriElePresent);
                }
            }
        }

        /// <summary>
        /// Turns one rule node into a content view element. A concept on the node becomes a primary
        /// element id, reusing an entry in LstXsdPriEle with the same "prefix:name". The node's
        /// dimension–domain pairs become a '|'-joined list of domain ids, and its labels become the
        /// alternate text. The element is added only when it ends up with a primary or domains.
        /// </summary>
        private void FunPriCreateTblStruct(ClsTableLnkBase ObjTableLnkBase, IEnumerable<XsdElement> LstXsdEles, List<ClsPriEles> LstXsdPriEle, List<ClsDimDoms> LstDefArcDimDom, ref int IntPriCnt, ref Int32 IntDomCnt, List<ClsContentViewEle> ObjLstContentViewEle, ref Int32 IntCVECntr, ref bool IsPriElePresent, ClsRuleNode ObjCurrRuleNode)
        {
            ClsContentViewEle ObjNewCVE = new ClsContentViewEle();
            // A label belongs to this node when the part after '#' in its rule node reference
            // equals the node id; a reference without '#' throws IndexOutOfRangeException. A null
            // label list leaves NewlstLabels null, which gives no alternate text.
            IEnumerable<ClsLabel> NewlstLabels = ObjTableLnkBase.PropPubLstLabels != null ? ObjTableLnkBase.PropPubLstLabels.Where(a => a.PropPubStrRuleNode.Split('#')[1] == ObjCurrRuleNode.PropPubStrId) : null;

            if (ObjCurrRuleNode.PropPubStrConcept != null && ObjCurrRuleNode.PropPubStrConcept != string.Empty)
            {
                // Matching uses the full "prefix:name" string, so the same concept on two nodes
                // yields one primary element and one id.
                IEnumerable<ClsPriEles> ObjClsPriEles = LstXsdPriEle.Where(a => a.PropPubStrPri == ObjCurrRuleNode.PropPubStrConcept);
                if (ObjClsPriEles.Count() == 0)
                {
                    // A new primary is found by local name only, the part after ':' of the
                    // concept, compared case-insensitively. The prefix is not checked, so the
                    // first schema element with that name is taken.
                    IEnumerable<XsdElement> Lstschpri = LstXsdEles.Where(a => ObjCurrRuleNode.PropPubStrConcept.Split(':')[1].Equals(a.Name, StringComparison.OrdinalIgnoreCase));
                    ClsPriEles ObjNewPriEle = new ClsPriEles();
                    LabelArc ObjPriLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(Lstschpri.First().Id.Split('#')[Lstschpri.First().Id.Split('#').Count() - 1]);

                    ObjNewPriEle.PropPubIntId = IntPriCnt++;
                    ObjNewPriEle.PropPubStrPri = WebiDEAL.Models.ClsCommon.GetPrefixByHref(Lstschpri.First().Id.Split('#')[Lstschpri.First().Id.Split('#').Count() - 1]) + ":" + Lstschpri.First().Name;
                    ObjNewPriEle.PropPubStrPriText = ObjPriLabelArc != null ? ObjPriLabelArc.LabelValue : Lstschpri.First().Name;
                    ObjNewPriEle.PropPubBoolIsAbstract = Lstschpri.First().IsAbstract;
                    ObjNewPriEle.PropPubStrPerType = Lstschpri.First().PeriodType;
                    ObjNewPriEle.PropPubStrDataType = Lstschpri.First().Type.Split('/')[Lstschpri.First().Type.Split('/').Length - 1].Split(':')[1];

                    LstXsdPriEle.Add(ObjNewPriEle);
                    ObjNewCVE.PropPubStrPri = ObjNewPriEle.PropPubIntId.ToString();
                }
                else
                {
                    ObjNewCVE.PropPubStrPri = ObjClsPriEles.First().PropPubIntId.ToString();
                }
                // This flag tells ContentBuildByTableLinkbase to store the breakdown's elements as
                // the primary axis.
                IsPriElePresent = true;
            }
            if (ObjCurrRuleNode.PropPubDimDoms != null)
            {
                String StrConcatenatedDimDoms = string.Empty;

                foreach (TblLinkBase.ClsDimDom ObjDimDom in ObjCurrRuleNode.PropPubDimDoms)
                {
                    if (ObjDimDom.PropPubStrDimension != null && ObjDimDom.PropPubStrDimension != string.Empty)
                    {
                        // Dimension elements, and below them explicit domain elements, are also
                        // matched by local name, ignoring case. Each pair on the node produces
                        // exactly one domain entry, not a tree of members.
                        XsdElement ObjDimXEle = LstXsdEles.First(a => ObjDimDom.PropPubStrDimension.Split(':')[1].Equals(a.Name, StringComparison.OrdinalIgnoreCase));
                        ClsDimDoms ObjNewDimDom = new ClsDimDoms();
                        LabelArc ObjDimLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(ObjDimXEle.Id.Split('#')[ObjDimXEle.Id.Split('#').Count() - 1]);
                        ObjNewDimDom.PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDimXEle.Id.Split('#')[ObjDimXEle.Id.Split('#').Count() - 1]) + ":" + ObjDimXEle.Name;
                        ObjNewDimDom.PropPubStrDimText = ObjDimLabelArc != null ? ObjDimLabelArc.LabelValue : ObjDimXEle.Name;

                        if (ObjDimXEle.TypedDomainRef == null)
                        {
                            IEnumerable<XsdElement> ObjDomXEle = LstXsdEles.Where(a => ObjDimDom.PropPubStrDomain.Split(':')[1].Equals(a.Name, StringComparison.OrdinalIgnoreCase));
                            ClsDoms ObjDom = new ClsDoms();
                            LabelArc ObjDomLabelArc = WebiDEAL.Models.ClsCommon.GetLabelArcById(ObjDomXEle.First().Id.Split('#')[ObjDomXEle.First().Id.Split('#').Count() - 1]);
                            ObjDom.PropPubIntId = IntDomCnt++;
                            ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDomXEle.First().Id.Split('#')[ObjDomXEle.First().Id.Split('#').Count() - 1]) + ":" + ObjDomXEle.First().Name;
                            ObjDom.PropPubStrDomText = ObjDomLabelArc != null ? ObjDomLabelArc.LabelValue : ObjDomXEle.First().Name;
                            ObjNewDimDom.PropPubLstDoms = new List<ClsDoms> { ObjDom };

                        }
                        else
                        {

                            ObjNewDimDom.PropPubBoolIsTypeDim = true;
                            ClsDoms ObjDom = new ClsDoms();
                            ObjDom.PropPubIntId = IntDomCnt++;
                            ObjDom.PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]) + ":" + WebiDEAL.Models.ClsCommon.GetXsdElebyHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]).Name;
                            ObjDom.PropPubStrDomText = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(ObjDimXEle.TypedDomainRef.Split('#')[ObjDimXEle.TypedDomainRef.Split('#').Count() - 1]).Name;
                            ObjNewDimDom.PropPubLstDoms = new List<ClsDoms> { ObjDom };
                        }

                        // An entry counts as a duplicate when both the dimension and its first
                        // domain name match. Every entry built here holds exactly one domain, so
                        // First() always finds it. A duplicate reuses the existing domain id,
                        // while IntDomCnt has already advanced for the discarded one, so domain
                        // ids can skip numbers.
                        IEnumerable<ClsDimDoms> ObjCheckIfDimDomExists = LstDefArcDimDom.Where(a => a.PropPubLstDoms.First().PropPubStrDom == ObjNewDimDom.PropPubLstDoms.First().PropPubStrDom && a.PropPubStrDim == ObjNewDimDom.PropPubStrDim);
                        if (ObjCheckIfDimDomExists.Count() == 0)
                        {
                            LstDefArcDimDom.Add(ObjNewDimDom);
                            // For example, pairs whose domain ids are 3 and 5 build "3|5|" here,
                            // and the TrimEnd below leaves "3|5".
                            StrConcatenatedDimDoms += ObjNewDimDom.PropPubLstDoms.First().PropPubIntId + "|";
                        }
                        else
                        {
                            StrConcatenatedDimDoms += ObjCheckIfDimDomExists.First().PropPubLstDoms.First().PropPubIntId + "|";
                        }
                    }

                }
                // When every pair had an empty dimension, the string stays empty, and the check
                // below then counts it as having no domains.
                StrConcatenatedDimDoms = StrConcatenatedDimDoms.TrimEnd('|');
                ObjNewCVE.PropPubStrDoms = StrConcatenatedDimDoms;
            }

            if (NewlstLabels != null && NewlstLabels.Count() != 0)
            {
                String StrNewAlttext = String.Empty;
                foreach (ClsLabel label in NewlstLabels)
                {
                    // Labels are joined with a space after each one, so "Total" and "Assets" give
                    // "Total Assets " with a trailing space.
                    StrNewAlttext += label.PropPubStrLabels + " ";

                }
                ObjNewCVE.PropPubStrAltText = StrNewAlttext;
            }
            // A node with neither a concept nor any domain adds nothing and does not use up an
            // order number.
            if ((ObjNewCVE.PropPubStrPri != null && ObjNewCVE.PropPubStrPri != string.Empty) || (ObjNewCVE.PropPubStrDoms != null && ObjNewCVE.PropPubStrDoms != string.Empty))
            {
                ObjNewCVE.PropPubDecOrder = IntCVECntr++;
                ObjLstContentViewEle.Add(ObjNewCVE);
            }
        }
        #endregion


        #region consolidated DB related
        /// <summary>
        /// Forwards the trimmed name to ClsReturn.FunPubBoolIsExist, using the one-argument
        /// overload for a new return (id 0) and passing the id otherwise. A null name throws at
        /// Trim.
        /// </summary>
        public bool RetutnNameIsExists(string FormName, int ReturnId)
        {
            if (ReturnId == 0)
                return new ClsReturn().FunPubBoolIsExist(FormName.Trim());
            else
                return new ClsReturn().FunPubBoolIsExist(FormName.Trim(), ReturnId);
        }

        /// <summary>
        /// Trims the name and forwards it with the return id and PLBId to
        /// ClsPreLnkBase.FunPubBoolIsExist; callers in this controller go ahead when it returns
        /// true.
        /// </summary>
        public bool PreLnkBaseIsExists(string FormName, int ReturnId, string PLBId)
        {
            return new ClsPreLnkBase().FunPubBoolIsExist(FormName.Trim(), ReturnId, PLBId);
        }

        /// <summary>
        /// Resolves StrRelPath under StrBasePath and throws ArgumentException unless the result
        /// stays inside the base. With base "C:\R\5\Taxonomy", the relative path "a/b.xsd" gives
        /// "C:\R\5\Taxonomy\a\b.xsd" and passes. "../x.xsd" gives "C:\R\5\x.xsd" and
        /// "..\Taxonomy2\x.xsd" gives "C:\R\5\Taxonomy2\x.xsd", and both throw.
        /// </summary>
        private static string FunPriGetPathInFolder(string StrBasePath, string StrRelPath)
        {
            // Combining with "." and calling GetFullPath normalises the base and collapses
            // repeated separators such as the doubled slash before "Taxonomy". Exactly one
            // trailing separator is then appended, so a sibling folder whose name merely starts
            // with the base name fails the prefix test.
            string StrFullBase = Path.GetFullPath(Path.Combine(StrBasePath.Replace('/', Path.DirectorySeparatorChar), ".")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string StrFullPath = Path.GetFullPath(Path.Combine(StrFullBase, StrRelPath.Replace('/', Path.DirectorySeparatorChar)));
            // The prefix comparison ignores case, as Windows file names do.
            if (!StrFullPath.StartsWith(StrFullBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The path is outside the taxonomy folder: " + StrRelPath);
            }
            return StrFullPath;
        }
        #endregion


        #region TaxonomyandDimenstiondetails
        /// <summary>
        /// Walks a presentation arc's subtree and gathers primary elements and hypercube dimensions
        /// into the ref lists. Every non-hypercube child becomes a primary and is walked further. A
        /// hypercube sets IsScenario from its name and turns each of its children into a dimension
        /// entry without descending past them.
        /// </summary>
        public void GetPriNDimsInPL(PresentationArc pa, ref List<ClsDimDoms> LstDimDoms, ref List<ClsPriEles> LstPriEles, ref bool IsScenario)
        {
            foreach (PresentationArc DA in pa.Children)
            {
                XsdElement CurXsdEle = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(DA.ToHref.Split('#')[DA.ToHref.Split('#').Count() - 1]);
                LabelArc PLabel = WebiDEAL.Models.ClsCommon.GetLabelArcById(CurXsdEle.Id);

                // The group is compared exactly after its last ':', unlike the EndsWith checks in
                // the builders; e.g. "xbrldt:hypercubeItem" matches here.
                if (CurXsdEle.SubstitutionGroup.Split(':')[CurXsdEle.SubstitutionGroup.Split(':').Count() - 1].ToUpper() == "HYPERCUBEITEM")
                {
                    // When several hypercubes are met, IsScenario keeps the value from the last
                    // one visited.
                    IsScenario = WebiDEAL.Models.ClsCommon.GetIsScenarioByHypercubeName(CurXsdEle.Name);
                    foreach (PresentationArc DAChild in DA.Children)
                    {
                        XsdElement CurXsdEleChild = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(DAChild.ToHref.Split('#')[DAChild.ToHref.Split('#').Count() - 1]);
                        LabelArc DimLabel = WebiDEAL.Models.ClsCommon.GetLabelArcById(CurXsdEleChild.Id);
                        List<PresentationArc> PresentationLst = new List<PresentationArc>();
                        List<ClsDoms> LstDefArcDom = new List<ClsDoms>();
                        // Every domain list begins with an empty, unselected entry placed ahead of
                        // the real members.
                        LstDefArcDom.Add(new ClsDoms { PropPubStrDom = string.Empty, PropPubStrDomText = string.Empty, PropPubBoolIsSelected = false });
                        if (CurXsdEleChild.TypedDomainRef == null)
                        {
                            // Members are taken from the dimension's first child, the domain, and
                            // only its descendants are listed, not the domain itself. First throws
                            // if the dimension has no children.
                            GetDomsInDim(DAChild.Children.First(), ref PresentationLst);
                            foreach (PresentationArc item in PresentationLst)
                            {
                                XsdElement DomXsdEle = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(item.ToHref.Split('#')[item.ToHref.Split('#').Count() - 1]);
                                LabelArc DomLabel = WebiDEAL.Models.ClsCommon.GetLabelArcById(DomXsdEle.Id);
                                LstDefArcDom.Add(new ClsDoms { PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(item.ToHref.Split('#')[item.ToHref.Split('#').Count() - 1]) + ":" + DomXsdEle.Name, PropPubStrDomText = DomLabel.LabelValue, PropPubBoolIsSelected = false });
                            }
                            // The arc order goes through its string form and decimal.Parse, which
                            // uses the current culture.
                            LstDimDoms.Add(new ClsDimDoms { PropPubDecDimOrder = decimal.Parse(DAChild.Order.ToString()), PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(DAChild.ToHref.Split('#')[DAChild.ToHref.Split('#').Count() - 1]) + ":" + CurXsdEleChild.Name, PropPubStrDimText = DimLabel.LabelValue, PropPubLstDoms = LstDefArcDom.AsEnumerable(), PropPubBoolIsTypeDim = false });
                        }
                        else
                        {
                            XsdElement TypedDomXsdEle = WebiDEAL.Models.ClsCommon.GetXsdElebyHref(CurXsdEleChild.TypedDomainRef.Split('#')[CurXsdEleChild.TypedDomainRef.Split('#').Count() - 1]);
                            // A typed dimension gets only the empty entry and one entry for its
                            // typed domain element, with the fixed text "Domain member 1".
                            LstDefArcDom.Add(new ClsDoms { PropPubStrDom = WebiDEAL.Models.ClsCommon.GetPrefixByHref(CurXsdEleChild.TypedDomainRef.Split('#')[CurXsdEleChild.TypedDomainRef.Split('#').Count() - 1]) + ":" + TypedDomXsdEle.Name, PropPubStrDomText = "Domain member 1", PropPubBoolIsSelected = false });
                            LstDimDoms.Add(new ClsDimDoms { PropPubDecDimOrder = decimal.Parse(DAChild.Order.ToString()), PropPubStrDim = WebiDEAL.Models.ClsCommon.GetPrefixByHref(DAChild.ToHref.Split('#')[DAChild.ToHref.Split('#').Count() - 1]) + ":" + CurXsdEleChild.Name, PropPubStrDimText = DimLabel.LabelValue, PropPubLstDoms = LstDefArcDom.AsEnumerable(), PropPubBoolIsTypeDim = true });
                        }
                    }
                }
                else
                {
                    // The label's LabelValue is read directly, so every primary visited here needs
                    // a label arc.
                    LstPriEles.Add(new ClsPriEles { PropPubStrPri = WebiDEAL.Models.ClsCommon.GetPrefixByHref(DA.ToHref.Split('#')[DA.ToHref.Split('#').Count() - 1]) + ":" + CurXsdEle.Name, PropPubStrPriText = PLabel.LabelValue });
                    GetPriNDimsInPL(DA, ref LstDimDoms, ref LstPriEles, ref IsScenario);
                }
            }
        }

        /// <summary>
        /// Collects all descendants of pa: first its direct children, then each child's descendants
        /// in turn. For pa with children A and B, where A holds A1 and A2, the list is A, B, A1,
        /// A2. pa itself is not added.
        /// </summary>
        public void GetDomsInDim(PresentationArc pa, ref List<PresentationArc> Doms)
        {
            if (pa.Children.Count > 0)
            {
                Doms.AddRange(pa.Children);
            }

            foreach (PresentationArc DAChild in pa.Children)
            {
                if (DAChild.Children.Count > 0)
                {
                    GetDomsInDim(DAChild, ref Doms);
                }
            }
        }



        #endregion

    }
}

/*
 * Turns an uploaded xlsx input for a chosen form and reporting date into a generated instance
 * file. The two Index actions show the page and save the upload into a dated folder.
 * FunPubInsertInstanceLog runs the pipeline: it checks the date against the form's period type and
 * inserts a log row keyed by FormId and a timestamp (DTC). It can then run the form's queries into
 * Staging.xml, create the instance, check it for duplicates, validate it, encrypt it and render it
 * to Excel. Most stages write a status or error file to that log row, and FunPubGetInstanceStatus
 * reads the row back by the same key. Folders come from RepositoryPath joined with the other path
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Mvc;
using System.IO;
using System.Configuration;
using WebiDEAL.Models;
using CommonClass;
using System.Data.SqlClient;
using System.Collections;
using System.Globalization;
namespace WebiDEAL.Controllers
{
    /// <summary>
    /// A duration of zero stops the views and JSON status replies from being served from the output
    /// cache.
    /// </summary>
    [OutputCache(Duration = 0, VaryByParam = "none")]
    public class CreateInstanceController : Controller
    {
        /// <summary>
        /// Numeric stage codes stored in the instance log. Codes 6 and 8 each carry two names here,
        /// so the stored number alone cannot tell those pairs apart.
        /// </summary>
        private const int STAGINGCREATIONCOMPLETE = 1;
        private const int STAGINGCREATIONSTART = 2;
        private const int STAGINGCREATIONFAIL = 3;
        private const int INSTANCECREATION = 4;
        private const int INSTANCECREATIONFAIL = 5;
        private const int INSTANCECREATED = 6;
        private const int INSTANCECREATIONCOMPLETE = 6;
        private const int ENCRYPTFAIL = 8;
        private const int INSTANCEVALDN = 8;
        private const int RENDEREXCELVALDN = 10;
        private const int INSTANCERENDRED = 11;

        /// <summary>
        /// Checks session and role access, then rebuilds the page model before checking input, so
        /// the view can render the menus and form list on every path. The checks run in order file,
        /// form, date, and only the first failure is reported.
        /// </summary>
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult Index(HttpPostedFileBase uploadFile, string DDLFormId, string ParamDTRptDate)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                if (!objRoleAccess.PropPubIntHasNew)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                ClsInstanceLog ObjClsModel = new ClsInstanceLog();
                ObjClsModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                // Form ids become option values and form names become the text. OrderBy is
                // deferred, so the sort runs when the view enumerates the list.
                ObjClsModel.PropPubEnForms = (from dar in new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString())
                                              select new SelectListItem()
                                              {
                                                  Value = dar.PropPubIntId.ToString(),
                                                  Text = dar.PropPubStrName
                                              }).OrderBy(Frm => Frm.Text);
                // The date is set before validation, so a rejected upload re-renders with the date
                // the user picked. Convert.ToDateTime parses with the current culture.
                if (!ParamDTRptDate.Equals(string.Empty))
                    ObjClsModel.ReportingDate = Convert.ToDateTime(ParamDTRptDate);
                // The extension is compared in upper case, so ".xlsx" and ".XLSX" are both
                // accepted, but no other type is.
                if (uploadFile == null || !Path.GetExtension(uploadFile.FileName).ToUpper().Equals(".XLSX"))
                    ModelState.AddModelError("PropPubBoolFileUpload", "Please choose valid Excel with xlsx extension");
                else if (DDLFormId.Equals(string.Empty))
                    ModelState.AddModelError("PropPubBoolFileUpload", "Please select Form before uploading Excel");
                else if (ParamDTRptDate.Equals(string.Empty))
                    ModelState.AddModelError("ReportingDate", "Please select Date");
                else
                {
                    // A zero-length file passes the checks above but is not saved and shows no
                    // message.
                    if (uploadFile.ContentLength > 0)
                    {
                        // The folder is RepositoryPath + XmlDataBasePath + form id, then
                        // UploadExcelPath, then the reporting date in dd-MMM-yyyy.
                        // FunPubInsertInstanceLog rebuilds the same path when the isCAG setting is
                        // on.
                        string uploadPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + DDLFormId.ToString() + "\\" + ConfigurationSettings.AppSettings["UploadExcelPath"] + "\\" + ObjClsModel.ReportingDate.ToString("dd-MMM-yyyy");
                        string InputFilenName = ObjClsModel.FunPubReturnBaseInputFileName(int.Parse(DDLFormId));

                        if (!Directory.Exists(uploadPath))
                        {
                            Directory.CreateDirectory(uploadPath);
                        }
                        uploadFile.SaveAs(uploadPath + "\\" + InputFilenName);
                        // The success text goes through ModelState under the upload key, so the
                        // view shows it where it would show an error.
                        ModelState.AddModelError("PropPubBoolFileUpload", "Excel uploaded successfully");
                    }
                }

                return View(ObjClsModel);
            }
            catch (Exception ex)
            {
                // Failures are written to the error log, and the view is returned without a model.
                ClsErrorLog objLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "CreateInstance File Upload", "Error in FileUpload/InstanceCreation", ex.Message,ex.StackTrace);
                objLog.Insert();
                return View();
            }
        }

        /// <summary>
        /// The GET form of the page. It does the same session, access and model setup as the upload
        /// action, with no file handling.
        /// </summary>
        public ActionResult Index()
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return RedirectToAction("Login", "Login");
                }

                ClsRoleAccess objRoleAccess = new ClsRoleAccess().FunPubIsAccessible(Session["LoginId"].ToString(), ControllerContext.RouteData.Values["Controller"].ToString());
                if (!objRoleAccess.PropPubIntHasNew)
                {
                    return RedirectToAction("Index", "NoAccess");
                }
                ClsInstanceLog ObjClsModel = new ClsInstanceLog();
                ObjClsModel.PropPubEnOptions = new ClsOptionsModel().FunPubGetMenus(Session["LoginId"].ToString());
                ObjClsModel.PropPubEnForms = (from dar in new ClsReturn().FunPubSelectAllActiveFormsByLoginId(Session["LoginId"].ToString())
                                              select new SelectListItem()
                                              {
                                                  Value = dar.PropPubIntId.ToString(),
                                                  Text = dar.PropPubStrName
                                              }).OrderBy(Frm => Frm.Text);
                return View(ObjClsModel);
            }
            catch (Exception ex)
            {
                ClsErrorLog objLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), "", Session["LoginId"].ToString(), "CreateInstance Bind FormId ", "Error in CreateInstance/InstanceCreation", ex.Message,ex.StackTrace);
                objLog.Insert();
                return View();
            }
        }

        /// <summary>
        /// Looks up the form's period type and delegates to ValidateSelectedDate. Any exception is
        /// logged and counts as an invalid date, so the caller answers false.
        /// </summary>
        public bool ValidateDate(int FormId, DateTime Date)
        {
            try
            {
                string periodType = new ClsPeriodViewModel().FunPubStrSelectPeriod(FormId.ToString());
                return ValidateSelectedDate(Date, periodType);
            }
            catch (Exception ex)
            {
                ClsErrorLog objLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), FormId.ToString(), Session["LoginId"].ToString(), "CreateInstance ValidateDate ", "Error in CreateInstance/ValidateDate;", ex.Message,ex.StackTrace);
                objLog.Insert();
                return false;
            }
        }

        /// <summary>
        /// An empty or "NA" period type accepts any date. A period type matched by none of the
        /// branches falls through to false.
        /// </summary>
        public bool ValidateSelectedDate(DateTime dateTime, string periodType)
        {
            if (periodType == "" || periodType == "NA")
                return true;
            if (periodType == "Quarterly")
            {
                // Months 3, 6, 9 and 12 on their last day pass. For example, June 30 passes, while
                // June 29 and May 31 fail.
                if (dateTime.Month % 3 == 0)
                {
                    if (DateTime.DaysInMonth(dateTime.Year, dateTime.Month) == dateTime.Day)
                    {
                        return true;
                    }
                }
            }
            else if (periodType == "Yearly")
            {
                // Only the last day of March or of December passes.
                if (dateTime.Month == 3)
                {
                    if (DateTime.DaysInMonth(dateTime.Year, dateTime.Month) == dateTime.Day)
                    {
                        return true;
                    }
                }
                if (dateTime.Month == 12)
                {
                    if (DateTime.DaysInMonth(dateTime.Year, dateTime.Month) == dateTime.Day)
                    {
                        return true;
                    }
                }
            }
            else if (periodType == "Fortnightly")
            {
                if (IsFortnightDate(dateTime)) { return true; }
            }
            else if (periodType == "Daily")
            {
                // Any weekday passes, and weekends fail. The time of day is not looked at.
                if (dateTime.DayOfWeek != DayOfWeek.Saturday && dateTime.DayOfWeek != DayOfWeek.Sunday)
                {
                    return true;
                }
            }
            else if (periodType == "Monthly")
            {
                // The first of the next month minus one day gives the month's length. In February
                // the check passes on the 28th, or on the 29th in a leap year.
                DateTime start = new DateTime(dateTime.Year, dateTime.Month, 1);
                DateTime end = start.AddMonths(1).AddDays(-1);

                if (end.Day == dateTime.Day)
                {
                    return true;
                }
            }
            else if (periodType == "HalfMonthly")
            {
                // The 15th and the month's last day pass.
                if (dateTime.Day == 15 || dateTime.Day == DateTime.DaysInMonth(dateTime.Year, dateTime.Month))
                {
                    return true;
                }
            }
            else if (periodType == "Fortnightly + Monthly")
            {
                // A fortnight date passes first. Otherwise March needs its last day, and other
                // months need their last Friday.
                if (IsFortnightDate(dateTime)) { return true; }
                DateTime start = new DateTime(dateTime.Year, dateTime.Month, 1);
                DateTime end = start.AddMonths(1).AddDays(-1);
                if (dateTime.Month == 3)
                {
                    if (end.Day == dateTime.Day)
                    {
                        return true;
                    }
                }
                else
                {
                    // The comparison uses the full DateTime, and LastOccurenceOfDay builds a
                    // midnight value, so only a midnight input on the last Friday matches.
                    if (dateTime == LastOccurenceOfDay(dateTime, DayOfWeek.Friday))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Walks from the 1st through each day of the month and keeps the latest day that matches
        /// dow. For a 31-day month starting on a Monday, the Fridays fall on the 5th, 12th, 19th
        /// and 26th, so it returns the 26th.
        /// </summary>
        private DateTime LastOccurenceOfDay(DateTime dt, DayOfWeek dow)
        {
            DateTime retValue = new DateTime(dt.Year, dt.Month, 1);
            DateTime resultValue = dt;
            while (retValue.Month == dt.Month)
            {
                if (retValue.DayOfWeek == dow) resultValue = retValue;

                retValue = retValue.AddDays(1);
            }
            return resultValue;
        }

        /// <summary>
        /// Passes on days a whole number of fortnights after a fixed anchor date. It also passes on
        /// March 31 and on any Friday within the last 7 days of its month.
        /// </summary>
        private bool IsFortnightDate(DateTime dt)
        {
            DateTime FortnightenStartDate = new DateTime(2008, 1, 4); // Fri 04-Jan-08
            int dateDifference = 0;
            DateTime dtWp = dt;

            // Steps back one day at a time until it reaches the anchor. It only gets there when dt
            // is on or after the anchor and has no time part, and the work grows with the
            // distance.
            while (dtWp != FortnightenStartDate)
            {
                dtWp = dtWp.AddDays(-1);
                dateDifference += 1;
            }

            // A multiple of 14 lands on the anchor's weekday, two weeks apart each time.
            if (dateDifference % 14 == 0)
            {
                return true;
            }
            else if (dt.Day == 31 && dt.Month == 3)
            {
                return true;
            }
            else
            {
                int DaysInMonth = DateTime.DaysInMonth(dt.Year, dt.Month);
                // In a 30-day month, a Friday on the 24th gives 30 - 24 = 6 and passes. A Friday
                // on the 23rd gives 7 and fails.
                if (dt.DayOfWeek == DayOfWeek.Friday && (DaysInMonth - dt.Day) < 7)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Marks INSTANCECREATION, fills ClsCreateInstance from the reporting date, the bank
        /// details and the return's metadata, builds the document, and writes it under
        /// InstancePath\FormId\. It returns only the file name, which the caller joins to the same
        /// folder. Exceptions are not caught here; the caller records them.
        /// </summary>
        private string GenerateInstance(ClsInstanceLog ObjInstanceLog, ClsReturn objReturn, ClsBankDetailModel ObjClsBankDetailModel)
        {
            string strFileName = "";
            string fileName = "";
            ClsCreateInstance objCreateInstance = new ClsCreateInstance();
            new ClsInstanceLog().FunPubUpdateStatus(INSTANCECREATION, ObjInstanceLog.FormId, ObjInstanceLog.DTC, null);
            objCreateInstance.PropPubDTAsOfDate = ObjInstanceLog.ReportingDate;
            objCreateInstance.PropPubStrBankCode = ObjClsBankDetailModel.PropPubStrBankCode.ToString();
            objCreateInstance.PropPubStrBankName = ObjClsBankDetailModel.PropPubStrBankName;
            objCreateInstance.PropPubStrInstanceNameSpace = objReturn.PropPubStrInstanceNameSpace;
            objCreateInstance.PropPubStrReturnId = ObjInstanceLog.FormId;
            objCreateInstance.PropPubStrSchemaRef = objReturn.PropPubStrHref;
            objCreateInstance.PropPubStrTaxonomyNameSpace = objReturn.PropPubStrTaxonomyNameSpace;
            objCreateInstance.PropPubStrVersion = objReturn.PropPubStrVersion;
            objCreateInstance.FunPubCreateInstanceDoc();
            // For a return named ABC and bank code 001, the result is
            // ABC_001_<dd-MMM-yyyy>_<dd-MM-yy_hh-mm-ss_>Instance.xml. hh is the 12-hour clock with
            // no AM/PM marker.
            fileName = objReturn.PropPubStrName + "_" + objCreateInstance.PropPubStrBankCode + "_" + ObjInstanceLog.ReportingDate.ToString("dd-MMM-yyyy") + "_"
                        + DateTime.Now.ToString("dd-MM-yy_hh-mm-ss_") + "Instance.xml";

            strFileName = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + ObjInstanceLog.FormId + "\\";

            Directory.CreateDirectory(strFileName);
            // The writer is disposed before the PDR2 step, so that step reads a complete file.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(strFileName + fileName))
            {
                writer.WriteLine(objCreateInstance.PropPubStrXBRLtags);
            }
            // Only returns whose name contains "PDR2" get the extra pass over the written file.
            if (objReturn.PropPubStrName.Contains("PDR2"))
                objCreateInstance.Remove2ndHalfYrlyElements(strFileName + fileName);
            // INSTANCECREATED is written only after the file and any PDR2 pass succeed.
            new ClsInstanceLog().FunPubUpdateStatus(INSTANCECREATED, ObjInstanceLog.FormId, ObjInstanceLog.DTC, "");

            return fileName;
        }

        /// <summary>
        /// Adds an equality filter on the reporting-date column to a query. The caller upper-cases
        /// the query first, so the keyword tests match upper-case text only. With no column name,
        /// the query is returned unchanged.
        /// </summary>
        private string FunPriAddDateFilter(string strQuery, DateTime DTFilerDate, string RptDtClmnName)
        {
            if (RptDtClmnName == null || RptDtClmnName.Trim() == String.Empty)
            {
                return strQuery;
            }

            // The column name is used as given, and the date is quoted in dd-MMM-yyyy with the
            // current culture's month names.
            string strDTFilter = RptDtClmnName + "='" + DTFilerDate.ToString("dd-MMM-yyyy") + "'";

            if (strQuery.Contains("WHERE"))
            {
                // Replace changes every occurrence of WHERE, subqueries included. "SELECT A FROM T
                // WHERE B=1" becomes "SELECT A FROM T WHERE RD='<date>' and  B=1".
                return strQuery.Replace("WHERE", "WHERE " + strDTFilter + " and ");
            }

            // The empty second element means the final return adds nothing after the filter when
            // no GROUP BY or ORDER BY is present.
            string[] strArr = { strQuery, "" };

            if (strQuery.Contains("GROUP BY"))
            {
                List<string> keyWrds = new List<string> { "GROUP BY" };
                strArr = strQuery.Split(keyWrds.ToArray(), StringSplitOptions.RemoveEmptyEntries);
                // "SELECT A FROM T GROUP BY A" splits into "SELECT A FROM T " and " A", and the
                // filter is placed between them.
                return strArr[0] + " WHERE " + strDTFilter + " GROUP BY " + strArr[1];
            }
            else if (strQuery.Contains("ORDER BY"))
            {
                List<string> keyWrds = new List<string> { "ORDER BY" };
                strArr = strQuery.Split(keyWrds.ToArray(), StringSplitOptions.RemoveEmptyEntries);
                return strArr[0] + " WHERE " + strDTFilter + " ORDER BY " + strArr[1];
            }

            return strArr[0] + " WHERE " + strDTFilter + strArr[1];
        }


        /// <summary>
        /// Reads the instance file from InstancePath\FormId\ and, when macro parameters exist, puts
        /// a certificate identification string in front of it. It runs the text through
        /// Encrypt.XorC twice with two configured keys and writes a .encs file. Failures are stored
        /// as ENCRYPTFAIL and swallowed, so the caller carries on to rendering.
        /// </summary>
        public void EncryptInstanceFile(string InstanceFile, ClsReturn objReturn, ClsInstanceLog Obj, ClsBankDetailModel ObjClsBankDetailModel)
        {

            // Only the file-name part of InstanceFile is joined to this folder.
            string strPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + Obj.FormId + "\\";

            CommonClass.Encrypt encrypt1 = new CommonClass.Encrypt();
            string encryptedFile = null;
            string TotalInstanceData = null;
            string XOREncrytion = null;

            string fileExtension = Path.GetExtension(InstanceFile);
            string fileNam = Path.GetFileName(InstanceFile);
            string fileData = "";
            try
            {
                if (fileNam != "" || fileNam != string.Empty)
                {
                    //generating encrypted file

                    fileData = System.IO.File.ReadAllText(strPath + fileNam);
                    // Every "Instance" in the base name becomes "Encrypt".
                    // ABC_001_..._Instance.xml is written as ABC_001_..._Encrypt.encs.
                    encryptedFile = Path.GetFileNameWithoutExtension(InstanceFile);
                    if (encryptedFile.Contains("Instance"))
                        encryptedFile = encryptedFile.Replace("Instance", "Encrypt");
                    string parmasToAdd = "";
                    string CertificateIdentificationString = "";
                    if (Obj.PropPubMacroParams != null)
                    {
                        foreach (ClsParameters itemparam in Obj.PropPubMacroParams)
                        {
                            // The string builds up as ",key1:value1,key2:value2" with a leading
                            // comma. Values are trimmed, keys are not.
                            parmasToAdd = parmasToAdd + "," + itemparam.PropPubStrKey + ":" + itemparam.PropPubStrValue.Trim();
                        }
                        CertificateIdentificationString = encrypt1.GetCertificateIdentificationString(parmasToAdd);
                    }
                    // With no macro parameters the prefix is empty, and only the trimmed file text
                    // is passed on.
                    TotalInstanceData = CertificateIdentificationString + fileData.Trim();
                    XOREncrytion = Encrypt.XorC(TotalInstanceData, "<XOR_KEY_1>");
                    // XorC reports bad input by returning this text. The status is then stored as
                    // ENCRYPTFAIL and no file is written.
                    if (XOREncrytion == "Invalid argument(s) used")
                    {
                        new ClsInstanceLog().FunPubUpdateStatus(ENCRYPTFAIL, Obj.FormId, Obj.DTC, "Error in Encryption");
                        return;
                    }
                    XOREncrytion = Encrypt.XorC(XOREncrytion, "<XOR_KEY_2>");
                    // This StreamWriter constructor overwrites any existing file at that path.
                    StreamWriter outfile = new StreamWriter(strPath + encryptedFile + ".encs");
                    try
                    {
                        outfile.Write(XOREncrytion);
                        outfile.WriteLine();

                        outfile.Flush();
                        outfile.Close();
                        // Success is stored as status 7, passed as a literal because none of the
                        // constants carries that value.
                        new ClsInstanceLog().FunPubUpdateEncryptionFile(encryptedFile + ".encs", Obj.FormId, Obj.DTC, 7);
                    }
                    catch (Exception ex)
                    {
                        // Closing in the catch releases the file handle before the failure is
                        // recorded.
                        outfile.Close();
                        new ClsInstanceLog().FunPubUpdateStatus(ENCRYPTFAIL, Obj.FormId, Obj.DTC,ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                new ClsInstanceLog().FunPubUpdateStatus(ENCRYPTFAIL, Obj.FormId, Obj.DTC, ex.Message);
            }
        }
        /// <summary>
        /// Runs the creation pipeline for one form and date. An invalid date returns [false].
        /// Otherwise the reply is [true, log row], read back with Select, whether the stages
        /// succeeded or not. Callers learn the result from the status in that row.
        /// </summary>
        public JsonResult FunPubInsertInstanceLog(int DDLFormId,
                                                  DateTime ParamDTRptDate,
                                                  bool PropPubBoolIsExtract,
                                                  bool PropPubBoolIsInstance,
                                                  ClsParameters[] Param,
                                                  FormCollection frm)
        {
            /// Date validation for Reporting Date
            /// 
            if (!ValidateDate(DDLFormId, ParamDTRptDate))
            {
                return Json(new List<object> { false });
            }
            ClsInstanceLog objLog = new ClsInstanceLog();
            objLog.FormId = DDLFormId;
            objLog.ReportingDate = ParamDTRptDate;
            objLog.PropPubBoolIsExtract = PropPubBoolIsExtract;
            objLog.PropPubBoolIsInstance = PropPubBoolIsInstance;
            try
            {
                #region "Insert Log And Take User Input"
                objLog.PropPubMacroParams = Param;
                // Milliseconds are dropped. This value and FormId together key every later status
                // update and every Select of the row.
                objLog.DTC = new DateTime(DateTime.Now.Year,
                                                  DateTime.Now.Month,
                                                  DateTime.Now.Day,
                                                  DateTime.Now.Hour,
                                                  DateTime.Now.Minute,
                                                  DateTime.Now.Second);
                objLog.UserId = Session["LoginId"].ToString();
                // Insert must run before any FunPubUpdateStatus call, since those calls target
                // this FormId and DTC.
                objLog.Insert();
                #region "Check for Forms 41_45"
                // A missing isCAG setting converts to false. When it is on, the dated upload is
                // copied into the form's base folder, overwriting any copy already there.
                if (Convert.ToBoolean(ConfigurationSettings.AppSettings["isCAG"]))
                {
                    string srcPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"].ToString() + DDLFormId.ToString()
                        + "\\" + ConfigurationSettings.AppSettings["UploadExcelPath"] + "\\" + objLog.ReportingDate.ToString("dd-MMM-yyyy");
                    string InputFilenName = objLog.FunPubReturnBaseInputFileName(DDLFormId);

                    if (System.IO.File.Exists(srcPath + "\\" + InputFilenName))
                    {
                        string jsonLocal = srcPath + "\\" + InputFilenName;
                        System.IO.File.Copy(jsonLocal, ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"].ToString() + DDLFormId.ToString()
                        + "\\" + InputFilenName, true);
                    }
                }
                #endregion
                #endregion

                #region"Extract Entity Level Staging Excel to Staging Xml"

                // Staging runs only when extraction was requested. Each failure below records
                // STAGINGCREATIONFAIL and returns at once.
                if (objLog.PropPubBoolIsExtract)
                {
                    var RstExtract = new ClsExtractModel().FunPubSelectQueryByReturnId(objLog.FormId);
                    if (RstExtract == null)
                    {
                        new ClsInstanceLog().FunPubUpdateStatus(STAGINGCREATIONFAIL, objLog.FormId, objLog.DTC, "No queries present for selected Form");
                        objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                        return Json(new List<object> { true, objLog });
                    }

                    // The form's template list supplies the valid template ids for the filter
                    // below.
                    var FormDR = new ClsReturn().FunPubSelect(objLog.FormId);
                    new ClsInstanceLog().FunPubUpdateStatus(STAGINGCREATIONSTART, objLog.FormId, objLog.DTC, null);

                    // Keeps active queries whose template id matches exactly one template. The
                    // query is deferred and re-runs at each Count() and foreach below.
                    var LstExtractFiltered = from dr in RstExtract
                                             where dr.PropPubBoolIsActive == true   //Take only active queries
                                             where FormDR.PropPubLstPreLnkBase.Where(d => (d.PropPubIntId == dr.PropPubIntTemplateId)).Count() == 1    //Take queries which have valid template id
                                             select dr;

                    if (LstExtractFiltered.Count() == 0)
                    {
                        new ClsInstanceLog().FunPubUpdateStatus(STAGINGCREATIONFAIL, objLog.FormId, objLog.DTC, "No active queries present for selected Form");
                        objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                        return Json(new List<object> { true, objLog });
                    }
                    XDocument StagingFullDoc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"),
                        new XComment("Document..."), new XElement("Document")
                        );

                    // Failing queries are collected here rather than stopping the loop, so one
                    // reply reports all of them. Queries that return no rows are tracked
                    // separately.
                    StringBuilder exceps = new StringBuilder();
                    List<string> queriesWithNoData = new List<string>();
                    foreach (var StagingQuery in LstExtractFiltered)
                    {
                        #region "Take all data against query"
                        var RstPreLnkBase = new ClsPreLnkBase().FunPubSelect(StagingQuery.PropPubIntReturnId, StagingQuery.PropPubIntTemplateId);
                        // Each '|'-separated entry reads "target~source". "Amount~AMT" writes
                        // column AMT as attribute Amount. An entry without '~' throws when its
                        // second part is read.
                        string[] ColumnMaping = StagingQuery.PropPubStrMappedFields.Split('|');

                        DataTable Rst;
                        #region "Trial Try Catch"
                        try
                        {
                            // The provider id must parse as an int. Only the first table of the
                            // result is used.
                            Rst = new ClsSqlQuerys().FunPubStaReturnDataSet(int.Parse(StagingQuery.PropPubStrSourceProviderId), FunPriAddDateFilter(StagingQuery.PropPubStrQuery.ToUpper(), objLog.ReportingDate, StagingQuery.PropPubStrRptDtClmnName)).Tables[0];
                        }
                        catch (Exception ex)
                        {
                            exceps.Append(StagingQuery.PropPubStrQueryName+": "+ex.Message + ex.StackTrace + ", ");
                            continue;
                        }

                        #endregion

                        // An empty result is not an error by itself. It fails staging only when
                        // every query comes back empty.
                        if (Rst.Rows.Count == 0)
                        {
                            queriesWithNoData.Add(StagingQuery.PropPubStrQueryName);
                            continue;
                        }
                        List<XElement> LstGroups = new List<XElement>();
                        List<XElement> LstRows = new List<XElement>();

                        foreach (DataRow dr in Rst.Rows)
                        {
                            XElement xeln = new XElement("Row");
                            foreach (DataColumn Dc in Rst.Columns)
                            {
                                // Column names are matched against the trimmed source part,
                                // ignoring case.
                                var colSrt = ColumnMaping.Where(a => a.Split('~')[1].Trim().ToUpper() == Dc.ColumnName.ToUpper());
                                if (colSrt.Count() > 0)
                                {
                                    #region "Column name is changed"
                                    string val = colSrt.First();
                                    xeln.Add(new XAttribute(val.Split('~')[0], val.Split('~')[1] == string.Empty ? string.Empty : dr[val.Split('~')[1]].ToString()));

                                    #endregion
                                }
                                else
                                {
                                    // Columns with no mapping are kept under their own name only
                                    // when the template's column-map flag is set; otherwise they
                                    // are left out of the row.
                                    if (RstPreLnkBase.PropPubBoolIsClmnMap)
                                    {
                                        var colSrt1 = colSrt.Where(a => a.Split('~')[0].Trim().ToUpper() != Dc.ColumnName.ToUpper());

                                        if (colSrt1.Count() == 0)
                                        {
                                            #region "Dynamic Addition of column"
                                            xeln.Add(new XAttribute(Dc.ColumnName, dr[Dc.ColumnName].ToString()));
                                            #endregion
                                        }
                                    }
                                }
                            }
                            // Tags each row with its template id so rows from different queries
                            // stay apart within one document.
                            xeln.Add(new XAttribute("PreLnkBaseId", StagingQuery.PropPubIntTemplateId));
                            LstRows.Add(xeln);
                        }
                        // Entries read "column~flag", and Boolean.Parse accepts only true or false
                        // in any case. Only entries flagged true become grouping levels, applied
                        // in list order with the first as the outermost.
                        List<string> MappedCates = string.IsNullOrEmpty(StagingQuery.PropPubStrMappedGroups) == true ?
                            new List<string>() : StagingQuery.PropPubStrMappedGroups.Split('|').ToList();
                        List<MapTablesIsGroup> MappedCategory = new List<MapTablesIsGroup>();
                        MapTablesIsGroup tempMapTablesIsGroup;
                        foreach (var item in MappedCates)
                        {
                            tempMapTablesIsGroup = new MapTablesIsGroup();
                            tempMapTablesIsGroup.MapColmnName = item.Split('~').GetValue(0).ToString();
                            tempMapTablesIsGroup.MapColumnIsGroup = Boolean.Parse(item.Split('~').GetValue(1).ToString());
                            MappedCategory.Add(tempMapTablesIsGroup);
                        }

                        if (MappedCategory.Count > 0)
                            MappedCategory = MappedCategory.Where(a => a.MapColumnIsGroup.Equals(true)).Select(b => b).ToList();
                        foreach (var LocMG in MappedCategory)
                        {
                            // A group column given by its source name is turned into its target
                            // attribute name. Otherwise the upper-cased name is used as the
                            // attribute.
                            var temp1 = ColumnMaping.Where(a => a.Split('~')[1].Trim().ToUpper() == LocMG.MapColmnName.ToUpper());
                            if (temp1.Count() > 0)
                                generateStagingXml(ref LstGroups, ref LstRows, temp1.First().Split('~')[0], false);
                            else
                                generateStagingXml(ref LstGroups, ref LstRows, LocMG.MapColmnName.ToUpper(), false);
                        }

                        // Groups are added before loose rows. Loose rows are those lacking every
                        // grouping attribute.
                        foreach (var resu in LstGroups)
                        {
                            StagingFullDoc.Element("Document").Add(resu);
                        }
                        foreach (var resu in LstRows)
                        {
                            StagingFullDoc.Element("Document").Add(resu);
                        }

                         #endregion Extract
                    }

                    // A single failing query fails staging even when the others produced data.
                    if (exceps.Length > 0)
                    {
                        new ClsInstanceLog().FunPubUpdateStatus(STAGINGCREATIONFAIL, objLog.FormId, objLog.DTC, "Some of the queries does not executed successfully: " + exceps.ToString().TrimEnd(' ', ','));
                        objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                        return Json(new List<object> { true, objLog });
                    }
                    // Count() re-runs the filter and compares against the empty-query list.
                    // Staging stops only if no query returned rows.
                    if (queriesWithNoData.Count == LstExtractFiltered.Count())
                    {
                        new ClsInstanceLog().FunPubUpdateStatus(STAGINGCREATIONFAIL, objLog.FormId, objLog.DTC, "Following queries have no data for desired reporting date: " + string.Join(", ", queriesWithNoData.ToArray()).TrimEnd(' ',','));
                        objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                        return Json(new List<object> { true, objLog });
                    }
                    // The staging file is replaced on each run. The extra separator assumes
                    // XmlDataBasePath ends without one, or tolerates a doubled one.
                    string strFileNm = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"].ToString() + @"\" + FormDR.PropPubIntId + @"\Staging.xml";

                    //Save the file

                    if (System.IO.File.Exists(strFileNm))
                    {
                        System.IO.File.Delete(strFileNm);
                    }
                    StagingFullDoc.Save(strFileNm);

                    string strValidateReportingDateXsltPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_ValidateReportingDate.xml";
                    // The reporting date is read out of Staging.xml using the configured
                    // XML_ValidateReportingDate file. It must come back as yyyy-MM-dd.
                    var strRptDt = new ClsValidateCheckStaging().FunPubGetReportingDate(strFileNm, strValidateReportingDateXsltPath, FormDR.PropPubIntId.ToString());

                    // Equality covers the time of day as well, so a selected date carrying a time
                    // part does not match.
                    if (DateTime.ParseExact(strRptDt, "yyyy-MM-dd", CultureInfo.CreateSpecificCulture("en-US")) != objLog.ReportingDate)
                    {
                        new ClsInstanceLog().FunPubUpdateStatus(STAGINGCREATIONFAIL, objLog.FormId, objLog.DTC, "Selected Date and Reporting Date in Input file is not Matching.");
                        objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                        return Json(new List<object> { true, objLog });
                    }
                    if (ConfigurationSettings.AppSettings["DecimalCheck"].ToLower() == "true")
                    {
                        ClsValidateCheckStaging objValidateCheckStaging = new ClsValidateCheckStaging();
                        string strValidateCheckError = objValidateCheckStaging.FunPubValidateStagingDoc(StagingFullDoc, FormDR.PropPubIntId, objLog.DTC);


                        // A non-null result is error text. It is saved as an error file with
                        // STAGINGCREATIONFAIL.
                        if (strValidateCheckError != null)
                        {
                            ClsInstanceLog objInstanceLog = new ClsInstanceLog();
                            objInstanceLog.FunPubUpdateErrorFile(strValidateCheckError, FormDR.PropPubIntId, objLog.DTC, STAGINGCREATIONFAIL);
                            objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                            return Json(new List<object> { true, objLog });
                        }
                    }
                    new ClsInstanceLog().FunPubUpdateStatus(STAGINGCREATIONCOMPLETE, objLog.FormId, objLog.DTC, null);
                }
            }

            #endregion
            catch (Exception ex)
            {
                // With FormId 0, the exception is not reported here, and control falls through to
                // instance creation.
                if (objLog.FormId != 0)
                {
                    new ClsInstanceLog().FunPubUpdateStatus(STAGINGCREATIONFAIL, objLog.FormId, objLog.DTC, ex.Message+ex.StackTrace);

                    objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);

                    return Json(new List<object> { true, objLog });
                }
            }
            #region "Create Instance"
            // Runs whether or not staging was requested. After staging, it is reached only when
            // staging completed, since each staging failure returns early.
            if (objLog.PropPubBoolIsInstance)
            {
                ClsBankDetailModel ObjClsBankDetailModel = new ClsBankDetailModel().FunPubSelectBankDetail();
                ClsReturn objReturn = new ClsReturn().FunPubSelect(objLog.FormId);
                string fileName = null;
                try
                {
                    // Builds a provisional name so that a GenerateInstance failure still has a
                    // name for its error file. A missing return or bank detail throws here and is
                    // recorded as INSTANCECREATIONFAIL.
                    fileName = objReturn.PropPubStrName + "_" + ObjClsBankDetailModel.PropPubStrBankCode + "_" + objLog.ReportingDate.ToString("dd-MMM-yyyy") + "_"
                                                   + DateTime.Now.ToString("dd-MM-yy_hh-mm-ss_") + "Instance.xml";
                }
                catch (Exception ex)
                {
                    new ClsInstanceLog().FunPubUpdateErrorFile("XBRLError_" + DateTime.Now.ToString("dd-MMM-yyyy_HH-mm-ss"), ex.ToString(), objLog.FormId, objLog.DTC, INSTANCECREATIONFAIL);
                    objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                    return Json(new List<object> { true, objLog });
                }
                try
                {
                    fileName = GenerateInstance(objLog, objReturn, ObjClsBankDetailModel);
                }
                catch (Exception ex)
                {
                    new ClsInstanceLog().FunPubUpdateErrorFile("XBRLError_" + fileName, ex.ToString(), objLog.FormId, objLog.DTC, INSTANCECREATIONFAIL);
                    objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                    return Json(new List<object> { true, objLog });
                }
                try
                {
                    string strPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + objLog.FormId + "\\" + fileName;
                    // A false result means the duplicate check failed. It is stored as
                    // INSTANCEVALDN with an error file named after the instance.
                    bool IsValidInstDuplicate = ClsInstanceValidate.FunPubValidInstanceForDuplicate(strPath);
                    if (IsValidInstDuplicate == false)
                    {
                        new ClsInstanceLog().FunPubUpdateErrorFile("XBRLError_" + fileName, objLog.FormId, objLog.DTC, INSTANCEVALDN);
                        objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                        return Json(new List<object> { true, objLog });
                    }
                    #region Validate
                    // Full instance validation runs only for returns flagged for it. Its error
                    // file name comes back from the validator.
                    if (objReturn.PropPubBoolIsValidated)
                    {
                        ClsValidationReturnStatus ValidateRes = new ClsValidationReturnStatus();
                        ClsValidateInstance ObjClsValidateInstance = new ClsValidateInstance();
                        ValidateRes = ObjClsValidateInstance.FunPubValidateInstance(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"]
                                                                         + objLog.FormId.ToString() + "\\" + fileName, objLog.FormId.ToString());
                        if (ValidateRes.IsHasError == true)
                        {
                            new ClsInstanceLog().FunPubUpdateErrorFile(ValidateRes.StrErrorFileName, objLog.FormId, objLog.DTC, INSTANCEVALDN);
                            objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                            return Json(new List<object> { true, objLog });
                        }
                    }
                    #endregion

                    // The instance is recorded as complete before encryption. Encryption failures
                    // are stored inside EncryptInstanceFile and do not stop rendering.
                    new ClsInstanceLog().FunPubUpdateInstanceFile(fileName, objLog.FormId, objLog.DTC, INSTANCECREATIONCOMPLETE);
                    #region"Encryption"
                    if (objReturn.PropPubBoolIsEncryptionReq)
                        EncryptInstanceFile(fileName, objReturn, objLog, ObjClsBankDetailModel);
                    #endregion

                }

                catch (Exception ex)
                {
                    //code to generate error file and save
                    new ClsInstanceLog().FunPubUpdateErrorFile("XBRLError_" + fileName, ex.ToString(), objLog.FormId, objLog.DTC, INSTANCEVALDN);
                    objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                    return Json(new List<object> { true, objLog });
                }

                #region"Render to Excel Generation"
                try
                {
                    // Renders the instance to Excel and stores the file name with INSTANCERENDRED.
                    // A failure here is stored as RENDEREXCELVALDN.
                    string filename = new ClsRenderer().FunPriGetRender(objLog.FormId, ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["InstancePath"] + objLog.FormId + "\\" + fileName, objLog.ReportingDate);
                    new ClsInstanceLog().FunPubUpdateRenderedExcel(filename, objLog.FormId, objLog.DTC, INSTANCERENDRED);
                }
                catch (Exception ex)
                {
                    //code to generate error file and save
                    new ClsInstanceLog().FunPubUpdateErrorFile("XBRLError_" + fileName, ex.ToString(), objLog.FormId, objLog.DTC, RENDEREXCELVALDN);
                    objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
                    return Json(new List<object> { true, objLog });
                }
                #endregion


            }
            #endregion

            // Reached when every requested stage finished. The row read back carries the last
            // status written.
            objLog = objLog.Select(objLog.FormId, objLog.DTC, objLog.UserId);
            return Json(new List<object> { true, objLog });
        }


        /// <summary>
        /// Nests Row elements into Group elements by one attribute. On the first level, or when
        /// isForGroup is set, each distinct value of the attribute becomes a Group. The matching
        /// rows move into it with the attribute removed, and rows without the attribute stay loose.
        /// Otherwise it recurses into each existing group, then groups any loose rows left at this
        /// level.
        /// </summary>
        private void generateStagingXml(ref List<XElement> LstGroups, ref List<XElement> LstRows, string LocAttrForGroup, bool isForGroup)
        {
            if (LstGroups.Count == 0 || isForGroup)
            {
                // Rows lacking the attribute are skipped. Rows with Region values A, A, B give two
                // groups: A holding two rows and B holding one.
                var temp = LstRows.Where(a => a.Attribute(LocAttrForGroup) != null).Select(b => b.Attribute(LocAttrForGroup).Value).Distinct().ToList<string>();
                foreach (string item in temp)
                {
                    XElement xeln = new XElement("Group",
                        new XAttribute(LocAttrForGroup, item));

                    // ToList takes a snapshot, because LstRows is changed while the rows are being
                    // moved.
                    var LstRowsRows = LstRows.Where(a => a.Attribute(LocAttrForGroup) != null && a.Attribute(LocAttrForGroup).Value.Equals(item)).Select(b => b)
                        .ToList<XElement>();
                    foreach (XElement LstResult in LstRowsRows)
                    {
                        LstRows.Remove(LstResult);
                        // The value now lives on the Group, so the copy on the row is removed.
                        LstResult.Attributes(LocAttrForGroup).Remove();
                        xeln.Add(LstResult);
                    }
                    LstGroups.Add(xeln);
                }
            }
            else
            {
                foreach (XElement LstResult in LstGroups)
                {
                    // Children are copied out before RemoveNodes so they can be regrouped and put
                    // back, subgroups first and then rows.
                    var GroupRes = LstResult.Elements("Group").Select(a => a).ToList();
                    var RowRes = LstResult.Elements("Row").Select(a => a).ToList<XElement>();
                    LstResult.RemoveNodes();
                    generateStagingXml(ref GroupRes, ref RowRes, LocAttrForGroup, false);

                    foreach (var resutt in GroupRes)
                    {
                        LstResult.Add(resutt);
                    }
                    foreach (var resutt in RowRes)
                    {
                        LstResult.Add(resutt);
                    }
                }
                // Loose rows at this level are grouped too. isForGroup forces the first branch
                // even though groups already exist, and the new groups are appended after them.
                if (LstRows.Count > 0)
                    generateStagingXml(ref LstGroups, ref LstRows, LocAttrForGroup, true);

            }
        }

        /// <summary>
        /// Status polling. GET is allowed. It returns [false, message] when the session has expired
        /// and [true, log row] otherwise, keyed by form id, timestamp and login.
        /// </summary>
        public JsonResult FunPubGetInstanceStatus(int ParamIntFormId, DateTime InstDateTime)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                else
                    return Json(new List<object> { true, new ClsInstanceLog().Select(ParamIntFormId, InstDateTime, Session["LoginId"].ToString()) }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                ClsErrorLog objLog = new ClsErrorLog(ControllerContext.RouteData.Values["Controller"].ToString(), ParamIntFormId.ToString(), Session["LoginId"].ToString(), "CreateInstance ExtractInsert", "Error in CreateInstance/ExtractInsert", ex.Message,ex.StackTrace);
                objLog.Insert();
                return Json(new List<object> { false, ex.Message + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// Returns [true, form metadata, table of Version and BankCode] for the form. Errors are
        /// returned as [false, message and stack trace] without being logged.
        /// </summary>
        public JsonResult FunPubGetFormMetadata(int IntFormId)
        {
            try
            {
                if (Session["LoginId"] == null)
                {
                    return Json(new List<object> { false, "Session timeout! Please LogOut and LogIn" }, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    Hashtable meta = new Hashtable();                    
                    meta.Add("Version", new ClsReturn().FunPubSelect(IntFormId).PropPubStrVersion);
                    meta.Add("BankCode", new ClsBankDetailModel().FunPubSelectBankDetail().PropPubStrBankCode);
                    return Json(new List<object> { true, new ClsFormMetadata().FunPubGetFormMetada(IntFormId), meta }, JsonRequestBehavior.AllowGet);
                }
            }
            catch (Exception ex)
            {
                return Json(new List<object> { false, ex.Message + " " + ex.StackTrace }, JsonRequestBehavior.AllowGet);
            }
        }
    }
}

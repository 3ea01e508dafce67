/*
 * Reads the XML instance log and returns its rows as ClsWebRenderMst objects. Select picks rows by
 * status and RenderSelect picks them by creation date. Both filter the Row elements first, then
 * copy attributes into new objects by index.
 */
using CommonClass;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ComponentModel;
using System.Xml.Linq;

namespace WebiDEAL.Models
{
    public class ClsWebRenderMst : ClsMasterModel
    {
        private int iInstanceID;

        public int InstanceID
        {
            get { return iInstanceID; }
            set { iInstanceID = value; }
        }

        /// <summary>
        /// Both methods fill this from the row's InstanceDocPath attribute, so it holds the path as
        /// stored in the log.
        /// </summary>
        private string strInstanceName;

        [DisplayName("Instance Name")]
        public string StrInstanceName
        {
            get { return strInstanceName; }
            set { strInstanceName = value; }
        }

        private string strInstancePath;

        [DisplayName("Instance Location")]
        public string StrInstancePath
        {
            get { return strInstancePath; }
            set { strInstancePath = value; }
        }

        private string strTaxonomypath;

        public string StrTaxonamyPath
        {
            get { return strTaxonomypath; }
            set { strTaxonomypath = value; }
        }

        private DateTime strInstanceDate;

        [DisplayName("Instance Date")]
        public DateTime StrInstanceDate
        {
            get { return strInstanceDate; }
            set { strInstanceDate = value; }
        }

        private DateTime strReportingDate;

        public DateTime StrReportingDate
        {
            get { return strReportingDate; }
            set { strReportingDate = value; }
        }

        private string strStatus;

        public string status
        {
            get { return strStatus; }
            set { strStatus = value; }
        }




        /// <summary>
        /// Lists the instance log rows whose Status is "6", "7" or "11". Every matching row must carry
        /// FormId, DTC, ReportingDate, Status and InstanceDocPath, otherwise parsing or .Value
        /// throws.
        /// </summary>
        public List<ClsWebRenderMst> Select()
        {
            XDocument xdoc1 = XDocument.Load(System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");

            // Status is compared as an exact string, so "06" or " 6" does not match, and a Row
            // without Status throws.
            var xmllist1 = xdoc1.Descendants("Row").Where(xml2 => xml2.Attribute("Status").Value == "6" || xml2.Attribute("Status").Value == "7" || xml2.Attribute("Status").Value == "11");

            var i = 0;
            var oList = new List<ClsWebRenderMst>();

            // xmllist1 is a deferred query, so Count() and each Attributes(...).ToList() rerun the
            // filter on every pass. The i-th value of each list is taken as the i-th row's value,
            // which pairs values correctly only when every matching row has each attribute.
            while (i < xmllist1.Count())
            {
                var clsWebRendermst = new ClsWebRenderMst();
                // FormId must parse as an int, and DTC and ReportingDate must parse as dates in
                // the current culture.
                clsWebRendermst.InstanceID = int.Parse(xmllist1.Attributes("FormId").ToList()[i].Value);
                clsWebRendermst.StrInstanceDate = Convert.ToDateTime(xmllist1.Attributes("DTC").ToList()[i].Value);
                clsWebRendermst.StrReportingDate = Convert.ToDateTime(xmllist1.Attributes("ReportingDate").ToList()[i].Value);
                clsWebRendermst.status = xmllist1.Attributes("Status").ToList()[i].Value;
                clsWebRendermst.StrInstanceName = xmllist1.Attributes("InstanceDocPath").ToList()[i].Value;
                i++;
                oList.Add(clsWebRendermst);
            } 
            return oList;
        }


        public List<ClsWebRenderMst> RenderSelect(string InstanceDate)
        {
            XDocument xdoc1 = XDocument.Load(System.Configuration.ConfigurationSettings.AppSettings["RepositoryPath"] + System.Configuration.ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_InstanceLog.xml");
            // Both dates are compared in full, including the time. An argument with no time part
            // matches only rows whose DTC falls at midnight of that day. InstanceDate is parsed
            // again for every row, and an unparsable value throws FormatException.
            var xmllist1 = xdoc1.Descendants("Row").Where(xml2 => DateTime.Parse(xml2.Attribute("DTC").Value) == Convert.ToDateTime(InstanceDate));

            var i = 0;
            var oList = new List<ClsWebRenderMst>();
            while (i < xmllist1.Count())
            {
                var clsWebRendermst = new ClsWebRenderMst();
                // Only the two dates and the instance name are set here; InstanceID stays 0 and
                // status stays null.
                clsWebRendermst.StrInstanceDate = Convert.ToDateTime(xmllist1.Attributes("DTC").ToList()[i].Value);
                clsWebRendermst.StrReportingDate = Convert.ToDateTime(xmllist1.Attributes("ReportingDate").ToList()[i].Value);
                clsWebRendermst.StrInstanceName = xmllist1.Attributes("InstanceDocPath").ToList()[i].Value;
                i++;
                oList.Add(clsWebRendermst);
            }
            return oList;
        }

    }
}

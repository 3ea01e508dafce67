/*
 * Reads period rows from XML_Period.xml and turns them into id and name pairs. The file path is
 * built from the RepositoryPath and XmlDataBasePath app settings. Each method loads the file anew
 * on every call, so nothing is cached and edits to the file show up on the next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;
using WebiDEAL.Models;

namespace WebiDEAL.Models
{
    public class ClsPeriodViewModel
    {      
        public int PropPubIntPeriodId { get; set; }
        public string PropPubStrPeriodName { get; set; }
       

        /// <summary>
        /// Builds a fully materialised list with one entry per Row under Document; every Row needs
        /// a Period_Id attribute, parsed as an integer, and a PeriodName attribute.
        /// </summary>
        public IEnumerable<ClsPeriodViewModel> FunPubCPVMSelect()
        {
            XDocument xdocPeriod = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Period.xml");
            IEnumerable<XElement> xdocSel = from XmlPeriod in xdocPeriod.Element("Document").Elements("Row") select XmlPeriod;
            List<ClsPeriodViewModel> LstClsPeriodViewModel = new List<ClsPeriodViewModel>();
            foreach (XElement xdocptlb in xdocSel)
            {
                ClsPeriodViewModel ClsPeriodViewModelobj = new ClsPeriodViewModel();
                ClsPeriodViewModelobj.PropPubIntPeriodId = Convert.ToInt32(xdocptlb.Attribute("Period_Id").Value);
                ClsPeriodViewModelobj.PropPubStrPeriodName = xdocptlb.Attribute("PeriodName").Value;
                LstClsPeriodViewModel.Add(ClsPeriodViewModelobj);
            }
            IEnumerable<ClsPeriodViewModel> EnClsTblEleType = LstClsPeriodViewModel;
            return EnClsTblEleType;
        }


        public string FunPubStrSelectPeriod(string Id)
        {
            XDocument xdocPeriod = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Period.xml");
            // ClsReturn's lookup runs again for each row tested; First throws
            // InvalidOperationException when no row's Period_Id equals its result.
            string Period = (from XmlPeriod in xdocPeriod.Element("Document").Elements("Row")
                             where XmlPeriod.Attribute("Period_Id").Value == new ClsReturn().FunPubStrSelectByReturnId(Id)
                            select XmlPeriod.Attribute("PeriodName").Value).First().ToString();

            return Period;
        }
    }
}

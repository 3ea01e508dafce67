/*
 * Reads segment rows from an XML file whose path joins two app settings with a fixed file name.
 * One overload turns every row into a new segment object; the other returns the name of the first
 * segment whose id text matches. Each call loads the file again, nothing is cached, and neither
 * lookup reads the instance's own fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Xml.Linq;
using System.Data.SqlClient;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Segment
    /// </summary>
    public class ClsSegmentViewModel
    {
        /// <summary>
        /// Int Segment Id
        /// </summary>
        private int intSegmentId;

        /// <summary>
        /// Str Segment Name
        /// </summary>
        private string strSegmentName;

        /// <summary>
        /// Get and Set Segment Id
        /// </summary>
        public int PropPubIntSegmentId
        {
            get { return intSegmentId; }
            set { intSegmentId = value; }
        }

        /// <summary>
        /// Get and Set Segment Name
        /// </summary>
        public string PropPubStrSegmentName
        {
            get { return strSegmentName; }
            set { strSegmentName = value; }
        }
        
        /// <summary>
        /// Select Segments
        /// </summary>
        /// <returns>Enumerable of ClsSegmentViewModel</returns>
        public IEnumerable<ClsSegmentViewModel> FunPubCSVMSelect()
        {
            // The path is plain concatenation, so the settings must carry their own separators,
            // e.g. "C:\Repo\" + "Xml\" gives C:\Repo\Xml\XML_Segment.xml.
            XDocument XmlDocLoad = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Segment.xml");

            // Only Row elements directly under a Document root are read; without that root,
            // Element returns null and the query throws.
            IEnumerable<XElement> XmlMasSegments = from XmlSegment in XmlDocLoad.Element("Document").Elements("Row")
                                                               select XmlSegment;


            List<ClsSegmentViewModel> ClsMyEnSegment = new List<ClsSegmentViewModel>();

            foreach (XElement geteEl in XmlMasSegments)
            {
                ClsSegmentViewModel objClsViewModel = new ClsSegmentViewModel();

                // Each Row needs both attributes, since a missing one throws on Value, and a
                // non-numeric Segment_Id throws from Convert.ToInt32.
                objClsViewModel.PropPubIntSegmentId = Convert.ToInt32(geteEl.Attribute("Segment_Id").Value);
                objClsViewModel.PropPubStrSegmentName = geteEl.Attribute("SegmentName").Value;

                ClsMyEnSegment.Add(objClsViewModel);
            }

            IEnumerable<ClsSegmentViewModel> ClsMyEnSegmentfinal = ClsMyEnSegment;

            return ClsMyEnSegmentfinal;
        }

        /// <summary>
        /// Select Segment
        /// </summary>
        /// <returns>Segment Name</returns>
        public string FunPubCSVMSelect(string Id)
        {
            XDocument XmlDocLoad = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "XML_Segment.xml");

            // Ids are compared as raw text, so "7" does not match "07"; First throws when no row
            // matches and takes the earliest row when several do.
            string XmlMasSegments = (from XmlSegment in XmlDocLoad.Element("Document").Elements("Row")
                                     where XmlSegment.Attribute("Segment_Id").Value == Id
                                     select XmlSegment.Attribute("SegmentName").Value).First().ToString();
           
            return XmlMasSegments;
        }
        
    }
}

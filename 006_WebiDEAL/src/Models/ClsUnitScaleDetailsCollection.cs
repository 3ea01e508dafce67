/*
 * Loads unit definitions from an XML file in the repository into a list of ClsUnitScaleDetails.
 * FunPubFillUnitDetails both stores that list in the property and returns it as an array. Each
 * UnitID element yields one entry, and the shape of its UnitDetail element decides whether the
 * entry gets a single detail text or a numerator and denominator pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Configuration;


namespace WebiDEAL.Models
{
    /// <summary>
    /// Contains a Collection Of ClsUnitScaleDetails.
    /// </summary>
    public class ClsUnitScaleDetailsCollection
    {
        #region Vairables

        private List<ClsUnitScaleDetails> _LstUnitScaleDetails = new List<ClsUnitScaleDetails>();

        #endregion

        #region Properties

        /// <summary>
        /// Gets Or Sets list Of Unit Satus  Details.List&lt;ClsUnitScaleDetails&gt;
        /// </summary>
        public List<ClsUnitScaleDetails> PropPubLstUnitScaleDetails
        {
            get { return _LstUnitScaleDetails; }
            set { _LstUnitScaleDetails = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills List Of Units ClsUnitDetails
        /// </summary>
        public ClsUnitScaleDetails[] FunPubFillUnitDetails()
        {
            // RepositoryPath, XmlDataBasePath and the file name are joined with no separator
            // added, so both settings must end with one; a missing file or malformed XML throws
            // out of this method.
            XDocument xdoc1 = XDocument.Load(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "UnitsDetail.xml");
            PropPubLstUnitScaleDetails = (from dr in xdoc1.Elements("UnitDetails").Elements("UnitID")
                                          select new ClsUnitScaleDetails()
                                          {
                                              // Every UnitID needs an Id attribute and Type and
                                              // UnitDetail children, or .Value throws. A
                                              // UnitDetail with child elements fills Numerator and
                                              // Denominator and leaves PropPubUnitDetail empty; a
                                              // text-only UnitDetail does the reverse.
                                              PropPubUnitsId = dr.Attribute("Id").Value,
                                              PropPubUnitType = dr.Element("Type").Value,
                                              PropPubUnitDetail = dr.Element("UnitDetail").HasElements ? "" : dr.Element("UnitDetail").Value,
                                              PropPubNumerator = dr.Element("UnitDetail").HasElements ? dr.Element("UnitDetail").Element("Numerator").Value : "",
                                              PropPubDenominator = dr.Element("UnitDetail").HasElements ? dr.Element("UnitDetail").Element("Denominator").Value : ""

                                          }).ToList();
            // The list stays in the property and the caller gets a separate array holding the same
            // objects.
            return PropPubLstUnitScaleDetails.ToArray();
        }
        #endregion
    }
}

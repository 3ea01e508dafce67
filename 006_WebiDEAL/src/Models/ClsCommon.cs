/*
 * Lookup helpers over the taxonomy held in TaxonomyManaging._DTS. They find a schema element or
 * its schema prefix by id, find a label arc by the fragment of its source href, and decide whether
 * a hypercube is tied to a scenario by walking definition arcs. The id and label lookups scan in
 * collection order and return the first match, while the scenario check walks the whole arc tree.
 * All methods read _DTS directly, so it has to be populated before any call.
 */
using System;
using System.Linq;
using System.Web;
using TaxonomyLoader;
using System.Collections;
using System.Data.OleDb;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Pairs a schema element with the prefix of the schema that holds it, for example the results
    /// of GetXsdElebyHref and GetPrefixByHref for the same id.
    /// </summary>
    public class ClsCustXsdElement
    {
        private XsdElement _XsdSchElement;
        /// <summary>
        /// Property to get or set XsdElement
        /// </summary>
        public XsdElement PropPubXsdEle
        {
            get { return _XsdSchElement; }
            set { _XsdSchElement = value; }
        }

        private string _strPrefix;
        /// <summary>
        /// Property to get or set Prefix
        /// </summary>
        public string PropPubStrPrefix
        {
            get { return _strPrefix; }
            set { _strPrefix = value; }
        }
    }

    public class ClsCommon
    {
        /// <summary>
        /// Method to get XsdElement from Href
        /// </summary>
        /// <param name="StrHref"></param>
        /// <returns>The matching XsdElement or null</returns>
        public static TaxonomyLoader.XsdElement GetXsdElebyHref(string StrHref)
        {
            Hashtable myTableElem = new Hashtable();
            foreach (XsdSchema objXsdSch in TaxonomyManaging._DTS.XsdSchemas)
            {
                if (objXsdSch.Elements.Count > 0)
                {
                    foreach (TaxonomyLoader.XsdElement objElement in objXsdSch.Elements)
                    {
                        if (objElement.Id == StrHref)
                        {
                            return objElement;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Method to get Prefix name from Href
        /// </summary>
        /// <param name="StrHref"></param>
        /// <returns>The schema prefix or null</returns>
        public static string GetPrefixByHref(string StrHref)
        {
            Hashtable myTableElem = new Hashtable();
            foreach (XsdSchema objXsdSch in TaxonomyManaging._DTS.XsdSchemas)
            {
                if (objXsdSch.Elements.Count > 0)
                {
                    foreach (TaxonomyLoader.XsdElement objElement in objXsdSch.Elements)
                    {
                        if (objElement.Id == StrHref)
                        {
                            return objXsdSch.Prefix;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Method to get Label Arc by Id
        /// </summary>
        /// <param name="StrId"></param>
        /// <returns>The matching LabelArc or null</returns>
        public static LabelArc GetLabelArcById(string StrId)
        {
            foreach (LabelLinkbaseData objLabelLinkbaseData in TaxonomyManaging._DTS.LabelLinkbaseData)
            {
                foreach (LabelArc objLArc in objLabelLinkbaseData.LabelArcs)
                {
                    if (objLArc.FromHref.Split('#')[objLArc.FromHref.Split('#').Count() - 1] == StrId)
                    {
                        return objLArc;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Method to get Label Arc by Id and preferred label role
        /// </summary>
        /// <param name="StrId"></param>
        /// <returns>The matching LabelArc or null</returns>
        public static LabelArc GetLabelArcById(string StrId, string StrPreferredLabel)
        {
            foreach (LabelLinkbaseData objLabelLinkbaseData in TaxonomyManaging._DTS.LabelLinkbaseData)
            {
                foreach (LabelArc objLArc in objLabelLinkbaseData.LabelArcs)
                {
                    if (objLArc.FromHref.Split('#')[objLArc.FromHref.Split('#').Count() - 1] == StrId && objLArc.Role == StrPreferredLabel)
                    {
                        return objLArc;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Method to check hypercube is scenario
        /// </summary>
        /// <param name="StrName"></param>
        /// <returns>True or False</returns>
        public static bool GetIsScenarioByHypercubeName(string StrName)
        {
            bool retVal = false;
            foreach (DefinitionLinkbase objDefLink in TaxonomyManaging._DTS.DefinitionLinkbases)
            {
                foreach (DefinitionLink objLink in objDefLink.DefinitionLinks)
                {
                    foreach (DefinitionArc objDefArc in objLink.DefArcs)
                    {
                        if (objDefArc.ToLabel == StrName)
                        {
                            if (objDefArc.ContextElement == null)
                                retVal = false;
                            else
                                retVal = objDefArc.ContextElement.ToUpper() == "SCENARIO";
                        }
                        else
                        {
                            // The children of a matching arc are not searched; only arcs that do
                            // not match are descended into.
                            if (objDefArc.Children.Count > 0)
                            {
                                GetIsScenarioByDefArc(objDefArc, StrName, ref retVal);
                            }
                        }
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Method to get SCenario by def Arc
        /// </summary>
        /// <param name="objDefArc"></param>
        /// <param name="StrName"></param>
        /// <param name="IsScenario"></param>
        /// <returns>True or False</returns>
        private static bool GetIsScenarioByDefArc(DefinitionArc objDefArc, string StrName, ref bool IsScenario)
        {
            if (objDefArc != null)
            {
                foreach (DefinitionArc objArcs in objDefArc.Children)
                {
                    if (objArcs.ToLabel == StrName)
                    {
                        if (objArcs.ContextElement == null)
                            IsScenario = false;
                        else
                            IsScenario = objArcs.ContextElement.ToUpper() == "SCENARIO";
                    }
                    else
                    {
                        if (objArcs.Children.Count > 0)
                        {
                            GetIsScenarioByDefArc(objArcs, StrName, ref IsScenario);
                        }
                    }
                }
            }
            return IsScenario;
        }
    }
}

/*
 * Checks an instance document for sums that do not add up and writes each mismatch to an
 * Output.xml file in the instance's folder. CreateXMLFromInstance walks the children of the root
 * element, treats each as a parent value and compares it with the total of its own children's
 * values, adding an Error element for every difference. writeToXDoc separately loads a staging
 * document regenerated without groups into a DataTable and reads a given document with an
 * XmlReader. Any exception during the walk is rethrown, so nothing is saved on failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using WebiDEAL.Models;

namespace WebiDEAL.Models
{
    public class ClsFormulaPD
    {
        #region Functions

        /// <summary>
        /// This function loads an instance xml, checks that each parent value equals the sum of its
        /// child values and stores the mismatches in Output.xml beside the instance using LINQ
        /// </summary>
        public void CreateXMLFromInstance(string path, DateTime dtc)
        {
            XDocument XDocOuput = new XDocument();
            XElement XElemRoot = new XElement("Document");
            XDocument XDocInstance = XDocument.Load(path);
            List<ClsContextRef> LstContextRef = new List<ClsContextRef>();

            ClsRenderer ObjRender = new ClsRenderer();
            LstContextRef = ObjRender.FunPubXBRLRendererProcessar(path, true);


            List<String> LstContext = new List<string>();
            // XDocument.Elements() yields only the root element, so this loop runs once and the
            // inner loop visits the root's direct children.
            foreach (XElement element in XDocInstance.Elements())
            {
                try
                {
                    foreach (XElement elements in element.Elements())
                    {
                        // A child lacking a priEle, contextRef or value attribute makes .Value
                        // throw a NullReferenceException, which aborts the whole check.
                        if (elements.Attribute("priEle").Value == "NewSubscriptionsBidsAcceptedIncludingNoncompetitiveBids")
                        {
                            string tempstr = elements.Attribute("contextRef").Value + "|" + elements.Attribute("value").Value;
                            LstContext.Add(tempstr);
                        }

                        if (elements.Attribute("priEle").Value == "NewSubscriptionsSuccessRatio")
                        {
                            string ContxtStr = elements.Attribute("contextRef").Value;

                            for (int i = 0; i < LstContext.Count; i++)
                            {
                                string[] contextarry = LstContext[0].Split(new string[] { "|" }, StringSplitOptions.None);
                                if (contextarry[0] == ContxtStr)
                                {
                                }
                            }
                        }
                        else
                        {
                            // This branch is the else of the success-ratio test, so every other
                            // child, including the accepted-bids rows recorded above, goes through
                            // the sum check; Convert.ToInt32 throws on decimals such as "1.5", and
                            // a child with no children sums to 0, so any nonzero leaf is reported.
                            int NSubParent = Convert.ToInt32(elements.Attribute("value").Value);
                            int NSubChild = 0;
                            foreach (XElement celements in elements.Elements())
                            {
                                NSubChild += Convert.ToInt32(celements.Attribute("value").Value);
                            }
                            // Example: a parent value of 100 with children 60 and 30 sums to 90,
                            // so an Error is added with ParentElement set to the priEle, Domain to
                            // the contextRef and Value to 100.
                            if (NSubParent != NSubChild)
                            {
                                XElemRoot.Add(new XElement("Error", new XAttribute("ParentElement", elements.Attribute("priEle").Value), new XAttribute("Domain", elements.Attribute("contextRef").Value), new XAttribute("Value", elements.Attribute("value").Value)));
                            }
                            NSubChild = 0;

                        }
                    }
                }
                catch (Exception ExpObj) { throw; }
            }
            XDocOuput.Add(XElemRoot);
            // The document is saved even when no Error was added, replacing any earlier Output.xml
            // in that folder.
            XDocOuput.Save(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), "Output.xml"));
        }

        private void ApplyFormulas()
        {


        }

        /// <summary>
        /// Loads the Parent elements of a regenerated staging document into a DataTable, then reads
        /// the given document node by node.
        /// </summary>
        private XDocument writeToXDoc(XDocument XDocInputXml)
        {
            DataTable DtOutputDataTable = new DataTable();
            XDocument XDocFilteredInstance = new ClsStaging().FunPubReGenerateStagingXmlWithoutGroups(@"C:\Users\user01\Desktop\FilteredPDInstance.xml");

            if (XDocFilteredInstance != null)
            {
                var XElememtLstParents = XDocFilteredInstance.Descendants("Parent");
                if (XElememtLstParents.Count() > 0)
                {
                    // Columns come only from the first Parent's attributes; a later Parent
                    // carrying an attribute outside that set makes the DataRow indexer throw an
                    // ArgumentException.
                    foreach (XAttribute XAtt in XElememtLstParents.First().Attributes())
                    {
                        DtOutputDataTable.Columns.Add(XAtt.Name.LocalName);
                    }

                    foreach (XElement XElement in XElememtLstParents)
                    {
                        DataRow DRow = DtOutputDataTable.NewRow();
                        foreach (XAttribute XAtt in XElement.Attributes())
                        {
                            DRow[XAtt.Name.LocalName] = XElement.Attribute(XAtt.Name.LocalName).Value;
                        }
                        DtOutputDataTable.Rows.Add(DRow);
                    }
                }
            }

            XDocument xDoc = new XDocument();
            XElement xRoot = new XElement("Document");
            XElement xParentElement;
            // Converting the XDocument to a string drops its XML declaration, and the StringReader
            // lets XmlReader reparse that text.
            String xmlString = Convert.ToString(XDocInputXml);
            System.IO.StringReader reader = new System.IO.StringReader(xmlString);
            using (XmlReader XRead = XmlReader.Create(reader))
            {
                while (XRead.Read())
                {
                    switch (XRead.NodeType)
                    {
                        case XmlNodeType.Element:
                            xParentElement = new XElement("Parent");
                            if (XRead.HasAttributes)
                            {
                                for (int i = 0; i < XRead.AttributeCount; i++)
                                {
                                }
                            }
                            break;
                    }
                }
            }
            return xDoc;
        }

        #endregion
    }
}

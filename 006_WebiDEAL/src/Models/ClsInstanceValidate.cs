/*
 * Checks an XBRL instance for repeated context ids, repeated unit ids, and facts given more than
 * once for the same element name and context. Any findings are appended to an XML error log beside
 * the instance. The public method loads the file and collects errorDetails entries into one list,
 * using a helper scan and LINQ grouping over the root's direct children. It writes the log only
 * when that list is non-empty and returns true otherwise, including when the path is empty or the
 * file is missing. Failures are rethrown as a plain Exception carrying only the original message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TaxonomyLoader;
using System;
using System.IO;
using System.Web;


namespace WebiDEAL.Models
{
    public class ClsInstanceValidate
    {
        public static bool FunPubValidInstanceForDuplicate(string InstanceFilePath)
        {
            try
            {
                // The list is created before the existence check, so a missing file falls through
                // with an empty list and returns true.
                List<errorDetails> errorList = new List<errorDetails>();
                if (!string.IsNullOrEmpty(InstanceFilePath) && File.Exists(InstanceFilePath))
                {
                    XDocument InstanceDoc = XDocument.Load(InstanceFilePath);

                    // The helper adds an entry for each repeat after the first occurrence of a
                    // value.
                    FunCheckForDuplicate("context", "id", InstanceDoc, InstanceFilePath, ref errorList);
                    FunCheckForDuplicate("unit", "id", InstanceDoc, InstanceFilePath, ref errorList);

                    // Grouping adds one more entry per duplicated id, taken from the first element
                    // of each group. Attribute("id").Value throws when a context has no id, which
                    // ends in the rethrow below.
                    var ContextErrorNode = from Ele in InstanceDoc.Root.Elements()
                                           where Ele.Name.LocalName.Equals("context")
                                           group Ele by new { attr = Ele.Attribute("id").Value } into Ele1
                                           where Ele1.Count() > 1
                                           select Ele1.First();

                    foreach (XElement Node in ContextErrorNode)
                    {
                        errorDetails error;
                        error.ElementName = Node.Name.LocalName;
                        error.Attribute = Node.Attribute("id");
                        errorList.Add(error);
                    }

                    var UnitErrorNode = from Ele in InstanceDoc.Root.Elements()
                                        where Ele.Name.LocalName.Equals("unit")
                                        group Ele by new { attr = Ele.Attribute("id").Value } into Ele1
                                        where Ele1.Count() > 1
                                        select Ele1.First();

                    foreach (XElement Node in UnitErrorNode)
                    {
                        errorDetails error;
                        error.ElementName = Node.Name.LocalName;
                        error.Attribute = Node.Attribute("id");
                        errorList.Add(error);
                    }

                    // Only direct children that carry a contextRef count as facts, so nested ones
                    // are not inspected. Grouping on name plus contextRef turns, for example, two
                    // Revenue elements both pointing at context "c1" into one entry.
                    var FactErrorNode = from Ele in InstanceDoc.Root.Elements()
                                        where Ele.Attribute("contextRef") != null
                                        group Ele by new { name = Ele.Name.LocalName, attr = Ele.Attribute("contextRef").Value } into Ele1
                                        where Ele1.Count() > 1
                                        select Ele1.First();

                    foreach (XElement Node in FactErrorNode)
                    {
                        errorDetails error;
                        error.ElementName = Node.Name.LocalName;
                        error.Attribute = Node.Attribute("contextRef");
                        errorList.Add(error);
                    }

                }
            
                if (errorList.Count > 0)
                {
                    // The log goes in the instance's folder with "XBRLError_" prefixed to the file
                    // name, so "inst.xml" logs to "XBRLError_inst.xml".
                    string ErrorLogPath = Path.GetDirectoryName(InstanceFilePath) + "\\" + "XBRLError_" + Path.GetFileName(InstanceFilePath);
                    FunWriteErrorLog(errorList, ErrorLogPath);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Scans the root's direct children with the given local name and records each attribute
        /// value; a value already seen marks that element as an error. The attribute is found by
        /// local name only, and First throws when an element lacks it. errorList is shared with the
        /// caller and extended in place.
        /// </summary>
        private static void FunCheckForDuplicate(string ElementName, string ElementAttribute, XDocument InstanceDoc, string InstanceFilePath, ref List<errorDetails> errorList)
        {
            try
            {
                List<XElement> lstContextID = InstanceDoc.Root.Elements().Where(context => context.Name.LocalName.Equals(ElementName)).ToList();
                List<string> LstAttr = new List<string>();
                foreach (XElement x in lstContextID)
                {
                    XAttribute idAttr = x.Attributes().Where(attr => attr.Name.LocalName.Equals(ElementAttribute)).First();

                    if (!LstAttr.Contains(idAttr.Value))
                    {
                        LstAttr.Add(idAttr.Value);
                    }
                    else
                    {
                        errorDetails error;
                        error.ElementName = x.Name.LocalName.ToString();
                        error.Attribute = idAttr;
                        // Struct equality compares the element name and the XAttribute reference,
                        // so the same attribute object is not added twice.
                        if (!errorList.Contains(error))
                            errorList.Add(error);
                    }
                }                
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private static bool FunCheckForContextRef(XAttribute idAttr, List<string> LstIdAttr)
        {
            try
            {
                List<string> lstID = idAttr.Value.Split('_').ToList();

                foreach (string s in LstIdAttr)
                {
                    List<string> lstLstId = s.Split('_').ToList();

                    if (lstID.Count.Equals(lstLstId.Count))
                    {
                        int count = 0;
                        foreach (string s1 in lstID)
                        {
                            if (lstLstId.Contains(s1))
                                count++;
                        }
                        if (count.Equals(lstID.Count))
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// One finding: the element's local name and the repeated attribute, either id or
        /// contextRef.
        /// </summary>
        private struct errorDetails
        {
            public string ElementName;
            public XAttribute Attribute;
        }

        /// <summary>
        /// Adds one ErrorDetails block per call under the InstanceErrorDetails root. It loads an
        /// existing log or starts a new one, so repeated validations build up in the same file.
        /// </summary>
        private static void FunWriteErrorLog(List<errorDetails> errorList, string ErrorLogPath)
        {
            XDocument doc;
            string OpType = string.Empty;
            try
            {
                    if (!File.Exists(ErrorLogPath))
                    {
                        doc = new XDocument(
                                            new XDeclaration("1.0", "UTF-8", "Standalone")
                                            , new XElement("InstanceErrorDetails"));
                    }
                    else
                        doc = XDocument.Load(ErrorLogPath);

                    XElement InstanceErrors = new XElement("ErrorDetails",
                                            new XAttribute("Date",DateTime.Now),
                                            new XAttribute("ErrorCount",errorList.Count));
                    InstanceErrors.Add(new XElement("ErrorMessage","Duplicate of following elements are found in XBRL document."));

                    XElement DuplicateElementList = new XElement("DuplicateElementList");

                    for (int i = 0; i < errorList.Count; i++)
                    {
                        // Entries are numbered from 1 in list order.
                        DuplicateElementList.Add(new XElement("Element",
                                                 new XAttribute("id",i+1),
                                                 new XElement("ElementName", errorList[i].ElementName),
                                                 new XElement(errorList[i].Attribute.Name, errorList[i].Attribute.Value)));
                    }

                    InstanceErrors.Add(DuplicateElementList);
                    doc.Root.Add(InstanceErrors);

                    doc.Save(ErrorLogPath);
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
    }
}

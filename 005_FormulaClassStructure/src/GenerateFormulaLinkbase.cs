/*
 * Writes XBRL formula linkbase files from the model held in ElementStucture.formulaLinkbase and
 * links them from a chosen schema. createRootNode drives the run: it works out the output folder
 * and deletes old outputs. For each locator it writes a file skeleton once, appends the resource
 * with its preconditions, variable arcs, variables and filter arcs, and rewrites the schema's
 * linkbase references; afterwards it appends variable-set filter arcs and filters, then drops
 * schema appinfo entries whose local href names no file. Every writer loads its target file from
 * disk, adds to the first generic link, and saves at once, so the files on disk are the shared
 * state and each save must land before the next writer loads. Failures go to the log through
 * errorLog and are swallowed, so a run either continues or ends quietly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace FormulaClassStructure
{
    /// <summary>
    /// One instance carries the output folder and the duplicate checks for a run, while the model
    /// data comes from the static lists in ElementStucture.formulaLinkbase. factVariableLable and
    /// deleteFlag are never reset. A second run on the same instance therefore skips fact variables
    /// it already wrote, and it skips the schema href rewrite altogether.
    /// </summary>
    public class GenerateFormulaLinkbase
    {
        /// <summary>
        /// Output folder ending in "_formula/", to which every writer appends a bare file name, so
        /// the trailing separator is needed. It stays empty until createRootNode sets it. With an
        /// empty value the writers resolve file names against the working directory.
        /// </summary>
        private string filepath = "";//To set root folder path.
        /// <summary>
        /// Keys of fact variables already written, each made of the label followed directly by its
        /// file name; for example "varA" and "f.xml" give "varAf.xml".
        /// </summary>
        private List<string> factVariableLable = new List<string>();
        /// <summary>
        /// Set after the first href in the schema is rewritten. While it is true,
        /// replaceFileNameinXsd skips its whole rewrite pass and only adds linkbase references that
        /// are not yet recorded.
        /// </summary>
        private bool deleteFlag = false;
        /// <summary>
        /// Bare names of linkbase files already referenced by the schema. Being static, it is
        /// shared by every instance and kept between runs in the same process, so a name recorded
        /// once never gets a second linkbaseRef.
        /// </summary>
        public static List<string> tempList = new List<string>();
        //To create root node
        public void createRootNode(string xsdFileBrows)
        {
            // Everything runs inside one try: the first exception that escapes a step logs its
            // stack trace and ends the run, and every later step is skipped.
            try
            {
                // Keeps the full schema path, because xsdFileBrows is cut down to a bare name
                // below and restored from this copy before the schema is opened.
                string fileBrowser = xsdFileBrows;
                // Seeds tempList with the file names already read, so replaceFileNameinXsd does
                // not add a second linkbaseRef for them. Only the text after the last '/' is kept,
                // so "a/b/formula.xml" becomes "formula.xml"; a name with only '\' separators is
                // kept whole. Names already in the list are not added again.
                foreach (string refName in ReadFormulaLinkbase.formulaXmlFiles)
                {
                    if (!tempList.Contains(refName.Remove(0, refName.LastIndexOf('/') + 1)))
                        tempList.Add(refName.Remove(0, refName.LastIndexOf('/') + 1));
                }
                // Bare schema name, later used both as the folder prefix "<name>_formula" and as
                // the href prefix written into the schema.
                string fileNameEx = "";
                // This strips the folder and the extension from the schema path, for example
                // "C:\tax\mytax.xsd" becomes "mytax". It needs at least one '.' after the last
                // '\' or '/'; without one, LastIndexOf returns -1 and Remove throws, which lands in the
                // catch below.
                xsdFileBrows = xsdFileBrows.Remove(0, xsdFileBrows.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                // Removes everything from the last '.' to the end, so "a.b.xsd" yields "a.b"
                // rather than "a".
                xsdFileBrows = xsdFileBrows.Remove(xsdFileBrows.LastIndexOf('.'), xsdFileBrows.Length - xsdFileBrows.LastIndexOf('.'));
                if (xsdFileBrows.Contains("/"))
                {
                    fileNameEx = xsdFileBrows.Replace("/", "\\");
                }
                else
                {
                    fileNameEx = xsdFileBrows;
                }
                // The output folder sits beside Constant.fullPath, not necessarily beside the
                // browsed schema. directoryPath keeps its trailing '\' or '/', so the joined path
                // contains a doubled separator, which Windows accepts.
                string directoryPath = Constant.fullPath.Substring(0, Constant.fullPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                // With Constant.fullPath "C:\app\main.xsd" and the name "mytax", the folder is
                // "C:\app\\mytax_formula" and filepath becomes that folder followed by "/". Both
                // branches set the same filepath; only the first creates the folder.
                if (!Directory.Exists(directoryPath + "\\" + fileNameEx + "_formula"))
                {
                    Directory.CreateDirectory(directoryPath + "\\" + fileNameEx + "_formula");
                    filepath = directoryPath + "\\" + fileNameEx + "_formula/";
                }
                else
                {
                    filepath = directoryPath + "\\" + fileNameEx + "_formula/";
                }
                // Restores the full schema path, which the href rewrite and the final existence
                // check open and save.
                xsdFileBrows = fileBrowser;

                // Deletes every output named in listFileName before writing, so each run starts
                // from new files. The skeleton step below runs only when a file does not exist, so
                // an old file would otherwise keep its old content and collect duplicates.
                foreach (ElementStucture.FormulaFileName formulaFileName in ElementStucture.formulaLinkbase.listFileName)
                {
                    if (formulaFileName.fileName.Contains('/'))
                    {
                        // Writes the bare name back into the shared model. Later comparisons in
                        // replaceFileNameinXsd, and the href it builds, then use the name without
                        // folders.
                        formulaFileName.fileName = formulaFileName.fileName.Remove(0, formulaFileName.fileName.LastIndexOf('/') + 1);
                    }
                    //Delete formula xml filename if already exist in the path.
                    if (File.Exists(filepath + formulaFileName.fileName))
                        File.Delete(filepath + formulaFileName.fileName);
                }
                //Formula xml file create with attribute
                foreach (ElementStucture.Locator objloc in ElementStucture.formulaLinkbase.listLocator)
                {
                    //If the xml file already exists, skip writing its root node and role references.
                    if (!File.Exists(filepath + objloc.filename))
                    {
                        // Runs only for the first locator of each output file, since the file
                        // exists after that; it writes the root element, its namespace
                        // declarations and the empty generic link.
                        saveNameSpaces(objloc);
                        // Both the arcroleRef and the roleRef elements depend on this one check of
                        // the arcrole list.
                        if (ElementStucture.formulaLinkbase.listarcRoleList != null)
                        {
                            createArcRoleRefNodes(objloc);
                            createRoleRefNodes(objloc);
                        }
                    }
                    // Runs for every locator, including later ones that share a file, and appends
                    // each resource after what earlier locators wrote.
                    createFormulaNodes(objloc);
                    // Runs once per locator and reopens the schema each time. After the first
                    // rewrite, deleteFlag makes later calls only add the linkbase references that
                    // tempList does not yet hold.
                    replaceFileNameinXsd(filepath, xsdFileBrows, fileNameEx);
                }
                // Variable-set filter arcs and filters carry their own file names and are written
                // once, after every locator has created its file, because the generic link they
                // are added to must already exist.
                if (ElementStucture.formulaLinkbase.listarcRoleList != null)
                {
                    createVariableSetFilterArc();
                    createFilterNodes();
                }
                // With XmlResolver set to null, external resources named in the schema are not
                // fetched while loading. The reader keeps the schema file open until it is closed
                // below.
                XmlTextReader reader = new XmlTextReader(xsdFileBrows);
                reader.XmlResolver = null;
                XmlDocument xdoc = new XmlDocument();
                // Only paths containing ".xml" or ".xsd" are loaded. For any other path the
                // document stays empty and DocumentElement is null, so the loop below throws into
                // the outer catch whenever listFileName is not empty.
                if (xsdFileBrows.Contains(".xml") || xsdFileBrows.Contains(".xsd"))
                {
                    // Load reads the whole schema through the reader but leaves the reader open,
                    // which is why the reader is closed before each save below.
                    xdoc.Load(reader);
                }
                XmlElement xmlElement1 = xdoc.DocumentElement;
                // Walks only the schema's top-level annotation elements, then their appinfo
                // children that carry an xlink:href, and removes entries whose local target file
                // does not exist.
                if (ElementStucture.formulaLinkbase.listFileName.Count != 0)
                {
                    foreach (XmlElement xmlelementdelele in xmlElement1)
                    {
                        string TagName = xmlelementdelele.LocalName;
                        if (TagName == "annotation")
                        {
                            foreach (XmlNode annotationNode in xmlelementdelele.ChildNodes)
                            {
                                if (annotationNode.LocalName == "appinfo")
                                {
                                    foreach (XmlElement appinfoNode in annotationNode)
                                    {
                                        if (appinfoNode.HasAttribute("xlink:href"))
                                        {
                                            string localpathvalue = "";
                                            // The href is resolved against the schema's own
                                            // folder, for example "mytax_formula/formula.xml"
                                            // becomes "C:\tax\mytax_formula\formula.xml". Remote
                                            // hrefs are kept as they are.
                                            string hrefValue = appinfoNode.Attributes["xlink:href"].Value;
                                            // Hrefs containing "://" are left in place and are not
                                            // checked on disk.
                                            if (hrefValue.Contains("://"))
                                            {
                                                continue;
                                            }
                                            // Path.Combine returns the href itself when it is
                                            // already a rooted path, so absolute hrefs are checked
                                            // exactly as written.
                                            localpathvalue = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(xsdFileBrows)), hrefValue);
                                            if (localpathvalue.Contains('/'))
                                            {
                                                localpathvalue = localpathvalue.Replace('/', '\\');
                                            }
                                            if (!File.Exists(localpathvalue))
                                            {
                                                // Closing the reader releases the schema file so
                                                // Save can overwrite it. The entry pointing at the
                                                // absent file is removed, and the schema is saved at
                                                // once.
                                                reader.Close();
                                                annotationNode.RemoveChild(appinfoNode);
                                                xdoc.Save(xsdFileBrows);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace text reaches the log, so the exception message is not
                // recorded for failures caught here.
                errorLog("createRootNode()", ex.StackTrace);
            }
        }
        //To save name spaces in root node
        private void saveNameSpaces(ElementStucture.Locator objloc)
        {
            //Template xml structure to save as a new file
            try
            {
                // Builds a new linkbase document. Its root holds the namespace declarations and
                // schemaLocation hints that the written elements need, plus one empty generic link
                // with xlink:type extended. Every writer later appends into the first generic link
                // it finds, so this element must exist. The prefixes va and valueAssertion are
                // both bound to Constant.va.
                XDocument xd = new XDocument(
                                                new XElement(Constant.linkNamespace + "linkbase",
                                                new XAttribute(XNamespace.Xmlns + "xlink", Constant.xlinknamespace.ToString()),
                                                new XAttribute(XNamespace.Xmlns + "link", Constant.linkNamespace),
                                                new XAttribute(XNamespace.Xmlns + "generic", Constant.genericNamespace.ToString()),
                                                new XAttribute(XNamespace.Xmlns + "formula", Constant.formulaNamespace),
                                                new XAttribute(XNamespace.Xmlns + "ca", Constant.ca),
                                                new XAttribute(XNamespace.Xmlns + "ea", Constant.ea),
                                                new XAttribute(XNamespace.Xmlns + "va", Constant.va),
                                                new XAttribute(XNamespace.Xmlns + "variable", "http://xbrl.org/2008/variable"),
                                                new XAttribute(XNamespace.Xmlns + "cf", "http://xbrl.org/2008/filter/concept"),
                                                new XAttribute(XNamespace.Xmlns + "uf", "http://xbrl.org/2008/filter/unit"),
                                                new XAttribute(XNamespace.Xmlns + "pf", "http://xbrl.org/2008/filter/period"),
                                                new XAttribute(XNamespace.Xmlns + "df", "http://xbrl.org/2008/filter/dimension"),
                                                new XAttribute(XNamespace.Xmlns + "ef", "http://xbrl.org/2008/filter/entity"),
                                                new XAttribute(XNamespace.Xmlns + "valueAssertion", Constant.va),
                                                new XAttribute(XNamespace.Xmlns + "bf", "http://xbrl.org/2008/filter/boolean"),
                                                new XAttribute(XNamespace.Xmlns + "tf", "http://xbrl.org/2008/filter/tuple"),
                                                new XAttribute(XNamespace.Xmlns + "label", "http://xbrl.org/2008/label"),
                                                new XAttribute(XNamespace.Xmlns + "v", "http://xbrl.org/2008/formula/conformance/variable"),
                                                new XAttribute(XNamespace.Xmlns + "c", "http://xbrl.org/formula/conformance/example"),
                                                new XAttribute(XNamespace.Xmlns + "iso4217", Constant.isoNamespace),
                                                new XAttribute(XNamespace.Xmlns + "utr", Constant.utrNamespace),
                                                new XAttribute(XNamespace.Xmlns + "instance", Constant.instanceNamespace),
                                                new XAttribute(XNamespace.Xmlns + "xsi", Constant.xsiNamespace.ToString()),
                                                new XAttribute(Constant.xsiNamespace + "schemaLocation", "http://www.xbrl.org/2003/linkbase http://www.xbrl.org/2003/xbrl-linkbase-2003-12-31.xsd http://xbrl.org/2008/generic http://www.xbrl.org/2008/generic-link.xsd http://xbrl.org/2008/formula http://www.xbrl.org/2008/formula.xsd http://xbrl.org/2008/assertion/consistency http://www.xbrl.org/2008/consistency-assertion.xsd http://xbrl.org/2008/assertion/existence http://www.xbrl.org/2008/existence-assertion.xsd http://xbrl.org/2008/assertion/value http://www.xbrl.org/2008/value-assertion.xsd http://xbrl.org/2008/variable http://www.xbrl.org/2008/variable.xsd http://xbrl.org/2008/filter/period http://www.xbrl.org/2008/period-filter.xsd http://xbrl.org/2008/filter/concept http://www.xbrl.org/2008/concept-filter.xsd http://xbrl.org/2008/filter/tuple http://www.xbrl.org/2008/tuple-filter.xsd http://xbrl.org/2008/filter/dimension http://www.xbrl.org/2008/dimension-filter.xsd http://xbrl.org/2008/filter/general http://www.xbrl.org/2008/general-filter.xsd http://xbrl.org/2008/label http://www.xbrl.org/2008/generic-label.xsd http://xbrl.org/2008/validation http://www.xbrl.org/2008/validation.xsd http://xbrl.org/2008/filter/unit http://www.xbrl.org/2008/unit-filter.xsd"),
                                                new XAttribute(XNamespace.Xmlns + "xfi", "http://www.xbrl.org/2008/function/instance"),
                                                new XElement(Constant.genericNamespace + "link",
                                                new XAttribute(Constant.xlinknamespace + "type", "extended"),
                                                new XAttribute(Constant.xlinknamespace + "role", "http://www.xbrl.org/2008/role/link")
                                                )));
                // Save overwrites any file of that name. createAttributeNode then reopens the
                // saved file and adds the model's own prefixes.
                xd.Save(filepath + objloc.filename);
                createAttributeNode(filepath + objloc.filename);
            }
            catch (Exception ex)
            {
                errorLog("saveNameSpaces()", ex.StackTrace);
            }
        }
        //To create attibute node
        private void createAttributeNode(string filePath)
        {
            try
            {
                // Adds one xmlns declaration for each prefix in listprefixNameSpace that the root
                // does not already carry. A prefix is skipped when any root attribute has the same
                // local name; for example, prefix "xlink" matches the existing xmlns:xlink.
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(filePath);
                XmlNode attributenode = xmldoc.DocumentElement;
                // Prefixes are taken in list order. A prefix repeated later in the list is skipped
                // because its declaration is already on the root.
                foreach (ElementStucture.PrefixNameSpace prefixName in ElementStucture.formulaLinkbase.listprefixNameSpace)
                {
                    bool flag = false;
                    // The name "xmlns:" plus the prefix makes a namespace declaration whose local
                    // name is the prefix itself, and that local name is what the check below
                    // compares.
                    XmlAttribute attr = xmldoc.CreateAttribute("xmlns:" + prefixName.prefix);
                    attr.Value = prefixName.nameSpace;
                    foreach (XmlAttribute attr1 in attributenode.Attributes)
                    {
                        if (attr1.LocalName == attr.LocalName)
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        // The file is saved after each added declaration, not once at the end.
                        attributenode.Attributes.Append(attr);
                        xmldoc.Save(filePath);
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("createAttributeNode()", ex.StackTrace);
            }
        }
        //To create variableSetFilterArc
        private void createVariableSetFilterArc()
        {
            try
            {
                // Each arc is written into the file named by its own fileName, with one load and
                // save per arc. If a target file has no generic link, FirstOrDefault yields null
                // and Add throws; the outer catch then ends the loop, and later arcs are not
                // written.
                XDocument xd;
                foreach (ElementStucture.VariableSetFilterArc varSetFilter in ElementStucture.formulaLinkbase.varSetFilterArcList)
                {
                    xd = XDocument.Load(filepath + varSetFilter.fileName);
                    // The generic link found here is the one saveNameSpaces created. A fileName
                    // that no locator used has no file at all, so Load throws into the catch.
                    XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                    // complement and order are written unconditionally. title and priority are
                    // left out when null, because LINQ to XML ignores null content.
                    child.Add(new XElement(Constant.variableNS + "variableSetFilterArc",
                                            new XAttribute(Constant.xlinknamespace + "arcrole", varSetFilter.arcrole),
                                            new XAttribute(Constant.xlinknamespace + "from", varSetFilter.from),
                                            new XAttribute(Constant.xlinknamespace + "to", varSetFilter.to),
                                            new XAttribute("complement", varSetFilter.complement),
                                            new XAttribute("order", varSetFilter.order),
                                            varSetFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", varSetFilter.title),
                                            varSetFilter.priority == null ? null : new XAttribute("priority", varSetFilter.priority),
                                            new XAttribute(Constant.xlinknamespace + "type", varSetFilter.type)));
                                            
                    xd.Save(filepath + varSetFilter.fileName);
                }
            }
            catch (Exception ex)
            {
                errorLog("createVariableSetFilterArc()", ex.StackTrace);
            }
        }
        //To replace file name where user entered path.
        private void replaceFileNameinXsd(string filepath, string xsdFileBrows, string replaceFileName)
        {
            // Makes two passes over the schema. The first rewrites each matching appinfo href to
            // "<replaceFileName>_formula/<name>". The second adds a linkbaseRef for each output
            // name not yet in tempList.
            try
            {
                XmlTextReader reader = new XmlTextReader(xsdFileBrows);
                reader.XmlResolver = null;
                XmlDocument xdoc = new XmlDocument();
                // As in createRootNode, a path without ".xml" or ".xsd" leaves the document empty.
                // The loop below then throws into this method's catch when listFileName is not
                // empty.
                if (xsdFileBrows.Contains(".xml") || xsdFileBrows.Contains(".xsd"))
                {
                    xdoc.Load(reader);
                }
                XmlElement xmlElement1 = xdoc.DocumentElement;
                if (ElementStucture.formulaLinkbase.listFileName.Count != 0)
                {
                    foreach (XmlElement xmlelementdelele in xmlElement1)
                    {
                        string TagName = xmlelementdelele.LocalName;
                        // Checked once per top-level element. After a match sets deleteFlag, the
                        // remaining top-level elements of this call and all later calls are
                        // skipped, though further matches inside the same annotation are still
                        // rewritten.
                        if (!deleteFlag)
                        {
                            if (TagName == "annotation")
                            {
                                foreach (XmlNode annotationNode in xmlelementdelele.ChildNodes)
                                {
                                    if (annotationNode.LocalName == "appinfo")
                                    {
                                        foreach (XmlElement appinfoNode in annotationNode)
                                        {
                                            foreach (ElementStucture.FormulaFileName formulaFileName in ElementStucture.formulaLinkbase.listFileName)
                                            {
                                                if (appinfoNode.HasAttribute("xlink:href"))
                                                {
                                                    string filename = "";
                                                    // The compared name is the text after the last '/',
                                                    // then after the last '\'; for example
                                                    // "old\dir/sub\formula.xml" gives "formula.xml".
                                                    if (appinfoNode.Attributes["xlink:href"].Value.ToString().Contains("/"))
                                                    {
                                                        filename = appinfoNode.Attributes["xlink:href"].Value.ToString().Remove(0, appinfoNode.Attributes["xlink:href"].Value.ToString().LastIndexOf('/') + 1);
                                                    }
                                                    else
                                                    {
                                                        filename = appinfoNode.Attributes["xlink:href"].Value.ToString();
                                                    }
                                                    if (filename.Contains('\\'))
                                                    {
                                                        filename = filename.Remove(0, filename.LastIndexOf('\\') + 1);
                                                    }
                                                    // Each appinfo entry is compared with every output
                                                    // file name, and a match points the href into the
                                                    // new folder.
                                                    if (filename == formulaFileName.fileName)
                                                    {
                                                        // Closing the reader releases the schema file before
                                                        // the in-memory document is saved over it.
                                                        reader.Close();
                                                        string changefilepath = appinfoNode.Attributes["xlink:href"].Value.ToString();
                                                        // The href is removed and created again in the xlink
                                                        // namespace, so the rewritten attribute moves to the
                                                        // end of the element's attribute list. With
                                                        // replaceFileName "mytax", "formula.xml" becomes
                                                        // "mytax_formula/formula.xml".
                                                        appinfoNode.Attributes.Remove(appinfoNode.Attributes["xlink:href"]);
                                                        XmlAttribute xmlattr = xdoc.CreateAttribute("xlink", "href", Constant.xlinknamespace.NamespaceName);
                                                        xmlattr.Value = replaceFileName + "_formula/" + filename;
                                                        appinfoNode.Attributes.Append(xmlattr);
                                                        // The schema is saved after each rewritten href,
                                                        // while enumeration continues over the in-memory
                                                        // document.
                                                        xdoc.Save(xsdFileBrows);
                                                        deleteFlag = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Closes the reader if no match closed it earlier, so the file is free when
                // XDocument reads and saves it below.
                reader.Close();

                //Adding xsd.
                XDocument doc1;
                // A name is added to tempList before the schema is loaded. If loading or the
                // appinfo lookup then throws, the name is still recorded, and later calls do not
                // try it again.
                foreach (ElementStucture.FormulaFileName formulaFileName in ElementStucture.formulaLinkbase.listFileName)
                {
                    if (!tempList.Contains(formulaFileName.fileName))
                    {
                        tempList.Add(formulaFileName.fileName);
                        // The schema is reloaded for each name because the previous iteration
                        // saved it.
                        doc1 = XDocument.Load(xsdFileBrows);
                        // AddFirst places each new linkbaseRef before the earlier ones in the
                        // first xsd appinfo, so names A then B end up with B's reference above
                        // A's. First throws when the schema has no such appinfo, which ends this
                        // loop in the catch.
                        doc1.Descendants(Constant.xsd + "appinfo").First().AddFirst(new XElement(Constant.linkNamespace + "linkbaseRef",
                                new XAttribute(Constant.xlinknamespace + "type", "simple"),
                                new XAttribute(Constant.xlinknamespace + "arcrole", "http://www.w3.org/1999/xlink/properties/linkbase"),
                                new XAttribute(Constant.xlinknamespace + "href", replaceFileName + "_formula/" + formulaFileName.fileName)
                                ));
                        // Saved after each added reference, so the next iteration's reload sees
                        // it.
                        doc1.Save(xsdFileBrows);
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("replaceFileNameinXsd()", ex.StackTrace);
            }
        }
        //To generate message
        public static void errorLog(string functionName, string ex)
        {
            // Appends three lines per entry: the local time, the text passed in as ex, and the
            // function name. Depending on the caller, ex holds a stack trace or a full exception
            // string. Any failure while logging is discarded and not passed back to the caller.
            try
            {
                // An empty log file is created first when none exists, and the writer below
                // appends to it.
                if (!File.Exists(Constant.errorlog))
                    File.Create(Constant.errorlog).Close();
                StreamWriter sw = new StreamWriter(Constant.errorlog, true);
                sw.WriteLine(DateTime.Now);
                sw.WriteLine("ErrorMessage: " + ex.ToString());
                sw.WriteLine("FunctionName: " + functionName);
                sw.Flush();
                sw.Close();
                sw.Dispose();
            }
            catch(Exception e){ 
            }
        }

        //Formula xml file create methods starts here.

        //To create Formula Node
        public void createFormulaNodes(ElementStucture.Locator objloc)
        {
            // Writes one resource element into the locator's file, then its preconditions and
            // variable arcs. FillDictionary from ReadFormulaLinkbase is called before each
            // resource. Each case has its own try, so a failure skips only that resource and what
            // would follow it.
            try
            {
                ReadFormulaLinkbase.FillDictionary();
                string formulaType = "";
                // Keeps the part of formulaType after its last '/', so "a/b/valueAssertion"
                // selects valueAssertion. A type with no '/' is used whole, since Remove(0, 0)
                // changes nothing. A type that matches no case writes nothing.
                formulaType = objloc.formulaType.Remove(0, objloc.formulaType.LastIndexOf('/') + 1);
                switch (formulaType)
                {
                    case "formula":
                        // xd is declared in this case but is in scope for the whole switch block,
                        // so the later cases assign it without declaring it again.
                        XDocument xd;
                        try
                        {
                            // Loads the file on disk, appends to its first generic link and saves,
                            // so the skeleton must already exist. A file or link that is absent
                            // throws, and this resource, its preconditions and its variable arcs
                            // are skipped after logging.
                            xd = XDocument.Load(filepath + objloc.filename);
                            XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                            // implicitFiltering is written unconditionally; title, id, value and
                            // aspectModel are left out when null.
                            child.Add(new XElement(Constant.formulaNamespace + "formula", new XAttribute(Constant.xlinknamespace + "type", objloc.type),
                            new XAttribute(Constant.xlinknamespace + "label", objloc.label),
                            objloc.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", objloc.title),
                            objloc.id == null ? null : new XAttribute("id", objloc.id),
                            objloc.value == null ? null : new XAttribute("value", objloc.value),
                            objloc.aspectModel == null ? null : new XAttribute("aspectModel", objloc.aspectModel),
                            new XAttribute("implicitFiltering", objloc.implicitfiltering)));
                            // The save must come before the two calls below, because each of them
                            // loads the file from disk and saves over it; an unsaved resource
                            // would be lost.
                            xd.Save(filepath + objloc.filename);
                            // Preconditions go in before the variable arcs. In the file, each
                            // resource is followed by its precondition arcs, then by each variable
                            // arc together with its variable and filter arcs.
                            createPreconditionNodes(objloc);
                            createVariableArcNodes(objloc);
                        }
                        catch (Exception ex)
                        {
                            // The full exception text, not just the stack trace, is logged for
                            // failures in the cases.
                            errorLog("createFormulaNodes()", Convert.ToString(ex));
                        }
                        break;
                    case "valueAssertion":
                        try
                        {
                            xd = XDocument.Load(filepath + objloc.filename);
                            XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                            // Unlike formula, the value assertion takes its expression from
                            // objloc.test rather than objloc.value.
                            child.Add(new XElement(Constant.va + "valueAssertion", new XAttribute(Constant.xlinknamespace + "type", objloc.type),
                            new XAttribute(Constant.xlinknamespace + "label", objloc.label),
                            objloc.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", objloc.title),
                            objloc.id == null ? null : new XAttribute("id", objloc.id),
                            objloc.test == null ? null : new XAttribute("test", objloc.test),
                            objloc.aspectModel == null ? null : new XAttribute("aspectModel", objloc.aspectModel),
                            new XAttribute("implicitFiltering", objloc.implicitfiltering)));
                            xd.Save(filepath + objloc.filename);
                            createPreconditionNodes(objloc);
                            createVariableArcNodes(objloc);
                        }
                        catch (Exception ex)
                        {
                            errorLog("createFormulaNodes()", Convert.ToString(ex));
                        }
                        break;
                    case "consistencyAssertion":
                        try
                        {
                            xd = XDocument.Load(filepath + objloc.filename);
                            XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                            // The consistency assertion writes objloc.value as its test attribute
                            // and writes strict unconditionally. It has no title, aspectModel or
                            // implicitFiltering attributes, and the two acceptance radii appear
                            // only when they are set.
                            child.Add(new XElement(Constant.ca + "consistencyAssertion",
                            new XAttribute(Constant.xlinknamespace + "type", objloc.type),
                            new XAttribute(Constant.xlinknamespace + "label", objloc.label),
                            objloc.id == null ? null : new XAttribute("id", objloc.id),
                            objloc.value == null ? null : new XAttribute("test", objloc.value),
                            new XAttribute("strict", objloc.strict),
                            objloc.absoluteAcceptanceRadius == null ? null : new XAttribute("absoluteAcceptanceRadius", objloc.absoluteAcceptanceRadius),
                            objloc.proportionalAcceptanceRadius== null ? null : new XAttribute("proportionalAcceptanceRadius", objloc.proportionalAcceptanceRadius)));
                            xd.Save(filepath + objloc.filename);
                            createPreconditionNodes(objloc);
                            createVariableArcNodes(objloc);
                        }
                        catch (Exception ex)
                        {
                            errorLog("createFormulaNodes()", Convert.ToString(ex));
                        }
                        break;
                    case "existenceAssertion":
                        try
                        {
                            xd = XDocument.Load(filepath + objloc.filename);
                            XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                            // Uses the same attribute set as the value assertion, in the namespace
                            // Constant.ea.
                            child.Add(new XElement(Constant.ea + "existenceAssertion",
                            new XAttribute(Constant.xlinknamespace + "type", objloc.type),
                            new XAttribute(Constant.xlinknamespace + "label", objloc.label),
                            objloc.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", objloc.title),
                            objloc.id == null ? null : new XAttribute("id", objloc.id),
                            objloc.test == null ? null : new XAttribute("test", objloc.test),
                            objloc.aspectModel == null ? null : new XAttribute("aspectModel", objloc.aspectModel),
                            new XAttribute("implicitFiltering", objloc.implicitfiltering)));
                            xd.Save(filepath + objloc.filename);
                            createPreconditionNodes(objloc);
                            createVariableArcNodes(objloc);
                        }
                        catch (Exception ex)
                        {
                            errorLog("createFormulaNodes()", Convert.ToString(ex));
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-case tries, such as a null formulaType or an
                // exception from FillDictionary.
                errorLog("createFormulaNodes ()", Convert.ToString(ex));
            }
        }
        //To create Precondition Nodes
        public void createPreconditionNodes(ElementStucture.Locator objloc)
        {
            try
            {
                // Selects the generic arcs that start at this resource's label in the same file,
                // so the same label in another file does not match.
                var findGenArcs = from GenArc in ElementStucture.formulaLinkbase.genarcList.Cast<ElementStucture.genArc>()
                                  where GenArc.@from == objloc.label
                                  where GenArc.fileName == objloc.filename
                                  select GenArc;
                // Nothing is written when no arc starts at this resource.
                if (findGenArcs.Count() != 0)
                {
                    var result = findGenArcs.ToArray();
                    // result.ToList().Count equals result.Length, so the loop visits each arc
                    // once, in the order the arc list holds them.
                    for (int resultCount = 0; resultCount < result.ToList().Count; resultCount++)
                    {
                        // Each arc is written with its own load and save, and type, arcrole, from
                        // and to are written unconditionally.
                        XDocument xd = XDocument.Load(filepath + objloc.filename);
                        XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                        child.Add(new XElement(Constant.genericNamespace + "arc",
                        new XAttribute(Constant.xlinknamespace + "type", result[resultCount].type),
                        new XAttribute(Constant.xlinknamespace + "arcrole", result[resultCount].arcrole),
                        new XAttribute(Constant.xlinknamespace + "from", result[resultCount].from),
                        new XAttribute(Constant.xlinknamespace + "to", result[resultCount].to)));
                        xd.Save(filepath + objloc.filename);
                    }
                    // Only the first arc's target is looked up. For arcs f1 to p1 and f1 to p2,
                    // both arcs are written but only precondition p1 is.
                    var findPreCondition = from preconditionNode in ElementStucture.formulaLinkbase.preconditionList.Cast<ElementStucture.precondition>()
                                           where result[0].to == preconditionNode.label
                                           where result[0].fileName == preconditionNode.filename
                                           select preconditionNode;
                    if (findPreCondition.Count() != 0)
                    {
                        // If several preconditions match that label and file, only the first is
                        // written, with title, id and test left out when null.
                        var results = findPreCondition.ToArray();
                        XDocument xd = XDocument.Load(filepath + objloc.filename);
                        XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                        // The precondition element is built in Constant.variableArcNamespace, the
                        // same namespace used for variable arcs and variables.
                        child.Add(new XElement(Constant.variableArcNamespace + "precondition",
                        new XAttribute(Constant.xlinknamespace + "type", results[0].type),
                        new XAttribute(Constant.xlinknamespace + "label", results[0].label),
                        results[0].title == null ? null : new XAttribute(Constant.xlinknamespace + "title", results[0].title),
                        results[0].id == null ? null : new XAttribute("id", results[0].id),
                        results[0].test == null ? null : new XAttribute("test", results[0].test)));
                        xd.Save(filepath + objloc.filename);
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("createPreconditionNodes()", Convert.ToString(ex));
            }
        }
        //To create ArcRoleRef Nodes
        public void createArcRoleRefNodes(ElementStucture.Locator objLoc)
        {
            try
            {
                XDocument xd;
                // Each arcroleRef is inserted as the root's first child, so the list ends up in
                // reverse order. The roleRefs added afterwards go before all of them: arcroles A
                // and B with role R give R, B, A, then the generic link.
                foreach (ElementStucture.arcRoleList arcRole in ElementStucture.formulaLinkbase.listarcRoleList)
                {
                    xd = XDocument.Load(filepath + objLoc.filename);
                    // XDocument.Descendants includes the root element, so this finds the linkbase
                    // root itself.
                    XElement child = xd.Descendants(Constant.linkNamespace + "linkbase").FirstOrDefault();
                    child.AddFirst(new XElement(Constant.linkNamespace + "arcroleRef",
                                     new XAttribute("arcroleURI", arcRole.arcroleURI),
                                     new XAttribute(Constant.xlinknamespace + "href", arcRole.href),
                                     new XAttribute(Constant.xlinknamespace + "type", arcRole.type)));
                    // One load and save per reference, so the next iteration's load sees the
                    // previous insert.
                    xd.Save(filepath + objLoc.filename);
                }
            }
            catch (Exception ex)
            {
                errorLog("createArcRoleRefNodes ()", Convert.ToString(ex));
            }
        }
        //To create RoleRef Nodes
        public void createRoleRefNodes(ElementStucture.Locator objLoc)
        {
            try
            {
                XDocument xd;
                foreach (ElementStucture.RoleList roleList in ElementStucture.formulaLinkbase.roleList)
                {
                    xd = XDocument.Load(filepath + objLoc.filename);
                    XElement child = xd.Descendants(Constant.linkNamespace + "linkbase").FirstOrDefault();
                    // roleURI takes its value from the arcroleURI field of the role entry.
                    child.AddFirst(new XElement(Constant.linkNamespace + "roleRef",
                                     new XAttribute("roleURI", roleList.arcroleURI),
                                     new XAttribute(Constant.xlinknamespace + "href", roleList.href),
                                     new XAttribute(Constant.xlinknamespace + "type", roleList.type)));
                    xd.Save(filepath + objLoc.filename);
                }
            }
            catch (Exception ex)
            {
                errorLog("createRoleRefNodes()", ex.StackTrace);
            }
        }
        //To create variable Arc Nodes
        public void createVariableArcNodes(ElementStucture.Locator objloc)
        {
            try
            {
                XDocument xd;
                // Scans every arc in the model and keeps the ones leaving this resource in the
                // same file.
                foreach (ElementStucture.Arc objVariableArc in ElementStucture.formulaLinkbase.listArc)
                {
                    // Both checks, label and then file, must hold, so a resource label reused in
                    // another file does not pick up this file's arcs.
                    if (objloc.label == objVariableArc.from)
                    {
                        if (objVariableArc.fileName == objloc.filename)
                        {
                            // title, priority and name are left out when null; order is written
                            // unconditionally.
                            xd = XDocument.Load(filepath + objloc.filename);
                            XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                            child.Add(new XElement(Constant.variableArcNamespace + "variableArc",
                                new XAttribute(Constant.xlinknamespace + "type", objVariableArc.type),
                                new XAttribute(Constant.xlinknamespace + "arcrole", objVariableArc.arcrole),
                                new XAttribute(Constant.xlinknamespace + "from", objVariableArc.from),
                                new XAttribute(Constant.xlinknamespace + "to", objVariableArc.to),
                                objVariableArc.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", objVariableArc.title),
                                objVariableArc.priority == null ? null : new XAttribute("priority", objVariableArc.priority),
                                new XAttribute("order", objVariableArc.order),
                                objVariableArc.name == null ? null : new XAttribute("name", objVariableArc.name)));
                            // Saved before the variable and its filter arcs are written, because
                            // both helpers reload the file.
                            xd.Save(filepath + objloc.filename);
                            // Each variable arc is followed in the file by the variable it points
                            // to and then by that variable's filter arcs, before the next variable
                            // arc is written.
                            createFactVariableNodes(objVariableArc, objloc);
                            createVariableFilterArcNodes(objVariableArc, objloc);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("createVariableArcNodes ()", Convert.ToString(ex));
            }
        }
        //To create fact VariableLAble Nodes
        public void createFactVariableNodes(ElementStucture.Arc objVariableArc, ElementStucture.Locator objloc)
        {
            try
            {
                XDocument xd;
                // For one variable arc, scans all variables and writes, according to variableType,
                // the ones whose label is the arc's target; other variable types write nothing.
                // Each case has its own try, so one bad variable is logged and the scan goes on.
                foreach (ElementStucture.FormulaVariable objFactVariable in ElementStucture.formulaLinkbase.listFactVariable)
                {
                    switch (objFactVariable.variableType)
                    {
                        #region
                        case "factVariable":
                            try
                            {
                                // Four conditions must all hold: the arc targets this label, the
                                // arc and the variable share a file, the arc leaves this resource,
                                // and the variable lives in the resource's file.
                                if (objVariableArc.to == objFactVariable.label)
                                {
                                    if (objVariableArc.fileName == objFactVariable.fileName)
                                    {
                                        if (objVariableArc.from == objloc.label)
                                        {
                                            if (objFactVariable.fileName == objloc.filename)
                                            {
                                                // factVariableLable belongs to the instance and is
                                                // never cleared. A fact variable label that is
                                                // shared by several resources is written only once
                                                // per file; general variables and parameters have
                                                // no such check.
                                                if (!factVariableLable.Contains(objFactVariable.label + objloc.filename))
                                                {
                                                    factVariableLable.Add(objFactVariable.label + objloc.filename);
                                                    xd = XDocument.Load(filepath + objloc.filename);
                                                    XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                    // bindAsSequence is written unconditionally; title,
                                                    // id and fallbackValue are left out when null.
                                                    child.Add(new XElement(Constant.variableArcNamespace + "factVariable",
                                         new XAttribute(Constant.xlinknamespace + "type", objFactVariable.type),
                                         new XAttribute(Constant.xlinknamespace + "label", objFactVariable.label),
                                         new XAttribute("bindAsSequence", objFactVariable.bindasSequence),
                                         objFactVariable.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", objFactVariable.title),
                                         objFactVariable.id == null ? null : new XAttribute("id", objFactVariable.id),
                                         objFactVariable.fallbackValue == null ? null : new XAttribute("fallbackValue", objFactVariable.fallbackValue)));
                                                    // Saved to the variable's own file name, which the
                                                    // checks above make equal to objloc.filename, so the
                                                    // loaded file is the one overwritten.
                                                    xd.Save(filepath + objFactVariable.fileName);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errorLog("createFactVariableNodes()", Convert.ToString(ex));
                            }
                            break;
                        case "generalVariable":
                            try
                            {
                                // General variables match on the label and the resource's file
                                // only; the arc's own file name is not compared.
                                if (objVariableArc.to == objFactVariable.label)
                                {
                                    if (objFactVariable.fileName == objloc.filename)
                                    {
                                        xd = XDocument.Load(filepath + objloc.filename);
                                        XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                        // select is left out when null, while bindAsSequence is
                                        // written unconditionally; title and id are optional.
                                        child.Add(new XElement(Constant.variableArcNamespace + "generalVariable",
                             new XAttribute(Constant.xlinknamespace + "type", objFactVariable.type),
                             new XAttribute(Constant.xlinknamespace + "label", objFactVariable.label),
                             objFactVariable.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", objFactVariable.title),
                             objFactVariable.id == null ? null : new XAttribute("id", objFactVariable.id),
                             objFactVariable.select == null ? null : new XAttribute("select", objFactVariable.select),
                             new XAttribute("bindAsSequence", objFactVariable.bindasSequence)
                             ));
                                        xd.Save(filepath + objFactVariable.fileName);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errorLog("createFactVariableNodes()", Convert.ToString(ex));
                            }
                            break;
                        case "parameter":
                            try
                            {
                                if (objVariableArc.to == objFactVariable.label)
                                {
                                    if (objFactVariable.fileName == objloc.filename)
                                    {
                                        xd = XDocument.Load(filepath + objloc.filename);
                                        XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                        // When not null, the parameter's text becomes the
                                        // element's text content after the attributes. name,
                                        // required, as, select, title and id are omitted when
                                        // null.
                                        child.Add(new XElement(Constant.variableArcNamespace + "parameter",
                                        new XAttribute(Constant.xlinknamespace + "type", objFactVariable.type),
                                        new XAttribute(Constant.xlinknamespace + "label", objFactVariable.label),
                                        objFactVariable.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", objFactVariable.title),
                                        objFactVariable.id == null ? null : new XAttribute("id", objFactVariable.id),
                                        objFactVariable.select == null ? null : new XAttribute("select", objFactVariable.select),
                                        objFactVariable.name == null ? null : new XAttribute("name", objFactVariable.name),
                                        objFactVariable.required == null ? null : new XAttribute("required", objFactVariable.required),
                                        objFactVariable.@as == null ? null : new XAttribute("as", objFactVariable.@as),
                                        objFactVariable.text
                                        ));
                                        xd.Save(filepath + objFactVariable.fileName);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errorLog("createFactVariableNodes()", Convert.ToString(ex));
                            }
                            break;
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("createFactVariableNodes ()", Convert.ToString(ex));
            }
        }
        //To create creatVariableFier Nodes
        public void createVariableFilterArcNodes(ElementStucture.Arc objVariableArc, ElementStucture.Locator objloc)
        {
            try
            {
                bool flag = false;
                // For the target of one variable arc, writes each filter arc that starts there in
                // the same file, unless the file already holds a variableFilterArc with the same
                // from and to.
                foreach (ElementStucture.VariableFilterArc variableFilterArc in ElementStucture.formulaLinkbase.listVariableFilterArc)
                {
                    if (objVariableArc.to == variableFilterArc.from)
                    {
                        if (variableFilterArc.fileName == objloc.filename)
                        {
                            // The file is loaded before the duplicate check, so the check sees
                            // what earlier variable arcs already wrote.
                            XDocument xd = XDocument.Load(filepath + objloc.filename);

                            // Descendants().Elements() yields every element below the root, so a
                            // variableFilterArc anywhere in the file counts as present.
                            IEnumerable<XElement> xlinkNodes = from node in xd.Descendants().Elements()
                                                               where node.Name.LocalName == "variableFilterArc"
                                                               select node;
                            foreach (XElement xlinknode in xlinkNodes)
                            {
                                if (xlinknode.Attribute(Constant.xlinknamespace + "from").Value == variableFilterArc.from && xlinknode.Attribute(Constant.xlinknamespace + "to").Value == variableFilterArc.to)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                            {
                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                // The arcrole is fixed, and cover, complement and order are
                                // written unconditionally; title and priority appear only when
                                // set.
                                child.Add(new XElement(Constant.variableArcNamespace + "variableFilterArc",
                                    new XAttribute(Constant.xlinknamespace + "type", variableFilterArc.type),
                                    new XAttribute(Constant.xlinknamespace + "from", variableFilterArc.from),
                                    new XAttribute(Constant.xlinknamespace + "to", variableFilterArc.to),
                                    new XAttribute(Constant.xlinknamespace + "arcrole", "http://xbrl.org/arcrole/2008/variable-filter"),
                                    new XAttribute("cover", variableFilterArc.cover),
                                    new XAttribute("complement", variableFilterArc.complement),
                                    variableFilterArc.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", variableFilterArc.title),
                                    new XAttribute("order", variableFilterArc.order),
                                    variableFilterArc.priority == null ? null : new XAttribute("priority", variableFilterArc.priority)));
                                xd.Save(filepath + objloc.filename);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("createVariableFilterArcNodes ()", Convert.ToString(ex));
            }
        }
        //To create FilterNode
        public void createFilterNodes()
        {
            // Local list of label-plus-file-name keys for filters already written during this
            // call; it is cleared at the end.
            List<string> temp = new List<string>();
            try
            {
                // Each entry of filterList only names a filter kind, and the matching case writes
                // the whole list for that kind. With three "cf" entries, the concept filter list
                // is scanned three times, and temp keeps each filter from being written more than
                // once.
                foreach (ElementStucture.filter filter in ElementStucture.formulaLinkbase.filterList)
                {
                    switch (filter.typeofFilter)
                    {
                        case "uf":
                            foreach (ElementStucture.unitFilter unitFilter in ElementStucture.formulaLinkbase.unitFilterList)
                            {
                                // unitType selects the element, and unit types other than the two
                                // below write nothing.
                                switch (unitFilter.unitType)
                                {
                                    #region
                                    case "singleMeasure":
                                        try
                                        {
                                            // temp keys combine label and file name, so a unit
                                            // filter with the same label in two files is written
                                            // to both.
                                            if (!temp.Contains(unitFilter.label + unitFilter.fileName))
                                            {
                                                // replaceUnderscore writes the converted qname back
                                                // into the model before it is used here.
                                                unitFilter.qname = replaceUnderscore(unitFilter.qname);
                                                XDocument xd = XDocument.Load(filepath + unitFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // The measure qname is nested as measure/qname under
                                                // singleMeasure.
                                                child.Add(new XElement(Constant.unitFilter + "singleMeasure",
                                                    new XAttribute(Constant.xlinknamespace + "type", unitFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", unitFilter.label),
                                                    unitFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", unitFilter.title),
                                                    unitFilter.id == null ? null : new XAttribute("id", unitFilter.id),
                                                    new XElement(Constant.unitFilter + "measure", new XElement(Constant.unitFilter + "qname", unitFilter.qname))
                                                        ));
                                                xd.Save(filepath + unitFilter.fileName);
                                                temp.Add(unitFilter.label + unitFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "generalMeasures":
                                        try
                                        {
                                            if (!temp.Contains(unitFilter.label + unitFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + unitFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // The text value is element content here, and the
                                                // test read by the reader is written as the test
                                                // attribute.
                                                child.Add(new XElement(Constant.unitFilter + "generalMeasures",
                                                    unitFilter.textValue,
                                                    new XAttribute(Constant.xlinknamespace + "type", unitFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", unitFilter.label),
                                                    unitFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", unitFilter.title),
                                                    unitFilter.id == null ? null : new XAttribute("id", unitFilter.id),
                                                    unitFilter.test == null ? null : new XAttribute("test", unitFilter.test)
                                                        ));
                                                xd.Save(filepath + unitFilter.fileName);
                                                temp.Add(unitFilter.label + unitFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                        #endregion
                                }
                            }
                            break;
                        case "df":
                            // Dimension filters switch on typeofdimFilter, and only typedDimension
                            // and explicitDimension write anything.
                            foreach (ElementStucture.dimensionFilter dimFilter in ElementStucture.formulaLinkbase.dimensionFilterList)
                            {
                                switch (dimFilter.typeofdimFilter)
                                {
                                    #region
                                    case "typedDimension":
                                        try
                                        {
                                            if (!temp.Contains(dimFilter.label + dimFilter.fileName))
                                            {
                                                dimFilter.qname = replaceUnderscore(dimFilter.qname);
                                                XDocument xd = XDocument.Load(filepath + dimFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // The element name comes from typeofdimFilter
                                                // itself, and the dimension qname is nested as
                                                // dimension/qname.
                                                child.Add(new XElement(Constant.dimensionFilter + dimFilter.typeofdimFilter,
                                                    new XAttribute(Constant.xlinknamespace + "type", dimFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", dimFilter.label),
                                                    dimFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", dimFilter.title),
                                                    dimFilter.id == null ? null : new XAttribute("id", dimFilter.id),
                                                    new XElement(Constant.dimensionFilter + "dimension", new XElement(Constant.dimensionFilter + "qname", dimFilter.qname))
                                                    ));
                                                xd.Save(filepath + dimFilter.fileName);
                                                temp.Add(dimFilter.label + dimFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "explicitDimension":
                                        try
                                        {
                                            if (!temp.Contains(dimFilter.label + dimFilter.fileName))
                                            {
                                                dimFilter.qname = replaceUnderscore(dimFilter.qname);
                                                XDocument xd = XDocument.Load(filepath + dimFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // The member element takes one of two forms: a qname
                                                // when memberQname is set, and a separate member
                                                // block with variable, linkrole, arcrole and axis
                                                // when memberVariable is set. Each form is left out
                                                // when its source field is null.
                                                child.Add(new XElement(Constant.dimensionFilter + dimFilter.typeofdimFilter,
                                                    new XAttribute(Constant.xlinknamespace + "type", dimFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", dimFilter.label),
                                                    dimFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", dimFilter.title),
                                                    dimFilter.id == null ? null : new XAttribute("id", dimFilter.id),
                                                    new XElement(Constant.dimensionFilter + "dimension", dimFilter.qname == null ? null : new XElement(Constant.dimensionFilter + "qname", dimFilter.qname)),
                                                    dimFilter.memberQname == null ? null : new XElement(Constant.dimensionFilter + "member", dimFilter.memberQname == null ? null : new XElement(Constant.dimensionFilter + "qname", dimFilter.memberQname)),
                                                    dimFilter.memberVariable == null ? null :
                                                        new XElement(Constant.dimensionFilter + "member",
                                                        dimFilter.memberVariable == null ? null : new XElement(Constant.dimensionFilter + "variable", dimFilter.memberVariable),
                                                        dimFilter.memberLinkrole == null ? null : new XElement(Constant.dimensionFilter + "linkrole", dimFilter.memberLinkrole),
                                                        dimFilter.arcRole == null ? null : new XElement(Constant.dimensionFilter + "arcrole", dimFilter.arcRole),
                                                        dimFilter.memberAxis == null ? null : new XElement(Constant.dimensionFilter + "axis", dimFilter.memberAxis))
                                                    ));
                                                xd.Save(filepath + dimFilter.fileName);
                                                temp.Add(dimFilter.label + dimFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                        #endregion
                                }
                            }
                            break;
                        case "pf":
                            foreach (ElementStucture.periodFilter periodFilter in ElementStucture.formulaLinkbase.periodFilterList)
                            {
                                // periodType both selects the case and names the written element,
                                // so the case labels below are the element names.
                                switch (periodFilter.periodType)
                                {
                                    #region
                                    case "periodStart":
                                        try
                                        {
                                            if (!temp.Contains(periodFilter.label + periodFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + periodFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // A date that already contains "xs:date" is written
                                                // as it is. Any other date is parsed with the
                                                // current culture and written as
                                                // xs:date('yyyy-MM-dd'). A date that cannot be
                                                // parsed throws, and the filter is logged and
                                                // skipped.
                                                child.Add(new XElement(Constant.periodFilter + periodFilter.periodType,
                                                    new XAttribute(Constant.xlinknamespace + "type", periodFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", periodFilter.label),
                                                    periodFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", periodFilter.title),
                                                    periodFilter.id == null ? null : new XAttribute("id", periodFilter.id),
                                                    periodFilter.date == null ? null : new XAttribute("date", periodFilter.date.Contains("xs:date") ? periodFilter.date : "xs:date('" + Convert.ToDateTime(periodFilter.date).ToString("yyyy-MM-dd") + "')")
                                                    ));
                                                xd.Save(filepath + periodFilter.fileName);
                                                temp.Add(periodFilter.label + periodFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "periodEnd":
                                        try
                                        {
                                            if (!temp.Contains(periodFilter.label + periodFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + periodFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // periodEnd formats its date in the same way as
                                                // periodStart.
                                                child.Add(new XElement(Constant.periodFilter + periodFilter.periodType,
                                                    new XAttribute(Constant.xlinknamespace + "type", periodFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", periodFilter.label),
                                                    periodFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", periodFilter.title),
                                                    periodFilter.id == null ? null : new XAttribute("id", periodFilter.id),
                                                    periodFilter.date == null ? null : new XAttribute("date", periodFilter.date.Contains("xs:date") ? periodFilter.date : "xs:date('" + Convert.ToDateTime(periodFilter.date).ToString("yyyy-MM-dd") + "')")
                                                    ));
                                                xd.Save(filepath + periodFilter.fileName);
                                                temp.Add(periodFilter.label + periodFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "period":
                                        try
                                        {
                                            if (!temp.Contains(periodFilter.label + periodFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + periodFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // The general period filter carries a test
                                                // expression instead of a date.
                                                child.Add(new XElement(Constant.periodFilter + periodFilter.periodType,
                                                    new XAttribute(Constant.xlinknamespace + "type", periodFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", periodFilter.label),
                                                    periodFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", periodFilter.title),
                                                    periodFilter.id == null ? null : new XAttribute("id", periodFilter.id),
                                                    periodFilter.test == null ? null : new XAttribute("test", periodFilter.test)
                                                    ));
                                                xd.Save(filepath + periodFilter.fileName);
                                                temp.Add(periodFilter.label + periodFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "instantDuration":
                                        try
                                        {
                                            if (!temp.Contains(periodFilter.label + periodFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + periodFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // variable and boundary are optional attributes.
                                                // IDTextValue, when not null, becomes the element's
                                                // text.
                                                child.Add(new XElement(Constant.periodFilter + periodFilter.periodType,
                                                    new XAttribute(Constant.xlinknamespace + "type", periodFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", periodFilter.label),
                                                    periodFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", periodFilter.title),
                                                    periodFilter.id == null ? null : new XAttribute("id", periodFilter.id),
                                                    periodFilter.variable == null ? null : new XAttribute("variable", periodFilter.variable),
                                                    periodFilter.boundary == null ? null : new XAttribute("boundary", periodFilter.boundary),
                                                    periodFilter.IDTextValue
                                                    ));
                                                xd.Save(filepath + periodFilter.fileName);
                                                temp.Add(periodFilter.label + periodFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "periodInstant":
                                        try
                                        {
                                            if (!temp.Contains(periodFilter.label + periodFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + periodFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // periodInstant formats its date in the same way as
                                                // periodStart.
                                                child.Add(new XElement(Constant.periodFilter + periodFilter.periodType,
                                                    new XAttribute(Constant.xlinknamespace + "type", periodFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", periodFilter.label),
                                                    periodFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", periodFilter.title),
                                                    periodFilter.id == null ? null : new XAttribute("id", periodFilter.id),
                                                    periodFilter.date == null ? null : new XAttribute("date", periodFilter.date.Contains("xs:date") ? periodFilter.date : "xs:date('" + Convert.ToDateTime(periodFilter.date).ToString("yyyy-MM-dd") + "')")
                                                    ));
                                                xd.Save(filepath + periodFilter.fileName);
                                                temp.Add(periodFilter.label + periodFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "forever":
                                        try
                                        {
                                            if (!temp.Contains(periodFilter.label + periodFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + periodFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // forever has no date; foreverValue, when not null,
                                                // becomes its text content.
                                                child.Add(new XElement(Constant.periodFilter + periodFilter.periodType,
                                                    new XAttribute(Constant.xlinknamespace + "type", periodFilter.type),
                                                    periodFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", periodFilter.title),
                                                    periodFilter.id == null ? null : new XAttribute("id", periodFilter.id),
                                                    new XAttribute(Constant.xlinknamespace + "label", periodFilter.label),
                                                    periodFilter.foreverValue
                                                    ));
                                                xd.Save(filepath + periodFilter.fileName);
                                                temp.Add(periodFilter.label + periodFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                        #endregion
                                }
                            }
                            break;
                        case "cf":
                            // conceptFilterType names both the case and the written element, and
                            // types not listed below write nothing.
                            foreach (ElementStucture.conceptFilter coneptFilter in ElementStucture.formulaLinkbase.conceptFilterList)
                            {
                                switch (coneptFilter.conceptFilterType)
                                {
                                    #region
                                    case "conceptName":
                                        try
                                        {
                                            if (!temp.Contains(coneptFilter.label + coneptFilter.fileName))
                                            {
                                                coneptFilter.qname = replaceUnderscore(coneptFilter.qname);
                                                XDocument xd = XDocument.Load(filepath + coneptFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // The concept qname is nested as concept/qname.
                                                child.Add(new XElement(Constant.conceptFilter + coneptFilter.conceptFilterType,
                                                    new XAttribute(Constant.xlinknamespace + "type", coneptFilter.type),
                                                    coneptFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", coneptFilter.title),
                                                    coneptFilter.id == null ? null : new XAttribute("id", coneptFilter.id),
                                                    new XAttribute(Constant.xlinknamespace + "label", coneptFilter.label),
                                                    new XElement(Constant.conceptFilter + "concept", new XElement(Constant.conceptFilter + "qname", coneptFilter.qname))
                                                    ));
                                                xd.Save(filepath + coneptFilter.fileName);
                                                temp.Add(coneptFilter.label + coneptFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "conceptBalance":
                                        try
                                        {
                                            if (!temp.Contains(coneptFilter.label + coneptFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + coneptFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // balance is optional and is written only when set.
                                                child.Add(new XElement(Constant.conceptFilter + coneptFilter.conceptFilterType,
                                                    new XAttribute(Constant.xlinknamespace + "type", coneptFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", coneptFilter.label),
                                                    coneptFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", coneptFilter.title),
                                                    coneptFilter.id == null ? null : new XAttribute("id", coneptFilter.id),
                                                    coneptFilter.balance == null ? null : new XAttribute("balance", coneptFilter.balance)
                                                    ));
                                                xd.Save(filepath + coneptFilter.fileName);
                                                temp.Add(coneptFilter.label + coneptFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "conceptPeriodType":
                                        try
                                        {
                                            if (!temp.Contains(coneptFilter.label + coneptFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + coneptFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // The model field period is written as the
                                                // periodType attribute.
                                                child.Add(new XElement(Constant.conceptFilter + coneptFilter.conceptFilterType,
                                                    new XAttribute(Constant.xlinknamespace + "type", coneptFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", coneptFilter.label),
                                                    coneptFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", coneptFilter.title),
                                                    coneptFilter.id == null ? null : new XAttribute("id", coneptFilter.id),
                                                    coneptFilter.period == null ? null : new XAttribute("periodType", coneptFilter.period)
                                                    ));
                                                xd.Save(filepath + coneptFilter.fileName);
                                                temp.Add(coneptFilter.label + coneptFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "conceptCustomAttribute":
                                        try
                                        {
                                            if (!temp.Contains(coneptFilter.label + coneptFilter.fileName))
                                            {
                                                coneptFilter.qname = replaceUnderscore(coneptFilter.qname);
                                                XDocument xd = XDocument.Load(filepath + coneptFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // The custom attribute's qname is nested as
                                                // attribute/qname.
                                                child.Add(new XElement(Constant.conceptFilter + coneptFilter.conceptFilterType,
                                                    new XAttribute(Constant.xlinknamespace + "type", coneptFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", coneptFilter.label),
                                                    coneptFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", coneptFilter.title),
                                                    coneptFilter.id == null ? null : new XAttribute("id", coneptFilter.id),
                                                    new XElement(Constant.conceptFilter + "attribute", new XElement(Constant.conceptFilter + "qname", coneptFilter.qname))
                                                    ));
                                                xd.Save(filepath + coneptFilter.fileName);
                                                temp.Add(coneptFilter.label + coneptFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "conceptSubstitutionGroup":
                                        try
                                        {
                                            if (!temp.Contains(coneptFilter.label + coneptFilter.fileName))
                                            {
                                                coneptFilter.qname = replaceUnderscore(coneptFilter.qname);
                                                XDocument xd = XDocument.Load(filepath + coneptFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // strict is written unconditionally, and the group
                                                // qname is nested as substitutionGroup/qname.
                                                child.Add(new XElement(Constant.conceptFilter + coneptFilter.conceptFilterType,
                                                    new XAttribute(Constant.xlinknamespace + "type", coneptFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", coneptFilter.label),
                                                    new XAttribute("strict", coneptFilter.strict),
                                                    coneptFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", coneptFilter.title),
                                                    coneptFilter.id == null ? null : new XAttribute("id", coneptFilter.id),
                                                    new XElement(Constant.conceptFilter + "substitutionGroup", new XElement(Constant.conceptFilter + "qname", coneptFilter.qname))
                                                    ));
                                                xd.Save(filepath + coneptFilter.fileName);
                                                temp.Add(coneptFilter.label + coneptFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "conceptDataType":
                                        // This case has no try of its own. An exception here
                                        // reaches the outer catch and ends the whole filter pass,
                                        // and temp is still cleared afterwards.
                                        if (!temp.Contains(coneptFilter.label + coneptFilter.fileName))
                                        {
                                            coneptFilter.qname = replaceUnderscore(coneptFilter.qname);
                                            XDocument xd = XDocument.Load(filepath + coneptFilter.fileName);
                                            XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                            // The data type qname is nested as type/qname, and
                                            // strict is written unconditionally.
                                            child.Add(new XElement(Constant.conceptFilter + coneptFilter.conceptFilterType,
                                                new XAttribute(Constant.xlinknamespace + "type", coneptFilter.type),
                                                new XAttribute(Constant.xlinknamespace + "label", coneptFilter.label),
                                                coneptFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", coneptFilter.title),
                                                coneptFilter.id == null ? null : new XAttribute("id", coneptFilter.id),
                                                new XAttribute("strict", coneptFilter.strict),
                                                new XElement(Constant.conceptFilter + "type", new XElement(Constant.conceptFilter + "qname", coneptFilter.qname))
                                                ));
                                            xd.Save(filepath + coneptFilter.fileName);
                                            temp.Add(coneptFilter.label + coneptFilter.fileName);
                                        }
                                        break;
                                        #endregion
                                }
                            }
                            break;
                        case "ef":
                            // Entity filters have no sub-type: each one is written as
                            // specificScheme, with scheme left out when null.
                            foreach (ElementStucture.entityFilter entityFilter in ElementStucture.formulaLinkbase.entityFilterList)
                            {
                                try
                                {
                                    if (!temp.Contains(entityFilter.label + entityFilter.fileName))
                                    {
                                        XDocument xd = XDocument.Load(filepath + entityFilter.fileName);
                                        XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                        child.Add(new XElement(Constant.entityFilter + "specificScheme",
                                            new XAttribute(Constant.xlinknamespace + "type", entityFilter.type),
                                            new XAttribute(Constant.xlinknamespace + "label", entityFilter.label),
                                            entityFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", entityFilter.title),
                                            entityFilter.id == null ? null : new XAttribute("id", entityFilter.id),
                                            entityFilter.scheme == null ? null : new XAttribute("scheme", entityFilter.scheme)
                                            ));
                                        xd.Save(filepath + entityFilter.fileName);
                                        temp.Add(entityFilter.label + entityFilter.fileName);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorLog("createFilterNodes()", Convert.ToString(ex));
                                }
                            }
                            break;
                        // The filter kinds vf and bf write nothing.
                        case "vf":
                            break;
                        case "bf":
                            break;
                        case "tf":
                            // Tuple filters switch on typeoftuple. Matching is case-sensitive, so
                            // "locationfilter" in lower case writes nothing.
                            foreach (ElementStucture.tupleFilter entityFilter in ElementStucture.formulaLinkbase.tupleFilterList)
                            {
                                switch (entityFilter.typeoftuple)
                                {
                                    #region
                                    case "ancestorFilter":
                                        try
                                        {
                                            if (!temp.Contains(entityFilter.label + entityFilter.fileName))
                                            {
                                                entityFilter.qname = replaceUnderscore(entityFilter.qname);
                                                XDocument xd = XDocument.Load(filepath + entityFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // ancestorFilter uses a fixed element name, with the
                                                // ancestor qname nested as ancestor/qname.
                                                child.Add(new XElement(Constant.tupleFilter + "ancestorFilter",
                                                    new XAttribute(Constant.xlinknamespace + "type", entityFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", entityFilter.label),
                                                    entityFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", entityFilter.title),
                                                    entityFilter.id == null ? null : new XAttribute("id", entityFilter.id),
                                                    new XElement(Constant.tupleFilter + "ancestor", new XElement(Constant.tupleFilter + "qname", entityFilter.qname))
                                                    ));
                                                xd.Save(filepath + entityFilter.fileName);
                                                temp.Add(entityFilter.label + entityFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "parentFilter":
                                        try
                                        {
                                            if (!temp.Contains(entityFilter.label + entityFilter.fileName))
                                            {
                                                entityFilter.qname = replaceUnderscore(entityFilter.qname);
                                                XDocument xd = XDocument.Load(filepath + entityFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // parentFilter takes its element name from
                                                // typeoftuple and nests the qname as parent/qname.
                                                child.Add(new XElement(Constant.tupleFilter + entityFilter.typeoftuple,
                                                    new XAttribute(Constant.xlinknamespace + "type", entityFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", entityFilter.label),
                                                    entityFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", entityFilter.title),
                                                    entityFilter.id == null ? null : new XAttribute("id", entityFilter.id),
                                                    new XElement(Constant.tupleFilter + "parent", new XElement(Constant.tupleFilter + "qname", entityFilter.qname))
                                                    ));
                                                xd.Save(filepath + entityFilter.fileName);
                                                temp.Add(entityFilter.label + entityFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "siblingFilter":
                                        try
                                        {
                                            if (!temp.Contains(entityFilter.label + entityFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + entityFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                // Sibling and location filters write textValue as
                                                // element content and take variable as an optional
                                                // attribute. Location filters also take location.
                                                child.Add(new XElement(Constant.tupleFilter + entityFilter.typeoftuple,
                                                    entityFilter.textValue,
                                                    new XAttribute(Constant.xlinknamespace + "type", entityFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", entityFilter.label),
                                                    entityFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", entityFilter.title),
                                                    entityFilter.id == null ? null : new XAttribute("id", entityFilter.id),
                                                    entityFilter.variable == null ? null : new XAttribute("variable", entityFilter.variable)
                                                    ));
                                                xd.Save(filepath + entityFilter.fileName);
                                                temp.Add(entityFilter.label + entityFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    case "locationFilter":
                                        try
                                        {
                                            if (!temp.Contains(entityFilter.label + entityFilter.fileName))
                                            {
                                                XDocument xd = XDocument.Load(filepath + entityFilter.fileName);
                                                XElement child = xd.Descendants(Constant.genericNamespace + "link").FirstOrDefault();
                                                child.Add(new XElement(Constant.tupleFilter + entityFilter.typeoftuple,
                                                    entityFilter.textValue,
                                                    new XAttribute(Constant.xlinknamespace + "type", entityFilter.type),
                                                    new XAttribute(Constant.xlinknamespace + "label", entityFilter.label),
                                                    entityFilter.title == null ? null : new XAttribute(Constant.xlinknamespace + "title", entityFilter.title),
                                                    entityFilter.id == null ? null : new XAttribute("id", entityFilter.id),
                                                    entityFilter.variable == null ? null : new XAttribute("variable", entityFilter.variable),
                                                    entityFilter.location == null ? null : new XAttribute("location", entityFilter.location)
                                                    ));
                                                xd.Save(filepath + entityFilter.fileName);
                                                temp.Add(entityFilter.label + entityFilter.fileName);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            errorLog("createFilterNodes()", Convert.ToString(ex));
                                        }
                                        break;
                                    #endregion
                                    case "locationfilter":
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                errorLog("createFilterNodes()", Convert.ToString(ex));
            }
            // Runs after the catch as well, so temp is emptied whether or not the pass ended
            // early.
            temp.Clear();
        }

        //To replace underscore with :
        private string replaceUnderscore(string qname)
        {
            // Only the last '_' becomes ':', so "abc_Name" gives "abc:Name" and "my_tax_Item"
            // gives "my_tax:Item". A qname without '_' is returned unchanged. A null qname throws
            // here, and the calling code's catch logs it.
            if (qname.Contains('_'))
            {
                char[] x = qname.ToCharArray();
                int qnameChar = qname.LastIndexOf("_");
                x[qnameChar] = ':';
                qname = new string(x);
                return qname;
            }
            else
            {
                return qname;
            }
        }
    }
}

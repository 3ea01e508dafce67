#pragma warning disable 1591

namespace FormulaClassStructure
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.XPath;
    /// <summary>
    /// this is Read Formula Linkbase Class .....
    /// </summary>
    public class ReadFormulaLinkbase
    {
        #region LOCAL VARIABLES DECLARATION
        private string tagName = string.Empty;
        private static string xmlFileName = string.Empty;

        /// <summary>
        /// this is used to get all import xml files otherthan formula .....
        /// </summary>
        private static List<string> xmlFileList = new List<string>();

        /// <summary>
        /// this is used to store all Formula Linkbase Files ......
        /// </summary>
        public static List<string> formulaXmlFiles = new List<string>();
        private List<string> filterKeyList = new List<string>();
        private string key = string.Empty;
        private string filterKey = string.Empty;
        private string formulaExpression = string.Empty;
        private string toValueVariableArc = string.Empty;
        private string toVariableFilterArc = string.Empty;
        private string fromValueOfVariableFilterArc = string.Empty;
        private string toValueOfVariableFilterArc = string.Empty;
        private string idOfFactVariable = string.Empty;
        /// <summary>
        /// Holds the xlink:label of the formula or assertion that fillFormulaClass is reading; the
        /// genArc, variableArc and variableSetFilterArc lookups match their from attribute against
        /// it. Because it is static, it keeps the last label read after a read finishes.
        /// </summary>
        private static string label = string.Empty;
        /// <summary>
        /// The to label of the variableArc being processed. fillFormulaClass first looks up the
        /// fact variable, general variable or parameter with this label, then the
        /// variableFilterArcs whose from attribute equals it, so it must be set before both
        /// lookups.
        /// </summary>
        private static string toValueOfVariableArc = string.Empty;
        private List<ElementStucture.Arc> lstArc = new List<ElementStucture.Arc>();
        /// <summary>
        /// Collects the text content of every filter element whose namespace is found in the
        /// standard namespace dictionary, including kinds that have no case in fillAllFilterClases.
        /// It is static and never cleared in this class, so it grows across files and across reads.
        /// </summary>
        private static List<string> conceptNames = new List<string>();
        /// <summary>
        /// Label of the most recent variable built by getFactVariableList. fillFormulaClass passes
        /// it to fillAllFilterClases as the variable name for variable filters, which is only
        /// correct because the variable lookup for an arc always runs just before that arc's filter
        /// arcs are read.
        /// </summary>
        private static string _factVariableLabel = string.Empty;
        /// <summary>
        /// Local name of the last variable element read, such as factVariable, generalVariable or
        /// parameter; getFactVariableList compares it with generalVariable to decide whether to
        /// keep the select expression.
        /// </summary>
        private static string _variableType = string.Empty;
        private static string _variableExpression = string.Empty;
        /// <summary>
        /// Running counter passed to fillAllFilterClases and raised by one after every call, for
        /// variable filters and variable-set filters alike. It starts at 1 and nothing in this
        /// class resets it, so it keeps counting across files and across schema reads.
        /// </summary>
        private static int varCounter = 1;
        /// <summary>
        /// File name of the formula linkbase that readSchemaFile creates, taken from the schema
        /// name: for a schema named C:\tax\abc.xsd it becomes abc.xml. It is only set when the
        /// empty-linkbase branch runs, and otherwise keeps its previous value.
        /// </summary>
        public static string defaultFileName = string.Empty;
        /// <summary>
        /// Folder, always ending in a backslash, where readSchemaFile writes the new linkbase: the
        /// schema's folder, then the schema's base name followed by _formula. With the example
        /// above it ends in abc_formula\.
        /// </summary>
        public static string defaultFilePath = string.Empty;
        public static bool flagAppInfoPresent = false;
        /// <summary>
        /// Namespace of the generic variable elements; fillFormulaClass uses it to find
        /// variableArc, factVariable, generalVariable, parameter, variableFilterArc and
        /// variableSetFilterArc elements, while preconditions are found through Constant.variableNS
        /// instead.
        /// </summary>
        private static XNamespace _variable = "http://xbrl.org/2008/variable"; 
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the ReadFormulaLinkbase class .....
        /// </summary>
        public ReadFormulaLinkbase()
        {

        }

        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Fills the dictionaries of standard formula, filter and link namespaces.
        /// </summary>
        public static void FillDictionary()
        {
            // Each call replaces the three dictionaries with new instances before adding to them,
            // so calling it a second time does not fail on duplicate keys in Add; the new
            // dictionaries simply receive the same entries again.
            try
            {
                Constant.FormulaStdNamespace.formulaTypeNamespace = new Dictionary<string, string>();
                Constant.FormulaStdNamespace.stdNamespace = new Dictionary<string, string>();
                Constant.FormulaStdNamespace.filterNamespace = new Dictionary<string, string>();

                // formulaTypeNamespace holds the four namespaces whose elements become locators.
                // ifFormulaLinkBase compares a file's root attribute values with these URIs to
                // accept it as a formula linkbase, and fillFormulaClass compares each link child's
                // namespace with them.
                Constant.FormulaStdNamespace.formulaTypeNamespace.Add("formula", "http://xbrl.org/2008/formula");
                Constant.FormulaStdNamespace.formulaTypeNamespace.Add("va", "http://xbrl.org/2008/assertion/value");
                Constant.FormulaStdNamespace.formulaTypeNamespace.Add("ca", "http://xbrl.org/2008/assertion/consistency");
                Constant.FormulaStdNamespace.formulaTypeNamespace.Add("ea", "http://xbrl.org/2008/assertion/existence");

                // stdNamespace maps filter prefixes to their namespaces. fillAllFilterClases finds
                // an element's namespace among the values and then switches on the prefix, so the
                // keys cf, df, tf, pf, uf, ef, vf and bf must keep these exact spellings for those
                // filters to be read.
                Constant.FormulaStdNamespace.stdNamespace.Add("cf", "http://xbrl.org/2008/filter/concept");
                Constant.FormulaStdNamespace.stdNamespace.Add("tf", "http://xbrl.org/2008/filter/tuple");
                Constant.FormulaStdNamespace.stdNamespace.Add("mf", "http://xbrl.org/2008/filter/match");
                Constant.FormulaStdNamespace.stdNamespace.Add("fn", "http://www.w3.org/2005/xpath-functions");
                Constant.FormulaStdNamespace.stdNamespace.Add("uf", "http://xbrl.org/2008/filter/unit");
                Constant.FormulaStdNamespace.stdNamespace.Add("ssf", "http://xbrl.org/2008/filter/segment-scenario");
                Constant.FormulaStdNamespace.stdNamespace.Add("rf", "http://xbrl.org/2008/filter/relative");
                Constant.FormulaStdNamespace.stdNamespace.Add("pf", "http://xbrl.org/2008/filter/period");
                Constant.FormulaStdNamespace.stdNamespace.Add("xbrlife", "http://xbrl.org/2008/filter/implicit/error");
                Constant.FormulaStdNamespace.stdNamespace.Add("gf", "http://xbrl.org/2008/filter/general");
                Constant.FormulaStdNamespace.stdNamespace.Add("ef", "http://xbrl.org/2008/filter/entity");
                Constant.FormulaStdNamespace.stdNamespace.Add("df", "http://xbrl.org/2008/filter/dimension");
                Constant.FormulaStdNamespace.stdNamespace.Add("crf", "http://xbrl.org/2010/filter/concept-relation");
                Constant.FormulaStdNamespace.stdNamespace.Add("bf", "http://xbrl.org/2008/filter/boolean");
                Constant.FormulaStdNamespace.stdNamespace.Add("vf", "http://xbrl.org/2008/filter/value");

                // Like mf, fn, ssf, rf, xbrlife, gf and crf above, the variable, generic and dim
                // prefixes have no case in fillAllFilterClases: an element in one of these
                // namespaces only adds its text to conceptNames and builds no filter object.
                Constant.FormulaStdNamespace.stdNamespace.Add("variable", "http://xbrl.org/2008/variable");
                Constant.FormulaStdNamespace.stdNamespace.Add("generic", "http://xbrl.org/2008/generic");

                Constant.FormulaStdNamespace.stdNamespace.Add("dim", "http://xbrl.org/formula/conformance/example/dimensions");

                // filterNamespace gathers the supporting XLink, linkbase, schema-instance, label,
                // function and instance namespaces, kept apart from the formula-type and filter
                // dictionaries so they play no part in the namespace matching done in this class.
                Constant.FormulaStdNamespace.filterNamespace.Add("xlink", "http://www.w3.org/1999/xlink");
                Constant.FormulaStdNamespace.filterNamespace.Add("link", "http://www.xbrl.org/2003/linkbase");
                Constant.FormulaStdNamespace.filterNamespace.Add("xsi", "http://www.w3.org/2001/XMLSchema-instance");
                Constant.FormulaStdNamespace.filterNamespace.Add("label", "http://xbrl.org/2008/label");
                Constant.FormulaStdNamespace.filterNamespace.Add("xfi", "http://www.xbrl.org/2008/function/instance");
                Constant.FormulaStdNamespace.filterNamespace.Add("xbrli", "http://www.xbrl.org/2003/instance");
            }
            catch (Exception ex)
            {
                // Failures are logged with their stack trace and not rethrown. Because all three
                // dictionaries are created before any entry is added, an exception part-way
                // through leaves them present but only partly filled.
                GenerateFormulaLinkbase.errorLog("FillDictionary()", ex.StackTrace);
            }
        }

        /// <summary>
        /// This to innitial read XSD schema Methods
        /// </summary>
        /// <param name="fileName">xml path full formate</param>
        /// <param name="name">name of the file</param>
        public static void readSchemaFile(string fileName, string name)
        {
            // The steps run in a fixed order: load the schema as an XmlDocument and as an
            // XDocument, collect its linkbaseRef hrefs, read the formula linkbases among them into
            // the shared lists, and only then decide whether an empty formula linkbase must be
            // created and referenced from the schema.
            try
            {

                // The reader is closed before each Save to the same path, so the schema file is
                // released before it is rewritten; calling Close again after that has no further
                // effect.
                XmlTextReader Reader = new XmlTextReader(fileName);
                // With no resolver set, loading SchemaDocument through this reader fetches no
                // external DTD or entity.
                Reader.XmlResolver = null;
                XmlDocument SchemaDocument = new XmlDocument();
                // The XDocument is the copy that receives the new linkbaseRef and is saved last.
                // Since it comes through loadXmlDocument, whitespace-only text is dropped, which
                // the element casts in fillAllFilterClases depend on for the linkbase files read
                // the same way.
                XDocument selectXDoc = loadXmlDocument(fileName);
                // SchemaDocument is loaded only when the path contains .xml or .xsd anywhere in
                // it, not just at the end; otherwise the document stays empty.
                if (fileName.Contains(".xml") || fileName.Contains(".xsd"))
                {
                    SchemaDocument.Load(Reader);
                }
                // xmlFileList and formulaXmlFiles are static, so they are cleared at the start of
                // each read; the ElementStucture lists filled later are not cleared here and keep
                // entries from earlier reads.
                xmlFileList.Clear();
                // Elements on the document yields just the root element as a one-item sequence,
                // which getXmlFileList and the loop below filter by the local name schema.
                var schemaRootElement = selectXDoc.Elements();
                getXmlFileList(schemaRootElement);
                formulaXmlFiles.Clear();
                // ifFormulaLinkBase ends by calling fillFormulaClass, so once it returns,
                // listFileName and listLocator reflect the formula linkbases of this schema,
                // together with anything left in them by earlier reads.
                ifFormulaLinkBase(xmlFileList);
                // The empty-linkbase branch runs when either list is empty: no formula linkbase
                // was referenced, or one was found but none of its links held a labelled formula
                // or assertion. In the second case listFileName is cleared below and then holds
                // only the new file.
                if (ElementStucture.formulaLinkbase.listFileName.Count == 0 || ElementStucture.formulaLinkbase.listLocator.Count == 0)
                {
                    foreach (var rootElement in schemaRootElement)
                    {
                        // Only a root whose local name is schema is handled, whatever its prefix;
                        // for any other root nothing is created, but selectXDoc is still saved
                        // back over the file after the loop.
                        if (rootElement.Name.LocalName == "schema")
                        {
                            // Keeps the text after the last backslash and swaps .xsd for .xml:
                            // C:\tax\abc.xsd gives abc.xml. A name that uses only forward slashes
                            // keeps its folders, so a/b/abc.xsd gives a/b/abc.xml, which the next
                            // step turns into a\b\abc.xml.
                            defaultFileName = name.Remove(0, name.LastIndexOf("\\") + 1).Replace(".xsd", ".xml");
                            string replaceFileName = "";
                           
                            if (defaultFileName.Contains("/"))
                            {
                                replaceFileName = defaultFileName.Replace("/", "\\");
                            }
                            else
                            {
                                replaceFileName = defaultFileName;
                            }

                            // The folder of Constant.fullPath, including its trailing '\' or '/'.
                            // All linkbase paths in this class are resolved relative to it.
                            string formulaPath = Constant.fullPath.Substring(0, Constant.fullPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                            // The folder is also stored in Constant.formulaPath, from which the
                            // directory path and the output file path below are built.
                            Constant.formulaPath = formulaPath;
                            // The extension is cut at the last dot only, so abc.xml becomes abc
                            // and a name like abc.v2.xml becomes abc.v2, which then names the
                            // folder abc.v2_formula.
                            if (replaceFileName.Contains('.'))
                            {
                                replaceFileName = replaceFileName.Substring(0, replaceFileName.LastIndexOf('.'));
                            }
                            // The linkbase folder is the schema folder plus the base name and
                            // _formula. formulaPath already ends with a separator, so the joined
                            // text holds two backslashes in a row, for example
                            // C:\tax\\abc_formula, which Windows path handling reads as one
                            // separator.
                            if (!System.IO.Directory.Exists(Constant.formulaPath + "\\" + replaceFileName + "_formula"))
                            {
                                System.IO.Directory.CreateDirectory(Constant.formulaPath + "\\" + replaceFileName + "_formula");
                                // Both branches give defaultFilePath the same value ending in a
                                // backslash, so the file name can be appended directly;
                                // CreateDirectory runs only when the folder is missing.
                                defaultFilePath = Constant.formulaPath + "\\" + replaceFileName + "_formula\\";
                            }
                            else
                            {
                                defaultFilePath = Constant.formulaPath + "\\" + replaceFileName + "_formula\\";
                            }
                            // Calling Elements on this sequence reaches elements at least three
                            // levels below the schema root, which is where a linkbaseRef inside
                            // annotation and appinfo sits.
                            var schemaChildNodes = rootElement.Descendants().Elements();
                            // Each linkbaseRef maps to 0 when its href equals the expected
                            // relative path, such as abc_formula\abc.xml, and to -1 otherwise,
                            // since false.CompareTo(true) is -1; Contains(0) then asks whether any
                            // matched. The comparison is exact text, so an href written with a
                            // forward slash is not a match, and a linkbaseRef without an href
                            // throws.
                            var checkIfFormulaFileExists = schemaChildNodes.Elements().Where(element => element.Name.LocalName == "linkbaseRef").Select(element => (element.Attribute(Constant.xlinknamespace + "href").Value == replaceFileName + "_formula\\" + defaultFileName).CompareTo(true));
                            if (!checkIfFormulaFileExists.Contains(0))
                            {
                                // The new linkbaseRef goes under the first child of the root's
                                // first descendant that has children; for a schema that begins
                                // with annotation containing appinfo, that is appinfo. If no
                                // descendant has children, First throws and the outer catch
                                // reports the file as invalid.
                                rootElement.Descendants().Elements().First().Add(new XElement(Constant.linkNamespace + "linkbaseRef", new XAttribute(Constant.xlinknamespace + "type", "simple"), new XAttribute(Constant.xlinknamespace + "href", replaceFileName + "_formula\\" + defaultFileName), new XAttribute(Constant.xlinknamespace + "arcrole", "http://www.w3.org/1999/xlink/properties/linkbase")));

                            }

                            // XmlTextWriter with a null encoding writes UTF-8 and creates or
                            // overwrites the file, so an existing linkbase at this path is
                            // replaced by the empty skeleton written below.
                            XmlTextWriter val = new XmlTextWriter(defaultFilePath + defaultFileName, null);
                            val.WriteStartDocument();
                            val.WriteComment("Created By Contoso Formula Linkabase Editor");
                            val.Formatting = Formatting.Indented;
                            // The root is written as link:linkbase with its prefixes declared as
                            // plain xmlns attributes, giving an empty linkbase element that
                            // declares the formula, assertion and linkbase namespaces but holds no
                            // links yet.
                            val.WriteStartElement("link:linkbase");
                            val.WriteAttributeString("xmlns:ea", "http://xbrl.org/2008/assertion/existence");
                            val.WriteAttributeString("xmlns:ca", "http://xbrl.org/2008/assertion/consistency");
                            val.WriteAttributeString("xmlns:va", "http://xbrl.org/2008/assertion/value");
                            val.WriteAttributeString("xmlns:formula", "http://xbrl.org/2008/formula");
                            val.WriteAttributeString("xmlns:link", "http://www.xbrl.org/2003/linkbase");
                            val.WriteEndElement();
                            val.Close();
                            // The new file becomes the only entry in listFileName and is added to
                            // formulaXmlFiles, so code that reads those lists afterwards treats it
                            // as this schema's formula linkbase.
                            ElementStucture.FormulaFileName listFileDetails = new ElementStucture.FormulaFileName();

                            listFileDetails.fileName = defaultFileName;
                            ElementStucture.formulaLinkbase.listFileName.Clear();
                            ElementStucture.formulaLinkbase.listFileName.Add(listFileDetails);
                            formulaXmlFiles.Add(listFileDetails.fileName);
                            Reader.Close();
                            // SchemaDocument is saved first, rewriting the schema as it was read.
                            // selectXDoc, which carries the added linkbaseRef, is saved after the
                            // loop over the same path, so the order of the two saves decides which
                            // version stays on disk.
                            SchemaDocument.Save(fileName);
                        }

                    }
                    Reader.Close();
                    // This save runs whenever the empty-linkbase branch is taken, whether or not
                    // the root was a schema, and writes the document loaded without
                    // whitespace-only text in XDocument's own output format.
                    selectXDoc.Save(fileName);
                }

                // When formula linkbases and locators were found, only this Close runs and the
                // schema on disk is left unchanged.
                Reader.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including a missing or malformed schema or a failed write, shows
                // the same message and logs the stack trace; the shared lists keep whatever was
                // added before the failure.
                MessageBox.Show("Invalid File ...");
                GenerateFormulaLinkbase.errorLog("readSchemaFile()", ex.StackTrace);
            }

        }

        #region private loadXmlDocument
        /// <summary>
        /// Loads a file into an XDocument with whitespace-only text dropped and DTDs processed. No
        /// resolver is set, so external DTD subsets and entities are not fetched, while internal
        /// entities are expanded up to ten million characters in total. Errors such as a missing
        /// file or malformed XML go to the caller.
        /// </summary>
        private static XDocument loadXmlDocument(string path)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.MaxCharactersFromEntities = 10000000;
            settings.XmlResolver = null;
            // The using block closes the file after XDocument.Load has read all of it, so the
            // returned document holds no open handle and the caller may save over the same path.
            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                return XDocument.Load(reader);
            }
        }
        #endregion

        #region private XmlFileList
        /// <summary>
        /// Appends to xmlFileList the xlink:href of every linkbaseRef found three or more levels
        /// below each root element named schema; other roots are ignored. Nothing is cleared here,
        /// so the caller clears the list first. A linkbaseRef without an href throws, the error is
        /// logged, and hrefs added before it stay.
        /// </summary>
        private static void getXmlFileList(IEnumerable<XElement> elements)
        {

            try
            {
                foreach (var getLinkRef in elements)
                {
                    if (getLinkRef.Name.LocalName == "schema")
                    {
                        var schemaChildNodes = getLinkRef.Descendants().Elements();
                        // The hrefs are kept exactly as written, relative and possibly with
                        // forward slashes; ifFormulaLinkBase later turns each into a path under
                        // the schema folder.
                        var getFileName = schemaChildNodes.Elements().Where(element => element.Name.LocalName == "linkbaseRef").Select(element => element.Attribute(Constant.xlinknamespace + "href").Value);
                        foreach (string getFile in getFileName)
                        {
                            xmlFileList.Add(getFile);
                        }

                    }
                }


            }
            catch (Exception ex)
            {
                GenerateFormulaLinkbase.errorLog("getXmlFileList()", ex.StackTrace);
            }

        }
        #endregion

        #region private fillXmlFileName
        /// <summary>
        /// This is used to fill the standard arcrole and role references.
        /// </summary>
        public static void fillArcRoleAndRoleref()
        {
            // Appends seven arcroleRef entries and two roleRef entries to the shared lists without
            // checking for ones already present, so each call adds another full set. The arcroles
            // cover variable sets, variable filters, variable-set filters, preconditions, the
            // consistency-assertion formula and parameter, and element labels.
            try
            {

                ElementStucture.arcRoleList objArcRole = new ElementStucture.arcRoleList();
                objArcRole.arcroleURI = "http://xbrl.org/arcrole/2008/variable-set";
                objArcRole.href = "http://www.xbrl.org/2008/variable.xsd#variable-set";
                objArcRole.type = "simple";
               ElementStucture.formulaLinkbase.listarcRoleList.Add(objArcRole);
                ElementStucture.arcRoleList objVariableRefList = new ElementStucture.arcRoleList();
                objVariableRefList.arcroleURI = "http://xbrl.org/arcrole/2008/variable-filter";
                objVariableRefList.href = "http://www.xbrl.org/2008/variable.xsd#variable-filter";
                objVariableRefList.type = "simple";                
                ElementStucture.formulaLinkbase.listarcRoleList.Add(objVariableRefList);
                ElementStucture.arcRoleList objResource = new ElementStucture.arcRoleList();
                objResource.arcroleURI = "http://xbrl.org/arcrole/2008/variable-set-filter";
                objResource.href = "http://www.xbrl.org/2008/variable.xsd#variable-set-filter";
                objResource.type = "simple";
                ElementStucture.formulaLinkbase.listarcRoleList.Add(objResource);
                ElementStucture.arcRoleList objpreCondition = new ElementStucture.arcRoleList();
                objpreCondition.arcroleURI = "http://xbrl.org/arcrole/2008/variable-set-precondition";
                objpreCondition.href = "http://www.xbrl.org/2008/variable.xsd#variable-set-precondition";
                objpreCondition.type = "simple";               
                ElementStucture.formulaLinkbase.listarcRoleList.Add(objpreCondition);
                ElementStucture.arcRoleList objConsisFormula = new ElementStucture.arcRoleList();
                objConsisFormula.arcroleURI = "http://xbrl.org/arcrole/2008/consistency-assertion-formula";
                objConsisFormula.href = "http://www.xbrl.org/2008/consistency-assertion.xsd#consistency-assertion-formula";
                objConsisFormula.type = "simple";
                ElementStucture.formulaLinkbase.listarcRoleList.Add(objConsisFormula);
                ElementStucture.arcRoleList objConsisParamter = new ElementStucture.arcRoleList();
                objConsisParamter.arcroleURI = "http://xbrl.org/arcrole/2008/consistency-assertion-parameter";
                objConsisParamter.href = "http://www.xbrl.org/2008/consistency-assertion.xsd#consistency-assertion-parameter";
                objConsisParamter.type = "simple";
                ElementStucture.formulaLinkbase.listarcRoleList.Add(objConsisParamter);
                ElementStucture.arcRoleList objGenLabel = new ElementStucture.arcRoleList();
                objGenLabel.arcroleURI = "http://xbrl.org/arcrole/2008/element-label";
                objGenLabel.href = "http://www.xbrl.org/2008/generic-label.xsd#element-label";
                objGenLabel.type = "simple";
                ElementStucture.formulaLinkbase.listarcRoleList.Add(objGenLabel);
                ////RoleRef
                ElementStucture.RoleList objRole = new ElementStucture.RoleList();
                // For roleRef entries the role URI is stored in the arcroleURI field of RoleList,
                // while href points to the role's definition in the generic link or generic label
                // schema.
                objRole.arcroleURI = "http://www.xbrl.org/2008/role/link";
                objRole.href = "http://www.xbrl.org/2008/generic-link.xsd#standard-link-role";
                objRole.type = "simple";
                ElementStucture.formulaLinkbase.roleList.Add(objRole);
                ElementStucture.RoleList objVarRole = new ElementStucture.RoleList();
                objVarRole.arcroleURI = "http://www.xbrl.org/2008/role/label";
                objVarRole.href = "http://www.xbrl.org/2008/generic-label.xsd#standard-label";
                objVarRole.type = "simple";
                ElementStucture.formulaLinkbase.roleList.Add(objVarRole);
            }
            catch (Exception ex)
            {
                // If an Add fails, the entries appended before it remain in the lists and the rest
                // are not added.
                GenerateFormulaLinkbase.errorLog("fillArcRoleAndRoleref()", ex.StackTrace);
            }


        } 
        #endregion

        #region private ifFormulaLinkbase
        /// <summary>
        /// Checks each referenced linkbase and accepts those whose root element carries an
        /// attribute value equal to one of the formula-type namespaces, such as an xmlns
        /// declaration of the formula or an assertion namespace. Accepted files go to
        /// formulaXmlFiles and listFileName once each, keyed by the href as written, and
        /// fillFormulaClass then reads all of them.
        /// </summary>
        private static void ifFormulaLinkBase(List<string> xmlFileList)
        {
            try
            {
                string replaceFileName = "";
                foreach (var getName in xmlFileList)
                {
                    // formulaPath is recomputed from Constant.fullPath for every file; it ends
                    // with the separator, so the converted href is appended to it directly.
                    string formulaPath = Constant.fullPath.Substring(0, Constant.fullPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                    if (getName.Contains("/"))
                    {
                        replaceFileName = getName.Replace("/", "\\");
                    }
                    else
                    {
                        replaceFileName = getName;
                    }
                    // The href is resolved against the schema folder after forward slashes are
                    // turned into backslashes. For example, "f/abc.xml" becomes
                    // "C:\tax\f\abc.xml". A file that cannot be loaded is logged and skipped, and
                    // the scan goes on with the remaining files.
                    XDocument getSchemaURL;
                    try
                    {
                        getSchemaURL = loadXmlDocument(formulaPath + replaceFileName);
                    }
                    catch (Exception loadEx)
                    {
                        GenerateFormulaLinkbase.errorLog("ifFormulaLinkBase ()", loadEx.StackTrace);
                        continue;
                    }
                    // Every attribute on the root is considered, not only namespace declarations,
                    // so any attribute whose value equals one of the four URIs also marks the file
                    // as a formula linkbase.
                    var formulaNamespace = getSchemaURL.Root.Attributes().Select(formula => formula);
                    foreach (var url in formulaNamespace)
                    {
                        // The matching uses the values filled in by FillDictionary, so that method
                        // must have run before a schema is read.
                        if (Constant.FormulaStdNamespace.formulaTypeNamespace.ContainsValue(url.Value))
                        {
                            // A file that declares several formula namespaces matches once per
                            // namespace; this check keeps it to a single entry. Duplicate hrefs in
                            // the schema collapse the same way, but the same file reached through
                            // two differently written hrefs is kept twice.
                            if (!formulaXmlFiles.Contains(getName))
                            {
                                ElementStucture.FormulaFileName listFileDetails = new ElementStucture.FormulaFileName();
                                listFileDetails.fileName = getName;
                                formulaXmlFiles.Add(getName);
                                ElementStucture.formulaLinkbase.listFileName.Add(listFileDetails);
                            }
                        }
                    }
                    //// once we fetch all namespace form xsd then need to fill all clases .....
                }
                // fillFormulaClass runs once after all files are checked, and also runs when none
                // matched, in which case its loop has nothing to read.
                fillFormulaClass();

            }
            catch (Exception ex)
            {
                // An error here ends the scan: files accepted before it stay in the lists, and
                // fillFormulaClass is not called.
                GenerateFormulaLinkbase.errorLog("ifFormulaLinkBase ()", ex.StackTrace);
            }
        } 
        #endregion

        #region FILL CLASS METHODS

        /// <summary>
        /// This is is used to fill all Variable and Filter classes....
        /// </summary>
        private static void fillFormulaClass()
        {
            // fileName holds the current href with backslashes. objFact is declared outside the
            // loops, so the variable found for one variableArc stays available to the filter calls
            // that follow it, to later arcs that match no variable, and to the variable-set
            // filters.
            string fileName = string.Empty;
            ElementStucture.FormulaVariable objFact = null;

            // Any exception ends the whole read: entries already added stay in the shared lists
            // and later files are not read. Required attributes such as xlink from, to, type and
            // arcrole are read through Value, so a missing one raises such an exception.
            try
            {
                foreach (string getFileName in formulaXmlFiles)
                {
                    if (getFileName.Contains("/"))
                    {
                        fileName = getFileName.Replace("/", "\\");
                    }
                    else
                    {
                        fileName = getFileName;
                    }
                    string formulaPath = Constant.fullPath.Substring(0, Constant.fullPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                    // Unlike in ifFormulaLinkBase, a load failure here is not caught per file, so
                    // one unreadable file stops the reading of every file after it.
                    var getDocSchema = loadXmlDocument(formulaPath + fileName);

                    // Only direct children of generic:link elements are examined here; the test
                    // below keeps those in a formula-type namespace, such as va:valueAssertion or
                    // formula:formula, and passes over variables, filters and arcs, which are
                    // reached later through arcs.
                    var linkNamespaces = getDocSchema.Descendants(Constant.genericNamespace + "link").Elements().Select(formulaN => formulaN);
                    foreach (var link in linkNamespaces)
                    {

                        if (Constant.FormulaStdNamespace.formulaTypeNamespace.ContainsValue(link.Name.NamespaceName))
                        {
                            string fName = string.Empty;
                            // fName is the bare file name, for example abc.xml from f\abc.xml.
                            // Every record built from this file stores it, and the duplicate
                            // checks compare it along with a label, so the same label in two files
                            // gives two records.
                            if (fileName.Contains('\\'))
                            {
                                fName = fileName.Remove(0, fileName.LastIndexOf('\\') + 1);
                            }
                            else
                            {
                                fName = fileName;
                            }

                            // A formula or assertion without xlink:label is skipped entirely,
                            // since every arc lookup below matches on this label.
                            if (link.Attribute(Constant.xlinknamespace + "label") != null)
                            {
                                label = link.Attribute(Constant.xlinknamespace + "label").Value;

                                ////this is used to fill from label of genind arc
                                var getArcElmntsGENARC = getDocSchema.Descendants(Constant.genericNamespace + "arc").Where(genArc => (string)genArc.Attribute(Constant.xlinknamespace + "from") == label);
                                ////SIMILARLY FETCH PRECONDITIONS IN LINKBASE
                                foreach (var eachGenArc in getArcElmntsGENARC)
                                {
                                    // The genArc search spans the whole document rather than only
                                    // the current link and takes every generic:arc whose from
                                    // equals this label; each is recorded with its file name and
                                    // no duplicate check.
                                    ElementStucture.genArc objGenArc = new ElementStucture.genArc();
                                    objGenArc.from = eachGenArc.Attribute(Constant.xlinknamespace + "from").Value;
                                    objGenArc.to = eachGenArc.Attribute(Constant.xlinknamespace + "to").Value;
                                    objGenArc.type = eachGenArc.Attribute(Constant.xlinknamespace + "type").Value;
                                    objGenArc.arcrole = eachGenArc.Attribute(Constant.xlinknamespace + "arcrole").Value;
                                    objGenArc.fileName = fName;
                                    if (eachGenArc.Attribute(Constant.xlinknamespace + "title") != null)
                                    {
                                        objGenArc.title = eachGenArc.Attribute(Constant.xlinknamespace + "title").Value;
                                    }

                                    if (eachGenArc.Attribute("order") != null)
                                    {
                                        // order is parsed with the invariant culture, so 1.5 reads
                                        // as 1.5 whatever the machine's locale; text that is not a
                                        // number throws and ends the whole read.
                                        objGenArc.order = Convert.ToDouble(eachGenArc.Attribute("order").Value, System.Globalization.CultureInfo.InvariantCulture);
                                    }

                                    ElementStucture.formulaLinkbase.genarcList.Add(objGenArc);
                                    // Each genArc's to label is then looked up among
                                    // variable:precondition elements of the same document; a
                                    // precondition reached by two arcs is recorded twice, as
                                    // nothing checks for one already stored.
                                    var getprecondition = getDocSchema.Descendants(Constant.variableNS + "precondition").Where(preCondtn => (string)preCondtn.Attribute(Constant.xlinknamespace + "label") == objGenArc.to);
                                    foreach (var eachPrecondition in getprecondition)
                                    {
                                        ElementStucture.precondition objPreCondition = new ElementStucture.precondition();
                                        // xlink:type and xlink:label are required on a
                                        // precondition, while title, test and id are copied only
                                        // when present.
                                        objPreCondition.type = eachPrecondition.Attribute(Constant.xlinknamespace + "type").Value;
                                        objPreCondition.label = eachPrecondition.Attribute(Constant.xlinknamespace + "label").Value;
                                        objPreCondition.filename = fName;
                                        if (eachPrecondition.Attribute(Constant.xlinknamespace + "title") != null)
                                        {
                                            objPreCondition.title = eachPrecondition.Attribute(Constant.xlinknamespace + "title").Value;
                                        }

                                        if (eachPrecondition.Attribute("test") != null)
                                        {
                                            objPreCondition.test = eachPrecondition.Attribute("test").Value;
                                        }

                                        if (eachPrecondition.Attribute("id") != null)
                                        {
                                            objPreCondition.id = eachPrecondition.Attribute("id").Value;
                                        }

                                        ElementStucture.formulaLinkbase.preconditionList.Add(objPreCondition);
                                    }
                                }

                                // Namespace.ToString gives the namespace URI, so each case matches
                                // one formula-type namespace regardless of the element's local
                                // name. All four cases build a Locator the same way except for
                                // formulaType and the attributes specific to each kind.
                                switch (link.Name.Namespace.ToString())
                                {
                                    case "http://xbrl.org/2008/assertion/value":
                                        {                                                                             
                                            ElementStucture.Locator objLocator = new ElementStucture.Locator();
                                            objLocator.label = label;
                                            objLocator.formulaType = "valueAssertion";
                                            objLocator.filename = fName;
                                            objLocator.type = link.Attribute(Constant.xlinknamespace + "type").Value;

                                            // The value assertion's test expression is kept as
                                            // text, unevaluated; absent, the field stays unset.
                                            if (link.Attribute("test") != null)
                                            {
                                                objLocator.test = link.Attribute("test").Value;
                                            }

                                            if (link.Attribute("implicitFiltering") != null)
                                            {
                                                // Only the exact text false gives false; any other
                                                // value, such as true or 0, gives true, and an
                                                // absent attribute leaves the field at its default.
                                                // The same rule is used for every boolean attribute
                                                // read in this class.
                                                objLocator.implicitfiltering = !(link.Attribute("implicitFiltering").Value == "false");
                                            }

                                            if (link.Attribute("id") != null)
                                            {
                                                objLocator.id = link.Attribute("id").Value;
                                            }

                                            if (link.Attribute("aspectModel") != null)
                                            {
                                                objLocator.aspectModel = link.Attribute("aspectModel").Value;
                                            }

                                            if (link.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objLocator.title = link.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            ElementStucture.formulaLinkbase.listLocator.Add(objLocator);
                                            break;
                                        }

                                    case "http://xbrl.org/2008/formula":
                                        {
                                      
                                            ElementStucture.Locator objLocator = new ElementStucture.Locator();
                                            objLocator.label = label;
                                            objLocator.formulaType = "formula";
                                            objLocator.filename = fName;
                                            objLocator.type = link.Attribute(Constant.xlinknamespace + "type").Value;
                                            // A formula keeps its value attribute as text rather
                                            // than a test, which is the main difference from the
                                            // assertion cases.
                                            if (link.Attribute("value") != null)
                                            {
                                                objLocator.value = link.Attribute("value").Value;
                                            }

                                            if (link.Attribute("implicitFiltering") != null)
                                            {
                                                objLocator.implicitfiltering = !(link.Attribute("implicitFiltering").Value == "false");
                                            }

                                            if (link.Attribute("id") != null)
                                            {
                                                objLocator.id = link.Attribute("id").Value;
                                            }

                                            if (link.Attribute("aspectModel") != null)
                                            {
                                                objLocator.aspectModel = link.Attribute("aspectModel").Value;
                                            }

                                            if (link.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objLocator.title = link.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            ElementStucture.formulaLinkbase.listLocator.Add(objLocator);


                                            break;
                                        }

                                    case "http://xbrl.org/2008/assertion/consistency":
                                        {                                       
                                            ////Consistency Assertion
                                            ElementStucture.Locator objLocator = new ElementStucture.Locator();
                                            objLocator.label = label;
                                            objLocator.formulaType = "consistencyAssertion";
                                            objLocator.filename = fName;
                                            objLocator.type = link.Attribute(Constant.xlinknamespace + "type").Value;
                                            // When both radii are present, CASelect ends up
                                            // holding the absolute one because it is assigned
                                            // second; with only one present, CASelect holds that
                                            // one, and with neither it stays unset.
                                            if (link.Attribute("proportionalAcceptanceRadius") != null)
                                            {
                                                objLocator.proportionalAcceptanceRadius = link.Attribute("proportionalAcceptanceRadius").Value;                                            
                                                objLocator.CASelect = objLocator.proportionalAcceptanceRadius;
                                            }

                                            if (link.Attribute("absoluteAcceptanceRadius") != null)
                                            {
                                                objLocator.absoluteAcceptanceRadius = link.Attribute("absoluteAcceptanceRadius").Value;                                            
                                                objLocator.CASelect = objLocator.absoluteAcceptanceRadius;
                                            }

                                            if (link.Attribute("implicitFiltering") != null)
                                            {
                                                objLocator.implicitfiltering = !(link.Attribute("implicitFiltering").Value == "false");
                                            }

                                            if (link.Attribute("id") != null)
                                            {
                                                objLocator.id = link.Attribute("id").Value;
                                            }

                                            if (link.Attribute("aspectModel") != null)
                                            {
                                                objLocator.aspectModel = link.Attribute("aspectModel").Value;
                                            }

                                            if (link.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objLocator.title = link.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            ElementStucture.formulaLinkbase.listLocator.Add(objLocator);
                                            break;
                                        }


                                    case "http://xbrl.org/2008/assertion/existence":
                                        {
                                                                       
                                            ElementStucture.Locator objLocator = new ElementStucture.Locator();
                                            // xlink:type is read first in this case, so a missing
                                            // type throws before the locator is added.
                                            objLocator.type = link.Attribute(Constant.xlinknamespace + "type").Value;
                                            objLocator.formulaType = "existenceAssertion";
                                            objLocator.filename = fName;
                                            objLocator.label = label;
                                            if (link.Attribute("test") != null)
                                            {
                                                objLocator.test = link.Attribute("test").Value;
                                            }

                                            if (link.Attribute("implicitFiltering") != null)
                                            {
                                                objLocator.implicitfiltering = !(link.Attribute("implicitFiltering").Value == "false");
                                            }

                                            if (link.Attribute("id") != null)
                                            {
                                                objLocator.id = link.Attribute("id").Value;
                                            }

                                            if (link.Attribute("aspectModel") != null)
                                            {
                                                objLocator.aspectModel = link.Attribute("aspectModel").Value;
                                            }

                                            if (link.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objLocator.title = link.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            ElementStucture.formulaLinkbase.listLocator.Add(objLocator);
                                            break;
                                        }
                                }

                                // Every variable:variableArc in the document whose from equals the
                                // current label is processed in document order, and each one is
                                // recorded in listArc without a duplicate check.
                                var getValAssertVarList = getDocSchema.Descendants(_variable + "variableArc").Where(varArc => (string)varArc.Attribute(Constant.xlinknamespace + "from") == label);
                                if (getValAssertVarList != null)
                                {
                                    foreach (var getValVarList in getValAssertVarList)
                                    {
                                        ////VariableArc
                                        ElementStucture.Arc objArc = new ElementStucture.Arc();
                                        objArc.arcrole = getValVarList.Attribute(Constant.xlinknamespace + "arcrole").Value;
                                        objArc.type = getValVarList.Attribute(Constant.xlinknamespace + "type").Value;
                                        objArc.from = getValVarList.Attribute(Constant.xlinknamespace + "from").Value;
                                        objArc.to = getValVarList.Attribute(Constant.xlinknamespace + "to").Value;
                                        objArc.fileName = fName;
                                        if (getValVarList.Attribute(Constant.xlinknamespace + "title") != null)
                                        {
                                            objArc.title = getValVarList.Attribute(Constant.xlinknamespace + "title").Value;
                                        }

                                        if (getValVarList.Attribute("name") != null)
                                        {
                                            objArc.name = getValVarList.Attribute("name").Value;
                                        }

                                        if (getValVarList.Attribute("order") != null)
                                        {
                                            objArc.order = Convert.ToDouble(getValVarList.Attribute("order").Value, System.Globalization.CultureInfo.InvariantCulture);
                                        }

                                        // toValueOfVariableArc drives the following lookups: the
                                        // variable element carrying that label, and the
                                        // variableFilterArcs that start from it.
                                        toValueOfVariableArc = getValVarList.Attribute(Constant.xlinknamespace + "to").Value;

                                        ////Value types
                                        ElementStucture.formulaLinkbase.listArc.Add(objArc);

                                        // Both queries are lazy and run again on each ToList and
                                        // inside getFactVariableList. A fact variable takes
                                        // precedence: the general variable query is used only when
                                        // no fact variable has the label.
                                        var factVariableList = getDocSchema.Descendants(_variable + "factVariable").Where(factVar => (string)factVar.Attribute(Constant.xlinknamespace + "label") == toValueOfVariableArc);
                                        var getGeneralVariableList = getDocSchema.Descendants(_variable + "generalVariable").Where(factVar => (string)factVar.Attribute(Constant.xlinknamespace + "label") == toValueOfVariableArc);
                                        IEnumerable<XElement> toBeProcessedVariableType = null;
                                        if (factVariableList.ToList().Count != 0)
                                        {
                                            toBeProcessedVariableType = factVariableList;
                                            objFact = getFactVariableList(toBeProcessedVariableType, fName);
                                        }
                                        else if (getGeneralVariableList.ToList().Count != 0)
                                        {
                                            toBeProcessedVariableType = getGeneralVariableList;
                                            objFact = getFactVariableList(toBeProcessedVariableType, fName);
                                        }

                                        // A parameter with the label is checked after the
                                        // variables and, when present, replaces objFact. If
                                        // nothing carries the label, objFact keeps the variable
                                        // from the previous arc, or null if there was none.
                                        var getParameterList = getDocSchema.Descendants(_variable + "parameter").Where(factVar => (string)factVar.Attribute(Constant.xlinknamespace + "label") == toValueOfVariableArc);
                                        if (getParameterList.ToList().Count > 0)
                                        {
                                            toBeProcessedVariableType = getParameterList;
                                            objFact = getFactVariableList(toBeProcessedVariableType, fName);
                                        }

                                        //// VariableFilter Arc
                                        var getVarFilArcList = getDocSchema.Descendants(_variable + "variableFilterArc").Where(varFltArc => (string)varFltArc.Attribute(Constant.xlinknamespace + "from") == toValueOfVariableArc);
                                        // Filter arcs are those whose from is the variable's
                                        // label; for example, a variable v_a with arcs to filters
                                        // f_1 and f_2 leads to two calls to fillAllFilterClases,
                                        // one per arc.
                                        foreach (var eachVariableFilterArc in getVarFilArcList)
                                        {
                                            ElementStucture.VariableFilterArc objFilterArc = new ElementStucture.VariableFilterArc();
                                            objFilterArc.arcrole = eachVariableFilterArc.Attribute(Constant.xlinknamespace + "arcrole").Value;
                                            objFilterArc.from = eachVariableFilterArc.Attribute(Constant.xlinknamespace + "from").Value;
                                            objFilterArc.to = eachVariableFilterArc.Attribute(Constant.xlinknamespace + "to").Value;
                                            objFilterArc.type = eachVariableFilterArc.Attribute(Constant.xlinknamespace + "type").Value;
                                            if (eachVariableFilterArc.Attribute("complement") != null)
                                            {
                                                // complement and cover follow the same rule as
                                                // implicitFiltering: only the text false gives
                                                // false.
                                                objFilterArc.complement = !(eachVariableFilterArc.Attribute("complement").Value == "false");
                                            }

                                            if (eachVariableFilterArc.Attribute("order") != null)
                                            {
                                                objFilterArc.order = Convert.ToDouble(eachVariableFilterArc.Attribute("order").Value, System.Globalization.CultureInfo.InvariantCulture);
                                            }

                                            if (eachVariableFilterArc.Attribute("priority") != null)
                                            {
                                                // priority is kept as text, unlike order, which is
                                                // parsed as a number.
                                                objFilterArc.priority = eachVariableFilterArc.Attribute("priority").Value;
                                            }

                                            if (eachVariableFilterArc.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objFilterArc.title = eachVariableFilterArc.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            if (eachVariableFilterArc.Attribute("cover") != null)
                                            {
                                                objFilterArc.cover = !(eachVariableFilterArc.Attribute("cover").Value == "false");
                                            }

                                            objFilterArc.fileName = fName;
                                            // A filter arc is recorded, and its filters read, only
                                            // once per from, to and file; a second variableArc to
                                            // the same variable in the same file therefore adds no
                                            // filters. The empty-list branch and the duplicate
                                            // check lead to the same outcome.
                                            if (ElementStucture.formulaLinkbase.listVariableFilterArc.Count == 0)
                                            {
                                                ElementStucture.formulaLinkbase.listVariableFilterArc.Add(objFilterArc);
                                                // The filter elements are the children of any
                                                // generic:link whose xlink:label equals the arc's to
                                                // label. The variable name passed on is
                                                // _factVariableLabel from the last
                                                // getFactVariableList call, and the kind is filter.
                                                var getFilterList = getDocSchema.Descendants(Constant.genericNamespace + "link").Elements().Where(getFilterNode => (string)getFilterNode.Attribute(Constant.xlinknamespace + "label") == objFilterArc.to);
                                                fillAllFilterClases(getFilterList, varCounter, _factVariableLabel, objFact, "filter", fName);
                                                varCounter++;
                                            }
                                            else
                                            {
                                                var variableFilterArc = ElementStucture.formulaLinkbase.listVariableFilterArc.Cast<ElementStucture.VariableFilterArc>().Where(varFArc => varFArc.from == objFilterArc.from && varFArc.to == objFilterArc.to && varFArc.fileName == fName);
                                                if (variableFilterArc.ToList().Count == 0)
                                                {
                                                    ElementStucture.formulaLinkbase.listVariableFilterArc.Add(objFilterArc);
                                                    var getFilterList = getDocSchema.Descendants(Constant.genericNamespace + "link").Elements().Where(getFilterNode => (string)getFilterNode.Attribute(Constant.xlinknamespace + "label") == objFilterArc.to);
                                                    fillAllFilterClases(getFilterList, varCounter, _factVariableLabel, objFact, "filter", fName);
                                                    varCounter++;
                                                }
                                            }
                                        }
                                    }

                                    // Variable-set filter arcs start from the formula or assertion
                                    // itself. Each is recorded without a duplicate check and its
                                    // filters are read with the formula's label as variable name
                                    // and kind setfilter, using the objFact left by the last
                                    // variableArc, or null if the set has none.
                                    var getVarSetList = getDocSchema.Descendants(_variable + "variableSetFilterArc").Where(varArc => (string)varArc.Attribute(Constant.xlinknamespace + "from") == label);
                                    if (getVarSetList != null)
                                    {
                                        foreach (var variableSetFilter in getVarSetList)
                                        {
                                            ElementStucture.VariableSetFilterArc objVariableSetFilter = new ElementStucture.VariableSetFilterArc();
                                            objVariableSetFilter.arcrole = variableSetFilter.Attribute(Constant.xlinknamespace + "arcrole").Value;
                                            objVariableSetFilter.from = variableSetFilter.Attribute(Constant.xlinknamespace + "from").Value;
                                            objVariableSetFilter.to = variableSetFilter.Attribute(Constant.xlinknamespace + "to").Value;
                                            objVariableSetFilter.type = variableSetFilter.Attribute(Constant.xlinknamespace + "type").Value;
                                            objVariableSetFilter.fileName = fName;
                                            if (variableSetFilter.Attribute("order") != null)
                                            {
                                                objVariableSetFilter.order = Convert.ToDouble(variableSetFilter.Attribute("order").Value, System.Globalization.CultureInfo.InvariantCulture);
                                            }

                                            if (variableSetFilter.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objVariableSetFilter.title = variableSetFilter.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            if (variableSetFilter.Attribute("complement") != null)
                                            {
                                                objVariableSetFilter.complement = !(variableSetFilter.Attribute("complement").Value == "false");
                                            }

                                            if (variableSetFilter.Attribute("cover") != null)
                                            {
                                                objVariableSetFilter.cover = !(variableSetFilter.Attribute("cover").Value == "false");
                                            }

                                            var getFilterList = getDocSchema.Descendants(Constant.genericNamespace + "link").Elements().Where(getFilterNode => (string)getFilterNode.Attribute(Constant.xlinknamespace + "label") == variableSetFilter.Attribute(Constant.xlinknamespace + "to").Value);

                                            // The arc is added before its filters are read, so it
                                            // stays recorded even if reading them fails inside
                                            // fillAllFilterClases.
                                            ElementStucture.formulaLinkbase.varSetFilterArcList.Add(objVariableSetFilter);
                                            fillAllFilterClases(getFilterList, varCounter, objVariableSetFilter.from, objFact, "setfilter", fName);
                                            varCounter++;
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
                // The error is logged and not rethrown, so readSchemaFile goes on to its
                // empty-linkbase test with whatever was added so far.
                GenerateFormulaLinkbase.errorLog("fillformulaclass()", ex.StackTrace);
            }
        }
        #endregion

        #region private getFactVariableList
        /// <summary>
        /// this is used to fill all Factvariable classes .....
        /// </summary>
        /// <param name="variable">reads xml</param>
        /// <param name="fileName">name of the formula linkbase file</param>
        /// <returns>return Factvariale object</returns>
        private static ElementStucture.FormulaVariable getFactVariableList(IEnumerable<XElement> variable, string fileName)
        {
            // Builds a FormulaVariable for each element given, stores it in listFactVariable
            // unless one with the same label and file is already there, and returns the last one
            // built, or null for an empty sequence. It also leaves _factVariableLabel and
            // _variableType set to that last element's values, which fillFormulaClass relies on
            // when reading filters.
            ElementStucture.FormulaVariable objFact = null;
            try
            {
                foreach (var getFactVariable in variable)
                {
                    // A new object is made for every element; all are offered to the list, but
                    // only the last is returned.
                    objFact = new ElementStucture.FormulaVariable();
                    // xlink:label and xlink:type are required; a missing one throws before
                    // anything is stored.
                    objFact.label = getFactVariable.Attribute(Constant.xlinknamespace + "label").Value;
                    objFact.type = getFactVariable.Attribute(Constant.xlinknamespace + "type").Value;

                    if (getFactVariable.Attribute("fallbackValue") != null)
                    {
                        objFact.fallbackValue = getFactVariable.Attribute("fallbackValue").Value;
                    }

                    if (getFactVariable.Attribute("bindAsSequence") != null)
                    {
                        // bindAsSequence becomes false only for the exact text false; any other
                        // value gives true.
                        objFact.bindasSequence = getFactVariable.Attribute("bindAsSequence").Value == "false" ? false : true;
                    }

                    if (getFactVariable.Attribute(Constant.xlinknamespace + "title") != null)
                    {
                        objFact.title = getFactVariable.Attribute(Constant.xlinknamespace + "title").Value;
                    }

                    if (getFactVariable.Attribute("select") != null)
                    {
                        objFact.select = getFactVariable.Attribute("select").Value;
                    }

                    if (getFactVariable.Attribute("required") != null)
                    {
                        // required is normalized to the strings false or true: the text false
                        // stays false and any other text becomes true; if absent, the field is not
                        // set.
                        objFact.required = getFactVariable.Attribute("required").Value == "false" ? "false" : "true";
                    }

                    if (getFactVariable.Attribute("as") != null)
                    {
                        objFact.@as = getFactVariable.Attribute("as").Value;
                    }

                    // Value is the concatenated text of the element and all its descendants; an
                    // element with no text leaves text unset.
                    if (getFactVariable.Value != string.Empty)
                    {
                        objFact.text = getFactVariable.Value;
                    }

                    if (getFactVariable.Attribute("name") != null)
                    {
                        objFact.name = getFactVariable.Attribute("name").Value;
                    }

                    if (getFactVariable.Attribute("id") != null)
                    {
                        objFact.id = getFactVariable.Attribute("id").Value;
                    }

                    _factVariableLabel = objFact.label;
                    _variableType = getFactVariable.Name.LocalName;
                    objFact.fileName = fileName;
                    // variableType is the element's local name, here factVariable, generalVariable
                    // or parameter, and each filter built for this variable copies it.
                    objFact.variableType = getFactVariable.Name.LocalName;
                    // For a general variable the select expression is assigned again and kept in
                    // _variableExpression; the concept filter code later copies select into
                    // variableExpression for general variables.
                    if (_variableType == "generalVariable")
                    {
                        if (getFactVariable.Attribute("select") != null)
                        {
                            objFact.select = getFactVariable.Attribute("select").Value;
                            _variableExpression = objFact.select;
                        }
                    }
                    // Duplicates are judged by label and file, so a variable reached through
                    // several arcs is stored once, though a new object is still built and returned
                    // each time, and that returned object is the one filters are linked to.
                    if (ElementStucture.formulaLinkbase.listFactVariable.Count == 0)
                    {
                        ElementStucture.formulaLinkbase.listFactVariable.Add(objFact);
                    }
                    else
                    {
                        var varFactL = ElementStucture.formulaLinkbase.listFactVariable.Cast<ElementStucture.FormulaVariable>().Where(varFArc => varFArc.label == objFact.label && varFArc.fileName == fileName);
                        if (varFactL.ToList().Count == 0)
                        {
                            if (!ElementStucture.formulaLinkbase.listFactVariable.Contains(objFact))
                            {
                                ElementStucture.formulaLinkbase.listFactVariable.Add(objFact);
                            }
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // On error the stack trace is logged and objFact is returned as it stands; if the
                // failure came while reading a required attribute, that is the object being built,
                // which was not stored.
                GenerateFormulaLinkbase.errorLog("getFactVariableList()", ex.StackTrace);
            }
            return objFact;
        } 
        #endregion

        #region private fillAllFilterClasses
        /// <summary>
        /// Reads each filter element given, matches its namespace to a prefix in stdNamespace and,
        /// for the concept, dimension, tuple, period, unit, entity, value and boolean prefixes,
        /// builds the matching filter object with the variable name, the variable's type taken from
        /// objFact, the kind filter or setfilter, and the file name. For these kinds objFact must
        /// not be null, or the first such filter throws and the rest are skipped.
        /// </summary>
        private static void fillAllFilterClases(IEnumerable<XElement> _getFilterList, int varCounter, string conceptLabel, ElementStucture.FormulaVariable objFact, string filterType, string fileName)
        {          
            try
            {
                foreach (var getFilterNodes in _getFilterList)
                {
                    bool namespaceAvailable = false;
                    // The dictionary is scanned by index with ElementAt, which enumerates from the
                    // start for each index. Its namespace values are all different, so at most one
                    // entry can match an element.
                    for (int index = 0; index < (Constant.FormulaStdNamespace.stdNamespace.Count); index++)
                    {
                        if (!namespaceAvailable)
                        {
                            KeyValuePair<string, string> getNamespace = Constant.FormulaStdNamespace.stdNamespace.ElementAt(index);
                            string key = getNamespace.Key;
                            string value = getNamespace.Value;
                            if (value == getFilterNodes.Name.Namespace.NamespaceName)
                            {
                                // The element's text is recorded for every matched namespace
                                // before the switch, so kinds with no case below still add to
                                // conceptNames.
                                conceptNames.Add(getFilterNodes.Value);

                                switch (key)
                                {
                                    #region Concept Filter

                                    case "cf":
                                        {                                                      
                                            ElementStucture.conceptFilter objCFilter = new ElementStucture.conceptFilter();
                                            objCFilter.label = getFilterNodes.Attribute(Constant.xlinknamespace + "label").Value;
                                            objCFilter.typeofFilter = key;
                                            objCFilter.variableName = conceptLabel;
                                            objCFilter.variableType = objFact.variableType;
                                            // qname is the element's whole text: for a conceptName
                                            // filter with one qname child holding ns:Cash it is
                                            // ns:Cash, and with several qname children their texts
                                            // are joined with nothing between them.
                                            objCFilter.qname = getFilterNodes.Value;
                                            objCFilter.fileName = fileName;
                                            // conceptVariable joins the variable name and the
                                            // qname with a dollar sign: variable v_a and qname
                                            // ns:Cash give v_a$ns:Cash.
                                            objCFilter.conceptVariable = objCFilter.variableName + "$" + objCFilter.qname;
                                            objCFilter.conceptFilterType = getFilterNodes.Name.LocalName;
                                          
                                            if (getFilterNodes.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objCFilter.title = getFilterNodes.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            if (getFilterNodes.Attribute("id") != null)
                                            {
                                                objCFilter.id = getFilterNodes.Attribute("id").Value;
                                            }

                                            // For conceptPeriodType and conceptBalance the
                                            // periodType or balance attribute is read before its
                                            // value is tested, so that attribute must be present;
                                            // a missing one throws and ends this call.
                                            if (objCFilter.conceptFilterType == "conceptPeriodType")
                                            {
                                                if (getFilterNodes.Attribute("periodType").Value != null)
                                                {
                                                    objCFilter.period = getFilterNodes.Attribute("periodType").Value;
                                                }
                                            }
                                            else if (objCFilter.conceptFilterType == "conceptBalance")
                                            {
                                                if (getFilterNodes.Attribute("balance").Value != null)
                                                {
                                                    objCFilter.balance = getFilterNodes.Attribute("balance").Value;
                                                }
                                            }

                                            objCFilter.variableorFormula = filterType;
                                            objCFilter.type = getFilterNodes.Attribute(Constant.xlinknamespace + "type").Value;
                                            ////VARIABLE NAME is added... for general Variable ..
                                            if (objCFilter.variableType == "generalVariable")
                                            {
                                                objCFilter.variableExpression = objFact.select;
                                            }

                                            // conceptFilterList keeps one entry per label and
                                            // file, while filterList below receives every filter
                                            // read, so a filter reached from two arcs appears
                                            // twice in filterList but once here. The other kinds
                                            // below follow the same pattern unless noted.
                                            if (ElementStucture.formulaLinkbase.conceptFilterList.Count == 0)
                                            {
                                                ElementStucture.formulaLinkbase.conceptFilterList.Add(objCFilter);
                                            }
                                            else
                                            {
                                                var conceptYFilterList = ElementStucture.formulaLinkbase.conceptFilterList.Cast<ElementStucture.conceptFilter>().Where(clist => clist.label == objCFilter.label && clist.fileName == objCFilter.fileName);
                                                if (conceptYFilterList.ToList().Count == 0)
                                                {
                                                    ElementStucture.formulaLinkbase.conceptFilterList.Add(objCFilter);
                                                }
                                            }
                                            ElementStucture.formulaLinkbase.filterList.Add(objCFilter);
                                            // Setting namespaceAvailable ends the dictionary scan
                                            // once this element has been handled.
                                            namespaceAvailable = true;
                                            break;
                                        }
                                    #endregion

                                    #region Dimension Filter
                                    case "df":
                                        {
                                            
                                            ElementStucture.dimensionFilter objDimension = new ElementStucture.dimensionFilter();
                                            objDimension.label = getFilterNodes.Attribute(Constant.xlinknamespace + "label").Value;
                                            objDimension.variableName = conceptLabel;
                                            objDimension.variableType = objFact.variableType;
                                            objDimension.type = getFilterNodes.Attribute(Constant.xlinknamespace + "type").Value;
                                            objDimension.typeofFilter = key;
                                            objDimension.variableorFormula = filterType;
                                            if (getFilterNodes.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objDimension.title = getFilterNodes.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            if (getFilterNodes.Attribute("id") != null)
                                            {
                                                objDimension.id = getFilterNodes.Attribute("id").Value;
                                            }

                                            // For a typed dimension the qname comes from the
                                            // children of the dimension element, each overwriting
                                            // the last, so the last child wins. Every child node
                                            // is cast to XElement, which holds because
                                            // whitespace-only text was dropped at load; a child
                                            // that is not an element makes the cast throw.
                                            if (getFilterNodes.Name.LocalName == "typedDimension")
                                            {
                                                var getFilterNode = getFilterNodes.Nodes();
                                                objDimension.typeofdimFilter = "typedDimension";
                                                foreach (XNode _varGetFilter in getFilterNode)
                                                {
                                                    XElement istVarGetFilter = (XElement)_varGetFilter;
                                                    if (istVarGetFilter.Name.LocalName == "dimension")
                                                    {
                                                        var istGetFilter = istVarGetFilter.Nodes();
                                                        foreach (XNode _varistGetFilter in istGetFilter)
                                                        {
                                                            XElement getListOfDimFilter = (XElement)_varistGetFilter;
                                                            objDimension.qname = getListOfDimFilter.Value;
                                                        }
                                                    }                                                
                                                }
                                            }
                                            else if (getFilterNodes.Name.LocalName == "explicitDimension")
                                            {
                                                // An explicit dimension reads the dimension qname
                                                // the same way and, from the member element, the
                                                // variable, linkrole, arcrole and axis children;
                                                // other member children do not match any case and
                                                // are passed over.
                                                objDimension.typeofdimFilter = "explicitDimension";
                                                var getFilterNode = getFilterNodes.Nodes();
                                                foreach (XNode _varGetFilter in getFilterNode)
                                                {
                                                    XElement istVarGetFilter = (XElement)_varGetFilter;
                                                    if (istVarGetFilter.Name.LocalName == "dimension")
                                                    {
                                                        var istGetFilter = istVarGetFilter.Nodes();
                                                        foreach (XNode _varistGetFilter in istGetFilter)
                                                        {
                                                            XElement getListOfDimFilter = (XElement)_varistGetFilter;
                                                            objDimension.qname = getListOfDimFilter.Value;
                                                        }
                                                    }
                                                    if (istVarGetFilter.Name.LocalName == "member")
                                                    {
                                                        var istGetFilter = istVarGetFilter.Nodes();
                                                        // Using XElement as the loop type casts each node,
                                                        // so the member element must hold elements only.
                                                        foreach (XElement getListOfDimFilter in istGetFilter)
                                                        {
                                                            switch (getListOfDimFilter.Name.LocalName)
                                                            {
                                                                case "variable":
                                                                    {
                                                                        objDimension.memberVariable = getListOfDimFilter.Value;
                                                                        break;
                                                                    }

                                                                case "linkrole":
                                                                    {
                                                                        objDimension.memberLinkrole = getListOfDimFilter.Value;
                                                                        break;
                                                                    }

                                                                case "arcrole":
                                                                    {
                                                                        objDimension.arcRole = getListOfDimFilter.Value;
                                                                        break;
                                                                    }

                                                                case "axis":
                                                                    {
                                                                        objDimension.memberAxis = getListOfDimFilter.Value;
                                                                        break;
                                                                    }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            ////DIMENSION NAME
                                            objDimension.fileName = fileName;
                                            objDimension.typeofFilter = key;
                                            // Dimension filters are deduplicated by label and file
                                            // like concept filters, and always added to
                                            // filterList.
                                            if (ElementStucture.formulaLinkbase.dimensionFilterList.Count == 0)
                                            {
                                                ElementStucture.formulaLinkbase.dimensionFilterList.Add(objDimension);
                                            }
                                            else
                                            {
                                                var dimNFilterList = ElementStucture.formulaLinkbase.dimensionFilterList.Cast<ElementStucture.dimensionFilter>().Where(clist => clist.label == objDimension.label && clist.fileName == objDimension.fileName);
                                                if (dimNFilterList.ToList().Count == 0)
                                                {
                                                    ElementStucture.formulaLinkbase.dimensionFilterList.Add(objDimension);
                                                }
                                            }

                                            ElementStucture.formulaLinkbase.filterList.Add(objDimension);
                                            namespaceAvailable = true;
                                            break;
                                        }
                                    #endregion

                                    #region Tuple Filter
                                    // For a tuple filter, typeoftuple is the element name, such as
                                    // parent, ancestorFilter, siblingFilter or locationFilter.
                                    case "tf":
                                        {
                                          
                                            ElementStucture.tupleFilter objtupleFilter = new ElementStucture.tupleFilter();
                                            var getFilterNode = getFilterNodes.Nodes();
                                            objtupleFilter.variableName = conceptLabel;
                                            objtupleFilter.label = getFilterNodes.Attribute(Constant.xlinknamespace + "label").Value;
                                            objtupleFilter.type = getFilterNodes.Attribute(Constant.xlinknamespace + "type").Value;
                                            objtupleFilter.typeoftuple = getFilterNodes.Name.LocalName;
                                            objtupleFilter.variableType = objFact.variableType;
                                            objtupleFilter.typeofFilter = key;
                                            objtupleFilter.variableorFormula = filterType;
                                            objtupleFilter.fileName = fileName;
                                            if (getFilterNodes.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objtupleFilter.title = getFilterNodes.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            if (getFilterNodes.Attribute("id") != null)
                                            {
                                                objtupleFilter.id = getFilterNodes.Attribute("id").Value;
                                            }

                                            // locationFilter and siblingFilter records are added
                                            // to tupleFilterList right away with no duplicate
                                            // check; the check further down then finds this same
                                            // record and does not add it again. Other tuple kinds
                                            // pass through that check only.
                                            if (getFilterNodes.Name.LocalName == "locationFilter")
                                            {
                                                if (getFilterNodes.Attribute("location") != null)
                                                {
                                                    objtupleFilter.location = getFilterNodes.Attribute("location").Value;
                                                }

                                                if (getFilterNodes.Attribute("variable") != null)
                                                {
                                                    objtupleFilter.variable = getFilterNodes.Attribute("variable").Value;
                                                }

                                                ElementStucture.formulaLinkbase.tupleFilterList.Add(objtupleFilter);
                                            }
                                            else if (getFilterNodes.Name.LocalName == "siblingFilter")
                                            {
                                                if (getFilterNodes.Attribute("variable") != null)
                                                {
                                                    objtupleFilter.variable = getFilterNodes.Attribute("variable").Value;
                                                }

                                                ElementStucture.formulaLinkbase.tupleFilterList.Add(objtupleFilter);
                                            }
                                            // The children are scanned for a qname: a child named
                                            // parent supplies it from its own children, and for an
                                            // ancestorFilter every child does; when several are
                                            // present, the last one read wins.
                                            foreach (XNode _varGetFilterNode in getFilterNode)
                                            {
                                                XElement getFilterN = (XElement)_varGetFilterNode;
                                                if (getFilterN.Name.LocalName == "parent")
                                                {
                                                    var getListOfFilterNode = getFilterN.Nodes();
                                                    foreach (XNode _varGetListOfFilterNode in getListOfFilterNode)
                                                    {
                                                        XElement getListOfFilterNode1 = (XElement)_varGetListOfFilterNode;
                                                        objtupleFilter.qname = getListOfFilterNode1.Value;
                                                    }
                                                }
                                                else if (getFilterNodes.Name.LocalName == "ancestorFilter")
                                                {
                                                    var getListOfFilterNode = getFilterN.Nodes();
                                                    foreach (XNode _varGetListOfFilterNode in getListOfFilterNode)
                                                    {
                                                        XElement getListOfFilterNode1 = (XElement)_varGetListOfFilterNode;
                                                        objtupleFilter.qname = getListOfFilterNode1.Value;
                                                    }
                                                }
                                            }
                                            ////TUPLE NAME
                                            objtupleFilter.typeofFilter = key;
                                            if (ElementStucture.formulaLinkbase.tupleFilterList.Count == 0)
                                            {
                                                ElementStucture.formulaLinkbase.tupleFilterList.Add(objtupleFilter);
                                            }
                                            else
                                            {
                                                var tupleNFilterList = ElementStucture.formulaLinkbase.tupleFilterList.Cast<ElementStucture.tupleFilter>().Where(clist => clist.label == objtupleFilter.label && clist.fileName == objtupleFilter.fileName);
                                                if (tupleNFilterList.ToList().Count == 0)
                                                {
                                                    ElementStucture.formulaLinkbase.tupleFilterList.Add(objtupleFilter);
                                                }
                                            }
                                            ElementStucture.formulaLinkbase.filterList.Add(objtupleFilter);
                                            namespaceAvailable = true;
                                            break;
                                        }
                                    #endregion

                                    #region Period Filter
                                    case "pf":
                                        {
                                            ElementStucture.periodFilter objPeriodFilter = new ElementStucture.periodFilter();
                                            // periodType is the element's local name, which the
                                            // switch below uses to choose the attributes to read;
                                            // period kinds not listed there keep only test, title
                                            // and id.
                                            objPeriodFilter.periodType = getFilterNodes.Name.LocalName;
                                            objPeriodFilter.label = getFilterNodes.Attribute(Constant.xlinknamespace + "label").Value;
                                            objPeriodFilter.type = getFilterNodes.Attribute(Constant.xlinknamespace + "type").Value;
                                            objPeriodFilter.variableName = conceptLabel;
                                            objPeriodFilter.variableType = objFact.variableType;
                                            objPeriodFilter.typeofFilter = key;
                                            objPeriodFilter.variableorFormula = filterType;
                                            objPeriodFilter.fileName = fileName;
                                            if (getFilterNodes.Attribute("test") != null)
                                            {
                                                objPeriodFilter.test = getFilterNodes.Attribute("test").Value;
                                            }

                                            if (getFilterNodes.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objPeriodFilter.title = getFilterNodes.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            if (getFilterNodes.Attribute("id") != null)
                                            {
                                                objPeriodFilter.id = getFilterNodes.Attribute("id").Value;
                                            }

                                            switch (objPeriodFilter.periodType)
                                            {
                                                case "periodStart":
                                                    {
                                                        if (getFilterNodes.Attribute("date") != null)
                                                        {
                                                            objPeriodFilter.date = getFilterNodes.Attribute("date").Value;
                                                        }

                                                        break;
                                                    }

                                                case "periodEnd":
                                                    {
                                                        if (getFilterNodes.Attribute("date") != null)
                                                        {
                                                            objPeriodFilter.date = getFilterNodes.Attribute("date").Value;
                                                        }

                                                        break;
                                                    }

                                                case "forever":
                                                    {
                                                        // For forever the element's text is stored, which is
                                                        // typically empty for that element.
                                                        objPeriodFilter.foreverValue = getFilterNodes.Value;
                                                        break;
                                                    }

                                                case "periodInstant":
                                                    {
                                                        if (getFilterNodes.Attribute("date") != null)
                                                        {
                                                            objPeriodFilter.date = getFilterNodes.Attribute("date").Value;
                                                        }

                                                        break;
                                                    }

                                                case "instantDuration":
                                                    {
                                                        if (getFilterNodes.Attribute("boundary") != null)
                                                        {
                                                            objPeriodFilter.boundary = getFilterNodes.Attribute("boundary").Value;
                                                        }

                                                        if (getFilterNodes.Attribute("variable") != null)
                                                        {
                                                            objPeriodFilter.variable = getFilterNodes.Attribute("variable").Value;
                                                        }

                                                        // XElement.Value is never null, so this test always
                                                        // passes and IDTextValue always receives the
                                                        // element's text.
                                                        if (getFilterNodes.Value != null)
                                                        {
                                                            objPeriodFilter.IDTextValue = getFilterNodes.Value;
                                                        }

                                                        break;
                                                    }
                                            }
                                            ////period filter name
                                            objPeriodFilter.typeofFilter = key;
                                            if (ElementStucture.formulaLinkbase.periodFilterList.Count == 0)
                                            {
                                                ElementStucture.formulaLinkbase.periodFilterList.Add(objPeriodFilter);
                                            }
                                            else
                                            {

                                                var periodNFilterList = ElementStucture.formulaLinkbase.periodFilterList.Cast<ElementStucture.periodFilter>().Where(clist => clist.label == objPeriodFilter.label && clist.fileName == objPeriodFilter.fileName);
                                                if (periodNFilterList.ToList().Count == 0)
                                                {
                                                    ElementStucture.formulaLinkbase.periodFilterList.Add(objPeriodFilter);
                                                }
                                            }
                                            ElementStucture.formulaLinkbase.filterList.Add(objPeriodFilter);
                                            namespaceAvailable = true;
                                            break;
                                        }
                                    #endregion

                                    #region Unit Filter
                                    case "uf":
                                        {
                                           
                                            ElementStucture.unitFilter objUnitFilter = new ElementStucture.unitFilter();
                                            objUnitFilter.variableType = objFact.variableType;
                                            // unitType is the element's local name and picks the
                                            // branch below.
                                            objUnitFilter.unitType = getFilterNodes.Name.LocalName;
                                            objUnitFilter.label = getFilterNodes.Attribute(Constant.xlinknamespace + "label").Value;
                                            objUnitFilter.type = getFilterNodes.Attribute(Constant.xlinknamespace + "type").Value;
                                            objUnitFilter.variableName = conceptLabel;
                                            objUnitFilter.typeofFilter = key;
                                            objUnitFilter.variableorFormula = filterType;
                                            objUnitFilter.fileName = fileName;
                                            if (getFilterNodes.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objUnitFilter.title = getFilterNodes.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            if (getFilterNodes.Attribute("id") != null)
                                            {
                                                objUnitFilter.id = getFilterNodes.Attribute("id").Value;
                                            }

                                            switch (objUnitFilter.unitType)
                                            {
                                                case "singleMeasure":
                                                    {
                                                        var getFilterNode = getFilterNodes.Nodes();
                                                        foreach (XNode _varGetFilter in getFilterNode)
                                                        {
                                                            XElement istVarGetFilter = (XElement)_varGetFilter;
                                                            if (istVarGetFilter.Name.LocalName == "measure")
                                                            {
                                                                // measure receives the element name measure itself,
                                                                // while qname receives the text of the measure
                                                                // element's last child.
                                                                objUnitFilter.measure = istVarGetFilter.Name.LocalName;
                                                                var istGetFilter = istVarGetFilter.Nodes();
                                                                foreach (XNode _varGetListOfDimFilter in istGetFilter)
                                                                {
                                                                    XElement getListOfDimFilter = (XElement)_varGetListOfDimFilter;
                                                                    objUnitFilter.qname = getListOfDimFilter.Value;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    }

                                                case "generalMeasures":
                                                    {
                                                        // For generalMeasures only the test expression is
                                                        // kept; other unit kinds store just the common
                                                        // fields.
                                                        if (getFilterNodes.Attribute("test") != null)
                                                        {
                                                            objUnitFilter.test = getFilterNodes.Attribute("test").Value;
                                                        }
                                                        break;
                                                    }
                                            }
                                            objUnitFilter.typeofFilter = key;
                                            if (ElementStucture.formulaLinkbase.unitFilterList.Count == 0)
                                            {
                                                ElementStucture.formulaLinkbase.unitFilterList.Add(objUnitFilter);
                                            }
                                            else
                                            {
                                                var unitNFilterList = ElementStucture.formulaLinkbase.unitFilterList.Cast<ElementStucture.unitFilter>().Where(clist => clist.label == objUnitFilter.label && clist.fileName == objUnitFilter.fileName);
                                                if (unitNFilterList.ToList().Count == 0)
                                                {
                                                    ElementStucture.formulaLinkbase.unitFilterList.Add(objUnitFilter);
                                                }
                                            }
                                            ElementStucture.formulaLinkbase.filterList.Add(objUnitFilter);
                                            namespaceAvailable = true;
                                            break;
                                        }
                                    #endregion

                                    #region Entity Filter
                                    case "ef":
                                        {
                                          
                                            ElementStucture.entityFilter objEntityFilter = new ElementStucture.entityFilter();
                                            // typeofEntity is the element's local name, and the
                                            // switch below picks the attributes to read for it.
                                            objEntityFilter.typeofEntity = getFilterNodes.Name.LocalName;
                                            objEntityFilter.label = getFilterNodes.Attribute(Constant.xlinknamespace + "label").Value;
                                            objEntityFilter.type = getFilterNodes.Attribute(Constant.xlinknamespace + "type").Value;
                                            objEntityFilter.variableName = conceptLabel;
                                            objEntityFilter.variableType = objFact.variableType;
                                            objEntityFilter.typeofFilter = key;
                                            objEntityFilter.variableorFormula = filterType;
                                            objEntityFilter.fileName = fileName;
                                            if (getFilterNodes.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objEntityFilter.title = getFilterNodes.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            if (getFilterNodes.Attribute("id") != null)
                                            {
                                                objEntityFilter.id = getFilterNodes.Attribute("id").Value;
                                            }
                                            switch (objEntityFilter.typeofEntity)
                                            {
                                                case "identifier":
                                                    {
                                                        if (getFilterNodes.Attribute("test") != null)
                                                        {
                                                            objEntityFilter.test = getFilterNodes.Attribute("test").Value;
                                                        }

                                                        break;
                                                    }

                                                case "specificScheme":
                                                    {
                                                        // specificScheme and regexpScheme read scheme or
                                                        // pattern before testing for it, so that attribute
                                                        // must be present for these two kinds; the
                                                        // conditional assignment that follows repeats the
                                                        // same value.
                                                        objEntityFilter.scheme = getFilterNodes.Attribute("scheme").Value;
                                                        if (getFilterNodes.Attribute("scheme") != null)
                                                        {
                                                            objEntityFilter.scheme = getFilterNodes.Attribute("scheme").Value;
                                                        }

                                                        break;
                                                    }

                                                case "regexpScheme":
                                                    {
                                                        objEntityFilter.pattern = getFilterNodes.Attribute("pattern").Value;
                                                        if (getFilterNodes.Attribute("pattern") != null)
                                                        {
                                                            objEntityFilter.pattern = getFilterNodes.Attribute("pattern").Value;
                                                        }

                                                        break;
                                                    }

                                                case "specificIdentifier":
                                                    {
                                                        if (getFilterNodes.Attribute("scheme") != null)
                                                        {
                                                            objEntityFilter.scheme = getFilterNodes.Attribute("scheme").Value;
                                                        }

                                                        if (getFilterNodes.Attribute("pattern") != null)
                                                        {
                                                            // For specificIdentifier the pattern attribute, when
                                                            // present, is stored in value rather than in
                                                            // pattern.
                                                            objEntityFilter.value = getFilterNodes.Attribute("pattern").Value;
                                                        }

                                                        break;
                                                    }

                                                case "regexpIdentifier":
                                                    {
                                                        if (getFilterNodes.Attribute("pattern") != null)
                                                        {
                                                            objEntityFilter.pattern = getFilterNodes.Attribute("pattern").Value;
                                                        }

                                                        break;
                                                    }
                                            }
                                            objEntityFilter.typeofFilter = key;
                                            if (ElementStucture.formulaLinkbase.entityFilterList.Count == 0)
                                            {
                                                ElementStucture.formulaLinkbase.entityFilterList.Add(objEntityFilter);
                                            }
                                            else
                                            {
                                                var entityNFilterList = ElementStucture.formulaLinkbase.entityFilterList.Cast<ElementStucture.entityFilter>().Where(clist => clist.label == objEntityFilter.label && clist.fileName == objEntityFilter.fileName);
                                                if (entityNFilterList.ToList().Count == 0)
                                                {
                                                    ElementStucture.formulaLinkbase.entityFilterList.Add(objEntityFilter);
                                                }
                                            }
                                            ElementStucture.formulaLinkbase.filterList.Add(objEntityFilter);
                                            namespaceAvailable = true;
                                            break;
                                        }
                                    #endregion

                                    #region Value Filter
                                    case "vf":
                                        {
                                            // A value filter reads no xlink:label, is added to
                                            // valueFilterList with no duplicate check, and is also
                                            // added to filterList.
                                            ElementStucture.valueFilter objValueFilter = new ElementStucture.valueFilter();
                                            objValueFilter.typeofvalue = getFilterNodes.Name.LocalName;
                                            objValueFilter.type = getFilterNodes.Attribute(Constant.xlinknamespace + "type").Value;
                                            objValueFilter.variableName = conceptLabel;
                                            objValueFilter.variableType = objFact.variableType;
                                            objValueFilter.typeofFilter = key;
                                            objValueFilter.variableorFormula = filterType;
                                            objValueFilter.fileName = fileName;
                                            if (getFilterNodes.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objValueFilter.title = getFilterNodes.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            if (getFilterNodes.Attribute("id") != null)
                                            {
                                                objValueFilter.id = getFilterNodes.Attribute("id").Value;
                                            }

                                            switch (objValueFilter.typeofvalue)
                                            {
                                                case "precision":
                                                    {
                                                        objValueFilter.minimum = "";
                                                        break;
                                                    }

                                                case "nil":
                                                    {
                                                        break;
                                                    }
                                            }
                                            namespaceAvailable = true;
                                            objValueFilter.typeofFilter = key;
                                            ElementStucture.formulaLinkbase.valueFilterList.Add(objValueFilter);
                                            ElementStucture.formulaLinkbase.filterList.Add(objValueFilter);
                                            break;
                                        }
                                    #endregion

                                    #region Boolean Filter
                                    case "bf":
                                        {
                                            ElementStucture.booleanFilter objBooleanFltr = new ElementStucture.booleanFilter();
                                            objBooleanFltr.typeofBoolean = getFilterNodes.Name.LocalName;
                                            objBooleanFltr.variableName = conceptLabel;
                                            objBooleanFltr.variableType = objFact.variableType;
                                            objBooleanFltr.typeofFilter = key;
                                            objBooleanFltr.variableorFormula = filterType;
                                            objBooleanFltr.fileName = fileName;
                                            objBooleanFltr.label = getFilterNodes.Attribute(Constant.xlinknamespace + "label").Value;
                                            objBooleanFltr.type = getFilterNodes.Attribute(Constant.xlinknamespace + "type").Value;
                                            if (getFilterNodes.Attribute(Constant.xlinknamespace + "title") != null)
                                            {
                                                objBooleanFltr.title = getFilterNodes.Attribute(Constant.xlinknamespace + "title").Value;
                                            }

                                            if (getFilterNodes.Attribute("id") != null)
                                            {
                                                objBooleanFltr.id = getFilterNodes.Attribute("id").Value;
                                            }

                                            // Both boolean kinds keep only the common fields; the
                                            // switch adds nothing for either.
                                            switch (objBooleanFltr.typeofBoolean)
                                            {
                                                case "orFilter":
                                                    {
                                                        break;
                                                    }

                                                case "andFilter":
                                                    {
                                                        break;
                                                    }
                                            }
                                            objBooleanFltr.typeofFilter = key;
                                            if (ElementStucture.formulaLinkbase.booleanFilterList.Count == 0)
                                            {
                                                ElementStucture.formulaLinkbase.booleanFilterList.Add(objBooleanFltr);
                                            }
                                            else
                                            {
                                                var booleanNFilterList = ElementStucture.formulaLinkbase.booleanFilterList.Cast<ElementStucture.booleanFilter>().Where(clist => clist.label == objBooleanFltr.label && clist.fileName == objBooleanFltr.fileName);
                                                if (booleanNFilterList.ToList().Count == 0)
                                                {
                                                    ElementStucture.formulaLinkbase.booleanFilterList.Add(objBooleanFltr);
                                                }
                                            }
                                            ElementStucture.formulaLinkbase.filterList.Add(objBooleanFltr);
                                            namespaceAvailable = true;
                                            break;

                                        }
                                        #endregion
                                }
                            }
                        }
                        // Leaves the dictionary scan once a case has handled the element; for a
                        // namespace with no case, the scan runs to the end without another match.
                        if (namespaceAvailable)
                        {
                            break;
                        }
                    }
                   }
                
            }
            catch (Exception ex)
            {
                // An exception ends the loop over the remaining filter elements; it is logged, and
                // the caller carries on and still increments varCounter.
                GenerateFormulaLinkbase.errorLog("fillAllFilterClases()", ex.StackTrace);
            }
        } 
        #endregion

        #endregion
    }
} 

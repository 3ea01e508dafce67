/*
 * Turns one XBRL instance document into a QueryContext by running XQuery expressions against a
 * single Saxon expression bound to the document as its context item. LoadDocument is the entry
 * point: it creates that expression and then calls the private readers in a fixed order, each
 * querying one kind of top-level child and building model objects from element and attribute
 * names. While they read, the readers record the namespace prefixes they meet in a shared set,
 * which ReadNameSpaceList later compares with the root's declarations. Context bindings built by
 * ReadContextData are read back by ReadElement, and referenced schemas and linkbases are added to
 * the LocalDao so that concept lookups can find them.
 */
using System;
using synobex.xbrl.validator.dao;
using FileStructure = synobex.xbrl.validator.util.FileStructure;
using NodeSequenceComparer = synobex.xbrl.validator.util.NodeSequenceComparer;
using XQueryConnection = synobex.xbrl.validator.connection.XQueryConnection;
using Logger = org.apache.log4j.Logger;
using Level = org.apache.log4j.Level;
using Axis = net.sf.saxon.om.Axis;
using AxisIterator = net.sf.saxon.om.AxisIterator;
using Navigator = net.sf.saxon.om.Navigator;
using NodeInfo = net.sf.saxon.om.NodeInfo;
using SaxonXQExpression = net.sf.saxon.xqj.SaxonXQExpression;
using SaxonXQItem = net.sf.saxon.xqj.SaxonXQItem;
using XQConstants = javax.xml.xquery.XQConstants;
using XQException = javax.xml.xquery.XQException;
using XQItem = javax.xml.xquery.XQItem;
using XQResultSequence = javax.xml.xquery.XQResultSequence;

namespace synobex.xbrl.validator.datamodel
{
    public class InstanceModel : java.lang.Object
    {
        internal static int processedCount = 0;
        private static readonly Logger logger = Logger.getLogger(ikvm.@internal.ClassLiteral<InstanceModel>.Value);
        /// <summary>
        /// Holds the expression that LoadDocument binds to the document, and every query-based
        /// reader runs through it. All private readers that query must therefore run after
        /// LoadDocument has set it; before that it is null.
        /// </summary>
        private SaxonXQExpression expression;
        /// <summary>
        /// Collects the text before the first colon of each name and value passed to AddPrefix.
        /// Nothing in this class clears it, so it grows for the life of the instance.
        /// ReadNameSpaceList subtracts it from the declared prefixes.
        /// </summary>
        private java.util.HashSet usedPrefixes;
        /// <summary>
        /// Maps a namespace URI to the prefix (namespace node display name) seen on a unit element
        /// or its direct children. A later unit with the same URI overwrites the earlier entry.
        /// AddUnitNameSpaceList copies it into the context.
        /// </summary>
        private java.util.HashMap unitNamespaces;
        /// <summary>
        /// Holds one Binding per context, in document order, with the context id as key and its
        /// ContextAnalyzer as data type. ReadElement finds a fact's context here through indexOf,
        /// so the match depends on how Binding defines equality.
        /// </summary>
        private java.util.List contextBindings;

        public static void InitializeTypes()
        {
        }

        /// <summary>
        /// Leaves the expression null; only LoadDocument creates it, so the readers cannot be used
        /// on a fresh instance before that call.
        /// </summary>
        public InstanceModel()
        {
            this.expression = null;
            this.usedPrefixes = new java.util.HashSet();
            this.unitNamespaces = new java.util.HashMap();
            this.contextBindings = new java.util.ArrayList();
        }

        /// <summary>
        /// Builds the QueryContext for the document item xqi. The path str supplies the file name,
        /// the directory and the raw file that footnote text is read from. The readers fill the
        /// context step by step, and later steps depend on earlier ones: ReadElement needs the
        /// bindings from ReadContextData, and ReadNameSpaceList needs the root attributes that
        /// IsRoot puts into NamespaceAttributes and the prefixes that all earlier readers recorded.
        /// </summary>
        public virtual QueryContext LoadDocument(XQItem xqi, string str, LocalDao dao)
        {
            QueryContext context = null;
            // The path is queued in the dao exactly as given, before any slash conversion and
            // before any step that can fail, so it is queued even when loading later fails.
            dao.Queue.add(str);
            try
            {
                logger.log(Level.INFO, "Entering loadDocument method,which takes Document as parameter, of InstanceModel");
                java.lang.System.@out.println("Loading file : " + FileStructure.GetFileName(str));
                // Converts backslashes to forward slashes, so "a\b\c.xml" becomes "a/b/c.xml". The
                // directory test below and the file path later handed to the footnote reader both
                // use this form.
                str = str.Replace('\\', '/');
                string path = str;
                // Setting the default element namespace makes unprefixed element names in every
                // later query, such as "/xbrl" or "//element", resolve to the XBRL instance
                // namespace rather than to no namespace.
                XQueryConnection.getConnection().getStaticContext().setDefaultElementTypeNamespace("http://www.xbrl.org/2003/instance");
                // A new expression is created for each load and bound to xqi as the context item,
                // so paths such as "/xbrli:xbrl" in the readers run against this document.
                this.expression = (SaxonXQExpression)XQueryConnection.getConnection().createExpression();
                this.expression.bindItem(XQConstants.CONTEXT_ITEM, xqi);
                context = new QueryContext();
                context.Expression(this.expression);
                context.Name(FileStructure.GetFileName(str));
                // The stored directory keeps its trailing slash. For "a/b/c.xml" this gives
                // "a/b/". A bare file name leaves Directory unset.
                if (str.Contains("/"))
                {
                    context.Directory(str.Substring(0, str.LastIndexOf('/') + 1));
                }
                else if (str.Contains("\\"))
                {
                    context.Directory(str.Substring(0, str.LastIndexOf('\\') + 1));
                }
                // Order matters here. ChkBaseAttribute and InstanceRootBase must run before
                // ReadLinkBaseRef, because ReadLinkBaseRef builds the base path for each
                // linkbaseRef from context.XmlBase(), the root xml:base directory.
                context.IsStrict(this.ChkBaseAttribute());
                context.XmlBase(this.InstanceRootBase());
                context.LinkbaseRefs(this.ReadLinkBaseRef(dao, context));
                context.ArcroleRefs(this.ReadArcRoleRef());
                context.RoleRefs(this.ReadRoleRefData());
                // Units are read before IsRoot runs. Measure namespaces that ReadUnitData writes
                // into NamespaceAttributes can therefore be overwritten by root attributes that
                // carry the same value.
                context.Units(this.ReadUnitData(context));
                // Contexts must be read before ReadElements, because ReadElement resolves each
                // contextRef through the bindings that this call appends to contextBindings.
                context.Contexts(this.ReadContextData(dao, context));
                this.ReadElements(dao, context);
                // Receives the slash-normalized path. The footnote reader reopens that file to
                // copy raw markup found inside footnotes.
                context.FootnoteLinks(this.ReadFootNoteLinkData(path, dao));
                // Compares the contexts already stored on the QueryContext, so it has to follow
                // the Contexts call above.
                this.FindDuplicateContexts(context.Contexts(), context);
                context.HasInvalidElement(this.IsInvalidElement());
                // Besides the root check, IsRoot copies the root's attributes into
                // NamespaceAttributes, which ReadNameSpaceList reads on the next step.
                context.IsOpen2(this.IsRoot(context));
                context.IsSchemaRefFirst(this.IsFirstChild());
                // Prints the current time in whole seconds, here and after ChkScenario, bracketing
                // the namespace and segment/scenario checks.
                java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000L);
                // Keys becomes the set of declared prefixes that no reader recorded as used. The
                // schemaLocation schemas are also discovered during this call.
                context.Keys = this.ReadNameSpaceList(context, dao);
                // Unit namespaces join NamespaceAttributes only after Keys has been computed, so
                // they do not change the unused prefix set.
                this.AddUnitNameSpaceList(context);
                this.ChkSegment(context);
                this.ChkScenario(context);
                java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000L);
                // The document item is closed only on the success path; when an XQException is
                // thrown, control skips this close.
                xqi.close();
                logger.log(Level.INFO, "Exiting loadDocument method of InstanceModel");
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in loadDocument method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            // Returns null if the failure came before the QueryContext was created (connection or
            // binding), otherwise the context filled up to the failing step.
            return context;
        }

        private void AddPrefix(string name)
        {
            if (name.Contains(":"))
            {
                this.usedPrefixes.add(name.Substring(0, name.IndexOf(':')));
            }
        }

        /// <summary>
        /// Returns true when any element in the document carries an xml:base attribute.
        /// LoadDocument stores the result as IsStrict. A query failure is logged and the method
        /// returns false.
        /// </summary>
        private bool ChkBaseAttribute()
        {
            logger.log(Level.INFO, "Entering chkbaseAttribute method of InstanceModel");
            bool found = false;
            try
            {
                XQResultSequence result = this.expression.executeQuery("let $x := //*/@xml:base return $x");
                if (result.next())
                {
                    found = true;
                }
                result.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in chkbaseAttribute method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting chkbaseAttribute method of InstanceModel");
            return found;
        }

        /// <summary>
        /// Connects one loc entry to the footnote arcs of its link. Stored fields as ReadLocator
        /// and ReadFootNoteArc fill them: locator.GetHref is the xlink:label,
        /// locator.GetNamespaceUri is the xlink:href, arc.GetRole is "from", arc.GetHref is "to",
        /// footNote.GetLanguage is the footnote label and footNote.GetContent is its id.
        /// link.GetResources holds the arcs and link.GetLocators holds the footnotes.
        /// </summary>
        private void LinkLocator(Locator locator, FootNoteLink link, LocalDao dao)
        {
            QueryContext target = new QueryContext();
            java.util.ArrayList arcs = link.GetResources();
            for (int n = 0; n < arcs.size(); n++)
            {
                Arc2 arc = (Arc2)arcs.get(n);
                // First case: the arc starts at this locator (its "from" equals the locator label,
                // ignoring case). The arc becomes a child of the locator, and the locator becomes
                // the arc's start.
                if (locator.GetHref().Equals(arc.GetRole(), StringComparison.OrdinalIgnoreCase))
                {
                    locator.GetChildren().add(arc);
                    arc.SetStart(locator);
                    try
                    {
                        // For a fact-footnote arc, the footnote whose label equals the arc's "to"
                        // is attached to both the locator and the arc. If several footnotes share
                        // that label, the last one wins, because the loop does not stop.
                        if (arc.GetType().Equals("http://www.xbrl.org/2003/arcrole/fact-footnote", StringComparison.OrdinalIgnoreCase))
                        {
                            for (int o = 0; o < link.GetLocators().size(); o++)
                            {
                                FootNote footNote = (FootNote)link.GetLocators().get(o);
                                if (arc.GetHref().Equals(footNote.GetLanguage(), StringComparison.OrdinalIgnoreCase))
                                {
                                    locator.SetFootNote(footNote);
                                    arc.SetLocator(footNote);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (locator.GetHref().Equals(arc.GetHref(), StringComparison.OrdinalIgnoreCase))
                {
                    // Second case: the arc ends at this locator, so it is added to the locator's
                    // links and the locator becomes the arc's end. The arc is checked against "to"
                    // only when its "from" did not match.
                    locator.GetLinks().add(arc);
                    arc.SetEnd(locator);
                    if (arc.GetType().Equals("http://www.xbrl.org/2003/arcrole/fact-footnote", StringComparison.OrdinalIgnoreCase))
                    {
                        // Takes the document name from the locator's href: the text after the last
                        // slash up to '#'. For example, "dir/inst.xml#f1" gives "inst.xml", and
                        // "inst.xml#f1" gives "inst.xml" through the branch with no slash. "#f1"
                        // leaves Name unset, because '#' sits at index 0.
                        string href = locator.GetNamespaceUri();
                        if (href.Contains("\\"))
                        {
                            int start = href.LastIndexOf('\\') + 1;
                            target.Name(href.Substring(start, href.IndexOf('#') - start));
                        }
                        else if (href.Contains("/"))
                        {
                            int start = href.LastIndexOf('/') + 1;
                            target.Name(href.Substring(start, href.IndexOf('#') - start));
                        }
                        else if (href.IndexOf('#') > 1)
                        {
                            target.Name(href.Substring(0, href.IndexOf('#')));
                        }
                        // The footnote is looked up in this link, which ReadFootNoteLinkData has not
                        // yet added to any context.
                        if (target.Name() != null || target.Name().Equals(dao.Context().Name(), StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                // Any failure in this lookup is swallowed by the empty catch below.
                                FootNoteLink targetLink = link;
                                if (arc.GetType().Equals("http://www.xbrl.org/2003/arcrole/fact-footnote", StringComparison.OrdinalIgnoreCase))
                                {
                                    for (int o = 0; o < targetLink.GetLocators().size(); o++)
                                    {
                                        FootNote footNote = (FootNote)targetLink.GetLocators().get(o);
                                        // A footnote matches when the href's fragment equals its
                                        // id. For href "inst.xml#fn1", a footnote with id "fn1"
                                        // matches because the href ends with "#fn1".
                                        if (href.EndsWith("#" + footNote.GetContent(), StringComparison.Ordinal))
                                        {
                                            locator.SetFootNote(footNote);
                                            arc.SetLocator(footNote);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                else if (arc.GetType().Equals("http://www.xbrl.org/2003/arcrole/fact-footnote", StringComparison.OrdinalIgnoreCase))
                {
                    // Third case: the arc neither starts nor ends here, but a fact-footnote arc
                    // still gets its footnote, chosen by label, attached to the arc alone. The
                    // locator stays unchanged.
                    for (int o = 0; o < link.GetLocators().size(); o++)
                    {
                        FootNote footNote = (FootNote)link.GetLocators().get(o);
                        if (arc.GetHref().Equals(footNote.GetLanguage(), StringComparison.OrdinalIgnoreCase))
                        {
                            arc.SetLocator(footNote);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks every loc entry of the link (stored in GetArcs) and links each to the link's arcs
        /// and footnotes. It must run after all of the link's children have been read.
        /// </summary>
        private void LinkLocators(FootNoteLink link, LocalDao dao)
        {
            for (int k = 0; k < link.GetArcs().size(); k++)
            {
                this.LinkLocator((Locator)link.GetArcs().get(k), link, dao);
            }
        }

        /// <summary>
        /// Sets IsTrusted2 on the context when any descendant of any segment element has a name
        /// ending in one of the XBRL structural names listed in the query. Query errors are logged
        /// and leave the flag unchanged.
        /// </summary>
        private void ChkSegment(QueryContext context)
        {
            logger.log(Level.INFO, "Entering chkSegment method of InstanceModel");
            try
            {
                // The query yields one 'error' string per matching descendant, and one result is
                // enough. Matching is by name suffix and is case-sensitive, so "my:subunit"
                // matches 'unit' while "my:LineItem" does not match 'item'.
                XQResultSequence result = this.expression.executeQuery(
                    "let $segment_contains := //*[name()='segment']/descendant::*/xs:string(name()) \n" +
                    "return if(not(empty($segment_contains)))then( \n" +
                    "for $i in $segment_contains \n" +
                    "return if(ends-with($i,'context') or ends-with($i,'identifier') or \n" +
                    "ends-with($i,'segment') or ends-with($i,'startDate') or \n" +
                    "ends-with($i,'endDate') or ends-with($i,'instant') or \n" +
                    "ends-with($i,'forever') or ends-with($i,'item') or \n" +
                    "ends-with($i,'entity') or ends-with($i,'period') or \n" +
                    "ends-with($i,'scenario') or ends-with($i,'measure') or \n" +
                    "ends-with($i,'divide') or ends-with($i,'unit') or \n" +
                    "ends-with($i,'unitNumerator') or ends-with($i,'unitDenominator') or \n" +
                    "ends-with($i,'numerator') or ends-with($i,'denominator') or \n" +
                    "ends-with($i,'xbrl') or ends-with($i,'tuple'))then('error')else()) \n" +
                    "else()");
                if (result.next())
                {
                    context.IsTrusted2(true);
                }
                result.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in chkSegment method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting chkSegment method of InstanceModel");
        }

        /// <summary>
        /// Returns the prefixes declared on the root that no reader recorded as used. Along the way
        /// it reads the schemas listed in the root's schemaLocation that dao does not yet hold. A
        /// query failure still returns the set gathered so far, minus the xmlns and schemaLocation
        /// entries.
        /// </summary>
        private java.util.Set ReadNameSpaceList(QueryContext context, LocalDao dao)
        {
            logger.log(Level.INFO, "Entering readNameSpaceList method of InstanceModel");
            java.util.HashSet unusedPrefixes = new java.util.HashSet();
            string[] schemaLocations = null;
            try
            {
                XQResultSequence result = this.expression.executeQuery("let $x := /xbrli:xbrl | /xbrl return $x");
                if (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    NodeInfo root = (NodeInfo)item.getSaxonItem();
                    AxisIterator attributes = root.iterateAxis(Axis.ATTRIBUTE);
                    while (attributes.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)attributes.current();
                        if (attribute.getDisplayName().Equals("xsi:schemaLocation", StringComparison.OrdinalIgnoreCase) || attribute.getDisplayName().Equals("schemaLocation", StringComparison.OrdinalIgnoreCase))
                        {
                            // schemaLocation holds namespace and location pairs separated by
                            // spaces, so the split mixes URIs and file paths. Only entries ending
                            // in ".xsd" are read below. Repeated spaces produce empty entries,
                            // which are skipped.
                            schemaLocations = attribute.getStringValue().Split(' ');
                        }
                    }
                }
                try
                {
                    // When the root has no schemaLocation, the array is still null here. The
                    // resulting exception is absorbed by the empty catch around the loop, so
                    // discovery is skipped and the prefix work continues.
                    for (int index = 0; index < schemaLocations.Length; index++)
                    {
                        try
                        {
                            if (schemaLocations[index].EndsWith(".xsd", StringComparison.Ordinal))
                            {
                                Document schema = new Document();
                                // The key is the file name after the last '/'. Document equality
                                // in SchemaDocuments decides whether the schema has already been
                                // discovered.
                                schema.Key(schemaLocations[index].Substring(schemaLocations[index].LastIndexOf('/') + 1));
                                // The probe is keyed by file name only, so "a/x.xsd" and "b/x.xsd"
                                // count as the same schema. A failure on one entry is logged and
                                // the loop moves on to the next.
                                if (!dao.SchemaDocuments().contains(schema))
                                {
                                    DiscoverFiles.ReadSchemaFile(schemaLocations[index], dao.InputDirectory(), dao);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.log(Level.ERROR, "Error in readNameSpaceList method of InstanceModel:", ex);
                        }
                    }
                }
                catch (Exception)
                {
                }
                // NamespaceAttributes maps attribute values to attribute names. Each name
                // contributes the text after its first colon, so "xmlns:iso4217" gives "iso4217".
                // Names ending in ":xml", ":xmlns", ":link" or ":xlink" are left out.
                java.util.Iterator keys = context.NamespaceAttributes.keySet().iterator();
                while (keys.hasNext())
                {
                    string attributeName = (string)context.NamespaceAttributes.get(keys.next());
                    if (!attributeName.EndsWith(":xml", StringComparison.Ordinal) && !attributeName.EndsWith(":xmlns", StringComparison.Ordinal) && !attributeName.EndsWith(":link", StringComparison.Ordinal) && !attributeName.EndsWith(":xlink", StringComparison.Ordinal))
                    {
                        unusedPrefixes.add(attributeName.Substring(attributeName.IndexOf(':') + 1));
                    }
                }
                // Removes every recorded prefix. A declared prefix that appears only in an
                // unrecorded place, such as an attribute of a roleRef or arcroleRef, stays in the
                // unused set.
                java.util.Iterator prefixes = this.usedPrefixes.iterator();
                while (prefixes.hasNext())
                {
                    unusedPrefixes.remove(prefixes.next());
                }
                result.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in readNameSpaceList method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            // A name with no colon passes through whole (IndexOf gives -1, so Substring(0) keeps
            // it), which is how the plain "xmlns" appears. The root's "xsi:schemaLocation"
            // attribute, which IsRoot also copies, yields "schemaLocation". Both are removed
            // because they are not prefixes.
            if (unusedPrefixes.contains("xmlns"))
            {
                unusedPrefixes.remove("xmlns");
            }
            if (unusedPrefixes.contains("schemaLocation"))
            {
                unusedPrefixes.remove("schemaLocation");
            }
            logger.log(Level.INFO, "Exiting readNameSpaceList method of InstanceModel");
            return unusedPrefixes;
        }

        /// <summary>
        /// Reads each top-level linkbaseRef into a LinkArc, in document order. Each referenced .xsd
        /// or .xml file that dao does not already hold is loaded into dao's schema or linkbase
        /// list. The returned list has one LinkArc per linkbaseRef, including those whose files
        /// were skipped or failed to load.
        /// </summary>
        private java.util.ArrayList ReadLinkBaseRef(LocalDao dao, QueryContext context)
        {
            logger.log(Level.INFO, "Entering readLinkBaseRef method of InstanceModel");
            java.util.ArrayList links = new java.util.ArrayList();
            bool hasHref = false;
            // One Document probe and one ConceptDefinition probe are re-keyed for each reference
            // and used only for the contains tests below.
            Document schema = new Document();
            ConceptDefinition linkbase = new ConceptDefinition();
            try
            {
                // The unprefixed alternative resolves through the default element namespace set in
                // LoadDocument, so both branches select instance-namespace linkbaseRef elements.
                XQResultSequence result = this.expression.executeQuery("let $x := /xbrli:xbrl/link:linkbaseRef | /xbrli:xbrl/linkbaseRef return $x");
                while (result.next())
                {
                    LinkArc arc = new LinkArc();
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    this.AddPrefix(((NodeInfo)item.getSaxonItem()).getDisplayName());
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        while (attributes.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)attributes.current();
                            string name = attribute.getDisplayName();
                            this.AddPrefix(name);
                            // Attributes are sorted by substring tests in order, and the first
                            // match wins. "xlink:type" goes to ArcRole, "xlink:href" to Href,
                            // "xlink:role" and also "xlink:arcrole" to Role (it contains "role"),
                            // and "xml:base" to Label.
                            if (name.Contains("type"))
                            {
                                arc.ArcRole(attribute.getStringValue());
                            }
                            else if (name.Contains("href"))
                            {
                                arc.Href(attribute.getStringValue());
                                hasHref = true;
                            }
                            else if (name.Contains("role"))
                            {
                                arc.Role(attribute.getStringValue());
                            }
                            else if (name.Contains("arcRole"))
                            {
                                arc.Type(attribute.getStringValue());
                            }
                            else if (name.Contains("base"))
                            {
                                arc.Label = attribute.getStringValue();
                            }
                        }
                        attributes.close();
                        if (hasHref)
                        {
                            // The file name is the text after the last slash, or the whole href,
                            // so "sub/cal.xml" becomes "cal.xml". That name keys both probes.
                            string href = arc.Href();
                            string fileName;
                            if (href.Contains("/"))
                            {
                                fileName = href.Substring(href.LastIndexOf('/') + 1);
                            }
                            else
                            {
                                fileName = href;
                            }
                            schema.Key(fileName);
                            linkbase.SetKey(fileName);
                            // The file is loaded only when neither dao list holds an entry equal
                            // to a probe with this name, so a file referenced twice is read once.
                            if (!dao.SchemaDocuments().contains(schema) && !dao.LinkbaseDocuments().contains(linkbase))
                            {
                                try
                                {
                                    // Uses the directory of dao's current context when one is set,
                                    // otherwise the input directory.
                                    string root = dao.Context() != null
                                        ? java.lang.String.valueOf((object)dao.Context().Directory())
                                        : java.lang.String.valueOf((object)dao.InputDirectory());
                                    // The base path joins three parts: the root directory, the
                                    // root's xml:base directory (set by InstanceRootBase before
                                    // this runs) and this reference's own xml:base. For example,
                                    // "a/b/" + "c/" + "d/" gives "a/b/c/d/".
                                    string basePath = root + java.lang.String.valueOf((object)context.XmlBase()) + java.lang.String.valueOf((object)arc.Label);
                                    // The extension decides the reader: ".xsd" files go to the
                                    // schema list and ".xml" files to the linkbase list. Any other
                                    // extension is not loaded. An XQException while loading is
                                    // logged and the reference is still returned.
                                    if (fileName.EndsWith(".xsd", StringComparison.Ordinal))
                                    {
                                        dao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(href, basePath, dao));
                                    }
                                    else if (fileName.EndsWith(".xml", StringComparison.Ordinal))
                                    {
                                        dao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(href, basePath, dao));
                                    }
                                }
                                catch (XQException ex)
                                {
                                    logger.log(Level.ERROR, "Error in readLinkBaseRef method of InstanceModel:", ex);
                                }
                            }
                        }
                        arc.Line(node.getLineNumber());
                    }
                    links.add(arc);
                }
                result.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in readLinkBaseRef method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readLinkBaseRef method of InstanceModel");
            return links;
        }

        /// <summary>
        /// Builds an Element for one fact or tuple item, recursing into its child elements.
        /// Attribute values land in setters chosen by attribute name. The concept lookup, through
        /// GetConcept and FindConcept, decides whether the element counts as a tuple (sequence 1).
        /// </summary>
        private Element ReadElement(LocalDao dao, XQItem xqItem)
        {
            Element element = new Element();
            SaxonXQItem item = (SaxonXQItem)xqItem;
            if (item.getSaxonItem() is NodeInfo)
            {
                NodeInfo node = (NodeInfo)item.getSaxonItem();
                Binding binding = new Binding();
                element.SetItem(xqItem);
                element.SetName(node.getDisplayName());
                element.SetLine(node.getLineNumber());
                // GetConcept returns null for unprefixed names or unknown concepts; the substitution
                // group test below runs only for a concept that was found.
                element.SetDocument(this.GetConcept(element.GetName(), dao));
                AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                while (attributes.moveNext())
                {
                    NodeInfo attribute = (NodeInfo)attributes.current();
                    string name = attribute.getDisplayName();
                    this.AddPrefix(name);
                    // Tests run in order, and the first substring match wins. Any attribute name
                    // containing "id" is stored through SetNamespaceUri before later tests run,
                    // and an attribute that matches no test sets Nested to true.
                    if (name.Contains("id"))
                    {
                        element.SetNamespaceUri(attribute.getStringValue());
                    }
                    else if (name.Contains("xbrli:periodType"))
                    {
                        element.SetSchemaLocation(attribute.getStringValue());
                    }
                    else if (name.Contains("contextRef"))
                    {
                        element.SetLocalName(attribute.getStringValue());
                        binding.SetKey(attribute.getStringValue());
                        try
                        {
                            // Finds the Binding recorded for this context id and stores its
                            // ContextAnalyzer as the data type. If no binding matches, indexOf
                            // returns -1 and the resulting exception is swallowed, leaving the
                            // data type unset.
                            element.SetDataType(((Binding)this.contextBindings.get(this.contextBindings.indexOf(binding))).GetDataType());
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if (name.Contains("unitRef"))
                    {
                        element.SetContent(attribute.getStringValue());
                    }
                    else if (name.Contains("decimals") || name.Contains("precision"))
                    {
                        // Each decimals or precision attribute flips Marked. One of them leaves it
                        // true, and both together leave it false. Prefix and Value keep the last
                        // one seen.
                        if (!element.IsMarked())
                        {
                            element.SetMarked(true);
                        }
                        else
                        {
                            element.SetMarked(false);
                        }
                        element.SetPrefix(attribute.getStringValue());
                        element.SetValue(attribute.getDisplayName());
                    }
                    else if (name.Contains("xsi:nil"))
                    {
                        element.SetLabel(attribute.getStringValue());
                    }
                    else if (name.Contains("xml:lang"))
                    {
                        element.SetTypeReference(attribute.getStringValue());
                    }
                    else if (name.Contains("scale"))
                    {
                        element.SetContext(attribute.getStringValue());
                    }
                    else if (name.Contains("format"))
                    {
                        this.AddPrefix(attribute.getStringValue());
                        element.SetScope(attribute.getStringValue());
                    }
                    else
                    {
                        element.SetNested(true);
                    }
                }
                attributes.close();
                // Child elements are read through a fresh expression bound to this item and are
                // added to Children, so nested tuples build a tree. If creating the expression
                // fails, the later calls on null throw outside these catches.
                if (node.hasChildNodes())
                {
                    SaxonXQExpression childExpression = null;
                    try
                    {
                        childExpression = (SaxonXQExpression)XQueryConnection.getConnection().createExpression();
                        childExpression.bindItem(XQConstants.CONTEXT_ITEM, xqItem);
                    }
                    catch (XQException ex)
                    {
                        ex.printStackTrace();
                    }
                    XQResultSequence children = null;
                    try
                    {
                        children = childExpression.executeQuery("let $x := ./* return $x");
                    }
                    catch (XQException ex)
                    {
                        ex.printStackTrace();
                    }
                    try
                    {
                        while (children.next())
                        {
                            Element child = this.ReadElement(dao, children.getItem());
                            if (child.GetName().Length != 0)
                            {
                                element.GetChildren().add(child);
                            }
                        }
                    }
                    catch (XQException ex)
                    {
                        ex.printStackTrace();
                    }
                }
                // Only leaf elements get their text, taken from the node's string value. Elements
                // with child elements keep their content only through Children.
                if (element.GetChildren().size() == 0)
                {
                    element.SetText(node.getStringValue());
                }
                // GetPeriodType holds the concept's group. A group other than item, tuple,
                // dimensionItem or hypercubeItem is resolved through FindConcept; for example, a
                // group "my:customTuple" whose concept is in group "xbrli:tuple" marks the element
                // as a tuple. A direct "xbrli:tuple" group marks it too.
                if (element.GetDocument() != null && !element.GetDocument().GetPeriodType().Equals("xbrli:item") && !element.GetDocument().GetPeriodType().Equals("xbrli:tuple") && !element.GetDocument().GetPeriodType().Equals("xbrldt:dimensionItem") && !element.GetDocument().GetPeriodType().Equals("xbrldt:hypercubeItem"))
                {
                    ConceptItem concept = this.FindConcept(element.GetDocument().GetPeriodType(), dao);
                    if (concept.GetPeriodType().Equals("xbrli:tuple", StringComparison.OrdinalIgnoreCase))
                    {
                        element.SetSequence((short)1);
                    }
                }
                else if (element.GetDocument() != null && element.GetDocument().GetPeriodType().Equals("xbrli:tuple", StringComparison.OrdinalIgnoreCase))
                {
                    element.SetSequence((short)1);
                }
            }
            return element;
        }

        /// <summary>
        /// Copies raw markup from the instance file. It reads lines from lineNumber (lines are
        /// counted from 1) until a line holding the closing tag "&lt;/elementName&gt;", joins them
        /// without line breaks, and returns the text from the first start tag onward with every
        /// closing tag removed. The incoming tags value is used only to build the start tag.
        /// </summary>
        private string ReadHtmlTagInsideTextContent(string tags, int lineNumber, string filePath, string elementName)
        {
            logger.log(Level.INFO, "Entering readHtmlTagInsideTextContent method of InstanceModel");
            elementName = "</" + elementName + ">";
            // Removing '>' and '/' turns a placeholder such as "<p/>" into "<p", so a real start
            // tag with attributes still matches.
            string startTag = tags.Replace(">", "");
            startTag = startTag.Replace("/", "");
            tags = "";
            java.io.BufferedReader reader = new java.io.BufferedReader(new java.io.FileReader(filePath));
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            int currentLine = 0;
            string line;
            while ((line = reader.readLine()) != null)
            {
                currentLine++;
                // Lines before the element are skipped. If the closing tag never appears, the rest
                // of the file is collected.
                if (currentLine >= lineNumber)
                {
                    buffer.Append(line);
                    if (line.Contains(elementName))
                    {
                        break;
                    }
                }
            }
            string text = buffer.ToString();
            // A start tag that is not found gives IndexOf -1, and Substring then throws.
            // ReadFootNote catches this and logs it.
            string content = text.Substring(text.IndexOf(startTag, StringComparison.Ordinal));
            content = content.Replace(elementName, "");
            tags = tags + content;
            logger.log(Level.INFO, "Exiting readHtmlTagInsideTextContent method of InstanceModel");
            return tags;
        }

        /// <summary>
        /// Reads each top-level footnoteLink into a FootNoteLink: the link's attributes, then its
        /// children sorted into footnotes, locators and arcs, and finally their linking. path is
        /// the file that ReadFootNote reopens for raw markup.
        /// </summary>
        private java.util.ArrayList ReadFootNoteLinkData(string path, LocalDao dao)
        {
            logger.log(Level.INFO, "Entering readFootNoteLinkData method of InstanceModel");
            java.util.ArrayList links = new java.util.ArrayList();
            try
            {
                XQResultSequence result = this.expression.executeQuery("let $x := /xbrli:xbrl/link:footnoteLink | /xbrli:xbrl/footnoteLink return $x");
                while (result.next())
                {
                    FootNoteLink link = new FootNoteLink();
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        this.AddPrefix(node.getDisplayName());
                        link.SetLine(node.getLineNumber());
                        AxisIterator iterator = node.iterateAxis(Axis.ATTRIBUTE);
                        while (iterator.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)iterator.current();
                            string name = attribute.getDisplayName();
                            this.AddPrefix(name);
                            if (name.Contains("type"))
                            {
                                link.SetLinkType(attribute.getStringValue());
                            }
                            else if (name.Contains("role"))
                            {
                                link.SetRole(attribute.getStringValue());
                            }
                        }
                        iterator.close();
                        iterator = node.iterateAxis(Axis.CHILD);
                        while (iterator.moveNext())
                        {
                            NodeInfo child = (NodeInfo)iterator.current();
                            string name = child.getDisplayName();
                            this.AddPrefix(name);
                            // Every child name is recorded in order, including children that match
                            // none of the kinds below, so the full child sequence stays available.
                            link.GetArcEntries().add(name);
                            // Names are compared exactly, with no prefix handling: only the
                            // unprefixed or "link:" forms (plus "footsub:Arc" for arcs) are
                            // recognised. Footnotes go to GetLocators, loc elements to GetArcs and
                            // arcs to GetResources.
                            if (name == "footnote" || name == "link:footnote")
                            {
                                link.GetLocators().add(this.ReadFootNote(child, path));
                            }
                            else if (name == "loc" || name == "link:loc")
                            {
                                link.GetArcs().add(this.ReadLocator(child));
                            }
                            else if (name == "footsub:Arc" || name == "footnoteArc" || name == "link:footnoteArc")
                            {
                                link.GetResources().add(this.ReadFootNoteArc(child));
                            }
                        }
                        iterator.close();
                    }
                    // Runs after the whole link has been read, so arcs can reach locators and
                    // footnotes that appear later in the link.
                    this.LinkLocators(link, dao);
                    links.add(link);
                }
                result.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in readFootNoteLinkData method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readFootNoteLinkData method of InstanceModel");
            return links;
        }

        /// <summary>
        /// Compares every pair of contexts once with ValuesEqual and records each equal pair as
        /// "firstId $ secondId". Three equal contexts A, B and C give "A $ B", "A $ C" and "B $ C";
        /// an empty or single-context list gives an empty list.
        /// </summary>
        private void FindDuplicateContexts(java.util.List contexts, QueryContext context)
        {
            java.util.ArrayList duplicates = new java.util.ArrayList();
            for (int first = 0; first < contexts.size(); first++)
            {
                for (int second = first + 1; second < contexts.size(); second++)
                {
                    if (this.ValuesEqual(((ContextAnalyzer)contexts.get(first)).GetXmlNode(), ((ContextAnalyzer)contexts.get(second)).GetXmlNode()))
                    {
                        duplicates.add(((ContextAnalyzer)contexts.get(first)).GetId() + " $ " + ((ContextAnalyzer)contexts.get(second)).GetId());
                    }
                }
            }
            context.DuplicateContexts(duplicates);
        }

        /// <summary>
        /// Builds a Period from the child elements of a context's period. The instant value, or the
        /// forever element's name, goes into EndDate, and startDate and endDate go into their own
        /// fields.
        /// </summary>
        private Period ReadPeriod(NodeInfo node)
        {
            logger.log(Level.INFO, "Entering readPeriod method of InstanceModel");
            Period period = new Period();
            period.Line(node.getLineNumber());
            AxisIterator children = node.iterateAxis(Axis.CHILD);
            while (children.moveNext())
            {
                NodeInfo child = (NodeInfo)children.current();
                string name = child.getDisplayName();
                this.AddPrefix(name);
                if (name.Contains("instant"))
                {
                    // instant, forever and startDate each flip IsInstant. A single instant
                    // therefore gives true, and a startDate with endDate also gives true, because
                    // endDate does not flip it. Two flipping children give false.
                    if (!period.IsInstant())
                    {
                        period.IsInstant(true);
                    }
                    else
                    {
                        period.IsInstant(false);
                    }
                    period.EndDate(child.getStringValue());
                }
                else if (name.Contains("forever"))
                {
                    if (!period.IsInstant())
                    {
                        period.IsInstant(true);
                    }
                    else
                    {
                        period.IsInstant(false);
                    }
                    // A forever period has no date, so the element's display name is stored as its
                    // end date.
                    period.EndDate(child.getDisplayName());
                }
                else if (name.Contains("startDate"))
                {
                    if (!period.IsInstant())
                    {
                        period.IsInstant(true);
                    }
                    else
                    {
                        period.IsInstant(false);
                    }
                    period.StartDate(child.getStringValue());
                }
                else if (name.Contains("endDate"))
                {
                    period.EndDate(child.getStringValue());
                }
            }
            children.close();
            logger.log(Level.INFO, "Exiting readPeriod method of InstanceModel");
            return period;
        }

        /// <summary>
        /// Builds an Entity from a context's entity element: the identifier becomes a QName, and a
        /// nested segment or scenario becomes the entity's attributes. Each identifier node and its
        /// attributes are registered in NodesByPath under their Saxon path.
        /// </summary>
        private Entity ReadEntity(NodeInfo node, LocalDao dao, QueryContext context)
        {
            logger.log(Level.INFO, "Entering readEntity method of InstanceModel");
            Entity entity = new Entity();
            entity.SetName(node.getDisplayName());
            entity.SetLine(node.getLineNumber());
            AxisIterator children = node.iterateAxis(Axis.CHILD);
            while (children.moveNext())
            {
                NodeInfo child = (NodeInfo)children.current();
                string childName = child.getDisplayName();
                this.AddPrefix(childName);
                if (childName.Contains("identifier"))
                {
                    QName identifier = new QName();
                    identifier.SetLine(child.getLineNumber());
                    // The identifier's text is stored through SetPrefix and its scheme through
                    // SetLocalName. Each attribute also becomes a LinkReference whose href is the
                    // attribute's prefix, if it has one.
                    identifier.SetPrefix(child.getStringValue());
                    AxisIterator attributes = child.iterateAxis(Axis.ATTRIBUTE);
                    while (attributes.moveNext())
                    {
                        LinkReference reference = new LinkReference();
                        NodeInfo attribute = (NodeInfo)attributes.current();
                        string name = attribute.getDisplayName();
                        if (name.Contains(":"))
                        {
                            this.AddPrefix(name);
                            reference.SetHref(name.Substring(0, name.IndexOf(':')));
                        }
                        if (name.Contains("scheme"))
                        {
                            identifier.SetLocalName(attribute.getStringValue());
                            reference.SetLabel(name);
                            reference.SetRole(attribute.getStringValue());
                        }
                        // NodesByPath maps a node's path to the model object built from it, so
                        // later code can go from a node path to that object.
                        context.NodesByPath().put(Navigator.getPath(attribute), reference);
                        identifier.GetAttributes().put(name, reference);
                    }
                    attributes.close();
                    context.NodesByPath().put(Navigator.getPath(child), identifier);
                    entity.SetQName(identifier);
                }
                else if (childName.Contains("segment") || childName.Contains("scenario"))
                {
                    // A later segment or scenario child replaces an earlier one, since only one
                    // attribute object is kept.
                    entity.SetAttributes(this.ReadSegment(child, dao, context));
                }
            }
            children.close();
            logger.log(Level.INFO, "Exiting readEntity method of InstanceModel");
            return entity;
        }

        /// <summary>
        /// Builds a FootNote. Its value is raw markup copied from the instance file for any child
        /// elements, followed by the node's string value. Its attributes are stored under
        /// name-based setters.
        /// </summary>
        private FootNote ReadFootNote(NodeInfo node, string path)
        {
            logger.log(Level.INFO, "Entering readFootNote method of InstanceModel");
            FootNote footNote = new FootNote();
            footNote.SetLine(node.getLineNumber());
            footNote.SetLocalName(node.getDisplayName());
            string text = "";
            AxisIterator iterator;
            if (node.hasChildNodes())
            {
                iterator = node.iterateAxis(Axis.CHILD);
                while (iterator.moveNext())
                {
                    NodeInfo child = (NodeInfo)iterator.current();
                    try
                    {
                        // Each child adds a self-closing placeholder. ReadHtmlTagInsideTextContent
                        // then replaces the text with the markup copied from the file, so a
                        // footnote with no child elements never opens the file.
                        text = text + "<" + child.getDisplayName() + "/>";
                        if (!text.Equals(""))
                        {
                            text = this.ReadHtmlTagInsideTextContent(text, footNote.GetLine(), path, footNote.GetLocalName());
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.log(Level.ERROR, "Error in readFootNote method of InstanceModel:", ex);
                    }
                }
            }
            // The string value is appended even when markup was copied, so text inside child
            // elements can appear twice in the value.
            text = text + node.getStringValue();
            footNote.SetValue(text);
            iterator = node.iterateAxis(Axis.ATTRIBUTE);
            while (iterator.moveNext())
            {
                NodeInfo attribute = (NodeInfo)iterator.current();
                string name = attribute.getDisplayName();
                this.AddPrefix(name);
                // The first matching substring wins. "xlink:type" goes to Label, "xlink:role" to
                // Href, "xml:lang" to Role, "xlink:label" to Language and "id" to Content.
                // LinkLocator matches footnotes through Language and Content.
                if (name.Contains("type"))
                {
                    footNote.SetLabel(attribute.getStringValue());
                }
                else if (name.Contains("role"))
                {
                    footNote.SetHref(attribute.getStringValue());
                }
                else if (name.Contains("lang"))
                {
                    footNote.SetRole(attribute.getStringValue());
                }
                else if (name.Contains("label"))
                {
                    footNote.SetLanguage(attribute.getStringValue());
                }
                else if (name.Contains("id"))
                {
                    footNote.SetContent(attribute.getStringValue());
                }
            }
            iterator.close();
            logger.log(Level.INFO, "Exiting readFootNote method of InstanceModel");
            return footNote;
        }

        /// <summary>
        /// Returns true when the two nodes are deep-equal under Saxon's comparison, using the
        /// codepoint collation and the first node's configuration. A comparison that raises an
        /// XPathException counts as not equal.
        /// </summary>
        public virtual bool ValuesEqual(NodeInfo ni1, NodeInfo ni2)
        {
            try
            {
                return NodeSequenceComparer.DeepEquals(
                    (net.sf.saxon.om.SequenceIterator)net.sf.saxon.om.SingletonIterator.makeIterator(ni1),
                    (net.sf.saxon.om.SequenceIterator)net.sf.saxon.om.SingletonIterator.makeIterator(ni2),
                    new net.sf.saxon.sort.GenericAtomicComparer(net.sf.saxon.sort.CodepointCollator.getInstance(), ni1.getConfiguration().getConversionContext()),
                    ni1.getConfiguration(),
                    42);
            }
            catch (net.sf.saxon.trans.XPathException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the node's name followed by the names of its child nodes in document order. Only
        /// "#text" nodes are skipped, so comment or processing-instruction children appear under
        /// their DOM names.
        /// </summary>
        private java.util.List GetOrderOfElement(org.w3c.dom.Node node)
        {
            logger.log(Level.INFO, "Entering getOrderOfElement method of InstanceModel");
            java.util.ArrayList order = new java.util.ArrayList();
            order.add(node.getNodeName());
            org.w3c.dom.NodeList children = node.getChildNodes();
            for (int index = 0; index < children.getLength(); index++)
            {
                if (!children.item(index).getNodeName().Equals("#text"))
                {
                    order.add(children.item(index).getNodeName());
                }
            }
            logger.log(Level.INFO, "Exiting getOrderOfElement method of InstanceModel");
            return order;
        }

        /// <summary>
        /// Reads each top-level arcroleRef into an ArcroleRef, in document order. Unlike most
        /// readers, it records no prefixes in usedPrefixes.
        /// </summary>
        private java.util.ArrayList ReadArcRoleRef()
        {
            logger.log(Level.INFO, "Entering readArcRoleRef method of InstanceModel");
            java.util.ArrayList references = new java.util.ArrayList();
            try
            {
                XQResultSequence result = this.expression.executeQuery("let $x := /xbrli:xbrl/link:arcroleRef | /xbrli:xbrl/arcroleRef return $x");
                while (result.next())
                {
                    ArcroleRef reference = new ArcroleRef();
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        while (attributes.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)attributes.current();
                            string name = attribute.getDisplayName();
                            if (name.Contains("type"))
                            {
                                reference.Type(attribute.getStringValue());
                            }
                            else if (name.Contains("href"))
                            {
                                reference.Href(attribute.getStringValue());
                            }
                            else if (name == "role" || name.EndsWith(":role", StringComparison.Ordinal))
                            {
                                // An exact name or ":role" suffix test keeps "xlink:arcrole" and
                                // "arcroleURI" out of Role; the next test catches either spelling
                                // of the URI attribute.
                                reference.Role(attribute.getStringValue());
                            }
                            else if (name.Contains("arcRoleURI") || name.Contains("arcroleURI"))
                            {
                                reference.ArcRoleUri(attribute.getStringValue());
                            }
                        }
                        attributes.close();
                        reference.Line(node.getLineNumber());
                    }
                    references.add(reference);
                }
                result.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in readArcRoleRef method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readArcRoleRef method of InstanceModel");
            return references;
        }

        /// <summary>
        /// Applies the same suffix test as ChkSegment to descendants of scenario elements and sets
        /// IsCompiled2 when any name matches.
        /// </summary>
        private void ChkScenario(QueryContext context)
        {
            logger.log(Level.INFO, "Entering chkScenario method of InstanceModel");
            try
            {
                XQResultSequence result = this.expression.executeQuery(
                    "let $segment_contains := //*[name()='scenario']/descendant::*/xs:string(name()) \n" +
                    "return if(not(empty($segment_contains)))then( \n" +
                    "for $i in $segment_contains \n" +
                    "return if(ends-with($i,'context') or ends-with($i,'identifier') or \n" +
                    "ends-with($i,'segment') or ends-with($i,'startDate') or \n" +
                    "ends-with($i,'endDate') or ends-with($i,'instant') or \n" +
                    "ends-with($i,'forever') or ends-with($i,'item') or \n" +
                    "ends-with($i,'entity') or ends-with($i,'period') or \n" +
                    "ends-with($i,'scenario') or ends-with($i,'measure') or \n" +
                    "ends-with($i,'divide') or ends-with($i,'unit') or \n" +
                    "ends-with($i,'unitNumerator') or ends-with($i,'unitDenominator') or \n" +
                    "ends-with($i,'numerator') or ends-with($i,'denominator') or \n" +
                    "ends-with($i,'xbrl') or ends-with($i,'tuple'))then('error')else()) \n" +
                    "else()");
                if (result.next())
                {
                    context.IsCompiled2(true);
                }
                result.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in chkScenario method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting chkScenario method of InstanceModel");
        }

        /// <summary>
        /// Reads each top-level context into a ContextAnalyzer holding its id, entity, segment or
        /// scenario and period. Each is registered in NodesByPath and paired with a Binding in
        /// contextBindings. The returned list keeps document order, which FindDuplicateContexts
        /// relies on for its pair labels.
        /// </summary>
        private java.util.ArrayList ReadContextData(LocalDao dao, QueryContext context)
        {
            logger.log(Level.INFO, "Entering readContextData method of InstanceModel");
            java.util.ArrayList contexts = new java.util.ArrayList();
            try
            {
                XQResultSequence result = this.expression.executeQuery("let $x := /xbrli:xbrl/xbrli:context | /xbrli:xbrl/context return $x");
                while (result.next())
                {
                    // Runs before each context is built, not once per document.
                    ContextAnalyzer.InitializeStatics();
                    ContextAnalyzer analyzer = new ContextAnalyzer();
                    Binding binding = new Binding();
                    XQItem xqItem = result.getItem();
                    SaxonXQItem item = (SaxonXQItem)xqItem;
                    analyzer.SetItem(xqItem);
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        analyzer.SetXmlNode(node);
                        this.AddPrefix(node.getDisplayName());
                        analyzer.SetLine(node.getLineNumber());
                        AxisIterator iterator = node.iterateAxis(Axis.ATTRIBUTE);
                        while (iterator.moveNext())
                        {
                            LinkReference reference = new LinkReference();
                            NodeInfo attribute = (NodeInfo)iterator.current();
                            string name = attribute.getDisplayName();
                            // An attribute's prefix becomes the reference's href, so "xml:id"
                            // gives "xml". An unprefixed attribute keeps a null href.
                            if (name.Contains(":"))
                            {
                                this.AddPrefix(name);
                                reference.SetHref(name.Substring(0, name.IndexOf(':')));
                            }
                            // Any attribute name containing "id" sets the context id, and a later
                            // match overwrites an earlier one.
                            if (name.Contains("id"))
                            {
                                analyzer.SetId(attribute.getStringValue());
                                reference.SetLabel(name);
                                reference.SetRole(attribute.getStringValue());
                            }
                            context.NodesByPath().put(Navigator.getPath(attribute), reference);
                            // Every attribute, not only the id, is stored in GetDimensions under
                            // its name.
                            analyzer.GetDimensions().put(name, reference);
                        }
                        iterator.close();
                        iterator = node.iterateAxis(Axis.CHILD);
                        while (iterator.moveNext())
                        {
                            NodeInfo child = (NodeInfo)iterator.current();
                            string name = child.getDisplayName();
                            this.AddPrefix(name);
                            // Children are sorted by name substring in the order entity, segment
                            // or scenario, then period. A segment inside the entity is read by
                            // ReadEntity instead.
                            if (name.Contains("entity"))
                            {
                                analyzer.SetContext(this.ReadEntity(child, dao, context));
                            }
                            else if (name.Contains("segment") || name.Contains("scenario"))
                            {
                                analyzer.SetSegment(this.ReadSegment(child, dao, context));
                            }
                            else if (name.Contains("period"))
                            {
                                analyzer.SetPeriod(this.ReadPeriod(child));
                            }
                        }
                        iterator.close();
                        context.NodesByPath().put(Navigator.getPath(node), analyzer);
                    }
                    // A context whose node is not a NodeInfo still gets a binding, but its id
                    // stays unset.
                    binding.SetDataType(analyzer);
                    binding.SetKey(analyzer.GetId());
                    contexts.add(analyzer);
                    this.contextBindings.add(binding);
                }
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in readContextData method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readContextData method of InstanceModel");
            return contexts;
        }

        /// <summary>
        /// Returns the group (GetPeriodType) of the first concept, in dao's schema order, whose
        /// local name matches the text after the colon; a name without a colon is used whole.
        /// Returns "" when no schema has the concept.
        /// </summary>
        private string GetSubGrp(string name, LocalDao dao)
        {
            logger.log(Level.INFO, "Entering getSubGrp method, of InstanceModel");
            ConceptItem probe = new ConceptItem();
            probe.SetName(name.Substring(name.IndexOf(':') + 1));
            java.util.List documents = dao.SchemaDocuments();
            for (int m = 0; m < documents.size(); m++)
            {
                Document document = (Document)documents.get(m);
                if (document.Elements().contains(probe))
                {
                    int index = document.Elements().indexOf(probe);
                    if (index != -1)
                    {
                        ConceptItem concept = (ConceptItem)document.Elements().get(index);
                        logger.log(Level.INFO, "Exiting getSubGrp method, of InstanceModel");
                        return concept.GetPeriodType();
                    }
                }
            }
            logger.log(Level.INFO, "Exiting getSubGrp method, of InstanceModel");
            return "";
        }

        /// <summary>
        /// Builds a Locator from a loc element. The first matching substring wins: "xlink:type"
        /// goes to Title, "xlink:role" to Value, "xlink:href" to NamespaceUri, and a name ending in
        /// "label" to Href.
        /// </summary>
        private Locator ReadLocator(NodeInfo node)
        {
            logger.log(Level.INFO, "Entering readLocator method of InstanceModel");
            Locator locator = new Locator();
            locator.SetLocalName(node.getDisplayName());
            locator.SetLine(node.getLineNumber());
            AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
            while (attributes.moveNext())
            {
                NodeInfo attribute = (NodeInfo)attributes.current();
                string name = attribute.getDisplayName();
                this.AddPrefix(name);
                if (name.Contains("type"))
                {
                    locator.SetTitle(attribute.getStringValue());
                }
                else if (name.Contains("role"))
                {
                    locator.SetValue(attribute.getStringValue());
                }
                else if (name.Contains("href"))
                {
                    locator.SetNamespaceUri(attribute.getStringValue());
                }
                else if (name.EndsWith("label", StringComparison.Ordinal))
                {
                    locator.SetHref(attribute.getStringValue());
                }
            }
            attributes.close();
            logger.log(Level.INFO, "Exiting readLocator method of InstanceModel");
            return locator;
        }

        /// <summary>
        /// Builds a Segment from a segment or scenario element. Explicit or implicit members become
        /// DimensionKeys, typed members become ContextRefs, and any other child marks the segment
        /// valid and, when its concept is an item or tuple, dirty. Every node read is registered in
        /// NodesByPath.
        /// </summary>
        private Segment ReadSegment(NodeInfo node, LocalDao dao, QueryContext context)
        {
            logger.log(Level.INFO, "Entering readSegment method of InstanceModel");
            Segment segment = new Segment();
            segment.SetSegmentType(node.getDisplayName());
            segment.SetName(node.getDisplayName());
            segment.SetLine(node.getLineNumber());
            segment.SetNode(node);
            AxisIterator children = node.iterateAxis(Axis.CHILD);
            while (children.moveNext())
            {
                NodeInfo child = (NodeInfo)children.current();
                string childName = child.getDisplayName();
                this.AddPrefix(childName);
                // Text values are passed too, so a member value such as "dim:North" records "dim"
                // as used.
                this.AddPrefix(child.getStringValue());
                // The element's name, line and trimmed text go into the DimensionKey as dimension,
                // priority and value.
                if (childName.Contains("explicitMember") || childName.Contains("implicitMember"))
                {
                    DimensionKey member = new DimensionKey();
                    member.SetDimension(childName);
                    member.SetPriority(child.getLineNumber());
                    member.SetValue(child.getStringValue().Trim());
                    AxisIterator attributes = child.iterateAxis(Axis.ATTRIBUTE);
                    while (attributes.moveNext())
                    {
                        LinkReference reference = new LinkReference();
                        NodeInfo attribute = (NodeInfo)attributes.current();
                        string name = attribute.getDisplayName();
                        if (name.Contains(":"))
                        {
                            this.AddPrefix(name);
                            reference.SetHref(name.Substring(0, name.IndexOf(':')));
                        }
                        this.AddPrefix(attribute.getStringValue());
                        // Member and Label take each attribute in turn, so the last attribute
                        // wins. With the usual single dimension attribute, that value is the
                        // dimension QName.
                        member.SetMember(attribute.getStringValue().Trim());
                        member.SetLabel(name);
                        reference.SetLabel(name);
                        reference.SetRole(attribute.getStringValue());
                        member.GetAttributes().put(name, reference);
                        context.NodesByPath().put(Navigator.getPath(attribute), reference);
                    }
                    attributes.close();
                    context.NodesByPath().put(Navigator.getPath(child), member);
                    segment.GetExplicitMembers().add(member);
                }
                else if (childName.Contains("typedMember"))
                {
                    // The name, line and trimmed text become EntityId, Index and Scenario. The
                    // trimmed value of the last attribute becomes Period.
                    ContextRef typedMember = new ContextRef();
                    typedMember.SetEntityId(childName);
                    typedMember.SetIndex(child.getLineNumber());
                    typedMember.SetScenario(child.getStringValue().Trim());
                    AxisIterator attributes = child.iterateAxis(Axis.ATTRIBUTE);
                    while (attributes.moveNext())
                    {
                        LinkReference reference = new LinkReference();
                        NodeInfo attribute = (NodeInfo)attributes.current();
                        string name = attribute.getDisplayName();
                        if (name.Contains(":"))
                        {
                            this.AddPrefix(name);
                            reference.SetHref(name.Substring(0, name.IndexOf(':')));
                        }
                        this.AddPrefix(attribute.getStringValue());
                        typedMember.SetPeriod(attribute.getStringValue().Trim());
                        reference.SetLabel(name);
                        reference.SetRole(attribute.getStringValue());
                        typedMember.GetAttributes().put(name, reference);
                        context.NodesByPath().put(Navigator.getPath(attribute), reference);
                    }
                    attributes.close();
                    // Each named child element is registered under its own path. Node keeps the
                    // last one, and text nodes are skipped because their display name is empty.
                    AxisIterator values = child.iterateAxis(Axis.CHILD);
                    while (values.moveNext())
                    {
                        NodeInfo value = (NodeInfo)values.current();
                        if (!value.getDisplayName().Equals(""))
                        {
                            this.AddPrefix(value.getDisplayName());
                            this.AddPrefix(value.getStringValue());
                            typedMember.SetNode(value);
                            context.NodesByPath().put(Navigator.getPath(value), value);
                        }
                    }
                    context.NodesByPath().put(Navigator.getPath(child), typedMember);
                    segment.GetDimensions().add(typedMember);
                }
                else if (childName.Length != 0)
                {
                    // Any other named child marks the segment valid. Its own children's names and
                    // values are added to the prefix set.
                    segment.SetValid(true);
                    if (child.hasChildNodes())
                    {
                        AxisIterator values = child.iterateAxis(Axis.CHILD);
                        while (values.moveNext())
                        {
                            NodeInfo value = (NodeInfo)values.current();
                            this.AddPrefix(value.getDisplayName());
                            this.AddPrefix(value.getStringValue());
                        }
                        values.close();
                    }
                    // GetSubGrp matches by local name only, so a child whose local name matches an
                    // item or tuple concept in any loaded schema makes the segment dirty.
                    string substitutionGroup = this.GetSubGrp(childName, dao);
                    if (substitutionGroup.Equals("xbrli:item", StringComparison.OrdinalIgnoreCase) || substitutionGroup.Equals("xbrli:tuple", StringComparison.OrdinalIgnoreCase))
                    {
                        segment.SetDirty(true);
                    }
                }
            }
            children.close();
            logger.log(Level.INFO, "Exiting readSegment method of InstanceModel");
            // The segment itself is registered after its children, under the segment node's path.
            context.NodesByPath().put(Navigator.getPath(node), segment);
            return segment;
        }

        /// <summary>
        /// Reads each top-level roleRef into a RoleReference. Attributes are sorted by name: "type"
        /// to Type, "href" to Href, an exact or ":role" name to Role, and "roleURI" to ArcRole.
        /// Like ReadArcRoleRef, it records no prefixes.
        /// </summary>
        private java.util.ArrayList ReadRoleRefData()
        {
            logger.log(Level.INFO, "Entering readRoleRefData method,which takes NodeList as parameter, of LinkBaseDocument");
            java.util.ArrayList references = new java.util.ArrayList();
            try
            {
                XQResultSequence result = this.expression.executeQuery("let $x := /xbrli:xbrl/link:roleRef | /xbrli:xbrl/roleRef return $x");
                while (result.next())
                {
                    RoleReference reference = new RoleReference();
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
                        while (attributes.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)attributes.current();
                            string name = attribute.getDisplayName();
                            if (name.Contains("type"))
                            {
                                reference.SetType(attribute.getStringValue());
                            }
                            else if (name.Contains("href"))
                            {
                                reference.SetHref(attribute.getStringValue());
                            }
                            else if (name == "role" || name.EndsWith(":role", StringComparison.Ordinal))
                            {
                                reference.SetRole(attribute.getStringValue());
                            }
                            else if (name.Contains("roleURI"))
                            {
                                reference.SetArcRole(attribute.getStringValue());
                            }
                        }
                        attributes.close();
                        reference.SetLine(node.getLineNumber());
                    }
                    references.add(reference);
                }
                result.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in readRoleRefData method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting from readRoleRefData method of LinkBaseDocument ");
            return references;
        }

        /// <summary>
        /// Reads each top-level unit into a Unit with its id and measures. Plain measures and
        /// numerator measures go to GetMeasure1, and denominator measures to GetMeasure2.
        /// Namespaces in scope on units and their children are collected into unitNamespaces, while
        /// those of plain measure elements go straight into NamespaceAttributes.
        /// </summary>
        private java.util.ArrayList ReadUnitData(QueryContext context)
        {
            logger.log(Level.INFO, "Entering readUnitData method of InstanceModel");
            java.util.ArrayList units = new java.util.ArrayList();
            try
            {
                XQResultSequence result = this.expression.executeQuery("let $x := /xbrli:xbrl/xbrli:unit | /xbrli:xbrl/unit return $x");
                while (result.next())
                {
                    Unit unit = new Unit();
                    XQItem xqItem = result.getItem();
                    SaxonXQItem item = (SaxonXQItem)xqItem;
                    unit.SetItem(xqItem);
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        unit.SetLine(node.getLineNumber());
                        this.AddPrefix(node.getDisplayName());
                        // The namespace axis returns every namespace in scope, inherited ones
                        // included, so each unit adds the root's declarations to unitNamespaces as
                        // well.
                        AxisIterator iterator = node.iterateAxis(Axis.NAMESPACE);
                        while (iterator.moveNext())
                        {
                            NodeInfo ns = (NodeInfo)iterator.current();
                            this.unitNamespaces.put(ns.getStringValue(), ns.getDisplayName());
                        }
                        iterator = node.iterateAxis(Axis.ATTRIBUTE);
                        while (iterator.moveNext())
                        {
                            NodeInfo attribute = (NodeInfo)iterator.current();
                            this.AddPrefix(attribute.getDisplayName());
                            if (attribute.getDisplayName().Contains("id"))
                            {
                                unit.SetUnitId(attribute.getStringValue());
                            }
                        }
                        iterator.close();
                        iterator = node.iterateAxis(Axis.CHILD);
                        while (iterator.moveNext())
                        {
                            NodeInfo child = (NodeInfo)iterator.current();
                            AxisIterator childNamespaces = child.iterateAxis(Axis.NAMESPACE);
                            while (childNamespaces.moveNext())
                            {
                                NodeInfo ns = (NodeInfo)childNamespaces.current();
                                this.unitNamespaces.put(ns.getStringValue(), ns.getDisplayName());
                            }
                            this.AddPrefix(child.getDisplayName());
                            // For a divide of "iso4217:USD" over "xbrli:shares", Measure1 ends as
                            // ["iso4217:USD"] and Measure2 as ["xbrli:shares"]. Divide, Numerator
                            // and Denominator store the element names.
                            if (child.getDisplayName().Contains("divide"))
                            {
                                unit.SetDivide(child.getDisplayName());
                                AxisIterator parts = child.iterateAxis(Axis.CHILD);
                                while (parts.moveNext())
                                {
                                    NodeInfo part = (NodeInfo)parts.current();
                                    this.AddPrefix(part.getDisplayName());
                                    if (part.getDisplayName().Contains("unitNumerator"))
                                    {
                                        unit.SetNumerator(part.getDisplayName());
                                        AxisIterator measures = part.iterateAxis(Axis.CHILD);
                                        while (measures.moveNext())
                                        {
                                            NodeInfo measure = (NodeInfo)measures.current();
                                            this.AddPrefix(measure.getDisplayName());
                                            this.AddPrefix(measure.getStringValue());
                                            if (measure.getDisplayName().Contains("measure"))
                                            {
                                                unit.GetMeasure1().add(measure.getStringValue());
                                            }
                                        }
                                        measures.close();
                                    }
                                    else if (part.getDisplayName().Contains("unitDenominator"))
                                    {
                                        unit.SetDenominator(part.getDisplayName());
                                        AxisIterator measures = part.iterateAxis(Axis.CHILD);
                                        while (measures.moveNext())
                                        {
                                            NodeInfo measure = (NodeInfo)measures.current();
                                            this.AddPrefix(measure.getDisplayName());
                                            this.AddPrefix(measure.getStringValue());
                                            if (measure.getDisplayName().Contains("measure"))
                                            {
                                                unit.GetMeasure2().add(measure.getStringValue());
                                            }
                                        }
                                        measures.close();
                                    }
                                }
                                parts.close();
                            }
                            else if (child.getDisplayName().Contains("measure"))
                            {
                                // These entries use the same value-to-name layout as the root
                                // attributes, but hold namespace URIs mapped to prefixes.
                                AxisIterator measureNamespaces = child.iterateAxis(Axis.NAMESPACE);
                                while (measureNamespaces.moveNext())
                                {
                                    NodeInfo ns = (NodeInfo)measureNamespaces.current();
                                    context.NamespaceAttributes.put(ns.getStringValue(), ns.getDisplayName());
                                }
                                this.AddPrefix(child.getStringValue());
                                unit.GetMeasure1().add(child.getStringValue());
                            }
                        }
                        iterator.close();
                    }
                    units.add(unit);
                }
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in readUnitData method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting readUnitData method of InstanceModel");
            return units;
        }

        /// <summary>
        /// Reads the root's remaining children, skipping reference, context, footnoteLink and unit
        /// elements, into Element trees. It splits them into facts and tuples on the QueryContext.
        /// Both lists are set even when the query fails, possibly empty.
        /// </summary>
        private void ReadElements(LocalDao dao, QueryContext context)
        {
            java.util.ArrayList items = new java.util.ArrayList();
            java.util.ArrayList tuples = new java.util.ArrayList();
            try
            {
                XQResultSequence result = this.expression.executeQuery("let $x := /xbrli:xbrl/* | /xbrl/* return $x");
                while (result.next())
                {
                    XQItem xqItem = result.getItem();
                    SaxonXQItem item = (SaxonXQItem)xqItem;
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        string name = node.getDisplayName();
                        this.AddPrefix(name);
                        // Excluded names are matched exactly in their "link:", "xbrli:" or
                        // unprefixed forms, or by ":name" suffix, so "ns:unit" is skipped while
                        // "ns:myunit" is read as a fact.
                        if (name != "link:schemaRef" && name != "link:linkbaseRef" && name != "link:arcroleRef" && name != "link:roleRef" && name != "xbrli:context" && name != "link:footnoteLink" && name != "xbrli:unit"
                            && name != "schemaRef" && name != "linkbaseRef" && name != "arcroleRef" && name != "roleRef" && name != "context" && name != "footnoteLink" && name != "unit"
                            && !name.EndsWith(":schemaRef", StringComparison.Ordinal) && !name.EndsWith(":linkbaseRef", StringComparison.Ordinal) && !name.EndsWith(":arcroleRef", StringComparison.Ordinal) && !name.EndsWith(":roleRef", StringComparison.Ordinal) && !name.EndsWith(":context", StringComparison.Ordinal) && !name.EndsWith(":footnoteLink", StringComparison.Ordinal) && !name.EndsWith(":unit", StringComparison.Ordinal))
                        {
                            Element element = this.ReadElement(dao, xqItem);
                            // Elements with sequence 0 become facts and those ReadElement marked 1
                            // become tuples. Any other value is dropped.
                            if (element.GetSequence() == 0)
                            {
                                AxisIterator namespaces = node.iterateAxis(Axis.NAMESPACE);
                                while (namespaces.moveNext())
                                {
                                    NodeInfo ns = (NodeInfo)namespaces.current();
                                    // Sets BaseUri from the namespace whose prefix ends with the
                                    // element's prefix, so "us" in "us:Assets" also matches a
                                    // "bus" prefix. The loop does not stop, so the last match
                                    // wins. An unprefixed element compares its whole name.
                                    if (ns.getDisplayName().EndsWith(element.GetName().Split(':')[0], StringComparison.Ordinal))
                                    {
                                        element.SetBaseUri(ns.getStringValue());
                                    }
                                }
                                namespaces.close();
                                items.add(element);
                            }
                            else if (element.GetSequence() == 1)
                            {
                                tuples.add(element);
                            }
                        }
                    }
                }
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            context.Facts(items);
            context.Tuples(tuples);
        }

        /// <summary>
        /// Follows a concept's group chain through dao's schemas until a concept whose group is one
        /// of the base kinds tested below, and returns that concept. For "a:X" in group "b:Y",
        /// where Y is in group "xbrli:tuple", it returns the concept Y. It returns null when
        /// nothing matches or any exception occurs.
        /// </summary>
        private ConceptItem FindConcept(string qualifiedName, LocalDao dao)
        {
            string[] parts = qualifiedName.Split(':');
            ConceptItem probe = new ConceptItem();
            try
            {
                // A name without a colon has no parts[1]; the exception is swallowed and the probe
                // keeps no name.
                probe.SetName(parts[1]);
            }
            catch (Exception)
            {
            }
            java.util.List documents = dao.SchemaDocuments();
            try
            {
                for (int index = 0; index < documents.size(); index++)
                {
                    Document document = (Document)documents.get(index);
                    if (!document.Elements().contains(probe))
                    {
                        continue;
                    }
                    ConceptItem concept = (ConceptItem)document.Elements().get(document.Elements().indexOf(probe));
                    string group = concept.GetPeriodType();
                    // A group starting with "xl:" or containing one of these base names ends the
                    // search, and this concept is returned, not the one it names.
                    if (group.StartsWith("xl:", StringComparison.Ordinal) || group.Contains("xbrli:tuple") || group.Contains("xbrli:item") || group.Contains("xbrldt:hypercubeItem") || group.Contains("xbrldt:dimensionItem") || group.Contains("link:part"))
                    {
                        return concept;
                    }
                    if (group.Length != 0)
                    {
                        // A group not yet resolved is looked up as a concept itself. When that
                        // lookup fails, the search continues with the later schema documents.
                        ConceptItem baseConcept = this.FindConcept(group, dao);
                        if (baseConcept != null)
                        {
                            return baseConcept;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Builds an Arc2 from a footnoteArc. The first matching substring wins: "xlink:type" goes
        /// to Label, "xlink:arcrole" to Type, "xlink:from" to Role, "xlink:to" to Href and "order"
        /// to Prefix.
        /// </summary>
        private Arc2 ReadFootNoteArc(NodeInfo node)
        {
            logger.log(Level.INFO, "Entering readFootNoteArcs method of InstanceModel");
            Arc2 arc = new Arc2();
            arc.SetLocalName(node.getDisplayName());
            arc.SetLine(node.getLineNumber());
            AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
            while (attributes.moveNext())
            {
                NodeInfo attribute = (NodeInfo)attributes.current();
                string name = attribute.getDisplayName();
                this.AddPrefix(name);
                if (name.Contains("type"))
                {
                    arc.SetLabel(attribute.getStringValue());
                }
                else if (name.Contains("arcrole"))
                {
                    arc.SetType(attribute.getStringValue());
                }
                else if (name.Contains("from"))
                {
                    arc.SetRole(attribute.getStringValue());
                }
                else if (name.Contains("to"))
                {
                    arc.SetHref(attribute.getStringValue());
                }
                else if (name.Contains("order"))
                {
                    arc.SetPrefix(attribute.getStringValue());
                }
            }
            attributes.close();
            logger.log(Level.INFO, "Exiting readFootNoteArcs method of InstanceModel");
            return arc;
        }

        /// <summary>
        /// Returns true only when the root's first child element is a schemaRef, in unprefixed or
        /// "link:" form. A failed query returns false.
        /// </summary>
        private bool IsFirstChild()
        {
            try
            {
                logger.log(Level.INFO, "Entering isFirstChild method of InstanceModel");
                XQResultSequence result = this.expression.executeQuery("let $x := /xbrli:xbrl/* | /xbrl/* return $x");
                if (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        if (node.getDisplayName() == "link:schemaRef" || node.getDisplayName() == "schemaRef")
                        {
                            return true;
                        }
                    }
                }
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in isFirstChild method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting isFirstChild method of InstanceModel");
            return false;
        }

        /// <summary>
        /// Returns true when the document element is named "xbrl" or ends with ":xbrl". In that
        /// case it also stores the root's name and child order in Results, and copies each root
        /// attribute as value mapped to name into NamespaceAttributes. ReadNameSpaceList depends on
        /// that copy.
        /// </summary>
        private bool IsRoot(QueryContext context)
        {
            try
            {
                logger.log(Level.INFO, "Entering isRoot method of InstanceModel");
                XQResultSequence result = this.expression.executeQuery("let $x := /* return $x");
                if (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        if (node.getDisplayName().EndsWith(":xbrl", StringComparison.Ordinal) || node.getDisplayName() == "xbrl")
                        {
                            org.w3c.dom.NamedNodeMap attributes = item.getNode().getAttributes();
                            context.Results(this.GetOrderOfElement(item.getNode()));
                            for (int index = 0; index < attributes.getLength(); index++)
                            {
                                // Keying by value means two attributes with the same value keep
                                // only the later name.
                                context.NamespaceAttributes.put(attributes.item(index).getNodeValue(), attributes.item(index).getNodeName());
                            }
                            return true;
                        }
                    }
                }
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in isRoot method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting isRoot method of InstanceModel");
            return false;
        }

        /// <summary>
        /// Returns the first concept, in dao's schema order, whose local name equals the text after
        /// the first colon. An unprefixed name, or one absent from every schema, returns null.
        /// </summary>
        private ConceptItem GetConcept(string name, LocalDao dao)
        {
            java.util.List documents = dao.SchemaDocuments();
            ConceptItem probe = new ConceptItem();
            if (name.Contains(":"))
            {
                probe.SetName(name.Substring(name.IndexOf(':') + 1));
                for (int index = 0; index < documents.size(); index++)
                {
                    Document document = (Document)documents.get(index);
                    if (document.Elements().contains(probe))
                    {
                        return (ConceptItem)document.Elements().get(document.Elements().indexOf(probe));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true when any element named element exists anywhere in the document, under the
        /// xs or xsd prefix or unprefixed (which the default namespace set in LoadDocument maps to
        /// the instance namespace).
        /// </summary>
        private bool IsInvalidElement()
        {
            try
            {
                logger.log(Level.INFO, "Entering isInvalidElement method of InstanceModel");
                XQResultSequence result = this.expression.executeQuery("let $x := //xs:element | //xsd:element | //element return $x");
                if (result.next())
                {
                    logger.log(Level.INFO, "Exiting isInvalidElement method of InstanceModel");
                    return true;
                }
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in isInvalidElement method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting isInvalidElement method of InstanceModel");
            return false;
        }

        private void AddUnitNameSpaceList(QueryContext context)
        {
            logger.log(Level.INFO, "Entering addUnitNameSpaceList method, of InstanceModel");
            java.util.Iterator keys = this.unitNamespaces.keySet().iterator();
            while (keys.hasNext())
            {
                string uri = (string)keys.next();
                // Existing NamespaceAttributes entries take precedence over unit namespaces.
                if (!context.NamespaceAttributes.containsKey(uri))
                {
                    context.NamespaceAttributes.put(uri, (string)this.unitNamespaces.get(uri));
                }
            }
            logger.log(Level.INFO, "Exiting addUnitNameSpaceList method, of InstanceModel");
        }

        /// <summary>
        /// Returns the directory part of the root's xml:base, up to and including the last slash.
        /// "schemas/sub/file.xsd" gives "schemas/sub/". A value with no slash gives "", and a bare
        /// "/" is also rejected by the length test, so the result is "".
        /// </summary>
        private string InstanceRootBase()
        {
            try
            {
                logger.log(Level.INFO, "Entering instanceRootBase method of InstanceModel");
                XQResultSequence result = this.expression.executeQuery("let $x := /xbrli:xbrl/@xml:base return $x");
                while (result.next())
                {
                    SaxonXQItem item = (SaxonXQItem)result.getItem();
                    if (item.getSaxonItem() is NodeInfo)
                    {
                        NodeInfo node = (NodeInfo)item.getSaxonItem();
                        string baseUri = node.getStringValue();
                        // With no slash, LastIndexOf is -1 and the substring is empty. Only a
                        // result longer than one character is returned; otherwise the loop falls
                        // through to "".
                        baseUri = baseUri.Substring(0, baseUri.LastIndexOf('/') + 1).Trim();
                        if (baseUri.Length > 1)
                        {
                            logger.log(Level.INFO, "Exiting instanceRootBase method of InstanceModel");
                            return baseUri;
                        }
                    }
                }
                result.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, "Error in instanceRootBase method of InstanceModel:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting instanceRootBase method of InstanceModel");
            return "";
        }
    }
}

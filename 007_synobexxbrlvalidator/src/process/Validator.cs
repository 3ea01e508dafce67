/*
 * Validates XBRL instance documents and inline XBRL (.xhtml) documents, started either from the
 * command line through main or by callers through the public validate and standalone methods. Raw
 * arguments are first normalised by getFilePath into a list whose first entry is the document path
 * and whose other entries are option tokens. setAppPath stores a taxonomy root in the static
 * SharedDAO, which also holds the shared data and the label linkbases that runs reuse. A typical
 * run loads a LocalDao, groups it and validates arcs. It stops with a fileNotFound report when
 * Batches2 is non-empty; otherwise it validates the schema set, switches flags on in setFlag and
 * runs the enabled check groups on threads. ErrorModel then either writes the report to a file or
 * returns it as XML.
 */
using System;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.ElementValidators;
using synobex.xbrl.validator.SchemaValidation;
using synobex.xbrl.validator.util;
using ikvm.extensions;
using java.io;
using javax.xml.parsers;
using net.sf.saxon.trans;
using org.apache.commons.lang;
using org.apache.log4j;
using org.xml.sax;

namespace synobex.xbrl.validator.process
{
    public class Validator
    {
        /// <summary>
        /// One log4j logger is shared by every instance and by the static helpers. Nearly every
        /// method writes an INFO entry line and an INFO exit line, so INFO output grows with each
        /// call and each recursion level.
        /// </summary>
        private static readonly Logger logger = Logger.getLogger(ikvm.@internal.ClassLiteral<Validator>.Value);
        /// <summary>
        /// One loader serves both the shared data and each document. It lives as long as the
        /// Validator, so overloads called on the same instance share it, while cross-run state sits
        /// in the static SharedDAO.
        /// </summary>
        private DiscoverFiles discoverFiles;

        /// <summary>
        /// Writes only the INFO entry and exit lines. The standalone services call it right after
        /// their garbage collection request.
        /// </summary>
        public static void getMemory()
        {
            logger.log(Level.INFO, "Entering getMemory method of Validator.");
            logger.log(Level.INFO, "Exiting getMemory method of Validator.");
        }

        /// <summary>
        /// Command-line entry. With no arguments it prints the usage text and exits with status 0.
        /// Otherwise it prints the start time in whole seconds, sets APPPATH, loads shared data and
        /// validates, then prints the end time, so the two numbers give the elapsed seconds.
        /// </summary>
        public static void main(string[] args)
        {
            logger.log(Level.INFO, "Entering Main method of Validator.");
            Validator validator = new Validator();
            if (args.Length == 0)
            {
                // getFilePath also accepts -ixbrl, -taxpath, -instance, -frtaDisable and
                // -schemaDisable, which this usage text does not list.
                java.lang.System.@out.print("Invalid Parameters\nMandatory\n");
                java.lang.System.@out.print("\t<fileName> : Absolute path of the XBRL document to be validated\n\n");
                java.lang.System.@out.print("Optional\n\t-all     \t\t: Run All specification checks (will not validate imported taxonomies\n");
                java.lang.System.@out.print("Optional\n\t-xbrl     \t: Run XBRL checks\n");
                java.lang.System.@out.print("Optional\n\t-fris    \t\t: Run FRIS checks\n");
                java.lang.System.@out.print("Optional\n\t-frta    \t\t: Run FRTA checks\n");
                java.lang.System.@out.print("Optional\n\t-dimension    : Run Dimension checks\n");
                java.lang.System.@out.print("Optional\n\t-usgaap    \t: Run Edgar manual checks\n");
                java.lang.System.@out.print("Optional\n\t-veldalix    \t    : Run VELDALIX checks\n");
                java.lang.System.@out.print("Optional\n\t-import    \t: Validate imported taxanomies.\n");
                java.lang.System.@out.print("Optional\n\t-inconsistency : Run inconsistency checks\n");
                java.lang.System.@out.print("Optional\n\t-formula : Run formula checks\n");
                java.lang.System.exit(0);
            }
            // Milliseconds are divided as long integers, so 5999 ms prints 5. The start and end
            // lines therefore differ only when a whole second boundary is crossed.
            java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000L);
            // APPPATH is set before any document is loaded, because later steps build paths from
            // it: the XSLT stylesheet path in the inline routes, and the label file paths in
            // readUSGAAPLabelData.
            validator.setAppPath(args);
            validator.startService();
            java.util.List filePath = java.util.Arrays.asList(args);
            // This normalised copy only chooses the route; the raw args array is passed on below
            // and normalised again inside. For example, the tokens 'C:/a' and 'b.xhtml' join into
            // 'C:/a b.xhtml', which takes the inline route.
            filePath = getFilePath(filePath);
            // string.EndsWith with one argument is case-sensitive, so only lower-case .xhtml or
            // .example suffixes select inline handling. A file ending in '.XHTML' goes through
            // validateSingle.
            if (((string)filePath.get(0)).EndsWith(".xhtml") || ((string)filePath.get(0)).EndsWith(".example"))
            {
                // The inline route for the array writes its report to a file through
                // prepareErrorFile and closes the document Writer in a finally block.
                validator.validateIxbrl(args);
            }
            else
            {
                // Any other suffix, such as .xml, is treated as an instance document and handled
                // by validateSingle.
                validator.validateSingle(args);
            }
            java.lang.System.@out.println(java.lang.System.currentTimeMillis() / 1000L);
            logger.log(Level.INFO, "Exiting Main method of Validator.");
        }

        /// <summary>
        /// Each Validator gets its own DiscoverFiles. State that outlives a run is kept in
        /// SharedDAO, not in the instance.
        /// </summary>
        public Validator()
        {
            this.discoverFiles = new DiscoverFiles();
        }

        /// <summary>
        /// Builds the report XML for a finished run and returns it. If Batches2 holds entries, a
        /// fileNotFound code is added under type XBRL and filed under the context's file name, or
        /// under the first schema document's key when there is no context. Empty keys are then
        /// pruned and the whole error table is serialised by ErrorModel.GetErrorXml.
        /// </summary>
        public virtual string getErrors(LocalDao document)
        {
            logger.log(Level.INFO, "Entering getErrors method of Validator.");
            if (document.Batches2().size() > 0)
            {
                java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                java.util.TreeMap errorCodes;
                if (document.Context() != null)
                {
                    // commons-lang escapeHtml escapes file names before they are used as keys, so
                    // 'a&b.xml' is filed as 'a&amp;b.xml'.
                    errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                }
                else
                {
                    // Without a context, SchemaDocuments needs at least one entry, because get(0)
                    // on an empty list throws IndexOutOfBoundsException.
                    errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                }
                // The whole Batches2 collection is rendered with ToString as a single detail, so
                // all missing files share one fileNotFound entry.
                ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
            }
            // Pruning runs on every call, including calls where Batches2 is empty and nothing was
            // added here.
            ErrorModel.RemoveEmptyKeys(document.Errors());
            logger.log(Level.INFO, "Exiting getErrors method of Validator.");
            return ErrorModel.GetErrorXml(document);
        }

        /// <summary>
        /// Splits raw tokens into [document path, options...]. Tokens not in knownOptions are
        /// joined with single spaces into one path, which rebuilds a path that the shell split on
        /// spaces. Known options keep their order. The tokens after -taxpath, up to the next known
        /// option, are joined into one taxonomy path placed directly after it. Matching uses exact,
        /// case-sensitive equality.
        /// </summary>
        private static java.util.List getFilePath(java.util.List list)
        {
            string documentPath = "";
            string taxonomyPath = "";
            java.util.ArrayList options = new java.util.ArrayList();
            java.util.ArrayList knownOptions = new java.util.ArrayList();
            knownOptions.add("-all");
            knownOptions.add("-xbrl");
            knownOptions.add("-fris");
            knownOptions.add("-frta");
            knownOptions.add("-import");
            knownOptions.add("-inconsistency");
            knownOptions.add("-usgaap");
            knownOptions.add("-dimension");
            knownOptions.add("-veldalix");
            knownOptions.add("-ixbrl");
            knownOptions.add("-taxpath");
            knownOptions.add("-instance");
            knownOptions.add("-frtaDisable");
            knownOptions.add("-formula");
            knownOptions.add("-schemaDisable");
            // Example: 'C:/My', 'Docs/a.xml', '-all', '-taxpath', 'D:/tax', 'dir', '-xbrl' gives
            // the document path 'C:/My Docs/a.xml ' and then the options '-all' and '-taxpath'.
            // The inner loop collects 'D:/tax dir', adds it when it sees '-xbrl' ahead, then adds
            // '-xbrl' and breaks. The result is 'C:/My Docs/a.xml', '-all', '-taxpath', 'D:/tax
            // dir', '-xbrl'.
            for (int i = 0; i < list.size(); ++i)
            {
                // Unknown tokens go into the document path wherever they appear, even after
                // options, so a misspelt option becomes part of the path.
                if (!knownOptions.contains(list.get(i)))
                {
                    // Each token is followed by one space, so 'a' and 'b' build 'a b ' before the
                    // final Trim.
                    documentPath = documentPath + (string)list.get(i) + " ";
                }
                else if (((string)list.get(i)).Equals("-taxpath"))
                {
                    options.add((string)list.get(i));
                    // The inner loop consumes the taxonomy tokens and advances the outer index i
                    // in step with them, so these tokens are not revisited as document-path
                    // tokens.
                    for (int j = i + 1; j < list.size(); ++j)
                    {
                        // The next known option ends the taxonomy path. That option is added here
                        // and i is moved onto it, so the outer ++i continues after it. If -taxpath
                        // is directly followed by a known option, no path entry is added and that
                        // option takes the slot after -taxpath.
                        if (knownOptions.contains(list.get(j)))
                        {
                            i = j;
                            options.add(((string)list.get(j)).Trim());
                            break;
                        }
                        taxonomyPath = taxonomyPath + (string)list.get(j) + " ";
                        ++i;
                        // The collected path is added once, either when the next token is a known
                        // option or when the list ends; otherwise the loop keeps collecting.
                        if (i + 1 < list.size())
                        {
                            if (!knownOptions.contains(list.get(i + 1)))
                            {
                                continue;
                            }
                            options.add(taxonomyPath.Trim());
                        }
                        else
                        {
                            // The list ended inside the taxonomy path, so what was collected is
                            // added now. A trailing -taxpath with nothing after it adds no path
                            // entry at all.
                            options.add(taxonomyPath.Trim());
                        }
                    }
                }
                else
                {
                    // Other known options are trimmed and kept in argument order.
                    options.add(((string)list.get(i)).Trim());
                }
            }
            java.util.ArrayList result = new java.util.ArrayList();
            // Only the document path has %20 decoded, so 'a%20b.xml' becomes 'a b.xml'. The
            // taxonomy path keeps its text as given.
            documentPath = documentPath.Replace("%20", " ");
            // Trim drops the trailing space left by the join.
            result.add(documentPath.Trim());
            result.addAll(options);
            return result;
        }

        /// <summary>
        /// Builds a slash path by prepending parent node names until it reaches a parent named
        /// rootName. The node's own name is not added; the caller supplies it, or any suffix, in
        /// xpath. Example: for node c under b under root, starting with xpath 'c', the first pass
        /// gives 'b/c' and the second gives 'root/b/c', which is returned. Names are compared
        /// exactly, so prefixes count.
        /// </summary>
        public static string getXpath(string rootName, org.w3c.dom.Node node, string xpath)
        {
            logger.log(Level.INFO, "Entering getXpath method of Validator.");
            xpath = node.getParentNode().getNodeName() + "/" + xpath;
            // The stop test looks at the parent's name, not the node's. If no ancestor is named
            // rootName, the walk climbs to the document node, whose parent is null, and the next
            // getNodeName call throws.
            if (node.getParentNode().getNodeName().Equals(rootName))
            {
                logger.log(Level.INFO, "Exiting getXpath method of Validator.");
                return xpath;
            }
            node = node.getParentNode();
            // Each recursion level logs its own entry and exit pair, so a path three levels deep
            // writes three pairs.
            logger.log(Level.INFO, "Exiting getXpath method of Validator.");
            return getXpath(rootName, node, xpath);
        }

        /// <summary>
        /// Reports whether any non-empty code in the nested error table has severity error. The
        /// table maps type name to a map of file name, which maps to a map of code, which maps to a
        /// set of details. The severity of each code is read from the 'error' resource bundle and
        /// compared ignoring case. Empty file maps, code maps and detail sets are skipped.
        /// </summary>
        public static bool isCheckError(java.util.Hashtable hashtable)
        {
            logger.log(Level.INFO, "Entering isCheckError method of Validator.");
            bool found = false;
            // The bundle is loaded on each call. A code missing from the bundle makes getString
            // throw MissingResourceException, which propagates to the caller.
            java.util.ResourceBundle bundle = java.util.ResourceBundle.getBundle("error");
            java.util.Iterator typeIterator = hashtable.keySet().iterator();
            while (typeIterator.hasNext())
            {
                // The values must be a HashMap for each type and a HashSet for each code; any
                // other type fails the cast here or at the detail lookup.
                java.util.HashMap files = (java.util.HashMap)hashtable.get(typeIterator.next());
                if (files.size() <= 0)
                {
                    continue;
                }
                java.util.Iterator fileIterator = files.keySet().iterator();
                while (fileIterator.hasNext())
                {
                    java.util.Map codes = (java.util.Map)files.get(fileIterator.next());
                    if (codes.size() <= 0)
                    {
                        continue;
                    }
                    java.util.Iterator codeIterator = codes.keySet().iterator();
                    while (codeIterator.hasNext())
                    {
                        string code = (string)codeIterator.next();
                        java.util.HashSet details = (java.util.HashSet)codes.get(code);
                        // An empty detail set is skipped before the bundle lookup, so such a code
                        // needs no bundle entry.
                        if (details.size() <= 0)
                        {
                            continue;
                        }
                        string message = bundle.getString(code);
                        // Severity is the text after the last '#'. Example: the message 'Amount
                        // missing#Error' gives 'Error', which matches. With no '#', LastIndexOf
                        // returns -1 and the whole message is compared.
                        string severity = message.Substring(message.LastIndexOf('#') + 1);
                        if (!severity.Equals("error", StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        // Scanning continues after a match; the result only says whether at least
                        // one match was seen.
                        found = true;
                    }
                }
            }
            logger.log(Level.INFO, "Exiting isCheckError method of Validator.");
            return found;
        }

        /// <summary>
        /// For each schema document, removes the hyphens from its key and looks that up in
        /// UsGaapLabels.Bundle. On a hit, the bundle value names a label file, which is loaded into
        /// the shared label list. Example: the key 'x-y.xsd' is looked up as 'xy.xsd'. Parser, SAX
        /// and IO failures are swallowed without logging, and because the try surrounds the loop,
        /// one failure skips the remaining schema documents.
        /// </summary>
        private void loadLbelFile(LocalDao document)
        {
            try
            {
                for (int i = 0; i < document.SchemaDocuments().size(); ++i)
                {
                    string key = ((Document)document.SchemaDocuments().get(i)).Key().Replace("-", "");
                    if (UsGaapLabels.Bundle.containsKey(key))
                    {
                        // The bundle value is resolved against APPPATH in readUSGAAPLabelData.
                        readUSGAAPLabelData(UsGaapLabels.Bundle.getString(key), document);
                    }
                }
            }
            catch (ParserConfigurationException) { }
            catch (SAXException) { }
            catch (IOException) { }
        }

        /// <summary>
        /// Same report preparation as getErrors, but the result is written to a file named from
        /// InputDirectory and nothing is returned.
        /// </summary>
        public virtual void prepareErrorFile(LocalDao document)
        {
            logger.log(Level.INFO, "Entering prepareErrorFile method of Validator.");
            if (document.Batches2().size() > 0)
            {
                java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                java.util.TreeMap errorCodes;
                if (document.Context() != null)
                {
                    errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                }
                else
                {
                    errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                }
                ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
            }
            ErrorModel.RemoveEmptyKeys(document.Errors());
            ErrorModel.CreateErrorFile(document, document.InputDirectory());
            logger.log(Level.INFO, "Exiting prepareErrorFile method of Validator.");
        }

        /// <summary>
        /// Writes the report to an error file named after the instance. It uses the context's file
        /// name when a context exists and an empty name otherwise.
        /// </summary>
        public virtual void prepareErrorFileVELDALIX(LocalDao document)
        {
            logger.log(Level.INFO, "Entering prepareErrorFileVELDALIX method of Validator.");
            if (document.Batches2().size() > 0)
            {
                java.util.TreeMap errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), ErrorModel.AddErrorType("XBRL", document.Errors()));
                ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
            }
            ErrorModel.RemoveEmptyKeys(document.Errors());
            if (document.Context() != null)
            {
                ErrorModel.CreateNamedErrorFile(document, document.InputDirectory(), document.Context().GetFileName());
            }
            else
            {
                ErrorModel.CreateNamedErrorFile(document, document.InputDirectory(), "");
            }
            logger.log(Level.INFO, "Exiting prepareErrorFileVELDALIX method of Validator.");
        }

        /// <summary>
        /// Parses a label linkbase and adds it to the process-wide SharedDAO list unless an entry
        /// with the same key is already there. This way, -all together with -usgaap, or several
        /// documents in one process, load each file once. Locking on the Validator type serialises
        /// the membership check and the add, so two threads cannot both miss the same file and both
        /// add it.
        /// </summary>
        private static void readUSGAAPLabelData(string labelFile, LocalDao document)
        {
            lock (typeof(Validator))
            {
                PrepareDataModel prepareDataModel = new PrepareDataModel();
                ConceptDefinition definition = new ConceptDefinition();
                definition.SetKey(labelFile);
                // The membership test relies on ConceptDefinition equality, and the probe carries
                // only the key.
                if (!SharedDAO.getLabelLinkbaseDocuments().contains(definition))
                {
                    // The path is resolved against APPPATH, so setAppPath or an equivalent setter
                    // must have run first.
                    string filePath = FileStructure.GetFilePath(labelFile, SharedDAO.getAPPPATH());
                    string directory;
                    // The directory keeps its trailing separator, so 'C:\tax\lab.xml' gives
                    // 'C:\tax\'. A forward slash decides whenever one is present. With neither
                    // separator, LastIndexOf returns -1 and the directory is the empty prefix.
                    if (filePath.Contains("/"))
                    {
                        directory = filePath.Substring(0, filePath.LastIndexOf('/') + 1);
                    }
                    else
                    {
                        directory = filePath.Substring(0, filePath.LastIndexOf('\\') + 1);
                    }
                    // The model is parsed in the context of the current document but stored in the
                    // shared list, where later runs find it.
                    SharedDAO.getLabelLinkbaseDocuments().add(prepareDataModel.CreateSchemaModel(filePath, document, directory));
                }
            }
        }

        /// <summary>
        /// Checks the arcs of each extended link in the list and records overridingLink errors
        /// under type Schema, filed under the arc's escaped name. The first case is a concept-label
        /// or concept-reference arc that has no element, no properties and an end href pointing
        /// into an .xsd fragment. The second case is a pair of arcs that compare Equals but sit on
        /// different lines, or on the same line with names that differ ignoring case. Arcs to drop
        /// are gathered per link in removedArcs.
        /// </summary>
        private void removeProhibitedRelationship(java.util.List links, LocalDao document)
        {
            java.util.HashMap errorFiles = ErrorModel.AddErrorType("Schema", document.Errors());
            for (int i = 0; i < links.size(); ++i)
            {
                java.util.ArrayList removedArcs = new java.util.ArrayList();
                // GetArcs is read once per link, and the indices j and k both walk this one list.
                java.util.ArrayList arcs = ((ExtendedLink)links.get(i)).GetArcs();
                for (int j = 0; j < arcs.size(); ++j)
                {
                    Arc2 arc = (Arc2)arcs.get(j);
                    // The arc type is compared ignoring case against the two arcroles. Arcs of
                    // other types skip this test but still go through the pairwise test below.
                    if (arc.GetType().Equals("http://www.xbrl.org/2003/arcrole/concept-reference", StringComparison.OrdinalIgnoreCase) || arc.GetType().Equals("http://www.xbrl.org/2003/arcrole/concept-label", StringComparison.OrdinalIgnoreCase))
                    {
                        if (arc.GetElement() == null && arc.GetProperties().size() == 0 && arc.GetEnd().GetHref().Contains(".xsd#"))
                        {
                            java.util.TreeMap errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(arc.GetName()), errorFiles);
                            ErrorModel.AddErrorCode("overridingLink", errorCodes, arc.GetRole() + "!!" + arc.GetLine());
                            removedArcs.add(arc);
                        }
                    }
                    // The pairwise scan includes j itself; the line and name test excludes that
                    // self-match. Each pair is visited twice, as (j,k) and as (k,j), so in the
                    // duplicate case each arc of the pair gets its own error entry.
                    for (int k = 0; k < arcs.size(); ++k)
                    {
                        Arc2 other = (Arc2)arcs.get(k);
                        if (arc.Equals(other) && (arc.GetLine() != other.GetLine() || (arc.GetLine() == other.GetLine() && !arc.GetName().Equals(other.GetName(), StringComparison.OrdinalIgnoreCase))))
                        {
                            // When both arcs have lang '' or 'optional', the pair is a plain
                            // duplicate: both arcs are dropped and an error is recorded.
                            if ((arc.GetLang().Equals("") || arc.GetLang().Equals("optional")) && (other.GetLang().Equals("") || other.GetLang().Equals("optional")))
                            {
                                java.util.TreeMap errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(arc.GetName()), errorFiles);
                                ErrorModel.AddErrorCode("overridingLink", errorCodes, arc.GetRole() + "!!" + arc.GetLine());
                                removedArcs.add(arc);
                                removedArcs.add(other);
                            }
                            else if (arc.GetLang().Equals("prohibited"))
                            {
                                // The prohibiting arc is always dropped. It also drops the other
                                // arc when its order is equal or higher. Example: orders '2' and
                                // '1' drop both arcs; '1' and '2' drop only the prohibiting arc.
                                // Orders must parse as integers, so '1.5' throws
                                // NumberFormatException out of this method.
                                if (java.lang.Integer.parseInt(arc.GetOrder()) >= java.lang.Integer.parseInt(other.GetOrder()))
                                {
                                    removedArcs.add(other);
                                }
                                removedArcs.add(arc);
                            }
                            else if (other.GetLang().Equals("prohibited"))
                            {
                                if (java.lang.Integer.parseInt(other.GetOrder()) >= java.lang.Integer.parseInt(arc.GetOrder()))
                                {
                                    removedArcs.add(arc);
                                }
                                removedArcs.add(other);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets SharedDAO's APPPATH from the entry after -taxpath, or else from the working
        /// directory plus the platform separator, so '/opt/run' becomes '/opt/run/'. A -taxpath
        /// value is stored exactly as given, with no separator appended.
        /// </summary>
        private void setAppPath(java.util.List list)
        {
            logger.log(Level.INFO, "Entering setAppPath method of Validator.");
            java.util.List filePath = list;
            filePath = getFilePath(filePath);
            if (filePath.contains("-taxpath"))
            {
                // indexOf + 1 relies on getFilePath placing the joined taxonomy path right after
                // -taxpath. With a trailing -taxpath and nothing after it, get throws
                // IndexOutOfBoundsException.
                string appPath = (string)filePath.get(filePath.indexOf("-taxpath") + 1);
                SharedDAO.setAPPPATH(appPath);
            }
            else
            {
                SharedDAO.setAPPPATH(java.lang.System.getProperty("user.dir") + java.io.File.separator);
            }
            logger.log(Level.INFO, "Exiting setAppPath method of Validator.");
        }

        /// <summary>
        /// Same rule as the List overload, applied to a raw argument array after normalising it.
        /// </summary>
        private void setAppPath(string[] args)
        {
            logger.log(Level.INFO, "Entering setAppPath method of Validator.");
            java.util.List filePath = java.util.Arrays.asList(args);
            filePath = getFilePath(filePath);
            if (filePath.contains("-taxpath"))
            {
                string appPath = (string)filePath.get(filePath.indexOf("-taxpath") + 1);
                SharedDAO.setAPPPATH(appPath);
            }
            else
            {
                SharedDAO.setAPPPATH(java.lang.System.getProperty("user.dir") + java.io.File.separator);
            }
            logger.log(Level.INFO, "Exiting setAppPath method of Validator.");
        }

        /// <summary>
        /// Switches check flags on from option tokens. No flag is turned off here, so flags already
        /// set on the document stay set. Outside inline mode it first runs the overriding-link
        /// checks over the five link lists and then clears those lists. The clear must come after
        /// the checks, because the checks read the lists.
        /// </summary>
        private void setFlag(java.util.List list, LocalDao document)
        {
            logger.log(Level.INFO, "Entering setFlag method of Validator.");
            if (!list.contains("-ixbrl"))
            {
                this.removeProhibitedRelationship(document.Labels2, document);
                this.removeProhibitedRelationship(document.References2, document);
                this.removeProhibitedRelationship(document.LocatorList2, document);
                this.removeProhibitedRelationship(document.FootnoteList2, document);
                this.removeProhibitedRelationship(document.ResourceList2, document);
                // The link lists are emptied before the check threads start. In -ixbrl mode they
                // are kept.
                document.Labels2.clear();
                document.References2.clear();
                document.LocatorList2.clear();
                document.FootnoteList2.clear();
                document.ResourceList2.clear();
            }
            // "-all" turns on every check group except ixbrl, instance, veldalix and formula, and
            // it also loads the US GAAP labels.
            if (list.contains("-all"))
            {
                document.IsUsGaap(true);
                document.IsDimension(true);
                document.IsFrta(true);
                document.IsFris(true);
                document.IsXbrl(true);
                document.IsInconsistency(true);
                this.loadLbelFile(document);
            }
            // -all together with -usgaap calls loadLbelFile twice; the key check in
            // readUSGAAPLabelData stops the shared list from gaining repeats.
            if (list.contains("-usgaap"))
            {
                document.IsUsGaap(true);
                this.loadLbelFile(document);
            }
            if (list.contains("-xbrl"))
            {
                document.IsXbrl(true);
            }
            if (list.contains("-fris"))
            {
                // -fris also enables FRTA unless -ixbrl or -frtaDisable is present. An explicit
                // -frta still enables FRTA even when -frtaDisable is given.
                if (!list.contains("-ixbrl") && !list.contains("-frtaDisable"))
                {
                    document.IsFrta(true);
                }
                document.IsFris(true);
            }
            if (list.contains("-frta"))
            {
                document.IsFrta(true);
            }
            if (list.contains("-dimension"))
            {
                document.IsDimension(true);
            }
            // -import, -instance and -formula only set flags. startValidation starts no thread for
            // them, so their effect lies in whatever code reads these flags.
            if (list.contains("-import"))
            {
                document.IsImport(true);
            }
            if (list.contains("-instance"))
            {
                document.IsInstance(true);
            }
            if (list.contains("-ixbrl"))
            {
                // Inline mode also implies instance checks.
                document.IsIxbrl(true);
                document.IsInstance(true);
            }
            if (list.contains("-veldalix"))
            {
                document.IsVeldalix(true);
            }
            if (list.contains("-inconsistency"))
            {
                document.IsInconsistency(true);
            }
            if (list.contains("-formula"))
            {
                document.IsFormula(true);
            }
            logger.log(Level.INFO, "Exiting setFlag method of Validator.");
        }

        /// <summary>
        /// Clears the shared hash and reloads shared data. Parser, SAX and IO failures are printed
        /// and logged but not rethrown, so the caller goes on validating with whatever shared data
        /// did load.
        /// </summary>
        public virtual void startService()
        {
            logger.log(Level.INFO, "Entering startService method of Validator.");
            java.lang.System.@out.println("Starting Validator Service.........");
            try
            {
                // The shared hash is cleared first so entries from an earlier run do not mix with
                // the reload.
                SharedDAO.getSharedHash().clear();
                this.discoverFiles.LoadSharedData();
            }
            catch (ParserConfigurationException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in startService method of Validator:", ex);
            }
            catch (SAXException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in startService method of Validator:", ex);
            }
            catch (IOException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in startService method of Validator:", ex);
            }
            logger.log(Level.INFO, "Exiting startService method of Validator.");
        }

        /// <summary>
        /// Groups the document, runs each enabled check group on its own thread against the same
        /// LocalDao, and waits for them all. The common checks are started unconditionally. Any
        /// exception, including an interruption while joining, is printed and logged and the method
        /// returns normally, possibly before every thread has finished.
        /// </summary>
        public virtual void startValidation(LocalDao document)
        {
            try
            {
                logger.log(Level.INFO, "Entering startValidation method of Validator.");
                // Groups are built once before any thread starts, so every check reads the same
                // grouping.
                document.Groups(document.LoadDocument(document));
                // All ten runnables are built up front, each with the same document, even those
                // whose threads are never started.
                java.lang.Thread commonThread = new java.lang.Thread(new CommonValidator(document));
                java.lang.Thread xbrlThread = new java.lang.Thread(new XbrlValidator(document));
                java.lang.Thread frisThread = new java.lang.Thread(new FrisValidator(document));
                java.lang.Thread frtaThread = new java.lang.Thread(new FrtaValidator(document));
                java.lang.Thread inconsistencyThread = new java.lang.Thread(new InconsistencyValidator(document));
                java.lang.Thread dimensionThread = new java.lang.Thread(new DimensionValidator(document));
                java.lang.Thread usGaapThread = new java.lang.Thread(new UsGaapValidator(document));
                java.lang.Thread bestPracticeThread = new java.lang.Thread(new BestPracticeValidator(document));
                java.lang.Thread ixbrlThread = new java.lang.Thread(new IxbrlValidator(document));
                java.lang.Thread veldalixThread = new java.lang.Thread(new EvtaBexTask(document));
                commonThread.start();
                if (document.IsIxbrl())
                {
                    ixbrlThread.start();
                }
                if (document.IsXbrl())
                {
                    xbrlThread.start();
                }
                if (document.IsFrta())
                {
                    frtaThread.start();
                }
                if (document.IsFris())
                {
                    frisThread.start();
                }
                if (document.IsDimension())
                {
                    dimensionThread.start();
                }
                if (document.IsUsGaap())
                {
                    // The US GAAP flag starts two threads: the US GAAP checks and the best
                    // practice checks.
                    usGaapThread.start();
                    bestPracticeThread.start();
                }
                if (document.IsVeldalix())
                {
                    veldalixThread.start();
                }
                if (document.IsInconsistency())
                {
                    inconsistencyThread.start();
                }
                // The joins repeat the start conditions, so the flags must not change while the
                // threads run. Joining a thread that was never started returns at once.
                commonThread.join();
                if (document.IsIxbrl())
                {
                    ixbrlThread.join();
                }
                if (document.IsXbrl())
                {
                    xbrlThread.join();
                }
                if (document.IsFrta())
                {
                    frtaThread.join();
                }
                if (document.IsFris())
                {
                    frisThread.join();
                }
                if (document.IsDimension())
                {
                    dimensionThread.join();
                }
                if (document.IsUsGaap())
                {
                    bestPracticeThread.join();
                    usGaapThread.join();
                }
                if (document.IsVeldalix())
                {
                    veldalixThread.join();
                }
                if (document.IsInconsistency())
                {
                    inconsistencyThread.join();
                }
            }
            catch (Exception ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in startValidation method of Validator:", ex);
            }
            logger.log(Level.INFO, "Exiting startValidation method of Validator.");
        }

        /// <summary>
        /// Validates an inline document and returns the report XML instead of writing a file. First
        /// the schema is validated from the path. If IsComplete is false, the file is transformed
        /// with the XSLT under APPPATH, loaded as inline XBRL, grouped, arc-validated and
        /// schema-set validated. Then it either reports missing files or runs XHTML validation,
        /// followed by the flagged checks when that adds no codes. When IsComplete reports true at
        /// either step, the result is read with ErrorModel.ReadErrorFile.
        /// </summary>
        public virtual string validateIxbrlDesktop(java.util.List list)
        {
            logger.log(Level.INFO, "Entering validateIxbrlDesktop method of Validator.");
            java.util.List filePath = getFilePath(list);
            string errors = null;
            // document stays null until the first inner try assigns it.
            LocalDao document = null;
            bool missingFiles = false;
            string directory = null;
            string path = (string)filePath.get(0);
            string fileName;
            // The path is split on the last '/' if one exists, else on the last backslash, and the
            // directory keeps its separator: 'C:\in\r.xhtml' gives 'r.xhtml' and 'C:\in\'. A bare
            // name leaves directory null.
            if (path.Contains("/"))
            {
                fileName = path.Substring(path.LastIndexOf('/') + 1);
                directory = path.Substring(0, path.LastIndexOf('/') + 1);
            }
            else if (path.Contains("\\"))
            {
                fileName = path.Substring(path.LastIndexOf('\\') + 1);
                directory = path.Substring(0, path.LastIndexOf('\\') + 1);
            }
            else
            {
                fileName = path;
            }
            try
            {
                string stylesheet = SharedDAO.getAPPPATH() + "/processor/Main_xslt20.xsl";
                try
                {
                    document = new LocalDao();
                    document.InputDirectory(directory);
                    // The schema check fills the fresh document, whose InputDirectory was set just
                    // before.
                    ModelLoader.ValidateSchemaFromPath(document, (string)list.get(0));
                    if (!document.IsComplete())
                    {
                        // The transformed output is loaded into a new document that replaces the
                        // one used for the schema check.
                        string transformed = DocumentTransformer.Transform(path, stylesheet);
                        document = this.discoverFiles.LoadInlineXbrl(transformed);
                        document.Groups(document.LoadDocument(document));
                        ArcsValidator arcsValidator = new ArcsValidator(document);
                        arcsValidator.Validate(document);
                        // The inline flag is set here, before the schema set step; setFlag may set
                        // it again later.
                        if (list.contains("-ixbrl"))
                        {
                            document.IsIxbrl(true);
                        }
                        ModelLoader.ValidateSchemaSet(document);
                        if (!document.IsComplete())
                        {
                            try
                            {
                                // A non-empty Batches2 marks unresolved files. The fileNotFound
                                // code is added here and getErrors serialises the report.
                                if (document.Batches2().size() > 0)
                                {
                                    missingFiles = true;
                                    java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                                    java.util.TreeMap errorCodes;
                                    if (document.Context() != null)
                                    {
                                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                                    }
                                    else
                                    {
                                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                                    }
                                    ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
                                    ErrorModel.RemoveEmptyKeys(document.Errors());
                                    errors = this.getErrors(document);
                                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                                }
                                // XHTML checks run only when nothing was missing. Mode receives
                                // the original .xhtml path, not the transformed output.
                                if (!missingFiles)
                                {
                                    document.Mode(path);
                                    java.util.HashMap xhtmlFiles = ErrorModel.AddErrorType("XHTML", document.Errors());
                                    java.util.TreeMap xhtmlCodes = ErrorModel.AddFile(fileName, xhtmlFiles);
                                    XhtmlValidator.StartXhtmlValidation(path, document, xhtmlCodes);
                                    // The further checks run only when XHTML validation added no
                                    // codes for this file.
                                    if (xhtmlCodes.isEmpty())
                                    {
                                        this.setFlag(filePath, document);
                                        this.startValidation(document);
                                        errors = this.getErrors(document);
                                    }
                                    errors = this.getErrors(document);
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.log(Level.ERROR, "Error in validateIxbrl method of Validator:", ex);
                            }
                        }
                        else
                        {
                            // The schema set step reported IsComplete, so the report is read back
                            // from the error file rather than built here.
                            errors = ErrorModel.ReadErrorFile(document);
                        }
                    }
                    else
                    {
                        errors = ErrorModel.ReadErrorFile(document);
                    }
                }
                catch (XPathException xpathException)
                {
                    // An XPathException from the transform leads here. A fresh LocalDao replaces
                    // any partly built one, and its directory is the path up to the last
                    // separator, without the separator itself.
                    document = new LocalDao();
                    if (path.Contains("/"))
                    {
                        document.InputDirectory(path.Substring(0, path.LastIndexOf('/')));
                    }
                    else if (path.Contains("\\"))
                    {
                        document.InputDirectory(path.Substring(0, path.LastIndexOf('\\')));
                    }
                    java.util.HashMap xhtmlFiles = ErrorModel.AddErrorType("XHTML", document.Errors());
                    java.util.TreeMap xhtmlCodes = ErrorModel.AddFile(fileName, xhtmlFiles);
                    try
                    {
                        // If the wrapped cause is a SAXParseException, the detail is
                        // 'message!!line', for example 'bad tag!!12'. Any other cause makes the
                        // cast throw, and the fallback records only the escaped message.
                        SAXParseException parseException = (SAXParseException)xpathException.getException();
                        ErrorModel.AddErrorCode("xhtml_invalid", xhtmlCodes, StringEscapeUtils.escapeHtml(parseException.getLocalizedMessage()) + "!!" + parseException.getLineNumber());
                    }
                    catch (Exception parseError)
                    {
                        logger.log(Level.ERROR, "Error in validateIxbrlDesktop method of Validator:", parseError);
                        ErrorModel.AddErrorCode("xhtml_invalid", xhtmlCodes, StringEscapeUtils.escapeHtml(xpathException.getLocalizedMessage()));
                    }
                    errors = this.getErrors(document);
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.ERROR, "Error in validateIxbrlDesktop method of Validator:", ex);
                // Other failures go to DocumentTransformer.HandleException. errors keeps whatever
                // value it had, which is null if no report was produced yet.
                DocumentTransformer.HandleException(ex);
            }
            try
            {
                // Cleanup errors are ignored, including the case where document was never
                // assigned.
                document.Release();
                document.ClearLookup();
            }
            catch (Exception)
            {
            }
            // A garbage collection is requested after each run; the call is a hint that the
            // runtime may ignore.
            java.lang.System.gc();
            logger.log(Level.INFO, "Exiting validateIxbrlDesktop method of Validator.");
            return errors;
        }

        /// <summary>
        /// Command-line route for an instance document. It loads and groups the document and
        /// validates arcs. It then either writes a fileNotFound error file, or validates the schema
        /// set (unless -schemaDisable is given), runs the flagged checks and writes the report with
        /// prepareErrorFile. prepareErrorFile is skipped when IsComplete reports true after the
        /// schema step.
        /// </summary>
        public virtual void validateSingle(string[] args)
        {
            logger.log(Level.INFO, "Entering validateSingle method of Validator.");
            java.util.List filePath = java.util.Arrays.asList(args);
            filePath = getFilePath(filePath);
            // The first normalised entry is the document path, so a path split by the shell is
            // rebuilt before loading.
            LocalDao document = this.discoverFiles.LoadDocument((string)filePath.get(0));
            document.Groups(document.LoadDocument(document));
            ArcsValidator arcsValidator = new ArcsValidator(document);
            // Arc validation runs before the missing-file test, and any errors it records stay in
            // the report.
            arcsValidator.Validate(document);
            bool missingFiles = false;
            try
            {
                // The missing-file branch writes its own file into InputDirectory and prints the
                // document's Depth2 and Level2 values; the later checks are skipped.
                if (document.Batches2().size() > 0)
                {
                    missingFiles = true;
                    java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                    java.util.TreeMap errorCodes;
                    if (document.Context() != null)
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                    }
                    else
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                    }
                    ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
                    ErrorModel.RemoveEmptyKeys(document.Errors());
                    ErrorModel.CreateErrorFile(document, document.InputDirectory());
                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.ERROR, "Error in validateSingle method of Validator:", ex);
            }
            if (!missingFiles)
            {
                // -schemaDisable is read from the normalised list. Skipping the schema step still
                // leaves IsComplete to decide whether the checks run.
                if (!filePath.contains("-schemaDisable"))
                {
                    ModelLoader.ValidateSchemaSet(document);
                }
                if (!document.IsComplete())
                {
                    this.setFlag(filePath, document);
                    this.startValidation(document);
                    this.prepareErrorFile(document);
                }
            }
            try
            {
                document.Release();
                document.ClearLookup();
                // All four cleanup calls share one try, so a failure in Release skips the Writer
                // flush and close, and every failure is ignored.
                document.Writer.flush();
                document.Writer.close();
            }
            catch (Exception)
            {
            }
            java.lang.System.gc();
            logger.log(Level.INFO, "Exiting validateSingle method of Validator.");
        }

        /// <summary>
        /// Inline route for a list that is already split. The first element is used as the path as
        /// it stands, and setFlag reads the same list, with no getFilePath step. The transformed
        /// output is loaded with LoadDocument, and this route runs no schema validation step.
        /// </summary>
        public virtual void validateIxbrl(java.util.List list)
        {
            logger.log(Level.INFO, "Entering validateIxbrl method of Validator.");
            LocalDao document = null;
            bool missingFiles = false;
            string path = (string)list.get(0);
            string fileName;
            if (path.Contains("/"))
            {
                fileName = path.Substring(path.LastIndexOf('/') + 1);
            }
            else if (path.Contains("\\"))
            {
                fileName = path.Substring(path.LastIndexOf('\\') + 1);
            }
            else
            {
                fileName = path;
            }
            try
            {
                string stylesheet = SharedDAO.getAPPPATH() + "/processor/Main_xslt20.xsl";
                try
                {
                    string transformed = DocumentTransformer.Transform(path, stylesheet);
                    // The transformed output is loaded with LoadDocument; the array overload uses
                    // LoadInlineXbrl instead.
                    document = this.discoverFiles.LoadDocument(transformed);
                    document.Groups(document.LoadDocument(document));
                    ArcsValidator arcsValidator = new ArcsValidator(document);
                    arcsValidator.Validate(document);
                    try
                    {
                        // When files are missing, the error file is written here and missingFiles
                        // stays true, which also skips prepareErrorFile below.
                        if (document.Batches2().size() > 0)
                        {
                            missingFiles = true;
                            java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                            java.util.TreeMap errorCodes;
                            if (document.Context() != null)
                            {
                                errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                            }
                            else
                            {
                                errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                            }
                            ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
                            ErrorModel.RemoveEmptyKeys(document.Errors());
                            ErrorModel.CreateErrorFile(document, document.InputDirectory());
                            java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.log(Level.ERROR, "Error in validateIxbrl method of Validator:", ex);
                    }
                    if (!missingFiles)
                    {
                        document.Mode(path);
                        java.util.HashMap xhtmlFiles = ErrorModel.AddErrorType("XHTML", document.Errors());
                        java.util.TreeMap xhtmlCodes = ErrorModel.AddFile(fileName, xhtmlFiles);
                        XhtmlValidator.StartXhtmlValidation(path, document, xhtmlCodes);
                        // The flagged checks run only when XHTML validation added no codes; either
                        // way the report is written below.
                        if (xhtmlCodes.isEmpty())
                        {
                            this.setFlag(list, document);
                            this.startValidation(document);
                        }
                    }
                }
                catch (XPathException xpathException)
                {
                    // The replacement document holds only the xhtml_invalid entry. missingFiles is
                    // still false, so prepareErrorFile below writes it.
                    document = new LocalDao();
                    if (path.Contains("/"))
                    {
                        document.InputDirectory(path.Substring(0, path.LastIndexOf('/')));
                    }
                    else if (path.Contains("\\"))
                    {
                        document.InputDirectory(path.Substring(0, path.LastIndexOf('\\')));
                    }
                    java.util.HashMap xhtmlFiles = ErrorModel.AddErrorType("XHTML", document.Errors());
                    java.util.TreeMap xhtmlCodes = ErrorModel.AddFile(fileName, xhtmlFiles);
                    try
                    {
                        SAXParseException parseException = (SAXParseException)xpathException.getException();
                        ErrorModel.AddErrorCode("xhtml_invalid", xhtmlCodes, StringEscapeUtils.escapeHtml(parseException.getLocalizedMessage()) + "!!" + parseException.getLineNumber());
                    }
                    catch (Exception)
                    {
                        ErrorModel.AddErrorCode("xhtml_invalid", xhtmlCodes, StringEscapeUtils.escapeHtml(xpathException.getLocalizedMessage()));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.ERROR, "Error in validateIxbrl method of Validator:", ex);
                DocumentTransformer.HandleException(ex);
            }
            // This covers both the normal path and the XPathException path. After another failure,
            // if document had already been assigned, the report is still written from whatever was
            // collected.
            if (!missingFiles && document != null)
            {
                this.prepareErrorFile(document);
            }
            try
            {
                document.Release();
                document.ClearLookup();
            }
            catch (Exception)
            {
            }
            java.lang.System.gc();
            logger.log(Level.INFO, "Exiting validateIxbrl method of Validator.");
        }

        /// <summary>
        /// Command-line inline route used by main. It validates the schema from args[0], then
        /// transforms the file and loads it with LoadInlineXbrl, validates arcs and the schema set,
        /// and writes a report in each branch that gets past both IsComplete tests: fileNotFound,
        /// XHTML codes only, or the full checks.
        /// </summary>
        public virtual void validateIxbrl(string[] args)
        {
            logger.log(Level.INFO, "Entering validateIxbrl method of Validator.");
            java.util.List filePath = java.util.Arrays.asList(args);
            filePath = getFilePath(filePath);
            LocalDao document = null;
            bool missingFiles = false;
            string directory = null;
            string path = (string)filePath.get(0);
            string fileName;
            if (path.Contains("/"))
            {
                fileName = path.Substring(path.LastIndexOf('/') + 1);
                // The directory has no trailing separator here, so 'C:/in/r.xhtml' gives 'C:/in'.
                // The XPathException branch below keeps the separator.
                directory = path.Substring(0, path.LastIndexOf('/'));
            }
            else if (path.Contains("\\"))
            {
                fileName = path.Substring(path.LastIndexOf('\\') + 1);
                directory = path.Substring(0, path.LastIndexOf('\\'));
            }
            else
            {
                fileName = path;
            }
            try
            {
                try
                {
                    string stylesheet = SharedDAO.getAPPPATH() + "/processor/Main_xslt20.xsl";
                    try
                    {
                        document = new LocalDao();
                        document.InputDirectory(directory);
                        // args[0] is the first raw token, not the space-joined path used for the
                        // transform.
                        ModelLoader.ValidateSchemaFromPath(document, args[0]);
                        if (!document.IsComplete())
                        {
                            string transformed = DocumentTransformer.Transform(path, stylesheet);
                            document = this.discoverFiles.LoadInlineXbrl(transformed);
                            document.Groups(document.LoadDocument(document));
                            ArcsValidator arcsValidator = new ArcsValidator(document);
                            arcsValidator.Validate(document);
                            ModelLoader.ValidateSchemaSet(document);
                            if (!document.IsComplete())
                            {
                                try
                                {
                                    if (document.Batches2().size() > 0)
                                    {
                                        missingFiles = true;
                                        java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                                        java.util.TreeMap errorCodes;
                                        if (document.Context() != null)
                                        {
                                            errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                                        }
                                        else
                                        {
                                            errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                                        }
                                        ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
                                        ErrorModel.RemoveEmptyKeys(document.Errors());
                                        // The missing-file report is written here, and the XHTML
                                        // and flagged checks are skipped.
                                        ErrorModel.CreateErrorFile(document, document.InputDirectory());
                                        java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                                    }
                                    if (!missingFiles)
                                    {
                                        document.Mode(path);
                                        java.util.HashMap xhtmlFiles = ErrorModel.AddErrorType("XHTML", document.Errors());
                                        java.util.TreeMap xhtmlCodes = ErrorModel.AddFile(fileName, xhtmlFiles);
                                        XhtmlValidator.StartXhtmlValidation(path, document, xhtmlCodes);
                                        // Both branches write the report; the flagged checks run
                                        // only when XHTML validation found nothing.
                                        if (xhtmlCodes.isEmpty())
                                        {
                                            this.setFlag(filePath, document);
                                            this.startValidation(document);
                                            this.prepareErrorFile(document);
                                        }
                                        else
                                        {
                                            this.prepareErrorFile(document);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logger.log(Level.ERROR, "Error in validateIxbrl method of Validator:", ex);
                                }
                            }
                        }
                    }
                    catch (XPathException xpathException)
                    {
                        document = new LocalDao();
                        if (path.Contains("/"))
                        {
                            // This directory keeps the trailing separator, and the report written
                            // below goes there.
                            document.InputDirectory(path.Substring(0, path.LastIndexOf('/') + 1));
                        }
                        else if (path.Contains("\\"))
                        {
                            document.InputDirectory(path.Substring(0, path.LastIndexOf('\\') + 1));
                        }
                        java.util.HashMap xhtmlFiles = ErrorModel.AddErrorType("XHTML", document.Errors());
                        java.util.TreeMap xhtmlCodes = ErrorModel.AddFile(fileName, xhtmlFiles);
                        try
                        {
                            SAXParseException parseException = (SAXParseException)xpathException.getException();
                            ErrorModel.AddErrorCode("xhtml_invalid", xhtmlCodes, StringEscapeUtils.escapeHtml(parseException.getLocalizedMessage()) + "!!" + parseException.getLineNumber());
                        }
                        catch (Exception parseError)
                        {
                            logger.log(Level.ERROR, "Error in validateIxbrl method of Validator:", parseError);
                            ErrorModel.AddErrorCode("xhtml_invalid", xhtmlCodes, StringEscapeUtils.escapeHtml(xpathException.getLocalizedMessage()));
                        }
                        this.prepareErrorFile(document);
                    }
                }
                catch (Exception ex)
                {
                    logger.log(Level.ERROR, "Error in validateIxbrl method of Validator:", ex);
                    DocumentTransformer.HandleException(ex);
                }
            }
            finally
            {
                // The finally block flushes and closes the Writer even after an exception. If
                // document is still null, the resulting error is printed, not thrown.
                try
                {
                    document.Writer.flush();
                    document.Writer.close();
                }
                catch (Exception closeError)
                {
                    closeError.printStackTrace();
                }
            }
            // Release and ClearLookup run after the Writer is closed, and their failures are
            // ignored.
            try
            {
                document.Release();
                document.ClearLookup();
            }
            catch (Exception)
            {
            }
            java.lang.System.gc();
            logger.log(Level.INFO, "Exiting validateIxbrl method of Validator.");
        }

        /// <summary>
        /// Library variant that returns the report XML. It reloads shared data on every call and
        /// only logs failures, without clearing the shared hash as startService does. It does not
        /// set APPPATH, so the value already stored in SharedDAO is used.
        /// </summary>
        public virtual string validateSingle(java.util.List list)
        {
            logger.log(Level.INFO, "Entering validateSingle method of Validator.");
            string errors = null;
            try
            {
                this.discoverFiles.LoadSharedData();
            }
            catch (ParserConfigurationException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in validateSingle method of Validator:", ex);
            }
            catch (SAXException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in validateSingle method of Validator:", ex);
            }
            catch (IOException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in validateSingle method of Validator:", ex);
            }
            java.util.List filePath = list;
            filePath = getFilePath(filePath);
            // The normalised first entry is the document path.
            LocalDao document = this.discoverFiles.LoadDocument((string)filePath.get(0));
            document.Groups(document.LoadDocument(document));
            ArcsValidator arcsValidator = new ArcsValidator(document);
            arcsValidator.Validate(document);
            bool missingFiles = false;
            try
            {
                if (document.Batches2().size() > 0)
                {
                    missingFiles = true;
                    java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                    java.util.TreeMap errorCodes;
                    if (document.Context() != null)
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                    }
                    else
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                    }
                    ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
                    ErrorModel.RemoveEmptyKeys(document.Errors());
                    ErrorModel.CreateErrorFile(document, document.InputDirectory());
                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                    // The missing-file branch both writes the error file and returns the XML.
                    // Release and the collection request below are reached only when no files were
                    // missing.
                    errors = this.getErrors(document);
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.ERROR, "Error in validateSingle method of Validator:", ex);
            }
            if (!missingFiles)
            {
                // -schemaDisable is read from the raw list here. getFilePath keeps that token
                // unchanged, so the test agrees with the normalised list.
                if (!list.contains("-schemaDisable"))
                {
                    ModelLoader.ValidateSchemaSet(document);
                }
                if (!document.IsComplete())
                {
                    this.setFlag(filePath, document);
                    this.startValidation(document);
                    errors = this.getErrors(document);
                }
                else
                {
                    // When IsComplete reports true, the result comes from ErrorModel.ReadErrorFile
                    // instead of getErrors.
                    errors = ErrorModel.ReadErrorFile(document);
                }
                try
                {
                    document.Release();
                    document.ClearLookup();
                }
                catch (Exception)
                {
                }
                java.lang.System.gc();
            }
            logger.log(Level.INFO, "Exiting validateSingle method of Validator.");
            return errors;
        }

        /// <summary>
        /// Same flow as validateSingle(List), but without reloading shared data, so it uses
        /// whatever shared data is already loaded. The missing-file branch returns the XML and also
        /// writes the error file.
        /// </summary>
        public virtual string validateWeb(string[] args)
        {
            logger.log(Level.INFO, "Entering validateWeb method of Validator.");
            string errors = null;
            java.util.List filePath = java.util.Arrays.asList(args);
            filePath = getFilePath(filePath);
            LocalDao document = this.discoverFiles.LoadDocument((string)filePath.get(0));
            document.Groups(document.LoadDocument(document));
            ArcsValidator arcsValidator = new ArcsValidator(document);
            arcsValidator.Validate(document);
            bool missingFiles = false;
            try
            {
                if (document.Batches2().size() > 0)
                {
                    missingFiles = true;
                    java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                    java.util.TreeMap errorCodes;
                    if (document.Context() != null)
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                    }
                    else
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                    }
                    ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
                    ErrorModel.RemoveEmptyKeys(document.Errors());
                    ErrorModel.CreateErrorFile(document, document.InputDirectory());
                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                    errors = this.getErrors(document);
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.ERROR, "Error in validateWeb method of Validator:", ex);
            }
            if (!missingFiles)
            {
                // -schemaDisable is read from the normalised list.
                if (!filePath.contains("-schemaDisable"))
                {
                    ModelLoader.ValidateSchemaSet(document);
                }
                if (!document.IsComplete())
                {
                    this.setFlag(filePath, document);
                    this.startValidation(document);
                    errors = this.getErrors(document);
                }
                else
                {
                    errors = ErrorModel.ReadErrorFile(document);
                }
                try
                {
                    document.Release();
                    document.ClearLookup();
                }
                catch (Exception)
                {
                    // A cleanup failure prints a fixed console line and is otherwise ignored.
                    java.lang.System.@out.println("exception in validateweb array");
                }
                java.lang.System.gc();
            }
            logger.log(Level.INFO, "Exiting validateWeb method of Validator.");
            return errors;
        }

        /// <summary>
        /// List variant that also flushes and closes the document Writer before Release and prints
        /// the stack trace if that fails. In the missing-file branch neither cleanup step runs.
        /// </summary>
        public virtual string validateWeb(java.util.List list)
        {
            logger.log(Level.INFO, "Entering validateWeb method of Validator.");
            string errors = null;
            java.util.List filePath = list;
            filePath = getFilePath(filePath);
            LocalDao document = this.discoverFiles.LoadDocument((string)filePath.get(0));
            document.Groups(document.LoadDocument(document));
            ArcsValidator arcsValidator = new ArcsValidator(document);
            arcsValidator.Validate(document);
            bool missingFiles = false;
            try
            {
                if (document.Batches2().size() > 0)
                {
                    missingFiles = true;
                    java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                    java.util.TreeMap errorCodes;
                    if (document.Context() != null)
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                    }
                    else
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                    }
                    ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
                    ErrorModel.RemoveEmptyKeys(document.Errors());
                    ErrorModel.CreateErrorFile(document, document.InputDirectory());
                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                    errors = this.getErrors(document);
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.ERROR, "Error in validateWeb method of Validator:", ex);
            }
            if (!missingFiles)
            {
                // Read from the raw list; as in validateSingle(List), the token is the same in
                // both lists.
                if (!list.contains("-schemaDisable"))
                {
                    ModelLoader.ValidateSchemaSet(document);
                }
                if (!document.IsComplete())
                {
                    this.setFlag(filePath, document);
                    this.startValidation(document);
                    errors = this.getErrors(document);
                }
                else
                {
                    errors = ErrorModel.ReadErrorFile(document);
                }
                try
                {
                    document.Writer.flush();
                    document.Writer.close();
                }
                catch (Exception closeError)
                {
                    closeError.printStackTrace();
                }
                try
                {
                    document.Release();
                    document.ClearLookup();
                }
                catch (Exception)
                {
                    java.lang.System.@out.println("Exception in validateWeb String");
                }
                java.lang.System.gc();
            }
            logger.log(Level.INFO, "Exiting validateWeb method of Validator.");
            return errors;
        }

        /// <summary>
        /// Only loads the document. Grouping happens in the start methods, each of which calls
        /// LoadDocument on the model before running checks.
        /// </summary>
        public virtual LocalDao loadModel(string path)
        {
            return this.discoverFiles.LoadDocument(path);
        }

        /// <summary>
        /// Starts the enabled checks without joining any of them. The method returns while the
        /// threads may still be running, so the caller must wait before reading the results. Here
        /// the inconsistency checks follow the FRTA flag rather than IsInconsistency.
        /// </summary>
        public virtual void startWebValidation(LocalDao document)
        {
            try
            {
                logger.log(Level.INFO, "Entering startWebValidation method of Validator.");
                // Flags are read once here, and runnables whose threads are never started are
                // discarded. Nothing is joined, so exceptions inside the checks never reach this
                // catch, which covers only setup and starting.
                document.Groups(document.LoadDocument(document));
                java.lang.Thread xbrlThread = new java.lang.Thread(new XbrlValidator(document));
                java.lang.Thread frisThread = new java.lang.Thread(new FrisValidator(document));
                java.lang.Thread frtaThread = new java.lang.Thread(new FrtaValidator(document));
                java.lang.Thread inconsistencyThread = new java.lang.Thread(new InconsistencyValidator(document));
                java.lang.Thread dimensionThread = new java.lang.Thread(new DimensionValidator(document));
                java.lang.Thread usGaapThread = new java.lang.Thread(new UsGaapValidator(document));
                java.lang.Thread bestPracticeThread = new java.lang.Thread(new BestPracticeValidator(document));
                java.lang.Thread commonThread = new java.lang.Thread(new CommonValidator(document));
                java.lang.Thread ixbrlThread = new java.lang.Thread(new IxbrlValidator(document));
                java.lang.Thread veldalixThread = new java.lang.Thread(new EvtaBexTask(document));
                commonThread.start();
                if (document.IsIxbrl())
                {
                    ixbrlThread.start();
                }
                if (document.IsXbrl())
                {
                    xbrlThread.start();
                }
                if (document.IsFrta())
                {
                    frtaThread.start();
                    inconsistencyThread.start();
                }
                if (document.IsFris())
                {
                    frisThread.start();
                }
                if (document.IsDimension())
                {
                    dimensionThread.start();
                }
                if (document.IsUsGaap())
                {
                    usGaapThread.start();
                    bestPracticeThread.start();
                }
                if (document.IsVeldalix())
                {
                    veldalixThread.start();
                }
            }
            catch (Exception ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in startWebValidation method of Validator:", ex);
            }
            logger.log(Level.INFO, "Exiting startWebValidation method of Validator.");
        }

        /// <summary>
        /// Runs the common, XBRL and dimension checks one after another on the calling thread,
        /// ignoring every flag, so their results are complete when it returns. No other check group
        /// runs here.
        /// </summary>
        public virtual void startValidationSequence(LocalDao document)
        {
            logger.log(Level.INFO, "Entering startValidationSequence method of Validator.");
            document.Groups(document.LoadDocument(document));
            CommonValidator commonValidator = new CommonValidator(document);
            XbrlValidator xbrlValidator = new XbrlValidator(document);
            DimensionValidator dimensionValidator = new DimensionValidator(document);
            commonValidator.run();
            xbrlValidator.run();
            dimensionValidator.Run();
            logger.log(Level.INFO, "Exiting startValidationSequence method of Validator.");
        }

        /// <summary>
        /// Full run for a split list that writes the report to a file and then clears SharedDAO, so
        /// each call reloads shared data and label linkbases from scratch. APPPATH comes from
        /// -taxpath through setAppPath. The document path is list.get(0) as given, not the
        /// space-joined path.
        /// </summary>
        public virtual void standaloneService(java.util.List list)
        {
            logger.log(Level.INFO, "Entering standaloneService method of Validator.");
            this.setAppPath(list);
            try
            {
                this.discoverFiles.LoadSharedData();
            }
            catch (ParserConfigurationException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in standaloneService method of Validator:", ex);
            }
            catch (SAXException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in standaloneService method of Validator:", ex);
            }
            catch (IOException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in standaloneService method of Validator:", ex);
            }
            LocalDao document = this.discoverFiles.LoadDocument((string)list.get(0));
            document.Groups(document.LoadDocument(document));
            ArcsValidator arcsValidator = new ArcsValidator(document);
            arcsValidator.Validate(document);
            bool missingFiles = false;
            try
            {
                if (document.Batches2().size() > 0)
                {
                    missingFiles = true;
                    java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                    java.util.TreeMap errorCodes;
                    if (document.Context() != null)
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                    }
                    else
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                    }
                    ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
                    ErrorModel.RemoveEmptyKeys(document.Errors());
                    ErrorModel.CreateErrorFile(document, document.InputDirectory());
                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.ERROR, "Error in standaloneService method of Validator:", ex);
            }
            if (!missingFiles)
            {
                // Read from the raw list, which is also what setFlag receives below.
                if (!list.contains("-schemaDisable"))
                {
                    ModelLoader.ValidateSchemaSet(document);
                }
                if (!document.IsComplete())
                {
                    this.setFlag(list, document);
                    this.startValidation(document);
                    this.prepareErrorFile(document);
                    // Depth2 and Level2 are printed after the report, as in the missing-file
                    // branch.
                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                }
            }
            try
            {
                // The Writer is flushed and closed in every branch, including the missing-file
                // branch, and a failure prints its stack trace.
                document.Writer.flush();
                document.Writer.close();
            }
            catch (Exception closeError)
            {
                closeError.printStackTrace();
            }
            try
            {
                document.Release();
                document.ClearLookup();
            }
            catch (Exception)
            {
            }
            // The shared store is cleared after Release, so nothing from this run remains for the
            // next call.
            SharedDAO.clear();
            java.lang.System.gc();
            getMemory();
            logger.log(Level.INFO, "Exiting standaloneService method of Validator.");
        }

        /// <summary>
        /// Array variant of the standalone run. It normalises args with getFilePath, loads shared
        /// data, validates, writes the report, closes the Writer, releases the document and clears
        /// SharedDAO.
        /// </summary>
        public virtual void standaloneService(string[] args)
        {
            logger.log(Level.INFO, "Entering standaloneService method of Validator.");
            this.setAppPath(args);
            java.util.List filePath = java.util.Arrays.asList(args);
            filePath = getFilePath(filePath);
            SharedDAO.setAPPPATH(java.lang.System.getProperty("user.dir") + java.io.File.separator);
            try
            {
                this.discoverFiles.LoadSharedData();
            }
            catch (ParserConfigurationException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in standaloneService method of Validator:", ex);
            }
            catch (SAXException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in standaloneService method of Validator:", ex);
            }
            catch (IOException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in standaloneService method of Validator:", ex);
            }
            // The document path is the normalised first entry, so a path split by the shell is
            // rebuilt.
            LocalDao document = this.discoverFiles.LoadDocument((string)filePath.get(0));
            document.Groups(document.LoadDocument(document));
            ArcsValidator arcsValidator = new ArcsValidator(document);
            arcsValidator.Validate(document);
            bool missingFiles = false;
            try
            {
                if (document.Batches2().size() > 0)
                {
                    missingFiles = true;
                    java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                    java.util.TreeMap errorCodes;
                    if (document.Context() != null)
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                    }
                    else
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                    }
                    ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
                    ErrorModel.RemoveEmptyKeys(document.Errors());
                    ErrorModel.CreateErrorFile(document, document.InputDirectory());
                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.ERROR, "Error in standaloneService method of Validator:", ex);
            }
            if (!missingFiles)
            {
                if (!filePath.contains("-schemaDisable"))
                {
                    ModelLoader.ValidateSchemaSet(document);
                }
                if (!document.IsComplete())
                {
                    this.setFlag(filePath, document);
                    this.startValidation(document);
                    this.prepareErrorFile(document);
                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                }
            }
            try
            {
                document.Writer.flush();
                document.Writer.close();
            }
            catch (Exception closeError)
            {
                closeError.printStackTrace();
            }
            try
            {
                document.Release();
                document.ClearLookup();
            }
            catch (Exception)
            {
            }
            SharedDAO.clear();
            java.lang.System.gc();
            getMemory();
            logger.log(Level.INFO, "Exiting standaloneService method of Validator.");
        }

        /// <summary>
        /// Runs a full validation and returns true when the collected errors hold any code of
        /// severity error; in that case it also writes an error file named after the instance. A
        /// Schema entry in the errors after arc validation skips the checks and writes a
        /// schema-validation error file instead. Missing files return false after the fileNotFound
        /// file is written. This method validates no schema set and does not clear SharedDAO.
        /// </summary>
        public virtual bool standaloneServiceVELDALIX(java.util.List list)
        {
            logger.log(Level.INFO, "Entering standaloneServiceVELDALIX method of Validator.");
            this.setAppPath(list);
            java.util.List filePath = list;
            filePath = getFilePath(filePath);
            try
            {
                this.discoverFiles.LoadSharedData();
            }
            catch (ParserConfigurationException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in standaloneServiceVELDALIX method of Validator:", ex);
            }
            catch (SAXException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in standaloneServiceVELDALIX method of Validator:", ex);
            }
            catch (IOException ex)
            {
                ex.printStackTrace();
                logger.log(Level.ERROR, "Error in standaloneServiceVELDALIX method of Validator:", ex);
            }
            // Uses the normalised path, unlike standaloneService(List).
            LocalDao document = this.discoverFiles.LoadDocument((string)filePath.get(0));
            document.Groups(document.LoadDocument(document));
            ArcsValidator arcsValidator = new ArcsValidator(document);
            arcsValidator.Validate(document);
            bool missingFiles = false;
            try
            {
                if (document.Batches2().size() > 0)
                {
                    missingFiles = true;
                    java.util.HashMap errorFiles = ErrorModel.AddErrorType("XBRL", document.Errors());
                    java.util.TreeMap errorCodes;
                    if (document.Context() != null)
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Context().GetFileName()), errorFiles);
                    }
                    else
                    {
                        errorCodes = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)document.SchemaDocuments().get(0)).Key()), errorFiles);
                    }
                    ErrorModel.AddErrorCode("fileNotFound", errorCodes, document.Batches2().ToString());
                    ErrorModel.RemoveEmptyKeys(document.Errors());
                    ErrorModel.CreateErrorFile(document, document.InputDirectory());
                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                }
            }
            catch (Exception ex)
            {
                logger.log(Level.ERROR, "Error in standaloneServiceVELDALIX method of Validator:", ex);
            }
            bool hasErrors = false;
            if (!missingFiles)
            {
                // The test is on the key alone, so a Schema entry is enough to take the
                // schema-file route.
                if (!document.Errors().containsKey("Schema"))
                {
                    this.setFlag(filePath, document);
                    this.startValidation(document);
                    this.prepareErrorFile(document);
                    java.lang.System.@out.println(document.Depth2 + "         " + document.Level2);
                }
                else
                {
                    ErrorModel.RemoveEmptyKeys(document.Errors());
                    string directory = null;
                    string path = (string)filePath.get(0);
                    if (path.Contains("/"))
                    {
                        // The directory has no trailing separator, so 'C:/in/a.xml' gives 'C:/in'.
                        // A bare name leaves it null.
                        directory = path.Substring(0, path.LastIndexOf('/'));
                    }
                    else if (path.Contains("\\"))
                    {
                        directory = path.Substring(0, path.LastIndexOf('\\'));
                    }
                    ErrorModel.CreateErrorFileForSchemaValidation(document, directory);
                }
                // The severity scan runs after either branch, so errors on the schema-file route
                // also set the result.
                if (isCheckError(document.Errors()))
                {
                    // The VELDALIX file is written in addition to the report already written
                    // above.
                    this.prepareErrorFileVELDALIX(document);
                    hasErrors = true;
                }
            }
            try
            {
                document.Release();
                document.ClearLookup();
            }
            catch (Exception)
            {
            }
            java.lang.System.gc();
            getMemory();
            logger.log(Level.INFO, "Exiting standaloneServiceVELDALIX method of Validator.");
            return hasErrors;
        }

        /// <summary>
        /// Mirror of isCheckError that matches the severity 'Warning', ignoring case, so the
        /// message 'Label absent#warning' counts. It uses the same nested table shape and the same
        /// bundle lookup, and a code missing from the bundle throws in the same way.
        /// </summary>
        public static bool isCheckWarning(java.util.Hashtable hashtable)
        {
            logger.log(Level.INFO, "Entering isCheckWarning method of Validator.");
            bool found = false;
            java.util.ResourceBundle bundle = java.util.ResourceBundle.getBundle("error");
            java.util.Iterator typeIterator = hashtable.keySet().iterator();
            while (typeIterator.hasNext())
            {
                java.util.HashMap files = (java.util.HashMap)hashtable.get(typeIterator.next());
                if (files.size() <= 0)
                {
                    continue;
                }
                java.util.Iterator fileIterator = files.keySet().iterator();
                while (fileIterator.hasNext())
                {
                    java.util.Map codes = (java.util.Map)files.get(fileIterator.next());
                    if (codes.size() <= 0)
                    {
                        continue;
                    }
                    java.util.Iterator codeIterator = codes.keySet().iterator();
                    while (codeIterator.hasNext())
                    {
                        string code = (string)codeIterator.next();
                        java.util.HashSet details = (java.util.HashSet)codes.get(code);
                        if (details.size() <= 0)
                        {
                            continue;
                        }
                        string message = bundle.getString(code);
                        string severity = message.Substring(message.LastIndexOf('#') + 1);
                        if (!severity.Equals("Warning", StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        found = true;
                    }
                }
            }
            logger.log(Level.INFO, "Exiting isCheckWarning method of Validator.");
            return found;
        }

        /// <summary>
        /// Moves one fixed error file into the root of its drive by renaming it, and prints whether
        /// the rename worked. java.io.File.renameTo reports failure by returning false, for example
        /// when the source is absent or the target already exists, rather than by throwing.
        /// </summary>
        public static void moveFile()
        {
            logger.log(Level.INFO, "Entering moveFile method of Validator.");
            java.io.File file = new java.io.File("D:\\SampleCompany-Interim\\Error.xml");
            java.io.File parent = new java.io.File("D:/");
            if (file.renameTo(new java.io.File(parent, file.getName())))
            {
                java.lang.System.@out.println("File was successfully moved.\n");
            }
            else
            {
                java.lang.System.@out.println("File was not successfully moved.\n");
            }
            logger.log(Level.INFO, "Exiting moveFile method of Validator.");
        }

        /// <summary>
        /// Returns a banner with the version and the release date between two lines of asterisks,
        /// each value on its own line after its label. The VersionInfo instance is created and
        /// discarded; both values come from static calls.
        /// </summary>
        public static string getVersionInfo()
        {
            new VersionInfo();
            return "****************************** \nVersion : " + VersionInfo.GetVersion() + "\n" + "Release Date : " + VersionInfo.GetReleaseDate() + "\n" + "******************************";
        }
    }
}

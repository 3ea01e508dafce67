/*
 * Checks XBRL locators in the linkbase documents held by a LocalDao, and the footnote arcs of its
 * context, and records each finding as an error code in a TreeMap that ErrorModel.AddFile returns
 * for the file and the caller's HashMap. The three public methods walk the documents, then the
 * extended links returned by GetParents, then each link's locators. Each locator goes to private
 * checks that return 0 for a pass and 1 or 2 for distinct failures, and the caller maps each
 * nonzero result to its own code with a message ending in "!!" plus the locator's line.
 * CheckHrefUri resolves a locator's fragment against another linkbase or schema and may read that
 * file and append it to the DAO's lists, which ValidateLocatorForXbrl then visits as well. Each
 * public method catches any exception, logs and prints it, and returns without rethrowing.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using ikvm.extensions;
using java.lang;
using java.util;
using javax.xml.xquery;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
    /// <summary>
    /// Keeps only the LocalDao given at construction. Every check reads its documents from that DAO
    /// at call time, and CheckHrefUri can add documents to it.
    /// </summary>
    public class LocatorValidator : java.lang.Object
    {
        // The static fields are set by the static constructor, which runs before this call.
        public static void Initialize()
        {
        }

        internal string CachedHref;
        internal string CachedRole;
        internal string CachedTitle;
        internal string CachedLabel;
        internal ArrayList CachedEntries;
        private static Logger logger = Logger.getLogger(ikvm.@internal.ClassLiteral<LocatorValidator>.Value);
        /// <summary>
        /// Supplies the linkbase and schema document lists, the context with its footnote links,
        /// the input directory used to read more files, and the IsImport flag.
        /// </summary>
        private LocalDao localDao;

        /// <summary>
        /// Only stores the DAO and resets fields; no document is read until a Validate method runs.
        /// </summary>
        public LocatorValidator(LocalDao localDao)
        {
            CachedEntries = new ArrayList();
            logger.log(Level.INFO, "Entering Constructor, with no parameters, of LocatorValidator.");
            this.localDao = localDao;
            CachedHref = "";
            CachedRole = "";
            CachedTitle = "";
            CachedLabel = "";
            logger.log(Level.INFO, "Exiting Constructor, with no parameters, of LocatorValidator.");
        }

        /// <summary>
        /// Runs three locator checks on every linkbase document: duplicate values within a link
        /// (code 900-0018), a non-empty role (900-0037), and, for the five listed link kinds,
        /// locators that no arc refers to (900-0010).
        /// </summary>
        public virtual void ValidateLocatorForInconsistency(HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateLocatorForInconsistency method of LocatorValidator.");
            // The list is fetched once, but documents.size() is still read on every pass of the
            // loop below.
            List documents = this.localDao.LinkbaseDocuments();
            // An exception from any document ends the walk over all remaining documents; it is
            // logged and printed by the catch below and is not rethrown.
            try
            {
                for (int i = 0; i < documents.size(); i++)
                {
                    ConceptDefinition document = (ConceptDefinition)documents.get(i);
                    // Called for each document before any check runs, so every document gets a map
                    // from ErrorModel.AddFile whether or not a code is added to it.
                    TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.GetKey()), hm);
                    for (int j = 0; j < document.GetParents().size(); j++)
                    {
                        ExtendedLink link = (ExtendedLink)document.GetParents().get(j);
                        ArrayList locators = link.getLocNames();
                        ArrayList arcs = link.GetArcDetails();
                        for (int k = 0; k < locators.size(); k++)
                        {
                            Locator locator = (Locator)locators.get(k);
                            // The count includes the locator itself, so each locator that shares
                            // its value with another locator in the same link is reported. With
                            // values a, a, b, the first two each count 2 and are reported, and the
                            // third counts 1.
                            if (this.CheckDuplicateLocatorHref(locator.GetNamespaceUri(), link) == 1)
                            {
                                ErrorModel.AddErrorCode("inconsistency_900-0018", errors, new StringBuilder(String.valueOf(locator.GetNamespaceUri())).append("!!").append(locator.GetLine()).toString());
                            }
                            // Any non-null, non-empty role triggers the code; the message puts the
                            // role text after " Title : ".
                            if (locator.GetRole() != null && !locator.GetRole().Equals(""))
                            {
                                ErrorModel.AddErrorCode("inconsistency_900-0037", errors, new StringBuilder(String.valueOf(locator.GetLocalName())).append(" Title : ").append(locator.GetRole()).append("!!")
                                        .append(locator.GetLine()).toString());
                            }
                        }
                        // The five blocks below run the same unused-locator check and are
                        // independent, so an element name containing more than one of these
                        // substrings is checked once per match. A link whose name contains none of
                        // them skips this check.
                        if (link.GetElementName().Contains("labelLink"))
                        {
                            for (int k = 0; k < locators.size(); k++)
                            {
                                Locator locator = (Locator)locators.get(k);
                                // The locator's GetHref value is matched against each arc's
                                // GetRole and GetHref; see CheckUnusedLocator.
                                if (this.CheckUnusedLocator(locator, arcs) == 1)
                                {
                                    ErrorModel.AddErrorCode("inconsistency_900-0010", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                                }
                            }
                        }
                        if (link.GetElementName().Contains("referenceLink"))
                        {
                            for (int k = 0; k < locators.size(); k++)
                            {
                                Locator locator = (Locator)locators.get(k);
                                if (this.CheckUnusedLocator(locator, arcs) == 1)
                                {
                                    ErrorModel.AddErrorCode("inconsistency_900-0010", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                                }
                            }
                        }
                        if (link.GetElementName().Contains("definitionLink"))
                        {
                            for (int k = 0; k < locators.size(); k++)
                            {
                                Locator locator = (Locator)locators.get(k);
                                if (this.CheckUnusedLocator(locator, arcs) == 1)
                                {
                                    ErrorModel.AddErrorCode("inconsistency_900-0010", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                                }
                            }
                        }
                        if (link.GetElementName().Contains("calculationLink"))
                        {
                            for (int k = 0; k < locators.size(); k++)
                            {
                                Locator locator = (Locator)locators.get(k);
                                if (this.CheckUnusedLocator(locator, arcs) == 1)
                                {
                                    ErrorModel.AddErrorCode("inconsistency_900-0010", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                                }
                            }
                        }
                        if (link.GetElementName().Contains("presentationLink"))
                        {
                            for (int k = 0; k < locators.size(); k++)
                            {
                                Locator locator = (Locator)locators.get(k);
                                if (this.CheckUnusedLocator(locator, arcs) == 1)
                                {
                                    ErrorModel.AddErrorCode("inconsistency_900-0010", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, new StringBuilder("Error in validateLocatorForInconsistency method of LocatorValidator...").append(ex).toString());
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting validateLocatorForInconsistency method of LocatorValidator.");
        }

        /// <summary>
        /// For every unskipped linkbase document, runs CheckType, CheckLabel and CheckHref on each
        /// locator. CheckHrefUri runs only when CheckHref returns 0, because it needs a non-empty
        /// value that names an .xsd or .xml file.
        /// </summary>
        public virtual void ValidateLocatorForXbrl(HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateLocatorForXBRL method, of LocatorValidator.");
            try
            {
                // The size is read on every pass. Files that CheckHrefUri appends to LinkbaseDocuments
                // during this loop are therefore validated too.
                for (int i = 0; i < this.localDao.LinkbaseDocuments().size(); i++)
                {
                    ConceptDefinition document = (ConceptDefinition)this.localDao.LinkbaseDocuments().get(i);
                    // Registered documents are validated only when IsImport is set.
                    if (document.IsRegistered() && !this.localDao.IsImport())
                    {
                        continue;
                    }
                    // A document skipped by the test above gets no error map at all.
                    TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.GetKey()), hm);
                    for (int j = 0; j < document.GetParents().size(); j++)
                    {
                        ArrayList locators = ((ExtendedLink)document.GetParents().get(j)).getLocNames();
                        for (int k = 0; k < locators.size(); k++)
                        {
                            Locator locator = (Locator)locators.get(k);
                            // A null title throws in CheckType. The catch below then ends
                            // validation of all remaining documents.
                            int result = this.CheckType(locator);
                            if (result == 1)
                            {
                                ErrorModel.AddErrorCode("xbrl_locator_1", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                            }
                            else if (result == 2)
                            {
                                ErrorModel.AddErrorCode("xbrl_locator_2", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                            }
                            // CheckLabel examines GetHref, but its code-2 message reports
                            // GetNamespaceUri instead.
                            result = this.CheckLabel(locator);
                            if (result == 1)
                            {
                                ErrorModel.AddErrorCode("xbrl_locator_3", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                            }
                            else if (result == 2)
                            {
                                ErrorModel.AddErrorCode("xbrl_locator_4", errors, new StringBuilder(String.valueOf(locator.GetNamespaceUri())).append("!!").append(locator.GetLine()).toString());
                            }
                            // CheckHref examines GetNamespaceUri. Codes 5 and 6 are exclusive with
                            // the fragment check in the else branch.
                            result = this.CheckHref(locator);
                            if (result == 1)
                            {
                                ErrorModel.AddErrorCode("xbrl_locator_5", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                            }
                            else if (result == 2)
                            {
                                ErrorModel.AddErrorCode("xbrl_locator_6", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                            }
                            else
                            {
                                // Result 1 means the fragment names nothing in the target file,
                                // and result 2 means the fragment could not be parsed.
                                result = this.CheckHrefUri(locator);
                                if (result == 1)
                                {
                                    ErrorModel.AddErrorCode("xbrl_locator_7", errors, new StringBuilder(String.valueOf(locator.GetHref())).append("!!").append(locator.GetLine()).toString());
                                }
                                if (result == 2)
                                {
                                    string href = locator.GetNamespaceUri();
                                    int start = href.IndexOf('#') + 1;
                                    ErrorModel.AddErrorCode("xbrl_locator_8", errors, new StringBuilder(String.valueOf(href.Substring(start, href.Length - 1 - start))).append("!!").append(locator.GetLine())
                                            .toString());
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, new StringBuilder("Error in validateLocatorForXBRL method, of LocatorValidator...").append(ex).toString());
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting validateLocatorForXBRL method, of LocatorValidator.");
        }

        /// <summary>
        /// Checks the footnote arcs of the DAO's context, not the linkbase documents, and reports
        /// code 60529 for each arc whose value fails CheckFootNoteRole.
        /// </summary>
        public virtual void ValidateFootNoteForUsGaap(HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateFootNoteForUSGAAP method, of LocatorValidator.");
            try
            {
                // A single error map, keyed by the context's file name, collects the findings of
                // all footnote links.
                TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.localDao.Context().GetFileName()), hm);
                for (int i = 0; i < this.localDao.Context().FootnoteLinks().size(); i++)
                {
                    // Entries from GetArcs are cast to Locator below; an entry of another type
                    // throws, and the catch ends the method.
                    ArrayList arcs = ((FootNoteLink)this.localDao.Context().FootnoteLinks().get(i)).GetArcs();
                    for (int j = 0; j < arcs.size(); j++)
                    {
                        if (this.CheckFootNoteRole((Locator)arcs.get(j)) == 1)
                        {
                            ErrorModel.AddErrorCode("60529", errors, new StringBuilder(String.valueOf(((Locator)arcs.get(j)).GetNamespaceUri())).append("!!").append(((Locator)arcs.get(j)).GetLine()).toString());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, new StringBuilder("Error in validateFootNoteForUSGAAP method, of LocatorValidator...").append(ex).toString());
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting validateFootNoteForUSGAAP method, of LocatorValidator.");
        }

        /// <summary>
        /// Returns 1 for an empty title and 2 for any other title that is not exactly "locator".
        /// The comparison is case-sensitive, so "Locator" gives 2.
        /// </summary>
        private int CheckType(Locator locator)
        {
            logger.log(Level.INFO, "Entering chkType, with Locator parameter, of LocatorValidator.");
            if (locator.GetTitle().Equals(""))
            {
                logger.log(Level.INFO, "Exiting chkType, with Locator parameter, from first if of LocatorValidator.");
                return 1;
            }
            if (!locator.GetTitle().Equals("locator"))
            {
                logger.log(Level.INFO, "Exiting chkType, with Locator parameter, from second if of LocatorValidator.");
                return 2;
            }
            logger.log(Level.INFO, "Exiting chkType, with Locator parameter, of LocatorValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 0 as soon as one arc has a role or href equal to the locator's GetHref value. It
        /// returns 1 when no arc matches, when arcs is empty, and when the loop throws, because the
        /// catch falls through to the final return.
        /// </summary>
        private int CheckUnusedLocator(Locator locator, List arcs)
        {
            logger.log(Level.INFO, "Entering chkunusedlocator,  of LocatorValidator.");
            try
            {
                for (int i = 0; i < arcs.size(); i++)
                {
                    Arc2 arc = (Arc2)arcs.get(i);
                    // A null GetHref value throws here and lands in the catch, which also leads to
                    // 1.
                    if (locator.GetHref().Equals(arc.GetRole()) || locator.GetHref().Equals(arc.GetHref()))
                    {
                        logger.log(Level.INFO, "Exiting chkunusedlocator,  of LocatorValidator.");
                        return 0;
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, "Error in chkunusedlocator method of LocatorValidator:", ex);
            }
            logger.log(Level.INFO, "Exiting chkunusedlocator,  of LocatorValidator.");
            return 1;
        }

        /// <summary>
        /// Counts the locators of the link whose GetNamespaceUri equals href, the checked locator
        /// included, so a count above 1 means at least one other locator has the same value.
        /// </summary>
        private int CheckDuplicateLocatorHref(string href, ExtendedLink link)
        {
            logger.log(Level.INFO, "Entering chkDuplicateLocHref, of LocatorValidator.");
            int num = 0;
            for (int i = 0; i < link.getLocNames().size(); i++)
            {
                if (href.Equals(((Locator)link.getLocNames().get(i)).GetNamespaceUri()))
                {
                    num++;
                }
            }
            if (num > 1)
            {
                logger.log(Level.INFO, "Exiting chkDuplicateLocHref, of LocatorValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting chkDuplicateLocHref, of LocatorValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 for an empty value and 2 when the value contains neither ".xsd" nor ".xml"
        /// anywhere. These are substring tests, not suffix tests, so "a.xsd#x" and "a.xml.bak" pass
        /// and "a.json" gives 2.
        /// </summary>
        private int CheckHref(Locator locator)
        {
            logger.log(Level.INFO, "Entering chkHref, with Locator parameter, of LocatorValidator.");
            if (locator.GetNamespaceUri().Equals(""))
            {
                logger.log(Level.INFO, "Exiting chkHref, with Locator parameter, from first if of LocatorValidator.");
                return 1;
            }
            if (!locator.GetNamespaceUri().Contains(".xsd"))
            {
                if (!locator.GetNamespaceUri().Contains(".xml"))
                {
                    logger.log(Level.INFO, "Exiting chkHref, with Locator parameter, from second if of LocatorValidator.");
                    return 2;
                }
            }
            logger.log(Level.INFO, "Exiting chkHref, with Locator parameter, of LocatorValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 2 for an empty value or the exact text "NULL", which is matched
        /// case-sensitively. Otherwise the value passes only if its first character is an ASCII
        /// letter or an underscore: "_x" and "null" give 0, while "1abc" and a value starting with
        /// an accented letter give 1.
        /// </summary>
        private int CheckLabel(Locator locator)
        {
            logger.log(Level.INFO, "Entering chkLabel, with Locator parameter, of LocatorValidator.");
            string str = locator.GetHref();
            if (str.Equals("") || str.Equals("NULL"))
            {
                logger.log(Level.INFO, "Exiting chkLabel, with Locator parameter, from first if of LocatorValidator.");
                return 2;
            }
            if (str[0] < 'A' || str[0] > 'Z')
            {
                if (str[0] < 'a' || str[0] > 'z')
                {
                    if (!str.StartsWith("_", System.StringComparison.Ordinal))
                    {
                        logger.log(Level.INFO, "Exiting chkLabel, with Locator parameter, from second if of LocatorValidator.");
                        return 1;
                    }
                }
            }
            logger.log(Level.INFO, "Exiting chkLabel, with Locator parameter, of LocatorValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 0 when the fragment resolves or no fragment check applies. Returns 1 when the
        /// fragment names nothing in the target file. Returns 2 when the fragment cannot be parsed
        /// into a position or an id. This can append newly read files to LinkbaseDocuments or SchemaDocuments,
        /// so those lists may grow during validation.
        /// </summary>
        private int CheckHrefUri(Locator locator)
        {
            logger.log(Level.INFO, "Entering chkHrefURI, with Locator parameter, of LocatorValidator.");
            // Records whether a match has been found and is set to 1 only on a match. When no
            // match is found, the method returns 1 at the end; after a match, it returns 0.
            int result = 0;
            string href = locator.GetNamespaceUri();
            string path;
            // The file part is the text before the first '#', or the whole value when there is no
            // '#'.
            if (href.Contains("#"))
            {
                path = href.Substring(0, href.IndexOf('#'));
            }
            else
            {
                path = href;
            }
            if (path != null)
            {
                string fileName;
                // A '/' takes precedence over a backslash: "dir/sub/a.xsd" gives "a.xsd", and
                // "a/b\c.xsd" gives "b\c.xsd".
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
                // The suffix test is made on the full value, so a bare file reference such as
                // "a.xsd" skips every fragment check and returns 0.
                if (!href.EndsWith(".xml", System.StringComparison.Ordinal) && !href.EndsWith(".xsd", System.StringComparison.Ordinal))
                {
                    // With no '#' in the value, IndexOf returns -1, so start 0 makes the whole
                    // value the fragment.
                    string fragment = href.Substring(href.IndexOf('#') + 1);
                    int position = -1;
                    string id = null;
                    string prefix = "element(/1/";
                    if (fragment.Contains(prefix))
                    {
                        try
                        {
                            // For "element(/1/14)", start is 0 + 11 and the last ')' is at 13, so
                            // the number text is "14" and position becomes 14.
                            int start = fragment.LastIndexOf(prefix, System.StringComparison.Ordinal) + prefix.Length;
                            string number = fragment.Substring(start, fragment.LastIndexOf(')') - start);
                            position = Integer.parseInt(number);
                        }
                        catch (System.Exception)
                        {
                            // A non-numeric step, or one with no closing ')', leaves position at
                            // -1. The id is never set on this branch, so the check below returns 2.
                            position = -1;
                        }
                    }
                    else
                    {
                        // This exact fragment has no step after /1, so it is reported as
                        // unparsable before any file is read.
                        if (fragment.Equals("element(/1)"))
                        {
                            logger.log(Level.INFO, "Exiting chkHrefURI, of LocatorValidator.");
                            return 2;
                        }
                        if (fragment.Contains("element("))
                        {
                            // For "element(abc)" the id is "abc", the text between the first '('
                            // and the first ')'. With no ')' after the '(' the id stays null, so
                            // the check below returns 2.
                            int start = fragment.IndexOf('(') + 1;
                            if (fragment.IndexOf(')') >= start)
                            {
                                id = fragment.Substring(start, fragment.IndexOf(')') - start);
                            }
                        }
                        else
                        {
                            // A bare fragment is used as the id as it stands: for "a.xsd#Assets"
                            // the id is "Assets".
                            id = fragment;
                        }
                    }
                    if (position == -1 && id == null)
                    {
                        logger.log(Level.INFO, "Exiting chkHrefURI, of LocatorValidator.");
                        return 2;
                    }
                    int index;
                    // The target file is chosen by substring, with ".xml" tested first. A file
                    // name containing neither, as in "a#b.xsd" where the file part is "a", leaves
                    // result at 0 and the method returns 1.
                    if (fileName.Contains(".xml"))
                    {
                        index = -1;
                        // The lookup uses a probe ConceptDefinition that carries only the file
                        // name as its key, through contains and indexOf.
                        ConceptDefinition lookup = new ConceptDefinition();
                        lookup.SetKey(fileName);
                        if (this.localDao.LinkbaseDocuments().contains(lookup))
                        {
                            index = this.localDao.LinkbaseDocuments().indexOf(lookup);
                        }
                        if (index == -1)
                        {
                            // A file not yet loaded is read from the DAO's input directory and
                            // appended to the DAO's list, so it becomes the last entry and is also
                            // visited by ValidateLocatorForXbrl's loop.
                            this.localDao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(fileName, this.localDao.InputDirectory(), this.localDao));
                            index = this.localDao.LinkbaseDocuments().size() - 1;
                        }
                        if (index != -1)
                        {
                            // Gathers the snippet details of every extended link in the target
                            // file, so a match in any of its links counts.
                            ArrayList references = new ArrayList();
                            ConceptDefinition document = (ConceptDefinition)this.localDao.LinkbaseDocuments().get(index);
                            for (int i = 0; i < document.GetParents().size(); i++)
                            {
                                references.addAll(((ExtendedLink)document.GetParents().get(i)).GetSnippetDetails());
                            }
                            // A parsed position is compared with each entry's Line(), and an id is
                            // compared with each entry's SchemaLocation(); either match sets
                            // result to 1.
                            if (position != -1)
                            {
                                for (int i = 0; i < references.size(); i++)
                                {
                                    if (position == ((ConceptRef)references.get(i)).Line())
                                    {
                                        result = 1;
                                        break;
                                    }
                                }
                            }
                            for (int i = 0; i < references.size(); i++)
                            {
                                if (id != null && id.Equals(((ConceptRef)references.get(i)).SchemaLocation()))
                                {
                                    result = 1;
                                    break;
                                }
                            }
                        }
                    }
                    else if (fileName.Contains(".xsd"))
                    {
                        index = -1;
                        Document lookup = new Document();
                        lookup.Key(fileName);
                        // The lookup matches a loaded schema through Key, the same way as the
                        // linkbase lookup above.
                        if (this.localDao.SchemaDocuments().contains(lookup))
                        {
                            index = this.localDao.SchemaDocuments().indexOf(lookup);
                        }
                        if (index == -1)
                        {
                            // An XQException from reading the schema is printed and not rethrown.
                            try
                            {
                                this.localDao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(fileName, this.localDao.InputDirectory(), this.localDao));
                            }
                            catch (XQException ex)
                            {
                                ex.printStackTrace();
                            }
                            index = this.localDao.SchemaDocuments().size() - 1;
                        }
                        if (index != -1)
                        {
                            Document schema = (Document)this.localDao.SchemaDocuments().get(index);
                            List concepts = schema.Elements();
                            List contexts = schema.RoleTypes();
                            List groups = schema.ArcroleTypes;
                            // The id match among concepts below relies on ConceptItem equality,
                            // using a probe whose code is the id; when only a position was parsed,
                            // the probe's code is null.
                            ConceptItem probe = new ConceptItem();
                            probe.SetCode(id);
                            // Any exception during the search is swallowed and result keeps its
                            // value at that moment, so a failure before any match ends as return
                            // value 1.
                            try
                            {
                                // The match order is: position against concept order, then the id
                                // among concepts, then among RoleTypes entries, then among
                                // ArcroleTypes entries. The later lists are searched only while
                                // nothing has matched.
                                if (position != -1)
                                {
                                    for (int i = 0; i < concepts.size(); i++)
                                    {
                                        if (position == ((ConceptItem)concepts.get(i)).GetOrder())
                                        {
                                            result = 1;
                                            break;
                                        }
                                    }
                                }
                                // This test runs even after a position match; it can only set
                                // result to 1, never clear it.
                                if (concepts.contains(probe))
                                {
                                    result = 1;
                                }
                                if (result == 0)
                                {
                                    if (!contexts.isEmpty())
                                    {
                                        for (int i = 0; i < contexts.size(); i++)
                                        {
                                            if (((Context)contexts.get(i)).GetIdentifier().Equals(id))
                                            {
                                                result = 1;
                                                break;
                                            }
                                        }
                                    }
                                    if (!groups.isEmpty() && result == 0)
                                    {
                                        for (int i = 0; i < groups.size(); i++)
                                        {
                                            if (((LinkGroup2)groups.get(i)).Id().Equals(id))
                                            {
                                                result = 1;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                    // No search matched the fragment in the target file, so the locator is
                    // reported as pointing at nothing.
                    if (result == 0)
                    {
                        logger.log(Level.INFO, "Exiting chkHrefURI, of LocatorValidator.");
                        return 1;
                    }
                }
            }
            // Reached when the value ends in .xml or .xsd, or when a match was found.
            logger.log(Level.INFO, "Exiting chkHrefURI, with Locator parameter, of LocatorValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 0 for an empty value or for exactly the standard link role string in the code,
        /// and 1 for any other value. A null value throws, and the caller's catch then ends
        /// footnote validation.
        /// </summary>
        private int CheckFootNoteRole(Locator locator)
        {
            if (!locator.GetValue().Equals("") && !locator.GetValue().Equals("http://www.xbrl.org/2003/role/link"))
            {
                return 1;
            }
            return 0;
        }
    }
}

/*
 * Runs a fixed sequence of US-GAAP checks over the schema, linkbase and instance data held by a
 * LocalDao, and records each failure as a coded entry in an error model. The constructor reads the
 * LocalDao's collections once and obtains the error-type map that every check files its per-file
 * maps under. run drives startValidation, which calls the checks in a fixed order. Most checks
 * call an element validator's static set-up method, construct that validator with the LocalDao and
 * pass it the shared map. The href and file-name rules are decided here by chkUSGAAPhref and
 * chkfileName, and chkUSGAAPhref caches each verdict so a repeated href, HTTP request included, is
 * decided once per instance.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.process
{
    /// <summary>
    /// Implements java.lang.Runnable, so one validation pass can be handed to a thread. Each
    /// instance holds its own href cache, so cached verdicts last only as long as that instance.
    /// </summary>
    public class UsGaapValidator : java.lang.Object, java.lang.Runnable
    {
        /// <summary>
        /// Holds the Document entries from ppOut.SchemaDocuments(). linkbaseRefValidation and
        /// validateRoot walk them and skip imported ones unless ppOut.IsImport() is true.
        /// </summary>
        private java.util.List referencedSchemaURIs;
        /// <summary>
        /// Holds the ConceptDefinition entries from ppOut.LinkbaseDocuments(). Several checks cast
        /// every entry and call methods on it, which is why startValidation removes a null entry
        /// first.
        /// </summary>
        private java.util.List referencedSchemas;
        /// <summary>
        /// Holds the QueryContext from ppOut.Context(). When it is null, startValidation skips
        /// every instance-level check.
        /// </summary>
        private synobex.xbrl.validator.dao.QueryContext schemaRef;
        private static org.apache.log4j.Logger logger;
        /// <summary>
        /// Holds the map returned by ErrorModel.AddErrorType for "USGAAP". Each ErrorModel.AddFile
        /// call hangs a per-file map under it, and each element validator receives it directly.
        /// </summary>
        private java.util.HashMap tupleMap;
        private synobex.xbrl.validator.dao.LocalDao ppOut;
        /// <summary>
        /// Maps a path to a java Integer: 1 means chkUSGAAPhref rejected the path and 0 means it
        /// accepted it. Nothing in this class removes entries.
        /// </summary>
        private java.util.HashMap hrefURLResults;

        public static void InitializeStatics()
        {
        }

        static UsGaapValidator()
        {
            // The logger is created once for the type, keyed by this class's class literal, and is
            // shared by all instances.
            logger = org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<UsGaapValidator>.Value);
        }

        /// <summary>
        /// The cache is created before any check can run. The three collections and the context are
        /// read from ppOut here, once. ppOut.Errors() is passed to ErrorModel.AddErrorType, and the
        /// returned map becomes the parent of all per-file error maps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UsGaapValidator(synobex.xbrl.validator.dao.LocalDao ppOut)
        {
            this.hrefURLResults = new java.util.HashMap();
            this.ppOut = ppOut;
            this.referencedSchemaURIs = ppOut.SchemaDocuments();
            this.schemaRef = ppOut.Context();
            this.referencedSchemas = ppOut.LinkbaseDocuments();
            this.tupleMap = synobex.xbrl.validator.datamodel.ErrorModel.AddErrorType("USGAAP", ppOut.Errors());
        }

        /// <summary>
        /// Catches any exception from startValidation, so nothing propagates to the thread running
        /// this object. ppOut.IsFiltered2(true) is called on both the normal and the failure path,
        /// so it is set whether or not every check completed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void run()
        {
            try
            {
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering run method of USGAAPValidator");
                this.startValidation();
                this.ppOut.IsFiltered2(true);
            }
            catch (System.Exception exception)
            {
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in run method of USGAAPValidator:", exception);
                this.ppOut.IsFiltered2(true);
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting run method of USGAAPValidator");
        }

        /// <summary>
        /// The taxonomy-level checks run first and do not depend on an instance. The six
        /// instance-level checks run only when schemaRef is non-null. There is no catch here, so an
        /// exception from a check without its own try skips every later check and is handled in
        /// run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void startValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering startValidation method of USGAAPValidator");
            // java.util.List.remove(Object) removes only the first null entry. A second null would
            // still reach the later loops.
            this.referencedSchemas.remove(null);
            this.arcroleRefValidation();
            this.roleRefValidation();
            this.linkbaseDocumentValidation();
            this.arcroletypeValidation();
            this.xsdElementValidation();
            this.rootElementValidation();
            this.resourceValidation();
            this.arcsValidation();
            this.extendedlinkValidation();
            this.linkbaseRefValidation();
            this.roleTypeValidation();
            this.importValidation();
            if (this.schemaRef != null)
            {
                this.schemaRefValidation();
                this.contextValidation();
                this.unitValidation();
                this.footnoteValidation();
                this.insElementValidation();
                this.validateRoot();
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting startValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Returns 1 to reject an href and 0 to accept it, and stores the verdict in
        /// hrefURLResults. An href naming a .xsd or .xml file is judged in this order: its
        /// fragment, then the cache, then the HTTP status for absolute URLs, or membership in
        /// SharedDAO.getHrefList() for relative paths. Any other href is judged only by its
        /// fragment characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int chkUSGAAPhref(string urlPath)
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering chkUSGAAPhref method of USGAAPValidator");
            if (urlPath.Contains(".xsd") || urlPath.Contains(".xml"))
            {
                if (urlPath.Contains("#"))
                {
                    // The fragment is the text after the last '#', while the path is cut at the
                    // first '#'. Example: "a.xsd#xpointer(/x)" gives the fragment "xpointer(/x)",
                    // which contains '(', so 1 is cached under "a.xsd".
                    string str = urlPath.Substring(urlPath.LastIndexOf('#') + 1);
                    urlPath = urlPath.Substring(0, urlPath.IndexOf('#'));
                    if (str.Contains("(") || str.Contains(@"\") || str.Contains("/"))
                    {
                        this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(1));
                        logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                        return 1;
                    }
                }
                // The cache lookup uses the path with its fragment removed. The branches below may
                // shorten urlPath further before storing, so their entries are keyed by the
                // shortened form.
                if (this.hrefURLResults.containsKey(urlPath))
                {
                    logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                    return ((java.lang.Integer) this.hrefURLResults.get(urlPath)).intValue();
                }
                if (urlPath.Contains("http:"))
                {
                    // Keeps the text from the last "http:" onward, so a path carrying a prefix
                    // before an absolute URL is requested from the embedded URL.
                    urlPath = urlPath.Substring(urlPath.LastIndexOf("http:", StringComparison.Ordinal));
                    // setFollowRedirects is a static switch on java.net.HttpURLConnection and
                    // affects every later HTTP connection in the process. With it off, a 3xx
                    // status comes back as-is, is not in the rejection list, and so yields 0.
                    java.net.HttpURLConnection.setFollowRedirects(false);
                    string str2 = urlPath;
                    try
                    {
                        java.net.URL url = new java.net.URL(str2);
                        java.net.URLConnection con = url.openConnection();
                        if (con is java.net.HttpURLConnection)
                        {
                            java.net.HttpURLConnection httpURLConnection = (java.net.HttpURLConnection) con;
                            httpURLConnection.connect();
                            int responseCode = httpURLConnection.getResponseCode();
                            httpURLConnection.disconnect();
                            // Only these seven status codes reject. For example, 200, 302 and 503
                            // all return 0 and are cached as accepted.
                            if (responseCode == 400 || responseCode == 401 || responseCode == 403 || responseCode == 404 || responseCode == 410 || responseCode == 500 || responseCode == 501)
                            {
                                this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(1));
                                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                                return 1;
                            }
                            this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(0));
                            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                            return 0;
                        }
                    }
                    catch (java.io.IOException exception)
                    {
                        this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(0));
                        logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in chkUSGAAPhref method of USGAAPValidator:", exception);
                        return 0;
                    }
                    // Reached when openConnection returns a connection that is not an
                    // HttpURLConnection. That case is accepted.
                    this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(0));
                    logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                    return 0;
                }
                if (urlPath.Contains("/"))
                {
                    // A relative path with '/' is reduced to its last segment. It passes if any
                    // list entry contains that segment as a substring. Example: "dir/a.xsd"
                    // becomes "a.xsd" and passes when some entry ends in "a.xsd".
                    urlPath = urlPath.Substring(urlPath.LastIndexOf('/') + 1);
                    for (int i = 0; i < synobex.xbrl.validator.dao.SharedDAO.getHrefList().size(); i++)
                    {
                        if (((string) synobex.xbrl.validator.dao.SharedDAO.getHrefList().get(i)).Contains(urlPath))
                        {
                            this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(0));
                            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                            return 0;
                        }
                    }
                    this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(1));
                    logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                    return 1;
                }
                // A backslash path is not trimmed. It must equal a list entry exactly.
                if (urlPath.Contains(@"\"))
                {
                    for (int i = 0; i < synobex.xbrl.validator.dao.SharedDAO.getHrefList().size(); i++)
                    {
                        if (urlPath.Equals(synobex.xbrl.validator.dao.SharedDAO.getHrefList().get(i)))
                        {
                            this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(0));
                            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                            return 0;
                        }
                    }
                    this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(1));
                    logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                    return 1;
                }
                // A bare .xsd or .xml file name with no separators is accepted without any lookup.
                this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(0));
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                return 0;
            }
            // For other hrefs, a '#' together with '(', '\' or '/' anywhere in the string rejects.
            // Example: "dir/page#id" gives 1, while "page#id" gives 0.
            if (urlPath.Contains("#") && (urlPath.Contains("(") || urlPath.Contains(@"\") || urlPath.Contains("/")))
            {
                this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(1));
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
                return 1;
            }
            this.hrefURLResults.put(urlPath, java.lang.Integer.valueOf(0));
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkUSGAAPhref method of USGAAPValidator");
            return 0;
        }

        /// <summary>
        /// Returns 1 when a file name breaks the shape prefix-date[_type].ext, and 0 otherwise. The
        /// prefix must equal cik, the date must parse as yyyyMMdd, and when fileType is non-empty
        /// the type segment must equal it. Parse failures in the prefix and date steps are caught
        /// and turned into 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int chkfileName(string urlPath, string fileType, string cik)
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering chkfileName method of USGAAPValidator");
            // Hrefs containing the fixed us-gaap taxonomy prefix are accepted before any name
            // parsing.
            if (urlPath.Contains("http://taxonomies.xbrl.us/us-gaap"))
            {
                return 0;
            }
            // Only the text after the last '/' is kept. The last '\' is used only when the path
            // contains no '/'.
            if (urlPath.Contains("/"))
            {
                urlPath = urlPath.Substring(urlPath.LastIndexOf('/') + 1);
            }
            else if (urlPath.Contains(@"\"))
            {
                urlPath = urlPath.Substring(urlPath.LastIndexOf('\\') + 1);
            }
            // A ConceptDefinition keyed by the file name serves as a probe for contains and
            // indexOf on ppOut.LinkbaseDocuments(). A matching registered document is accepted, so
            // how the match is made depends on how ConceptDefinition compares.
            synobex.xbrl.validator.dao.ConceptDefinition dTS = new synobex.xbrl.validator.dao.ConceptDefinition();
            dTS.SetKey(urlPath);
            if (this.ppOut.LinkbaseDocuments().contains(dTS) && ((synobex.xbrl.validator.dao.ConceptDefinition) this.ppOut.LinkbaseDocuments().get(this.ppOut.LinkbaseDocuments().indexOf(dTS))).IsRegistered())
            {
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkfileName method of USGAAPValidator");
                return 0;
            }
            try
            {
                // The text before the first '-' must equal cik. With no '-', IndexOf returns -1
                // and Substring(0, -1) throws; the catch turns that into 1.
                string str = urlPath.Substring(0, urlPath.IndexOf('-'));
                if (!str.Equals(cik))
                {
                    logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkfileName method of USGAAPValidator");
                    return 1;
                }
            }
            catch (System.Exception exception)
            {
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in chkfileName method of USGAAPValidator:", exception);
                return 1;
            }
            if (!fileType.Equals(""))
            {
                try
                {
                    // With a type given, the date is the text between the first '-' and the first
                    // '_'. Example: "abc-20100630_pre.xml" yields "20100630". A missing '_', or a
                    // '_' before the '-', makes Substring throw, which gives 1.
                    java.text.SimpleDateFormat format = new java.text.SimpleDateFormat("yyyyMMdd");
                    int dateStart = urlPath.IndexOf('-') + 1;
                    string str2 = urlPath.Substring(dateStart, urlPath.IndexOf('_') - dateStart);
                    format.parse(str2);
                }
                catch (System.Exception exception)
                {
                    logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in chkfileName method of USGAAPValidator:", exception);
                    return 1;
                }
            }
            else
            {
                try
                {
                    // Without a type, all text after the first '-' is parsed.
                    // DateFormat.parse(String) starts at the beginning and need not consume the
                    // whole text, so "20100630.xsd" parses on its leading digits. Because
                    // SimpleDateFormat is lenient by default, out-of-range fields roll over
                    // instead of failing.
                    java.text.SimpleDateFormat format = new java.text.SimpleDateFormat("yyyyMMdd");
                    string str3 = urlPath.Substring(urlPath.IndexOf('-') + 1);
                    format.parse(str3);
                }
                catch (System.Exception exception)
                {
                    logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in chkfileName method of USGAAPValidator:", exception);
                    return 1;
                }
            }
            // The type is the text between the first '_' and the first '.'. With no '_', typeStart
            // is 0, so "abc-20100630.xsd" yields "abc-20100630", which only matters when fileType
            // is non-empty. This Substring sits outside any try, so a name with no '.' throws out
            // to the caller.
            int typeStart = urlPath.IndexOf('_') + 1;
            string str4 = urlPath.Substring(typeStart, urlPath.IndexOf('.') - typeStart);
            // Trace with cik "abc": "abc-20100630_cal.xml" checked as "pre" yields type "cal",
            // which differs, so the result is 1. Checked as "cal", the same name gives 0.
            if (!str4.Equals(null) && !fileType.Equals("") && !fileType.Equals(str4))
            {
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkfileName method of USGAAPValidator");
                return 1;
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting chkfileName method of USGAAPValidator");
            return 0;
        }

        /// <summary>
        /// Has no catch, so a failure here skips footnoteValidation, insElementValidation and
        /// validateRoot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void unitValidation()
        {
            synobex.xbrl.validator.ElementValidators.UnitValidator.RunStaticInit();
            synobex.xbrl.validator.ElementValidators.UnitValidator validator = new synobex.xbrl.validator.ElementValidators.UnitValidator(this.ppOut);
            validator.ValidateUnitForUsGaap(this.tupleMap);
        }

        /// <summary>
        /// Applies CommonValidator.IsValidFileName to three sets of names: the instance name, each
        /// non-skipped ConceptDefinition key, and each schemaRef href; a failure adds 50101 with
        /// the detail "name!!". SchemaRef and linkbaseRef hrefs also go through chkUSGAAPhref, and
        /// a rejection adds 60306 with the detail "href!!line".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void schemaRefValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering schemaRefValidation method of USGAAPValidator");
            // The file key is HTML-escaped, while the error details below carry the raw names.
            java.util.TreeMap map = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(this.schemaRef.Name()), this.tupleMap);
            if (!synobex.xbrl.validator.process.CommonValidator.IsValidFileName(this.schemaRef.Name()))
            {
                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("50101", map, this.schemaRef.Name() + "!!");
            }
            for (int i = 0; i < this.referencedSchemas.size(); i++)
            {
                // Registered entries are skipped unless ppOut.IsImport() is true. The same rule
                // recurs in roleRefValidation and extendedlinkValidation.
                if (((synobex.xbrl.validator.dao.ConceptDefinition) this.referencedSchemas.get(i)).IsRegistered() && !this.ppOut.IsImport())
                {
                    continue;
                }
                if (!synobex.xbrl.validator.process.CommonValidator.IsValidFileName(((synobex.xbrl.validator.dao.ConceptDefinition) this.referencedSchemas.get(i)).GetKey()))
                {
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("50101", map, ((synobex.xbrl.validator.dao.ConceptDefinition) this.referencedSchemas.get(i)).GetKey() + "!!");
                }
            }
            for (int i = 0; i < this.schemaRef.SchemaRefs.size(); i++)
            {
                string filename = ((synobex.xbrl.validator.dao.SchemaRef) this.schemaRef.SchemaRefs.get(i)).Href();
                // For a backslash path, only the segment after the last '\' is tested.
                // Forward-slash hrefs are tested whole.
                if (filename.Contains(@"\"))
                {
                    if (!synobex.xbrl.validator.process.CommonValidator.IsValidFileName(filename.Substring(filename.LastIndexOf('\\') + 1)))
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("50101", map, filename + "!!");
                    }
                }
                else if (!synobex.xbrl.validator.process.CommonValidator.IsValidFileName(filename))
                {
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("50101", map, filename + "!!");
                }
                if (this.chkUSGAAPhref(((synobex.xbrl.validator.dao.SchemaRef) this.schemaRef.SchemaRefs.get(i)).Href()) == 1)
                {
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60306", map, ((synobex.xbrl.validator.dao.SchemaRef) this.schemaRef.SchemaRefs.get(i)).Href() + "!!" + ((synobex.xbrl.validator.dao.SchemaRef) this.schemaRef.SchemaRefs.get(i)).Line());
                }
            }
            // LinkbaseRefs() may be null and is guarded here. SchemaRefs is read without a guard.
            if (this.schemaRef.LinkbaseRefs() != null)
            {
                for (int i = 0; i < this.schemaRef.LinkbaseRefs().size(); i++)
                {
                    if (this.chkUSGAAPhref(((synobex.xbrl.validator.dao.LinkArc) this.schemaRef.LinkbaseRefs().get(i)).Href()) == 1)
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60306", map, ((synobex.xbrl.validator.dao.LinkArc) this.schemaRef.LinkbaseRefs().get(i)).Href() + "!!" + ((synobex.xbrl.validator.dao.LinkArc) this.schemaRef.LinkbaseRefs().get(i)).Line());
                    }
                }
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting schemaRefValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Walks each non-skipped ConceptDefinition's ExtendedLinks (GetParents) and their
        /// Locators. A locator href rejected by chkUSGAAPhref adds 60306 with "href!!line". An href
        /// whose file part is not found in SharedDAO.getHrefList() adds 60309.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void extendedlinkValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering extendedlinkValidation method of USGAAPValidator");
            synobex.xbrl.validator.ElementValidators.ExtendedLinkValidator.InitializeStatics();
            new synobex.xbrl.validator.ElementValidators.ExtendedLinkValidator(this.ppOut);
            synobex.xbrl.validator.ElementValidators.InsElementValidator.InitializeStatics();
            new synobex.xbrl.validator.ElementValidators.InsElementValidator(this.ppOut);
            java.util.HashSet linkRoleSet = new java.util.HashSet();
            try
            {
                for (int index = 0; index < this.referencedSchemas.size(); index++)
                {
                    synobex.xbrl.validator.dao.ConceptDefinition schema = (synobex.xbrl.validator.dao.ConceptDefinition) this.referencedSchemas.get(index);
                    if (schema.IsRegistered() && !this.ppOut.IsImport())
                    {
                        continue;
                    }
                    // This local tupleMap shadows the field. It is the per-file map created under
                    // the field's error-type map.
                    java.util.TreeMap tupleMap = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(schema.GetKey()), this.tupleMap);
                    java.util.ArrayList linkbaseElements = schema.GetParents();
                    string schemaLocation = schema.GetDefaultValue();
                    // An empty schema location is reported, but the schema's locators are still
                    // checked.
                    if (schemaLocation.Length == 0)
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60306", tupleMap, "SchemaLocation Not Found!!");
                    }
                    for (int i = 0; i < linkbaseElements.size(); i++)
                    {
                        java.util.ArrayList hrefDetails = ((synobex.xbrl.validator.dao.ExtendedLink) linkbaseElements.get(i)).GetLocators();
                        for (int j = 0; j < hrefDetails.size(); j++)
                        {
                            synobex.xbrl.validator.dao.Locator locator = (synobex.xbrl.validator.dao.Locator) hrefDetails.get(j);
                            // Substring up to '#' throws when an href has no '#'. This line is
                            // outside the inner try, so such a locator ends the walk over all
                            // remaining schemas through the outer catch.
                            linkRoleSet.add(locator.GetNamespaceUri().Substring(0, locator.GetNamespaceUri().IndexOf('#')));
                            int result = this.chkUSGAAPhref(locator.GetNamespaceUri());
                            if (result == 1)
                            {
                                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60306", tupleMap, locator.GetNamespaceUri() + "!!" + locator.GetLine());
                            }
                            // Failures inside this try are logged per locator, and the loop moves
                            // on to the next locator.
                            try
                            {
                                string hrefFile = locator.GetNamespaceUri().Substring(0, locator.GetNamespaceUri().IndexOf('#'));
                                // An href containing "http" passes only if its text before '#'
                                // equals a list entry exactly.
                                if (locator.GetNamespaceUri().Contains("http"))
                                {
                                    if (!synobex.xbrl.validator.dao.SharedDAO.getHrefList().contains(locator.GetNamespaceUri().Substring(0, locator.GetNamespaceUri().IndexOf('#'))))
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60309", tupleMap, locator.GetNamespaceUri().Substring(0, locator.GetNamespaceUri().IndexOf('#')));
                                    }
                                }
                                else if (hrefFile.EndsWith(".xml", StringComparison.Ordinal))
                                {
                                    bool found = false;
                                    for (int k = 0; k < synobex.xbrl.validator.dao.SharedDAO.getHrefList().size(); k++)
                                    {
                                        if (((string) synobex.xbrl.validator.dao.SharedDAO.getHrefList().get(k)).EndsWith(hrefFile, StringComparison.Ordinal))
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                    if (!found)
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60309", tupleMap, locator.GetNamespaceUri().Substring(0, locator.GetNamespaceUri().IndexOf('#')));
                                    }
                                }
                            }
                            catch (System.Exception exception)
                            {
                                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in extendedlinkValidation method of USGAAPValidator:", exception);
                            }
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                // Logged and swallowed, so startValidation still runs the checks that follow.
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in extendedlinkValidation method of USGAAPValidator:", exception);
                java.lang.Throwable.instancehelper_printStackTrace(exception);
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting extendedlinkValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Runs the segment, context and instance-element validators in that fixed order, each
        /// after its own static preparation. It is reached only when an instance context exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void contextValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering contextValidation method of USGAAPValidator");
            synobex.xbrl.validator.ElementValidators.SegmentValidator.PrepareStatics();
            synobex.xbrl.validator.ElementValidators.SegmentValidator validator = new synobex.xbrl.validator.ElementValidators.SegmentValidator(this.ppOut);
            validator.ValidateContextForUSGAAP(this.tupleMap);
            synobex.xbrl.validator.ElementValidators.ContextValidator.Initialize();
            synobex.xbrl.validator.ElementValidators.ContextValidator validator3 = new synobex.xbrl.validator.ElementValidators.ContextValidator(this.ppOut);
            validator3.ValidateContextForUsGaap(this.tupleMap);
            synobex.xbrl.validator.ElementValidators.InsElementValidator.InitializeStatics();
            synobex.xbrl.validator.ElementValidators.InsElementValidator validator4 = new synobex.xbrl.validator.ElementValidators.InsElementValidator(this.ppOut);
            validator4.ValidateContextForUSGAAP(this.tupleMap);
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting contextValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Checks instance elements against the same error-type map. It runs after the unit and
        /// context checks and before validateRoot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void insElementValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering insElementValidation method of USGAAPValidator");
            synobex.xbrl.validator.ElementValidators.InsElementValidator.InitializeStatics();
            synobex.xbrl.validator.ElementValidators.InsElementValidator validator = new synobex.xbrl.validator.ElementValidators.InsElementValidator(this.ppOut);
            validator.ValidateInsElementForUsGaap(this.tupleMap);
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting insElementValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Runs three schema-element validators in sequence. It has no catch, so an exception here
        /// skips every later check in startValidation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void xsdElementValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering xsdElementValidation method of USGAAPValidator");
            synobex.xbrl.validator.ElementValidators.XsdElementValidator.InitializeStatics();
            synobex.xbrl.validator.ElementValidators.XsdElementValidator validator2 = new synobex.xbrl.validator.ElementValidators.XsdElementValidator(this.ppOut);
            validator2.ValidateXsdElementsForUsGaap(this.tupleMap);
            synobex.xbrl.validator.ElementValidators.SchemaDocumentValidator.EnsureInitialized();
            synobex.xbrl.validator.ElementValidators.SchemaDocumentValidator facetValidator2 = new synobex.xbrl.validator.ElementValidators.SchemaDocumentValidator(this.ppOut);
            facetValidator2.ValidateXsdElementForUsGaap(this.tupleMap);
            synobex.xbrl.validator.ElementValidators.InsElementValidator.InitializeStatics();
            synobex.xbrl.validator.ElementValidators.InsElementValidator validator4 = new synobex.xbrl.validator.ElementValidators.InsElementValidator(this.ppOut);
            validator4.ValidateXsdElementForUSGAAP(this.tupleMap);
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting xsdElementValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Runs the root-element check for the schema documents. This is separate from
        /// validateRoot, which runs later and only when an instance exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rootElementValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering rootElementValidation method of USGAAPValidator");
            synobex.xbrl.validator.ElementValidators.RootXsdValidator.EnsureInitialized();
            synobex.xbrl.validator.ElementValidators.RootXsdValidator validator2 = new synobex.xbrl.validator.ElementValidators.RootXsdValidator(this.ppOut);
            validator2.ValidateRootElementForUsGaap(this.tupleMap);
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting rootElementValidation method of USGAAPValidator");
        }

        /// <summary>
        /// The try covers all three validators. A failure skips the rest of this method but lets
        /// insElementValidation and validateRoot still run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void footnoteValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering footnoteValidation method of USGAAPValidator");
            try
            {
                synobex.xbrl.validator.ElementValidators.FootNoteLinkValidator.InitializeStatics();
                synobex.xbrl.validator.ElementValidators.FootNoteLinkValidator validator2 = new synobex.xbrl.validator.ElementValidators.FootNoteLinkValidator(this.ppOut);
                validator2.ValidateFootNoteForUsGaap(this.tupleMap);
                synobex.xbrl.validator.ElementValidators.InsElementValidator.InitializeStatics();
                synobex.xbrl.validator.ElementValidators.InsElementValidator validator4 = new synobex.xbrl.validator.ElementValidators.InsElementValidator(this.ppOut);
                validator4.ValidateFootNoteForUSGAAP(this.tupleMap);
                synobex.xbrl.validator.ElementValidators.LocatorValidator.Initialize();
                synobex.xbrl.validator.ElementValidators.LocatorValidator validator6 = new synobex.xbrl.validator.ElementValidators.LocatorValidator(this.ppOut);
                validator6.ValidateFootNoteForUsGaap(this.tupleMap);
            }
            catch (System.Exception exception)
            {
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in footnoteValidation method of USGAAPValidator:", exception);
                java.lang.Throwable.instancehelper_printStackTrace(exception);
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting footnoteValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Runs first in startValidation. Because it has no catch, a failure here stops every other
        /// check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void arcroleRefValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering arcroleRefValidation method of USGAAPValidator");
            synobex.xbrl.validator.ElementValidators.ArcroleRefValidator.InitializeStatics();
            synobex.xbrl.validator.ElementValidators.ArcroleRefValidator validator2 = new synobex.xbrl.validator.ElementValidators.ArcroleRefValidator(this.ppOut);
            validator2.ValidateArcroleRefForUsGaap(this.tupleMap);
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting arcroleRefValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Treats each non-skipped ConceptDefinition's children as RoleReference objects. Each href
        /// rejected by chkUSGAAPhref adds 60306 with "href!!line".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void roleRefValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering roleRefValidation method of USGAAPValidator");
            for (int i = 0; i < this.referencedSchemas.size(); i++)
            {
                if (((synobex.xbrl.validator.dao.ConceptDefinition) this.referencedSchemas.get(i)).IsRegistered() && !this.ppOut.IsImport())
                {
                    continue;
                }
                synobex.xbrl.validator.dao.ConceptDefinition referena = (synobex.xbrl.validator.dao.ConceptDefinition) this.referencedSchemas.get(i);
                java.util.TreeMap tupleMap = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(referena.GetKey()), this.tupleMap);
                java.util.ArrayList roleRefList = referena.GetChildren();
                for (int j = 0; j < roleRefList.size(); j++)
                {
                    if (this.chkUSGAAPhref(((synobex.xbrl.validator.dao.RoleReference) roleRefList.get(j)).GetHref()) != 1)
                    {
                        continue;
                    }
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60306", tupleMap, ((synobex.xbrl.validator.dao.RoleReference) roleRefList.get(j)).GetHref() + "!!" + ((synobex.xbrl.validator.dao.RoleReference) roleRefList.get(j)).GetLine());
                }
            }
        }

        /// <summary>
        /// Runs the resource checks of two validators in order. Neither call is guarded here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void resourceValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering resourceValidation method ");
            synobex.xbrl.validator.ElementValidators.ResourcesValidator.EnsureInitialized();
            synobex.xbrl.validator.ElementValidators.ResourcesValidator validator2 = new synobex.xbrl.validator.ElementValidators.ResourcesValidator(this.ppOut);
            validator2.ValidateResourceForUsGaap(this.tupleMap);
            synobex.xbrl.validator.ElementValidators.ExtendedLinkValidator.InitializeStatics();
            synobex.xbrl.validator.ElementValidators.ExtendedLinkValidator validator4 = new synobex.xbrl.validator.ElementValidators.ExtendedLinkValidator(this.ppOut);
            validator4.ValidateResourceForUsGaap(this.tupleMap);
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting resourceValidation method ");
        }

        /// <summary>
        /// Runs ArcsValidator's arc check first, then the arc check in XsdElementValidator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void arcsValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering arcsValidation method ");
            synobex.xbrl.validator.ElementValidators.ArcsValidator.InitializeStatics();
            synobex.xbrl.validator.ElementValidators.ArcsValidator validator2 = new synobex.xbrl.validator.ElementValidators.ArcsValidator(this.ppOut);
            validator2.ValidateArcs2(this.tupleMap);
            synobex.xbrl.validator.ElementValidators.XsdElementValidator.InitializeStatics();
            synobex.xbrl.validator.ElementValidators.XsdElementValidator validator4 = new synobex.xbrl.validator.ElementValidators.XsdElementValidator(this.ppOut);
            validator4.ValidateArcsForUsGaap(this.tupleMap);
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting arcsValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Checks arcroleType definitions. Its static set-up method is InitializeClass rather than
        /// InitializeStatics.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void arcroletypeValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering arcroletypeValidation method of USGAAPValidator");
            synobex.xbrl.validator.ElementValidators.ArcRoleTypeValidator.InitializeClass();
            synobex.xbrl.validator.ElementValidators.ArcRoleTypeValidator validator2 = new synobex.xbrl.validator.ElementValidators.ArcRoleTypeValidator(this.ppOut);
            validator2.ValidateArcRoleTypeForUsgaap(this.tupleMap);
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting arcroletypeValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Applies chkUSGAAPhref and chkfileName to the linkbaseRefs of each non-skipped Document.
        /// A rejected href adds 60306, and a name that breaks the expected shape adds 60303.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkbaseRefValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering linkbaseRefValidation method of USGAAPValidator");
            synobex.xbrl.validator.ElementValidators.LinkBaseRefValidator.InitializeClass();
            new synobex.xbrl.validator.ElementValidators.LinkBaseRefValidator();
            try
            {
                // cik is the instance name's text before the first '-'; for example,
                // "abc-20100630.xml" gives "abc". This method runs before startValidation's null
                // check on schemaRef, so a null context or a name without '-' throws here, and the
                // catch skips the whole method.
                string str = this.ppOut.Context().Name().Substring(0, this.ppOut.Context().Name().IndexOf('-'));
                for (int i = 0; i < this.referencedSchemaURIs.size(); i++)
                {
                    // Imported documents are skipped unless ppOut.IsImport() is true.
                    if (((synobex.xbrl.validator.dao.Document) this.referencedSchemaURIs.get(i)).IsImported() && !this.ppOut.IsImport())
                    {
                        continue;
                    }
                    synobex.xbrl.validator.dao.Document referena = (synobex.xbrl.validator.dao.Document) this.referencedSchemaURIs.get(i);
                    java.util.TreeMap tupleMap = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(referena.Key()), this.tupleMap);
                    java.util.List linkbaseElements = referena.Links;
                    for (int j = 0; j < linkbaseElements.size(); j++)
                    {
                        synobex.xbrl.validator.dao.LinkArc linkbaseRef = (synobex.xbrl.validator.dao.LinkArc) linkbaseElements.get(j);
                        if (this.chkUSGAAPhref(linkbaseRef.Href()) == 1)
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60306", tupleMap, linkbaseRef.Href() + "!!" + linkbaseRef.Line());
                        }
                        // The expected type comes from a substring of the role. A role containing
                        // several of these words is checked once for each word it contains.
                        if (linkbaseRef.Role().Contains("presentation") && this.chkfileName(linkbaseRef.Href(), "pre", str) == 1)
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60303", tupleMap, linkbaseRef.Href() + "!!" + linkbaseRef.Line());
                        }
                        if (linkbaseRef.Role().Contains("calculation") && this.chkfileName(linkbaseRef.Href(), "cal", str) == 1)
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60303", tupleMap, linkbaseRef.Href() + "!!" + linkbaseRef.Line());
                        }
                        if (linkbaseRef.Role().Contains("definition") && this.chkfileName(linkbaseRef.Href(), "def", str) == 1)
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60303", tupleMap, linkbaseRef.Href() + "!!" + linkbaseRef.Line());
                        }
                        if (linkbaseRef.Role().Contains("label") && this.chkfileName(linkbaseRef.Href(), "lab", str) == 1)
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60303", tupleMap, linkbaseRef.Href() + "!!" + linkbaseRef.Line());
                        }
                    }
                    // The document's own key is checked with an empty type, so only its prefix and
                    // date are validated.
                    if (this.chkfileName(referena.Key(), "", str) == 1)
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60303", tupleMap, referena.Key());
                    }
                }
            }
            catch (System.Exception exception)
            {
                // An exception from any step, including chkfileName's unguarded substring, ends
                // the loop over the remaining documents.
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in linkbaseRefValidation method of USGAAPValidator:", exception);
                java.lang.Throwable.instancehelper_printStackTrace(exception);
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting linkbaseRefValidation method of USGAAPValidator");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void roleTypeValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering roleTypeValidation method of USGAAPValidator");
            synobex.xbrl.validator.ElementValidators.RoleTypeValidator.Initialize();
            synobex.xbrl.validator.ElementValidators.RoleTypeValidator validator2 = new synobex.xbrl.validator.ElementValidators.RoleTypeValidator(this.ppOut);
            validator2.ValidateRoleTypeForUSGAAP(this.tupleMap);
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting roleTypeValidation method of USGAAPValidator");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void importValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering importValidation method of USGAAPValidator");
            synobex.xbrl.validator.ElementValidators.ImportValidator.EnsureInitialized();
            synobex.xbrl.validator.ElementValidators.ImportValidator validator2 = new synobex.xbrl.validator.ElementValidators.ImportValidator(this.ppOut);
            validator2.ValidateImportForUsGaap(this.tupleMap);
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting importValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Adds 62202 for any schema whose key exactly matches a name in targetDocFileNames.
        /// Separately, it adds 60311 for every examined schema that reports IsFrozen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkbaseDocumentValidation()
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering linkbaseDocumentValidation method of USGAAPValidator");
            // Holds fixed taxonomy file names, compared by exact string equality with GetKey.
            java.util.ArrayList targetDocFileNames = new java.util.ArrayList();
            targetDocFileNames.add("country-doc-2011-01-31.xml");
            targetDocFileNames.add("country-doc-2012-01-31.xml");
            targetDocFileNames.add("country-lab-2011-01-31.xml");
            targetDocFileNames.add("country-lab-2012-01-31.xml");
            targetDocFileNames.add("currency-doc-2011-01-31.xml");
            targetDocFileNames.add("currency-doc-2012-01-31.xml");
            targetDocFileNames.add("dei-doc-2011-01-31.xml");
            targetDocFileNames.add("dei-doc-2012-01-31.xml");
            targetDocFileNames.add("dei-doc-2012-01-31.xml");
            targetDocFileNames.add("dei-lab-2008-03-31.xml");
            targetDocFileNames.add("dei-lab-2011-01-31.xml");
            targetDocFileNames.add("dei-lab-2012-01-31.xml");
            targetDocFileNames.add("exch-doc-2011-01-31.xml");
            targetDocFileNames.add("exch-lab-2011-01-31.xml");
            targetDocFileNames.add("invest-doc-2011-01-31.xml");
            targetDocFileNames.add("invest-lab-2011-01-31.xml");
            targetDocFileNames.add("naics-doc-2011-01-31.xml");
            targetDocFileNames.add("naics-lab-2011-01-31.xml");
            targetDocFileNames.add("ratings-doc-2009-10-31.xml");
            targetDocFileNames.add("ratings-lab-2009-10-31.xml");
            targetDocFileNames.add("rr-lab-2012-01-31.xml");
            targetDocFileNames.add("rr-lab-2010-02-28.xml");
            targetDocFileNames.add("rr-doc-2010-02-28.xml");
            targetDocFileNames.add("rr-lab-2008-12-31.xml");
            targetDocFileNames.add("sic-doc-2011-01-31.xml");
            targetDocFileNames.add("sic-lab-2011-01-31.xml");
            targetDocFileNames.add("stpr-doc-2011-01-31.xml");
            targetDocFileNames.add("stpr-lab-2011-01-31.xml");
            targetDocFileNames.add("exch-lab-2012-01-31.xml");
            targetDocFileNames.add("exch-doc-2012-01-31.xml");
            targetDocFileNames.add("invest-doc-2012-01-31.xml");
            targetDocFileNames.add("invest-lab-2012-01-31.xml");
            targetDocFileNames.add("currency-lab-2011-01-31.xml");
            targetDocFileNames.add("currency-lab-2012-01-31.xml");
            targetDocFileNames.add("dei-2008-03-31.xsd");
            targetDocFileNames.add("dei-lab-2008-03-31.xml");
            targetDocFileNames.add("dei-pre-2008-03-31.xml");
            targetDocFileNames.add("invest-2009-01-31.xsd");
            targetDocFileNames.add("ratings-doc-2009-10-31.xml");
            targetDocFileNames.add("rr-doc-2012-01-31.xml");
            synobex.xbrl.validator.ElementValidators.LinkBaseRefHolder.InitializeClass();
            new synobex.xbrl.validator.ElementValidators.LinkBaseRefHolder(this.ppOut);
            try
            {
                for (int i = 0; i < this.referencedSchemas.size(); i++)
                {
                    synobex.xbrl.validator.dao.ConceptDefinition schema = (synobex.xbrl.validator.dao.ConceptDefinition) this.referencedSchemas.get(i);
                    // Listed names are examined even when registered. Other registered schemas are
                    // skipped unless ppOut.IsImport() is true.
                    if (schema.IsRegistered() && !this.ppOut.IsImport() && !targetDocFileNames.contains(schema.GetKey()))
                    {
                        continue;
                    }
                    java.util.TreeMap tupleMap = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(schema.GetKey()), this.tupleMap);
                    if (targetDocFileNames.contains(schema.GetKey()))
                    {
                        // The detail carries the file key followed by "!!".
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("62202", tupleMap, schema.GetKey() + "!!");
                    }
                    if (schema.IsFrozen())
                    {
                        // This applies to every examined schema, whether or not its name is in the
                        // list.
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60311", tupleMap, "");
                    }
                }
            }
            catch (System.Exception exception)
            {
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in linkbaseDocumentValidation method of USGAAPValidator:", exception);
                java.lang.Throwable.instancehelper_printStackTrace(exception);
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting linkbaseDocumentValidation method of USGAAPValidator");
        }

        /// <summary>
        /// Adds 60302 with an empty detail for each non-skipped Document whose IsMixed flag is
        /// false. It then adds 60302 for the instance file when schemaRef.IsOpen2() is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void validateRoot()
        {
            try
            {
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Entering validateRoot method of USGAAPValidator");
                synobex.xbrl.validator.ElementValidators.RootXsdValidator.EnsureInitialized();
                new synobex.xbrl.validator.ElementValidators.RootXsdValidator(this.ppOut);
                for (int i = 0; i < this.referencedSchemaURIs.size(); i++)
                {
                    if (((synobex.xbrl.validator.dao.Document) this.referencedSchemaURIs.get(i)).IsImported() && !this.ppOut.IsImport())
                    {
                        continue;
                    }
                    java.util.TreeMap tupleMap = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(((synobex.xbrl.validator.dao.Document) this.referencedSchemaURIs.get(i)).Key()), this.tupleMap);
                    if (!((synobex.xbrl.validator.dao.Document) this.referencedSchemaURIs.get(i)).IsMixed)
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60302", tupleMap, "");
                    }
                }
                // schemaRef is non-null here, because startValidation calls this method only
                // inside its null check.
                java.util.TreeMap map = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(this.schemaRef.Name()), this.tupleMap);
                if (!this.schemaRef.IsOpen2())
                {
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60302", map, "");
                }
            }
            catch (System.Exception exception)
            {
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, "Error in validateRoot method of USGAAPValidator:", exception);
                java.lang.Throwable.instancehelper_printStackTrace(exception);
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, "Exiting validateRoot method of USGAAPValidator");
        }
    }
}

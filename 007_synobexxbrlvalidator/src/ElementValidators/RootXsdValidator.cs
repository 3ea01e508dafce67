/*
 * Checks the root attributes of each schema document held by a LocalDao and records rule codes
 * into per-file error maps through ErrorModel. Each of the three public entry points walks
 * SchemaDocuments(). It skips imported documents unless the dao is in import mode, obtains a file
 * map keyed by the HTML-escaped document key, and runs private checks on the document's Parent
 * collection. That collection is read as two parallel lists: GetNodes() holds attribute names and
 * GetLinks() holds the value at the same index. The private checks return small integer codes, and
 * either the entry points turn those codes into error entries or the checks write into the map
 * themselves.
 */
using System;
using synobex.xbrl.validator.dao;
using org.apache.commons.lang;
using synobex.xbrl.validator.datamodel;
using org.apache.log4j;


namespace synobex.xbrl.validator.ElementValidators
{
    public class RootXsdValidator : global::java.lang.Object
    {
        /// <summary>
        /// Assigned once in the static constructor and shared by every method for entry, exit and
        /// error logging.
        /// </summary>
        private static Logger logger;
        /// <summary>
        /// Supplies the schema and linkbase document lists and the mode flags IsImport, IsFrta and
        /// IsXbrl that decide which documents and which codes apply.
        /// </summary>
        private LocalDao schemaDoc;

        /// <summary>
        /// C# runs the static constructor before the first static member is used, so calling this
        /// empty method is enough to have the logger assigned.
        /// </summary>
        public static void EnsureInitialized()
        {
        }

        public RootXsdValidator(LocalDao schemaDoc)
        {
            this.schemaDoc = schemaDoc;
        }

        /// <summary>
        /// Counts attributes named targetNamespace in the collection and returns 1 when there is
        /// more than one, else 0. For example, two targetNamespace entries give a count of 2 and a
        /// result of 1.
        /// </summary>
        private int chkTargetNamespaceDuplicate(ElementCollection sr)
        {
            RootXsdValidator.logger.log(Level.INFO, (object)"Entering chkTargetNamespaceDuplicate method,which takes RootXsd as parameter, of RootXsdValidator");
            try
            {
                int num = 0;
                for (int j = 0; j < sr.GetNodes().size(); j++)
                {
                    if (((string)sr.GetNodes().get(j)).Equals("targetNamespace"))
                    {
                        num++;
                    }
                }
                if (num > 1)
                {
                    RootXsdValidator.logger.log(Level.INFO, (object)"Exiting chkTargetNamespaceDuplicate method of RootXsdValidator, return 0");
                    return 1;
                }
            }
            catch (global::System.Exception ex)
            {
                RootXsdValidator.logger.log(Level.ERROR, (object)"Error in chkTargetNamespaceDuplicate method of RootXsdValidator:", ex);
                // A failure during the scan is reported the same way as a duplicate, so the caller
                // still adds its error code.
                return 1;
            }
            RootXsdValidator.logger.log(Level.INFO, (object)"Exiting chkTargetNamespaceDuplicate method of RootXsdValidator, return 0");
            return 0;
        }

        /// <summary>
        /// Checks the form defaults on the schema root and writes findings straight into map. The
        /// result is 0 on every path, so callers learn of problems only through the map.
        /// </summary>
        private int check_emblb(ElementCollection sr, Document s, global::java.util.TreeMap map)
        {
            RootXsdValidator.logger.log(Level.INFO, (object)"Entering check_emblb method,which takes RootXsd as parameter, of RootXsdValidator");
            int num = 0;
            // A form attribute on the document gives frta_4.2.4c, whatever the root attributes
            // say.
            if (s.HasFormAttribute())
            {
                ErrorModel.AddErrorCode("frta_4.2.4c", map, "Form");
            }
            for (int j = 0; j < sr.GetNodes().size(); j++)
            {
                if (((string)sr.GetNodes().get(j)).Equals("elementFormDefault"))
                {
                    // Records that elementFormDefault was seen, so the check after the loop can
                    // tell a missing attribute from a wrong value.
                    num = 1;
                    if (!((string)sr.GetLinks().get(j)).Equals("qualified"))
                    {
                        RootXsdValidator.logger.log(Level.INFO, (object)"Exiting for if statement check_emblb method of RootXsdValidator.");
                        ErrorModel.AddErrorCode("frta_4.2.4a", map, "elementFormDefault");
                    }
                }
                // attributeFormDefault is checked only when it is present; unlike
                // elementFormDefault, leaving it out adds nothing.
                if (((string)sr.GetNodes().get(j)).Equals("attributeFormDefault") && !((string)sr.GetLinks().get(j)).Equals("unqualified"))
                {
                    RootXsdValidator.logger.log(Level.INFO, (object)"Exiting for if statement check_emblb method of RootXsdValidator.");
                    ErrorModel.AddErrorCode("frta_4.2.4b", map, "attributeFormDefault");
                }
            }
            // A missing elementFormDefault yields the same code as a wrong value. So "unqualified"
            // and absence both end in frta_4.2.4a.
            if (num == 0)
            {
                ErrorModel.AddErrorCode("frta_4.2.4a", map, "elementFormDefault");
            }
            RootXsdValidator.logger.log(Level.INFO, (object)"Exiting for if statement check_emblb method of RootXsdValidator.");
            return 0;
        }

        /// <summary>
        /// Checks the namespace prefixes around target namespaces, with text being this document's
        /// key. It first compares the prefix this document uses for each other document's target
        /// namespace with the prefix that document uses itself. It then checks the length of the
        /// prefix bound to its own target namespace. It returns 1 at the first problem and 0
        /// otherwise.
        /// </summary>
        private int chknamespacelength(ElementCollection sr, string text, global::java.util.TreeMap map)
        {
            RootXsdValidator.logger.log(Level.INFO, (object)"Entering chknamespacelength method,which takes RootXsd as parameter, of RootXsdValidator");
            int num = 0;
            // Ends at the index of the last targetNamespace entry, or stays -1 when there is none.
            int num2 = -1;
            for (int i = 0; i < sr.GetNodes().size(); i++)
            {
                if (((string)sr.GetNodes().get(i)).Equals("targetNamespace"))
                {
                    num++;
                    num2 = i;
                }
            }
            // Without a target namespace, both codes are added with empty detail and the
            // cross-document and length checks are skipped.
            if (num2 == -1)
            {
                ErrorModel.AddErrorCode("frta_TargetNamespace", map, "");
                ErrorModel.AddErrorCode("frta_prefix", map, "");
                RootXsdValidator.logger.log(Level.INFO, (object)"Exiting chknamespacelength method of RootXsdValidator");
                return 1;
            }
            int k = 0;
            ElementCollection sr2;
            int j;
            for (; k < this.schemaDoc.SchemaDocuments().size(); k++)
            {
                // Applies the same import-mode skip as the entry points, so only documents under
                // validation are compared.
                if (((Document)this.schemaDoc.SchemaDocuments().get(k)).IsImported() && !this.schemaDoc.IsImport())
                {
                    continue;
                }
                // A document with the same key as the one being checked is passed over, so a
                // document is not compared with itself.
                if (!((Document)this.schemaDoc.SchemaDocuments().get(k)).Key().Equals(text))
                {
                    sr2 = ((Document)this.schemaDoc.SchemaDocuments().get(k)).Parent;
                    // Becomes the index of the other document's last targetNamespace entry. If it
                    // stays -1, the loop below skips every entry.
                    j = -1;
                    int l = 0;
                    for (; l < sr2.GetNodes().size(); l++)
                    {
                        if (((string)sr2.GetNodes().get(l)).Equals("targetNamespace"))
                        {
                            j = l;
                        }
                    }
                    l = 0;
                    for (; l < sr2.GetNodes().size(); l++)
                    {
                        if (l == j || j == -1)
                        {
                            continue;
                        }
                        // Entry l of the other document binds that document's own target
                        // namespace, so its name is that document's declaration for the namespace.
                        if (((string)sr2.GetLinks().get(l)).Equals(sr2.GetLinks().get(j)))
                        {
                            for (int m = 0; m < sr.GetNodes().size(); m++)
                            {
                                if (m == num2)
                                {
                                    continue;
                                }
                                // Matches when this document binds the same namespace value under
                                // a different attribute name. Example: the other document has
                                // xmlns:abc = U and targetNamespace = U, and this one has
                                // xmlns:xyz = U, so "xyz" is reported.
                                if (j != -1 && !((string)sr2.GetNodes().get(l)).Equals(sr.GetNodes().get(m)) && ((string)sr2.GetLinks().get(j)).Equals(sr.GetLinks().get(m)))
                                {
                                    // Default namespace declarations (plain xmlns) on either side
                                    // add no code, yet the method still returns 1 just below.
                                    if (!((string)sr.GetNodes().get(m)).Equals("xmlns") && !((string)sr2.GetNodes().get(l)).Equals("xmlns"))
                                    {
                                        // Taking the part after ':' gives the bare prefix. With no
                                        // colon, IndexOf returns -1 and the whole name is kept.
                                        ErrorModel.AddErrorCode("frta_prefix", map, ((string)sr.GetNodes().get(m)).Substring(((string)sr.GetNodes().get(m)).IndexOf(':') + 1));
                                    }
                                    RootXsdValidator.logger.log(Level.INFO, (object)"Exiting chknamespacelength method of RootXsdValidator");
                                    // The first mismatch ends the method, so later documents and
                                    // the length check below are not examined.
                                    return 1;
                                }
                            }
                        }
                    }
                }
            }
            j = 0;
            for (; j < sr.GetLinks().size(); j++)
            {
                // Entries other than targetNamespace whose value equals this document's target
                // namespace are this document's own prefix declarations for it.
                if (!((string)sr.GetNodes().get(j)).Equals("targetNamespace") && ((string)sr.GetLinks().get(num2)).Equals(sr.GetLinks().get(j)))
                {
                    int index = j;
                    // A prefix longer than 12 characters is flagged. "xmlns:abcdefghijklm" yields
                    // "abcdefghijklm", which has 13 characters and gives frta_prefix with a return
                    // of 1; "xmlns:abc" yields 3 characters and passes.
                    if (((string)sr.GetNodes().get(index)).Substring(((string)sr.GetNodes().get(index)).IndexOf(':') + 1).Length > 12)
                    {
                        ErrorModel.AddErrorCode("frta_prefix", map, ((string)sr.GetNodes().get(index)).Substring(((string)sr.GetNodes().get(index)).IndexOf(':') + 1));
                        RootXsdValidator.logger.log(Level.INFO, (object)"Exiting chknamespacelength method of RootXsdValidator");
                        return 1;
                    }
                }
            }
            RootXsdValidator.logger.log(Level.INFO, (object)"Exiting chknamespacelength method of RootXsdValidator");
            return 0;
        }

        /// <summary>
        /// Returns 1 when a targetNamespace entry has an empty value, 0 when entries exist and none
        /// is empty, and 2 when there is none. With no entry, num stays 0, so the result is 2.
        /// </summary>
        private int chk_targetnamespace(ElementCollection sr)
        {
            RootXsdValidator.logger.log(Level.INFO, (object)"Entering chk_targetnamespace method,which takes RootXsd as parameter, of RootXsdValidator");
            int num = 0;
            for (int j = 0; j < sr.GetNodes().size(); j++)
            {
                if (((string)sr.GetNodes().get(j)).Equals("targetNamespace"))
                {
                    num = 1;
                }
                // Returns on the first empty value, before any later entries are looked at.
                if (((string)sr.GetNodes().get(j)).Equals("targetNamespace") && ((string)sr.GetLinks().get(j)).Equals(""))
                {
                    RootXsdValidator.logger.log(Level.INFO, (object)"Exiting for if statement chk_targetnamespace method of RootXsdValidator.");
                    return 1;
                }
            }
            RootXsdValidator.logger.log(Level.INFO, (object)"Exiting for if statement chk_targetnamespace method of RootXsdValidator.");
            if (num != 0)
            {
                return 0;
            }
            return 2;
        }

        /// <summary>
        /// Returns 1 when an attribute bound to the target namespace has an underscore in its name,
        /// else 0, including when there is no targetNamespace. Contains looks at the full attribute
        /// name, so "xmlns:my_co" gives 1.
        /// </summary>
        private int USGAAPchkTargetNamespace(ElementCollection sr)
        {
            RootXsdValidator.logger.log(Level.INFO, (object)"Entering USGAAPchkTargetNamespace method,which takes RootXsd as parameter, of RootXsdValidator");
            for (int j = 0; j < sr.GetNodes().size(); j++)
            {
                if (((string)sr.GetNodes().get(j)).Equals("targetNamespace"))
                {
                    for (int k = 0; k < sr.GetNodes().size(); k++)
                    {
                        if (!((string)sr.GetNodes().get(k)).Equals("targetNamespace") && ((string)sr.GetLinks().get(j)).Equals(sr.GetLinks().get(k)))
                        {
                            string _this = (string)sr.GetNodes().get(k);
                            if (_this.Contains("_"))
                            {
                                return 1;
                            }
                        }
                    }
                    RootXsdValidator.logger.log(Level.INFO, (object)"Exiting for if statement USGAAPchkTargetNamespace method of RootXsdValidator, return 1");
                }
            }
            RootXsdValidator.logger.log(Level.INFO, (object)"Exiting for if statement USGAAPchkTargetNamespace method of RootXsdValidator, return 0");
            return 0;
        }

        /// <summary>
        /// Runs once before the type is first used and gives every method the shared logger.
        /// </summary>
        static RootXsdValidator()
        {
            RootXsdValidator.logger = Logger.getLogger(global::ikvm.@internal.ClassLiteral<RootXsdValidator>.Value);
        }

        /// <summary>
        /// Writes FRTA codes into hm1 and XBRL codes into hm2. Each document that is not skipped
        /// gets a file entry in both, even when it is not a schema root and nothing is reported for
        /// it. Only schema-root documents are checked, through chk_targetnamespace.
        /// </summary>
        public virtual void ValidateRootXsdForCommonValidator(global::java.util.HashMap hm1, global::java.util.HashMap hm2)
        {
            RootXsdValidator.logger.log(Level.INFO, (object)"Entering validateRootXsdForCommonValidator method of RootXsdValidator");
            global::java.util.List list = this.schemaDoc.SchemaDocuments();
            global::java.util.TreeMap map;
            global::java.util.TreeMap map2;
            try
            {
                // The try wraps the whole loop, so an exception in one document stops the checks
                // for the later ones. It is logged and printed, not rethrown.
                for (int i = 0; i < list.size(); i++)
                {
                    if (((Document)list.get(i)).IsImported() && !this.schemaDoc.IsImport())
                    {
                        continue;
                    }
                    map = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)list.get(i)).Key()), hm1);
                    map2 = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)list.get(i)).Key()), hm2);
                    if (((Document)list.get(i)).IsSchemaRoot)
                    {
                        int num = this.chk_targetnamespace(((Document)list.get(i)).Parent);
                        if (num == 1)
                        {
                            // An empty target namespace is reported per mode flag, so FRTA and
                            // XBRL codes can both be added for one document.
                            if (this.schemaDoc.IsFrta())
                            {
                                ErrorModel.AddErrorCode("frta_root_4", map, "");
                                ErrorModel.AddErrorCode("frta_prefix", map, "");
                            }
                            if (this.schemaDoc.IsXbrl())
                            {
                                ErrorModel.AddErrorCode("xbrl_targetNamespace", map2, "");
                            }
                        }
                        // A missing target namespace is reported only in XBRL mode; FRTA mode adds
                        // nothing for it here.
                        if (num == 2 && this.schemaDoc.IsXbrl())
                        {
                            ErrorModel.AddErrorCode("xbrl_targetNamespace_absance", map2, "");
                        }
                    }
                }
            }
            catch (global::System.Exception exc2)
            {
                RootXsdValidator.logger.log(Level.ERROR, (object)"Error in validateRootXsdForCommonValidator method of RootXsdValidator:", exc2);
                global::java.lang.Throwable.instancehelper_printStackTrace(exc2);
            }
            RootXsdValidator.logger.log(Level.INFO, (object)"Exiting validateRootXsdForCommonValidator method of RootXsdValidator");
        }

        /// <summary>
        /// Runs the FRTA root checks on each document, all into the one map drawn from hm.
        /// check_emblb and chknamespacelength write into map themselves, and their return values
        /// are not read here.
        /// </summary>
        public virtual void ValidateRootXsd(global::java.util.HashMap hm)
        {
            RootXsdValidator.logger.log(Level.INFO, (object)"Entering validateRootXsd method of FRTAValidator ...");
            try
            {
                global::java.util.List list = this.schemaDoc.SchemaDocuments();
                for (int i = 0; i < list.size(); i++)
                {
                    if (((Document)list.get(i)).IsImported() && !this.schemaDoc.IsImport())
                    {
                        continue;
                    }
                    global::java.util.TreeMap map = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)list.get(i)).Key()), hm);
                    this.check_emblb(((Document)list.get(i)).Parent, (Document)list.get(i), map);
                    this.chknamespacelength(((Document)list.get(i)).Parent, ((Document)list.get(i)).Key(), map);
                    // Adds frta_root_3 for a duplicate targetNamespace, which also covers the case
                    // where the count threw.
                    if (this.chkTargetNamespaceDuplicate(((Document)list.get(i)).Parent) == 1)
                    {
                        ErrorModel.AddErrorCode("frta_root_3", map, "");
                    }
                    // The condition reduces to IsValid2 together with at least one of items or
                    // tuples, arcrole types or role types.
                    if (((Document)list.get(i)).HasItemsOrTuples && ((Document)list.get(i)).IsValid2 || (((Document)list.get(i)).HasArcroleTypes() && ((Document)list.get(i)).IsValid2 || ((Document)list.get(i)).HasRoleTypes() && ((Document)list.get(i)).IsValid2))
                    {
                        ErrorModel.AddErrorCode("frta_4.2.1", map, "");
                    }
                    if (((Document)list.get(i)).HasNestedSchema())
                    {
                        ErrorModel.AddErrorCode("frta_4.2.2", map, "");
                    }
                }
            }
            catch (global::System.Exception exc2)
            {
                // Any exception stops the loop, so documents after the failing one are not
                // checked.
                RootXsdValidator.logger.log(Level.ERROR, (object)"Error in validateRootXsd method of FRTAValidator:", exc2);
                global::java.lang.Throwable.instancehelper_printStackTrace(exc2);
            }
            RootXsdValidator.logger.log(Level.INFO, (object)"Exiting validateRootXsd method of FRTAValidator.");
        }

        /// <summary>
        /// Adds code 60707 for each document whose target namespace is bound under an attribute
        /// name containing an underscore. A file entry is created for every document that is not
        /// skipped.
        /// </summary>
        public virtual void ValidateRootElementForUsGaap(global::java.util.HashMap hm)
        {
            RootXsdValidator.logger.log(Level.INFO, (object)"Entering validateRootElementForUSGAAP method, of RootXsdValidator");
            global::java.util.TreeMap map;
            try
            {
                for (int i = 0; i < this.schemaDoc.SchemaDocuments().size(); i++)
                {
                    if (((Document)this.schemaDoc.SchemaDocuments().get(i)).IsImported() && !this.schemaDoc.IsImport())
                    {
                        continue;
                    }
                    map = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)this.schemaDoc.SchemaDocuments().get(i)).Key()), hm);
                    if (USGAAPchkTargetNamespace(((Document)this.schemaDoc.SchemaDocuments().get(i)).Parent) == 1)
                    {
                        ErrorModel.AddErrorCode("60707", map, "");
                    }
                }
            }
            catch (global::System.Exception exc2)
            {
                RootXsdValidator.logger.log(Level.ERROR, (object)"Error in validateRootElementForUSGAAP method, of RootXsdValidator");
                global::java.lang.Throwable.instancehelper_printStackTrace(exc2);
            }
            RootXsdValidator.logger.log(Level.INFO, (object)"Exiting validateRootElementForUSGAAP method, of RootXsdValidator");
        }
    }
}

/*
 * Checks the segment and scenario parts of every context that the DAO supplies, and records
 * failures as error codes in an error file. Each of the three public passes first gets that file
 * from ErrorModel.AddFile, keyed by the HTML-escaped context name and the caller's map. Each pass
 * then walks localDao.Context().Contexts() and calls private Check helpers. A helper returns 1 for
 * a violation and 0 otherwise, and the pass turns a 1 into an AddErrorCode call, usually with
 * detail "id!!line". Every pass catches its exceptions and logs them, so a failure ends that pass
 * early rather than reaching the caller.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using ikvm.@internal;
using java.lang;
using java.text;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
    /// <summary>
    /// Holds no state between passes apart from the DAO and the collections set up by the
    /// constructor, so the three Validate methods can be called in any order.
    /// </summary>
    public class SegmentValidator : Object
    {
        // The static fields are set by the static constructor, which runs before this call.
        public static void PrepareStatics()
        {
        }

        internal string lastValue;
        internal ArrayList errors;
        internal ArrayList warnings;
        internal ArrayList notes;
        internal ArrayList messages;
        internal ArrayList results;
        /// <summary>
        /// Shared by all instances and assigned in the static constructor, so it exists before any
        /// instance method logs.
        /// </summary>
        private static Logger logger;
        /// <summary>
        /// Source of the contexts, schema documents and linkbase documents for every check. It is
        /// set only by the constructor.
        /// </summary>
        private LocalDao localDao;

        /// <summary>
        /// Returns 1 only when both the segment and the context's attribute Segment have a name and
        /// no explicit members. For example, a named segment with zero members and named attributes
        /// with zero members gives 1, and one member on either side gives 0.
        /// </summary>
        private int CheckSegmentBlank(ContextAnalyzer analyzer)
        {
            logger.log(Level.INFO, "Entering chkSegmentBlank method,  of SegmentValidator.");
            // All four conditions must hold together, and the && chain stops at the first one that
            // fails.
            if (analyzer.GetSegment().GetName() != null && analyzer.GetSegment().GetExplicitMembers().size() == 0 && analyzer.GetContext().GetAttributes().GetName() != null && analyzer.GetContext().GetAttributes().GetExplicitMembers().size() == 0)
            {
                logger.log(Level.INFO, "Exiting chkSegmentBlank method,  of SegmentValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting chkSegmentBlank method,  of SegmentValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the member's dimension text contains none of the explicitMember,
        /// typedMember or #text markers. The test uses substring matching, so any prefixed form
        /// such as xbrldi:explicitMember counts as known.
        /// </summary>
        private int CheckSegmentNamespaceInvalid(DimensionKey member)
        {
            try
            {
                logger.log(Level.INFO, "Entering chkSegamentNameSpaceInvalid method,  of SegmentValidator.");
                if (!member.GetDimension().Contains("explicitMember") && !member.GetDimension().Contains("typedMember") && !member.GetDimension().Contains("#text"))
                {
                    logger.log(Level.INFO, "Exiting chkSegamentNameSpaceInvalid method,  of SegmentValidator.");
                    return 1;
                }
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, "Error in chkSegamentNameSpaceInvalid method of SegmentValidator:", ex);
            }
            logger.log(Level.INFO, "Exiting chkSegamentNameSpaceInvalid method,  of SegmentValidator.");
            return 0;
        }

        /// <summary>
        /// Resolves a typedMember reference to the name of the element that its documentation
        /// string points to, or returns null when nothing matches. ValidateSegmentForDimension
        /// treats null as an unresolved typed dimension.
        /// </summary>
        private string FindTypedDimension(string typedMember)
        {
            logger
                .log(Level.INFO,
                    "Entering chkTypedMemberNotTypedDimensionError method,which takes String as parameter, of SegmentValidator");
            // Drops everything up to the first colon. For example, abc:RegionAxis becomes
            // RegionAxis, and a value with no colon is kept whole because IndexOf returns -1.
            string elementName = typedMember.Substring(typedMember.IndexOf(':') + 1);
            List documents = localDao.SchemaDocuments();
            for (int documentIndex = 0; documentIndex < documents.size(); documentIndex++)
            {
                for (int itemIndex = 0; itemIndex < ((Document)documents.get(documentIndex)).Elements().size(); itemIndex++)
                {
                    // Each schema document is scanned for an element with this name. When a match
                    // does not resolve, the scan goes on to later items and documents instead of
                    // stopping.
                    if (elementName.Equals(((ConceptItem)((Document)documents.get(documentIndex)).Elements().get(itemIndex)).GetName()))
                    {
                        // The documentation value is read as schema#id. For other.xsd#region_id,
                        // schema is other.xsd and id is region_id.
                        string reference = ((ConceptItem)((Document)documents.get(documentIndex)).Elements().get(itemIndex)).GetDocumentation();
                        string schema = null;
                        // A reference that starts with # leaves schema null, which means the id is
                        // looked up in the same document. For an empty documentation string,
                        // schema also stays null and id becomes the empty string.
                        if (!reference.Equals("") && reference.IndexOf('#') != 0)
                        {
                            schema = reference.Substring(0, reference.IndexOf('#'));
                        }
                        string id = reference.Substring(reference.IndexOf('#') + 1);
                        if (schema != null)
                        {
                            for (int i = 0; i < documents.size(); i++)
                            {
                                // A document matches when the schema path ends with its key, so a
                                // relative or absolute path to other.xsd both match a document
                                // keyed other.xsd.
                                if (schema.EndsWith(((Document)documents.get(i)).Key(), System.StringComparison.Ordinal))
                                {
                                    for (int j = 0; j < ((Document)documents.get(i)).Elements().size(); j++)
                                    {
                                        // Ids are matched against GetCode, and the name of the
                                        // element found is what the method returns.
                                        if (id.Equals(((ConceptItem)((Document)documents.get(i)).Elements().get(j)).GetCode()))
                                        {
                                            return ((ConceptItem)((Document)documents.get(i)).Elements().get(j)).GetName();
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < ((Document)documents.get(documentIndex)).Elements().size(); i++)
                            {
                                if (id.Equals(((ConceptItem)((Document)documents.get(documentIndex)).Elements().get(i)).GetCode()))
                                {
                                    logger
                                        .log(Level.INFO,
                                            "Entering chkTypedMemberNotTypedDimensionError,  of SegmentValidator.");
                                    // In the same-document case the element name is returned.
                                    // The caller compares that against the element's
                                    // local name.
                                    return ((ConceptItem)((Document)documents.get(documentIndex)).Elements().get(i)).GetName();
                                }
                            }
                        }
                    }
                }
            }
            logger
                .log(Level.INFO,
                    "Exiting for if statement chkTypedMemberNotTypedDimensionError method,which takes String as parameter, of SegmentValidator,return 0");
            // Reached only when no element name and reference pair resolved in any document.
            return null;
        }

        /// <summary>
        /// Returns 1 when a file name fails the date-and-suffix naming pattern, and 0 when it
        /// passes or is exempt. The only call here passes an empty expectedSuffix, which skips the
        /// suffix comparison.
        /// </summary>
        private int CheckSchemaFileName(string fileName, string expectedSuffix)
        {
            // Names that contain the US GAAP taxonomy host address are exempt and pass at once.
            if (fileName.Contains("http://taxonomies.xbrl.us/us-gaap"))
            {
                return 0;
            }
            // Only the last path segment is checked. The forward slash is tried first, and the
            // backslash only when no forward slash is present.
            if (fileName.Contains("/"))
            {
                fileName = fileName.Substring(fileName.LastIndexOf('/') + 1);
            }
            else if (fileName.Contains("\\"))
            {
                fileName = fileName.Substring(fileName.LastIndexOf('\\') + 1);
            }
            // A probe that holds only the key is built for the linkbase lookup, so the match
            // depends on how ConceptDefinition equality treats that key.
            ConceptDefinition definition = new ConceptDefinition();
            definition.SetKey(fileName);
            // A name found among the linkbase documents and flagged as registered is accepted
            // without any pattern check.
            if (localDao.LinkbaseDocuments().contains(definition) && ((ConceptDefinition)localDao.LinkbaseDocuments().get(localDao.LinkbaseDocuments().indexOf(definition))).IsRegistered())
            {
                return 0;
            }
            try
            {
                // When the name has no hyphen, IndexOf returns -1 and this Substring throws, so
                // the catch returns 1.
                fileName.Substring(0, fileName.IndexOf('-'));
                SimpleDateFormat dateFormat = new SimpleDateFormat("yyyyMMdd");
                string datePart;
                if (!expectedSuffix.Equals(""))
                {
                    // With a suffix expected, the date is the text between the hyphen and the
                    // underscore. For abc-20100331_pre.xml that is 20100331.
                    datePart = fileName.Substring(fileName.IndexOf('-') + 1, fileName.IndexOf('_') - (fileName.IndexOf('-') + 1));
                }
                else
                {
                    // Without an expected suffix, everything after the hyphen is handed to the
                    // parser, for example 20100331.xml.
                    datePart = fileName.Substring(fileName.IndexOf('-') + 1);
                }
                ((DateFormat)dateFormat).parse(datePart);
            }
            catch (System.Exception)
            {
                return 1;
            }
            // The suffix is the text between the underscore and the dot, so abc-20100331_pre.xml
            // gives pre. With no underscore, IndexOf gives -1 and the text starts at index 0.
            string suffix = fileName.Substring(fileName.IndexOf('_') + 1, fileName.IndexOf('.') - (fileName.IndexOf('_') + 1));
            // A suffix mismatch is an error only when the caller asked for a particular suffix.
            // For example, expecting cal with the suffix pre gives 1.
            if (!suffix.Equals(null) && !expectedSuffix.Equals("") && !expectedSuffix.Equals(suffix))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 when the member value exactly equals the name of a concept whose GetPeriodType
        /// is xbrli:item. The value is compared in full, prefix included, unlike in CheckSegment.
        /// </summary>
        private int CheckSegmentSubstitutionGroup(string memberValue, List documents)
        {
            try
            {
                logger.log(Level.INFO, "Entering chkSegmentSubstitutiongrp method,  of SegmentValidator.");
                for (int documentIndex = 0; documentIndex < documents.size(); documentIndex++)
                {
                    List items = ((Document)documents.get(documentIndex)).Elements();
                    for (int itemIndex = 0; itemIndex < items.size(); itemIndex++)
                    {
                        if (memberValue.Equals(((ConceptItem)items.get(itemIndex)).GetName()) && ((ConceptItem)items.get(itemIndex)).GetPeriodType().Equals("xbrli:item"))
                        {
                            logger.log(Level.INFO, "Exiting chkSegmentSubstitutiongrp method,  of SegmentValidator.");
                            return 1;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, "Error in chkSegmentSubstitutiongrp method of SegmentValidator:", ex);
            }
            logger.log(Level.INFO, "Exiting chkSegmentSubstitutiongrp method,  of SegmentValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when any explicit member of the context's attribute Segment has a typedMember
        /// dimension while that Segment holds more than one dimension. A single typed dimension on
        /// its own passes.
        /// </summary>
        private int CheckTypedMember(ContextAnalyzer analyzer)
        {
            logger.log(Level.INFO, "Entering chkTypedMember method,  of SegmentValidator.");
            for (int i = 0; i < analyzer.GetContext().GetAttributes().GetExplicitMembers().size(); i++)
            {
                string dimension = ((DimensionKey)analyzer.GetContext().GetAttributes().GetExplicitMembers().get(i)).GetDimension();
                if (dimension.Contains("typedMember") && analyzer.GetContext().GetAttributes().GetDimensions().size() > 1)
                {
                    logger.log(Level.INFO, "Exiting chkTypedMember method,  of SegmentValidator.");
                    return 1;
                }
            }
            logger.log(Level.INFO, "Exiting chkTypedMember method,  of SegmentValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when no schema document contains an element with the member's local name, and
        /// 0 when one does. The caller reports a 1 as dim_context_4.
        /// </summary>
        private int CheckSegment(string memberValue)
        {
            logger
                .log(Level.INFO,
                    "Entering if statement checkSegment method,which takes String as parameter, of SegmentValidator.");
            int found = 0;
            int matched = 0;
            List documents = localDao.SchemaDocuments();
            // The prefix is dropped and the rest is trimmed. For example, " abc:SalesMember "
            // becomes SalesMember.
            string elementName = memberValue.Substring(memberValue.IndexOf(':') + 1).Trim();
            ConceptItem item = new ConceptItem();
            item.SetName(elementName);
            for (int i = 0; i < documents.size(); i++)
            {
                // ArrayList.contains uses ConceptItem equality with a probe that holds only the
                // name. Documents with a null element list are skipped.
                if (((Document)documents.get(i)).Elements() != null && ((Document)documents.get(i)).Elements().contains(item))
                {
                    matched = 1;
                    found = 1;
                    break;
                }
            }
            // Both flags are set together at the one match, so this comes down to "not found".
            if (found == 0 || matched == 0)
            {
                logger
                    .log(Level.INFO,
                        "Exiting for if statement checkSegment method,which takes Strings as parameter, of SegmentValidator,return 1");
                return 1;
            }
            logger
                .log(Level.INFO,
                    "Exiting for if statement checkSegment method,which takes Strings as parameter, of SegmentValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the type of the context's attribute Segment contains the text scenario.
        /// ValidateSegmentForXBRL reports that as xbrl_context_9.
        /// </summary>
        private int CheckScenario(ContextAnalyzer analyzer)
        {
            logger.log(Level.INFO, "Entering chkScenario method,  of SegmentValidator.");
            if (analyzer.GetContext().GetAttributes().GetSegmentType().Contains("scenario"))
            {
                logger.log(Level.INFO, "Exiting chkScenario method,  of SegmentValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting chkScenario method,  of SegmentValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 0 only when the local name is found and the concept's GetPeriodType is one of
        /// the three dimensionItem spellings. Otherwise it returns 1, and the caller reports
        /// dim_context_3.
        /// </summary>
        private int CheckDimensionItem(string dimensionName)
        {
            logger
                .log(Level.INFO,
                    "Entering if statement checkSegment method,which takes String as parameter, of SegmentValidator.");
            int isDimension = 0;
            int found = 0;
            List documents = localDao.SchemaDocuments();
            ConceptItem item = new ConceptItem();
            // The input needs at least one colon. For abc:RegionAxis, parts[1] is RegionAxis,
            // while a name with no colon makes parts[1] throw, which ends the calling pass.
            string[] parts = dimensionName.Split(':');
            item.SetName(parts[1]);
            for (int i = 0; i < documents.size(); i++)
            {
                if (((Document)documents.get(i)).Elements() != null)
                {
                    // indexOf uses ConceptItem equality, so the first element in each document
                    // with the same name is the one tested.
                    int position = ((Document)documents.get(i)).Elements().indexOf(item);
                    if (position != - 1)
                    {
                        ConceptItem concept = (ConceptItem)((Document)documents.get(i)).Elements().get(position);
                        found = 1;
                        // A match that is not a dimension item does not stop the search, so a
                        // later document can still supply a dimension item with the same name.
                        if (concept.GetPeriodType().Equals("dimensionItem") || concept.GetPeriodType().Equals("xbrldi:dimensionItem") || concept
                            .GetPeriodType()
                            .Equals("xbrldt:dimensionItem"))
                        {
                            isDimension = 1;
                            break;
                        }
                    }
                }
            }
            if (isDimension == 0 || found == 0)
            {
                logger
                    .log(Level.INFO,
                        "Exiting for if statement checkSegment method,which takes Strings as parameter, of SegmentValidator,return 1");
                return 1;
            }
            logger
                .log(Level.INFO,
                    "Exiting for if statement checkSegment method,which takes Strings as parameter, of SegmentValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the segment's type contains the text segment. ValidateSegmentForXBRL
        /// reports that as xbrl_context_10.
        /// </summary>
        private int CheckOutsideSegment(ContextAnalyzer analyzer)
        {
            logger.log(Level.INFO, "Entering chkOutsideSegment method,  of SegmentValidator.");
            if (analyzer.GetSegment().GetSegmentType().Contains("segment"))
            {
                logger.log(Level.INFO, "Exiting chkOutsideSegment method,  of SegmentValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting chkOutsideSegment method,  of SegmentValidator.");
            return 0;
        }

        /// <summary>
        /// Exact comparison, so only the literal xbrldi:explicitMember or #text passes. A
        /// typedMember or an explicitMember with another prefix gives 1.
        /// </summary>
        private int CheckUsGaapDimension(string dimension)
        {
            logger.log(Level.INFO, "Entering chkUSGAAPDimension method,  of SegmentValidator.");
            if (!dimension.Equals("xbrldi:explicitMember") && !dimension.Equals("#text"))
            {
                logger.log(Level.INFO, "Exiting chkUSGAAPDimension method,  of SegmentValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting chkUSGAAPDimension method,  of SegmentValidator.");
            return 0;
        }

        /// <summary>
        /// Unlike CheckScenario, this looks at both the segment and the context's attribute
        /// Segment, and either one containing scenario gives 1.
        /// </summary>
        private int UsGaapCheckScenario(ContextAnalyzer analyzer)
        {
            logger.log(Level.INFO, "Entering USGAAPChkScenario method,  of SegmentValidator.");
            if (analyzer.GetSegment().GetSegmentType().Contains("scenario") || analyzer.GetContext().GetAttributes().GetSegmentType().Contains("scenario"))
            {
                logger.log(Level.INFO, "Exiting USGAAPChkScenario method,  of SegmentValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting USGAAPChkScenario method,  of SegmentValidator.");
            return 0;
        }

        /// <summary>
        /// Requires a colon that is neither the first nor the last character. abc:X gives 0, while
        /// :X, abc: and X give 1. Only the first colon is examined.
        /// </summary>
        private int CheckUsGaapDimensionValue(string value)
        {
            logger.log(Level.INFO, "Entering chkUSGAAPDimensionValue method,  of SegmentValidator.");
            if (value.Contains(":") && value.IndexOf(':') != 0 && value.IndexOf(':') != value.Length - 1)
            {
                logger.log(Level.INFO, "Exiting chkUSGAAPDimensionValue method,  of SegmentValidator.");
                return 0;
            }
            logger.log(Level.INFO, "Exiting chkUSGAAPDimensionValue method,  of SegmentValidator.");
            return 1;
        }

        static SegmentValidator()
        {
            logger = Logger.getLogger(ClassLiteral<SegmentValidator>.Value);
        }

        /// <summary>
        /// Starts with an empty lastValue and empty collections, and keeps the supplied DAO for
        /// every later lookup.
        /// </summary>
        public SegmentValidator(LocalDao dao)
        {
            this.lastValue = "";
            this.errors = new ArrayList();
            this.warnings = new ArrayList();
            this.notes = new ArrayList();
            this.messages = new ArrayList();
            this.results = new ArrayList();
            localDao = dao;
        }

        /// <summary>
        /// Dimension pass. Typed dimensions must resolve through FindTypedDimension, and their
        /// element name must match the resolved name. Explicit member values must name a schema
        /// element, and every dimension name that BuildDimensions collects must be a dimension
        /// item.
        /// </summary>
        public virtual void ValidateSegmentForDimension(HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateSegmentForDimension method of SegmentValidator");
            try
            {
                QueryContext context = localDao.Context();
                List contexts = context.Contexts();
                // Every error of this pass goes into this one file entry.
                TreeMap errorFile = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(context.Name()), hm);
                for (int index = 0; index < contexts.size(); index++)
                {
                    ContextAnalyzer analyzer = (ContextAnalyzer)contexts.get(index);
                    for (int i = 0; i < analyzer.GetContext().GetAttributes().GetDimensions().size(); i++)
                    {
                        ContextRef dimension = (ContextRef)analyzer.GetContext().GetAttributes().GetDimensions().get(i);
                        // A typed dimension is resolved through its GetPeriod value. Unresolved
                        // gives dim_context_2, and a resolved name that differs from the node's
                        // local name, ignoring case, gives dim_illegalTypedDimensionContent.
                        if (dimension.GetEntityId().Contains("typedMember"))
                        {
                            string typedDimension = FindTypedDimension(dimension.GetPeriod());
                            if (typedDimension == null)
                            {
                                ErrorModel
                                    .AddErrorCode("dim_context_2", errorFile,
                                        analyzer.GetId() + "!!" + analyzer.GetLine());
                            }
                            else if (!string.Equals(dimension.GetNode().getDisplayName().Substring(dimension.GetNode().getDisplayName().IndexOf(':') + 1),
                                         typedDimension, System.StringComparison.OrdinalIgnoreCase))
                            {
                                ErrorModel
                                    .AddErrorCode("dim_illegalTypedDimensionContent", errorFile,
                                        dimension.GetNode().getDisplayName() + "!!" + dimension.GetIndex());
                            }
                        }
                        else if (CheckSegment(((DimensionKey)analyzer.GetContext().GetAttributes().GetExplicitMembers().get(i)).GetValue()) == 1)
                        {
                            ErrorModel
                                .AddErrorCode("dim_context_4", errorFile,
                                    analyzer.GetId() + "!!" + analyzer.GetLine());
                        }
                    }
                    // Same typed-dimension checks as above, applied to the segment's dimensions.
                    for (int i = 0; i < analyzer.GetSegment().GetDimensions().size(); i++)
                    {
                        ContextRef dimension = (ContextRef)analyzer.GetSegment().GetDimensions().get(i);
                        if (dimension.GetEntityId().Contains("typedMember"))
                        {
                            string typedDimension = FindTypedDimension(dimension.GetPeriod());
                            if (typedDimension == null)
                            {
                                ErrorModel
                                    .AddErrorCode("dim_context_2", errorFile,
                                        analyzer.GetId() + "!!" + analyzer.GetLine());
                            }
                            else if (!string.Equals(dimension.GetNode().getDisplayName().Substring(dimension.GetNode().getDisplayName().IndexOf(':') + 1),
                                         typedDimension, System.StringComparison.OrdinalIgnoreCase))
                            {
                                ErrorModel
                                    .AddErrorCode("dim_illegalTypedDimensionContent", errorFile,
                                        dimension.GetNode().getDisplayName() + "!!" + dimension.GetIndex());
                            }
                        }
                        else if (CheckSegment(((DimensionKey)analyzer.GetContext().GetAttributes().GetExplicitMembers().get(i)).GetValue()) == 1)
                        {
                            ErrorModel
                                .AddErrorCode("dim_context_4", errorFile,
                                    analyzer.GetId() + "!!" + analyzer.GetLine());
                        }
                    }
                    // Each member has its own try, so a member that throws is skipped while the
                    // other members and contexts are still checked.
                    for (int i = 0; i < analyzer.GetContext().GetAttributes().GetExplicitMembers().size(); i++)
                    {
                        try
                        {
                            DimensionKey member = (DimensionKey)analyzer.GetContext().GetAttributes().GetExplicitMembers().get(i);
                            // Typed members are left out because their value is content, not an
                            // element name.
                            if (!member.GetDimension().Contains("typedMember") && CheckSegment(member.GetValue()) == 1)
                            {
                                ErrorModel
                                    .AddErrorCode("dim_context_4", errorFile,
                                        analyzer.GetId() + "!!" + analyzer.GetLine());
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    // Same per-member check for the segment's explicit members.
                    for (int i = 0; i < analyzer.GetSegment().GetExplicitMembers().size(); i++)
                    {
                        try
                        {
                            DimensionKey member = (DimensionKey)analyzer.GetSegment().GetExplicitMembers().get(i);
                            if (!member.GetDimension().Contains("typedMember") && CheckSegment(member.GetValue()) == 1)
                            {
                                ErrorModel
                                    .AddErrorCode("dim_context_4", errorFile,
                                        analyzer.GetId() + "!!" + analyzer.GetLine());
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                    List dimensionNames = new ArrayList();
                    List memberNames = new ArrayList();
                    List typedNames = new ArrayList();
                    // BuildDimensions fills the three lists passed in. Only the dimension names
                    // are used here.
                    analyzer.BuildDimensions(analyzer.GetSegment(), analyzer.GetContext(), dimensionNames, memberNames, typedNames);
                    for (int i = 0; i < dimensionNames.size(); i++)
                    {
                        if (CheckDimensionItem((string)dimensionNames.get(i)) == 1)
                        {
                            ErrorModel
                                .AddErrorCode("dim_context_3", errorFile,
                                    analyzer.GetId() + "!!" + analyzer.GetLine());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, "Error in validateSegmentForDimension method of SegmentValidator:", ex);
                Throwable.instancehelper_printStackTrace(ex);
            }
            logger.log(Level.INFO, "Exiting validateSegmentForDimension method of SegmentValidator");
        }

        /// <summary>
        /// XBRL structural pass. Each context is tested for blank segments, typedMember mixed with
        /// other dimensions, scenario use, segment type, dirty flags, member namespaces and item
        /// substitution groups.
        /// </summary>
        public virtual void ValidateSegmentForXBRL(HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateSegmentForXBRL method of SegmentValidator ...");
            // The contexts and the error file are obtained before the try, so a failure here
            // reaches the caller instead of the log.
            List contexts = localDao.Context().Contexts();
            TreeMap errorFile = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(localDao.Context().Name()), hm);
            try
            {
                for (int index = 0; index < contexts.size(); index++)
                {
                    ContextAnalyzer analyzer = (ContextAnalyzer)contexts.get(index);
                    if (CheckSegmentBlank(analyzer) == 1)
                    {
                        ErrorModel
                            .AddErrorCode("xbrl_context_7", errorFile,
                                analyzer.GetId() + "!!" + analyzer.GetLine());
                    }
                    if (CheckTypedMember(analyzer) == 1)
                    {
                        ErrorModel
                            .AddErrorCode("xbrl_context_8", errorFile,
                                analyzer.GetId() + "!!" + analyzer.GetLine());
                    }
                    if (CheckScenario(analyzer) == 1)
                    {
                        ErrorModel
                            .AddErrorCode("xbrl_context_9", errorFile,
                                analyzer.GetId() + "!!" + analyzer.GetLine());
                    }
                    if (CheckOutsideSegment(analyzer) == 1)
                    {
                        ErrorModel
                            .AddErrorCode("xbrl_context_10", errorFile,
                                analyzer.GetId() + "!!" + analyzer.GetLine());
                    }
                    // The member checks run only for a context that has a segment.
                    if (analyzer.GetSegment() != null)
                    {
                        int checkSubstitution = 1;
                        // A dirty attribute Segment or a dirty segment is reported once as
                        // xbrl_context_12 and turns off the per-member substitution check, so the
                        // same code is not added again for each member.
                        if (analyzer.GetContext().GetAttributes().IsDirty() || analyzer.GetSegment().IsDirty())
                        {
                            ErrorModel
                                .AddErrorCode("xbrl_context_12", errorFile,
                                    analyzer.GetId() + "!!" + analyzer.GetLine());
                            checkSubstitution = 0;
                        }
                        List members = analyzer.GetSegment().GetExplicitMembers();
                        for (int i = 0; i < members.size(); i++)
                        {
                            // Namespace failures are printed and the loop moves on, so the
                            // substitution check for the same member still runs.
                            try
                            {
                                if (CheckSegmentNamespaceInvalid((DimensionKey)members.get(i)) == 1)
                                {
                                    ErrorModel
                                        .AddErrorCode("xbrl_context_11", errorFile,
                                            analyzer.GetId() + "!!" + analyzer.GetLine());
                                }
                            }
                            catch (System.Exception ex)
                            {
                                Throwable.instancehelper_printStackTrace(ex);
                            }
                            // The schema document list is fetched again for every member and
                            // passed straight to the helper.
                            if (checkSubstitution != 0 && CheckSegmentSubstitutionGroup(((DimensionKey)members.get(i)).GetValue(), localDao.SchemaDocuments()) == 1)
                            {
                                ErrorModel
                                    .AddErrorCode("xbrl_context_12", errorFile,
                                        analyzer.GetId() + "!!" + analyzer.GetLine());
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger
                    .log(Level.ERROR, "Error in validateSegmentForXBRL method of SegmentValidator ..." + ex);
                Throwable.instancehelper_printStackTrace(ex);
            }
            logger.log(Level.INFO, "Exiting validateSegmentForXBRL method of SegmentValidator ...");
        }

        /// <summary>
        /// US GAAP pass. It checks the instance file name and whether any duration context has no
        /// explicit members. Per context it checks scenario members, dimension value format,
        /// scenario use and dirty flags. Finally it reports entity prefixes when more than one
        /// appears across all contexts.
        /// </summary>
        public virtual void ValidateContextForUSGAAP(HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateContextForUSGAAP method of SegmentValidator");
            try
            {
                TreeMap errorFile = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(localDao.Context().Name()), hm);
                HashSet entityIds = new HashSet();
                List contexts = localDao.Context().Contexts();
                // Becomes 1 as soon as any context with a non-empty start date has no explicit
                // members in its attribute Segment.
                int hasContextWithoutMembers = 0;
                if (CheckSchemaFileName(localDao.Context().Name(), "") == 1)
                {
                    ErrorModel.AddErrorCode("60303", errorFile, localDao.Context().Name());
                }
                for (int index = 0; index < contexts.size(); index++)
                {
                    if (((ContextAnalyzer)contexts.get(index)).GetPeriod().StartDate() != null && !((ContextAnalyzer)contexts.get(index)).GetPeriod().StartDate().Equals(""))
                    {
                        if (((ContextAnalyzer)contexts.get(index)).GetContext().GetAttributes().GetExplicitMembers().size() == 0)
                        {
                            hasContextWithoutMembers = 1;
                        }
                    }
                }
                // Raised when no such context exists, which includes a file whose contexts all
                // lack a start date, or a file with no contexts. The detail is empty.
                if (hasContextWithoutMembers == 0)
                {
                    ErrorModel.AddErrorCode("60519", errorFile, "");
                }
                for (int index = 0; index < localDao.Context().Contexts().size(); index++)
                {
                    ContextAnalyzer analyzer = (ContextAnalyzer)localDao.Context().Contexts().get(index);
                    // A HashSet keeps distinct prefixes only. Two contexts with prefixes a and b
                    // give a size of 2 and trigger 60503 after the loop.
                    entityIds.add(analyzer.GetContext().GetQName().GetPrefix());
                    List dimensionNames = new ArrayList();
                    List memberNames = new ArrayList();
                    List typedNames = new ArrayList();
                    analyzer.BuildDimensions(analyzer.GetSegment(), analyzer.GetContext(), dimensionNames,
                        memberNames, typedNames);
                    // Typed names are merged in so that they get the same prefix:name format check
                    // as explicit dimension names.
                    dimensionNames.addAll(typedNames);
                    List scenarioMembers = analyzer.GetContext().GetAttributes().GetExplicitMembers();
                    Segment scenario = analyzer.GetContext().GetAttributes();
                    if (scenario.IsValid())
                    {
                        ErrorModel
                            .AddErrorCode("60505", errorFile,
                                analyzer.GetId() + "!!" + analyzer.GetLine());
                    }
                    for (int i = 0; i < scenarioMembers.size(); i++)
                    {
                        if (CheckUsGaapDimension(((DimensionKey)scenarioMembers.get(i)).GetDimension()) == 1)
                        {
                            ErrorModel
                                .AddErrorCode("60505", errorFile,
                                    analyzer.GetId() + "!!" + analyzer.GetLine());
                        }
                    }
                    for (int i = 0; i < dimensionNames.size(); i++)
                    {
                        if (CheckUsGaapDimensionValue((string)dimensionNames.get(i)) == 1)
                        {
                            ErrorModel
                                .AddErrorCode("60506", errorFile,
                                    analyzer.GetId() + "!!" + analyzer.GetLine());
                        }
                    }
                    if (UsGaapCheckScenario(analyzer) == 1)
                    {
                        ErrorModel
                            .AddErrorCode("60504", errorFile,
                                analyzer.GetId() + "!!" + analyzer.GetLine());
                    }
                    // The detail uses the attribute Segment's own line instead of the context
                    // line.
                    if (analyzer.GetContext().GetAttributes().IsDirty())
                    {
                        ErrorModel
                            .AddErrorCode("60505", errorFile,
                                analyzer.GetId() + "!!" +
                                analyzer.GetContext().GetAttributes().GetLine());
                    }
                }
                if (entityIds.size() > 1)
                {
                    // The detail is the set's toString followed by !!, for example [a, b]!!.
                    ErrorModel.AddErrorCode("60503", errorFile, entityIds + "!!");
                }
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, "Error in validateContextForUSGAAP method of SegmentValidator");
                Throwable.instancehelper_printStackTrace(ex);
            }
            logger.log(Level.INFO, "Exiting validateContextForUSGAAP method of SegmentValidator");
        }
    }
}

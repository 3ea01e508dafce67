/*
 * Runs per-element checks on XBRL taxonomy schema concepts. Each check takes one ConceptItem and
 * returns an int code: 0 when nothing was flagged, and 1, 2 or 3 for a particular finding.
 * CheckBaseTaxonomyElement and CheckReference work the other way and return 1 when they find a
 * match. Most checks only compare the element's string values with fixed XBRL group and type names
 * and with name suffixes such as Axis, Table, LineItems, Domain and Member. The domain checks
 * first resolve the element's type through TypeResolver.CheckTypeDomain, and the base-taxonomy,
 * reference and tuple checks walk imported schemas or linkbase extended links of the taxonomy that
 * the constructor stores in document. Most checks log entry and exit through the shared log4j
 * logger that the static constructor creates.
 */
using System;
using IKVM.Runtime;
using java = global::java;

namespace synobex.xbrl.validator.ElementValidators
{
    /// <summary>
    /// Class XsdElementValidator
    /// </summary>	
    public partial class XsdElementValidator : global::java.lang.Object
    {
        /// <summary>
        /// Checks whether a hypercube item element has its flag set to true
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckHypercubeDimension(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Returns 1 when the resolved group contains xbrldt:hypercubeItem and the flag read
            // through GetNamespaceUri is not exactly "true", and 0 otherwise.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering if statement dimension_chkhypercubeElement method, which takes XsdElement as parameter,of XsdELementValidator");
            // The value from GetPeriodType is handled as the substitution group here, and it must
            // not be null, since Equals is called on it straight away.
            string substitutionGroup = element.GetPeriodType();
            // Only a group outside these four base names is looked up, so a custom group such as
            // ext:customGroup is replaced by its base while xbrldt:hypercubeItem itself is used as
            // is.
            if (!substitutionGroup.Equals("xbrli:item") && !substitutionGroup.Equals("xbrli:tuple") && !substitutionGroup.Equals("xbrldt:dimensionItem") && !substitutionGroup.Equals("xbrldt:hypercubeItem"))
            {
                try
                {
                    // If the lookup throws anything that IKVM maps to a java.lang.Exception, the
                    // empty catch leaves substitutionGroup at the element's own value, and the
                    // test below runs on that.
                    substitutionGroup = this.GetBaseSubstitutionGroup(substitutionGroup).GetPeriodType();
                }
                catch (global::System.Exception ex) when (global::ikvm.runtime.Util.mapException(ex) is global::java.lang.Exception)
                {
                }
            }
            // Contains, not Equals, so any group text holding xbrldt:hypercubeItem matches. The
            // flag test is ordinal and case-sensitive, so a flag of "TRUE" still gives 1.
            if (substitutionGroup.Contains("xbrldt:hypercubeItem") && !element.GetNamespaceUri().Equals("true"))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement dimension_chkhypercubeElement method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
                return 1;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement dimension_chkhypercubeElement method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Checks whether the substitution group of the element is a tuple
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckTypedSubstitutionalGroup(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Returns 1 for any group containing "tuple", for example xbrli:tuple or
            // ext:tupleGroup, and 0 otherwise. The match is case-sensitive, so ext:myTuple does
            // not count.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering if statement USGAAPchkTypedSubstitutionalGroup method, which takes XsdElement as parameter,of XsdELementValidator");
            string substitutionGroup = element.GetPeriodType();
            if (substitutionGroup.Contains("tuple") || element.GetPeriodType().Contains("xbrli:tuple"))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkTypedSubstitutionalGroup method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkTypedSubstitutionalGroup method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Checks whether an abstract element has a period type other than duration, which is defective
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckPeriodType2(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Gives 1 when the GetNamespaceUri flag equals "true" in any letter case and the
            // GetLabel value is anything but "duration" in any case. For example, TRUE with
            // instant gives 1, true with Duration gives 0, and a flag other than true always gives
            // 0.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering if statement USGAAPchkPeriodType method, which takes XsdElement as parameter,of XsdELementValidator");
            if (element.GetNamespaceUri().Equals("true", StringComparison.OrdinalIgnoreCase) && !element.GetLabel().Equals("duration", StringComparison.OrdinalIgnoreCase))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkPeriodType method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkPeriodType method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Checks the period type against the substitution group (XBRL 2.1 5.1.1.1): an item must have periodType
        /// instant or duration, and a tuple must have none
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>1 when an item has no periodType, 2 when an item's periodType is neither instant nor duration, 3 when a tuple has one, else 0</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckPeriodType(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // The three tests run in order and the first that holds picks the code, so an item
            // with an empty period type yields 1, never 2.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering CheckPeriodType method, which takes XsdElement as parameter,of XsdELementValidator");
            // The substitution group is read through GetPeriodType, and the period type through GetLabel.
            string substitutionGroup = element.GetPeriodType();
            // Contains rather than Equals, so any group text holding one of these three names
            // counts as an item. A plain xbrli:tuple group matches none of them and skips both
            // item tests.
            bool isItem = substitutionGroup.Contains("xbrli:item") || substitutionGroup.Contains("xbrldt:hypercubeItem") || substitutionGroup.Contains("xbrldt:dimensionItem");
            // An empty string marks a missing period type. All comparisons in this method are
            // ordinal and case-sensitive.
            if (isItem && element.GetLabel().Equals(""))
            {
                return 1;
            }
            // For example, an item with period type Instant gives 2 because of the case-sensitive
            // match, while instant or duration falls through.
            if (isItem && !element.GetLabel().Equals("instant") && !element.GetLabel().Equals("duration"))
            {
                return 2;
            }
            // A tuple with duration gives 3 and a tuple with an empty period type gives 0. A group
            // that is neither an item nor a tuple gives 0 whatever its period type.
            if (substitutionGroup.Contains("xbrli:tuple") && !element.GetLabel().Equals(""))
            {
                return 3;
            }
            return 0;
        }
       
        /// <summary>
        /// Checks whether If the element name ends with Axis ,then substitution group should be dimension_item, and the other way round
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckDimensionItemGroup(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // The name suffix test is ordinal and case-sensitive, while the group comparison
            // ignores case. The two ifs are exclusive, since a name either ends with Axis or does
            // not.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering if statement USGAAPchkSubstitutionalGrpDimensionItem method, which takes XsdElement as parameter,of XsdELementValidator");
            // Example: SegmentAxis with group xbrli:item gives 1, while SegmentAxis with
            // xbrldt:dimensionItem passes. A lowercase suffix such as segmentaxis is not treated
            // as Axis.
            if (element.GetName().EndsWith("Axis", StringComparison.Ordinal) && !element.GetPeriodType().Equals("xbrldt:dimensionItem", StringComparison.OrdinalIgnoreCase))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkSubstitutionalGrpDimensionItem method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            // Example: Segment with group XBRLDT:DimensionItem gives 2, because case is ignored
            // for the group. Segment with any other group falls through to 0.
            if (!element.GetName().EndsWith("Axis", StringComparison.Ordinal) && element.GetPeriodType().Equals("xbrldt:dimensionItem", StringComparison.OrdinalIgnoreCase))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkSubstitutionalGrpDimensionItem method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 2;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkSubstitutionalGrpDimensionItem method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Checks whether If the element name ends with Table ,then substitution group should be dimension_hypercubeItem, and the other way round
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckTableEnding(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Mirrors CheckDimensionItemGroup for the Table suffix and the hypercube group.
            // IncomeTable with xbrli:item gives 1, Income with xbrldt:HypercubeItem gives 2, and
            // IncomeTable with xbrldt:hypercubeItem gives 0.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering if statement USGAAPchkEndsWithTable method, which takes XsdElement as parameter,of XsdELementValidator");
            if (!element.GetPeriodType().Equals("xbrldt:hypercubeItem", StringComparison.OrdinalIgnoreCase) && element.GetName().EndsWith("Table", StringComparison.Ordinal))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkEndsWithTable method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            if (element.GetPeriodType().Equals("xbrldt:hypercubeItem", StringComparison.OrdinalIgnoreCase) && !element.GetName().EndsWith("Table", StringComparison.Ordinal))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkEndsWithTable method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 2;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkEndsWithTable method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Checks whether element name ends with LineItems and its abstract value is not true,then its defective.
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckLineItemsEnding(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // The suffix must be exactly LineItems (ordinal), and the flag is compared ignoring
            // case, so TRUE passes. For example, IncomeLineItems with an empty or false flag gives
            // 1, and names without the suffix always give 0.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator");
            if (element.GetName().EndsWith("LineItems", StringComparison.Ordinal) && !element.GetNamespaceUri().Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkEndsWithLineItem method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Checks whether element doesnot have certain substitution groups then its defectives
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckSubstitutionGroup(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Accepts exactly four values, all matched ordinally and case-sensitively: empty,
            // xbrldt:hypercubeItem, xbrldt:dimensionItem and xbrli:item. Any other value,
            // including xbrli:tuple or a custom group, gives 1.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering if statement USGAAPSubstitutionGroup method, which takes XsdElement as parameter,of XsdELementValidator");
            // The empty string passes here, so an element with no group is not flagged by this
            // check.
            if (!element.GetPeriodType().Equals("") && !element.GetPeriodType().Equals("xbrldt:hypercubeItem") && !element.GetPeriodType().Equals("xbrldt:dimensionItem") && !element.GetPeriodType().Equals("xbrli:item"))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPSubstitutionGroup method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
                return 1;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPSubstitutionGroup method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
            return 0;
        }

        /// <summary>
        /// Checks whether element name ends with Domain or Member exactly when its type is a domain item type
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckDomainMemberEnding(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Both mismatch directions return the same code 1. A caller cannot tell a domain-typed
            // element with a wrong name from a non-domain element named like a domain or member.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering  USGAAPchkEndsWithDomainMember method, of XsdELementValidator");
            string itemType;
            // The type is read through GetSubstitutionGroup. If it is already one of the two
            // domain names, the resolver is skipped. Otherwise TypeResolver.CheckTypeDomain
            // receives the type and document, and only whether its result equals one of those
            // names matters below.
            if (!element.GetSubstitutionGroup().Equals("us-types:domainItemType") && !element.GetSubstitutionGroup().Equals("nonnum:domainItemType"))
            {
                itemType = synobex.xbrl.validator.ElementValidators.TypeResolver.CheckTypeDomain(element.GetSubstitutionGroup(), document);
            }
            else
            {
                itemType = element.GetSubstitutionGroup();
            }
            // For a domain type the name must end with Domain or Member (ordinal). RegionDomain
            // and EuropeMember pass, while Region gives 1.
            if (itemType.Equals("us-types:domainItemType") || itemType.Equals("nonnum:domainItemType"))
            {
                if (!element.GetName().EndsWith("Domain", StringComparison.Ordinal) && !element.GetName().EndsWith("Member", StringComparison.Ordinal))
                {
                    logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchkEndsWithDomainMember method, of XsdELementValidator,return 1");
                    return 1;
                }
            }
            // If the resolved type is neither domain name, a name such as RegionMember or
            // RegionDomain gives 1. Other names give 0.
            if (!itemType.Equals("nonnum:domainItemType") && !itemType.Equals("us-types:domainItemType") && (element.GetName().EndsWith("Domain", StringComparison.Ordinal) || element.GetName().EndsWith("Member", StringComparison.Ordinal)))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting else if statement USGAAPchkEndsWithDomainMember method, of XsdELementValidator,return 1");
                return 1;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting  USGAAPchkEndsWithDomainMember method, of XsdELementValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Checks whether type of element is domain then its period type should be duration, else its defective(USGAAPchkPeriodTypeDuration)
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckDomainPeriodDuration(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Resolves the type with the same steps as CheckDomainMemberEnding, then looks only at
            // the period type.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering USGAAPchkPeriodTypeDuration method, of XsdELementValidator");
            string itemType;
            if (!element.GetSubstitutionGroup().Equals("us-types:domainItemType") && !element.GetSubstitutionGroup().Equals("nonnum:domainItemType"))
            {
                itemType = synobex.xbrl.validator.ElementValidators.TypeResolver.CheckTypeDomain(element.GetSubstitutionGroup(), document);
            }
            else
            {
                itemType = element.GetSubstitutionGroup();
            }
            // A domain-typed element passes with duration in any letter case, for example
            // Duration. Instant or an empty value gives 1, and a non-domain type always gives 0.
            if ((itemType.Equals("us-types:domainItemType") || itemType.Equals("nonnum:domainItemType")) && !element.GetLabel().Equals("duration", StringComparison.OrdinalIgnoreCase))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting USGAAPchkPeriodTypeDuration method,of XsdELementValidator,return 1");
                return 1;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting USGAAPchkPeriodTypeDuration method, of XsdELementValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Checks whether element has a typed domain reference then its defective else its not defective(USGAAPchktypeDomainRef)
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckTypeDomainRef(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Any non-empty GetDocumentation value, even whitespace, gives 1, and only the empty
            // string gives 0. The value must not be null, since Equals is called on it.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering if statement USGAAPchktypeDomainRef method, which takes XsdElement as parameter,of XsdELementValidator");
            if (!element.GetDocumentation().Equals(""))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchktypeDomainRef method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
                return 1;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting if statement USGAAPchktypeDomainRef method, which takes XsdElement as parameter,of XsdELementValidator,return  0");
            return 0;
        }

        /// <summary>
        /// Checks whether the element is available in base taxonomy (USGAAPelementBaseTaxonomy)
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckBaseTaxonomyElement(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Here 1 means a concept with the same string form exists in an imported schema. 0
            // means none does, which includes having no imported schemas at all.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering chkUSGAAPelementBaseTaxonomy method of XsdELementValidator.");
            // Only schemas for which IsImported is true are searched. Elements are matched by their
            // string form, and the first match returns 1.
            global::java.util.List schemas = document.SchemaDocuments();
            // The cost grows with the number of imported schemas times their element counts, since
            // every element is compared until a match.
            for (int schemaIndex = 0; schemaIndex < schemas.size(); schemaIndex++)
            {
                // Each list entry is cast to Document, and each element to ConceptItem below, so
                // the lists must hold only those types or the cast throws.
                if (((synobex.xbrl.validator.dao.Document)schemas.@get(schemaIndex)).IsImported())
                {
                    global::java.util.List elements = ((synobex.xbrl.validator.dao.Document)schemas.@get(schemaIndex)).Elements();
                    for (int elementIndex = 0; elementIndex < elements.size(); elementIndex++)
                    {
                        // The match depends entirely on ConceptItem.ToString giving the same text
                        // for the same concept. Two distinct concepts with equal string forms
                        // would also match.
                        if (element.ToString().Equals(((synobex.xbrl.validator.dao.ConceptItem)elements.@get(elementIndex)).ToString()))
                        {
                            logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPelementBaseTaxonomy method of XsdELementValidator.");
                            return 1;
                        }
                    }
                }
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPelementBaseTaxonomy method of XsdELementValidator.");
            return 0;
        }

        /// <summary>
        /// Checks whether the element has a concept-reference arc in a reference link
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckReference(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Here 1 means a concept-reference arc from a locator for this element was found. 0
            // means none was found, including when there are no linkbase documents.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering chkUSGAAPReference method of XsdELementValidator.");
            // Searches every extended link whose element name contains "referenceLink" for a locator
            // pointing at this element.
            for (int definitionIndex = 0; definitionIndex < document.LinkbaseDocuments().size(); definitionIndex++)
            {
                // Each linkbase entry is cast to ConceptDefinition, and its GetParents list is
                // read as the extended links to search.
                global::java.util.ArrayList links = ((synobex.xbrl.validator.dao.ConceptDefinition)document.LinkbaseDocuments().@get(definitionIndex)).GetParents();
                for (int linkIndex = 0; linkIndex < links.size(); linkIndex++)
                {
                    // Contains, so any link whose element name holds referenceLink qualifies,
                    // whatever prefix it carries. All other links are skipped.
                    if (((synobex.xbrl.validator.dao.ExtendedLink)links.@get(linkIndex)).GetElementName().Contains("referenceLink"))
                    {
                        global::java.util.ArrayList arcs = ((synobex.xbrl.validator.dao.ExtendedLink)links.@get(linkIndex)).GetArcDetails();
                        global::java.util.ArrayList locators = ((synobex.xbrl.validator.dao.ExtendedLink)links.@get(linkIndex)).getLocNames();
                        for (int locatorIndex = 0; locatorIndex < locators.size(); locatorIndex++)
                        {
                            string conceptId = ((synobex.xbrl.validator.dao.Locator)locators.@get(locatorIndex)).GetNamespaceUri();
                            // Keeps the text after the first '#', so schema.xsd#us-gaap_Assets
                            // becomes us-gaap_Assets. Without a '#', IndexOf returns -1 and the
                            // whole string is kept.
                            conceptId = conceptId.Substring(conceptId.IndexOf('#') + 1);
                            // The locator id is compared ordinally and case-sensitively with the
                            // element's GetCode value.
                            if (element.GetCode().Equals(conceptId))
                            {
                                // The locator's GetHref value acts as its label and is matched
                                // against each arc's GetRole value.
                                string locatorLabel = ((synobex.xbrl.validator.dao.Locator)locators.@get(locatorIndex)).GetHref();
                                for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
                                {
                                    // Both must hold: the arc starts at this locator's label, and
                                    // its GetType value equals the XBRL 2.1 concept-reference
                                    // arcrole URI exactly.
                                    if (locatorLabel.Equals(((synobex.xbrl.validator.dao.Arc2)arcs.@get(arcIndex)).GetRole()) && ((synobex.xbrl.validator.dao.Arc2)arcs.@get(arcIndex)).GetType().Equals("http://www.xbrl.org/2003/arcrole/concept-reference"))
                                    {
                                        logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPReference method of XsdELementValidator.");
                                        return 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPReference method of XsdELementValidator.");
            return 0;
        }

        /// <summary>
        /// Checks whether the element type ends with domainItemType and its abstract value is not true,then its defective.
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckDomainItemTypeAbstract(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Any type ending in :domainItemType counts, whatever its prefix. The flag must be
            // exactly lowercase "true", so TRUE gives 1 here, although CheckPeriodType2 and
            // CheckLineItemsEnding accept TRUE.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering chkDomainitemTypeAbstract method of XsdELementValidator.");
            if (element.GetSubstitutionGroup().EndsWith(":domainItemType", StringComparison.Ordinal) && !element.GetNamespaceUri().Equals("true"))
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkDomainitemTypeAbstract method of XsdELementValidator.");
                return 1;
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkDomainitemTypeAbstract method of XsdELementValidator.");
            return 0;
        }

        /// <summary>
        /// Checks whether the children of a tuple are related to it properly in the presentation links, else its defective
        /// </summary>
        /// <param name="element">Object of XsdElement class</param>
        /// <returns>the status of the error</returns>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckTuple(synobex.xbrl.validator.dao.ConceptItem element)
        {
            // Returns 0 once some presentation link accounts for the tuple's children, and 1 when
            // an arc or a count shows a child left out or a stray target. The first link that
            // decides ends the search.
            logger.log(global::org.apache.log4j.Level.INFO, "Entering chkTuple method of XsdELementValidator.");
            global::java.util.List definitions = document.LinkbaseDocuments();
            global::java.util.ArrayList locators = new global::java.util.ArrayList();
            global::java.util.ArrayList arcs = new global::java.util.ArrayList();
            // searchLocator is a probe for the locator list's contains and indexOf. It is rebuilt
            // for each presentation link, so this first setup is replaced before any search.
            synobex.xbrl.validator.dao.Locator searchLocator = new synobex.xbrl.validator.dao.Locator();
            searchLocator.SetNamespaceUri(element.GetCode());
            // childLocatorFound and tupleLabel describe only the current link, while
            // presentationFound and resolved span the whole search.
            int childLocatorFound = 0;
            int presentationFound = 0;
            string tupleLabel = null;
            global::java.util.HashSet childLabels = new global::java.util.HashSet();
            global::java.util.ArrayList abstractChildren = new global::java.util.ArrayList();
            global::java.util.HashSet children = new global::java.util.HashSet();
            int resolved = 0;
            // The HashSet drops children that are equal under ConceptItem equality, so
            // children.size() counts distinct children.
            children.addAll(element.GetChildren());
            // A tuple with no children has nothing to relate and passes.
            if (children.size() == 0)
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
                return 0;
            }
            // Each child is resolved through GetXsdElementForRef from its description. A
            // Java-mapped exception stops this scan, and the count then covers only the children
            // seen so far.
            try
            {
                global::java.util.Iterator childIterator = children.iterator();
                while (childIterator.hasNext())
                {
                    synobex.xbrl.validator.dao.ConceptItem child = GetXsdElementForRef(((synobex.xbrl.validator.dao.ConceptItem)childIterator.next()).GetDescription());
                    string isAbstract = child.GetNamespaceUri();
                    if (isAbstract.Equals("true"))
                    {
                        // Only the string "true" is ever added, so abstractChildren.size() is the
                        // number of flagged children. That number lowers the child count each link
                        // must show.
                        abstractChildren.add(isAbstract);
                    }
                }
            }
            catch (global::System.Exception ex) when (global::ikvm.runtime.Util.mapException(ex) is global::java.lang.Exception)
            {
            }
            // Links of all definitions are scanned. locators and arcs are cleared for each link,
            // so each link is matched against its own entries only.
            for (int definitionIndex = 0; definitionIndex < definitions.size(); definitionIndex++)
            {
                global::java.util.ArrayList links = ((synobex.xbrl.validator.dao.ConceptDefinition)definitions.@get(definitionIndex)).GetParents();
                for (int linkIndex = 0; linkIndex < links.size(); linkIndex++)
                {
                    synobex.xbrl.validator.dao.ExtendedLink link = (synobex.xbrl.validator.dao.ExtendedLink)links.@get(linkIndex);
                    // Only links whose element name ends with "presentationLink" take part. Setting
                    // presentationFound here means "some presentation link was seen", even if the
                    // tuple is not in it.
                    if (link.GetElementName().EndsWith("presentationLink", StringComparison.Ordinal))
                    {
                        locators.clear();
                        arcs.clear();
                        // The child labels, found flag, tuple label and probe are also per link,
                        // so a match in one link never carries into the next.
                        childLabels.clear();
                        childLocatorFound = 0;
                        tupleLabel = null;
                        searchLocator = new synobex.xbrl.validator.dao.Locator();
                        searchLocator.SetNamespaceUri(element.GetCode());
                        // CollectLocatorsAndArcs gets the link's role URI and the two cleared
                        // lists. Everything below reads locators and arcs only after this call.
                        this.CollectLocatorsAndArcs(link.GetRoleUri(), locators, arcs);
                        // childCount counts the children whose tag is not "0". It is recounted for
                        // each link in which the tuple appears.
                        int childCount = 0;
                        presentationFound = 1;
                        // Locator matching uses the Locator type's own equality against
                        // searchLocator. At this point searchLocator holds the tuple's code, as
                        // set at the start of this link. Later steps overwrite it with child and
                        // arc values.
                        if (locators.contains(searchLocator))
                        {
                            // tupleLabel keeps the tuple's label in this link. It is reset to null
                            // at the start of each link.
                            tupleLabel = ((synobex.xbrl.validator.dao.Locator)locators.@get(locators.indexOf(searchLocator))).GetHref();
                            try
                            {
                                global::java.util.Iterator childIterator = children.iterator();
                                while (childIterator.hasNext())
                                {
                                    synobex.xbrl.validator.dao.ConceptItem child = (synobex.xbrl.validator.dao.ConceptItem)childIterator.next();
                                    // A child tagged "0" is not counted and does not change the
                                    // probe, so the lookup below repeats the previous search value
                                    // for it.
                                    if (!child.GetTag().Equals("0"))
                                    {
                                        childCount++;
                                        // Example: a child described as us-gaap:Assets is searched
                                        // as us-gaap_Assets.
                                        searchLocator.SetNamespaceUri(child.GetDescription().Replace(":", "_"));
                                    }
                                    if (locators.contains(searchLocator))
                                    {
                                        // Each matched child adds its locator label. Since
                                        // childLabels is a set, children that share a label count
                                        // once.
                                        childLabels.add(((synobex.xbrl.validator.dao.Locator)locators.@get(locators.indexOf(searchLocator))).GetHref());
                                        childLocatorFound = 1;
                                    }
                                }
                            }
                            catch (global::System.Exception ex) when (global::ikvm.runtime.Util.mapException(ex) is global::java.lang.Exception)
                            {
                                // A Java-mapped exception while matching children ends the whole
                                // check with 0.
                                return 0;
                            }
                        }
                        // The tuple has not appeared in this presentation link, so this link
                        // gives nothing to check.
                        if (tupleLabel == null)
                        {
                            continue;
                        }
                        // With no child locator in this link, childLabels is empty, so any arc
                        // starting at the tuple's label gives 1.
                        if (tupleLabel != null && childLocatorFound == 0)
                        {
                            for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
                            {
                                synobex.xbrl.validator.dao.Arc2 arc = (synobex.xbrl.validator.dao.Arc2)arcs.@get(arcIndex);
                                if (arc.GetRole().Equals(tupleLabel) && !childLabels.contains(arc.GetHref()))
                                {
                                    logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
                                    return 1;
                                }
                            }
                        }
                        else if (tupleLabel != null && childLabels.size() < childCount - abstractChildren.size())
                        {
                            logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
                            return 1;
                        }
                        // A single child label equal to the tuple's own label ends the check with
                        // 0.
                        if (childLabels.size() == 1 && childLabels.contains(tupleLabel))
                        {
                            logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
                            return 0;
                        }
                        // The arc-by-arc check runs only when the label count equals childCount,
                        // for example 3 counted children with 3 distinct labels.
                        if (childLabels.size() != 0 && childLabels.size() == childCount)
                        {
                            global::java.util.ArrayList childParents = new global::java.util.ArrayList();
                            global::java.util.ArrayList tupleChildren = new global::java.util.ArrayList();
                            int relatedArcs = 0;
                            for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
                            {
                                synobex.xbrl.validator.dao.Arc2 arc = (synobex.xbrl.validator.dao.Arc2)arcs.@get(arcIndex);
                                // Child-to-child arcs are recorded by their source and counted as
                                // related.
                                if (childLabels.contains(arc.GetRole()) && childLabels.contains(arc.GetHref()))
                                {
                                    childParents.add(arc.GetRole());
                                    relatedArcs++;
                                }
                                else if (arc.GetRole().Equals(tupleLabel) && childLabels.contains(arc.GetHref()))
                                {
                                    // Tuple-to-child arcs record their target and count as
                                    // related. A child reached twice is recorded twice.
                                    tupleChildren.add(arc.GetHref());
                                    relatedArcs++;
                                }
                                else if (childLabels.contains(arc.GetRole()) && tupleLabel.Equals(arc.GetHref()))
                                {
                                    // An arc from a child back to the tuple counts as related and
                                    // records nothing.
                                    relatedArcs++;
                                }
                                else
                                {
                                    // Any other arc from the tuple points outside the children and
                                    // gives 1. Arcs with neither end at the tuple or a child pass
                                    // both tests and are ignored.
                                    if (arc.GetRole().Equals(tupleLabel) && !childLabels.contains(arc.GetHref()))
                                    {
                                        logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
                                        return 1;
                                    }
                                    if (childLabels.contains(arc.GetRole()) && !childLabels.contains(arc.GetHref()))
                                    {
                                        // For an arc from a child to a non-child, the probe takes
                                        // the target label in both fields. The matching locator's
                                        // value is cut after '#', and the element it names must
                                        // have its flag exactly "true", or the check gives 1.
                                        searchLocator.SetHref(arc.GetHref());
                                        searchLocator.SetNamespaceUri(arc.GetHref());
                                        string targetRef = ((synobex.xbrl.validator.dao.Locator)locators.@get(locators.indexOf(searchLocator))).GetNamespaceUri();
                                        if (!GetXsdElementForRef(targetRef.Substring(targetRef.IndexOf('#') + 1)).GetNamespaceUri().Equals("true"))
                                        {
                                            logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
                                            return 1;
                                        }
                                    }
                                }
                            }
                            // Example: childCount 3 with 1 flagged child and two tuple-to-child
                            // arcs ends with 0.
                            if (tupleChildren.size() == childCount - abstractChildren.size())
                            {
                                return 0;
                            }
                            // Otherwise this link resolves the tuple when the related-arc count
                            // equals the expected number, for example 2 for childCount 3 with 1
                            // flagged child.
                            if (relatedArcs == childCount - abstractChildren.size() || childLabels.size() == 0)
                            {
                                resolved = 1;
                            }
                        }
                        else if (children.size() == abstractChildren.size())
                        {
                            // When the labels do not match childCount, a tuple whose children are
                            // all flagged is resolved by this link.
                            resolved = 1;
                        }
                    }
                    // This test runs at the end of each link's pass, so the pass that sets
                    // resolved returns 0 at once.
                    if (resolved != 0)
                    {
                        logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
                        return 0;
                    }
                }
            }
            // After all links, if none resolved the tuple, any unflagged child gives 1. When every
            // child is flagged, the method goes on and ends with 0.
            if (resolved == 0 && abstractChildren.size() < children.size())
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
                return 1;
            }
            if (presentationFound == 0 && abstractChildren.size() < children.size())
            {
                logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
                return 1;
            }
            for (int abstractIndex = 0; abstractIndex < abstractChildren.size(); abstractIndex++)
            {
                if (!((string)abstractChildren.@get(abstractIndex)).Equals("true"))
                {
                    logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
                    return 1;
                }
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkTuple method of XsdELementValidator.");
            return 0;
        }

        /// <summary>
        /// Initializes the logger of the <see cref="XsdElementValidator" /> class.
        /// </summary>
        static XsdElementValidator()
        {
            // Runs once before the type is first used. The log4j logger is named from the Java
            // class literal that IKVM supplies for XsdElementValidator and is shared by every
            // instance.
            logger = global::org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<synobex.xbrl.validator.ElementValidators.XsdElementValidator>.Value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XsdElementValidator" /> class
        /// </summary>
        /// <param name="taxonomy">Taxonomy data access object</param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public XsdElementValidator(synobex.xbrl.validator.dao.LocalDao taxonomy)
        {
            // validator is the same object as this, so each assignment below sets this instance's
            // fields.
            XsdElementValidator validator = this;
            logger.log(global::org.apache.log4j.Level.INFO, "Entering Constructor method of XsdELementValidator");
            // document holds the taxonomy that CheckBaseTaxonomyElement, CheckReference,
            // CheckTuple and the domain-type resolution read.
            validator.document = taxonomy;
            // The descriptive string fields start as empty strings rather than null.
            validator.Prefix = "";
            validator.Namespace = "";
            validator.TypeName = "";
            validator.SubstitutionGroup = "";
            validator.PeriodType = "";
            validator.Balance = "";
            validator.Label = "";
            validator.Reference = "";
            validator.ItemType = "";
            validator.ElementName = "";
            validator.ElementId = "";
            // Registers the "BestPractice" error type in the taxonomy's Errors table.
            validator.bestPractices = synobex.xbrl.validator.datamodel.ErrorModel.AddErrorType("BestPractice", taxonomy.Errors());
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting Constructor method of XsdELementValidator");
        }
    }
}

/*
 * Runs four validation passes over data already loaded into dataAccess: iXBRL instance facts and
 * contexts, US-GAAP schema items, context dimensions, and footnotes. Each pass gets a per-file
 * error map from ErrorModel.AddFile, keyed by the HTML-escaped file name and stored in the
 * caller's hm map. Findings are filed into that map through ErrorModel.AddErrorCode as a numeric
 * code plus a detail string, where "!!" often separates the subject from a line or order value.
 * Each pass logs entry and exit. Each catches exceptions itself, so one failure ends only the rest
 * of that pass.
 */
using System;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using org.apache.log4j;
using org.apache.commons.lang;
namespace synobex.xbrl.validator.ElementValidators
{
    public partial class InsElementValidator : java.lang.Object
    {
        /// <summary>
        /// Checks an iXBRL instance against fixed UK filing rules and files codes 3312, 3313 and
        /// 3316 into the instance file's error map. Some checks run for every filing, and others
        /// run only when a schemaRef href names a given taxonomy family. It ends by passing the
        /// same map to CheckGenericDimensionMember.
        /// </summary>
        public virtual void ValidateInsElementForIXBRL(java.util.HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateInsElementForIXBRL of InsElementValidator");
            try
            {
                java.util.List list = this.dataAccess.Context().GetFacts();
                java.util.List list2 = this.dataAccess.Context().Contexts();
                // Every code filed by this method goes into this one map, keyed by the escaped
                // instance file name.
                java.util.TreeMap treemap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.dataAccess.Context().GetFileName()), hm);
                new Element();
                for (int i = 0; i < list2.size(); i++)
                {
                    // Only contexts whose QName local name equals this exact string are checked.
                    // The prefix of that QName is then treated as the registration number to
                    // compare against.
                    if (((ContextAnalyzer)list2.get(i)).GetContext().GetQName().GetLocalName().Equals("http://www.companieshouse.gov.uk/"))
                    {
                        string text = ((ContextAnalyzer)list2.get(i)).GetContext().GetQName().GetPrefix();
                        // A prefix containing a space is filed as 3316 with the prefix as detail.
                        // Processing continues, so the same context can also produce a second 3316
                        // from the comparison below.
                        if (text.Contains(" "))
                        {
                            ErrorModel.AddErrorCode("3316", treemap, text);
                        }
                        // If CheckIxbrlElement returns 1 for the registration-number element, only
                        // 3312 is filed and the text comparison is skipped. Any other result leads
                        // to the comparison loop.
                        if (this.CheckIxbrlElement("uk-bus:UKCompaniesHouseRegisteredNumber", list) == 1)
                        {
                            ErrorModel.AddErrorCode("3312", treemap, "uk-bus:UKCompaniesHouseRegisteredNumber");
                        }
                        else
                        {
                            for (int j = 0; j < list.size(); j++)
                            {
                                // Each registration-number fact whose text differs from the
                                // context prefix files its own 3316. For example, two such facts
                                // reading "123" against prefix "456" add two entries.
                                if (((Element)list.get(j)).GetName().Equals("uk-bus:UKCompaniesHouseRegisteredNumber") && !((Element)list.get(j)).GetText().Equals(text))
                                {
                                    ErrorModel.AddErrorCode("3316", treemap, text);
                                }
                            }
                        }
                    }
                }
                // These checks run once per call, whatever contexts or schemaRefs are present.
                // Each result of 1 files 3312 with the element name as detail.
                if (this.CheckIxbrlElement("uk-bus:EntityCurrentLegalOrRegisteredName", list) == 1)
                {
                    ErrorModel.AddErrorCode("3312", treemap, "uk-bus:EntityCurrentLegalOrRegisteredName");
                }
                if (this.CheckIxbrlElement("uk-bus:StartDateForPeriodCoveredByReport", list) == 1)
                {
                    ErrorModel.AddErrorCode("3312", treemap, "uk-bus:StartDateForPeriodCoveredByReport");
                }
                if (this.CheckIxbrlElement("uk-bus:EndDateForPeriodCoveredByReport", list) == 1)
                {
                    ErrorModel.AddErrorCode("3312", treemap, "uk-bus:EndDateForPeriodCoveredByReport");
                }
                // StartDateForPeriodCoveredByReport is tested here a second time, so a result of 1
                // reaches AddErrorCode twice with identical arguments.
                if (this.CheckIxbrlElement("uk-bus:StartDateForPeriodCoveredByReport", list) == 1)
                {
                    ErrorModel.AddErrorCode("3312", treemap, "uk-bus:StartDateForPeriodCoveredByReport");
                }
                if (this.CheckIxbrlElement("uk-bus:BalanceSheetDate", list) == 1)
                {
                    ErrorModel.AddErrorCode("3312", treemap, "uk-bus:BalanceSheetDate");
                }
                if (this.CheckIxbrlElement("uk-bus:EntityDormant", list) == 1)
                {
                    ErrorModel.AddErrorCode("3312", treemap, "uk-bus:EntityDormant");
                }
                if (this.CheckIxbrlElement("uk-bus:EntityTrading", list) == 1)
                {
                    ErrorModel.AddErrorCode("3312", treemap, "uk-bus:EntityTrading");
                }
                // The taxonomy checks run once per schemaRef. Two refs that both contain "uk-gaap"
                // repeat the same checks and can file the same codes twice.
                for (int j = 0; j < this.dataAccess.Context().SchemaRefs.size(); j++)
                {
                    // These are substring tests on the href. A single href containing "uk-gaap"
                    // satisfies both this block and the next one, so it is checked for director
                    // signing and for accounts approval.
                    if (((SchemaRef)this.dataAccess.Context().SchemaRefs.get(j)).Href().Contains("uk-gaap") || ((SchemaRef)this.dataAccess.Context().SchemaRefs.get(j)).Href().Contains("uk-ifrs") || ((SchemaRef)this.dataAccess.Context().SchemaRefs.get(j)).Href().Contains("uk-banking"))
                    {
                        if (this.CheckIxbrlElement("uk-direp:DateSigningDirectorsReport", list) == 1)
                        {
                            ErrorModel.AddErrorCode("3312", treemap, "uk-direp:DateSigningDirectorsReport");
                        }
                        if (this.CheckIxbrlElement("uk-direp:DirectorSigningReport", list) == 1)
                        {
                            ErrorModel.AddErrorCode("3312", treemap, "uk-direp:DirectorSigningReport");
                        }
                    }
                    if (((SchemaRef)this.dataAccess.Context().SchemaRefs.get(j)).Href().Contains("uk-gaap"))
                    {
                        if (this.CheckIxbrlElement("uk-gaap:DateApprovalAccounts", list) == 1)
                        {
                            ErrorModel.AddErrorCode("3312", treemap, "uk-gaap:DateApprovalAccounts");
                        }
                        if (this.CheckIxbrlElement("uk-gaap:NameDirectorSigningAccounts", list) == 1)
                        {
                            ErrorModel.AddErrorCode("3312", treemap, "uk-gaap:NameDirectorSigningAccounts");
                        }
                    }
                    // IFRS and banking taxonomies share one rule set. It includes an element under
                    // the "ifrs" prefix, not "uk-ifrs".
                    if (((SchemaRef)this.dataAccess.Context().SchemaRefs.get(j)).Href().Contains("uk-ifrs") || ((SchemaRef)this.dataAccess.Context().SchemaRefs.get(j)).Href().Contains("uk-banking"))
                    {
                        if (this.CheckIxbrlElement("uk-ifrs:DateAuthorisationFinancialStatementsForIssue", list) == 1)
                        {
                            ErrorModel.AddErrorCode("3312", treemap, "uk-ifrs:DateAuthorisationFinancialStatementsForIssue");
                        }
                        if (this.CheckIxbrlElement("ifrs:ExplanationOfBodyOfAuthorisation", list) == 1)
                        {
                            ErrorModel.AddErrorCode("3312", treemap, "ifrs:ExplanationOfBodyOfAuthorisation");
                        }
                    }
                    // Charity references get trustee signing checks. An href containing both
                    // "uk-gaap" and "uk-char" is checked by every matching block.
                    if (((SchemaRef)this.dataAccess.Context().SchemaRefs.get(j)).Href().Contains("uk-char"))
                    {
                        if (this.CheckIxbrlElement("uk-char:NameTrusteeSigningAccounts", list) == 1)
                        {
                            ErrorModel.AddErrorCode("3312", treemap, "uk-char:NameTrusteeSigningAccounts");
                        }
                        if (this.CheckIxbrlElement("uk-char:DateSigningTrusteesReport", list) == 1)
                        {
                            ErrorModel.AddErrorCode("3312", treemap, "uk-char:DateSigningTrusteesReport");
                        }
                        if (this.CheckIxbrlElement("uk-char:TrusteeSigningReport", list) == 1)
                        {
                            ErrorModel.AddErrorCode("3312", treemap, "uk-char:TrusteeSigningReport");
                        }
                    }
                }
                // Every start-date fact is passed to CheckElementDate. A result of 1 files 3313,
                // once per failing fact.
                for (int j = 0; j < list.size(); j++)
                {
                    if (((Element)list.get(j)).GetName().Equals("uk-bus:StartDateForPeriodCoveredByReport") && this.CheckElementDate(((Element)list.get(j)).GetText()) == 1)
                    {
                        ErrorModel.AddErrorCode("3313", treemap, "uk-bus:StartDateForPeriodCoveredByReport");
                    }
                }
                // Facts and contexts are fetched again from the context rather than reused from
                // the locals. The same error map is passed so dimension findings land under this
                // file.
                this.CheckGenericDimensionMember(this.dataAccess.Context().GetFacts(), this.dataAccess.Context().Contexts(), treemap);
            }
            catch (System.Exception ex)
            {
                // The exception is printed, not rethrown. Codes filed before the failure stay in
                // the map and the exit log still runs.
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            logger.log(Level.INFO, "Exiting validateInsElementForIXBRL of InsElementValidator");
        }

        /// <summary>
        /// Collects presentation-link members for unregistered concepts, or for all concepts when
        /// IsImport is set. It then checks the US-GAAP string-typed items in each candidate
        /// document and files errors per document.
        /// </summary>
        public virtual void ValidateXsdElementForUSGAAP(java.util.HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateXsdElementForUSGAAP method of InsElementValidator");
            Document document = new Document();
            document.Key("us-gaap-2009-01-31.xsd");
            java.util.ArrayList arrayList = new java.util.ArrayList();
            // This collection loop sits outside the try. An exception while reading linkbase
            // documents reaches the caller instead of being logged here.
            for (int i = 0; i < this.dataAccess.LinkbaseDocuments().size(); i++)
            {
                // Already-registered concepts are skipped unless IsImport is set, which forces
                // every concept to be processed.
                if (!((ConceptDefinition)this.dataAccess.LinkbaseDocuments().get(i)).IsRegistered() || this.dataAccess.IsImport())
                {
                    for (int j = 0; j < ((ConceptDefinition)this.dataAccess.LinkbaseDocuments().get(i)).GetParents().size(); j++)
                    {
                        // Only parents whose element name contains "presentationLink" contribute
                        // locator names. Calculation or definition links on the same concept are
                        // passed over.
                        if (((ExtendedLink)((ConceptDefinition)this.dataAccess.LinkbaseDocuments().get(i)).GetParents().get(j)).GetElementName().Contains("presentationLink"))
                        {
                            arrayList.addAll(((ExtendedLink)((ConceptDefinition)this.dataAccess.LinkbaseDocuments().get(i)).GetParents().get(j)).getLocNames());
                        }
                    }
                }
            }
            try
            {
                for (int i = 0; i < this.dataAccess.SchemaDocuments().size(); i++)
                {
                    // Documents already saved are skipped unless IsImport is set, mirroring the
                    // concept filter above.
                    if (!((Document)this.dataAccess.SchemaDocuments().get(i)).IsImported() || this.dataAccess.IsImport())
                    {
                        // The same escaped key is registered in both hm and elementMap. Codes in
                        // this method are filed only through the hm map returned here.
                        java.util.TreeMap treemap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)this.dataAccess.SchemaDocuments().get(i)).Key()), hm);
                        ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)this.dataAccess.SchemaDocuments().get(i)).Key()), this.elementMap);
                        java.util.List list = ((Document)this.dataAccess.SchemaDocuments().get(i)).Elements();
                        _ = ((Document)this.dataAccess.SchemaDocuments().get(i)).ComplexTypes;
                        ((Document)this.dataAccess.SchemaDocuments().get(i)).Refs();
                        for (int j = 0; j < list.size(); j++)
                        {
                            // With no instance context loaded, the null test short-circuits, so no
                            // element of any document is checked. The fact list is passed in on
                            // each call.
                            if (this.dataAccess.Context() != null && this.CheckUsgaapTypeDateString((ConceptItem)list.get(j), this.dataAccess.Context().GetFacts()) == 1)
                            {
                                // The three substitution groups are exclusive string matches, so
                                // at most one of these codes is filed per item. The detail is the
                                // item code, "!!" and its order; for example, code "Foo" with
                                // order 7 gives "Foo!!7".
                                if (((ConceptItem)list.get(j)).GetSubstitutionGroup().Equals("us-types:dateString"))
                                {
                                    ErrorModel.AddErrorCode("60636", treemap, new java.lang.StringBuilder().append(((ConceptItem)list.get(j)).GetCode()).append("!!").append(((ConceptItem)list.get(j)).GetOrder()).toString());
                                }
                                if (((ConceptItem)list.get(j)).GetSubstitutionGroup().Equals("us-types:durationString"))
                                {
                                    ErrorModel.AddErrorCode("60637", treemap, new java.lang.StringBuilder().append(((ConceptItem)list.get(j)).GetCode()).append("!!").append(((ConceptItem)list.get(j)).GetOrder()).toString());
                                }
                                if (((ConceptItem)list.get(j)).GetSubstitutionGroup().Equals("us-types:periodString"))
                                {
                                    ErrorModel.AddErrorCode("60638", treemap, new java.lang.StringBuilder().append(((ConceptItem)list.get(j)).GetCode()).append("!!").append(((ConceptItem)list.get(j)).GetOrder()).toString());
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception text is appended to the log line before the stack trace is
                // printed. Errors filed for earlier documents remain.
                logger.log(Level.ERROR, "Error in validateXsdElementForUSGAAP method of InsElementValidator..." + ex);
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            logger.log(Level.INFO, "Exiting validateXsdElementForUSGAAP method of InsElementValidator");
        }

        public virtual void ValidateContextForUSGAAP(java.util.HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateContextForUSGAAP method of InsElementValidator");
            try
            {
                // All context findings go into the map keyed by the instance file name, the same
                // key the iXBRL pass uses.
                java.util.TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.dataAccess.Context().GetFileName()), hm);
                java.util.HashSet hashSet = new java.util.HashSet();
                java.util.List list = this.dataAccess.Context().Contexts();
                for (int j = 0; j < this.dataAccess.Context().Contexts().size(); j++)
                {
                    // Every context adds its QName prefix to this set. The set's size is only
                    // examined after the loop.
                    hashSet.add(((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).GetContext().GetQName().GetPrefix());
                    var arrayList3 = new java.util.ArrayList();
                    var arrayList4 = new java.util.ArrayList();
                    var arrayList5 = new java.util.ArrayList();
                    ((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).BuildDimensions(((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).GetSegment(), ((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).GetContext(), arrayList3, arrayList4, arrayList5);
                    arrayList3.addAll(arrayList5);
                    java.util.List list2 = new java.util.ArrayList();
                    for (int k = 0; k < ((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).GetSegment().GetExplicitMembers().size(); k++)
                    {
                        list2.add(((DimensionKey)((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).GetSegment().GetExplicitMembers().get(k)).GetDimension());
                    }
                    java.util.List list3 = ((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).GetContext().GetAttributes().GetExplicitMembers();
                    // Each explicit member on the context attributes is checked several ways. A
                    // single bad entry can therefore file 61001, 61002 and 61203 together, plus
                    // whatever CheckFactEnglishLabel adds.
                    for (int k = 0; k < list3.size(); k++)
                    {
                        if (list3.get(k) != null)
                        {
                            list2.add(((DimensionKey)list3.get(k)).GetDimension());
                        }
                        string member = ((DimensionKey)list3.get(k)).GetMember();
                        // The member and the value are each passed to CheckExplicitMember with the
                        // flag false. Each result of 1 files 61001 with a bare "!!" suffix and no
                        // line.
                        if (this.CheckExplicitMember(member, false) == 1)
                        {
                            ErrorModel.AddErrorCode("61001", treeMap, member + "!!");
                        }
                        if (this.CheckExplicitMember(((DimensionKey)list3.get(k)).GetValue(), false) == 1)
                        {
                            ErrorModel.AddErrorCode("61001", treeMap, ((DimensionKey)list3.get(k)).GetValue() + "!!");
                        }
                        if (this.CheckUsGaapFactLabel(((DimensionKey)list3.get(k)).GetValue()) == 1)
                        {
                            ErrorModel.AddErrorCode("61002", treeMap, ((DimensionKey)list3.get(k)).GetValue() + "!!" + ((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).GetLine());
                        }
                        // This call receives the error map and the member's priority, and returns
                        // nothing. Any finding it makes is filed inside it.
                        this.CheckFactEnglishLabel(((DimensionKey)list3.get(k)).GetValue(), treeMap, ((DimensionKey)list3.get(k)).GetPriority());
                        // The presentation check is skipped for null or empty values. 61203 is
                        // filed when it returns 1, with the value, "!!" and the context line.
                        if (((DimensionKey)list3.get(k)).GetValue() != null && !((DimensionKey)list3.get(k)).GetValue().Equals("") && this.CheckUsGaapPresentation(((DimensionKey)list3.get(k)).GetValue(), (Element)null) == 1)
                        {
                            ErrorModel.AddErrorCode("61203", treeMap, ((DimensionKey)list3.get(k)).GetValue() + "!!" + ((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).GetLine());
                        }
                    }
                    // Here the context comes from the list fetched before the loop. It is the same
                    // sequence as Contexts(), indexed by the same j.
                    if (((ContextAnalyzer)list.get(j)).GetContext().GetAttributes().IsDirty())
                    {
                        ErrorModel.AddErrorCode("60505", treeMap, ((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).GetId() + "!!" + ((ContextAnalyzer)this.dataAccess.Context().Contexts().get(j)).GetContext().GetAttributes().GetLine());
                    }
                }
                // More than one distinct prefix files a single 60503 whose detail is the set's
                // text. For example, prefixes "a", "b", "a" give a two-element set and a detail
                // such as "[a, b]!!", with element order not fixed.
                if (hashSet.size() > 1)
                {
                    ErrorModel.AddErrorCode("60503", treeMap, hashSet + "!!");
                }
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, "Error in validateContextForUSGAAP method of InsElementValidator");
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            logger.log(Level.INFO, "Exiting validateContextForUSGAAP method of InsElementValidator");
        }

        public virtual void ValidateFootNoteForUSGAAP(java.util.HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateFootNoteForUSGAAP of InsElementValidator.");
            try
            {
                // Footnote findings are filed under the instance file name, alongside the other
                // instance passes.
                java.util.TreeMap treemap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.dataAccess.Context().GetFileName()), hm);
                this.dataAccess.Context().GetFacts();
                for (int i = 0; i < this.dataAccess.Context().FootnoteLinks().size(); i++)
                {
                    ((FootNoteLink)this.dataAccess.Context().FootnoteLinks().get(i)).GetArcEntries();
                    // Only the locator list of each footnote link is examined. Each entry is used
                    // as a FootNote carrying value, language and line.
                    java.util.ArrayList arrayList = ((FootNoteLink)this.dataAccess.Context().FootnoteLinks().get(i)).GetLocators();
                    for (int j = 0; j < arrayList.size(); j++)
                    {
                        // An empty string from CheckUsGaapFactTextBlock means nothing to report.
                        // Any other text is filed as 60534, prefixed by the footnote language and
                        // " - ".
                        string text = this.CheckUsGaapFactTextBlock(((FootNote)arrayList.get(j)).GetValue());
                        if (!text.Equals(""))
                        {
                            // Text that contains "/>" is filed as is. Otherwise every ">" is
                            // rewritten to "/>", so "<br>" becomes "<br/>", before the "!!" and
                            // line are appended.
                            if (text.Contains("/>"))
                            {
                                ErrorModel.AddErrorCode("60534", treemap, ((FootNote)arrayList.get(j)).GetLanguage() + " - " + text + "!!" + ((FootNote)arrayList.get(j)).GetLine());
                            }
                            else
                            {
                                ErrorModel.AddErrorCode("60534", treemap, ((FootNote)arrayList.get(j)).GetLanguage() + " - " + text.Replace(">", "/>") + "!!" + ((FootNote)arrayList.get(j)).GetLine());
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception text is logged and its stack trace printed. Footnotes already
                // filed remain in the map.
                logger.log(Level.ERROR, "Error in validateFootNoteForUSGAAP of InsElementValidator..." + ex);
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            logger.log(Level.INFO, "Exiting validateFootNoteForUSGAAP of InsElementValidator.");
        }
    }
}

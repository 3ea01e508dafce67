/*
 * Runs XHTML and inline XBRL validation passes over one file and holds the helpers they use.
 * ValidateXhtml and the two ValidateIxbrl variants fetch the XQuery connection, bind the parsed
 * file to the external variable $cdocs on the shared queryExpression field, and then call check
 * methods that add coded entries to the errors TreeMap. The binding must come before the checks,
 * because the queries in this file read the document through $cdocs. GetItemType finds an
 * element's substitution group in the loaded schema documents, and CheckFormatAttrForDateType uses
 * it to spot date facts. ValidateDatePattern tests whether a date string's day fits its month and
 * year.
 */
namespace synobex.xbrl.validator.ElementValidators {
    public partial class XhtmlValidator : java.lang.Object {
        /// <summary>
        /// Returns true when value fully matches pattern and its day is possible for its month. For
        /// February the year is also considered. The format decides which capture group holds the
        /// day, month and year, so the pattern must have at least as many groups as that format
        /// reads. A non-numeric year group makes parseInt throw NumberFormatException, and this
        /// method does not catch it.
        /// </summary>
        private static bool ValidateDatePattern(string value, string format, java.util.regex.Pattern pattern) {
            logger.log(org.apache.log4j.Level.INFO, "Entering validateDatePattern method of XHTMLValidator.");
            string day = null;
            string month = null;
            // -1 marks "no year in this format", and the February rules below test for it
            // explicitly.
            int year = -1;
            java.util.regex.Matcher matcher = pattern.matcher(java.lang.CharSequence.Cast(value));
            // matches() requires the whole string to fit the pattern, so partial matches are
            // rejected before any group is read.
            if (matcher.matches()) {
                // reset clears the state left by matches() so that find() scans again from the
                // start and fills the groups read below.
                matcher.reset();
                if (matcher.find()) {
                    // Day-month-year formats put the day in group 1, the month in group 2 and the
                    // year in group 3. For example, "31.12.2023" under ixt:datedoteu gives day
                    // "31", month "12" and year 2023.
                    if (java.lang.String.instancehelper_equals(format, "ixt:datedoteu") || java.lang.String.instancehelper_equals(format, "ixt:datelonguk") || java.lang.String.instancehelper_equals(format, "ixt:dateshortuk") || java.lang.String.instancehelper_equals(format, "ixt:dateslasheu")) {
                        day = matcher.group(1);
                        month = matcher.group(2);
                        year = java.lang.Integer.parseInt(matcher.group(3));
                    } else if (java.lang.String.instancehelper_equals(format, "ixt:datedotus") || java.lang.String.instancehelper_equals(format, "ixt:datelongus") || java.lang.String.instancehelper_equals(format, "ixt:dateshortus") || java.lang.String.instancehelper_equals(format, "ixt:dateslashus")) {
                        day = matcher.group(2);
                        month = matcher.group(1);
                        year = java.lang.Integer.parseInt(matcher.group(3));
                    } else if (java.lang.String.instancehelper_equals(format, "ixt:datelongdaymonthuk") || java.lang.String.instancehelper_equals(format, "ixt:dateshortdaymonthuk") || java.lang.String.instancehelper_equals(format, "ixt:dateslashdaymontheu")) {
                        day = matcher.group(1);
                        month = matcher.group(2);
                    } else if (java.lang.String.instancehelper_equals(format, "ixt:datelongmonthdayus") || java.lang.String.instancehelper_equals(format, "ixt:dateshortmonthdayus") || java.lang.String.instancehelper_equals(format, "ixt:dateslashmonthdayus")) {
                        month = matcher.group(1);
                        day = matcher.group(2);
                    } else if (java.lang.String.instancehelper_equals(format, "ixt:datelongyearmonth") || java.lang.String.instancehelper_equals(format, "ixt:dateshortyearmonth")) {
                        year = java.lang.Integer.parseInt(matcher.group(1));
                        month = matcher.group(3);
                    } else if (java.lang.String.instancehelper_equals(format, "ixt:datelongmonthyear") || java.lang.String.instancehelper_equals(format, "ixt:dateshortmonthyear")) {
                        month = matcher.group(1);
                        year = java.lang.Integer.parseInt(matcher.group(2));
                    }
                    // The day is compared as text, so only the exact string "31" triggers this
                    // check. It fails for the thirty-day months, whether written as numbers with
                    // or without a leading zero, as full names, or as three-letter abbreviations
                    // (names are matched in any case).
                    if (day != null && java.lang.String.instancehelper_equals(day, "31")) {
                        if (java.lang.String.instancehelper_equals(month, "4") || java.lang.String.instancehelper_equals(month, "6") || java.lang.String.instancehelper_equals(month, "9") || java.lang.String.instancehelper_equals(month, "11") || java.lang.String.instancehelper_equals(month, "04") || java.lang.String.instancehelper_equals(month, "06") || java.lang.String.instancehelper_equals(month, "09") || java.lang.String.instancehelper_equalsIgnoreCase(month, "April") || java.lang.String.instancehelper_equalsIgnoreCase(month, "June") || java.lang.String.instancehelper_equalsIgnoreCase(month, "September") || java.lang.String.instancehelper_equalsIgnoreCase(month, "November") || java.lang.String.instancehelper_equalsIgnoreCase(month, "Apr") || java.lang.String.instancehelper_equalsIgnoreCase(month, "Jun") || java.lang.String.instancehelper_equalsIgnoreCase(month, "Sep") || java.lang.String.instancehelper_equalsIgnoreCase(month, "Nov")) {
                            logger.log(org.apache.log4j.Level.INFO, "Exiting validateDatePattern method of XHTMLValidator.");
                            return false;
                        }
                    }
                    // February is recognised by number or by name, compared case-insensitively.
                    if (java.lang.String.instancehelper_equals(month, "2") || java.lang.String.instancehelper_equals(month, "02") || java.lang.String.instancehelper_equalsIgnoreCase(month, "February") || java.lang.String.instancehelper_equalsIgnoreCase(month, "Feb")) {
                        // The leap-year test is divisibility by 4 alone. For example, 2024 % 4 ==
                        // 0, so "29.02.2024" passes. When there is no year, -1 % 4 is -1 in C#, so
                        // a date without a year takes the non-leap path below.
                        int remainder = year % 4;
                        if (remainder == 0) {
                            // In a leap year, only days 30 and 31 are impossible.
                            if (java.lang.String.instancehelper_equals(day, "30") || java.lang.String.instancehelper_equals(day, "31")) {
                                logger.log(org.apache.log4j.Level.INFO, "Exiting validateDatePattern method of XHTMLValidator.");
                                return false;
                            }
                            logger.log(org.apache.log4j.Level.INFO, "Exiting validateDatePattern method of XHTMLValidator.");
                            return true;
                        }
                        // A known non-leap year rejects 29, 30 and 31. For example, "29.02.2023"
                        // gives 2023 % 4 == 3 and returns false.
                        if (java.lang.String.instancehelper_equals(day, "29") || java.lang.String.instancehelper_equals(day, "30") || java.lang.String.instancehelper_equals(day, "31")) {
                            if (year != -1) {
                                logger.log(org.apache.log4j.Level.INFO, "Exiting validateDatePattern method of XHTMLValidator.");
                                return false;
                            }
                        }
                        // With no year, day 29 is still accepted because the year could be a leap
                        // year, but 30 and 31 are rejected.
                        if (java.lang.String.instancehelper_equals(day, "30") || java.lang.String.instancehelper_equals(day, "31")) {
                            if (year == -1) {
                                logger.log(org.apache.log4j.Level.INFO, "Exiting validateDatePattern method of XHTMLValidator.");
                                return false;
                            }
                        }
                        logger.log(org.apache.log4j.Level.INFO, "Exiting validateDatePattern method of XHTMLValidator.");
                        return true;
                    }
                    logger.log(org.apache.log4j.Level.INFO, "Exiting validateDatePattern method of XHTMLValidator.");
                    return true;
                }
                // Only reached if find() locates nothing after a successful full match.
                logger.log(org.apache.log4j.Level.INFO, "Exiting validateDatePattern method of XHTMLValidator.");
                return false;
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting validateDatePattern method of XHTMLValidator.");
            return false;
        }

        /// <summary>
        /// Looks up an element name in each schema document's concepts and returns the substitution
        /// group of the first match. It returns null when no document holds the name, and also when
        /// documents is empty.
        /// </summary>
        private string GetItemType(string itemName, java.util.List documents) {
            logger.log(org.apache.log4j.Level.INFO, "Entering getItemType method of XHTMLValidator.");
            for (int i = 0; i < documents.size(); i++) {
                java.util.List concepts = ((synobex.xbrl.validator.dao.Document)documents.get(i)).Elements();
                synobex.xbrl.validator.dao.ConceptItem probe = new synobex.xbrl.validator.dao.ConceptItem();
                // Drops the namespace prefix, so "pfx:DateOfReport" becomes "DateOfReport". With
                // no colon, indexOf returns -1, the start index becomes 0, and the whole name is
                // kept. The probe carries only a name, so contains and indexOf depend on
                // ConceptItem's equality matching on that name.
                probe.SetName(java.lang.String.instancehelper_substring(itemName, java.lang.String.instancehelper_indexOf(itemName, ':') + 1));
                if (concepts.contains(probe)) {
                    int index = concepts.indexOf(probe);
                    logger.log(org.apache.log4j.Level.INFO, "Exiting getItemType method of XHTMLValidator.");
                    return ((synobex.xbrl.validator.dao.ConceptItem)concepts.get(index)).GetSubstitutionGroup();
                }
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting getItemType method of XHTMLValidator.");
            return null;
        }

        /// <summary>
        /// Runs the XHTML-level checks for filePath. Any Java exception raised while connecting,
        /// binding or checking is logged and swallowed, so checks after the failing one are skipped
        /// and the caller is not told. Non-Java exceptions are rethrown.
        /// </summary>
        private void ValidateXhtml(string filePath, java.util.TreeMap errors) {
            logger.log(org.apache.log4j.Level.INFO, "Entering validateXHTML,  of XHTMLValidator.");
            java.lang.System.@out.println(new java.lang.StringBuilder("From xhtml method : ").append(filePath).toString());
            try {
                Connection = (net.sf.saxon.xqj.SaxonXQConnection)synobex.xbrl.validator.connection.XQueryConnection.getConnection();
                javax.xml.xquery.XQItem document = GetQueryItem(filePath);
                queryExpression = (net.sf.saxon.xqj.SaxonXQExpression)Connection.createExpression();
                // Binds the parsed file to $cdocs on the shared expression. The checks below run
                // their queries on this same expression, so they must follow this call.
                queryExpression.bindItem(new javax.xml.@namespace.QName("cdocs"), document);
                this.CheckAlignAttributes(errors);
                this.ConditionInlineTags(errors);
            } catch (System.Exception caught) {
                // IKVM maps the CLR exception back to its Java type. Only java.lang.Exception
                // subclasses are handled here; anything else, such as a java.lang.Error, is
                // rethrown.
                java.lang.Exception ex = ikvm.runtime.Util.mapException(caught) as java.lang.Exception;
                if (ex == null) {
                    throw;
                }
                logger.log(org.apache.log4j.Level.ERROR, "Error in validateXHTML method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting validateXHTML,  of XHTMLValidator.");
        }

        /// <summary>
        /// Runs the full inline XBRL rule set for filePath, passing null tuple errors to
        /// SetIxbrlFacts. Failures in getting the connection or the document item are outside the
        /// try block and propagate to the caller. An XQException from binding or fact setup is only
        /// printed, and the checks below still run on whatever expression queryExpression then
        /// holds.
        /// </summary>
        private void ValidateIxbrl(string filePath, java.util.TreeMap errors, java.util.List documents, synobex.xbrl.validator.dao.LocalDao localDao) {
            logger.log(org.apache.log4j.Level.INFO, "Entering validateIXBRL,  of XHTMLValidator.");
            Connection = (net.sf.saxon.xqj.SaxonXQConnection)synobex.xbrl.validator.connection.XQueryConnection.getConnection();
            javax.xml.xquery.XQItem document = GetQueryItem(filePath);
            try {
                queryExpression = (net.sf.saxon.xqj.SaxonXQExpression)Connection.createExpression();
                queryExpression.bindItem(new javax.xml.@namespace.QName("cdocs"), document);
                // Fact setup runs before the individual checks; tuple errors are not collected in
                // this variant.
                this.SetIxbrlFacts(errors, null, filePath);
            } catch (javax.xml.xquery.XQException ex) {
                ex.printStackTrace();
            }
            // Each check adds its findings to errors independently, and the same errors map
            // collects them all.
            this.CheckExcludedElements(errors);
            this.CheckFootnoteIdMissing(errors);
            this.CheckDuplicateFootnoteIds(errors);
            this.CheckDuplicateIds(errors);
            this.CheckFootnoteLang(errors);
            this.CheckFractionRequiredAttributes(errors);
            this.CheckFractionNumeratorDenominator(errors);
            this.CheckFractionChildNames(errors);
            this.CheckFractionContextPrefix(errors);
            this.CheckFractionSign(errors);
            this.CheckTupleRefMatch(errors);
            this.CheckContextRefMatch(errors);
            this.CheckUnitRefMatch(errors);
            this.CheckDenominatorFormat(errors);
            this.CheckDenominatorNegative(errors);
            this.CheckNumeratorFormat(errors);
            this.CheckNegativeNumeratorWithoutFormat(errors);
            this.CheckDuplicateFractionIds(errors);
            this.CheckOrphanFootnoteRefs(errors);
            this.CheckHeaderInHead(errors);
            this.CheckHeaderHasHidden(errors);
            this.CheckHeaderHasResources(errors);
            this.CheckHeaderContainer(errors);
            CheckHeaderPresent(errors);
            CheckHiddenFacts(errors);
            CheckNonFractionAttributes(errors);
            CheckNonFractionNilOrDecimals(errors);
            CheckXbrliAttributes(errors);
            CheckNonFractionSign(errors);
            CheckTupleRefs(errors);
            CheckContextRefs(errors);
            CheckUnitRefs(errors);
            CheckDateFormats(errors);
            CheckNegativeValuesWithoutFormat(errors);
            CheckNonFractionIdsUnique(errors);
            CheckFootnoteRefsLinked(errors);
            CheckNonNumericNameAndContextRef(errors);
            CheckNonNumericNoXbrliAttributes(errors);
            CheckTupleRefsResolved(errors);
            CheckContextRefsExist(errors);
            CheckNumericFormatTypes(errors);
            CheckNumericIdsUnique(errors);
            CheckFootnoteRefsNotOrphaned(errors);
            CheckReferencesOutsideHeader(errors);
            CheckReferencesNoXbrliAttributes(errors);
            CheckMultipleSchemaRefs(errors);
            CheckDuplicateIdOnReferences(errors);
            CheckMissingReferences(errors);
            CheckNonUniqueReferences(errors);
            CheckResourcesOutsideHeader(errors);
            CheckIxbrl12121(errors);
            CheckIxbrl12122(errors);
            CheckIxbrl12123(errors);
            CheckIxbrl13111(errors);
            CheckIxbrl13112(errors);
            CheckIxbrl13113(errors);
            CheckIxbrl13121(errors);
            CheckIxbrl13123(errors);
            CheckIxbrl13124(errors);
            CheckIxbrl13125(errors);
            CheckEmptyTuples(errors);
            CheckNilTuples(errors);
            CheckNestedTuples(errors);
            CheckTupleRefTargets(errors);
            CheckLowercaseMandate(errors);
            CheckDefaultNamespace(errors);
            CheckFormatAttributes(errors);
            CheckFactIds(errors);
            CheckXsiNilForDirectorElements(errors);
            // These two checks also take the schema documents so that they can resolve element
            // types.
            this.CheckFormatAttrForDateType(errors, documents);
            this.CheckTupleOrder(errors, documents);
            // This check receives localDao instead of the errors map, so it does not write into
            // errors from this call.
            this.CheckUndefinedPrefixes(localDao);
            logger.log(org.apache.log4j.Level.INFO, "Exiting validateIXBRL,  of XHTMLValidator.");
        }

        /// <summary>
        /// Does the same as ValidateIxbrl, but gives SetIxbrlFacts a separate tupleErrors map and
        /// logs an XQException at ERROR level rather than only printing it. Its entry and exit log
        /// lines match ValidateIxbrl's, so the log does not tell the two apart.
        /// </summary>
        private void ValidateIxbrlWithTuples(string filePath, java.util.TreeMap errors, java.util.TreeMap tupleErrors, java.util.List documents, synobex.xbrl.validator.dao.LocalDao localDao) {
            logger.log(org.apache.log4j.Level.INFO, "Entering validateIXBRL,  of XHTMLValidator.");
            Connection = (net.sf.saxon.xqj.SaxonXQConnection)synobex.xbrl.validator.connection.XQueryConnection.getConnection();
            javax.xml.xquery.XQItem document = GetQueryItem(filePath);
            try {
                queryExpression = (net.sf.saxon.xqj.SaxonXQExpression)Connection.createExpression();
                queryExpression.bindItem(new javax.xml.@namespace.QName("cdocs"), document);
                // Passing tupleErrors lets tuple findings from fact setup go to their own map
                // while the checks below still write into errors.
                this.SetIxbrlFacts(errors, tupleErrors, filePath);
            } catch (javax.xml.xquery.XQException ex) {
                logger.log(org.apache.log4j.Level.ERROR, "Error in validateIXBRL method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            // The check sequence after the try block repeats ValidateIxbrl's, so any change to one
            // list usually needs the same change in the other.
            this.CheckExcludedElements(errors);
            this.CheckFootnoteIdMissing(errors);
            this.CheckDuplicateFootnoteIds(errors);
            this.CheckDuplicateIds(errors);
            this.CheckFootnoteLang(errors);
            this.CheckFractionRequiredAttributes(errors);
            this.CheckFractionNumeratorDenominator(errors);
            this.CheckFractionChildNames(errors);
            this.CheckFractionContextPrefix(errors);
            this.CheckFractionSign(errors);
            this.CheckTupleRefMatch(errors);
            this.CheckContextRefMatch(errors);
            this.CheckUnitRefMatch(errors);
            this.CheckDenominatorFormat(errors);
            this.CheckDenominatorNegative(errors);
            this.CheckNumeratorFormat(errors);
            this.CheckNegativeNumeratorWithoutFormat(errors);
            this.CheckDuplicateFractionIds(errors);
            this.CheckOrphanFootnoteRefs(errors);
            this.CheckHeaderInHead(errors);
            this.CheckHeaderHasHidden(errors);
            this.CheckHeaderHasResources(errors);
            this.CheckHeaderContainer(errors);
            CheckHeaderPresent(errors);
            CheckHiddenFacts(errors);
            CheckNonFractionAttributes(errors);
            CheckNonFractionNilOrDecimals(errors);
            CheckXbrliAttributes(errors);
            CheckNonFractionSign(errors);
            CheckTupleRefs(errors);
            CheckContextRefs(errors);
            CheckUnitRefs(errors);
            CheckDateFormats(errors);
            CheckNegativeValuesWithoutFormat(errors);
            CheckNonFractionIdsUnique(errors);
            CheckFootnoteRefsLinked(errors);
            CheckNonNumericNameAndContextRef(errors);
            CheckNonNumericNoXbrliAttributes(errors);
            CheckTupleRefsResolved(errors);
            CheckContextRefsExist(errors);
            CheckNumericFormatTypes(errors);
            CheckNumericIdsUnique(errors);
            CheckFootnoteRefsNotOrphaned(errors);
            CheckReferencesOutsideHeader(errors);
            CheckReferencesNoXbrliAttributes(errors);
            CheckMultipleSchemaRefs(errors);
            CheckDuplicateIdOnReferences(errors);
            CheckMissingReferences(errors);
            CheckNonUniqueReferences(errors);
            CheckResourcesOutsideHeader(errors);
            CheckIxbrl12121(errors);
            CheckIxbrl12122(errors);
            CheckIxbrl12123(errors);
            CheckIxbrl13111(errors);
            CheckIxbrl13112(errors);
            CheckIxbrl13113(errors);
            CheckIxbrl13121(errors);
            CheckIxbrl13123(errors);
            CheckIxbrl13124(errors);
            CheckIxbrl13125(errors);
            CheckEmptyTuples(errors);
            CheckNilTuples(errors);
            CheckNestedTuples(errors);
            CheckTupleRefTargets(errors);
            CheckLowercaseMandate(errors);
            CheckDefaultNamespace(errors);
            CheckFormatAttributes(errors);
            CheckFactIds(errors);
            CheckXsiNilForDirectorElements(errors);
            this.CheckFormatAttrForDateType(errors, documents);
            this.CheckTupleOrder(errors, documents);
            this.CheckUndefinedPrefixes(localDao);
            logger.log(org.apache.log4j.Level.INFO, "Exiting validateIXBRL,  of XHTMLValidator.");
        }

        /// <summary>
        /// Reports every unit whose id matches no entry in usages. A unit is counted as used when
        /// any ReportInfo's GetCopyright value equals its id exactly.
        /// </summary>
        private void CheckUnusedUnits(java.util.ArrayList units, java.util.List usages, java.util.TreeMap errors) {
            logger.log(org.apache.log4j.Level.INFO, "Entering chk_UnUsedUnit method of XHTMLValidator.");
            for (int i = 0; i < units.size(); i++) {
                int used = 0;
                for (int j = 0; j < usages.size(); j++) {
                    // The first match is enough, so the inner loop breaks at once. With an empty
                    // usages list, every unit is reported.
                    if (java.lang.String.instancehelper_equals(((synobex.xbrl.validator.dao.Unit)units.get(i)).GetUnitId(), ((synobex.xbrl.validator.dao.ReportInfo)usages.get(j)).GetCopyright())) {
                        used = 1;
                        break;
                    }
                }
                if (used == 0) {
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("fris_2.7.2", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)((synobex.xbrl.validator.dao.Unit)units.get(i)).GetUnitId())).append("!!").append(((synobex.xbrl.validator.dao.Unit)units.get(i)).GetLine()).toString());
                }
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting chk_UnUsedUnit method of XHTMLValidator.");
        }

        /// <summary>
        /// Checks that each child of one tuple stands no earlier than the 1-based order declared
        /// for it in orders, which maps descriptions to order strings. Children are matched by
        /// GetDescription. Entries with a null order are skipped, and a non-numeric order makes
        /// parseInt throw.
        /// </summary>
        private void CheckTupleOrder(java.util.List tupleChildren, java.util.HashMap orders, java.util.TreeMap errors, string tupleRef) {
            logger.log(org.apache.log4j.Level.INFO, "Entering chkTupleOrder method of XHTMLValidator.");
            java.util.Set entries = orders.entrySet();
            java.util.Iterator iterator = entries.iterator();
            while (iterator.hasNext()) {
                java.util.Map.Entry entry = (java.util.Map.Entry)iterator.next();
                string name = (string)entry.getKey();
                string order = (string)entry.getValue();
                for (int position = 0; position < tupleChildren.size(); position++) {
                    if (java.lang.String.instancehelper_equals(((synobex.xbrl.validator.dao.ConceptItem)tupleChildren.get(position)).GetDescription(), name) && order != null) {
                        // A declared order larger than the child's 1-based position means the
                        // child appears too early. For example, with orders {B:"2"}, child B at
                        // position 0 has order 2 > 1 and is reported.
                        if (java.lang.Integer.parseInt(order) > position + 1) {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("Ixbrl_InvalidTupleOrder", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)name)).append(" tupleRef = ").append(tupleRef).append(" Order = ").append(order).toString());
                        } else if (java.lang.Integer.parseInt(order) < position + 1) {
                            // When the child appears later than its order, this counts the ordered
                            // children before it. Children that orders does not list are not
                            // counted, so unlisted elements in between do not cause an error.
                            int orderedBefore = 0;
                            for (int k = 0; k < position; k++) {
                                if (orders.containsKey(((synobex.xbrl.validator.dao.ConceptItem)tupleChildren.get(k)).GetDescription())) {
                                    orderedBefore++;
                                }
                                // This test runs inside the counting loop, so an error can be
                                // added at more than one k. Example with orders {A:"1", B:"2"} and
                                // children [B, A]: A sits at position 1 with order 1 < 2; at k=0,
                                // B is in orders, so orderedBefore becomes 1, and 1 <= 1 adds the
                                // error.
                                if (java.lang.Integer.parseInt(order) <= orderedBefore) {
                                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("Ixbrl_InvalidTupleOrder", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)name)).append(" tupleRef = ").append(tupleRef).append(" Order = ").append(order).toString());
                                }
                            }
                        }
                    }
                }
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting chkTupleOrder method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports headings (h1 to h6), hr and p elements whose direct parent is one of the listed
        /// inline elements. An XQException is logged and otherwise ignored.
        /// </summary>
        private void ConditionInlineTags(java.util.TreeMap errors) {
            logger.log(org.apache.log4j.Level.INFO, "Entering condition_inline_tags method of XHTMLValidator.");
            // The module is loaded from the class path next to QueryResourceLoader, and its URL
            // string becomes the import location in the query.
            java.lang.ClassLoader loader = ikvm.@internal.ClassLiteral<synobex.xbrl.validator.connection.QueryResourceLoader>.Value.getClassLoader(GetCallerId());
            string libraryPath = loader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
            try {
                // The query pairs every tag with every inline name and returns a tag whose parent
                // has that name. A parent has one name, so each offending element is returned
                // once.
                javax.xml.xquery.XQResultSequence result = queryExpression.executeQuery(new java.lang.StringBuilder("import module namespace validator = \"MyXQueryLib\" at \"").append(libraryPath).append("\"; \n").append("declare variable $cdocs external; \n ").append("let $inline :=('a','abbr','acronym','b','basefont','bdo','big','br','cite','code','dfn','em','font','i','img','input','kbd','label','q','s','samp','select','small','span','strike','strong','sub','sup','textarea','tt','u','var') \n").append("let $tag := $cdocs//*[name()='h1' or name()='h2' or name()='h3' or name()='h4' or name()='h5' or name()='h6' or name()='hr' or name()='p']  \n").append("for $i in 1 to count($tag),$j in 1 to count($inline) \n").append("let $temp := $tag[$i][parent::*[name()=$inline[$j]]] \n").append("return $temp").toString());
                while (result.next()) {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    net.sf.saxon.om.NodeInfo node = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
                    // The payload is the element name and its line number joined by "!!", for
                    // example "p!!57".
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xhtml_inline_tags", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)node.getDisplayName())).append("!!").append(node.getLineNumber()).toString());
                }
                result.close();
            } catch (javax.xml.xquery.XQException ex) {
                logger.log(org.apache.log4j.Level.ERROR, "Error in condition_inline_tags method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting condition_inline_tags method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports every direct child of a span whose schema type is a date item but which has no
        /// format attribute or has a format outside the eight accepted date formats. The entry is
        /// tagged IXBRL_FormatMissing and points at the enclosing span's name and line.
        /// </summary>
        private void CheckFormatAttrForDateType(java.util.TreeMap errors, java.util.List documents) {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkFormatAttrForDateType,  of XHTMLValidator.");
            try {
                // Runs on the $cdocs binding made earlier, so one of the validate methods must
                // have bound the document first.
                javax.xml.xquery.XQResultSequence result = queryExpression.executeQuery("declare variable $cdocs external; \nlet $span :=  $cdocs//*[name()='span'] \nreturn $span");
                while (result.next()) {
                    net.sf.saxon.xqj.SaxonXQItem item = (net.sf.saxon.xqj.SaxonXQItem)result.getItem();
                    net.sf.saxon.om.NodeInfo span = (net.sf.saxon.om.NodeInfo)item.getSaxonItem();
                    // format and itemName are reset for each child, so one child's values do not
                    // carry over to the next.
                    string format = null;
                    // A child without a name attribute is skipped, since the type lookup needs the
                    // name.
                    string itemName = null;
                    net.sf.saxon.om.AxisIterator children = span.iterateAxis(net.sf.saxon.om.Axis.CHILD);
                    while (children.moveNext()) {
                        net.sf.saxon.om.NodeInfo child = (net.sf.saxon.om.NodeInfo)children.current();
                        format = null;
                        itemName = null;
                        net.sf.saxon.om.AxisIterator attributes = child.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
                        while (attributes.moveNext()) {
                            net.sf.saxon.om.NodeInfo attribute = (net.sf.saxon.om.NodeInfo)attributes.current();
                            // Attributes are matched by substring of their display name, so
                            // prefixed names count too. If several attributes match, the last one
                            // read wins.
                            if (attribute.getDisplayName().Contains("name")) {
                                itemName = attribute.getStringValue();
                            }
                            if (attribute.getDisplayName().Contains("format")) {
                                format = attribute.getStringValue();
                            }
                        }
                        if (itemName != null) {
                            // A null itemType means the name is missing from every schema
                            // document, and no error is raised for it.
                            string itemType = this.GetItemType(itemName, documents);
                            if (itemType != null) {
                                // A date item is recognised by "dateItemType" appearing anywhere
                                // in the substitution group string.
                                if (itemType.Contains("dateItemType")) {
                                    if (format == null) {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_FormatMissing", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)span.getDisplayName())).append("  Item Name : ").append(itemName).append("  Type : ").append(itemType).append("  Format : ").append(format).append("!!").append(span.getLineNumber()).toString());
                                    } else if (!java.lang.String.instancehelper_equalsIgnoreCase(format, "ixt:datedoteu") && !java.lang.String.instancehelper_equalsIgnoreCase(format, "ixt:datedotus") && !java.lang.String.instancehelper_equalsIgnoreCase(format, "ixt:datelonguk") && !java.lang.String.instancehelper_equalsIgnoreCase(format, "ixt:datelongus") && !java.lang.String.instancehelper_equalsIgnoreCase(format, "ixt:dateshortuk") && !java.lang.String.instancehelper_equalsIgnoreCase(format, "ixt:dateshortus") && !java.lang.String.instancehelper_equalsIgnoreCase(format, "ixt:dateslasheu") && !java.lang.String.instancehelper_equalsIgnoreCase(format, "ixt:dateslashus")) {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_FormatMissing", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)span.getDisplayName())).append("  Item Name : ").append(itemName).append("  Type : ").append(itemType).append("  Format : ").append(format).append("!!").append(span.getLineNumber()).toString());
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (javax.xml.xquery.XQException ex) {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkFormatAttrForDateType method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkFormatAttrForDateType,  of XHTMLValidator.");
        }
    }
}

/*
 * Collects validation findings in a nested map and renders them as an XML error report, either as
 * a returned string or as an Error.xml file on disk. The map is a Hashtable from category name to
 * a HashMap from file name to a TreeMap from message code to a HashSet of per-line detail strings.
 * AddErrorType, AddFile and AddErrorCode each fetch or create one level, and RemoveEmptyKeys
 * prunes levels that ended up empty. The report writers walk the structure, look up each code's
 * text and severity in the "error" resource bundle, and add to the error and warning tallies on
 * the LocalDao while writing. ReadErrorFile flushes the instance's writer and reads a written
 * report back as one string.
 */
namespace synobex.xbrl.validator.datamodel
{
    using System;
    using System.Runtime.CompilerServices;
    using synobex.xbrl.validator.dao;

    /// <summary>
    /// Has no instance state of its own; every member is static and works on the logger, the
    /// bundle, or the maps and LocalDao passed in.
    /// </summary>
    public class ErrorModel : java.lang.Object
    {
        /// <summary>
        /// Receives entry and exit traces at INFO level and caught exceptions at ERROR level from
        /// every method that logs.
        /// </summary>
        private static org.apache.log4j.Logger s_logger;
        /// <summary>
        /// Maps a message code to its report text. A value is read as an optional display code
        /// ending in "~$%", then the message, then a '#' and a severity word that the writers
        /// compare with "error" and "warning".
        /// </summary>
        private static java.util.ResourceBundle s_bundle;

        /// <summary>
        /// Runs once before the first use of the class. If no "error" bundle can be found,
        /// getBundle throws and the type cannot be initialised, so every later call fails.
        /// </summary>
        static ErrorModel()
        {
            s_logger = org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<ErrorModel>.Value);
            // Loads the bundle with base name "error" for the default locale, so locale-specific
            // variants of the same base name take precedence when present.
            s_bundle = java.util.ResourceBundle.getBundle("error");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrorModel()
        {
        }

        /// <summary>
        /// Records that detail string line occurred under message code within one file's TreeMap.
        /// Because the method is a synchronized static, it locks on the type, so it never runs at
        /// the same time as AddFile or AddErrorType. A repeated line for the same code collapses
        /// into one set entry. For example, adding ("c1", map, "x!!5") twice leaves map = {c1:
        /// {"x!!5"}}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public static void AddErrorCode(string code, java.util.TreeMap line_errorCodeMap, string line)
        {
            s_logger.log(org.apache.log4j.Level.INFO, "Entering addErrorCode method, of ErrorModel");
            // The code already has a set, so the line is added to it; the set keeps a single copy
            // of equal strings.
            if (line_errorCodeMap.containsKey(code))
            {
                ((java.util.HashSet)line_errorCodeMap.get(code)).add(line);
            }
            else
            {
                // First line for this code: create its set and store it. The TreeMap keeps codes
                // in sorted key order, and that is the order in which the writers list them.
                java.util.HashSet result = new java.util.HashSet();
                result.add(line);
                line_errorCodeMap.put(code, result);
            }
            s_logger.log(org.apache.log4j.Level.INFO, "Exiting addErrorCode method, of ErrorModel");
        }

        /// <summary>
        /// Returns the per-file TreeMap for filename inside one category's map, creating and
        /// storing an empty one first if the file is new. The returned object is the stored one, so
        /// AddErrorCode calls made on it change the model directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public static java.util.TreeMap AddFile(string filename, java.util.HashMap fileMap)
        {
            s_logger.log(org.apache.log4j.Level.INFO, "Entering addFile method, of ErrorModel");
            // Known file: hand back its existing TreeMap untouched.
            if (fileMap.containsKey(filename))
            {
                s_logger.log(org.apache.log4j.Level.INFO, "Exiting addFile method, of ErrorModel");
                return (java.util.TreeMap)fileMap.get(filename);
            }
            else
            {
                // New file: store an empty TreeMap and then read it back, so the caller receives
                // the instance that is now in the map.
                fileMap.put(filename, new java.util.TreeMap());
                s_logger.log(org.apache.log4j.Level.INFO, "Exiting addFile method, of ErrorModel");
                return (java.util.TreeMap)fileMap.get(filename);
            }
        }

        /// <summary>
        /// Returns the category's HashMap of files, creating and storing an empty one when the
        /// category is new. Callers chain it with AddFile and AddErrorCode, as the FRIS step in the
        /// writers does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public static java.util.HashMap AddErrorType(string type, java.util.Hashtable errorModel)
        {
            s_logger.log(org.apache.log4j.Level.INFO, "Entering addErrorType method, of ErrorModel");
            // Existing category: return its map as is.
            if (errorModel.containsKey(type))
            {
                s_logger.log(org.apache.log4j.Level.INFO, "Exiting addErrorType method, of ErrorModel");
                return (java.util.HashMap)errorModel.get(type);
            }
            else
            {
                // New category: store an empty map, then return that stored map.
                errorModel.put(type, new java.util.HashMap());
                s_logger.log(org.apache.log4j.Level.INFO, "Exiting addErrorType method, of ErrorModel");
                return (java.util.HashMap)errorModel.get(type);
            }
        }

        /// <summary>
        /// Prunes the model bottom-up. A file whose code map is empty is removed, and a category
        /// with no files left is removed. Only these two levels are checked; empty line sets inside
        /// a file's TreeMap stay.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveEmptyKeys(java.util.Hashtable errorModel)
        {
            s_logger.log(org.apache.log4j.Level.INFO, "Entering removeEmptykeys method, of ErrorModel");
            // Takes a snapshot of the keys first, so removing entries during the loop does not
            // disturb the iteration.
            object[] keyArray = errorModel.keySet().toArray();
            for (int i = 0; i < keyArray.Length; i++)
            {
                // A category that was already empty is dropped at once, without looking inside.
                if (((java.util.HashMap)errorModel.get(keyArray[i].ToString())).size() == 0)
                {
                    errorModel.remove(keyArray[i].ToString());
                }
                else
                {
                    // Otherwise check each file in the category, again through a snapshot of its
                    // keys.
                    java.util.HashMap smallmap = (java.util.HashMap)errorModel.get(keyArray[i].ToString());
                    object[] keyArray1 = smallmap.keySet().toArray();
                    for (int j = 0; j < keyArray1.Length; j++)
                    {
                        // Drops a file whose TreeMap holds no codes.
                        if (((java.util.TreeMap)smallmap.get(keyArray1[j].ToString())).size() == 0)
                        {
                            smallmap.remove(keyArray1[j].ToString());
                        }
                    }
                    // Re-checks the category after pruning its files. If all of them were empty,
                    // the category itself goes too.
                    if (((java.util.HashMap)errorModel.get(keyArray[i].ToString())).size() == 0)
                    {
                        errorModel.remove(keyArray[i].ToString());
                    }
                }
            }
            s_logger.log(org.apache.log4j.Level.INFO, "Exiting removeEmptykeys method, of ErrorModel");
        }

        /// <summary>
        /// Builds the whole report in memory and returns it. First it may add a FRIS entry when
        /// FRTA findings exist. It then writes one element per non-empty category, a filename
        /// element per non-empty file, and an Error element per code. Error and warning counts are
        /// added to instance.Depth and instance.Level() and written at the end. Severity comes from
        /// the bundle text after its last '#'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetErrorXml(LocalDao instance)
        {
            s_logger.log(org.apache.log4j.Level.INFO, "Entering getErrorXml method, of ErrorModel");
            java.lang.StringBuilder errorXML = null;
            try
            {
                // The builder is created inside the try, so a failure before anything is appended
                // still leaves a non-null builder to return.
                errorXML = new java.lang.StringBuilder();
                errorXML.append("<?xml version='1.0' encoding='utf-8'?><ErrorDetail>");
                java.util.Hashtable file_line_error = instance.Errors();
                java.util.Iterator keyIterator = file_line_error.keySet().iterator();
                // Acts as a flag, set to 1 once a FRTA category with at least one file is found,
                // and 0 otherwise.
                int FRTAerrorCount = 0;
                while (keyIterator.hasNext())
                {
                    string outerKey = (string)keyIterator.next();
                    // The category name is compared without regard to case, so "frta" or "Frta"
                    // also count.
                    if (outerKey.Equals("FRTA", StringComparison.OrdinalIgnoreCase))
                    {
                        java.util.HashMap fileLevelMap = (java.util.HashMap)file_line_error.get(outerKey);
                        if (fileLevelMap.size() > 0)
                        {
                            FRTAerrorCount = 1;
                            // One non-empty FRTA category is enough, so the scan stops here.
                            break;
                        }
                    }
                }
                // This step has its own try, so a failure while adding the FRIS entry is logged
                // and the report is still written without it.
                try
                {
                    // The FRIS entry is added only when three things hold together: the instance
                    // has a context, FRTA findings exist, and the instance reports IsFris as true.
                    if (instance.Context() != null && FRTAerrorCount != 0 && instance.IsFris() == true)
                    {
                        // Get-or-create chain: FRIS category, then the current file keyed by its
                        // HTML-escaped name, then code fris_2.1.2 with an empty detail line. That
                        // line is later written as an ElementName with an empty line number.
                        java.util.HashMap errorType = AddErrorType("FRIS", instance.Errors());
                        java.util.TreeMap writeTreeMap = AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(instance.Context().GetFileName()), errorType);
                        AddErrorCode("fris_2.1.2", writeTreeMap, "");
                        // Depth2 is a separate counter from Depth; the Depth count for this entry
                        // happens later, when its bundle severity is read.
                        instance.Depth2++;
                    }
                }
                catch (Exception ex)
                {
                    s_logger.log(org.apache.log4j.Level.ERROR, "Error in getErrorXml method of ErrorModel:", ex);
                }

                // Fetches the map again and starts a new iterator. The first iterator was
                // abandoned mid-walk, and the map may have just gained a FRIS key.
                file_line_error = instance.Errors();
                keyIterator = file_line_error.keySet().iterator();
                while (keyIterator.hasNext())
                {
                    string outerKey = (string)keyIterator.next();
                    java.util.HashMap fileLevelMap = (java.util.HashMap)file_line_error.get(outerKey);
                    // A category with no files produces no element at all.
                    if (fileLevelMap.size() > 0)
                    {
                        // The category key becomes the element name directly, so a key must be a
                        // valid XML name.
                        errorXML.append("<" + outerKey + ">");
                        java.util.Iterator innerKeyIterator = fileLevelMap.keySet().iterator();
                        while (innerKeyIterator.hasNext())
                        {
                            string outerKey1 = (string)innerKeyIterator.next();
                            java.util.TreeMap linelevelmap = (java.util.TreeMap)fileLevelMap.get(outerKey1);
                            if (linelevelmap.size() > 0)
                            {
                                // File names are stored HTML-escaped, as the FRIS step shows. They
                                // are unescaped and then XML-escaped so the quoted attribute value
                                // is well formed.
                                errorXML.append("<filename name = '" + org.apache.commons.lang.StringEscapeUtils.escapeXml(org.apache.commons.lang.StringEscapeUtils.unescapeHtml(outerKey1)) + "'>");
                                // The TreeMap hands back codes in sorted order, so each file's
                                // Error elements appear sorted by code key.
                                java.util.Iterator innerKeyIterator2 = linelevelmap.keySet().iterator();
                                while (innerKeyIterator2.hasNext())
                                {
                                    // The full key is kept in lineKey because the set must be
                                    // fetched with it even after outerKey2 is shortened.
                                    string lineKey = (string)innerKeyIterator2.next();
                                    string outerKey2 = lineKey;

                                    string splitLine = null;
                                    // A key of the form "code#suffix" splits into a bundle key and
                                    // an extra suffix. For example, "c12#: row 3" gives bundle key
                                    // "c12" and suffix ": row 3". Only the text between the first
                                    // and second '#' is kept.
                                    if (outerKey2.Contains("#"))
                                    {
                                        string[] splitArr = outerKey2.Split('#');
                                        outerKey2 = splitArr[0];
                                        splitLine = splitArr[1];
                                    }

                                    // Fetches the detail set with the unsplit key, the same key
                                    // that AddErrorCode stored.
                                    java.util.HashSet allMessageCodeHash = (java.util.HashSet)linelevelmap.get(lineKey);
                                    if (allMessageCodeHash.size() > 0)
                                    {
                                        // getString throws for a code missing from the bundle.
                                        // That is caught by the outer handler, which ends the
                                        // report early.
                                        string messageTypeArr = s_bundle.getString(outerKey2);
                                        // A "~$%" marker lets the bundle replace the code shown in
                                        // the report. For example, "D9~$%Bad total#error" gives
                                        // shown code "D9" and remaining text "Bad total#error".
                                        // The +3 skips the three marker characters.
                                        if (messageTypeArr.Contains("~$%"))
                                        {
                                            outerKey2 = messageTypeArr.Substring(0, messageTypeArr.LastIndexOf("~$%", StringComparison.Ordinal));
                                            messageTypeArr = messageTypeArr.Substring(messageTypeArr.LastIndexOf("~$%", StringComparison.Ordinal) + 3);
                                        }
                                        // Severity is the trimmed text after the last '#'. "Bad
                                        // total#error" gives "error". With no '#', LastIndexOf
                                        // gives -1, the start becomes 0, and the whole text is
                                        // taken as the severity.
                                        string messageType = messageTypeArr.Substring(messageTypeArr.LastIndexOf('#') + 1).Trim();
                                        // Counts are per code entry, not per detail line, so a
                                        // code with five lines adds one to Depth. Any other
                                        // severity word is written out but counted nowhere.
                                        if (messageType.Equals("error", StringComparison.OrdinalIgnoreCase))
                                        {
                                            instance.Depth = instance.Depth + 1;
                                        }
                                        else if (messageType.Equals("warning", StringComparison.OrdinalIgnoreCase))
                                        {
                                            instance.Level(instance.Level() + 1);
                                        }
                                        java.util.Iterator allMessageCodeIterator = allMessageCodeHash.iterator();
                                        if (allMessageCodeHash.size() > 0)
                                        {
                                            // Collapses related codes into one family name for the
                                            // report. The checks run in this order and the first
                                            // substring match wins, so a code containing both
                                            // "mcaSpecific" and "mcaFiling" becomes "mcaSpecific".
                                            if (outerKey2.Contains("mcaProductCalculation"))
                                            {
                                                outerKey2 = "mcaProductCalculation";
                                            }
                                            else if (outerKey2.Contains("mcaSpecific"))
                                            {
                                                outerKey2 = "mcaSpecific";
                                            }
                                            else if (outerKey2.Contains("mcaDataType"))
                                            {
                                                outerKey2 = "mcaDataType";
                                            }
                                            else if (outerKey2.Contains("mcaFiling"))
                                            {
                                                outerKey2 = "mcaFiling";
                                            }
                                            // Written with the shown code and the severity word,
                                            // both taken as they are.
                                            errorXML.append("<Error code = '" + outerKey2 + "' Type = '" + messageType + "'>");
                                            string message;
                                            // Description is the bundle text before its last '#';
                                            // with no '#', the whole text serves as both message
                                            // and severity.
                                            if (messageTypeArr.LastIndexOf('#') == -1)
                                            {
                                                message = messageTypeArr;
                                            }
                                            else
                                            {
                                                message = messageTypeArr.Substring(0, messageTypeArr.LastIndexOf('#'));
                                                // The suffix split off the key is added only when
                                                // the bundle text contained a '#'. With "Bad
                                                // total#error" and suffix ": row 3", the description
                                                // becomes "Bad total: row 3".
                                                if (splitLine != null)
                                                {
                                                    message = message + splitLine;
                                                }
                                            }
                                            // The description opens here and stays open until
                                            // every detail line of this code has been written.
                                            errorXML.append("<ErrorDescription><Description>" + message + "</Description>");

                                            // Each detail string becomes one ElementName. The set
                                            // is a HashSet, so the order of these elements is not
                                            // fixed.
                                            while (allMessageCodeIterator.hasNext())
                                            {
                                                string lineError = (string)allMessageCodeIterator.next();
                                                // Null entries in the set are skipped and produce no
                                                // element.
                                                if (lineError != null)
                                                {
                                                    // Element-id form. Tracing "element id = e1 element
                                                    // name Foo extendedLink = L1 actual value 5!!42":
                                                    // linenumber is "42" and elementId is "e1" (after
                                                    // the first "= "). extendedLink is "L1" (15
                                                    // characters past the word, up to " actual value ").
                                                    // The text is "element name Foo extendedLink = L1
                                                    // actual value 5".
                                                    if (lineError.Contains("!!") && lineError.StartsWith("element id = ", StringComparison.Ordinal))
                                                    {
                                                        errorXML.append("<ElementName linenumber = '" + lineError.Substring(lineError.LastIndexOf("!!", StringComparison.Ordinal) + 2) + "' elementId = '" + Slice(lineError, lineError.IndexOf("= ", StringComparison.Ordinal) + 2, lineError.IndexOf(" element name ", StringComparison.Ordinal)) + "' extendedLink = '" + Slice(lineError, lineError.IndexOf("extendedLink", StringComparison.Ordinal) + 15, lineError.IndexOf(" actual value ", StringComparison.Ordinal)) + "'>" + Slice(lineError, lineError.IndexOf("element name", StringComparison.Ordinal), lineError.LastIndexOf("!!", StringComparison.Ordinal)) + "</ElementName>");
                                                    }
                                                    else if (lineError.Contains("!!"))
                                                    {
                                                        // Plain "text!!line" form. "Missing tag!!17" gives
                                                        // linenumber "17" and text "Missing tag".
                                                        // LastIndexOf splits at the final marker, so earlier
                                                        // "!!" sequences stay in the text.
                                                        errorXML.append("<ElementName linenumber = '" + lineError.Substring(lineError.LastIndexOf("!!", StringComparison.Ordinal) + 2) + "'>" + lineError.Substring(0, lineError.LastIndexOf("!!", StringComparison.Ordinal)) + "</ElementName>");
                                                    }
                                                    else
                                                    {
                                                        // Without a "!!" marker there is no line number, so
                                                        // the attribute is written empty and the whole
                                                        // string becomes the content.
                                                        errorXML.append("<ElementName linenumber = ''>" + lineError + "</ElementName>");
                                                    }
                                                }
                                            }
                                            errorXML.append("</ErrorDescription>");
                                            errorXML.append("</Error>");
                                        }
                                    }
                                }
                                errorXML.append("</filename>");
                            }
                        }
                        errorXML.append("</" + outerKey + ">");
                    }
                }
                // The totals are the values on instance, which this method adds to but does not
                // reset. Earlier tallies on the same instance are therefore included.
                errorXML.append("<ErrorCount>" + instance.Depth + "</ErrorCount>");
                errorXML.append("<WarningCount>" + instance.Level() + "</WarningCount>");
                errorXML.append("</ErrorDetail>");
            }
            catch (Exception ex)
            {
                // On failure the exception is logged and printed, and the method falls through to
                // return whatever had been appended, which lacks the closing tags.
                s_logger.log(org.apache.log4j.Level.ERROR, "Error in getErrorXml method of ErrorModel:", ex);
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            s_logger.log(org.apache.log4j.Level.INFO, "Exiting getErrorXml method, of ErrorModel");
            return errorXML.toString();
        }

        /// <summary>
        /// Writes a simpler form of the report to a file named after the attachment. It does no
        /// FRIS step and no "~$%" handling, renames no codes, and knows only the "!!" and plain
        /// detail forms. The key suffix after '#' is dropped rather than appended. Counts are added
        /// to instance as in the other writers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateNamedErrorFile(LocalDao instance, string csv_output, string attachmentDocumentfilename)
        {
            s_logger.log(org.apache.log4j.Level.INFO, "Entering createErrorFile method, of ErrorModel");
            try
            {
                java.io.File newErrorFile;

                // An empty attachment name falls back to the fixed name Error.xml in the output
                // directory.
                if (attachmentDocumentfilename.Equals(""))
                {
                    newErrorFile = new java.io.File(csv_output + java.io.File.separator + "Error.xml");
                }
                else
                {
                    // The base name runs up to the first '.', so "report.v2.pdf" becomes
                    // "report-Error.xml". A name with no '.' makes Substring throw, the catch logs
                    // it, and no file is written.
                    newErrorFile = new java.io.File(csv_output + java.io.File.separator + attachmentDocumentfilename.Substring(0, attachmentDocumentfilename.IndexOf('.')) + "-Error.xml");
                }
                // FileOutputStream creates the file or truncates an existing one before writing.
                java.io.FileOutputStream fostream = new java.io.FileOutputStream(newErrorFile);
                // Each fragment is converted to bytes and written straight away; nothing is
                // buffered in this method.
                fostream.write(ToBytes("<?xml version='1.0' encoding='utf-8'?><ErrorDetail>"));
                java.util.Hashtable file_line_error = instance.Errors();
                java.util.Iterator keyIterator = file_line_error.keySet().iterator();
                while (keyIterator.hasNext())
                {
                    string outerKey = (string)keyIterator.next();
                    java.util.HashMap fileLevelMap = (java.util.HashMap)file_line_error.get(outerKey);
                    // Empty categories and files are skipped, as in GetErrorXml.
                    if (fileLevelMap.size() > 0)
                    {
                        fostream.write(ToBytes("<" + outerKey + ">"));
                        java.util.Iterator innerKeyIterator = fileLevelMap.keySet().iterator();
                        while (innerKeyIterator.hasNext())
                        {
                            string outerKey1 = (string)innerKeyIterator.next();
                            java.util.TreeMap linelevelmap = (java.util.TreeMap)fileLevelMap.get(outerKey1);
                            if (linelevelmap.size() > 0)
                            {
                                // Same unescape-then-XML-escape treatment of the stored file name
                                // as in the other writers.
                                fostream.write(ToBytes("<filename name = '" + org.apache.commons.lang.StringEscapeUtils.escapeXml(org.apache.commons.lang.StringEscapeUtils.unescapeHtml(outerKey1)) + "'>"));

                                java.util.Iterator innerKeyIterator2 = linelevelmap.keySet().iterator();
                                while (innerKeyIterator2.hasNext())
                                {
                                    // The key is split before the set lookup would matter, but the
                                    // set was already fetched with the full key on the line below
                                    // the loop header, so the lookup still matches.
                                    string outerKey2 = (string)innerKeyIterator2.next();
                                    java.util.HashSet allMessageCodeHash = (java.util.HashSet)linelevelmap.get(outerKey2);
                                    if (allMessageCodeHash.size() > 0)
                                    {
                                        // Only the part before the first '#' is kept as the bundle
                                        // key; any suffix is discarded and never appears in the
                                        // description.
                                        outerKey2 = outerKey2.Split('#')[0];
                                        string messageTypeArr = s_bundle.getString(outerKey2);
                                        // Severity is taken from the bundle text after its last
                                        // '#', trimmed, and then counted as error or warning.
                                        string messageType = messageTypeArr.Substring(messageTypeArr.LastIndexOf('#') + 1).Trim();
                                        if (messageType.Equals("error", StringComparison.OrdinalIgnoreCase))
                                        {
                                            instance.Depth = instance.Depth + 1;
                                        }
                                        else if (messageType.Equals("warning", StringComparison.OrdinalIgnoreCase))
                                        {
                                            instance.Level(instance.Level() + 1);
                                        }
                                        java.util.Iterator allMessageCodeIterator = allMessageCodeHash.iterator();
                                        if (allMessageCodeHash.size() > 0)
                                        {
                                            // The code is written as it is, without the mca family
                                            // collapsing done by the other writers.
                                            fostream.write(ToBytes("<Error code = '" + outerKey2 + "' Type = '" + messageType + "'>"));
                                            string message;
                                            if (messageTypeArr.LastIndexOf('#') == -1)
                                            {
                                                message = messageTypeArr;
                                            }
                                            else
                                            {
                                                // The message is the bundle text before its last
                                                // '#', with nothing appended.
                                                message = messageTypeArr.Substring(0, messageTypeArr.LastIndexOf('#'));
                                            }
                                            fostream.write(ToBytes("<ErrorDescription><Description>" + message + "</Description>"));

                                            while (allMessageCodeIterator.hasNext())
                                            {
                                                string lineError = (string)allMessageCodeIterator.next();
                                                if (lineError != null)
                                                {
                                                    if (lineError.Contains("!!"))
                                                    {
                                                        // A "text!!line" string splits at the last marker
                                                        // into content and line number; element-id strings
                                                        // get no special treatment here and fall into this
                                                        // branch.
                                                        fostream.write(ToBytes("<ElementName linenumber = '" + lineError.Substring(lineError.LastIndexOf("!!", StringComparison.Ordinal) + 2) + "'>" + lineError.Substring(0, lineError.LastIndexOf("!!", StringComparison.Ordinal)) + "</ElementName>"));
                                                    }
                                                    else
                                                    {
                                                        // With no marker, the line number is empty and the
                                                        // whole string is the content.
                                                        fostream.write(ToBytes("<ElementName linenumber = ''>" + lineError + "</ElementName>"));
                                                    }
                                                }
                                            }
                                            fostream.write(ToBytes("</ErrorDescription>"));
                                            fostream.write(ToBytes("</Error>"));
                                        }
                                    }
                                }
                                fostream.write(ToBytes("</filename>"));
                            }
                        }
                        fostream.write(ToBytes("</" + outerKey + ">"));
                    }
                }
                // Totals written here include any counts already held on instance before this
                // call.
                fostream.write(ToBytes("<ErrorCount>" + instance.Depth + "</ErrorCount>"));
                fostream.write(ToBytes("<WarningCount>" + instance.Level() + "</WarningCount>"));
                fostream.write(ToBytes("</ErrorDetail>"));
                fostream.close();
            }
            catch (Exception ex)
            {
                // A failure anywhere, including a missing bundle key or a bad attachment name, is
                // logged and printed, and the method returns normally.
                s_logger.log(org.apache.log4j.Level.ERROR, "Error in createErrorFile method of ErrorModel:", ex);
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            s_logger.log(org.apache.log4j.Level.INFO, "Exiting createErrorFile method, of ErrorModel");
        }

        /// <summary>
        /// Writes the same report as GetErrorXml to Error.xml in csv_output, fragment by fragment.
        /// It runs the same FRIS step and the same handling of "~$%", mca codes and detail forms.
        /// The one difference is that the key suffix is appended to the description even when the
        /// bundle text has no '#'.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateErrorFile(LocalDao instance, string csv_output)
        {
            s_logger.log(org.apache.log4j.Level.INFO, "Entering createErrorFile method, of ErrorModel");
            try
            {
                // The output path is the directory, the platform separator and the fixed name
                // Error.xml, so an existing report there is overwritten.
                java.io.File newErrorfile = new java.io.File(csv_output + java.io.File.separator + "Error.xml");
                java.io.FileOutputStream fostream = new java.io.FileOutputStream(newErrorfile);
                // The XML declaration and the root tag are written separately; the bytes match the
                // single header used elsewhere.
                fostream.write(ToBytes("<?xml version='1.0' encoding='utf-8'?>"));
                fostream.write(ToBytes("<ErrorDetail>"));
                java.util.Hashtable file_line_error = instance.Errors();
                java.util.Iterator keyIterator = file_line_error.keySet().iterator();
                // Set to 1 only when a FRTA category, matched without regard to case, has at least
                // one file.
                int FRTAerrorCount = 0;
                while (keyIterator.hasNext())
                {
                    string outerKey = (string)keyIterator.next();
                    if (outerKey.Equals("FRTA", StringComparison.OrdinalIgnoreCase))
                    {
                        java.util.HashMap fileLevelMap = (java.util.HashMap)file_line_error.get(outerKey);
                        if (fileLevelMap.size() > 0)
                        {
                            FRTAerrorCount = 1;
                            break;
                        }
                    }
                }
                // A failure in the FRIS step is logged on its own, and writing continues without
                // that entry.
                try
                {
                    // The FRIS entry is added only when there is a context, FRTA findings exist,
                    // and IsFris is true.
                    if (instance.Context() != null && FRTAerrorCount != 0 && instance.IsFris() == true)
                    {
                        // Adds code fris_2.1.2 with an empty detail line under the HTML-escaped
                        // current file name in category FRIS; the loop below then writes it like
                        // any other entry.
                        java.util.HashMap errorType = AddErrorType("FRIS", instance.Errors());
                        java.util.TreeMap writeTreeMap = AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(instance.Context().GetFileName()), errorType);
                        AddErrorCode("fris_2.1.2", writeTreeMap, "");
                        instance.Depth2++;
                    }
                }
                catch (Exception ex)
                {
                    s_logger.log(org.apache.log4j.Level.ERROR, "Error in createErrorFile method of ErrorModel:", ex);
                }

                // A fresh map reference and iterator are needed because the FRIS step may have
                // added a key after the first iterator was created.
                file_line_error = instance.Errors();
                keyIterator = file_line_error.keySet().iterator();
                while (keyIterator.hasNext())
                {
                    string outerKey = (string)keyIterator.next();
                    java.util.HashMap fileLevelMap = (java.util.HashMap)file_line_error.get(outerKey);
                    if (fileLevelMap.size() > 0)
                    {
                        fostream.write(ToBytes("<" + outerKey + ">"));
                        java.util.Iterator innerKeyIterator = fileLevelMap.keySet().iterator();
                        while (innerKeyIterator.hasNext())
                        {
                            string outerKey1 = (string)innerKeyIterator.next();
                            java.util.TreeMap linelevelmap = (java.util.TreeMap)fileLevelMap.get(outerKey1);
                            if (linelevelmap.size() > 0)
                            {
                                fostream.write(ToBytes("<filename name = '" + org.apache.commons.lang.StringEscapeUtils.escapeXml(org.apache.commons.lang.StringEscapeUtils.unescapeHtml(outerKey1)) + "'>"));

                                java.util.Iterator innerKeyIterator2 = linelevelmap.keySet().iterator();
                                while (innerKeyIterator2.hasNext())
                                {
                                    string lineKey = (string)innerKeyIterator2.next();
                                    string outerKey2 = lineKey;

                                    string splitLine = null;
                                    // "code#suffix" keys give a bundle key and a suffix; only the
                                    // text between the first and second '#' becomes the suffix.
                                    if (outerKey2.Contains("#"))
                                    {
                                        string[] splitArr = outerKey2.Split('#');
                                        outerKey2 = splitArr[0];
                                        splitLine = splitArr[1];
                                    }
                                    java.util.HashSet allMessageCodeHash = (java.util.HashSet)linelevelmap.get(lineKey);
                                    if (allMessageCodeHash.size() > 0)
                                    {
                                        // A code missing from the bundle makes getString throw;
                                        // the outer catch logs it, and the file is left without
                                        // its closing tags.
                                        string messageTypeArr = s_bundle.getString(outerKey2);
                                        // A "~$%" prefix in the bundle value replaces the shown
                                        // code; the +3 skips the marker itself.
                                        if (messageTypeArr.Contains("~$%"))
                                        {
                                            outerKey2 = messageTypeArr.Substring(0, messageTypeArr.LastIndexOf("~$%", StringComparison.Ordinal));
                                            messageTypeArr = messageTypeArr.Substring(messageTypeArr.LastIndexOf("~$%", StringComparison.Ordinal) + 3);
                                        }
                                        // Severity is the trimmed text after the last '#', or the
                                        // whole text when there is none.
                                        string messageType = messageTypeArr.Substring(messageTypeArr.LastIndexOf('#') + 1).Trim();
                                        if (messageType.Equals("error", StringComparison.OrdinalIgnoreCase))
                                        {
                                            instance.Depth = instance.Depth + 1;
                                        }
                                        else if (messageType.Equals("warning", StringComparison.OrdinalIgnoreCase))
                                        {
                                            instance.Level(instance.Level() + 1);
                                        }
                                        java.util.Iterator allMessageCodeIterator = allMessageCodeHash.iterator();
                                        if (allMessageCodeHash.size() > 0)
                                        {
                                            // Family collapsing, where the first matching
                                            // substring in this order wins.
                                            if (outerKey2.Contains("mcaProductCalculation"))
                                            {
                                                outerKey2 = "mcaProductCalculation";
                                            }
                                            else if (outerKey2.Contains("mcaSpecific"))
                                            {
                                                outerKey2 = "mcaSpecific";
                                            }
                                            else if (outerKey2.Contains("mcaDataType"))
                                            {
                                                outerKey2 = "mcaDataType";
                                            }
                                            else if (outerKey2.Contains("mcaFiling"))
                                            {
                                                outerKey2 = "mcaFiling";
                                            }
                                            fostream.write(ToBytes("<Error code = '" + outerKey2 + "' Type = '" + messageType + "'>"));
                                            string errorMessage;
                                            if (messageTypeArr.LastIndexOf('#') == -1)
                                            {
                                                errorMessage = messageTypeArr;
                                            }
                                            else
                                            {
                                                errorMessage = messageTypeArr.Substring(0, messageTypeArr.LastIndexOf('#'));
                                            }
                                            // Unlike GetErrorXml, the suffix is appended whether
                                            // or not the bundle text had a '#'. With bundle text
                                            // "Bad" (no '#') and suffix " x", the description is
                                            // "Bad x".
                                            if (splitLine != null)
                                            {
                                                errorMessage = errorMessage + splitLine;
                                            }
                                            fostream.write(ToBytes("<ErrorDescription><Description>" + errorMessage + "</Description>"));

                                            while (allMessageCodeIterator.hasNext())
                                            {
                                                string lineError = (string)allMessageCodeIterator.next();
                                                if (lineError != null)
                                                {
                                                    // Element-id detail strings are cut into line
                                                    // number, element id, extended link and text by the
                                                    // same offsets as in GetErrorXml.
                                                    if (lineError.Contains("!!") && lineError.StartsWith("element id = ", StringComparison.Ordinal))
                                                    {
                                                        fostream.write(ToBytes("<ElementName linenumber = '" + lineError.Substring(lineError.LastIndexOf("!!", StringComparison.Ordinal) + 2) + "' elementId = '" + Slice(lineError, lineError.IndexOf("= ", StringComparison.Ordinal) + 2, lineError.IndexOf(" element name ", StringComparison.Ordinal)) + "' extendedLink = '" + Slice(lineError, lineError.IndexOf("extendedLink", StringComparison.Ordinal) + 15, lineError.IndexOf(" actual value ", StringComparison.Ordinal)) + "'>" + Slice(lineError, lineError.IndexOf("element name", StringComparison.Ordinal), lineError.LastIndexOf("!!", StringComparison.Ordinal)) + "</ElementName>"));
                                                    }
                                                    else if (lineError.Contains("!!"))
                                                    {
                                                        // A "text!!line" string splits at the last marker.
                                                        fostream.write(ToBytes("<ElementName linenumber = '" + lineError.Substring(lineError.LastIndexOf("!!", StringComparison.Ordinal) + 2) + "'>" + lineError.Substring(0, lineError.LastIndexOf("!!", StringComparison.Ordinal)) + "</ElementName>"));
                                                    }
                                                    else
                                                    {
                                                        fostream.write(ToBytes("<ElementName linenumber = ''>" + lineError + "</ElementName>"));
                                                    }
                                                }
                                            }
                                            fostream.write(ToBytes("</ErrorDescription>"));
                                            fostream.write(ToBytes("</Error>"));
                                        }
                                    }
                                }
                                fostream.write(ToBytes("</filename>"));
                            }
                        }
                        fostream.write(ToBytes("</" + outerKey + ">"));
                    }
                }
                // Totals on instance include any counts from earlier calls, since this method only
                // adds to them.
                fostream.write(ToBytes("<ErrorCount>" + instance.Depth + "</ErrorCount>"));
                fostream.write(ToBytes("<WarningCount>" + instance.Level() + "</WarningCount>"));
                fostream.write(ToBytes("</ErrorDetail>"));
                fostream.close();
            }
            catch (Exception ex)
            {
                s_logger.log(org.apache.log4j.Level.ERROR, "Error in createErrorFile method of ErrorModel:", ex);
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            s_logger.log(org.apache.log4j.Level.INFO, "Exiting createErrorFile method, of ErrorModel");
        }

        /// <summary>
        /// Writes Error.xml for schema-validation findings, which carry their severity in the key
        /// itself rather than in the bundle. Each key must have the form "code#severity"; the
        /// bundle is not consulted at all. The description is the code itself. Detail strings are
        /// written with the same three forms as the other writers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateErrorFileForSchemaValidation(LocalDao instance, string csv_output)
        {
            s_logger.log(org.apache.log4j.Level.INFO, "Entering createErrorFileForSchemaValidation method, of ErrorModel");
            try
            {
                java.io.File newErrorfile = new java.io.File(csv_output + java.io.File.separator + "Error.xml");
                java.io.FileOutputStream fostream = new java.io.FileOutputStream(newErrorfile);
                fostream.write(ToBytes("<?xml version='1.0' encoding='utf-8'?>"));
                fostream.write(ToBytes("<ErrorDetail>"));
                java.util.Hashtable file_line_error = instance.Errors();
                java.util.Iterator keyIterator = file_line_error.keySet().iterator();
                while (keyIterator.hasNext())
                {
                    string outerKey = (string)keyIterator.next();
                    java.util.HashMap fileLevelMap = (java.util.HashMap)file_line_error.get(outerKey);
                    if (fileLevelMap.size() > 0)
                    {
                        fostream.write(ToBytes("<" + outerKey + ">"));
                        java.util.Iterator innerKeyIterator = fileLevelMap.keySet().iterator();
                        while (innerKeyIterator.hasNext())
                        {
                            String outerKey1 = (String)innerKeyIterator.next();
                            java.util.TreeMap linelevelmap = (java.util.TreeMap)fileLevelMap.get(outerKey1);
                            if (linelevelmap.size() > 0)
                            {
                                fostream.write(ToBytes("<filename name = '" + org.apache.commons.lang.StringEscapeUtils.escapeXml(org.apache.commons.lang.StringEscapeUtils.unescapeHtml(outerKey1)) + "'>"));
                                java.util.Iterator innerKeyIterator2 = linelevelmap.keySet().iterator();
                                while (innerKeyIterator2.hasNext())
                                {
                                    String lineKey = (String)innerKeyIterator2.next();
                                    String outerKey2 = lineKey;
                                    String splitLine = null;

                                    // Splits "code#severity" so that outerKey2 holds the code and
                                    // splitLine holds the severity. For example, "cvc-type#error"
                                    // gives "cvc-type" and "error".
                                    if (outerKey2.Contains("#"))
                                    {
                                        String[] split = outerKey2.Split('#');
                                        outerKey2 = split[0];
                                        splitLine = split[1];
                                    }

                                    // The set is fetched with the full, unsplit key under which it
                                    // was stored.
                                    java.util.HashSet allMessageCodeHash = (java.util.HashSet)linelevelmap.get(lineKey);
                                    if (allMessageCodeHash.size() > 0)
                                    {
                                        // A key without '#' leaves splitLine null, so Trim throws
                                        // and the outer catch logs the failure. Keys must
                                        // therefore always carry a severity part.
                                        string messageType = splitLine.Trim();
                                        if (messageType.Equals("error", StringComparison.OrdinalIgnoreCase))
                                        {
                                            instance.Depth = instance.Depth + 1;
                                        }
                                        else if (messageType.Equals("warning", StringComparison.OrdinalIgnoreCase))
                                        {
                                            instance.Level(instance.Level() + 1);
                                        }
                                        java.util.Iterator allMessageCodeIterator = allMessageCodeHash.iterator();
                                        if (allMessageCodeHash.size() > 0)
                                        {
                                            // Same first-match family collapsing as in the other
                                            // writers.
                                            if (outerKey2.Contains("mcaProductCalculation"))
                                            {
                                                outerKey2 = "mcaProductCalculation";
                                            }
                                            else if (outerKey2.Contains("mcaSpecific"))
                                            {
                                                outerKey2 = "mcaSpecific";
                                            }
                                            else if (outerKey2.Contains("mcaDataType"))
                                            {
                                                outerKey2 = "mcaDataType";
                                            }
                                            else if (outerKey2.Contains("mcaFiling"))
                                            {
                                                outerKey2 = "mcaFiling";
                                            }
                                            fostream.write(ToBytes("<Error code = '" + outerKey2 + "' Type = '" + messageType + "'>"));
                                            // With no bundle text available, the description
                                            // repeats the code, after any family collapsing.
                                            fostream.write(ToBytes("<ErrorDescription><Description>" + outerKey2 + "</Description>"));

                                            while (allMessageCodeIterator.hasNext())
                                            {
                                                string lineError = (string)allMessageCodeIterator.next();
                                                if (lineError != null)
                                                {
                                                    // Element-id, "!!" and plain detail forms are
                                                    // handled exactly as in CreateErrorFile.
                                                    if (lineError.Contains("!!") && lineError.StartsWith("element id = ", StringComparison.Ordinal))
                                                    {
                                                        fostream.write(ToBytes("<ElementName linenumber = '" + lineError.Substring(lineError.LastIndexOf("!!", StringComparison.Ordinal) + 2) + "' elementId = '" + Slice(lineError, lineError.IndexOf("= ", StringComparison.Ordinal) + 2, lineError.IndexOf(" element name ", StringComparison.Ordinal)) + "' extendedLink = '" + Slice(lineError, lineError.IndexOf("extendedLink", StringComparison.Ordinal) + 15, lineError.IndexOf(" actual value ", StringComparison.Ordinal)) + "'>" + Slice(lineError, lineError.IndexOf("element name", StringComparison.Ordinal), lineError.LastIndexOf("!!", StringComparison.Ordinal)) + "</ElementName>"));
                                                    }
                                                    else if (lineError.Contains("!!"))
                                                    {
                                                        fostream.write(ToBytes("<ElementName linenumber = '" + lineError.Substring(lineError.LastIndexOf("!!", StringComparison.Ordinal) + 2) + "'>" + lineError.Substring(0, lineError.LastIndexOf("!!", StringComparison.Ordinal)) + "</ElementName>"));
                                                    }
                                                    else
                                                    {
                                                        fostream.write(ToBytes("<ElementName linenumber = ''>" + lineError + "</ElementName>"));
                                                    }
                                                }
                                            }
                                            fostream.write(ToBytes("</ErrorDescription>"));
                                            fostream.write(ToBytes("</Error>"));
                                        }
                                    }
                                }
                                fostream.write(ToBytes("</filename>"));
                            }
                        }
                        fostream.write(ToBytes("</" + outerKey + ">"));
                    }
                }
                // Closes the report with the instance's accumulated counts; as elsewhere, they are
                // not reset first.
                fostream.write(ToBytes("<ErrorCount>" + instance.Depth + "</ErrorCount>"));
                fostream.write(ToBytes("<WarningCount>" + instance.Level() + "</WarningCount>"));
                fostream.write(ToBytes("</ErrorDetail>"));
                fostream.close();
            }
            catch (Exception ex)
            {
                s_logger.log(org.apache.log4j.Level.ERROR, "Error in createErrorFileForSchemaValidation method of ErrorModel:", ex);
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            s_logger.log(org.apache.log4j.Level.INFO, "Exiting createErrorFileForSchemaValidation method, of ErrorModel");
        }

        /// <summary>
        /// Returns the contents of Error.xml from the instance's input directory as a single
        /// string. It returns null when the file is missing, unreadable or empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadErrorFile(LocalDao instance)
        {
            try
            {
                // Flushes and closes the instance's writer first, so anything it buffered reaches
                // disk before the file is read. An IOException at this step is ignored.
                instance.Writer.flush();
                instance.Writer.close();
            }
            catch (java.io.IOException)
            {
            }
            string errorXmlFromFile = null;
            java.io.BufferedReader br = null;
            java.io.FileReader fr = null;
            try
            {
                // The directory and file name are joined without a separator, so InputDirectory()
                // must already end with one.
                fr = new java.io.FileReader(instance.InputDirectory() + "Error.xml");
                br = new java.io.BufferedReader(fr);
                string currentLine;
                // readLine drops line terminators, and lines are joined with nothing between them,
                // so "a" and "b" on two lines come back as "ab".
                while ((currentLine = br.readLine()) != null)
                {
                    // Starts from null so that an empty file yields null rather than an empty
                    // string.
                    errorXmlFromFile = ((errorXmlFromFile == null) ? currentLine : (errorXmlFromFile + currentLine));
                }
            }
            catch (java.io.FileNotFoundException fnfe)
            {
                // A missing file is printed and the method returns null. A read error after some
                // lines returns only the part read so far.
                fnfe.printStackTrace();
            }
            catch (java.io.IOException ioe)
            {
                ioe.printStackTrace();
            }
            finally
            {
                // Closes both reader objects whichever way the try ended; errors while closing are
                // swallowed.
                try
                {
                    if (br != null)
                    {
                        br.close();
                    }
                    if (fr != null)
                    {
                        fr.close();
                    }
                }
                catch (java.io.IOException)
                {
                }
            }
            return errorXmlFromFile;
        }

        /// <summary>
        /// Java's String.getBytes without arguments encodes with the platform's default charset.
        /// </summary>
        private static byte[] ToBytes(string text)
        {
            return java.lang.String.instancehelper_getBytes(text);
        }

        /// <summary>
        /// Turns a Java-style (begin, end) range into .NET's (start, length) form. Slice("abcdef",
        /// 1, 4) returns "bcd". An end before begin gives a negative length, and Substring throws.
        /// </summary>
        private static string Slice(string text, int beginIndex, int endIndex)
        {
            return text.Substring(beginIndex, endIndex - beginIndex);
        }
    }
}

/*
 * Builds one XBRL instance document as text from staging data and mapping records, one
 * presentation link at a time. The public FunPubCreateInstanceDoc methods drive the run: they
 * resolve each fact's period from PropPubDTAsOfDate, find or create its context, register its
 * unit, and add optional footnotes, all through the private helpers. Contexts are appended
 * straight into PropPubStrXBRLtags as they are created. Units, facts and footnotes collect in
 * separate builders and are joined after the loop, so contexts always come before units in the
 * output. RemoveDuplicate and Remove2ndHalfYrlyElements then trim the saved file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Data;
using System.Text.RegularExpressions;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Data.OleDb;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Set the bank code, namespaces, schema reference, return id and as-of date before calling
    /// FunPubCreateInstanceDoc. They are read directly into the header, the context identifiers and
    /// every period calculation.
    /// </summary>
    public class ClsCreateInstance
    {
        //Properties for Getting Data From BankDetails
        #region properties
        public string PropPubStrBankName { get; set; }
        /// <summary>
        /// Used both as the identifier text and as the tail of the identifier scheme in every
        /// context this class writes.
        /// </summary>
        public string PropPubStrBankCode { get; set; }
        public string PropPubStrVersion { get; set; }
        public int PropPubStrReturnId { get; set; }
        public DateTime PropPubDTAsOfDate { get; set; }
        public string PropPubStrInstanceNameSpace { get; set; }
        public string PropPubStrTaxonomyNameSpace { get; set; }
        public string PropPubStrSchemaRef { get; set; }
        /// <summary>
        /// Holds the whole document text. Context tags are appended here as soon as each one is
        /// created, while units, facts and footnotes are only added at the very end.
        /// </summary>
        public System.Text.StringBuilder PropPubStrXBRLtags = new System.Text.StringBuilder();
        /// <summary>
        /// Every context id already written into PropPubStrXBRLtags. FunPriCreateContext checks
        /// this list so that an id is emitted only once and facts that share a period and
        /// dimensions share a context.
        /// </summary>
        public List<string> PropPubLstStrContextIds = new List<string>();
        /// <summary>
        /// Unit ids already emitted, so FunPriCreateUnitTag writes each unit definition at most
        /// once however many facts refer to it.
        /// </summary>
        public List<string> PropPubLstStrUnitIds = new List<string>();
        /// <summary>
        /// Unit definitions collected during a run, placed ahead of the facts in the final
        /// document.
        /// </summary>
        StringBuilder PropPubStrUnitTags = new StringBuilder();
        /// <summary>
        /// Footnote locators, resources and arcs. They are wrapped in a single footnoteLink only if
        /// anything was collected.
        /// </summary>
        StringBuilder PropPubStrFootnoteTags = new StringBuilder();
        /// <summary>
        /// Fact elements in the order they were produced.
        /// </summary>
        StringBuilder PropPubStrElementTags = new StringBuilder();
        /// <summary>
        /// Running suffix used to give distinct ids to dimensional contexts whose generated id
        /// collides with an existing one. No code shown here resets it, so it keeps counting across
        /// calls on the same instance.
        /// </summary>
        Int32 IntDCCnt = 1;
        #endregion
        #region Functions because of huge time diffrence between CLR .Net and .mdx

        /// <summary>
        /// Returns the counter id, such as "Amount_3" for "p:Amount" and counter 3. The caller
        /// prefixes it with "id_" and puts it on the fact, which is what the locator's "#id_" href
        /// points to.
        /// </summary>
        private string FunPriCreateFootnote(string StrFootnote, string StrPriEle, int IntCounter)
        {
            // The primary element name must contain a ':', because the part after the first colon
            // is used. The caller's running counter keeps ids unique when one element has several
            // footnotes.
            string StrCounterId = StrPriEle.Split(':')[1] + "_" + IntCounter;

            //Create Footnote
            StringBuilder StrFootnoteTags = new StringBuilder();

            #region StringMakingForXBRlTags
            // The locator, resource and arc share the same suffix, so the arc links this fact's
            // locator to its own footnote text.
            StrFootnoteTags.Append("<link:loc xlink:href=\"#id_" + StrCounterId + "\" xlink:label=\"footnotelabel_" + StrCounterId + "\" xlink:type=\"locator\"/>" + Environment.NewLine);
            StrFootnoteTags.Append("<link:footnote xlink:label=\"footnote_" + StrCounterId + "\" xlink:role=\"http://www.xbrl.org/2003/role/footnote\" xlink:type=\"resource\" xml:lang=\"en\">" + ReplaceXmlChars(StrFootnote) + "</link:footnote>" + Environment.NewLine);
            StrFootnoteTags.Append("<link:footnoteArc order=\"1.0\" xlink:arcrole=\"http://www.xbrl.org/2003/arcrole/fact-footnote\" xlink:from=\"footnotelabel_" + StrCounterId + "\" xlink:to=\"footnote_" + StrCounterId + "\" xlink:type=\"arc\"/>" + Environment.NewLine);
            #endregion

            // Goes to the shared footnote builder rather than the document, so all footnotes can
            // be wrapped in one footnoteLink at the end.
            PropPubStrFootnoteTags.Append(StrFootnoteTags);

            return StrCounterId;

        }

        //Replace xml specia characters &, <, >, ", '
        public static string ReplaceXmlChars(string xmlStr)
        {
            // The ampersand is replaced first. Otherwise the '&' inside entities added by the
            // later replacements would be escaped again. For example, "a<b&c" becomes
            // "a&lt;b&amp;c".
            xmlStr = xmlStr.Replace("&", "&amp;");
            xmlStr = xmlStr.Replace("<", "&lt;");
            xmlStr = xmlStr.Replace(">", "&gt;");
            xmlStr = xmlStr.Replace("\"", "&quot;");
            xmlStr = xmlStr.Replace("\'", "&apos;");

            return xmlStr;
        }

        /// <summary>
        /// Returns the context id for a fact and writes that context into PropPubStrXBRLtags the
        /// first time the id is seen. It reads the period strings set by FunPriGetDate and the
        /// dimension list, whose entries are "dim~dom" or "dim~dom@value".
        /// </summary>
        private string FunPriCreateContext(ref ClsTagDetails ObjClsTagDetailRef, ClsMappingEle ObjXmlNode)
        {
            StringBuilder StrVal = new StringBuilder();
            // Fixed text that is joined with IntDCCnt to build a fallback id when a dimensional id
            // is already taken.
            string CntxId = "_OOOOOOOO";

            StringBuilder StrContextTags = new StringBuilder();
            StringBuilder StrScenarioTags = new StringBuilder();

            #region StrCommonContextID

            // The period decides the id prefix: "fromto_from_to" for durations and "asof_to" for
            // instants. The same strings are also used later as the search key for existing
            // contexts.
            if (ObjClsTagDetailRef.PropPubDTDateFrom != "" && ObjClsTagDetailRef.PropPubDTDateTo != "")
            {
                StrVal.Append("fromto" + "_" + ObjClsTagDetailRef.PropPubDTDateFrom + "_" + ObjClsTagDetailRef.PropPubDTDateTo);
                StrScenarioTags.Append("<xbrli:period>" + Environment.NewLine);
                // Dates are held as yyyyMMdd. The two inserts give ISO form: "20240331" becomes
                // "2024-0331", then "2024-03-31".
                StrScenarioTags.Append("<xbrli:startDate>" + (ObjClsTagDetailRef.PropPubDTDateFrom).Insert(4, "-").Insert(7, "-") + "</xbrli:startDate>" + Environment.NewLine);
                StrScenarioTags.Append("<xbrli:endDate>" + (ObjClsTagDetailRef.PropPubDTDateTo).Insert(4, "-").Insert(7, "-") + "</xbrli:endDate>" + Environment.NewLine);
                StrScenarioTags.Append("</xbrli:period>" + Environment.NewLine);
            }
            else if (ObjClsTagDetailRef.PropPubDTDateFrom == "" && ObjClsTagDetailRef.PropPubDTDateTo != "")
            {
                // An instant has an empty from-date, which FunPriGetDate sets for the INSTANT
                // period type.
                StrVal.Append("asof" + "_" + ObjClsTagDetailRef.PropPubDTDateTo);
                StrScenarioTags.Append("<xbrli:period>" + Environment.NewLine);
                StrScenarioTags.Append("<xbrli:instant>" + (ObjClsTagDetailRef.PropPubDTDateTo).Insert(4, "-").Insert(7, "-") + "</xbrli:instant>" + Environment.NewLine);
                StrScenarioTags.Append("</xbrli:period>" + Environment.NewLine);
            }

            #endregion

            #region DimensionContext 3D
            // Each non-empty dimension adds a suffix to the id, in list order, so the same members
            // in a different order give a different id.
            if (StrVal.ToString() != string.Empty)
            {
                if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension != null)
                {

                    // Entries whose member part is blank are skipped, so they add nothing to the
                    // id. They are still written into the segment further down if they pass that
                    // section's own checks.
                    foreach (string ele in ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension)
                    {
                        string StrVal1 = ele;
                        // For typed members, everything after '@' is trimmed, its spaces are
                        // removed and every non-alphanumeric character is stripped. For example, "
                        // A-1 " gives the suffix "_A1".
                        Regex rgx = new Regex("[^a-zA-Z0-9]");
                        if (StrVal1.Contains('@'))
                        {
                            if (StrVal1.Split('@')[1].Trim() == string.Empty)
                            {
                                continue;
                            }
                            // Only the typed value is used here, not the dimension name, so
                            // different typed dimensions holding the same value give the same
                            // suffix.
                            StrVal.Append("_" + rgx.Replace((StrVal1.Split('@')[1]).Trim().Replace(" ", ""), ""));
                        }

                        else
                        {
                            // Explicit entries are "dim~prefix:Member". The suffix is the member's
                            // local name, so "p:Dim~p:Mem" adds "_Mem".
                            if (StrVal1.Split('~')[1].Trim() == string.Empty)
                            {
                                continue;
                            }
                            StrVal.Append("_" + StrVal1.Split('~')[1].Split(':')[1]); ;
                        }
                    }
                }
            }

            #endregion

            //Get the Desired Context"StrDesiredCntxt".
            PropPubStrXBRLtags.Append("</xbrli:xbrl>");
            // The closing root tag is appended for a moment so the partly built document can be
            // parsed. Only direct children of the root named context whose id starts with the same
            // two letters ("fr" or "as") are considered candidates.
            var p = from d in XDocument.Parse(PropPubStrXBRLtags.ToString()).Elements().Elements()
                    where
                    (d.Attribute("id") != null &&
                    d.Attribute("id").Value.StartsWith(StrVal.ToString().Substring(0, 2)) &&
                    d.Name.LocalName == "context")//Only Consider context tags
                    select d;
            string StrDesiredCntxt = string.Empty;

            // A candidate is reused only if its id contains the same period key and its segment
            // children match the dimension list one by one, in the same order.
            foreach (XElement q in p)
            {
                bool boolIsExisted = false;
                StrDesiredCntxt = string.Empty;
                // The period test is a substring check on the id, so a context that got a fallback
                // suffix still counts as having this period.
                if (ObjClsTagDetailRef.PropPubDTDateFrom != "")
                {
                    if (q.Attribute("id").Value.Contains("fromto" + "_" + ObjClsTagDetailRef.PropPubDTDateFrom + "_" + ObjClsTagDetailRef.PropPubDTDateTo))
                    {//if context has same from and to date

                        boolIsExisted = true;//set it as true
                    }
                }
                else
                {
                    if (q.Attribute("id").Value.Contains("asof" + "_" + ObjClsTagDetailRef.PropPubDTDateTo))
                    {//if context has same as of date
                        boolIsExisted = true;//set it as true
                    }
                }
                StrDesiredCntxt = string.Empty;
                // Only contexts that have a segment are compared. Contexts without dimensions, and
                // scenario contexts, are not picked up here. They are deduplicated later through
                // PropPubLstStrContextIds, because their ids come out identical.
                if (q.Elements().Where(d=>d.Name.LocalName == "segment").Count() > 0)//Only Consider contexts with a segment
                {
                    XElement result = q.Elements().Where(d=>d.Name.LocalName == "segment").First();

                    // The number of dimension entries must equal the number of segment children
                    // before any position-by-position comparison is made.
                    if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension != null && ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension.Count() == result.Elements().Count())
                    {

                        int IntCounter = 0;

                        // IntCounter moves forward only when the child at the current position
                        // matches the list entry at that same position. Any mismatch leaves it
                        // short of the list count.
                        foreach (XElement ele in result.Elements())
                        {
                            if (ele.Name.LocalName == "typedMember")
                            {
                                if (ele.HasElements)
                                {
                                    // For a typed member, the dimension is compared with the part
                                    // before '~'. The child's "localName@value" is compared with
                                    // the text after the first ':' in the member part.
                                    string StrExplicitDim = ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension.ToList()[IntCounter].Split('~')[0];
                                    string StrExplicitXBRLVal = ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension.ToList()[IntCounter].Split('~')[1].Split(':')[1];

                                    if (ele.Attribute("dimension").Value == StrExplicitDim && ele.Elements().First().Name.LocalName + "@" + ele.Elements().First().Value == StrExplicitXBRLVal)
                                    {
                                        IntCounter++;
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                // An explicit member matches when "dimension~value" from the
                                // segment child is exactly the list entry.
                                if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension.ToList()[IntCounter] == ele.Attribute("dimension").Value + "~" + ele.Value)
                                {
                                    IntCounter++;
                                    continue;
                                }
                            }
                        }

                        // Every position matched, so this context carries the same dimensions. It
                        // is reused only if its period key matched as well.
                        if (IntCounter == ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension.Count())
                        {
                            if (boolIsExisted == true)//if context is existeds
                            {
                                //GetIt
                                StrDesiredCntxt = q.Attribute("id").Value;
                                break;//break from the loop
                            }
                        }
                    }
                }
            }
            //if found the desired context set it as context("ContextRef")
            // else create new one
            PropPubStrXBRLtags.Replace("</xbrli:xbrl>", "");
            // No reusable context was found. If the generated id is already taken by a dimensional
            // context, the fixed suffix and IntDCCnt are appended. For example,
            // "asof_20240331_Mem" becomes "asof_20240331_Mem_OOOOOOOO1".
            if (StrDesiredCntxt == string.Empty)
            {
                if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension != null)
                {
                    if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension.Count() > 0)
                    {
                        // Contexts without dimensions never get the suffix. Their id depends only
                        // on the period, so a repeat simply reuses the existing context.
                        if (PropPubLstStrContextIds.Where(d=> d == StrVal.ToString()).Count() > 0)
                        {
                            StrVal.Append(CntxId + IntDCCnt);
                            IntDCCnt++;
                        }
                        
                    }
                }
            }
            else
            {
                // The whole builder content is swapped for the id that was found, so the caller
                // gets the existing context's id.
                StrVal.Replace(StrVal.ToString(), StrDesiredCntxt);
            }

            // A reused or repeated id writes no new tag. StrContextTags stays empty, and appending
            // it below adds nothing.
            if (PropPubLstStrContextIds.Contains(StrVal.ToString()) == false)
            {
                #region StringMakingForXBRlTags
                // The id is recorded before the tag is built, so any later fact with this id goes
                // through the reuse path.
                PropPubLstStrContextIds.Add(StrVal.ToString());
                StrContextTags.Append("<xbrli:context id='" + StrVal + "'>".Trim() + Environment.NewLine);
                StrContextTags.Append("<xbrli:entity>" + Environment.NewLine);
                // The entity identifier uses the bank code as both the scheme tail and the value.
                StrContextTags.Append("<xbrli:identifier scheme='http://www.veldalix.gov.in/" + PropPubStrBankCode + "'>" + PropPubStrBankCode + "</xbrli:identifier>");

                // With no dimension list, the context holds only the entity and the period.
                if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension == null)
                {
                    StrContextTags.Append(Environment.NewLine + "</xbrli:entity>" + Environment.NewLine + StrScenarioTags + "</xbrli:context>" + Environment.NewLine);
                }
                else if (ObjClsTagDetailRef.PropPubBoolIsScenario == false)
                {
                    // Dimensions go into a segment inside the entity. An empty list produces no
                    // segment element at all.
                    if (ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension.Count() > 0)
                    {
                        StrContextTags.Append("<xbrli:segment>" + Environment.NewLine);
                        foreach (string ele in ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension)
                        {
                            string Str = ele;
                            if (Str.Contains('@'))
                            {
                                if (Str.Split('~')[1].Split('@')[1] != string.Empty)
                                    StrContextTags.Append("<xbrldi:typedMember dimension='" + Str.Split('~')[0] + "'><" + Str.Split('~')[1].Split('@')[0] + ">" + ReplaceXmlChars(Str.Split('~')[1].Split('@')[1]) + "</" + Str.Split('~')[1].Split('@')[0] + "></xbrldi:typedMember>" + Environment.NewLine);
                            }
                            else
                            {
                                if (Str.Split('~')[1] != string.Empty)
                                    StrContextTags.Append("<xbrldi:explicitMember dimension='" + Str.Split('~')[0] + "'>" + Str.Split('~')[1] + "</xbrldi:explicitMember>" + Environment.NewLine);
                            }
                        }
                        StrContextTags.Append("</xbrli:segment>" + Environment.NewLine + "</xbrli:entity>" + Environment.NewLine + StrScenarioTags + "</xbrli:context>" + Environment.NewLine);
                    }
                    else
                        StrContextTags.Append("</xbrli:entity>" + Environment.NewLine + StrScenarioTags + "</xbrli:context>" + Environment.NewLine);

                }
                else if (ObjClsTagDetailRef.PropPubBoolIsScenario == true)
                {
                    // Scenario mode closes the entity first and puts the members in a scenario
                    // element placed before the period.
                    StrContextTags.Append(Environment.NewLine + "</xbrli:entity>" + Environment.NewLine + "<xbrli:scenario>" + Environment.NewLine);
                    foreach (string ele in ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension)
                    {
                        string Str = ele;
                        if (Str.Contains('@'))
                        {
                            if (Str.Split('~')[1].Split('@')[1] != string.Empty)
                                StrContextTags.Append("<xbrldi:typedMember dimension='" + Str.Split('~')[0] + "'><" + Str.Split('~')[1].Split('@')[0] + ">" + ReplaceXmlChars(Str.Split('~')[1].Split('@')[1]) + "</" + Str.Split('~')[1].Split('@')[0] + "></xbrldi:typedMember>" + Environment.NewLine);
                        }
                        else
                        {
                            if (Str.Split('~')[1] != string.Empty)
                                StrContextTags.Append("<xbrldi:explicitMember dimension='" + Str.Split('~')[0] + "'>" + Str.Split('~')[1] + "</xbrldi:explicitMember>" + Environment.NewLine);
                        }

                    }

                    // The period built above comes after the scenario and is the last child of the
                    // context.
                    StrContextTags.Append("</xbrli:scenario>" + Environment.NewLine + StrScenarioTags + "</xbrli:context>" + Environment.NewLine);
                }
                #endregion
            }

            // The context is written into the document right away, which is why contexts come
            // before units and facts in the output.
            PropPubStrXBRLtags.Append(StrContextTags);

            // This returned string is used directly as the fact's contextRef.
            return StrVal.ToString().Trim();
        }

        /// <summary>
        /// Returns the unit id for a numeric fact and writes the unit definition the first time
        /// that id is used. An unknown id throws an exception, which stops the whole document
        /// build.
        /// </summary>
        private string FunPriCreateUnitTag(ref ClsTagDetails ObjTagDetailsRef, ref ClsUnitScaleDetailsCollection ObjUnitScaleDetailCollRef, string StrUnitId)
        {
            //return unit id for element item
            string StrUnitRefId = string.Empty;
            StringBuilder StrUnitTags = new StringBuilder();
            string StrUnit = StrUnitId;


            // An empty unit id falls back to "INR".
            if (StrUnit == "")
            {
                StrUnit = "INR";//for string and date
            }

            // Unit ids are matched exactly against the loaded unit list. The first match supplies
            // the unit type and its measures.
            IEnumerable<ClsUnitScaleDetails> p = from a in ObjUnitScaleDetailCollRef.PropPubLstUnitScaleDetails where a.PropPubUnitsId == StrUnit select a;

            if (p.Count() > 0)
            {
                if (p.First().PropPubUnitsId == StrUnit)
                {
                    StrUnitRefId = p.First().PropPubUnitsId;
                    // Repeated ids skip the definition and just return the id.
                    if (PropPubLstStrUnitIds.Contains(StrUnitRefId) == false)
                    {
                        PropPubLstStrUnitIds.Add(StrUnitRefId);

                        StrUnitTags.Append(Environment.NewLine + "<xbrli:unit id='" + StrUnitRefId.Trim() + "'>" + Environment.NewLine);
                        // The unit type comparison ignores case. SINGLE writes one measure, and
                        // RATIO writes a numerator and denominator inside a divide.
                        if (p.First().PropPubUnitType.ToUpper() == "SINGLE")
                        {
                            StrUnitTags.Append("<xbrli:measure>" + p.First().PropPubUnitDetail + "</xbrli:measure>" + Environment.NewLine);
                            StrUnitTags.Append("</xbrli:unit>");
                        }
                        else if (p.First().PropPubUnitType.ToUpper() == "RATIO")
                        {
                            StrUnitTags.Append("<xbrli:divide> <xbrli:unitNumerator><xbrli:measure>" + p.First().PropPubNumerator + "</xbrli:measure></xbrli:unitNumerator>" + Environment.NewLine);
                            StrUnitTags.Append("<xbrli:unitDenominator><xbrli:measure>" + p.First().PropPubDenominator + "</xbrli:measure></xbrli:unitDenominator></xbrli:divide>" + Environment.NewLine);
                            StrUnitTags.Append("</xbrli:unit>");
                        }
                    }
                }
            }
            else
            {
                // Raised when neither the mapping's id nor the "INR" default is in the loaded
                // list.
                throw new Exception("Unit Id: " + StrUnit + " does not exists in available unit list.");
            }

            // Appends nothing when the unit was already emitted.
            PropPubStrUnitTags.Append(StrUnitTags);

            // Placed in the fact's unitRef attribute.
            return StrUnitRefId;
        }

        //Function For Calcuating From To Date per period type
        private void FunPriCalcDatePerType(ref DateTime ParamDateTime, int ParamIntType)
        {
            // Moves the date in place to the boundary that the type code selects. Codes not listed
            // leave it unchanged, so code 0 keeps the offset date as it is.
            int IntMonth;
            int IntQuarterlyMonth;
            switch (ParamIntType)
            {
                // Code 1 moves to the first day of the month.
                case 1://Monthly-From
                    ParamDateTime = new DateTime(ParamDateTime.Year, ParamDateTime.Month, 1);
                    break;

                // Code 2 moves to the last day of the month, leap years included. For example,
                // 2024-02-10 becomes 2024-02-29.
                case 2://Monthly-To
                    ParamDateTime = new DateTime(ParamDateTime.Year, ParamDateTime.Month, DateTime.DaysInMonth(ParamDateTime.Year, ParamDateTime.Month));
                    break;

                // Code 3 moves to 1 January of the same year.
                case 3://Calendar year start
                    ParamDateTime = new DateTime(ParamDateTime.Year, 1, 1);
                    break;

                // Code 4 moves to the first day of the calendar quarter.
                case 4://Quarterly-From
                    IntQuarterlyMonth = 1;
                    // Converts the month to a quarter number. For example, month 5 gives ceil(5/3)
                    // = 2, so the date moves to April 1.
                    IntMonth = Convert.ToInt32(Math.Ceiling(ParamDateTime.Month / (double)3));
                    switch (IntMonth)
                    {
                        case 1:
                            IntQuarterlyMonth = 1;
                            break;
                        case 2:
                            IntQuarterlyMonth = 4;
                            break;
                        case 3:
                            IntQuarterlyMonth = 7;
                            break;
                        case 4:
                            IntQuarterlyMonth = 10;
                            break;
                    }
                    // The day is always 1, so the result is the start of the quarter.
                    ParamDateTime = new DateTime(ParamDateTime.Year, IntQuarterlyMonth, 1);
                    break;

                case 5:
                    // Code 5 moves to 1 April of the year that began in April. For example,
                    // 2024-02-15 becomes 2023-04-01 and 2024-06-15 becomes 2024-04-01.
                    ParamDateTime = ParamDateTime.Month < 4 ? new DateTime(ParamDateTime.Year - 1, 4, 1) : new DateTime(ParamDateTime.Year, 4, 1);
                    break;

                case 6:
                    // Code 6 moves to 1 October of the previous year for January to March, and of
                    // the same year otherwise. For example, 2024-02-15 becomes 2023-10-01 and
                    // 2024-06-15 becomes 2024-10-01.
                    ParamDateTime = ParamDateTime.Month < 4 ? new DateTime(ParamDateTime.Year - 1, 10, 1) : new DateTime(ParamDateTime.Year, 10, 1);
                    break;

                case 7:
                    // Code 7 moves April to August dates to the end of their month. Other months
                    // go to 30 September of the April-starting year. For example, 2024-02-10
                    // becomes 2023-09-30 and 2024-11-10 becomes 2024-09-30.
                    ParamDateTime = (ParamDateTime.Month >= 4 && ParamDateTime.Month <= 8) ?
                        new DateTime(ParamDateTime.Year, ParamDateTime.Month, DateTime.DaysInMonth(ParamDateTime.Year, ParamDateTime.Month)) :
                        new DateTime(ParamDateTime.Month < 4 ? ParamDateTime.Year - 1 : ParamDateTime.Year, 9, 30);
                    break;

                case 8:
                    // Code 8 moves to 1 July of the previous year for January to June, and of the
                    // same year from July on. For example, 2024-03-01 becomes 2023-07-01.
                    ParamDateTime = ParamDateTime.Month < 7 ? new DateTime(ParamDateTime.Year - 1, 7, 1) : new DateTime(ParamDateTime.Year, 7, 1);
                    break;

                case 9:
                    // Code 9 moves to 31 March of the previous year for January to March, and of
                    // the same year from April on.
                    ParamDateTime = ParamDateTime.Month < 4 ? new DateTime(ParamDateTime.Year - 1, 3, DateTime.DaysInMonth(ParamDateTime.Year, 3)) : new DateTime(ParamDateTime.Year, 3, DateTime.DaysInMonth(ParamDateTime.Year, 3));
                    break;

                case 10:
                    // Code 10 moves days 1 to 15 to the 15th and later days to the month's last
                    // day.
                    ParamDateTime = ParamDateTime.Day > 15 ? new DateTime(ParamDateTime.Year, ParamDateTime.Month, DateTime.DaysInMonth(ParamDateTime.Year, ParamDateTime.Month)) : new DateTime(ParamDateTime.Year, ParamDateTime.Month, 15);
                    break;

                case 11:
                    // Code 11 moves days 1 to 15 to the 1st and later days to the 16th, so codes
                    // 11 and 10 together mark half-month spans.
                    ParamDateTime = ParamDateTime.Day <= 15 ? new DateTime(ParamDateTime.Year, ParamDateTime.Month, 1) : new DateTime(ParamDateTime.Year, ParamDateTime.Month, 16);
                    break;
            }
        }

        /// <summary>
        /// Fills the tag's from and to period strings as yyyyMMdd. It starts from
        /// PropPubDTAsOfDate, shifts by the mapping's year, month and day offsets, then snaps to a
        /// boundary with FunPriCalcDatePerType. It must run before FunPriCreateContext, which reads
        /// these strings.
        /// </summary>
        private void FunPriGetDate(ref ClsTagDetails ObjClsTagDetailRef, ClsMappingEle ObjXmlNodeRow)
        {
            DateTime DTFrom;
            DateTime DTTo;

            // The period type comparison ignores case. An instant gets an empty from-date, which
            // FunPriCreateContext reads as an "asof" context.
            if (ObjClsTagDetailRef.PropPubStrPeriodType.ToUpper() == "INSTANT")
            {
                ObjClsTagDetailRef.PropPubDTDateFrom = "";//for instant flow from should be blank
            }
            else
            {
                // Offsets are applied as years, then months, then days. For example, as-of
                // 2024-03-31 with month offset -1 gives 2024-02-29. Type 1 then turns that into
                // 20240201.
                var p = PropPubDTAsOfDate;
                p = p.AddYears(ObjXmlNodeRow.PropPubIntFY);
                p = p.AddMonths(ObjXmlNodeRow.PropPubIntFM);
                DTFrom = p.AddDays(ObjXmlNodeRow.PropPubIntFD);
                // FT selects the boundary for the start date. TT below selects it for the end
                // date.
                FunPriCalcDatePerType(ref DTFrom, ObjXmlNodeRow.PropPubIntFT);
                ObjClsTagDetailRef.PropPubDTDateFrom = DTFrom.ToString("yyyyMMdd");
            }
            //To
            {
                // The to-date is always computed, so every context has at least an end or instant
                // date.
                var p = PropPubDTAsOfDate;
                p = p.AddYears(ObjXmlNodeRow.PropPubIntTY);
                p = p.AddMonths(ObjXmlNodeRow.PropPubIntTM);
                DTTo = p.AddDays(ObjXmlNodeRow.PropPubIntTD);
                FunPriCalcDatePerType(ref DTTo, ObjXmlNodeRow.PropPubIntTT);
                ObjClsTagDetailRef.PropPubDTDateTo = DTTo.ToString("yyyyMMdd");
            }
        }

        /// <summary>
        /// Returns the exponent i for which the multiplier equals 10^i, as text, so "1000" gives
        /// "3". It returns "INF" for "0" or when no power from 10^-10 to 10^9 matches.
        /// </summary>
        private string GetDecimals(string objDecimal)
        {
            // A multiplier of "0" skips the search and gives "INF".
            if (objDecimal != "0")
            {
                // The comparison needs an exact double match with Math.Pow, so only exact powers
                // of ten are recognised.
                for (int i = -10; i < 10; i++)
                {
                    if (double.Parse( objDecimal.ToString()) == Math.Pow(10, i))
                    {
                        return i.ToString();
                    }
                }
            }
            // Also returned when the multiplier is not an exact power of ten, such as "5".
            return "INF";
        }

        /// <summary>
        /// Computes the decimals attribute for a numeric fact. It takes the negated power of ten of
        /// the multiplier and adds the number of digits after the point in the reported text. For
        /// example, multiplier "1000" with value "12.5" gives -3 + 1 = "-2".
        /// </summary>
        private string GetDecimals(string objDecimal, string Val)
        {
            // Stays 0 when the multiplier is not a power of ten in the searched range, including
            // "0".
            int IntColDecimal = 0;
            // The multiplier must parse as a double, or double.Parse throws and the document build
            // stops.
            for (int i = -10; i < 10; i++)
            {
                if (double.Parse(objDecimal.ToString()) == Math.Pow(10, i))
                {
                    IntColDecimal = -i;
                    break;
                }
            }
            decimal result;
            // Text that does not parse as a decimal counts no fraction digits.
            bool isDecimal = decimal.TryParse(Val, out result);
            if (isDecimal)
            {
                // Fraction digits are counted from the original text, so "12.50" adds 2 even
                // though the trailing zero carries no value.
                if (Val.Split('.').Count() > 1)
                {
                    // Example: multiplier "1" with value "3.25" gives 0 + 2 = "2".
                    return (IntColDecimal + Val.Split('.')[1].Length).ToString();
                }
                else
                {
                    return IntColDecimal.ToString();
                }
            }
            else
                return IntColDecimal.ToString();
        }

        /// <summary>
        /// Gives the value as it goes into the document: the staging value times the multiplier,
        /// with up to ten fraction digits and no trailing zeros. A multiplier of "0", or a value
        /// that is not numeric, returns the text unchanged.
        /// </summary>
        private string GetReportedVal(string objDecimal, string Val)
        {
            if (objDecimal != "0")
            {
                decimal result;
                bool isDecimal = decimal.TryParse(Val, out result);
                if (isDecimal)
                {
                    // For example, "12.5" times "1000" gives 12500.0, which is written as "12500".
                    // The multiplier must convert to decimal, or Convert.ToDecimal throws.
                    decimal ResultantValue = result * Convert.ToDecimal(objDecimal);
                    string Value = "";
                    // The "#" format produces an empty string for zero, so zero is written as "0"
                    // explicitly.
                    if (ResultantValue == 0)
                    {
                        Value = "0";
                    }
                    else
                    {
                        // Values with a magnitude below one come out without a leading zero, so
                        // 0.5 is written as ".5".
                        Value = ResultantValue.ToString("#.##########");
                    }
                    return Value;
                }
            }
            // Non-numeric text reaches this point unscaled.
            return Val;
        }

        /// <summary>
        /// Turns a 1-based column number into spreadsheet letters using base 26 with no zero digit.
        /// Zero or a negative number gives an empty string.
        /// </summary>
        private string GetColumnForExcel(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;
            int modulo;

            // Example: 28 gives modulo 1, so "B", and leaves (28-1)/26 = 1. That gives modulo 0,
            // so "A", and the result is "AB".
            while (dividend > 0)
            {
                // The -1 maps 1 to 'A' and 26 to 'Z', and keeps 26 from rolling over to a new
                // letter.
                modulo = (dividend - 1) % 26;
                // Each new letter is put in front, because the lowest digit is worked out first.
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                // Subtracting the remainder first makes the division exact before moving to the
                // next letter.
                dividend = (int)((dividend - modulo) / 26);
            }

            return columnName;
        }

        /// <summary>
        /// Expands a formula template whose '~'-separated pieces may hold "{n" column markers into
        /// a formula with column letters. For example, "=SUM(~{3~}1:~{3~}5)" becomes "=SUM(C1:C5)".
        /// </summary>
        private string GetExcelFormula(string StrFormula)
        {
            StringBuilder StrBuilder = new StringBuilder();
            // Each piece is handled on its own, so a marker's closing '}' must sit at the start of
            // the next piece.
            string[] StrArrayFormula = StrFormula.Split('~');
            foreach (string Str in StrArrayFormula)
            {
                // Only the text before and right after the first '{' is used. The text after it
                // must parse as an integer on its own, or int.Parse throws.
                string[] StrUseFormulaTags = Str.Split('{');
                if (StrUseFormulaTags.Count() > 1)
                {
                    // Any '}' in the prefix is removed, and the number becomes letters through
                    // GetColumnForExcel.
                    StrBuilder.Append(StrUseFormulaTags[0].Replace("}", "") + GetColumnForExcel(int.Parse(StrUseFormulaTags[1])));
                }
                else
                {
                    // Pieces without a marker are copied with their '}' characters removed, which
                    // drops the brace left over from the previous marker.
                    StrBuilder.Append(Str.Replace("}", ""));
                }
            }
            return StrBuilder.ToString();
        }

        /// <summary>
        /// Keeps only characters that Char.IsLetterOrDigit accepts, which includes non-Latin
        /// letters. For example, "Total - A1" gives "TotalA1".
        /// </summary>
        private string GetStringWithoutSpacelChar(string StrVal)
        {
            return new string(StrVal.Where(c => Char.IsLetterOrDigit(c))
                     .ToArray());
        }

        //This function deletes the elements belonging to 2nd halfyearly period of a halfyearly unit if user generated return after 31st March.
        public void Remove2ndHalfYrlyElements(string fileName)
        {
            // Acts only when the as-of month is April to September. Other as-of dates leave the
            // file untouched.
            if (PropPubDTAsOfDate.Month < 10 && PropPubDTAsOfDate.Month > 3)
            {
                // Two copies of the as-of date, so each can be snapped on its own.
                DateTime halfYrlyFrom = new DateTime(PropPubDTAsOfDate.Year, PropPubDTAsOfDate.Month, PropPubDTAsOfDate.Day);
                DateTime halfYrlyTo = new DateTime(PropPubDTAsOfDate.Year, PropPubDTAsOfDate.Month, PropPubDTAsOfDate.Day);

                // Type 6 gives 1 October of the same year and type 2 gives the end of the as-of
                // month. For example, as-of 2024-06-30 gives 20241001 and 20240630.
                FunPriCalcDatePerType(ref halfYrlyFrom, 6);//FromDate
                FunPriCalcDatePerType(ref halfYrlyTo, 2);//ToDate

                // Matches the id prefix FunPriCreateContext builds for durations. Any dimensional
                // suffix after it is still caught by the StartsWith tests below.
                string context2ndHalfYearly = "fromto" + "_" + halfYrlyFrom.ToString("yyyyMMdd") + "_" + halfYrlyTo.ToString("yyyyMMdd");

                // Works on the saved file at the given path, so the document must already have
                // been written there.
                XDocument doc = XDocument.Load(fileName);

                // Removes every context element at any depth whose id starts with the prefix.
                doc.Descendants().Where(context => context.Name.LocalName.Equals("context") &&
                    context.Attribute("id").Value.StartsWith(context2ndHalfYearly)).Remove();//Deletes 2nd halfyearly context

                // Removes every element at any depth whose contextRef starts with the prefix, so
                // no fact is left pointing at a removed context.
                doc.Descendants().Where(context => context.Attribute("contextRef") != null &&
                    context.Attribute("contextRef").Value.StartsWith(context2ndHalfYearly)).Remove();//Deletes 2nd halfyearly element

                // Overwrites the same file.
                doc.Save(fileName);
            }
        }
        #endregion

        /// <summary>
        /// Builds the staging path from two application settings, the return id and "Staging.xml",
        /// then passes the regenerated staging document to the overload that does the work.
        /// </summary>
        public void FunPubCreateInstanceDoc()
        {
            // Only used to regenerate the staging XML before the real build begins.
            ClsStaging objClsInputXml = new ClsStaging();

            // The two settings are concatenated directly, so the separator between them has to
            // come from the configured values.
            XDocument XDocInputXml = objClsInputXml.FunPubReGenerateStagingXmlWithoutGroups(ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "/" + PropPubStrReturnId + "/Staging.xml");
            FunPubCreateInstanceDoc(XDocInputXml);
        }

        /// <summary>
        /// Finds the first domain, in any dimension, whose numeric id as text equals DomId. It
        /// returns "dim~dom", or "dim~dom@value" for typed dimensions, which is the entry format
        /// FunPriCreateContext parses.
        /// </summary>
        private string GetDimDomFromIds(IEnumerable<ClsDimDoms> ObjDimDoms, string DomId, string TypeMember)
        {
            // The search runs through the dimensions in order, and the first match wins if a
            // domain id appears more than once.
            foreach (ClsDimDoms Ele in ObjDimDoms)
            {
                foreach (ClsDoms Ele1 in Ele.PropPubLstDoms)
                {
                    if (Ele1.PropPubIntId.ToString() == DomId)
                    {
                        // Typed dimensions carry the row's value after '@'. An empty value gets
                        // skipped when the context is built.
                        if (Ele.PropPubBoolIsTypeDim)
                        {
                            return Ele.PropPubStrDim + "~" + Ele1.PropPubStrDom + "@" + TypeMember;
                        }
                        else
                        {
                            return Ele.PropPubStrDim + "~" + Ele1.PropPubStrDom;
                        }
                    }
                }
            }
            // Returned when no domain has that id.
            return null;
        }

        /// <summary>
        /// Resolves a cell's text to "dim~dom" for dynamic-domain columns. A domain with no
        /// alternate text is matched on its display text instead. The typed '@' form is never
        /// returned here.
        /// </summary>
        private string GetDimDomFromAltTxt(IEnumerable<ClsDimDoms> ObjDimDoms, string AltTxt)
        {
            foreach (ClsDimDoms Ele in ObjDimDoms)
            {
                foreach (ClsDoms Ele1 in Ele.PropPubLstDoms)
                {
                    // The alternate text, when present, replaces the display text for matching. A
                    // domain that has alternate text cannot be matched by its display text.
                    if (Ele1.PropPubStrAltTxt == string.Empty)
                    {
                        if (Ele1.PropPubStrDomText == AltTxt)
                        {
                            return Ele.PropPubStrDim + "~" + Ele1.PropPubStrDom;
                        }
                    }
                    else
                    {
                        if (Ele1.PropPubStrAltTxt == AltTxt)
                        {
                            return Ele.PropPubStrDim + "~" + Ele1.PropPubStrDom;
                        }
                    }
                }
            }
            // Returned when nothing matches. The caller turns this into an exception.
            return null;
        }

        //Main procedure which creates instance document using xml input and mapping info.
        public void FunPubCreateInstanceDoc(XDocument XDocInputXml)
        {
            //Get all presentation relation against selected return id
            IEnumerable<ClsPreLnkBase> ObjPreLnks = new ClsPreLnkBase().FunPubSelectByReturnId(PropPubStrReturnId);

            // Only the element and unit builders are replaced here. The document text, the
            // footnote builder, both id lists and IntDCCnt keep whatever earlier calls on this
            // instance left in them.
            PropPubStrElementTags = new StringBuilder();
            PropPubStrUnitTags = new StringBuilder();
            // Loads the unit list that FunPriCreateUnitTag checks unit ids against.
            ClsUnitScaleDetailsCollection ObjUnitScaleDetails = new ClsUnitScaleDetailsCollection();
            ObjUnitScaleDetails.FunPubFillUnitDetails();

            // The header and root opening tag start the document. Contexts are appended after this
            // as facts are processed.
            PropPubStrXBRLtags.Append("<?xml version='1.0' encoding='UTF-8' ?>" + Environment.NewLine + "<!-- Generated by Contoso iDEAL Application -->" +
                Environment.NewLine + "<xbrli:xbrl " + PropPubStrInstanceNameSpace + Environment.NewLine + " " + PropPubStrTaxonomyNameSpace + ">" + Environment.NewLine +
                "<link:schemaRef xlink:type='simple' xlink:href='" + PropPubStrSchemaRef + "' />" + Environment.NewLine);
            // Each link adds to at most one of these two counters. The checks after the loop throw
            // only when every link fell into the same case.
            int CounterForNoInputData = 0;//Fail-Safe to Check if All data in staging are empty
            int CounterForNoMapping = 0;//Fail-Safe to Check if all presentation linkbases are without mapping
            // Shared across all links, so footnote ids stay distinct for the same element in
            // different tables.
            int CounterForFootNotes = 1;
            // A link either uses column mapping, where each staging row can yield facts for many
            // columns, or code mapping, where each mapping names one staging code.
            foreach (ClsPreLnkBase ObjPreLnk in ObjPreLnks)
            {

                //Get Primary For CurrentRole
                IEnumerable<ClsPriEles> ObjPriEles = new ClsPriEles().FunPubSelectByPreLnkBaseRoleURI(PropPubStrReturnId, ObjPreLnk.PropPubStrRoleURI);

                //Get dimensions and domains per role
                IEnumerable<ClsDimDoms> ObjDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(PropPubStrReturnId, ObjPreLnk.PropPubStrRoleURI);

                //Get mapping information
                if (ObjPreLnk.PropPubBoolIsClmnMap)//If Mapping is Of Column Type
                {
                    // Mappings and staging rows are both selected for this link. The staging rows
                    // are also filtered by the as-of date.
                    IEnumerable<ClsMappingEle> IEnDBMapClmns = new ClsMappingEle().FunPubSelectByPreLnkId(PropPubStrReturnId, ObjPreLnk.PropPubStrRoleURI);
                    // The staging table's columns are named by mapping codes and include a "Code"
                    // column that identifies each row.
                    DataTable DBRows = new ClsStaging().FunPubSelectStagClmnByPreLnkBaseId(XDocInputXml, ObjPreLnk.PropPubIntId, PropPubDTAsOfDate);
                    // A link with no rows counts as having no data, even if it has mappings.
                    if (DBRows == null || DBRows.Rows.Count == 0)
                    {
                        CounterForNoInputData++;
                    }
                    else if (IEnDBMapClmns == null || IEnDBMapClmns.Count() == 0)
                    {
                        CounterForNoMapping++;
                    }
                    else
                    {
                        IEnumerable<ClsMappingEle> IEnDBMapTypedClmns = null;
                        List<ClsMappingEle> ObjTypedClmns = new List<ClsMappingEle>();
                        IEnumerable<ClsMappingEle> ClmnHeaders = null;
                        IEnumerable<ClsMappingEle> RowHeaders = null;
                        // Cells starting with "1~" are the header axis. The primary-element
                        // orientation decides whether those are column or row mappings.
                        if (ObjPreLnk.PropPubBoolIsPriEleVert)
                        {
                            ClmnHeaders = IEnDBMapClmns.Where(a => a.PropPubStrCell.StartsWith("1~"));
                            RowHeaders = IEnDBMapClmns.Where(a => !a.PropPubStrCell.StartsWith("1~"));
                        }
                        else
                        {
                            ClmnHeaders = IEnDBMapClmns.Where(a => !a.PropPubStrCell.StartsWith("1~"));
                            RowHeaders = IEnDBMapClmns.Where(a => a.PropPubStrCell.StartsWith("1~"));
                        }

                        // Marks column mappings that refer to any domain of a typed dimension.
                        // Their cell values become typed member values, not facts.
                        foreach (ClsMappingEle Ele in ClmnHeaders)
                        {
                            if (Ele.PropPubLstDimDoms != null && Ele.PropPubLstDimDoms.Count() > 0)
                            {
                                foreach (string Ele2 in Ele.PropPubLstDimDoms)
                                {
                                    foreach (ClsDimDoms ObjDimDom in ObjDimDoms)
                                    {
                                        // A mapping is added once for each matching domain, so it
                                        // can appear in the list more than once.
                                        if (ObjDimDom.PropPubBoolIsTypeDim)
                                        {
                                            foreach (ClsDoms Ele1 in ObjDimDom.PropPubLstDoms)//Check if atleast 1 dimensional clmn is there 
                                            {
                                                if (Ele1.PropPubIntId.ToString() == Ele2)
                                                {
                                                    ObjTypedClmns.Add(Ele);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Used twice below: to keep these columns out of the fact loop, and to
                        // supply typed values for every fact in a row.
                        IEnDBMapTypedClmns = ObjTypedClmns.AsEnumerable();

                        // Columns that name a dimension are dynamic. Their cell text selects a
                        // domain for each row through GetDimDomFromAltTxt.
                        IEnumerable<ClsMappingEle> ReqClmnDyna = ClmnHeaders.Where(a => a.PropPubStrDim != string.Empty);
                        IEnumerable<ClsMappingEle> ReqRow = RowHeaders;
                        // Only plain column mappings produce facts here, meaning those that are
                        // neither typed nor dynamic. Typed columns are matched by cell.
                        foreach (ClsMappingEle ObjXmlNodeRow in ClmnHeaders.Where(a => IEnDBMapTypedClmns.Count(b => b.PropPubStrCell == a.PropPubStrCell) == 0).Where(a => a.PropPubStrDim == string.Empty))
                        {
                            ClsTagDetails ObjClsTagDetailRef = new ClsTagDetails();
                            // One tag object is made per column and reused for every row, so
                            // values from the previous row stay on it unless overwritten.
                            if (ObjXmlNodeRow.PropPubStrCode == null || ObjXmlNodeRow.PropPubStrCode == string.Empty)
                            {
                                continue;
                            }
                            else if (DBRows.Columns.Contains(ObjXmlNodeRow.PropPubStrCode))
                            {
                                // Counts the facts written for this column.
                                int IntCounter = 0;

                                // A column with a code that is missing from the staging table
                                // throws an exception instead of being skipped.
                                foreach (DataRow Dr in DBRows.Rows)
                                {
                                    IEnumerable<ClsMappingEle> CellMap = null;
                                    // When row mappings exist, only rows whose "Code" matches one
                                    // of them produce facts. The matching row mapping can then
                                    // override the column's settings.
                                    if (ReqRow != null && ReqRow.Count() > 0)
                                    {
                                        // Row mappings are matched on the staging row's "Code"
                                        // value. Only the first match is used further down.
                                        CellMap = ReqRow.Where(d => d.PropPubStrCode == Dr["Code"].ToString());
                                        if (CellMap == null || CellMap.Count() == 0)
                                            continue;
                                    }

                                    string StrElementTag = string.Empty;
                                    // The cell under this column's code is the fact value.
                                    ObjClsTagDetailRef.PropPubStrValue = Dr[ObjXmlNodeRow.PropPubStrCode].ToString();

                                    // Empty cells are skipped before any context or unit is
                                    // created, so blank cells leave nothing in the document.
                                    if (ObjClsTagDetailRef.PropPubStrValue == null || ObjClsTagDetailRef.PropPubStrValue == "")
                                        continue;//null or empty check put inside, so as that context values are avoided

                                    // The dimension order here becomes the context's segment order
                                    // and id suffix order: typed values first, then the column's
                                    // domains, then the row's domains, then dynamic domains.
                                    List<string> ObjDimDomList = new List<string>();
                                    // Each typed column gives one entry per referenced domain,
                                    // carrying this row's value in that column.
                                    if (IEnDBMapTypedClmns != null)
                                    {
                                        foreach (ClsMappingEle Ele1 in IEnDBMapTypedClmns)
                                        {
                                            foreach (string Ele in Ele1.PropPubLstDimDoms)
                                            {
                                                ObjDimDomList.Add(GetDimDomFromIds(ObjDimDoms, Ele, Dr[Ele1.PropPubStrCode].ToString()));
                                            }
                                        }
                                    }

                                    // Fixed domains of the fact column itself.
                                    if (ObjXmlNodeRow.PropPubLstDimDoms.Count() > 0)//Dom Tag
                                    {
                                        foreach (string ele in ObjXmlNodeRow.PropPubLstDimDoms)
                                        {
                                            string StrvalDomId = ele;
                                            ObjDimDomList.Add(GetDimDomFromIds(ObjDimDoms, StrvalDomId, ""));
                                        }
                                    }

                                    // Fixed domains from the matched row mapping.
                                    if (CellMap != null && CellMap.Count() > 0 && CellMap.First().PropPubLstDimDoms != null)
                                    {
                                        foreach (string ele in CellMap.First().PropPubLstDimDoms)
                                        {
                                            string StrvalDomId = ele;
                                            ObjDimDomList.Add(GetDimDomFromIds(ObjDimDoms, StrvalDomId, ""));
                                        }
                                    }

                                    // Each non-empty dynamic cell must resolve to a mapped domain.
                                    // Otherwise the whole build stops with an exception naming the
                                    // text.
                                    if (ReqClmnDyna != null && ReqClmnDyna.Count() > 0)//Dynamic domains taken from column values
                                    {
                                        foreach (ClsMappingEle ObjDynaClmn in ReqClmnDyna)
                                        {
                                            if (Dr[ObjDynaClmn.PropPubStrCode].ToString() != string.Empty)
                                            {
                                                // Matched on alternate text, or on display text when
                                                // a domain has none.
                                                string StrMemId = GetDimDomFromAltTxt(ObjDimDoms, Dr[ObjDynaClmn.PropPubStrCode].ToString());
                                                if (StrMemId == null)
                                                {
                                                    throw new Exception("Dynamic Domain '" + Dr[ObjDynaClmn.PropPubStrCode] + "' not found in mapped domains!!!");
                                                }
                                                ObjDimDomList.Add(StrMemId);
                                            }
                                        }
                                    }

                                    string StrUnitId = string.Empty;
                                    string StrFNCode = string.Empty;

                                    // A matched row mapping that names a primary element supplies
                                    // everything about the fact: the element, multiplier, data and
                                    // period types, date offsets, unit and footnote code.
                                    // Otherwise the column mapping supplies them.
                                    if (CellMap != null && CellMap.Count() > 0 && CellMap.First().PropPubPriEle != string.Empty)
                                    {
                                        // First throws when no primary element of this role has
                                        // the mapped id.
                                        ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary = ObjPriEles.First(a => a.PropPubIntId.ToString() == CellMap.First().PropPubPriEle).PropPubStrPri;
                                        ObjClsTagDetailRef.PropPubIntMultiplier = CellMap.First().PropPubIntMultiplier;
                                        ObjClsTagDetailRef.PropPubBoolIsScenario = ObjPreLnk.PropPubBoolIsScenario;
                                        ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension = ObjDimDomList.AsEnumerable();
                                        ObjClsTagDetailRef.PropPubStrDataType = CellMap.First().PropPubStrDataType;
                                        ObjClsTagDetailRef.PropPubStrPeriodType = CellMap.First().PropPubStrPeriodType;

                                        FunPriGetDate(ref ObjClsTagDetailRef, CellMap.First());
                                        ObjClsTagDetailRef.PropPubObjContextRef = FunPriCreateContext(ref ObjClsTagDetailRef, CellMap.First());
                                        // A non-empty unit-column setting means the unit id is
                                        // read from that staging column for each row. Otherwise
                                        // the fixed unit id is used.
                                        StrUnitId = CellMap.First().PropPubStrClmnUnitId != string.Empty ? Dr[CellMap.First().PropPubStrClmnUnitId].ToString() : CellMap.First().PropPubStrUnitId;
                                        StrFNCode = CellMap.First().PropPubStrFNCode;
                                    }
                                    else
                                    {
                                        // Without a primary element on either mapping, the row
                                        // yields no fact for this column.
                                        if (ObjXmlNodeRow.PropPubPriEle == null || ObjXmlNodeRow.PropPubPriEle == string.Empty)
                                        {
                                            continue;//Continue To Next Node If no Pri-Element is specified
                                        }

                                        ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary = ObjPriEles.First(a => a.PropPubIntId.ToString() == ObjXmlNodeRow.PropPubPriEle).PropPubStrPri;
                                        ObjClsTagDetailRef.PropPubIntMultiplier = ObjXmlNodeRow.PropPubIntMultiplier;
                                        ObjClsTagDetailRef.PropPubBoolIsScenario = ObjPreLnk.PropPubBoolIsScenario;
                                        ObjClsTagDetailRef.PropPubLstXmlNodeTagDimension = ObjDimDomList.AsEnumerable();
                                        ObjClsTagDetailRef.PropPubStrDataType = ObjXmlNodeRow.PropPubStrDataType;
                                        ObjClsTagDetailRef.PropPubStrPeriodType = ObjXmlNodeRow.PropPubStrPeriodType;

                                        FunPriGetDate(ref ObjClsTagDetailRef, ObjXmlNodeRow);
                                        ObjClsTagDetailRef.PropPubObjContextRef = FunPriCreateContext(ref ObjClsTagDetailRef, ObjXmlNodeRow);
                                        StrUnitId = ObjXmlNodeRow.PropPubStrClmnUnitId != string.Empty ? Dr[ObjXmlNodeRow.PropPubStrClmnUnitId].ToString() : ObjXmlNodeRow.PropPubStrUnitId;
                                        StrFNCode = ObjXmlNodeRow.PropPubStrFNCode;
                                    }

                                    // Text, date and token types are written with a context only.
                                    // They get no unit, decimals or footnote, and the value is
                                    // only escaped.
                                    if (ObjClsTagDetailRef.PropPubStrDataType == "stringItemType")//
                                    {
                                        // The single ellipsis character is replaced with three
                                        // dots before escaping.
                                        ObjClsTagDetailRef.PropPubStrValue = ObjClsTagDetailRef.PropPubStrValue.Replace("…", "...");

                                        StrElementTag = "<" + ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary + " contextRef='" + ObjClsTagDetailRef.PropPubObjContextRef + "'>" +
                                        ReplaceXmlChars(ObjClsTagDetailRef.PropPubStrValue.Trim()) + "</" + ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary + ">" + Environment.NewLine;
                                    }
                                    else if (ObjClsTagDetailRef.PropPubStrDataType == "dateTimeItemType")
                                    {
                                        StrElementTag = "<" + ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary + " contextRef='" + ObjClsTagDetailRef.PropPubObjContextRef + "'>" +
                                        ReplaceXmlChars(ObjClsTagDetailRef.PropPubStrValue.Trim()) + "</" + ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary + ">" + Environment.NewLine;
                                    }
                                    else if (ObjClsTagDetailRef.PropPubStrDataType == "dateItemType")
                                    {
                                        StrElementTag = "<" + ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary + " contextRef='" + ObjClsTagDetailRef.PropPubObjContextRef + "'>" +
                                        ReplaceXmlChars(ObjClsTagDetailRef.PropPubStrValue.Trim()) + "</" + ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary + ">" + Environment.NewLine;
                                    }
                                    else if (FunPubGetBaseType(ObjClsTagDetailRef.PropPubStrDataType) == "xbrli:tokenItemType")
                                    {
                                        StrElementTag = "<" + ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary + " contextRef='" + ObjClsTagDetailRef.PropPubObjContextRef + "'>" +
                                        ReplaceXmlChars(ObjClsTagDetailRef.PropPubStrValue.Trim()) + "</" + ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary + ">" + Environment.NewLine;
                                    }
                                    else
                                    {
                                        // Cleared on each numeric row, because the tag object is
                                        // shared across rows and an id from an earlier row would
                                        // otherwise carry over.
                                        ObjClsTagDetailRef.PropPubObjFNIdRef = string.Empty;
                                        //Create footnote if a footnote column is mapped
                                        if (StrFNCode != null && StrFNCode != string.Empty)
                                        {
                                            // The footnote text is read from the mapped footnote
                                            // column of the same row. The counter goes up only
                                            // when a footnote is made.
                                            ObjClsTagDetailRef.PropPubObjFNIdRef = "id_" + FunPriCreateFootnote(Dr[StrFNCode].ToString(), ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary, CounterForFootNotes++);
                                        }

                                        //Function To Add UnitElement And Get UnitElementRefID
                                        ObjClsTagDetailRef.PropPubStrUnitref = FunPriCreateUnitTag(ref ObjClsTagDetailRef, ref ObjUnitScaleDetails, StrUnitId);

                                        // Numeric facts get a unit, a decimals value and an
                                        // optional id for the footnote locator. The decimals value
                                        // comes from the unscaled staging text, while the element
                                        // text is the scaled value from GetReportedVal.
                                        StrElementTag = "<" + ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary + " contextRef='" + ObjClsTagDetailRef.PropPubObjContextRef + "' unitRef='" + ObjClsTagDetailRef.PropPubStrUnitref + "' decimals='" + GetDecimals(ObjClsTagDetailRef.PropPubIntMultiplier, ObjClsTagDetailRef.PropPubStrValue) + (ObjClsTagDetailRef.PropPubObjFNIdRef != null && ObjClsTagDetailRef.PropPubObjFNIdRef != string.Empty ? "' id='" + ObjClsTagDetailRef.PropPubObjFNIdRef : string.Empty) + "'>"
                                           + ReplaceXmlChars(GetReportedVal(ObjClsTagDetailRef.PropPubIntMultiplier, ObjClsTagDetailRef.PropPubStrValue)) + "</" + ObjClsTagDetailRef.PropPubLstXmlNodeTagPrimary + ">" + Environment.NewLine;

                                    }

                                    // Facts are collected in production order. They are added to
                                    // the document only after all links are processed.
                                    PropPubStrElementTags.Append(StrElementTag);

                                    IntCounter++;
                                }
                            }
                            else
                            {
                                // A mapped fact column with no matching staging column stops the
                                // build.
                                throw new Exception("Staging DataBase Does not contains Column as '" + ObjXmlNodeRow.PropPubStrCode + "'");
                            }
                        }
                    }
                }
                else//"Time-Series Table W/ Dimension"//Like Addenda
                {
                    // In this mode, each mapping names one staging row by code, and its "Value"
                    // column holds the fact.
                    IEnumerable<ClsMappingEle> IEnDBMapClmns = new ClsMappingEle().FunPubSelectByPreLnkId(PropPubStrReturnId, ObjPreLnk.PropPubStrRoleURI);
                    DataTable DBRows = new ClsStaging().FunPubSelectStagClmnByPreLnkBaseId(XDocInputXml, ObjPreLnk.PropPubIntId, PropPubDTAsOfDate);
                    if (DBRows == null || DBRows.Rows.Count == 0)
                    {
                        CounterForNoInputData++;
                    }
                    else if (IEnDBMapClmns == null || IEnDBMapClmns.Count() == 0)
                    {
                        CounterForNoMapping++;
                    }
                    else
                    {
                        #region TimeSeries Step2: Input Data Consideration

                        // A new tag object per mapping means no value from one mapping carries
                        // into the next.
                        foreach (ClsMappingEle ObjXmlNodeRow in IEnDBMapClmns)
                        {
                            ClsTagDetails Objtag = new ClsTagDetails();
                            if (ObjXmlNodeRow.PropPubStrCode != null && ObjXmlNodeRow.PropPubStrCode != string.Empty)
                            {
                                // A code may match at most one staging row.
                                IEnumerable<DataRow> DBRowsResult = DBRows.Rows.Cast<DataRow>().Where(dr => dr["Code"].ToString() == ObjXmlNodeRow.PropPubStrCode);
                                // Duplicate codes make the value ambiguous, so the build stops.
                                if (DBRowsResult.Count() > 1)
                                {
                                    throw new Exception("Staging Code '" + ObjXmlNodeRow.PropPubStrCode + "' can not have more than 1 values!");
                                }
                                else if (DBRowsResult.Count() == 1)
                                {
                                    // Only the "Value" column is read in this mode.
                                    Objtag.PropPubStrValue = DBRowsResult.First()["Value"].ToString();
                                }
                            }

                            string StrElementTag = string.Empty;
                            // A missing or empty value is written as "0" when the mapping has a
                            // formula. Otherwise the mapping produces no fact.
                            if (Objtag.PropPubStrValue == null || Objtag.PropPubStrValue == string.Empty)
                            {
                                // The formula text is not evaluated here. It only decides whether
                                // an empty value becomes "0".
                                if (!(ObjXmlNodeRow.PropPubStrFormula == null || ObjXmlNodeRow.PropPubStrFormula == string.Empty))
                                    Objtag.PropPubStrValue = "0";
                                else
                                    continue;
                            }


                            // First throws if the mapped primary element id is not among this
                            // role's elements.
                            Objtag.PropPubLstXmlNodeTagPrimary = ObjPriEles.First(a => a.PropPubIntId.ToString() == ObjXmlNodeRow.PropPubPriEle).PropPubStrPri;
                            Objtag.PropPubIntMultiplier = ObjXmlNodeRow.PropPubIntMultiplier;
                            Objtag.PropPubBoolIsScenario = ObjPreLnk.PropPubBoolIsScenario;
                            // Only explicit "dim~dom" entries are built here. When the mapping has
                            // no domains, the tag keeps its initial dimension list.
                            if (ObjXmlNodeRow.PropPubLstDimDoms.Count() > 0)
                            {
                                List<string> ObjDimDomList = new List<string>();
                                foreach (string ele in ObjXmlNodeRow.PropPubLstDimDoms)
                                {
                                    string StrvalDomId = ele;

                                    foreach (ClsDimDoms Ele in ObjDimDoms)
                                    {
                                        foreach (ClsDoms Ele1 in Ele.PropPubLstDoms)
                                        {
                                            if (Ele1.PropPubIntId.ToString() == StrvalDomId)
                                            {
                                                ObjDimDomList.Add(Ele.PropPubStrDim + "~" + Ele1.PropPubStrDom);
                                            }
                                        }
                                    }
                                }
                                // Every domain with the mapped id is added, searched across all
                                // dimensions of the role.
                                Objtag.PropPubLstXmlNodeTagDimension = ObjDimDomList.AsEnumerable();
                            }
                            Objtag.PropPubStrDataType = ObjXmlNodeRow.PropPubStrDataType;
                            Objtag.PropPubStrPeriodType = ObjXmlNodeRow.PropPubStrPeriodType;


                            // Period strings must be set before the context is looked up or
                            // created.
                            FunPriGetDate(ref Objtag, ObjXmlNodeRow);
                            Objtag.PropPubObjContextRef = FunPriCreateContext(ref Objtag, ObjXmlNodeRow);

                            // The same split by data type as in the column branch. Non-numeric
                            // types get no unit, decimals or footnote.
                            if (Objtag.PropPubStrDataType == "stringItemType")//
                            {
                                Objtag.PropPubStrValue = Objtag.PropPubStrValue.Replace("…", "...");

                                StrElementTag = "<" + Objtag.PropPubLstXmlNodeTagPrimary + " contextRef='" + Objtag.PropPubObjContextRef + "'>" +
                                ReplaceXmlChars(Objtag.PropPubStrValue.Trim()) + "</" + Objtag.PropPubLstXmlNodeTagPrimary + ">" + Environment.NewLine;
                            }
                            else if (Objtag.PropPubStrDataType == "dateTimeItemType")
                            {
                                StrElementTag = "<" + Objtag.PropPubLstXmlNodeTagPrimary + " contextRef='" + Objtag.PropPubObjContextRef + "'>" +
                                ReplaceXmlChars(Objtag.PropPubStrValue.Trim()) + "</" + Objtag.PropPubLstXmlNodeTagPrimary + ">" + Environment.NewLine;
                            }
                            else if (Objtag.PropPubStrDataType == "dateItemType")
                            {
                                StrElementTag = "<" + Objtag.PropPubLstXmlNodeTagPrimary + " contextRef='" + Objtag.PropPubObjContextRef + "'>" +
                                ReplaceXmlChars(Objtag.PropPubStrValue.Trim()) + "</" + Objtag.PropPubLstXmlNodeTagPrimary + ">" + Environment.NewLine;
                            }
                            else if (FunPubGetBaseType(Objtag.PropPubStrDataType) == "xbrli:tokenItemType")
                            {
                                StrElementTag = "<" + Objtag.PropPubLstXmlNodeTagPrimary + " contextRef='" + Objtag.PropPubObjContextRef + "'>" +
                                ReplaceXmlChars(Objtag.PropPubStrValue.Trim()) + "</" + Objtag.PropPubLstXmlNodeTagPrimary + ">" + Environment.NewLine;
                            }
                            else
                            {
                                //Create footnote if a footnote code is mapped
                                if (ObjXmlNodeRow.PropPubStrFNCode != null && ObjXmlNodeRow.PropPubStrFNCode != string.Empty)
                                {
                                    // The footnote text is another staging row, found by the
                                    // footnote code, and its "Value" is used.
                                    IEnumerable<DataRow> DBRowsResult = DBRows.Rows.Cast<DataRow>().Where(dr => dr["Code"].ToString() == ObjXmlNodeRow.PropPubStrFNCode);
                                    if (DBRowsResult != null && DBRowsResult.Count() > 0)
                                    {
                                        // The counter goes up only when the footnote row exists.
                                        Objtag.PropPubObjFNIdRef = "id_" + FunPriCreateFootnote(DBRowsResult.First()["Value"].ToString(), Objtag.PropPubLstXmlNodeTagPrimary, CounterForFootNotes++); ;

                                    }
                                }

                                //Function To Add UnitElement And Get UnitElementRefID
                                Objtag.PropPubStrUnitref = FunPriCreateUnitTag(ref Objtag, ref ObjUnitScaleDetails, ObjXmlNodeRow.PropPubStrUnitId);
                                // The unit comes only from the mapping's fixed unit id in this
                                // mode. An empty id falls back to the default in
                                // FunPriCreateUnitTag.
                                StrElementTag = "<" + Objtag.PropPubLstXmlNodeTagPrimary + " contextRef='" + Objtag.PropPubObjContextRef + "' unitRef='" + Objtag.PropPubStrUnitref + "' decimals='" + GetDecimals(Objtag.PropPubIntMultiplier, Objtag.PropPubStrValue) + (Objtag.PropPubObjFNIdRef != null && Objtag.PropPubObjFNIdRef != string.Empty ? "' id='" + Objtag.PropPubObjFNIdRef : string.Empty) + "'>"
                                  + ReplaceXmlChars(GetReportedVal(Objtag.PropPubIntMultiplier, Objtag.PropPubStrValue)) + "</" + Objtag.PropPubLstXmlNodeTagPrimary + ">" + Environment.NewLine;
                            }

                            PropPubStrElementTags.Append(StrElementTag);
                        }
                        #endregion
                    }
                }
            }

            // With no presentation links at all, both counts are zero, so this first check throws
            // too.
            if (CounterForNoInputData == ObjPreLnks.Count())
            {
                // Every link had empty staging data for the reporting date.
                throw new Exception("Data Repository blank for selected Reporting Date!");
            }
            else if (CounterForNoMapping == ObjPreLnks.Count())
            {
                throw new Exception("None of the presentation linkbases are mapped!");
            }

            // Final assembly after the contexts already written: units, then facts, then one
            // footnoteLink if any footnotes exist, then the closing root tag.
            PropPubStrXBRLtags.Append(PropPubStrUnitTags + PropPubStrElementTags.ToString() +
                (PropPubStrFootnoteTags.ToString() != null && PropPubStrFootnoteTags.ToString() != string.Empty ?
                "<link:footnoteLink xlink:type=\"extended\" xlink:role=\"http://www.xbrl.org/2003/role/link\">" +
                Environment.NewLine + PropPubStrFootnoteTags.ToString() + Environment.NewLine + "</link:footnoteLink>" +
                Environment.NewLine : string.Empty) + "</xbrli:xbrl>");
        }

        /// <summary>
        /// Loads the saved document and, for each group of top-level facts sharing a local name and
        /// contextRef, removes the first one in document order. The file is then saved back in
        /// place.
        /// </summary>
        public void RemoveDuplicate(string fileName)
        {

            XDocument XDocumentSortedXmlDoc = new XDocument();

            // Exceptions from loading, querying or saving are caught and dropped, so the caller
            // gets no error and the file may be left as it was.
            try
            {
                XDocumentSortedXmlDoc = XDocument.Load(fileName);
                // Only direct children of the root that carry a contextRef are considered, so
                // contexts, units and footnote links are never touched.
                IEnumerable<XElement> GetXElement = XDocumentSortedXmlDoc.Root.Elements().Where(a => a.Attribute("contextRef") != null);//Validating xml elements which contain ContextRef


                // Grouping uses the element's local name, so facts with the same local name in
                // different namespaces fall into one group.
                IEnumerable<XElement> GetDuplicates = from Ele in GetXElement
                                                      group Ele by new { Ele.Name.LocalName, ContextRef = Ele.Attribute("contextRef").Value }//Grouping xml elements based on ContextRef
                                                          into Ele1
                                                          where Ele1.Count() > 1
                                                          select Ele1.First();

                //Removing duplicate elements
                foreach (XElement ele in GetDuplicates)
                {
                    // Each removed element is the first of its group. Any other members of that
                    // group stay in the document.
                    ele.Remove();
                }

                // Overwrites the same file.
                XDocumentSortedXmlDoc.Save(fileName);
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Only clears the local reference.
                if (XDocumentSortedXmlDoc != null)
                {
                    XDocumentSortedXmlDoc = null;
                }
            }

        }

        //Returns the base type of the given data type from the taxonomy types schema
        public string FunPubGetBaseType(string elementTag)
        {

            // Stays empty if the schema file is missing or any exception happens. When the file
            // loads but no matching restriction is found, FirstOrDefault sets it to null.
            string StrRetVal = string.Empty;
            // Exceptions, for example from a complexType that has no name attribute, are caught
            // and not rethrown.
            try
            {

                //Getting the taxonomy types schema file
                string StrXsdFilePath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] +
                    PropPubStrReturnId + @"\Taxonomy\core\in-veldalix-rep-types.xsd";

                // The path joins two settings, the return id and a fixed relative path with
                // backslash separators.
                if (File.Exists(StrXsdFilePath))
                {
                    // The schema is loaded from disk on every call, and the main loop calls this
                    // for each non-text fact.
                    XDocument ObjxDoc = XDocument.Load(StrXsdFilePath);

                    //Query for restriction base of the complex type
                    StrRetVal = (from tag in ObjxDoc.Descendants().Where(ct => ct.Name.LocalName.Equals("complexType") && ct.Attribute("name").Value == elementTag).Elements().Elements()
                                 where tag.Name.LocalName.Equals("restriction") && tag.Attribute("base") != null
                                 select tag.Attribute("base").Value).FirstOrDefault();

                }

            }
            catch (Exception ex1)
            {

            }

            // The caller compares this text with "xbrli:tokenItemType", so the prefix used in the
            // schema must match exactly.
            return StrRetVal;

        }
    }
}

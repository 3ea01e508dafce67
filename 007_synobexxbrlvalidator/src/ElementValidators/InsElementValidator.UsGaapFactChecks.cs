/*
 * Private checks that an instance validator runs against reported facts. They test a numeric
 * fact's precision against a number parsed from its prefix, a fact's language against matching
 * facts in a QueryContext, and the HTML in text blocks for forbidden tags, outside links, image
 * sources, nested tables, attributes and characters. They also check the document type and
 * amendment flag elements and the namespace prefix of a qualified-name value. Results come back as
 * int codes, a boolean, or strings; the text block checks return an empty string on a pass and
 * otherwise the offending tag, link or an error code. The methods keep no state between calls
 * beyond logging and only read the class's dataAccess contexts and its btn, AllowedTags,
 * AllowedAttributes and AllowedCharacters collections, while CheckUsGaapFactTextBlockBody runs
 * RemoveComments before scanning so markup inside closed comments is not examined.
 */
using System;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.process;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
    public partial class InsElementValidator : java.lang.Object
    {
        // This method checks decimal appropriate
        private int CheckDecimalAppropriate(Element aa)
        {
            // Returns 1 when the fact's text carries more precision than the number parsed from
            // GetPrefix() allows, or when either value fails to parse, and 0 otherwise.
            logger.log(Level.INFO, "Entering chkDecimalAppropriate method of InsElementValidator.");
            try
            {
                string ab;
                ab = aa.GetText();
                if (ab.Contains("."))
                {
                    string ae;
                    // Counts the digits after the first '.'. For text "12.345" with prefix "2", af
                    // is 3, which exceeds 2, so the method returns 1; with prefix "3" it falls
                    // through to 0.
                    ae = ab.Substring(ab.IndexOf('.') + 1);
                    int af;
                    af = ae.Length;
                    double ag;
                    ag = java.lang.Double.parseDouble(aa.GetPrefix());
                    if (af > ag)
                    {
                        logger.log(Level.INFO, "Exiting chkDecimalAppropriate method of InsElementValidator.");
                        return 1;
                    }
                }
                else
                {
                    long ah;
                    // Without a decimal point the whole text must parse as a long, so text that is
                    // not a plain integer or is too large raises NumberFormatException and returns
                    // 1 through the catch. A value of 0 skips the trailing-zero test and returns
                    // 0.
                    ah = java.lang.Long.parseLong(aa.GetText());
                    long ai;
                    ai = 0;
                    if (ah != ai)
                    {
                        java.lang.Long aj;
                        aj = java.lang.Long.valueOf(java.lang.Long.parseLong(aa.GetText()));
                        int ak = 0;
                        // Counts trailing zeros: the first test reads the original text, later
                        // ones the decimal string of the value divided by ten, so "12000" gives ak
                        // = 3. The nonzero check above matters here, because 0 divided by 10 stays
                        // "0" and the loop would never end.
                        for (; ab.Trim().EndsWith("0", StringComparison.Ordinal); )
                        {
                            long al;
                            long am;
                            am = aj.longValue();
                            long an;
                            an = 10;
                            al = am / an;
                            aj = java.lang.Long.valueOf(al);
                            ab = java.lang.Long.toString(aj.longValue());
                            ak++;
                        }
                        double ao;
                        ao = java.lang.Double.parseDouble(aa.GetPrefix());
                        double ap;
                        ap = -1;
                        // Negating the prefix makes a negative value such as "-4" demand at least
                        // 4 trailing zeros: "12000" has 3, 3 < 4, so it returns 1, while "-3"
                        // returns 0. A zero or positive prefix makes ao non-positive, so this test
                        // never fails.
                        ao = ao * ap;
                        if (ak < ao)
                        {
                            logger.log(Level.INFO, "Exiting chkDecimalAppropriate method of InsElementValidator.");
                            return 1;
                        }
                    }
                }
            }
            catch (java.lang.NumberFormatException ex)
            {
                // Any parse failure, in the text or in GetPrefix(), counts as a failed check
                // instead of propagating to the caller.
                logger.log(Level.ERROR, "Error in chkDecimalAppropriate method of InsElementValidator:", ex);
                return 1;
            }
            logger.log(Level.INFO, "Exiting chkDecimalAppropriate method of InsElementValidator.");
            return 0;
        }

        // This method checks the xml language of the fact in US GAAP mode.
        private int CheckUsGaapXmlLang(Element aa, QueryContext ab)
        {
            logger.log(Level.INFO, "Entering chkUSGAAPXmllang method of InsElementValidator.");
            // A label of "true" exempts the fact outright, and this early return skips the exit
            // log.
            if (aa.GetLabel().Equals("true"))
            {
                return 0;
            }
            else
            {
                // An empty language passes, and so does any value that contains "en-US".
                if (aa.GetTypeReference().Length != 0)
                {
                    string ag;
                    ag = aa.GetTypeReference();
                    if (!ag.Contains("en-US"))
                    {
                        int ae;
                        ae = 0;
                        // A non-English fact is accepted only if ab.Facts() holds a fact with the
                        // same local name and name whose language is exactly "en-US" or empty. A
                        // fact tagged "fr" with an "en-US" twin sets ae to 1 and returns 0. The
                        // fact itself can never satisfy this, since its own language is non-empty
                        // and does not contain "en-US".
                        for (int af = 0; af < ab.Facts().size(); af++)
                        {
                            if (((Element)ab.Facts().get(af)).GetLocalName().Equals(aa.GetLocalName()) && ((Element)ab.Facts().get(af)).GetName().Equals(aa.GetName()))
                            {
                                if (((Element)ab.Facts().get(af)).GetTypeReference().Equals("en-US") || ((Element)ab.Facts().get(af)).GetTypeReference().Equals(""))
                                {
                                    ae = 1;
                                    break;
                                }
                            }
                        }
                        if (ae == 0)
                        {
                            logger.log(Level.INFO, "Exiting chkUSGAAPXmllang method of InsElementValidator.");
                            return 1;
                        }
                    }
                }
                logger.log(Level.INFO, "Exiting chkUSGAAPXmllang method of InsElementValidator.");
                return 0;
            }
        }

        /// <summary>
        /// Returns the first forbidden tag found, otherwise the href value that fails the sec.gov
        /// test, otherwise an empty string.
        /// </summary>
        private string CheckUsGaapFactTextBlock(string aa)
        {
            logger.log(Level.INFO, "Entering chkUSGAAPfactTextBlock method of InsElementValidator.");
            java.util.List ab;
            ab = new java.util.ArrayList();
            // Checks for forbidden tags available under US GAAP
            ab.add("<ACRONYM>");
            ab.add("<APPLET>");
            ab.add("<AREA>");
            ab.add("<BASE>");
            ab.add("<BASEFONT>");
            ab.add("<BDO>");
            ab.add("<BUTTON>");
            ab.add("<COL>");
            ab.add("<COLGROUP>");
            ab.add("<DEL>");
            ab.add("<FIELDSET>");
            ab.add("<FORM>");
            ab.add("<FRAME>");
            ab.add("<FRAMESET>");
            ab.add("<IFRAME>");
            ab.add("<INPUT>");
            ab.add("<INS>");
            ab.add("<LABEL>");
            ab.add("<LEGEND>");
            ab.add("<MAP>");
            ab.add("<META HTTP_EQUIV…>");
            ab.add("<NOFRAMES>");
            ab.add("<NOSCRIPT>");
            ab.add("<OBJECT>");
            ab.add("<OPTION>");
            ab.add("<PARAM>");
            ab.add("<Q>");
            ab.add("<S>");
            ab.add("<SCRIPT>");
            ab.add("<SELECT>");
            ab.add("<SPAN>");
            ab.add("<STYLE>");
            ab.add("<TBODY>");
            ab.add("<TEXTAREA>");
            ab.add("<TFOOT>");
            ab.add("<THEAD>");
            ab.add("<ACRONYM/>");
            ab.add("<APPLET/>");
            ab.add("<AREA/>");
            ab.add("<BASE/>");
            ab.add("<BASEFONT/>");
            ab.add("<BDO/>");
            ab.add("<BUTTON/>");
            ab.add("<COL/>");
            ab.add("<COLGROUP/>");
            ab.add("<DEL/>");
            ab.add("<FIELDSET/>");
            ab.add("<FORM/>");
            ab.add("<FRAME/>");
            ab.add("<FRAMESET/>");
            ab.add("<IFRAME/>");
            ab.add("<INPUT/>");
            ab.add("<INS/>");
            ab.add("<LABEL/>");
            ab.add("<LEGEND/>");
            ab.add("<MAP/>");
            ab.add("<META HTTP_EQUIV…/>");
            ab.add("<NOFRAMES/>");
            ab.add("<NOSCRIPT/>");
            ab.add("<OBJECT/>");
            ab.add("<OPTION/>");
            ab.add("<PARAM/>");
            ab.add("<Q/>");
            ab.add("<S/>");
            ab.add("<SCRIPT/>");
            ab.add("<SELECT/>");
            ab.add("<SPAN/>");
            ab.add("<STYLE/>");
            ab.add("<TBODY/>");
            ab.add("<TEXTAREA/>");
            ab.add("<TFOOT/>");
            ab.add("<THEAD/>");
            // Both the open and the self-closing form of each tag are listed, because matching is
            // on exact substrings.
            ab.add("<HTML>");
            ab.add("<HTML/>");
            ab.add("</NONSENSE>");
            ab.add("<NONSENSE>");
            int ac;
            ac = 0;
            // The text is trimmed and upper-cased before each test, so matching ignores case, but
            // an entry must occur exactly, brackets included; only the bare forms listed here
            // match. The first entry in list order that occurs is returned, not the first tag in
            // the text.
            for (; ac < ab.size(); ac++)
            {
                string ag;
                ag = aa.Trim().ToUpper();
                if (ag.Contains((string)ab.get(ac)))
                {
                    logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlock method of InsElementValidator.");
                    return (string)ab.get(ac);
                }
            }
            string ai;
            ai = aa;
            // Only the first "href" is examined. Its value runs from the next '=' to the next '>',
            // or to the end when there is none, and must begin with a quoted sec.gov address.
            if (ai.Contains("href"))
            {
                // Unlike the tag scan, the search for "href" runs on the raw text, so it is
                // case-sensitive. With no '=' after it, IndexOf gives -1, valueStart is 0 and the
                // value starts with "href" itself, which fails the prefix test. The prefix
                // includes a double quote, so a single-quoted or unquoted value fails too;
                // href="page.htm" returns "page.htm" with its quotes.
                string af;
                af = aa.Substring(aa.IndexOf("href", StringComparison.Ordinal));
                int valueStart;
                valueStart = af.IndexOf('=') + 1;
                int valueEnd;
                valueEnd = af.IndexOf('>', valueStart);
                if (valueEnd == -1)
                {
                    valueEnd = af.Length;
                }
                af = af.Substring(valueStart, valueEnd - valueStart);
                if (!af.StartsWith("\"http://www.sec.gov", StringComparison.Ordinal))
                {
                    logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlock method of InsElementValidator.");
                    return af;
                }
            }
            logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlock method of InsElementValidator.");
            return "";
        }

        /// <summary>
        /// Looks for an element named aa whose text is one of the listed document types, matched
        /// exactly and with case. An element with that name but an unlisted value is skipped, and
        /// the search goes on to later elements.
        /// </summary>
        private string CheckUsGaapDocumentTypeElement(string aa, java.util.List ab)
        {
            logger.log(Level.INFO, "Entering USGAAPchkDocumentTypeElement method of InsElementValidator.");
            java.util.List ac;
            ac = new java.util.ArrayList();
            ac.add("10");
            ac.add("10-K");
            ac.add("10-KT");
            ac.add("10-Q");
            ac.add("10-QT");
            ac.add("20-F");
            ac.add("40-F");
            ac.add("6-K");
            ac.add("8-K");
            ac.add("F-1");
            ac.add("F-10");
            ac.add("F-3");
            ac.add("F-4");
            ac.add("F-9");
            ac.add("S-1");
            ac.add("S-11");
            ac.add("S-3");
            ac.add("S-4");
            ac.add("10/A");
            ac.add("10-K/A");
            ac.add("10-Q/A");
            ac.add("20-F/A");
            ac.add("40-F/A");
            ac.add("6-K/A");
            ac.add("8-K/A");
            ac.add("F-1/A");
            ac.add("F-10/A");
            ac.add("F-3/A");
            ac.add("F-4/A");
            ac.add("F-9/A");
            ac.add("S-1/A");
            ac.add("S-11/A");
            ac.add("S-3/A");
            ac.add("S-4/A");
            ac.add("485BPOS");
            ac.add("497");
            ac.add("N-CSR");
            ac.add("N-CSRS");
            ac.add("N-Q");
            ac.add("N-CSR/A");
            ac.add("N-CSRS/A");
            ac.add("N-Q/A");
            ac.add("NCSR");
            ac.add("Other");
            for (int ad = 0; ad < ab.size(); ad++)
            {
                if (aa.Equals(((Element)ab.get(ad)).GetName()) && ac.contains(((Element)ab.get(ad)).GetText()))
                {
                    java.util.List ae;
                    // Each context whose id equals the element's GetLocalName() is inspected. If
                    // any of them has explicit members on its context attributes or on its
                    // segment, the method returns "1" without the exit log.
                    ae = this.dataAccess.Context().Contexts();
                    for (int af = 0; af < ae.size(); af++)
                    {
                        if (((Element)ab.get(ad)).GetLocalName().Equals(((ContextAnalyzer)ae.get(af)).GetId()))
                        {
                            if (((ContextAnalyzer)ae.get(af)).GetContext().GetAttributes().GetExplicitMembers().size() > 0 || ((ContextAnalyzer)ae.get(af)).GetSegment().GetExplicitMembers().size() > 0)
                            {
                                return "1";
                            }
                        }
                    }
                    logger.log(Level.INFO, "Exiting USGAAPchkDocumentTypeElement method of InsElementValidator.");
                    // A pass returns "0" followed by the document type, so "10-K" gives "010-K":
                    // the first character carries the result and the rest carries the value. When
                    // no element qualifies, plain "1" is returned.
                    return "0" + ((Element)ab.get(ad)).GetText();
                }
            }
            logger.log(Level.INFO, "Exiting USGAAPchkDocumentTypeElement method of InsElementValidator.");
            return "1";
        }

        // This method checks value prefix
        private bool CheckValuePrefix(Element aa, QueryContext ab)
        {
            // True only when the text before the fact's first ':' equals the part after the first
            // ':' of some value in ab.NamespaceAttributes.
            logger.log(Level.INFO, "Entering chkValuePrefix method of InsElementValidator.");
            int ac;
            ac = 0;
            string ai;
            ai = aa.GetText();
            // Text without ':' has no prefix to compare, so the result is false.
            if (!ai.Contains(":"))
            {
                logger.log(Level.INFO, "Exiting chkValuePrefix method of InsElementValidator.");
                return false;
            }
            java.util.Iterator af;
            af = ab.NamespaceAttributes.keySet().iterator();
            for (; af.hasNext(); )
            {
                string ag;
                ag = (string)af.next();
                string ah;
                ah = (string)ab.NamespaceAttributes.get(ag);
                // For text "us-gaap:Assets" and a value "xmlns:us-gaap", both sides are "us-gaap"
                // and ac becomes 1. A value without ':' is compared whole, since IndexOf gives -1
                // and the substring starts at 0. The loop does not stop at a match, so every entry
                // is visited.
                if (ah.Substring(ah.IndexOf(':') + 1).Equals(aa.GetText().Substring(0, aa.GetText().IndexOf(':'))))
                {
                    ac = 1;
                }
            }
            logger.log(Level.INFO, "Exiting chkValuePrefix method of InsElementValidator.");
            return ac != 0;
        }

        // This method returns the fact text block attribute validity check
        // under US GAAP mode.
        private string CheckUsGaapFactTextBlockBody(string aa)
        {
            // The checks run in a fixed order and the first failure decides the returned code, so
            // a block with both a forbidden tag and a bad image reports only "forbiddenTag".
            logger.log(Level.INFO, "Entering chkUSGAAPfactTextBlockBody method of InsElementValidator.");
            // Double quotes become single quotes first, because the src and href scans below find
            // the end of a value at the next single quote.
            aa = aa.Replace("\"", "'");
            aa = this.RemoveComments(aa);
            int ab;
            ab = 0;
            // Returns the first string in btn's order that occurs in the trimmed text.
            for (; ab < btn.size(); ab++)
            {
                string al;
                al = aa.Trim();
                if (al.Contains((string)btn.get(ab)))
                {
                    logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
                    return (string)btn.get(ab);
                }
            }
            // CHECKING THE MISPLACED TAGS IN THE TEXT BLOCK
            java.util.List ag;
            // The same ag list feeds both the case test and the allowed-tag test. Any entry
            // outside AllowedTags gives "forbiddenTag".
            ag = CommonValidator.ExtractTags(aa, "a");
            int ah;
            ah = this.CheckCaseValidity(ag) ? 1 : 0;
            if (ah == 0)
            {
                logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
                return "caseError";
            }
            // CHECKING THE FORBIDDEN TAGS IN THE TEXT BLOCK
            if (!AllowedTags.containsAll(ag))
            {
                logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
                return "forbiddenTag";
            }
            // CHECKING THE IMG LINKS IN THE TEXT BLOCK
            string ai;
            ai = aa;
            // Each src value is read from five characters past "src=", which skips the opening
            // quote, up to the next single quote, so src='img/logo.gif' yields img/logo.gif. The
            // scan then resumes just past that value and its closing quote.
            for (; ai.Contains("src="); )
            {
                int srcStart;
                srcStart = ai.IndexOf("src=", StringComparison.Ordinal);
                string ak;
                ak = ai.Substring(srcStart + 5, ai.IndexOf('\'', srcStart + 6) - (srcStart + 5));
                ai = ai.Substring(ai.IndexOf(ak, StringComparison.Ordinal) + ak.Length + 1);
                // Sources starting with "http" fail. Otherwise the text after the last '.' must be
                // gif, jpeg or jpg in any case: logo.GIF passes, while logo.png returns
                // "imgInvalidFormat". A name with no '.' is compared whole and fails.
                if (ak.StartsWith("http", StringComparison.Ordinal))
                {
                    logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
                    return "invalidSrc";
                }
                ak = ak.Substring(ak.LastIndexOf('.') + 1);
                if (!string.Equals(ak, "gif", StringComparison.OrdinalIgnoreCase) && !string.Equals(ak, "jpeg", StringComparison.OrdinalIgnoreCase) && !string.Equals(ak, "jpg", StringComparison.OrdinalIgnoreCase))
                {
                    logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
                    return "imgInvalidFormat";
                }
            }
            // NOW CHECKING THE HREF CONDITIONS
            ai = aa;
            for (; ai.Contains("href="); )
            {
                int hrefStart;
                hrefStart = ai.IndexOf("href=", StringComparison.Ordinal);
                string ak;
                // Values are read as for src, starting six characters past "href=". Only two kinds
                // of value fail: those starting with "http:" outside the listed sec.gov archive
                // prefix, and those starting with "javascript"; relative links pass.
                ak = ai.Substring(hrefStart + 6, ai.IndexOf('\'', hrefStart + 7) - (hrefStart + 6));
                ai = ai.Substring(ai.IndexOf(ak, StringComparison.Ordinal) + ak.Length + 1);
                if (ak.StartsWith("http:", StringComparison.Ordinal) && !ak.StartsWith("http://www.sec.gov/Archives/edgar/data/", StringComparison.Ordinal))
                {
                    logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
                    return "hrefError";
                }
                if (ak.StartsWith("javascript", StringComparison.Ordinal))
                {
                    logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
                    return "hrefError";
                }
            }
            // CHECK INSIDE TABLE TABLE
            ai = aa;
            for (; ai.Contains("<table"); )
            {
                int tableStart;
                tableStart = ai.IndexOf("<table", StringComparison.Ordinal);
                int aj;
                // Each pass finds an opening "<table", the next "<table" after it and the first
                // "/table>" after it, and the ternary keeps IndexOf from getting a start index
                // past the end of the string, which would throw. For "<table><tr><td><table>" the
                // second opening comes before any close, so "nestedTableError" is returned.
                aj = tableStart + 7 > ai.Length ? -1 : ai.IndexOf("<table", tableStart + 7, StringComparison.Ordinal);
                int ak;
                ak = ai.IndexOf("/table>", tableStart + 6, StringComparison.Ordinal);
                if (aj == -1)
                {
                    break;
                }
                if (aj < ak)
                {
                    logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
                    return "nestedTableError";
                }
                // Skips past "/table>", seven characters long, and looks for the next pair; the
                // scan ends once no later table opens.
                ai = ai.Substring(ak + 7);
            }
            // CHECK THE ATTRIBUTE CONDITION INSIDE THE TAGDATA
            ag = CommonValidator.ExtractTags(aa, "tagData");
            int ap;
            ap = this.CheckAttributeValidity(ag, AllowedAttributes) ? 1 : 0;
            if (ap == 0)
            {
                logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
                return "invalidAttributeError";
            }
            // CHECK THE INVALID CHARACTERS FOR XBRL DISPLAY
            java.util.List an;
            an = this.GetHtmlCharacters(aa);
            // Every value from GetHtmlCharacters must be in AllowedCharacters; reaching the empty
            // return means all checks passed.
            if (!this.AllowedCharacters.containsAll(an))
            {
                logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
                return "invalidCharacterError";
            }
            logger.log(Level.INFO, "Exiting chkUSGAAPfactTextBlockBody method of InsElementValidator.");
            return "";
        }

        /// <summary>
        /// Returns 0 for "true", 1 for "false", and 2 when no element in a non-empty list is named
        /// aa. Other text on a matching element keeps the loop going, and an empty list returns 0.
        /// </summary>
        private int CheckUsGaapAmendmentFlag(string aa, java.util.List ab)
        {
            logger.log(Level.INFO, "Entering USGAAPchkAmendmentFlag method of InsElementValidator.");
            bool found = false;
            for (int ac = 0; ac < ab.size(); ac++)
            {
                if (aa.Equals(((Element)ab.get(ac)).GetName()))
                {
                    found = true;
                    if (((Element)ab.get(ac)).GetText().Equals("true"))
                    {
                        logger.log(Level.INFO, "Exiting USGAAPchkAmendmentFlag method of InsElementValidator.");
                        return 0;
                    }
                    else
                    {
                        if (((Element)ab.get(ac)).GetText().Equals("false"))
                        {
                            return 1;
                        }
                    }
                }
                else if (!found && ac == ab.size() - 1)
                {
                    // This branch runs only for a non-matching element, so 2 needs the last
                    // element to be a non-match with no match before it. If the last element
                    // matches with text other than "true" or "false", the loop ends and 0 is
                    // returned.
                    return 2;
                }
            }
            logger.log(Level.INFO, "Exiting USGAAPchkAmendmentFlag method of InsElementValidator.");
            return 0;
        }

        // This method removes comments in the text block
        private string RemoveComments(string aa)
        {
            logger.log(Level.INFO, "Entering removeCommnents method of InsElementValidator.");
            // The loop stops once either marker is missing or no "-->" follows the first "<!--",
            // so an unclosed "<!--" is left in place.
            for (; aa.Contains("<!--") && aa.Contains("-->"); )
            {
                int commentStart;
                commentStart = aa.IndexOf("<!--", StringComparison.Ordinal);
                int commentEnd;
                // commentEnd is searched from commentStart, so a "-->" that comes before the first
                // "<!--" is ignored. Replace then removes every copy of that exact comment text,
                // so "a<!--x-->b<!--x-->c" becomes "abc" in one pass.
                commentEnd = aa.IndexOf("-->", commentStart, StringComparison.Ordinal);
                if (commentEnd == -1)
                {
                    break;
                }
                string ab;
                ab = aa.Substring(commentStart, commentEnd + 3 - commentStart);
                aa = aa.Replace(ab, "");
            }
            logger.log(Level.INFO, "Exiting removeCommnents method of InsElementValidator.");
            return aa;
        }

        // This method returns the value for the given contextRef
        // as localName~reportValue, or null when no element matches.
        private string GetReportValue(string aa, java.util.List ab)
        {
            logger.log(Level.INFO, "Entering getReportValue method which takes String  & InsElement ArrayList as parameter,of InsElementValidator");
            for (int ac = 0; ac < ab.size(); ac++)
            {
                if (aa.Equals(((Element)ab.get(ac)).GetName()))
                {
                    logger.log(Level.INFO, "Exiting getReportValue method which takes String  & InsElement ArrayList as parameter,of InsElementValidator, return contextRef~reportValue");
                    // Matches the first element whose GetName() equals aa and ignores later ones.
                    // Its GetLocalName() and GetText() are joined with '~', giving for example
                    // "c1~500".
                    return new java.lang.StringBuilder(java.lang.String.valueOf((object)((Element)ab.get(ac)).GetLocalName())).append("~").append(((Element)ab.get(ac)).GetText()).toString();
                }
            }
            logger.log(Level.INFO, "Exiting getReportValue method which takes String  & InsElement ArrayList as parameter,of InsElementValidator, return null");
            return null;
        }
    }
}

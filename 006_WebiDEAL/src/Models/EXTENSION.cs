/*
 * Extension helpers that convert between column numbers and spreadsheet-style letter labels, split
 * cell addresses such as "B12" into their letter and digit parts, and test strings and string
 * lists. The methods are static and independent of each other. The only shared state is the
 * private alphabet string that Chr and Asc index into, which makes those two inverses of each
 * other over 1 to 700 for uppercase labels.
 */
using System;
using System.Collections.Generic;

namespace WebiDEAL.Models
{
    public static class EXTENSION
    {
        private static string alphabets = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public static String Chr(this int p_intByte)
        {
            int a, b;
            // Numbers outside 1 to 700 fall through to the "NA" marker.
            if ((p_intByte > 0) && (p_intByte <= 26))
            {
                return (alphabets[p_intByte - 1]).ToString();
            }
            else if ((p_intByte > 26) && (p_intByte <= 700))
            {
                // For 28, a = floor(27 / 26) = 1 and b = 28 % 26 = 2, giving "AB"; subtracting one
                // before dividing keeps multiples of 26 on the lower first letter.
                a = Convert.ToInt32(Math.Floor((p_intByte - 1) / (26.0)));
                b = p_intByte % 26;

                // A remainder of zero means the last letter is Z, so 52 gives a = 1 and b = 26,
                // which is "AZ".
                if (b == 0)
                    b = 26;
                return (alphabets[a - 1]).ToString() + alphabets[b - 1].ToString();
            }
            else return "NA"; 
        }

        public static int Asc(this string p_strChar)
        {
            // Any length other than one or two returns -1.
            if (p_strChar.Length == 1)
            {
                // Matching ignores case; a character outside A to Z makes IndexOf return -1, so
                // the result is 0.
                return alphabets.IndexOf(p_strChar, StringComparison.CurrentCultureIgnoreCase) + 1;
            }
            else if (p_strChar.Length == 2)
            {
                int a = alphabets.IndexOf(p_strChar[0].ToString(), StringComparison.CurrentCultureIgnoreCase) + 1;
                int b = alphabets.IndexOf(p_strChar[1].ToString(), StringComparison.CurrentCultureIgnoreCase) + 1;
                // Reverses Chr, so "AB" gives 1 * 26 + 2 = 28.
                return a * 26 + b;
            }
            else return -1;
        }

        /// <summary>
        /// Collects only the digits that appear after the first letter, so "B12" gives 12, while
        /// the leading "5" in "5B1" is dropped and the result is 1.
        /// </summary>
        public static int GetRowFromCellAddress(this string cellAddr)
        {
            string r = string.Empty;
            bool alphabetPassed = false;
            foreach (char c in cellAddr)
            {
                int charCode = (int)c;
                if ((charCode >= 65 && charCode <= 91) || (charCode >= 97 && charCode <= 122))
                {
                    alphabetPassed = true;
                }
                if (alphabetPassed)
                {
                    if ((charCode >= 48 && charCode <= 57))
                    {
                        r += c;
                    }
                }
            }
            // An address with no such digits yields row 0.
            if (r == string.Empty)
                return 0;
            else
                return Convert.ToInt32(r);
        }

        /// <summary>
        /// Keeps every letter wherever it appears and drops everything else, so "B12" gives "B" and
        /// "AB3" gives "AB".
        /// </summary>
        public static string GetColumnFromCellAddress(this string cellAddr)
        {
            string r = string.Empty;
            foreach (char c in cellAddr)
            {
                int charCode = (int)c;
                if ((charCode >= 65 && charCode <= 91) || (charCode >= 97 && charCode <= 122))
                {
                    r += c;
                }
            }
            if (r == string.Empty)
                return "";
            else
            {

                return r;
            }
        }

        /// <summary>
        /// Unlike Convert.ToString, which turns null into an empty string, this keeps null as null,
        /// so empty cells stay distinguishable from empty text.
        /// </summary>
        public static string ToNullString(this object excelCellObj)
        {
            if (excelCellObj == null)
                return null;
            else
                return excelCellObj.ToString();
        }

        /// <summary>
        /// Returns true as soon as any character is a letter, so "12a" is true and "" is false.
        /// </summary>
        public static bool IsAlpha(this string expression)
        {

            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }
            bool blnAlpha = false;
            for (int i = 0; i < expression.Length; i++)
            {
                if (Char.IsLetter(expression, i))
                {
                    blnAlpha = true;
                    break;
                }
            }
            return blnAlpha;
        }


        /// <summary>
        /// Compares the lists as multisets: they need equal length, and every item of the first
        /// must pair with a distinct equal item of the second, in any order. {"a","b"} and
        /// {"b","a"} match, but {"a","a"} and {"a","b"} do not, because the second "a" finds no
        /// unused partner.
        /// </summary>
        public static bool eq(this List<string> Lst1, List<string> lst2)
        {
            bool ReturnVal = false;
            // Different counts give false at once, and two empty lists give true.
            if ((Lst1.Count != lst2.Count)) { return ReturnVal; }
            else if (Lst1.Count > lst2.Count) { return ReturnVal; }
            else if (Lst1.Count < lst2.Count) { return ReturnVal; }
            else if (Lst1.Count == 0 || lst2.Count == 0) { return true; }

            if (Lst1.Count == lst2.Count)
            {
                int i = 0;
                bool[] used = new bool[lst2.Count];
                for (int j = 0; j < Lst1.Count; j++)
                {

                    for (int m = 0; m < lst2.Count; m++)
                    {
                        if (!used[m] && Lst1[j] == lst2[m])
                        {
                            // Each element of the second list is matched at most once, so the
                            // count reaches the length only when every element is paired.
                            used[m] = true;
                            i++; if (i == lst2.Count)
                            {
                                ReturnVal = true; return ReturnVal;
                            }
                            // Stops scanning after the first match so that one item of the first
                            // list consumes only one partner; an item with no match leaves the
                            // count short and the result false.
                            break;
                        }
                    }
                }
            }
            return ReturnVal;

        }
    }
}

/*
 * Checks one string against one rule picked by a numeric code. Each case either returns false as
 * soon as the value breaks its rule or breaks out to the final return true, so a value passes when
 * its rule finds nothing wrong. Codes 4 and 6 read iLength, and the other codes ignore it.
 */
using System;
using System.Text.RegularExpressions;

namespace CommonClass
{
    public class ClsValidateData
    {
        /// <summary>
        /// Every numbered code needs a non-null sValue, since each calls Trim, Length or Regex on
        /// it. An unknown code returns true without looking at the value.
        /// </summary>
        public Boolean fn_Validate(String sValue, Int32 iValidType, Int32 iLength)
        {
            switch (iValidType)
            {
                // Mandatory
                // Parameter:    No Other Parameter Is Required     
                case 1:
                    {
                        // Blank or whitespace-only input fails, and so does a value of exactly
                        // "0"; for example, " 0 " trims to "0" and fails.
                        if (sValue.Trim() == "" || sValue.Trim() == "0")
                            return false;
                        break;
                    }
                // Alpha Numeric
                // Parameter:    No Other Parameter Is Required     
                case 2:
                    {
                        // The pattern finds any one character outside a–z and 0–9 in either case,
                        // so "ab12" passes, "ab 12" fails on the space, and an empty string
                        // passes.
                        Match m = Regex.Match(sValue, @"[^a-z0-9]", RegexOptions.IgnoreCase);
                        // The body returns on its first pass, so this loop acts as an if.
                        while (m.Success)
                        {
                            return false;
                            break;
                        }
                        break;
                    }
                //Alphabets
                // Parameter:    No Other Parameter Is Required     
                case 3:
                    {
                        // Letters only: "Abc" passes and "Abc1" fails.
                        Match m = Regex.Match(sValue, @"[^a-z]", RegexOptions.IgnoreCase);
                        while (m.Success)
                        {
                            return false;
                            break;
                        }
                        break;
                    }
                // MaxLength
                // Parameter:    Another Parameter Is Required - Length     
                case 4:
                    {
                        // Fails only when the value is longer than iLength: "abcdef" with iLength
                        // 5 fails, and "abcde" passes.
                        if (sValue.Length > iLength)
                            return false;
                        break;
                    }
                //EmailID
                // Parameter:    No Other Parameter Is Required     
                case 5:
                    const String pattern = @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z";
                    Boolean isMatch = Regex.IsMatch(sValue, pattern, RegexOptions.IgnoreCase);
                    return isMatch;


                // MinLength
                // Parameter:    Another Parameter Is Required - Length     
                case 6:
                    {
                        // Fails only when the value is shorter than iLength: "abc" with iLength 4
                        // fails.
                        if (sValue.Length < iLength)
                            return false;
                        break;
                    }

                //digit
                // Parameter:    No Other Parameter Is Required     
                case 7:
                    {
                        // Digits only: "123" passes, "12.3" and "-1" fail, and an empty string
                        // passes.
                        Match m = Regex.Match(sValue, @"[^0-9]", RegexOptions.IgnoreCase);
                        while (m.Success)
                        {
                            return false;
                            break;
                        }
                        break;
                    }


                // Alphabets with spaces
                // Parameter:    No Other Parameter Is Required     
                case 8:
                    {
                        // Letters and spaces in any amount, matched over the whole value: "Ann
                        // Lee" passes, "Ann-Lee" fails, and an empty string passes.
                        Match m = Regex.Match(sValue, @"^([A-Za-z ]*)$", RegexOptions.IgnoreCase);
                        while (!m.Success)
                        {
                            return false;
                            break;
                        }
                        break;
                    }

                // Password Valid or not
                // Parameter:    No Other Parameter Is Required     
                case 9:
                    {
                        // This match has no IgnoreCase, so the lookaheads need a lowercase letter,
                        // an uppercase letter, a digit and one of the listed symbols. The value
                        // must also be 8 to 15 characters, all from the allowed set: "Abcdef1!"
                        // passes, and "abcdef1!" fails for lack of an uppercase letter.
                        Match m = Regex.Match(sValue, @"^(?=.*[a-z])(?=.*[A-Z])(?=.*\d)(?=.*[$@$!%*#?&^])[A-Za-z\d$@$!%*#?&^]{8,15}$");
                        while (!m.Success)
                        {
                            return false;
                            break;
                        }
                        break;
                    }

                // Alphabets with others
                // Parameter:    No Other Parameter Is Required     
                case 10:
                    {
                        // Letters, digits, dot, hyphen, underscore and space only:
                        // "file_name-2.txt" passes and "a/b" fails.
                        Match m = Regex.Match(sValue, @"^([A-Za-z0-9.\-_ ]*)$", RegexOptions.IgnoreCase);
                        while (!m.Success)
                        {
                            return false;
                            break;
                        }
                        break;
                    }
                // Alphanumeric
                // Parameter:    No Other Parameter Is Required     
                case 11:
                    {
                        // Letters, digits and spaces only, so punctuation such as "a,b" fails.
                        Match m = Regex.Match(sValue, @"^([A-Za-z0-9 ]*)$", RegexOptions.IgnoreCase);
                        while (!m.Success)
                        {
                            return false;
                            break;
                        }
                        break;
                    }
                // Numeric with others
                // Parameter:    No Other Parameter Is Required     
                case 12:
                    {
                        // Digits and dots only, and the number of dots is not checked, so "1.2.3"
                        // and "." both pass.
                        Match m = Regex.Match(sValue, @"^([0-9.]*)$", RegexOptions.IgnoreCase);
                        while (!m.Success)
                        {
                            return false;
                            break;
                        }
                        break;
                    }
                case 13:
                    {
                        // Blank or whitespace-only input fails, but unlike code 1, a value of "0"
                        // passes.
                        if (sValue.Trim() == "" || sValue.Trim() == null)
                            return false;
                        break;
                    }
            }
            return true;

        }
    }
}

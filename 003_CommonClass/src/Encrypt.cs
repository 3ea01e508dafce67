/*
 * XorC scrambles a string by XORing its UTF-16 bytes with those of a key string. Because XOR
 * undoes itself, running it again with the same key restores the text.
 * GetCertificateIdentificationString only wraps a value in fixed markers.
 */
using System;
using System.Text;

namespace CommonClass
{
    public class Encrypt
    {
        public const string sKey1 = "KEY1_PLACEHOLDER";
        public const string sKey2 = "KEY2_PLACEHOLDER";

        /// <summary>
        /// XorC with key one byte
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string XorC(string sData, string sKey)
        {
            string sReturn = "";
            try
            {
                long lBytePos = 0;
                long i;
                byte[] bData = null;
                byte[] bReadData = null;
                byte[] bKeyData = null;
                bool bEncypt = false;

                // Empty data or an empty key gives back this message as the result instead of
                // throwing.
                if (sData.Length == 0 | sKey.Length == 0)
                {
                    sReturn = "Invalid argument(s) used";
                    return sReturn;
                }

                // A leading "xxx" is stripped before the XOR, and this check needs data at least
                // three characters long.
                if (sData.Substring(0, 3) == "xxx")
                {
                    bEncypt = false;
                    sData = sData.Substring(3, sData.Length - 3);
                }
                else
                {
                    bEncypt = true;
                }

                bData = Encoding.Unicode.GetBytes(sData);
                bReadData = Encoding.Unicode.GetBytes(sData);

                bKeyData = Encoding.Unicode.GetBytes(sKey);

                // Only even byte positions change, which are the low byte of each UTF-16
                // character. Each one uses the next even key byte and wraps round, so with key
                // "AB" the characters are XORed with 'A', 'B', 'A', 'B' in turn.
                for (i = bData.GetLowerBound(0); i <= bData.GetUpperBound(0) - 1; i += 2)
                {
                    bReadData[i] = (byte)(bData[i] ^ bKeyData[lBytePos]);
                    lBytePos += 2;
                    if (lBytePos > bKeyData.GetUpperBound(0))
                    {
                        lBytePos = 0;
                    }
                }
                sReturn = Encoding.Unicode.GetString(bReadData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return sReturn;
        }

        public string GetCertificateIdentificationString(string OtherPer)
        {
            string strID = "";
            // For example, "abc" gives "#End#abc#End#".
            strID = "#End#" + OtherPer + "#End#";
            return strID;
        }




    }
}

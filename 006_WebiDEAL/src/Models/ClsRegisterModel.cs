/*
 * Validates and stores a registration key whose decrypted text is an expiry date, and checks that
 * stored key later. FunPubRegister decrypts the given key and parses a date from it. It returns -1
 * if decryption throws or the text is not a date, and -2 if the date is not in the future.
 * Otherwise it writes the still-encrypted key to a LocalMachine registry value. FunPubIsRegistered
 * and FunPubDaysOfRegistered read that same value, decrypt it with the same key string and compare
 * the date with today's date. Registration must therefore succeed before either check can find a
 * value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace WebiDEAL.Models
{
    public class ClsRegisterModel
    {
        private string _RegisterVal;
        [DisplayName("Registration Key")]
        public string PropPubStrRegisterVal
        {
            get { return _RegisterVal; }
            set { _RegisterVal = value; }
        }

        private string _Message;
        public string PropPubStrMessage
        {
            get { return _Message; }
            set { _Message = value; }
        }

        /// <summary>
        /// Returns 1 on success, -1 for an undecryptable or non-date key and -2 for a date at or
        /// before the current moment. Only the caller's encrypted text is stored, never the decoded
        /// date.
        /// </summary>
        public Int32 FunPubRegister(string ParamRegVal)
        {
            string sRegisterVal = string.Empty;
            DateTime dRegisterVal = new DateTime();
            try
            {
                sRegisterVal = CommonClass.EncryptDecrypt.Decrypt(ParamRegVal, "REGISTRATION_KEY_PLACEHOLDER");
            }
            catch
            {
                return -1; // Encrypted Key is invalid
            }

            if (!DateTime.TryParse(sRegisterVal, out dRegisterVal))
            {
                return -1; // Encrypted Key is invalid as Date value is not valid
            }
            else if (dRegisterVal <= DateTime.Now)
            {
                return -2; // Encrypted Key's Date value has expired
            }


            // CreateSubKey opens or creates each level, so the first registration builds the whole
            // path; writing under LocalMachine needs rights to that hive.
            Microsoft.Win32.RegistryKey objRegistry = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE").CreateSubKey("Brarozo").CreateSubKey("WebIdeal");
            objRegistry.SetValue("RegVal", ParamRegVal);
            return 1;
            
        }

        /// <summary>
        /// Any failure, such as a missing path or value, a decryption error or a parse error,
        /// reaches the catch and yields false.
        /// </summary>
        public bool FunPubIsRegistered()
        {
            try
            {
                Microsoft.Win32.RegistryKey objRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Brarozo").OpenSubKey("WebIdeal");
                DateTime dRegisterVal = new DateTime();
                if (DateTime.TryParse(CommonClass.EncryptDecrypt.Decrypt(objRegistry.GetValue("RegVal").ToString(), "REGISTRATION_KEY_PLACEHOLDER"), out dRegisterVal))
                {
                    // Today is cut to midnight by formatting and reparsing, so an expiry dated
                    // today gives 0 days and still counts as valid; an expiry on the 10th checked
                    // on the 11th gives -1, so false.
                    if (dRegisterVal.Subtract(DateTime.Parse(DateTime.Now.ToString("dd-MMM-yyyy"))).Days < 0)
                    {
                        return false; //Validity expired
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns whole days from today's midnight to the stored date, negative once expired, or
        /// -1 when the decrypted text is not a date; without a try block, a missing path or value
        /// throws.
        /// </summary>
        public Int32 FunPubDaysOfRegistered()
        {
            Microsoft.Win32.RegistryKey objRegistry = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("Brarozo").OpenSubKey("WebIdeal");
            DateTime dRegisterVal = new DateTime();
            if (DateTime.TryParse(CommonClass.EncryptDecrypt.Decrypt(objRegistry.GetValue("RegVal").ToString(), "REGISTRATION_KEY_PLACEHOLDER"), out dRegisterVal))
            {
                return dRegisterVal.Subtract(DateTime.Parse(DateTime.Now.ToString("dd-MMM-yyyy"))).Days;
            }
            else
            {
                return -1;
            }
        }
    }
}

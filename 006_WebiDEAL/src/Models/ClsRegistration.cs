using CommonClass;
using System;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Management;
using System.Xml.Linq;
using System.IO;

namespace WebiDEAL.Models
{
    public class ClsRegistration
    {
        /// <summary>
        /// Takes the MAC of the first IP-enabled adapter in WMI enumeration order, with colons
        /// turned into dashes. Returns empty when no adapter is IP-enabled.
        /// </summary>
        private string GetMACAddress()
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            string MACAddress = string.Empty;
            foreach (ManagementObject mo in moc)
            {
                if (MACAddress == string.Empty) // only return MAC Address from first card  
                {
                    if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
                }
                mo.Dispose();
            }
            MACAddress = MACAddress.Replace(":", "-");
            return MACAddress;
        }
        /// <summary>
        /// Check The RegKey is valid or not depending on manual entry
        /// </summary>
        public bool FunPubIsRegistered()
        {
            try
            {
                XDocument xmlKeys = XDocument.Load(ConfigurationManager.AppSettings["RepositoryPath"] + "RegKey.xml");
                return FunPubIsRegistered(xmlKeys.Root.Value);

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The decrypted key has the form "expiry|mac". Failures throw with a distinct message, so
        /// this only ever returns true.
        /// </summary>
        public bool FunPubIsRegistered(string StrRegKey)
        {
            string regValue = string.Empty;
            DateTime expDate = new DateTime();
            string strDeviceKey = string.Empty;
            //Decrypt the Registration Value 
            try
            {
                regValue = EncryptDecrypt.Decrypt(StrRegKey, "<REGISTRATION_KEY_PASSPHRASE>");
                // Anything that does not decrypt, parse as a date, or contain a second segment is
                // reported as an invalid key.
                expDate = DateTime.Parse(regValue.Split('|')[0]);
                strDeviceKey = regValue.Split('|')[1];
            }
            catch
            {
                throw new Exception("Invalid Registration Key!!!");
            }
            //Check if the RegKey is valid with the Present device(system) 
            if (strDeviceKey != GetMACAddress()) { throw new Exception("Registration not valid for current system!!!"); }
            //Chech if the Regkey is valid wrt time and date
            if (expDate < DateTime.Now) { throw new Exception("Registration Expired!!!"); }
            //Check if regkey is valid for the particular systm and depending on the time and date.
            return (strDeviceKey == GetMACAddress()) && (expDate >= DateTime.Now);

        }

        /// <summary>
        /// Register the value with new reg key
        /// </summary>
        /// <param name="ParamRegVal">The Decrypted Value that contains the Reg Key</param>
        public int FunPubRegister(string ParamRegVal)
        {
            string regValue = string.Empty;
            DateTime expDate = new DateTime();
            //Decrypt the Registration Value 
            try
            {
                regValue = EncryptDecrypt.Decrypt(ParamRegVal, "<REGISTRATION_KEY_PASSPHRASE>");
            }
            catch
            {
                return -1;
            }
            // TryParse runs first and short-circuits. A value that is a date with no '|' still
            // throws when indexing segment 1.
            bool isvalid = DateTime.TryParse(regValue.Split('|')[0], out expDate) && (regValue.Split('|')[1] == GetMACAddress());
            //Validate Regkey
            if (!isvalid)
            {
                return -1; // Invalid Key
            }
            //Check if regkey not expired
            if (expDate <= DateTime.Now)
            {
                return -2; // Expired  Key
            }
            //Check if the File exist & save the regkey value otherwise create the file,
            string strFilePath = ConfigurationManager.AppSettings["RepositoryPath"] + "RegKey.xml";
            var xmlKeys = new XDocument();
            if (File.Exists(strFilePath))
            {
                xmlKeys = XDocument.Load(ConfigurationManager.AppSettings["RepositoryPath"] + "RegKey.xml");
            }

            // An existing root keeps its name and only its text is replaced. A new document gets a
            // RegVal root.
            if (xmlKeys.Root != null)
            {
                xmlKeys.Root.Value = ParamRegVal;
            }
            else
            {
                xmlKeys.Add(new XElement("RegVal", ParamRegVal));
            }
            xmlKeys.Save(strFilePath);

            return 1;

        }

    }
}

/*
 * Always returns true without reading the file, the taxonomy path or the requested validation
 * types.
 */
using System;
using System.Xml.XPath;


namespace WebiDEAL.Models
{
    public class InstanceValidate
    {
        public static bool ValidateData(string path, string ValidatorTaxonomiesPath, string[] TypeOfVal) 
        {

            try
            {
                return true;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message);
            }
        }
       
    }
}

using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace WebiDEAL.Models
{
    /// <summary>
    /// Reads and unpacks the taxonomy zip a return is set up from (SharpZipLib; a password may be
    /// empty)
    /// </summary>
    public static class ZipUtil
    {
        /// <summary>
        /// The names of the files in the zip, as paths inside it. The stream is left open.
        /// </summary>
        public static IEnumerable<string> GetZipFileNames(string password, Stream zip)
        {
            List<string> LstNames = new List<string>();
            if (zip.CanSeek)
                zip.Position = 0;
            using (ZipFile ObjZip = new ZipFile(zip))
            {
                ObjZip.IsStreamOwner = false;
                ObjZip.Password = password;
                foreach (ZipEntry entry in ObjZip)
                {
                    if (entry.IsFile)
                        LstNames.Add(entry.Name);
                }
            }
            return LstNames;
        }

        /// <summary>
        /// Unpacks the zip file into outDir, keeping its folders, and deletes the zip afterwards
        /// when deleteZip is set.
        /// </summary>
        public static void UnZipFiles(string zipPath, string outDir, string password, bool deleteZip)
        {
            FastZip ObjFastZip = new FastZip();
            ObjFastZip.Password = password;
            ObjFastZip.ExtractZip(zipPath, outDir, null);
            if (deleteZip)
                File.Delete(zipPath);
        }
    }
}

/*
 * Finds files on disk by name. GetFilePath searches a given directory first and falls back to the
 * application path from SharedDAO. It returns the absolute path with backslashes turned into
 * forward slashes, or the literal string "NULL" when nothing matches. ListFilesAndFolders compares
 * names without regard to case and descends into subdirectories only when the directory it
 * searches lies under the application path. GetFileName strips the directory part from a path.
 */
#pragma warning disable 109, 1591

namespace synobex.xbrl.validator.util
{
  public class FileStructure : global::java.lang.Object
  {
    /// <summary>
    /// str1 is the file name and str2 the starting directory; the order is reversed when they are
    /// passed to ListFilesAndFolders.
    /// </summary>
    public static string GetFilePath(string str1, string str2)
    {
      logger.log((global::org.apache.log4j.Priority) global::org.apache.log4j.Level.INFO, (object) "Entering getFilePath method which has a String as return type ,which takes a String parameter, of FileStructure");
      string str = ListFilesAndFolders(str2, str1);
      if (global::java.lang.String.instancehelper_equals(str, "NULL"))
      {
        str = ListFilesAndFolders(global::synobex.xbrl.validator.dao.SharedDAO.getAPPPATH(), str1);
      }
      fileFound = false;
      logger.log((global::org.apache.log4j.Priority) global::org.apache.log4j.Level.INFO, (object) "Exiting from getFilePath method of FileStructure ");
      // When both searches fail, the result is the literal "NULL", which the replace leaves
      // unchanged.
      return global::java.lang.String.instancehelper_replace(str, '\\', '/');
    }
    
    public static string GetFileName(string str)
    {
      logger.log((global::org.apache.log4j.Priority) global::org.apache.log4j.Level.INFO, (object) "Entering getFileName method of FileStructure");
      string str1 = str;
      if (global::java.lang.String.instancehelper_contains(str, (global::java.lang.CharSequence) "\\"))
      {
        str1 = global::java.lang.String.instancehelper_substring(str, global::java.lang.String.instancehelper_lastIndexOf(str, '\\') + 1);
      }
      // This check runs after the backslash one and overwrites its result. So "a\b/c.xml" gives
      // "c.xml", while "a/b\c.xml" gives "b\c.xml".
      if (global::java.lang.String.instancehelper_contains(str, (global::java.lang.CharSequence) "/"))
      {
        str1 = global::java.lang.String.instancehelper_substring(str, global::java.lang.String.instancehelper_lastIndexOf(str, '/') + 1);
      }
      logger.log((global::org.apache.log4j.Priority) global::org.apache.log4j.Level.INFO, (object) "Exiting getFileName method of FileStructure");
      return str1;
    }
    
    public static string ListFilesAndFolders(string str1, string str2)
    {
      logger.log((global::org.apache.log4j.Priority) global::org.apache.log4j.Level.INFO, (object) "Entering listFilesAndFolders method which takes two String parameters, of FileStructure");
      string str = "NULL";
      global::java.io.File file = new global::java.io.File(str1);
      int i = 0;
      // A missing path or a plain file returns "NULL" at once.
      if (!file.exists() || !file.isDirectory())
      {
        return "NULL";
      }
      global::java.io.File[] files = file.listFiles();
      int j = 0;
      for (; j < files.Length; j++)
      {
        // Plain files in this directory are checked first. The first one whose name equals str2,
        // ignoring case, wins, in the order listFiles returns them.
        if (i == 0 && global::java.lang.String.instancehelper_equals(str, "NULL") && !files[j].isDirectory() && global::java.lang.String.instancehelper_equalsIgnoreCase(str2, files[j].getName()))
        {
          str = files[j].getAbsolutePath();
          i = 1;
          break;
        }
      }
      // Recursion happens only when this directory's path, with separators normalised to slashes,
      // contains the application path. So the fallback search covers the whole tree under the
      // application path, while a directory outside it is searched one level deep.
      if (global::java.lang.String.instancehelper_contains(global::java.lang.String.instancehelper_replace(str1, '\\', '/'), (global::java.lang.CharSequence) global::java.lang.String.instancehelper_replace(global::synobex.xbrl.validator.dao.SharedDAO.getAPPPATH(), '\\', '/')) && i == 0 && global::java.lang.String.instancehelper_equals(str, "NULL"))
      {
        j = 0;
        for (; j < files.Length; j++)
        {
          // Once a subdirectory returns something other than "NULL", the loop keeps running but
          // skips the remaining directories.
          if (i == 0 && global::java.lang.String.instancehelper_equals(str, "NULL"))
          {
            if (files[j].isDirectory())
            {
              str = ListFilesAndFolders(files[j].getAbsolutePath(), str2);
            }
          }
        }
      }
      logger.log((global::org.apache.log4j.Priority) global::org.apache.log4j.Level.INFO, (object) "Exiting from listFilesAndFolders method of FileStructure ");
      return str;
    }
    
    private static global::org.apache.log4j.Logger logger = global::org.apache.log4j.Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.util.FileStructure>.Value);
    
    private static bool fileFound;
    
    public FileStructure()
    {
    }
    
    static FileStructure()
    {
      fileFound = false;
    }
  }
}

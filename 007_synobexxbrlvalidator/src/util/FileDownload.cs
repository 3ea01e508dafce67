/*
 * Downloads a file over HTTP into a local path and records each saved path in a shared download
 * list. DownloadUrlToFile splits a full URL into a base and a file name and passes them to
 * DownloadFileFromBase. DownloadFileFromBase joins them back into a URL, builds the local path and
 * turns any exception from WriteFile into a false result. WriteFile opens the connection through
 * GetHttpConnection, copies the response to disk and then appends the path to the list file. All
 * four methods log through the logger set in the static constructor.
 */
using synobex.xbrl.validator.dao;
using IKVM.Attributes;
using java.io;
using java.net;
using org.apache.log4j;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.util
{
  [SourceFile(null)]
  public class FileDownload : java.lang.Object
  {
    private static Logger logger;

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public static void EnsureInitialized()
    {
    }

    public static bool DownloadUrlToFile(string url, string targetDirectory)
    {
      logger.log(Level.INFO, "Entering download method which takes a String as parameter, of FileDownload");
      int slashIndex = url.LastIndexOf('/');
      if (slashIndex >= 0 && slashIndex < url.Length - 1)
      {
        logger.log(Level.INFO, "Exiting from download method of FileDownload ");
        return DownloadFileFromBase(url.Substring(0, slashIndex), url.Substring(slashIndex + 1), targetDirectory);
      }
      java.lang.System.err.println("Could not figure out local file name for " + url);
      logger.log(Level.INFO, "Exiting from download method of FileDownload ");
      return false;
    }

    /// <summary>
    /// Returns null if the URL cannot be parsed or opened, because the exception is logged and not
    /// rethrown.
    /// </summary>
    public static HttpURLConnection GetHttpConnection(string url)
    {
      logger.log(Level.INFO, "Entering getHttpConnection method of FileDownload");
      HttpURLConnection connection = null;
      try
      {
        URL address = new URL(url);
        connection = (HttpURLConnection) address.openConnection();
      }
      catch (java.lang.Exception ex)
      {
        logger.log(Level.ERROR, "Error in getHttpConnection method, of FileDownload:", ex);
        ex.printStackTrace();
      }
      logger.log(Level.INFO, "Exiting from getHttpConnection method, of FileDownload ");
      return connection;
    }

    [Throws(new string[] {"java.io.IOException"})]
    public static File WriteFile(string url, string filePath)
    {
      logger.log(Level.INFO, "Entering writeFile method which takes Two Strings as parameter, of FileDownload");
      HttpURLConnection connection = GetHttpConnection(url);
      // This is a static setting that covers every HttpURLConnection in the process, not just this
      // one.
      HttpURLConnection.setFollowRedirects(true);
      connection.setDoInput(true);
      connection.setDoOutput(true);
      connection.setUseCaches(true);
      // Sets the method the connection already has, so the request method stays the same.
      connection.setRequestMethod(connection.getRequestMethod());
      InputStream input = null;
      File file = new File(filePath);
      FileOutputStream output = null;
      try
      {
        input = connection.getInputStream();
        output = new FileOutputStream(file);
        int nextByte;
        // Copies one byte at a time until read returns -1 at the end of the stream.
        while ((nextByte = input.read()) != -1)
        {
          output.write(nextByte);
          output.flush();
        }
        output.close();
      }
      finally
      {
        // Input can still be null here if getInputStream threw, so it is closed only when it was
        // opened.
        if (input != null)
          input.close();
        connection.disconnect();
      }
      // The list file is created on first use; after that, each download appends one line to it.
      File downloadList = new File(SharedDAO.getDOWNLOADFILEPATH());
      if (!downloadList.exists())
      {
        downloadList.createNewFile();
        output = new FileOutputStream(downloadList);
      }
      else
      {
        output = new FileOutputStream(downloadList, true);
      }
      // Backslashes become forward slashes before the line is written, so "c:\dl\b.xsd" is
      // recorded as "c:/dl/b.xsd" followed by a newline, encoded with the platform default
      // charset.
      output.write(java.lang.String.instancehelper_getBytes(filePath.Replace("\\", "/") + "\n"));
      output.close();
      logger.log(Level.INFO, "Exiting from writeFile method of FileDownload ");
      return file;
    }

    /// <summary>
    /// targetDirectory is joined to fileName with no separator, so it needs its own trailing
    /// separator: "c:/dl/" with "b.xsd" gives "c:/dl/b.xsd".
    /// </summary>
    public static bool DownloadFileFromBase(string baseUrl, string fileName, string targetDirectory)
    {
      logger.log(Level.INFO, "Entering download method which takes Two Strings as parameter, of FileDownload");
      try
      {
        WriteFile(baseUrl + "/" + fileName, targetDirectory + fileName);
        logger.log(Level.INFO, "Exiting download method which takes Two Strings as parameter, of FileDownload");
      }
      catch (System.Exception ex)
      {
        logger.log(Level.ERROR, "Error in download method of FileDownload:", ex);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Creates the logger that every static method uses, so it is ready before any download starts.
    /// </summary>
    static FileDownload()
    {
      logger = Logger.getLogger(ikvm.@internal.ClassLiteral<FileDownload>.Value);
    }
  }
}

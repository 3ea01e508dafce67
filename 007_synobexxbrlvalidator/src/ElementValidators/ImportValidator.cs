/*
 * Checks the import references of schema documents and records error codes for the problems it
 * finds. ValidateImportForUsGaap walks the schema documents held by the LocalDao and opens an
 * error entry for each one. For each namespace reference it runs two checks: CheckImportLocation
 * judges the import's location string, and CheckImportNamespace looks up the reference's name in
 * the parent collection's links. Both checks return 1 to flag a problem and 0 otherwise. A 1
 * becomes error code 60306 or 62203, with the value or name and the reference depth joined by
 * "!!".
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using ikvm.@internal;
using java.io;
using java.net;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public class ImportValidator : java.lang.Object
	{
		private static Logger log;

		private LocalDao localDao;

		public static void EnsureInitialized()
		{
		}

		/// <summary>
		/// Returns 0 when the parent collection's links contain the reference's name, and 1
		/// otherwise.
		/// </summary>
		private int CheckImportNamespace(LinkReference2 reference, Document document)
		{
			Logger logger = log;
			Level level = Level.INFO;
			object obj = "Entering chkImportNamespace,  of ImportValidator.";

			logger.log(level, obj);
			ElementCollection collection = document.Parent;
			if (collection.GetLinks().contains(reference.GetName()))
			{
				Logger logger2 = log;
				Level level2 = Level.INFO;
				object obj2 = "Exiting chkImportNamespace,  of ImportValidator.";

				logger2.log(level2, obj2);
				return 0;
			}
			Logger logger3 = log;
			Level level3 = Level.INFO;
			object obj3 = "Exiting chkImportNamespace,  of ImportValidator.";

			logger3.log(level3, obj3);
			return 1;
		}

		/// <summary>
		/// Returns 1 when the location looks broken and 0 otherwise; the result depends on the
		/// string's shape, an HTTP probe or the shared href list.
		/// </summary>
		private int CheckImportLocation(string uri)
		{
			HashMap hashMap = new HashMap();
			if (uri.Contains(".xsd") || uri.Contains(".xml"))
			{
				if (uri.Contains("#"))
				{
					// The fragment after the last '#' is tested, and the URI is cut at the first
					// '#'. For example, "a.xsd#x/y" yields the fragment "x/y", which holds '/', so
					// the result is 1.
					string text = uri.Substring(uri.LastIndexOf('#') + 1);
					uri = uri.Substring(0, uri.IndexOf('#'));
					if (text.Contains("(") || text.Contains("\\") || text.Contains("/"))
					{
						hashMap.put(uri, java.lang.Integer.valueOf(1));
						return 1;
					}
				}
			}
			else
			{
				// A location without ".xsd" or ".xml" fails only if it has a '#' plus '(', '\' or
				// '/'. For example, "urn:foo" returns 0.
				if (uri.Contains("#") && (uri.Contains("(") || uri.Contains("\\") || uri.Contains("/")))
				{
					hashMap.put(uri, java.lang.Integer.valueOf(1));
					return 1;
				}
				hashMap.put(uri, java.lang.Integer.valueOf(0));
				return 0;
			}
			if (hashMap.containsKey(uri))
			{
				return 0;
			}
			if (uri.Contains("http:"))
			{
				// Keeps the text after the last ';'; with no ';', LastIndexOf gives -1 and the
				// whole string stays.
				uri = uri.Substring(uri.LastIndexOf(';') + 1);
				// This static setting applies to every HttpURLConnection in the runtime, so
				// redirect responses are returned as they are rather than followed; they are not
				// in the failure list, so they yield 0.
				HttpURLConnection.setFollowRedirects(false);
				string text2 = uri;
				try
				{
					URL url = new URL(text2);
					URLConnection urlConnection = url.openConnection();
					if (urlConnection is HttpURLConnection)
					{
						HttpURLConnection connection = (HttpURLConnection)urlConnection;

						connection.connect();
						int responseCode = connection.getResponseCode();
						connection.disconnect();
						if (responseCode == 400 || responseCode == 401 || responseCode == 403 || responseCode == 404 || responseCode == 410 || responseCode == 500 || responseCode == 501)
						{
							hashMap.put(uri, java.lang.Integer.valueOf(1));
							return 1;
						}
						hashMap.put(uri, java.lang.Integer.valueOf(0));
						return 0;
					}
				}
				catch (IOException)
				{
				}
				// An IOException, or a connection that is not HTTP, counts as a valid location.
				hashMap.put(uri, java.lang.Integer.valueOf(0));
				return 0;
			}

			if (uri.Contains("/"))
			{
				// Only the file name is compared, as a substring of each href. For example,
				// "dir/file.xsd" matches any href containing "file.xsd".
				uri = uri.Substring(uri.LastIndexOf('/') + 1);
				for (int i = 0; i < SharedDAO.getHrefList().size(); i++)
				{
					string value = (string)SharedDAO.getHrefList().get(i);
					if (value.Contains(uri))
					{
						hashMap.put(uri, java.lang.Integer.valueOf(0));
						return 0;
					}
				}
				hashMap.put(uri, java.lang.Integer.valueOf(1));
				return 1;
			}
			// A location with neither '/' nor '\' passes without a lookup.
			if (!uri.Contains("\\"))
			{
				hashMap.put(uri, java.lang.Integer.valueOf(0));
				return 0;
			}
			// Backslash paths must equal an href exactly.
			for (int j = 0; j < SharedDAO.getHrefList().size(); j++)
			{
				if (uri.Equals(SharedDAO.getHrefList().get(j)))
				{
					hashMap.put(uri, java.lang.Integer.valueOf(0));
					return 0;
				}
			}
			hashMap.put(uri, java.lang.Integer.valueOf(1));
			return 1;
		}

		static ImportValidator()
		{
			log = Logger.getLogger(ClassLiteral<InsElementValidator>.Value);
		}

		public ImportValidator(LocalDao localDao)
		{
			this.localDao = localDao;
		}

		public virtual void ValidateImportForUsGaap(HashMap hashMap)
		{
			Logger logger = log;
			Level level = Level.INFO;
			object obj = "Entering validateImportForUSGAAP method,of ImportValidator";

			logger.log(level, obj);
			try
			{
				for (int i = 0; i < this.localDao.SchemaDocuments().size(); i++)
				{
					Document document = (Document)this.localDao.SchemaDocuments().get(i);
					// Imported documents are skipped unless the LocalDao is in import mode.
					if (document.IsImported() && !this.localDao.IsImport())
					{
						continue;
					}
					TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(document.Key()), hashMap);
					for (int j = 0; j < document.Namespaces.size(); j++)
					{
						LinkReference2 reference = (LinkReference2)document.Namespaces.get(j);
						// A null location is reported as 60306, and String.valueOf puts "null" in
						// the detail.
						if (reference.GetValue() == null)
						{
							ErrorModel.AddErrorCode("60306", treeMap, java.lang.String.valueOf((object)reference.GetValue()) + "!!" + reference.GetDepth());
						}
						else if (this.CheckImportLocation(reference.GetValue()) == 1)
						{
							ErrorModel.AddErrorCode("60306", treeMap, java.lang.String.valueOf((object)reference.GetValue()) + "!!" + reference.GetDepth());
						}
						if (this.CheckImportNamespace(reference, document) == 1)
						{
							ErrorModel.AddErrorCode("62203", treeMap, java.lang.String.valueOf((object)reference.GetName()) + "!!" + reference.GetDepth());
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// IKVM maps the .NET exception to its Java form; anything that is not a
				// java.lang.Exception is rethrown, while Java exceptions are logged and stop the
				// remaining documents.
				java.lang.Exception exception = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (exception == null)
				{
					throw;
				}
				Logger logger2 = log;
				Level level2 = Level.ERROR;
				object obj2 = new java.lang.StringBuilder("Error in validateImportForUSGAAP method,of ImportValidator...").append(exception).toString();

				logger2.log(level2, obj2);
				java.lang.Throwable.instancehelper_printStackTrace(exception);
			}
			Logger logger3 = log;
			Level level3 = Level.INFO;
			object obj3 = "Exiting validateImportForUSGAAP method,of ImportValidator";

			logger3.log(level3, obj3);
		}
	}
}

/*
 * Discovers and loads the files an XBRL instance or taxonomy schema depends on, and fills one
 * LocalDao per load. A load call opens the entry file and classifies its root element. It then
 * works outward: first the schemaRef targets of an instance, then the linkbases of the loaded
 * schemas, then imported schemas with their linkbases, then included schemas. Each of these is
 * found through FindFile and parsed by PrepareDataModel. FindFile returns either the "NULL" marker
 * or a "resolvedPath|baseDirectory" pair, and the base half becomes the directory for that file's
 * own references. Within one load, processedFiles and the DAO's Batches2 list stop a file from
 * being parsed twice or looked up again after a failed lookup.
 */
using System;
using synobex.xbrl.validator.connection;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.util;
using ikvm.extensions;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.datamodel
{
	/// <summary>
	/// Each load call replaces dafXBRL and the two error maps, and clears processedFiles on exit,
	/// so these fields describe only the most recent load.
	/// </summary>
	public class DiscoverFiles
	{
		private static Logger log;

		/// <summary>
		/// The DAO being filled by the current load. Every loader method reads its input directory
		/// and document lists and appends to them.
		/// </summary>
		private LocalDao dafXBRL;

		/// <summary>
		/// Lowercased bare file names already parsed or taken from the shared cache during the
		/// current load. The loaders check it before resolving a reference, so a file reached by
		/// several paths is handled once.
		/// </summary>
		private Set processedFiles;

		private PrepareDataModel pdm;

		private HashMap schemaMap;

		private Hashtable fileTable;

		/// <summary>
		/// Connection obtained in initialize. getSchemaList creates its query expressions from it.
		/// </summary>
		private SaxonXQConnection qConnection;

		/// <summary>
		/// Replaced with a fresh expression on each getSchemaList call before the context item is
		/// bound.
		/// </summary>
		private SaxonXQExpression qExpression;

		/// <summary>
		/// FRIS error group for the current load's DAO. Its file entry receives errors found while
		/// opening the entry file.
		/// </summary>
		private HashMap dmty;

		private HashMap dmtyFrta;

		static DiscoverFiles()
		{
			log = Logger.getLogger(typeof(DiscoverFiles));
		}

		/// <summary>
		/// Obtains the XQuery connection and expression through initialize. No load method needs
		/// any further setup call.
		/// </summary>
		public DiscoverFiles()
		{
			this.dafXBRL = null;
			this.processedFiles = new HashSet();
			this.pdm = null;
			this.schemaMap = null;
			this.fileTable = null;
			this.qConnection = null;
			this.qExpression = null;
			this.pdm = new PrepareDataModel();
			this.initialize();
		}

		public static void InitializeStatics()
		{
		}

		/// <summary>
		/// Calls the static PrepareDataModel.readSharedData, so the data it reads does not depend
		/// on this instance or its current load.
		/// </summary>
		public virtual void LoadSharedData()
		{
			DiscoverFiles.log.log(Level.INFO, "Entering loadSharedData method, of DiscoverFiles");
			PrepareDataModel.readSharedData();
			DiscoverFiles.log.log(Level.INFO, "Exiting loadSharedData method, of DiscoverFiles");
		}

		/// <summary>
		/// Returns a new LocalDao each call. A failure inside the load is logged, and the DAO is
		/// still returned with whatever was loaded before the failure.
		/// </summary>
		public virtual LocalDao LoadInlineXbrl(string inXBRL)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering loadiXBRL method, of DiscoverFiles");
			this.dafXBRL = new LocalDao();
			// Records the directory of inXBRL as the DAO's input directory. Relative references in
			// the instance and its schemas are resolved against it later.
			DiscoverFiles.setPath(inXBRL, this.dafXBRL);
			// The FRIS and FRTA groups are created on the new DAO's error store, so errors from
			// earlier loads stay with their own DAOs.
			this.dmty = ErrorModel.AddErrorType("FRIS", this.dafXBRL.Errors());
			this.dmtyFrta = ErrorModel.AddErrorType("FRTA", this.dafXBRL.Errors());
			string message;
			// Only a forward slash counts as a separator here. Example: "in/report.xml" gives
			// "report.xml", while a backslash-only path keeps its full text as the error entry
			// name.
			if (inXBRL.Contains("/"))
			{
				message = inXBRL.Substring(inXBRL.LastIndexOf('/') + 1);
			}
			else
			{
				message = inXBRL;
			}
			TreeMap entryLine = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(message), this.dmty);
			TreeMap entryLine2 = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(message), this.dmtyFrta);
			// Parses the entry file once. The same item is used for root classification and,
			// later, for building the label or taxonomy model.
			XQItem xQItem = XQueryFunctions.getXQItem(inXBRL, entryLine);
			try
			{
				// checkFileType maps the root element name to "instance", "xsd" or "link".
				string fileType = DiscoverFiles.checkFileType(XQueryFunctions.getRoot(xQItem));
				if (fileType.Equals("instance"))
				{
					// Marks the entry file first, so a reference back to it from a schema or
					// linkbase is skipped.
					this.processedFiles.add(FileStructure.GetFileName(inXBRL).ToLower());
					List schemaList = this.getSchemaList(inXBRL);
					// The schemaRef targets must be in SchemaDocuments before the next three
					// steps, because those steps walk that list.
					this.loadPreSchema(schemaList, inXBRL);
					// Linkbases of the directly referenced schemas are loaded first. loadImport
					// then adds imported schemas together with their own linkbases, and
					// loadInclude runs last over every schema collected so far.
					this.loadLinkbase();
					this.loadImport();
					this.loadInclude();
					// The label model is built after all taxonomies and linkbases are in the DAO.
					// The schemaRef list is then passed to the resulting context.
					this.dafXBRL.Context(this.pdm.CreateLabelModel(xQItem, inXBRL, this.dafXBRL));
					this.dafXBRL.Context().incLinkBaseRef(schemaList);
				}
				else if (fileType.Equals("xsd"))
				{
					this.processedFiles.add(FileStructure.GetFileName(inXBRL).ToLower());
					// For a schema entry file, the already parsed item becomes the first schema
					// document. The same linkbase, import and include walk then starts from it.
					this.dafXBRL.SchemaDocuments().add(this.pdm.CreateTaxonomyModelFromXQuery(xQItem, inXBRL, this.dafXBRL));
					this.loadLinkbase();
					this.loadImport();
					this.loadInclude();
				}
				else
				{
					// A "link" result lands here. Nothing further is loaded, and the frta_4.2.2
					// code is recorded against the file in the FRTA group.
					java.lang.System.@out.println("Please input either instance/schema file.");
					ErrorModel.AddErrorCode("frta_4.2.2", entryLine2, "");
				}
			}
			catch (Exception ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in loadiXBRL method of DiscoverFiles:", ex);
				ex.printStackTrace();
			}
			// Clearing the set lets the next load on this instance parse the same files again into
			// its own DAO.
			this.processedFiles.clear();
			DiscoverFiles.log.log(Level.INFO, "Exiting loadiXBRL method, of DiscoverFiles");
			return this.dafXBRL;
		}

		/// <summary>
		/// Performs the same steps as LoadInlineXbrl, differing only in log text, and returns a new
		/// LocalDao each call.
		/// </summary>
		public virtual LocalDao LoadDocument(string inXBRL)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering load method, of DiscoverFiles");
			this.dafXBRL = new LocalDao();
			DiscoverFiles.setPath(inXBRL, this.dafXBRL);
			this.dmty = ErrorModel.AddErrorType("FRIS", this.dafXBRL.Errors());
			this.dmtyFrta = ErrorModel.AddErrorType("FRTA", this.dafXBRL.Errors());
			string message;
			if (inXBRL.Contains("/"))
			{
				message = inXBRL.Substring(inXBRL.LastIndexOf('/') + 1);
			}
			else
			{
				message = inXBRL;
			}
			TreeMap entryLine = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(message), this.dmty);
			TreeMap entryLine2 = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(message), this.dmtyFrta);
			XQItem xQItem = XQueryFunctions.getXQItem(inXBRL, entryLine);
			try
			{
				string fileType = DiscoverFiles.checkFileType(XQueryFunctions.getRoot(xQItem));
				if (fileType.Equals("instance"))
				{
					this.processedFiles.add(FileStructure.GetFileName(inXBRL).ToLower());
					List schemaList = this.getSchemaList(inXBRL);
					this.loadPreSchema(schemaList, inXBRL);
					this.loadLinkbase();
					this.loadImport();
					this.loadInclude();
					this.dafXBRL.Context(this.pdm.CreateLabelModel(xQItem, inXBRL, this.dafXBRL));
					this.dafXBRL.Context().incLinkBaseRef(schemaList);
				}
				else if (fileType.Equals("xsd"))
				{
					this.processedFiles.add(FileStructure.GetFileName(inXBRL).ToLower());
					this.dafXBRL.SchemaDocuments().add(this.pdm.CreateTaxonomyModelFromXQuery(xQItem, inXBRL, this.dafXBRL));
					this.loadLinkbase();
					this.loadImport();
					this.loadInclude();
				}
				else
				{
					java.lang.System.@out.println("Please input either instance/schema file.");
					ErrorModel.AddErrorCode("frta_4.2.2", entryLine2, "");
				}
			}
			catch (Exception ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in load method of DiscoverFiles:", ex);
				ex.printStackTrace();
			}
			this.processedFiles.clear();
			DiscoverFiles.log.log(Level.INFO, "Exiting load method, of DiscoverFiles");
			return this.dafXBRL;
		}

		/// <summary>
		/// Returns the prefix up to and including the last separator, checking forward slashes
		/// before backslashes. Example: "a/b/c.xsd" gives "a/b/". A path with no separator is
		/// returned unchanged, not as an empty string.
		/// </summary>
		public static string GetDirectory(string path)
		{
			if (path.Contains("/"))
			{
				return path.Substring(0, path.LastIndexOf('/') + 1);
			}
			if (path.Contains("\\"))
			{
				return path.Substring(0, path.LastIndexOf('\\') + 1);
			}
			return path;
		}

		/// <summary>
		/// Unlike GetDirectory, this checks backslashes first. With no separator at all, the input
		/// directory is left unset and only a console message is printed.
		/// </summary>
		private static void setPath(string inFileName, LocalDao dmXBRL)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering setPath method, of DiscoverFiles");
			if (inFileName.Contains("\\"))
			{
				dmXBRL.InputDirectory(inFileName.Substring(0, inFileName.LastIndexOf('\\') + 1));
			}
			else if (inFileName.Contains("/"))
			{
				dmXBRL.InputDirectory(inFileName.Substring(0, inFileName.LastIndexOf('/') + 1));
			}
			else
			{
				java.lang.System.@out.println("Please specify absolute path of XBRL document.");
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting setPath method, of DiscoverFiles");
		}

		/// <summary>
		/// Returns "NULL" when the file cannot be found. Otherwise it returns "path|base", where
		/// base is the directory that references inside the found file should be resolved against.
		/// The one exception is a direct hit on disk.
		/// </summary>
		public static string FindFile(string inFileName, string parentPath)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering lookForFile method, of DiscoverFiles");
			java.io.File file = new java.io.File(inFileName);
			// A name that already exists as given, relative to the working directory, is returned
			// as a bare absolute path with no "|" part.
			if (file.exists())
			{
				return file.getAbsolutePath();
			}
			string name;
			if (inFileName.Contains("/"))
			{
				name = inFileName.Substring(inFileName.LastIndexOf('/') + 1);
			}
			else if (inFileName.Contains("\\"))
			{
				name = inFileName.Substring(inFileName.LastIndexOf('\\') + 1);
			}
			else
			{
				name = inFileName;
			}
			// A reference containing "../" replaces the parent path with one climbed up by
			// getAbsolutePath. A reference containing "http" keeps the parent path as given.
			if (inFileName.Contains("../"))
			{
				parentPath = DiscoverFiles.getAbsolutePath(inFileName, parentPath);
			}
			else if (!inFileName.Contains("http"))
			{
				if (inFileName.Contains("/"))
				{
					// Drops everything up to and including the first slash. Example: "./sub/a.xsd"
					// becomes "sub/a.xsd".
					if (inFileName.StartsWith("./", StringComparison.Ordinal) || inFileName.StartsWith("/", StringComparison.Ordinal))
					{
						inFileName = inFileName.Substring(inFileName.IndexOf('/') + 1);
					}
					// Appends the reference's own directory to the parent, using the parent's
					// separator style. Example: parent "C:\tax\" with "sub/a.xsd" gives
					// "C:\tax\sub\".
					if (parentPath.Contains("\\"))
					{
						parentPath = parentPath + inFileName.Substring(0, inFileName.LastIndexOf('/') + 1).Replace("/", "\\");
					}
					else if (inFileName.Contains("/"))
					{
						parentPath = parentPath + inFileName.Substring(0, inFileName.LastIndexOf('/') + 1);
					}
				}
			}
			// Only the bare file name is looked up, inside the adjusted parent directory. The
			// "NULL" text is the not-found marker used throughout this class.
			string text = FileStructure.GetFilePath(FileStructure.GetFileName(name), parentPath);
			if (text.Equals("NULL"))
			{
				// A remote reference is downloaded into the application path. The result then
				// points at the local copy, using forward slashes.
				if (inFileName.Contains("http"))
				{
					FileDownload.DownloadUrlToFile(inFileName, SharedDAO.getAPPPATH() + java.io.File.separator);
					text = SharedDAO.getAPPPATH().Replace('\\', '/') + FileStructure.GetFileName(inFileName);
				}
			}
			if (text.Equals("NULL"))
			{
				// Second fallback: a local-looking name under a remote parent is fetched as parent
				// plus bare name.
				if (parentPath.Contains("http"))
				{
					FileDownload.DownloadUrlToFile(parentPath + name, SharedDAO.getAPPPATH() + java.io.File.separator);
					text = SharedDAO.getAPPPATH().Replace('\\', '/') + FileStructure.GetFileName(name);
				}
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting lookForFile method, of DiscoverFiles");
			// The returned base is the adjusted parentPath, not the directory of the found file.
			// For remote parents, callers use this half as the base for nested references.
			if (text.Equals("NULL"))
			{
				return text;
			}
			return text + "|" + parentPath;
		}

		/// <summary>
		/// Loads the taxonomy for each schemaRef of the instance. Refs that are found become schema
		/// documents, and refs that cannot be found are recorded in Batches2 so that later loaders
		/// skip them.
		/// </summary>
		private void loadPreSchema(List inSchemaList, string inFileName)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering loadPreSchema method, of DiscoverFiles");
			HashMap hashMap = ErrorModel.AddErrorType("USGAAP", this.dafXBRL.Errors());
			TreeMap entryLine = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(inFileName), hashMap);
			string text = null;
			try
			{
				for (int i = 0; i < inSchemaList.size(); i++)
				{
					SchemaRef schemaRef = (SchemaRef)inSchemaList.get(i);
					string text2 = schemaRef.Href();
					// For a remote href, the base directory is the href's own directory part,
					// which is then handed to FindFile as its parent path.
					if (text2.Contains("http"))
					{
						if (text2.Contains("\\"))
						{
							text = text2.Substring(0, text2.LastIndexOf('\\') + 1);
						}
						else if (text2.Contains("/"))
						{
							text = text2.Substring(0, text2.LastIndexOf('/') + 1);
						}
						// When the DAO reports IsUsGaap, a remote href missing from the shared
						// href list gets code 60309 in the USGAAP group and is not loaded.
						if (!SharedDAO.getHrefList().contains(text2) && this.dafXBRL.IsUsGaap())
						{
							ErrorModel.AddErrorCode("60309", entryLine, text2);
							continue;
						}
					}
					else
					{
						text = this.dafXBRL.InputDirectory();
					}
					// A base value read from the schemaRef element by getSchemaList is prefixed to
					// the href before lookup.
					if (schemaRef.Label != null)
					{
						text2 = schemaRef.Label + text2;
					}
					string filePath = DiscoverFiles.FindFile(text2, text);
					string[] array = filePath.Trim().Split('|');
					// Local refs take the found file's directory as their base. Remote refs take
					// the base half returned by FindFile, so their nested references stay relative
					// to the remote location.
					if (!filePath.Equals("NULL"))
					{
						if (!text2.StartsWith("http", StringComparison.Ordinal))
						{
							text = DiscoverFiles.GetDirectory(array[0]);
						}
						else
						{
							text = array[1];
						}
						filePath = array[0];
						Document document = new Document();
						if (filePath.Contains("\\"))
						{
							document.Key(filePath.Substring(filePath.LastIndexOf('\\') + 1));
						}
						else if (filePath.Contains("/"))
						{
							document.Key(filePath.Substring(filePath.LastIndexOf('/') + 1));
						}
						else
						{
							document.Key(filePath);
						}
						// The probe Document carries only the bare file name as its key. The
						// contains check therefore compares it against documents already loaded
						// under that key.
						if (!this.dafXBRL.SchemaDocuments().contains(document))
						{
							this.processedFiles.add(FileStructure.GetFileName(filePath).ToLower());
							this.dafXBRL.SchemaDocuments().add(this.pdm.CreateTaxonomyModel(filePath, this.dafXBRL, text));
						}
					}
					else
					{
						// Batches2 holds lowercased names of files that could not be found. The
						// include, import and linkbase loaders skip any name in it.
						this.dafXBRL.Batches2().add(FileStructure.GetFileName(text2).ToLower());
					}
				}
			}
			catch (Exception ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in loadPreSchema method of DiscoverFiles:", ex);
				HashMap hashMap2 = ErrorModel.AddErrorType("Schema", this.dafXBRL.Errors());
				TreeMap entryLine2 = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(inFileName), hashMap2);
				ErrorModel.AddErrorCode("invalid_file", entryLine2, StringEscapeUtils.escapeHtml(inFileName));
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting loadPreSchema method, of DiscoverFiles");
		}

		/// <summary>
		/// A failure here is only printed. The connection and expression fields then keep their
		/// null values.
		/// </summary>
		private void initialize()
		{
			try
			{
				this.fileTable = new Hashtable();
				this.schemaMap = new HashMap();
				this.qConnection = (SaxonXQConnection)XQueryConnection.getConnection();
				this.qExpression = (SaxonXQExpression)this.qConnection.createExpression();
			}
			catch (Exception ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Removes every "../" from fileName and cuts one trailing segment from path per removal,
		/// plus one more for the trailing separator. It then appends fileName's directory part and
		/// a final separator.
		/// </summary>
		private static string getAbsolutePath(string fileName, string path)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering getAbsolutePath method, of DiscoverFiles");
			int num = 0;
			bool forwardSlash = false;
			try
			{
				while (fileName.Contains("../"))
				{
					fileName = fileName.Remove(fileName.IndexOf("../", StringComparison.Ordinal), 3);
					num++;
				}
				// Example: path "/data/tax/2020/" with "../common/a.xsd" has one removal and two
				// cuts, giving "/data/tax". Adding "/common" and a final "/" then gives
				// "/data/tax/common/".
				for (int i = 0; i < num + 1; i++)
				{
					int num3 = -1;
					if (path.Contains("\\"))
					{
						num3 = path.LastIndexOf('\\');
						forwardSlash = false;
					}
					else if (path.Contains("/"))
					{
						num3 = path.LastIndexOf('/');
						forwardSlash = true;
					}
					// If path runs out of separators, the index is -1 and Substring throws. The
					// exception is logged, and the partly cut path is returned with a separator
					// appended.
					path = path.Substring(0, num3);
				}
				// The directory part is converted to backslashes when the parent path uses them,
				// so the result keeps one separator style.
				if (fileName.Contains("/"))
				{
					if (forwardSlash)
					{
						path = path + "/" + fileName.Substring(0, fileName.LastIndexOf('/'));
					}
					else
					{
						path = path + "\\" + fileName.Substring(0, fileName.LastIndexOf('/')).Replace("/", "\\");
					}
				}
			}
			catch (Exception ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in getAbsolutePath method of DiscoverFiles:", ex);
			}
			if (forwardSlash)
			{
				path += "/";
			}
			else
			{
				path += "\\";
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting getAbsolutePath method, of DiscoverFiles");
			return path;
		}

		/// <summary>
		/// Recursively loads the schemas named by the Note entries. Each newly parsed schema has
		/// its linkbases and its own includes loaded before the next entry is handled.
		/// </summary>
		private void loadIncludeSchema(List includeSchemaRef, string parentFilePath)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering loadIncludeSchema method, of DiscoverFiles");
			string text = null;
			try
			{
				for (int i = 0; i < includeSchemaRef.size(); i++)
				{
					Note note = (Note)includeSchemaRef.get(i);
					// Entries whose text form is empty are ignored.
					if (!note.ToString().Equals(""))
					{
						string text2 = note.GetText();
						text = FileStructure.GetFileName(note.GetText());
						// The skip check uses the lowercased bare file name, so two references to
						// the same file from different folders count as one file.
						if (!this.processedFiles.contains(text.ToLower()) && !this.dafXBRL.Batches2().contains(text.ToLower()))
						{
							// A schema found in the shared cache is reused, not parsed. Only its
							// includes are then walked; its linkbases are not loaded here.
							if (SharedDAO.getSharedHash().containsKey(text))
							{
								Document document = (Document)SharedDAO.getSharedHash().get(text);
								this.dafXBRL.SchemaDocuments().add(document);
								this.processedFiles.add(FileStructure.GetFileName(text).ToLower());
								this.loadIncludeSchema(document.Roles, document.Title);
							}
							else
							{
								string text3 = "NULL";
								// The else-if below can only run when parentFilePath is empty,
								// because text3 still holds "NULL" at that point. An empty parent
								// therefore falls back to the input directory.
								if (!parentFilePath.Equals(""))
								{
									text3 = DiscoverFiles.FindFile(text2, parentFilePath);
								}
								else if (text3.Equals("NULL"))
								{
									text3 = DiscoverFiles.FindFile(text2, this.dafXBRL.InputDirectory());
								}
								if (!text3.Equals("NULL"))
								{
									string defaultPath;
									// When FindFile resolved under a remote parent, the returned
									// base is kept. Otherwise the directory of the found local
									// file is used as the base.
									if (text3.Contains("|http"))
									{
										defaultPath = text3.Split('|')[1];
									}
									else
									{
										defaultPath = DiscoverFiles.GetDirectory(text3.Split('|')[0]);
									}
									text = text.Split('|')[0];
									Document key = new Document();
									if (text.Contains("\\"))
									{
										key.Key(text.Substring(text.LastIndexOf('\\') + 1));
									}
									else if (text.Contains("/"))
									{
										key.Key(text.Substring(text.LastIndexOf('/') + 1));
									}
									else
									{
										key.Key(text);
									}
									// Guards against a file already added under the same key by
									// another path during this load, for example by loadPreSchema.
									if (!this.dafXBRL.SchemaDocuments().contains(key))
									{
										Document document = this.pdm.CreateTaxonomyModel(text3.Split('|')[0], this.dafXBRL, defaultPath);
										this.dafXBRL.SchemaDocuments().add(document);
										// Linkbases are loaded before the file is marked as
										// processed and before its includes are walked.
										this.loadImportLinkbase(document.Links, document.Title);
										this.processedFiles.add(FileStructure.GetFileName(text).ToLower());
										this.loadIncludeSchema(document.Roles, document.Title);
									}
								}
								else
								{
									// A reference that cannot be found is recorded in Batches2 so
									// that later references to the same name are skipped.
									this.dafXBRL.Batches2().add(FileStructure.GetFileName(text).ToLower());
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in loadIncludeSchema method of DiscoverFiles:", ex);
				ex.printStackTrace();
				HashMap hashMap = ErrorModel.AddErrorType("Schema", this.dafXBRL.Errors());
				TreeMap entryLine = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(text), hashMap);
				ErrorModel.AddErrorCode("invalid_file", entryLine, StringEscapeUtils.escapeHtml(ex.getMessage()));
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting loadIncludeSchema method, of DiscoverFiles");
		}

		/// <summary>
		/// Resolves and parses the linkbase files referenced by the loaded context and by each
		/// schema document. Files that cannot be found are recorded in Batches2.
		/// </summary>
		private void loadLinkbase()
		{
			DiscoverFiles.log.log(Level.INFO, "Entering loadLinkbase method, of DiscoverFiles");
			ArrayList arrayList = new ArrayList();
			string text = null;
			ConceptDefinition linkbaseKey = new ConceptDefinition();
			try
			{
				// Context references are resolved against the input directory. They are only
				// collected here and parsed after the schema documents have been handled.
				if (this.dafXBRL.Context() != null)
				{
					for (int i = 0; i < this.dafXBRL.Context().getSchemaList().size(); i++)
					{
						text = ((LinkArc)this.dafXBRL.Context().getSchemaList().get(i)).Href();
						text = DiscoverFiles.FindFile(text, this.dafXBRL.InputDirectory());
						if (!text.Equals("NULL"))
						{
							arrayList.add(text);
						}
						else
						{
							this.dafXBRL.Batches2().add(((LinkArc)this.dafXBRL.Context().getSchemaList().get(i)).Href().ToLower());
						}
					}
				}
				for (int j = 0; j < this.dafXBRL.SchemaDocuments().size(); j++)
				{
					Document document = (Document)this.dafXBRL.SchemaDocuments().get(j);
					for (int k = 0; k < document.Links.size(); k++)
					{
						LinkArc linkArc = (LinkArc)document.Links.get(k);
						// A label ending in "/" is used as a directory prefix. Otherwise the
						// label's directory part, up to its last slash, is prefixed to the href.
						if (linkArc.Label != null && !linkArc.Label.Equals(""))
						{
							if (!linkArc.Label.EndsWith("/", StringComparison.Ordinal))
							{
								if (linkArc.Label.Contains("/"))
								{
									text = linkArc.Label.Substring(0, linkArc.Label.LastIndexOf('/') + 1);
									text += linkArc.Href();
								}
							}
							else
							{
								text = linkArc.Label;
								text += linkArc.Href();
							}
						}
						else
						{
							text = linkArc.Href();
						}
						// Schema-level links are resolved against the owning document's Title,
						// which serves as that document's base directory.
						text = DiscoverFiles.FindFile(text, document.Title);
						if (!text.Equals("NULL"))
						{
							string defaultPath;
							// The test here is on the owning document's Title. This differs from
							// the other loaders, which test FindFile's result for "|http".
							if (document.Title.Contains("http"))
							{
								defaultPath = text.Split('|')[1];
							}
							else
							{
								defaultPath = DiscoverFiles.GetDirectory(text.Split('|')[0]);
							}
							text = text.Split('|')[0];
							this.processedFiles.add(FileStructure.GetFileName(text).ToLower());
							// The key is the part after the last forward slash. For a backslash
							// path with no forward slash, LastIndexOf gives -1 and the whole path
							// becomes the key.
							linkbaseKey.SetKey(text.Substring(text.LastIndexOf('/') + 1));
							if (!this.dafXBRL.LinkbaseDocuments().contains(linkbaseKey))
							{
								ConceptDefinition value = this.pdm.CreateSchemaModel(text.Split('|')[0], this.dafXBRL, defaultPath);
								this.dafXBRL.LinkbaseDocuments().add(value);
							}
						}
						else
						{
							this.dafXBRL.Batches2().add(linkArc.Href().ToLower());
						}
					}
				}
				// Each collected context file is parsed using the base half returned by FindFile.
				for (int l = 0; l < arrayList.size(); l++)
				{
					text = (string)arrayList.get(l);
					this.processedFiles.add(FileStructure.GetFileName(text.Split('|')[0]).ToLower());
					if (!this.dafXBRL.LinkbaseDocuments().contains(linkbaseKey))
					{
						ConceptDefinition value2 = this.pdm.CreateSchemaModel(text.Split('|')[0], this.dafXBRL, text.Split('|')[1]);
						this.dafXBRL.LinkbaseDocuments().add(value2);
					}
				}
			}
			catch (Exception ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in loadLinkbase method of DiscoverFiles:", ex);
				ex.printStackTrace();
				HashMap hashMap = ErrorModel.AddErrorType("Schema", this.dafXBRL.Errors());
				TreeMap entryLine = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(text), hashMap);
				ErrorModel.AddErrorCode("invalid_file", entryLine, StringEscapeUtils.escapeHtml(ex.getMessage()));
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting loadLinkbase method, of DiscoverFiles");
		}

		/// <summary>
		/// Loads the linkbases listed for one schema. Each is taken from the shared cache when
		/// present and otherwise resolved and parsed; repeats are avoided only through
		/// processedFiles and Batches2.
		/// </summary>
		private void loadImportLinkbase(List importLinkbaseRef, string parentFilePath)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering loadImportLinkbase method, of DiscoverFiles");
			string text = null;
			try
			{
				for (int i = 0; i < importLinkbaseRef.size(); i++)
				{
					string text2 = ((LinkArc)importLinkbaseRef.get(i)).ToString().Trim();
					text = FileStructure.GetFileName(((LinkArc)importLinkbaseRef.get(i)).ToString());
					if (!this.processedFiles.contains(text.ToLower()) && !this.dafXBRL.Batches2().contains(text.ToLower()))
					{
						// Cached linkbases are matched by bare file name, with the same case as
						// written in the reference.
						if (SharedDAO.getSharedHash().containsKey(text))
						{
							ConceptDefinition conceptDefinition = (ConceptDefinition)SharedDAO.getSharedHash().get(text);
							this.dafXBRL.LinkbaseDocuments().add(conceptDefinition);
							this.processedFiles.add(FileStructure.GetFileName(text).ToLower());
						}
						else
						{
							string text3 = "NULL";
							// A non-empty parent path is searched. An empty one falls back to the
							// input directory, as in loadIncludeSchema.
							if (!parentFilePath.Equals(""))
							{
								text3 = DiscoverFiles.FindFile(text2, parentFilePath);
							}
							else if (text3.Equals("NULL"))
							{
								text3 = DiscoverFiles.FindFile(text2, this.dafXBRL.InputDirectory());
							}
							if (!text3.Equals("NULL"))
							{
								string defaultPath;
								if (text3.Contains("|http"))
								{
									defaultPath = text3.Split('|')[1];
								}
								else
								{
									defaultPath = DiscoverFiles.GetDirectory(text3.Split('|')[0]);
								}
								ConceptDefinition conceptDefinition = this.pdm.CreateSchemaModel(text3.Split('|')[0], this.dafXBRL, defaultPath);
								this.dafXBRL.LinkbaseDocuments().add(conceptDefinition);
								this.processedFiles.add(FileStructure.GetFileName(text).ToLower());
							}
							else
							{
								this.dafXBRL.Batches2().add(FileStructure.GetFileName(text).ToLower());
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in loadImportLinkbase method of DiscoverFiles:", ex);
				ex.printStackTrace();
				HashMap hashMap = ErrorModel.AddErrorType("Schema", this.dafXBRL.Errors());
				TreeMap entryLine = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(text), hashMap);
				ErrorModel.AddErrorCode("invalid_file", entryLine, StringEscapeUtils.escapeHtml(ex.getMessage()));
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting loadImportLinkbase method, of DiscoverFiles");
		}

		/// <summary>
		/// Example: "xbrli:xbrl" and "xbrl" give "instance"; "xs:schema" gives "xsd". Any other
		/// root, including other prefixes such as "x:schema", gives "link".
		/// </summary>
		public static string checkFileType(string value)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering checkFileType method, of DiscoverFiles");
			string result;
			if (value.EndsWith(":xbrl", StringComparison.Ordinal) || value.Equals("xbrl"))
			{
				result = "instance";
			}
			else if (value.Equals("xsd:schema") || value.Equals("xs:schema") || value.Equals("schema"))
			{
				result = "xsd";
			}
			else
			{
				result = "link";
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting checkFileType method, of DiscoverFiles");
			return result;
		}

		/// <summary>
		/// The loop reads the list size on each pass, so schemas appended while it runs are also
		/// visited. Files already handled are skipped by processedFiles inside the callees.
		/// </summary>
		private void loadImport()
		{
			DiscoverFiles.log.log(Level.INFO, "Entering loadImport method, of DiscoverFiles");
			for (int i = 0; i < this.dafXBRL.SchemaDocuments().size(); i++)
			{
				Document document = (Document)this.dafXBRL.SchemaDocuments().get(i);
				this.loadImportSchema(document.Namespaces, document.Title);
				this.loadImportLinkbase(document.Links, document.Title);
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting loadImport method, of DiscoverFiles");
		}

		/// <summary>
		/// Re-reads the file and returns one SchemaRef per schemaRef element, whether prefixed or
		/// unprefixed. On an XQuery error, the refs gathered so far are returned.
		/// </summary>
		private List getSchemaList(string fileName)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering getSchemaList method, of DiscoverFiles");
			ArrayList arrayList = new ArrayList();
			try
			{
				XQItem item = DiscoverFiles.getXQItem(fileName);
				// Sets the XBRL instance namespace as the default element namespace on the
				// connection's static context before the query runs.
				XQueryConnection.getConnection().getStaticContext().setDefaultElementTypeNamespace("http://www.xbrl.org/2003/instance");
				this.qExpression = (SaxonXQExpression)this.qConnection.createExpression();
				this.qExpression.bindItem(XQConstants.CONTEXT_ITEM, item);
				XQResultSequence xqresultSequence = this.qExpression.executeQuery("let $x := /xbrli:xbrl/link:schemaRef | /xbrli:xbrl/schemaRef return $x");
				while (xqresultSequence.next())
				{
					SchemaRef schemaRef = new SchemaRef();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							// Attributes are matched by substring of the display name, in the
							// order role, type, href, base. A name containing two of these words
							// takes the earlier branch.
							if (nodeInfo2.getDisplayName().Contains("role"))
							{
								schemaRef.Title = nodeInfo2.getDisplayName();
								schemaRef.Role(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("type"))
							{
								schemaRef.Type(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("href"))
							{
								schemaRef.Href(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("base"))
							{
								schemaRef.Label = nodeInfo2.getStringValue();
							}
						}
						axisIterator.close();
						schemaRef.Line(nodeInfo.getLineNumber());
					}
					// A result item that is not a node is still added, as an empty SchemaRef.
					arrayList.add(schemaRef);
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in getSchemaList method of DiscoverFiles:", ex);
				ex.printStackTrace();
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting getSchemaList method, of DiscoverFiles");
			return arrayList;
		}

		/// <summary>
		/// Recursively loads imported schemas, skipping entries whose value is null. Each new
		/// schema's linkbases are loaded, the schema is marked as processed, and then its own
		/// imports are followed.
		/// </summary>
		private void loadImportSchema(List importSchemaRef, string parentFilePath)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering loadImportSchema method, of DiscoverFiles");
			string text = null;
			try
			{
				for (int i = 0; i < importSchemaRef.size(); i++)
				{
					if (((LinkReference2)importSchemaRef.get(i)).GetValue() != null)
					{
						string text2 = ((LinkReference2)importSchemaRef.get(i)).ToString().Trim();
						text = FileStructure.GetFileName(((LinkReference2)importSchemaRef.get(i)).ToString());
						if (!this.processedFiles.contains(text.ToLower()) && !this.dafXBRL.Batches2().contains(text.ToLower()))
						{
							// A cached schema is reused, and only its imports are walked; its
							// linkbases are not loaded on this branch.
							if (SharedDAO.getSharedHash().containsKey(text))
							{
								Document document = (Document)SharedDAO.getSharedHash().get(text);
								this.dafXBRL.SchemaDocuments().add(document);
								this.processedFiles.add(FileStructure.GetFileName(text).ToLower());
								this.loadImportSchema(document.Namespaces, document.Title);
							}
							else
							{
								string text3 = "NULL";
								if (!parentFilePath.Equals(""))
								{
									text3 = DiscoverFiles.FindFile(text2, parentFilePath);
								}
								else if (text3.Equals("NULL"))
								{
									text3 = DiscoverFiles.FindFile(text2, this.dafXBRL.InputDirectory());
								}
								if (!text3.Equals("NULL"))
								{
									string defaultPath;
									if (text3.Contains("|http"))
									{
										defaultPath = text3.Split('|')[1];
									}
									else
									{
										defaultPath = DiscoverFiles.GetDirectory(text3.Split('|')[0]);
									}
									Document key = new Document();
									if (text.Contains("\\"))
									{
										key.Key(text.Substring(text.LastIndexOf('\\') + 1));
									}
									else if (text.Contains("/"))
									{
										key.Key(text.Substring(text.LastIndexOf('/') + 1));
									}
									else
									{
										key.Key(text);
									}
									// The key check stops a second parse of a file already loaded
									// under the same bare name by another path.
									if (!this.dafXBRL.SchemaDocuments().contains(key))
									{
										Document document = this.pdm.CreateTaxonomyModel(text3.Split('|')[0], this.dafXBRL, defaultPath);
										this.dafXBRL.SchemaDocuments().add(document);
										this.loadImportLinkbase(document.Links, document.Title);
										this.processedFiles.add(FileStructure.GetFileName(text).ToLower());
										this.loadImportSchema(document.Namespaces, document.Title);
									}
								}
								else
								{
									this.dafXBRL.Batches2().add(FileStructure.GetFileName(text).ToLower());
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in loadImportSchema method of DiscoverFiles:", ex);
				ex.printStackTrace();
				HashMap hashMap = ErrorModel.AddErrorType("Schema", this.dafXBRL.Errors());
				TreeMap entryLine = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(text), hashMap);
				ErrorModel.AddErrorCode("invalid_file", entryLine, StringEscapeUtils.escapeHtml(ex.getMessage()));
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting loadImportSchema method, of DiscoverFiles");
		}

		/// <summary>
		/// Walks every schema loaded so far, including those added by loadImport, and follows their
		/// include entries. The list grows while the loop runs.
		/// </summary>
		private void loadInclude()
		{
			DiscoverFiles.log.log(Level.INFO, "Entering loadInclude method, of DiscoverFiles");
			for (int i = 0; i < this.dafXBRL.SchemaDocuments().size(); i++)
			{
				Document document = (Document)this.dafXBRL.SchemaDocuments().get(i);
				this.loadIncludeSchema(document.Roles, document.Title);
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting loadInclude method, of DiscoverFiles");
		}

		/// <summary>
		/// Returns null if the file cannot be read or parsed. Callers then pass that null on to the
		/// query binding.
		/// </summary>
		private static XQItem getXQItem(string fileName)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering getXQItem method, of DiscoverFiles");
			XQItem result = null;
			try
			{
				java.io.InputStreamReader reader = FileReaderUtil.getReader(fileName);
				SaxonXQConnection saxonXQConnection = (SaxonXQConnection)XQueryConnection.getConnection();
				result = saxonXQConnection.createItemFromDocument(reader, null, null);
				reader.close();
			}
			catch (XQException ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in getXQItem method of DiscoverFiles:", ex);
				ex.printStackTrace();
			}
			catch (java.io.IOException ex)
			{
				DiscoverFiles.log.log(Level.ERROR, "Error in getXQItem method of DiscoverFiles:", ex);
				ex.printStackTrace();
			}
			DiscoverFiles.log.log(Level.INFO, "Exiting getXQItem method, of DiscoverFiles");
			return result;
		}

		/// <summary>
		/// Resolves the path and loads it through a new SchemaModel. The same base rule is used as
		/// in the loaders: the remote base from FindFile, otherwise the found file's directory.
		/// </summary>
		public static Document ReadSchemaFile(string filePath, string parentPath, LocalDao dmXBRL)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering readSchemaFile method, of DiscoverFiles");
			SchemaModel schemaModel = new SchemaModel();
			DiscoverFiles.log.log(Level.INFO, "Exiting readSchemaFile method, of DiscoverFiles");
			filePath = DiscoverFiles.FindFile(filePath, parentPath);
			string defaultPath;
			// A direct hit from FindFile has no "|" part. In that case index 0 is the whole path
			// and the base is its directory.
			if (filePath.Contains("|http"))
			{
				defaultPath = filePath.Split('|')[1];
			}
			else
			{
				defaultPath = DiscoverFiles.GetDirectory(filePath.Split('|')[0]);
			}
			filePath = filePath.Split('|')[0];
			return schemaModel.LoadDocument(filePath, dmXBRL, defaultPath);
		}

		/// <summary>
		/// Resolves and loads a linkbase through a new LinkBaseModel, using the same base rule as
		/// ReadSchemaFile.
		/// </summary>
		public static ConceptDefinition ReadLinkbaseFile(string filePath, string parentPath, LocalDao dmXBRL)
		{
			DiscoverFiles.log.log(Level.INFO, "Entering readLinkbaseFile method, of DiscoverFiles");
			LinkBaseModel linkBaseModel = new LinkBaseModel();
			string text = null;
			// A remote path supplies its own directory as the parent for FindFile. The given
			// parentPath is used only when no such directory was found.
			if (filePath.StartsWith("http", StringComparison.Ordinal))
			{
				if (filePath.Contains("/"))
				{
					text = filePath.Substring(0, filePath.LastIndexOf('/') + 1);
				}
				else if (filePath.Contains("\\"))
				{
					text = filePath.Substring(0, filePath.LastIndexOf('\\') + 1);
				}
			}
			if (text == null)
			{
				text = parentPath;
			}
			string path = DiscoverFiles.FindFile(filePath, text);
			if (path.Contains("|http"))
			{
				text = path.Split('|')[1];
			}
			else
			{
				text = DiscoverFiles.GetDirectory(path.Split('|')[0]);
			}
			path = path.Split('|')[0];
			DiscoverFiles.log.log(Level.INFO, "Exiting readLinkbaseFile method, of DiscoverFiles");
			return linkBaseModel.LoadDocument(path, dmXBRL, text);
		}
	}
}

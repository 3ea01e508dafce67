/*
 * Checks the schemaRef elements of the instance document that LocalDao holds, and records error
 * codes into per-file TreeMaps obtained from ErrorModel.AddFile. Each private check returns a
 * small int: 0 means pass, and 1 and 2 mean distinct failures, which the two public entry points
 * translate into error codes. ValidateSchemaRefForXbrl checks type, role and whether the
 * referenced file is a known non-root schema document. ValidateSchemaRefForCommonValidator checks
 * href presence and the ".xsd" extension. Both catch any exception and log it, so codes recorded
 * before a failure stay in the maps.
 */
using System;
using ikvm.@internal;
using ikvm.extensions;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;
namespace synobex.xbrl.validator.ElementValidators
{
	public class SchemaRefValidator : java.lang.Object
	{
		// The static fields are set by the static constructor, which runs before this call.
		public static void StaticInitialize()
		{
		}

		internal string FirstSchemaRefText;

		internal string SecondSchemaRefText;

		private static Logger logger;

		/// <summary>
		/// Supplies the query context, the schema document list and the IsXbrl/IsFris flags to both
		/// entry points.
		/// </summary>
		private LocalDao localDao;

		static SchemaRefValidator()
		{
			logger = Logger.getLogger(ClassLiteral<SchemaRefValidator>.Value);
		}

		public SchemaRefValidator(LocalDao localDao)
		{
			logger.log(Level.INFO, "Entering constructor method of SchemaRefValidator");
			this.localDao = localDao;
			this.FirstSchemaRefText = "";
			this.SecondSchemaRefText = "";
			logger.log(Level.INFO, "Exiting constructor method of SchemaRefValidator");
		}

        /// <summary>
        /// Returns 1 for an empty href, 2 when ".xsd" appears nowhere in it, otherwise 0. The
        /// search is ordinal, so "core.XSD" gives 2, and because it is a substring test
        /// "core.xsd.bak" gives 0.
        /// </summary>
        private int CheckSchemaRef(SchemaRef schemaRef)
        {
            logger.log(Level.INFO, "Entering chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator");
            if (schemaRef.Href().Equals(""))
            {
                logger.log(Level.INFO, "Exiting for if statement chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator,return 1");
                return 1;
            }
            int index = schemaRef.Href().IndexOf(".xsd", StringComparison.Ordinal);
            if (index == -1)
            {
                logger.log(Level.INFO, "Exiting for if statement chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator,return 2");
                return 2;
            }
            logger.log(Level.INFO, "Exiting for if statement chkSchemaRef method,which takes SchemaRef as parameter, of SchemaRefValidator,return 0");
            return 0;
        }

		/// <summary>
		/// Returns 1 only when the referenced file name is found among dao.SchemaDocuments and that
		/// entry is not IsSchemaRoot. A name not in the list gives 0, the same as a root schema.
		/// </summary>
		private int CheckFileType(SchemaRef schemaRef, LocalDao dao, Document document)
		{
			logger.log(Level.INFO, "Entering chkFileType method,  of SchemaRefValidator.");
			List candidates = dao.SchemaDocuments();
			document.Key(schemaRef.Href().Substring(schemaRef.Href().LastIndexOf("/", StringComparison.Ordinal) + 1));
			// contains and indexOf find the entry by Document's own equality, and the matching
			// element from the list is read for IsSchemaRoot.
			if (candidates.contains(document))
			{
				if (((Document)candidates.get(candidates.indexOf(document))).IsSchemaRoot)
				{
					logger.log(Level.INFO, "Exiting chkFileType method,  of SchemaRefValidator.");
					return 0;
				}
				logger.log(Level.INFO, "Exiting chkFileType method,  of SchemaRefValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkFileType method,  of SchemaRefValidator.");
			return 0;
		}

        /// <summary>
        /// Returns 1 for an empty type, 2 when "simple" does not occur in it, otherwise 0. For
        /// example "simple" gives 0 and "extended" gives 2; the ordinal match makes "Simple" give
        /// 2.
        /// </summary>
        private int CheckType(SchemaRef schemaRef)
        {
            logger.log(Level.INFO, "Entering chkType method,which takes SchemaRef as parameter, of SchemaRefValidator");
            if (schemaRef.Type().Equals(""))
            {
                logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 1");
                return 1;
            }
            int index = schemaRef.Type().IndexOf("simple", StringComparison.Ordinal);
            if (index == -1)
            {
                logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 2");
                return 2;
            }
            logger.log(Level.INFO, "Exiting for if statement chkType method,which takes SchemaRef as parameter, of SchemaRefValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Returns 1 only when a Title is present but the role is null or empty. A null Title gives
        /// 0 whatever the role is.
        /// </summary>
        private int CheckRole(SchemaRef schemaRef)
        {
            logger.log(Level.INFO, "Entering chkRole method,  of SchemaRefValidator.");
            if (schemaRef.Title != null && (schemaRef.Role() == null || schemaRef.Role().Equals("")))
            {
                logger.log(Level.INFO, "Exiting chkRole method,  of SchemaRefValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting chkRole method,  of SchemaRefValidator.");
            return 0;
        }

        public virtual void ValidateSchemaRefForXbrl(HashMap hashMap)
        {
            logger.log(Level.INFO, "Entering validateSchemaRefForXBRL method of SchemaRefValidator...");
            // A single Document serves as the lookup key for every reference; CheckFileType resets
            // its key each time.
            Document document = new Document();
            List list = localDao.Context().SchemaRefs;
            // This runs outside the try block, so an exception while getting the context or adding
            // the file reaches the caller.
            TreeMap tm = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(localDao.Context().Name()), hashMap);
            try
            {
                // A missing or empty list records one "xbrl_primary_1" code and skips the
                // per-reference checks.
                if (list == null || list.size() == 0)
                {
                    ErrorModel.AddErrorCode("xbrl_primary_1", tm, "schemaRef");
                }
                else
                {
                    // Each reference can add up to three codes, one each from the type, role and
                    // file-type checks. Every detail string is "schemaRef!!" followed by the
                    // reference's line.
                    for (int i = 0; i < list.size(); i++)
                    {
                        int num = CheckType((SchemaRef)list.get(i));
                        if (num == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_schemaref_3", tm, "schemaRef!!" + ((SchemaRef)list.get(i)).Line());
                        }
                        else if (num == 2)
                        {
                            ErrorModel.AddErrorCode("xbrl_schemaref_4", tm, "schemaRef!!" + ((SchemaRef)list.get(i)).Line());
                        }
                        // num is reused, so each check is tested right after it runs.
                        num = CheckRole((SchemaRef)list.get(i));
                        if (num == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_2.1_4.2.4", tm, "schemaRef!!" + ((SchemaRef)list.get(i)).Line());
                        }
                        num = CheckFileType((SchemaRef)list.get(i), localDao, document);
                        if (num == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_schemaref_5", tm, "schemaRef!!" + ((SchemaRef)list.get(i)).Line());
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                Exception ex = ex2;
                logger.log(Level.ERROR, "Error in validateSchemaRefForXBRL method of SchemaRefValidator");
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting validateSchemaRefForXBRL method of SchemaRefValidator.");
        }

        /// <summary>
        /// Both maps get an entry for the same file. The "xbrl" codes go to hashMap2 only when
        /// IsXbrl is set, and "fris_schemaref_1" goes to hashMap1 only when IsFris is set.
        /// With both flags set, one bad reference is reported in both maps.
        /// </summary>
        public virtual void ValidateSchemaRefForCommonValidator(HashMap hashMap1, HashMap hashMap2)
        {
            logger.log(Level.INFO, "Entering validateSchemaRefForCommonValidator method of SchemaRefValidator...");
            QueryContext context = localDao.Context();
            try
            {
                // There is no null or empty test here. A null list throws at size() and lands in
                // the catch below, and an empty list records nothing.
                List list = context.SchemaRefs;
                // hashMap1 receives the FRIS codes and hashMap2 the XBRL codes. AddFile is called
                // for both even when a flag is off.
                TreeMap tm = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(context.Name()), hashMap1);
                TreeMap tm2 = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(context.Name()), hashMap2);
                for (int i = 0; i < list.size(); i++)
                {
                    // An empty href maps to "xbrl_schemaref_1" and a missing ".xsd" maps to
                    // "xbrl_schemaref_2". FRIS uses one code for both cases, with a detail string
                    // of the href, then "!!", then the line.
                    int num = CheckSchemaRef((SchemaRef)list.get(i));
                    if (num == 1)
                    {
                        if (localDao.IsXbrl())
                        {
                            ErrorModel.AddErrorCode("xbrl_schemaref_1", tm2, "schemaRef!!" + ((SchemaRef)list.get(i)).Line());
                        }
                        if (localDao.IsFris())
                        {
                            ErrorModel.AddErrorCode("fris_schemaref_1", tm, ((SchemaRef)list.get(i)).Href() + "!!" + ((SchemaRef)list.get(i)).Line());
                        }
                    }
                    else if (num == 2)
                    {
                        if (localDao.IsXbrl())
                        {
                            ErrorModel.AddErrorCode("xbrl_schemaref_2", tm2, "schemaRef!!" + ((SchemaRef)list.get(i)).Line());
                        }
                        if (localDao.IsFris())
                        {
                            ErrorModel.AddErrorCode("fris_schemaref_1", tm, ((SchemaRef)list.get(i)).Href() + "!!" + ((SchemaRef)list.get(i)).Line());
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                Exception ex = ex2;
                // Unlike the other entry point, this logger call passes the exception along with
                // the message.
                logger.log(Level.ERROR, "Error in validateSchemaRefForCommonValidator method of SchemaRefValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting validateSchemaRefForCommonValidator method of SchemaRefValidator...");
        }
	}
}

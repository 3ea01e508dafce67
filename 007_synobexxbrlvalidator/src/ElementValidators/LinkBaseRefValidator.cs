/*
 * Checks the linkbase references in each schema document supplied by LocalDao and records error
 * codes for each file through ErrorModel. Both public methods walk SchemaDocuments() and skip
 * imported documents unless IsImport() holds. For each remaining document they register its
 * HTML-escaped key as a file and run the private Check methods on every LinkArc in its Links list.
 * Each Check method returns 0 for a pass or 1 or 2 for a specific failure, and the caller turns
 * that number into an error code. Both public methods catch any exception, log it and print its
 * stack trace, so a failure ends the walk without reaching the caller.
 */
using System.Runtime.CompilerServices;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using ikvm.@internal;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public class LinkBaseRefValidator : java.lang.Object
	{
		internal string referenceRole;

		internal string referenceHref;

		internal string referenceArcRole;

		internal string referenceTitle;

		internal LocalDao dataAccess;

		private static Logger logger = Logger.getLogger(ClassLiteral<LinkBaseRefValidator>.Value);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeClass()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateLinkBaseRefForCommonValidator(java.util.HashMap hm1, java.util.HashMap hm2)
		{
			logger.log(Level.INFO, "Entering validateLinkBaseRefForCommonValidator method of LinkBaseRefValidator");
			try
			{
				java.util.List list = this.dataAccess.SchemaDocuments();
				int i = 0;
				for (int i2 = 0; i2 < list.size(); i2++)
				{
					// An imported document is processed only when IsImport() is true; otherwise it
					// gets no file entry in either map.
					if (((Document)list.get(i2)).IsImported() && !this.dataAccess.IsImport())
					{
						continue;
					}
					// Codes below go only to the TreeMap returned for hm1, so this method adds no
					// codes under the entry made in hm2.
					java.util.TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)list.get(i2)).Key()), hm1);
					ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)list.get(i2)).Key()), hm2);
					for (i = 0; i < ((Document)list.get(i2)).Links.size(); i++)
					{
						// The missing-role error is reported only while IsFrta() holds. The role
						// is checked for every link regardless.
						if (this.CheckRole((LinkArc)((Document)list.get(i2)).Links.get(i)) == 1 && this.dataAccess.IsFrta())
						{
							ErrorModel.AddErrorCode("frta_linkbaseref_1", treeMap, "");
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// An exception stops the loop over the remaining documents, and codes already
				// added stay in the maps.
				logger.log(Level.ERROR, "Error in validateLinkBaseRefForCommonValidator method of LinkBaseRefValidator:", ex);
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateLinkBaseRefForCommonValidator method of LinkBaseRefValidator");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateSchemaLinkbaseRefForXBRL(java.util.HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateSchemaLinkbaseRefForXBRL method of LinkBaseRefValidator.");
			try
			{
				int i = 0;
				// SchemaDocuments() is called again at every use, unlike the common validator,
				// which reads the list once.
				for (int i2 = 0; i2 < this.dataAccess.SchemaDocuments().size(); i2++)
				{
					if (((Document)this.dataAccess.SchemaDocuments().get(i2)).IsImported() && !this.dataAccess.IsImport())
					{
						continue;
					}
					java.util.List list = ((Document)this.dataAccess.SchemaDocuments().get(i2)).Links;
					java.util.TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)this.dataAccess.SchemaDocuments().get(i2)).Key()), hm);
					// A document with a null Links list still gets its file entry but no checks.
					if (list != null)
					{
						for (int i3 = 0; i3 < list.size(); i3++)
						{
							// i is reused for each check's result, and the four checks are
							// independent, so one link can add several codes; for example, an
							// empty href gives code 1 and an empty arc role gives code 3.
							i = this.CheckHref((LinkArc)list.get(i3));
							if (i == 1)
							{
								// The detail is "linkbaseRef!!" followed by the link's line
								// number; inserting at 0 into an empty builder works the same as
								// appending.
								ErrorModel.AddErrorCode("xbrl_xsd_linkbaseref_1", treeMap, new java.lang.StringBuilder().insert(0, "linkbaseRef!!").append(((LinkArc)list.get(i3)).Line()).toString());
							}
							else if (i == 2)
							{
								ErrorModel.AddErrorCode("xbrl_xsd_linkbaseref_2", treeMap, new java.lang.StringBuilder().insert(0, "linkbaseRef!!").append(((LinkArc)list.get(i3)).Line()).toString());
							}
							// CheckType tests the link's ArcRole() value: a result of 1 maps to
							// code 3 and 2 maps to code 4.
							i = this.CheckType((LinkArc)list.get(i3));
							if (i == 1)
							{
								ErrorModel.AddErrorCode("xbrl_xsd_linkbaseref_3", treeMap, new java.lang.StringBuilder().insert(0, "linkbaseRef!!").append(((LinkArc)list.get(i3)).Line()).toString());
							}
							else if (i == 2)
							{
								ErrorModel.AddErrorCode("xbrl_xsd_linkbaseref_4", treeMap, new java.lang.StringBuilder().insert(0, "linkbaseRef!!").append(((LinkArc)list.get(i3)).Line()).toString());
							}
							// CheckArcRole tests Type() against the literal text "NULL".
							if (this.CheckArcRole((LinkArc)list.get(i3)) == 1)
							{
								ErrorModel.AddErrorCode("xbrl_xsd_linkbaseref_5", treeMap, new java.lang.StringBuilder().insert(0, "linkbaseRef!!").append(((LinkArc)list.get(i3)).Line()).toString());
							}
							// Role() is passed as the first parameter, which is parsed for a name,
							// and Href() as the second, which is compared with definition keys.
							i = this.CheckArcRoleHref(((LinkArc)list.get(i3)).Role(), ((LinkArc)list.get(i3)).Href());
							if (i == 1)
							{
								ErrorModel.AddErrorCode("xbrl_xsd_linkbaseref_6", treeMap, new java.lang.StringBuilder().insert(0, "linkbaseRef!!").append(((LinkArc)list.get(i3)).Line()).toString());
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, new java.lang.StringBuilder().insert(0, "Error in validateSchemaLinkbaseRefForXBRL method of LinkBaseRefValidator...").append((object)ex).toString());
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting validateSchemaLinkbaseRefForXBRL method of LinkBaseRefValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinkBaseRefValidator()
		{
			// With this constructor dataAccess stays null, so either Validate method fails at its
			// first dataAccess call and its catch block only logs the failure.
			logger.log(Level.INFO, "Entering Constructor, with no parameters, of LinkBaseRefValidator.");
			this.referenceRole = "";
			this.referenceHref = "";
			this.referenceArcRole = "";
			this.referenceTitle = "";
			logger.log(Level.INFO, "Entering Constructor, with no parameters, of LinkBaseRefValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LinkBaseRefValidator(LocalDao avalidationdao)
		{
			logger.log(Level.INFO, "Entering Constructor, with no parameters, of LinkBaseRefValidator.");
			this.referenceRole = "";
			this.referenceHref = "";
			this.referenceArcRole = "";
			this.referenceTitle = "";
			this.dataAccess = avalidationdao;
			logger.log(Level.INFO, "Entering Constructor, with no parameters, of LinkBaseRefValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckType(LinkArc axlink)
		{
			logger.log(Level.INFO, "Entering chktype, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			int result;
			// An empty arc role returns 1, "extended" returns 2, and any value containing "simple"
			// returns 0.
			if (java.lang.String.instancehelper_equals(axlink.ArcRole(), ""))
			{
				logger.log(Level.INFO, "Exiting chktype, with LinkBaseRef parameter, from first if of LinkBaseRefValidator.");
				result = 1;
			}
			else if (!java.lang.String.instancehelper_contains(axlink.ArcRole(), java.lang.CharSequence.Cast("simple")))
			{
				logger.log(Level.INFO, "Exiting chktype, with LinkBaseRef parameter, from second if of LinkBaseRefValidator.");
				result = 2;
			}
			else
			{
				logger.log(Level.INFO, "Exiting chktype, with LinkBaseRef parameter, of LinkBaseRefValidator.");
				result = 0;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckArcRoleHref(string href, string arcrole)
		{
			// This call is outside the try, so an exception from LinkbaseDocuments() reaches the
			// caller's catch instead of returning 0.
			java.util.List list = this.dataAccess.LinkbaseDocuments();
			try
			{
				// The name is taken from after the last '/' up to, but not including, the last
				// 'b'. For "roles/pkg#Sales_b", num is 5 and end is 16, which gives "pkg#Sales_";
				// the '#' step below then trims it to "Sales_".
				int num = java.lang.String.instancehelper_lastIndexOf(href, "/");
				int end = java.lang.String.instancehelper_lastIndexOf(href, "b");
				// If there is no 'b' after the last '/', end is before num + 1 and substring
				// throws, so the method returns 0 and no error is reported.
				string text = java.lang.String.instancehelper_substring(href, num + 1, end);
				if (java.lang.String.instancehelper_contains(text, java.lang.CharSequence.Cast("#")))
				{
					text = java.lang.String.instancehelper_substring(text, java.lang.String.instancehelper_indexOf(text, "#") + 1);
				}
				// Returns 1 on the first parent link whose element name does not end with that name, under a
				// definition whose key matches the second argument case-insensitively.
				for (int i = 0; i < list.size(); i++)
				{
					if (java.lang.String.instancehelper_equalsIgnoreCase(((ConceptDefinition)list.get(i)).GetKey(), arcrole))
					{
						for (int j = 0; j < ((ConceptDefinition)list.get(i)).GetParents().size(); j++)
						{
							ExtendedLink link = (ExtendedLink)((ConceptDefinition)list.get(i)).GetParents().get(j);
							if (!java.lang.String.instancehelper_endsWith(link.GetElementName(), text))
							{
								return 1;
							}
						}
					}
				}
			}
			catch (System.Exception)
			{
			}
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckHref(LinkArc axlink)
		{
			logger.log(Level.INFO, "Entering chkhref, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			int result;
			// An empty href returns 1, "a.xsd" returns 2, and "a.xml" returns 0; ".xml" may appear
			// anywhere in the value, not only at the end.
			if (java.lang.String.instancehelper_equals(axlink.Href(), ""))
			{
				logger.log(Level.INFO, "Exiting chkhref, with LinkBaseRef parameter, from first if of LinkBaseRefValidator.");
				result = 1;
			}
			else if (!java.lang.String.instancehelper_contains(axlink.Href(), java.lang.CharSequence.Cast(".xml")))
			{
				logger.log(Level.INFO, "Exiting chkhref, with LinkBaseRef parameter, from second if of LinkBaseRefValidator.");
				result = 2;
			}
			else
			{
				logger.log(Level.INFO, "Exiting chkhref, with LinkBaseRef parameter, of LinkBaseRefValidator.");
				result = 0;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckRole(LinkArc axlink)
		{
			logger.log(Level.INFO, "Entering chkrole, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			int result;
			// The role counts as missing when it is empty or the literal text "NULL"; any other
			// value passes.
			if (java.lang.String.instancehelper_equals(axlink.Role(), "NULL") || java.lang.String.instancehelper_equals(axlink.Role(), ""))
			{
				logger.log(Level.INFO, "Exiting chkrole, with LinkBaseRef parameter, from second if of LinkBaseRefValidator.");
				result = 1;
			}
			else
			{
				logger.log(Level.INFO, "Exiting chkrole, with LinkBaseRef parameter, of LinkBaseRefValidator.");
				result = 0;
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckArcRole(LinkArc axlink)
		{
			logger.log(Level.INFO, "Entering chkarcrole, with LinkBaseRef parameter, of LinkBaseRefValidator.");
			int result;
			// Only the exact text "NULL" fails, so an empty Type() returns 0.
			if (java.lang.String.instancehelper_equals(axlink.Type(), "NULL"))
			{
				logger.log(Level.INFO, "Exiting chkarcrole, with LinkBaseRef parameter, from if condition of LinkBaseRefValidator.");
				result = 1;
			}
			else
			{
				logger.log(Level.INFO, "Exiting chkarcrole, with LinkBaseRef parameter, of LinkBaseRefValidator.");
				result = 0;
			}
			return result;
		}
	}
}

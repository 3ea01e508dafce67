/*
 * Loads the validator's reference data from XML files under the application path, and hands out
 * per-instance document loaders. Most static Get methods find a file through
 * FileStructure.GetFilePath and SharedDAO.getAPPPATH, bind it as the context item of a Saxon
 * XQuery expression, and turn the matched nodes into a list, set, map or ResourceRef entries.
 * GetArcroleList instead builds a fixed list in code. readSharedData runs these loaders in a set
 * order and stores each result in SharedDAO, where GetEdgarUris also appends to the taxonomy list
 * stored just before it. The instance methods only forward to the three model objects the
 * constructor creates.
 */
using System;
using synobex.xbrl.validator.connection;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.util;
using IKVM.Attributes;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.log4j;
using Object = java.lang.Object;
using Exception = java.lang.Exception;
namespace synobex.xbrl.validator.datamodel
{
	/// <summary>
	/// The static members work without an instance and write into SharedDAO; an instance only holds
	/// its three loaders.
	/// </summary>
	public class PrepareDataModel
		: Object
	{
		/// <summary>
		/// Backs CreateSchemaModel, which returns the ConceptDefinition from this object's
		/// LoadDocument.
		/// </summary>
		private LinkBaseModel xbrlFilesData;

		/// <summary>
		/// Backs both CreateTaxonomyModel and CreateTaxonomyModelFromXQuery, which call different
		/// LoadDocument overloads on this one instance.
		/// </summary>
		private SchemaModel linkbaseFilesData;

        /// <summary>
        /// Backs CreateLabelModel.
        /// </summary>
        private InstanceModel otherFilesData;

		private SaxonXQExpression xQExpression = null;

		/// <summary>
		/// Only the array reference is readonly, so code in the assembly can still replace its
		/// seventeen elements, and the change is seen everywhere.
		/// </summary>
		internal static readonly string[] files;

		private static Logger logger;

		static PrepareDataModel()
		{
			files = new string[]
			{
				"us-gaap-lab-2009-01-31.xml",
				"us-gaap-lab-2011-01-31.xml",
				"dei-lab-2011-01-31.xml",
				"country-lab-2011-01-31.xml",
				"currency-lab-2011-01-31.xml",
				"stpr-lab-2011-01-31.xml",
				"invest-lab-2011-01-31.xml",
				"exch-lab-2011-01-31.xml",
				"naics-lab-2011-01-31.xml",
				"sic-lab-2011-01-31.xml",
				"country-lab-2012-01-31.xml",
				"currency-lab-2012-01-31.xml",
				"dei-lab-2012-01-31.xml",
				"exch-lab-2012-01-31.xml",
				"invest-lab-2012-01-31.xml",
				"rr-lab-2012-01-31.xml",
				"us-gaap-lab-2012-01-31.xml"
			};
			// log4j needs a java.lang.Class, so the .NET type handle is converted through the IKVM
			// runtime to name the logger after this class.
			logger = Logger.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(PrepareDataModel).TypeHandle));
		}

		/// <summary>
		/// Returns a new ArrayList on every call with 25 arcrole URIs in insertion order: five
		/// EDINET Gross ones, six from the XBRL 2009 set, eight XBRL 2003 ones and six dimensional
		/// ones. Callers can change their copy without affecting later calls.
		/// </summary>
		public static List GetArcroleList()
		{
			logger.log(Level.INFO, (object)"Entering readArcrole method of PrepareDataModel");
			ArrayList list = new ArrayList();
			((List)list).add((object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/arcrole/Gross-Net");
			((List)list).add((object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/arcrole/Gross-Allowance");
			((List)list).add((object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/arcrole/Gross-AccumulatedDepreciation");
			((List)list).add((object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/arcrole/Gross-AccumulatedImpairmentLoss");
			((List)list).add((object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/arcrole/Gross-AccumulatedDepreciationAndImpairmentLoss");
            ((List)list).add((object)"http://www.xbrl.org/2009/arcrole/fact-explanatoryFact");
			((List)list).add((object)"http://www.xbrl.org/2009/arcrole/dep-concept-deprecatedConcept");
			((List)list).add((object)"http://www.xbrl.org/2009/arcrole/dep-aggregateConcept-deprecatedPartConcept");
			((List)list).add((object)"http://www.xbrl.org/2009/arcrole/dep-dimensionallyQualifiedConcept-deprecatedConcept");
			((List)list).add((object)"http://www.xbrl.org/2009/arcrole/dep-mutuallyExclusiveConcept-deprecatedConcept");
			((List)list).add((object)"http://www.xbrl.org/2009/arcrole/dep-partConcept-deprecatedAggregateConcept");
			((List)list).add((object)"http://www.xbrl.org/2003/arcrole/summation-item");
			((List)list).add((object)"http://www.xbrl.org/2003/arcrole/parent-child");
			((List)list).add((object)"http://www.xbrl.org/2003/arcrole/concept-label");
			((List)list).add((object)"http://www.xbrl.org/2003/arcrole/general-special");
			((List)list).add((object)"http://www.xbrl.org/2003/arcrole/essence-alias");
			((List)list).add((object)"http://www.xbrl.org/2003/arcrole/similar-tuples");
			((List)list).add((object)"http://www.xbrl.org/2003/arcrole/requires-element");
			((List)list).add((object)"http://www.xbrl.org/2003/arcrole/concept-reference");
			((List)list).add((object)"http://xbrl.org/int/dim/arcrole/hypercube-dimension");
			((List)list).add((object)"http://xbrl.org/int/dim/arcrole/dimension-default");
			((List)list).add((object)"http://xbrl.org/int/dim/arcrole/dimension-domain");
			((List)list).add((object)"http://xbrl.org/int/dim/arcrole/all");
			((List)list).add((object)"http://xbrl.org/int/dim/arcrole/notAll");
			((List)list).add((object)"http://xbrl.org/int/dim/arcrole/domain-member");
			logger.log(Level.INFO, (object)"Exiting readArcrole method of PrepareDataModel");
			return list;
		}

		public static List GetCurrencyCodes()
		{
			logger.log(Level.INFO, (object)"Entering readCurrencyCode method  of PrepareDataModel.");
			// The file is resolved under the application path held in SharedDAO, so that path must
			// be set before any of these loaders run.
			string replace = FileStructure.GetFilePath("currencyCodes.xml", SharedDAO.getAPPPATH());
			ArrayList list = new ArrayList();
			try
			{
				// The whole file becomes one XQItem bound as the context item, so the absolute
				// path in the query below is evaluated against this document.
				XQItem xqItem = XQueryFunctions.getXQItem(replace);
				XQueryConnection.getConnection().getStaticContext().setDefaultElementTypeNamespace("");
				SaxonXQExpression saxonXQExpression = (SaxonXQExpression)(object)XQueryConnection.getConnection().createExpression();
                saxonXQExpression.bindItem (XQConstants.CONTEXT_ITEM, xqItem);

				// Each currency/code element yields one trimmed entry. The list keeps document
				// order and duplicates, and results that are not nodes are skipped by the type
				// check.
				XQResultSequence xqResultSequence = saxonXQExpression.executeQuery("let $x := /currency/code return $x");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)(object)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)(object)saxonXQItem.getSaxonItem();
						((List)list).add((object)nodeInfo.getStringValue().Trim());
					}
				}

				xqResultSequence.close();
				saxonXQExpression.close();
			}
			catch (XQException ex)
            {
                // On a query failure the error is logged and the stack printed, and the method
                // still returns the codes gathered so far, possibly none, instead of throwing.
                logger.log(Level.ERROR, (object)"Error in readCurrencyCode method of PrepareDataModel:", (Exception)ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, (object)"Exiting readCurrencyCode method, of PrepareDataModel");
			return list;
		}

		/// <summary>
		/// Builds one ResourceRef per Taxonomies/Element node and reuses its three string slots:
		/// the namespace name goes to Href, the prefix to Role and the location to ArcRole.
		/// </summary>
		public static List GetStandardTaxonomies()
		{
            logger.log(Level.INFO, (object)"Entering readCurrencyCode method  of PrepareDataModel.");
            string replace = FileStructure.GetFilePath("StandardTaxonomies.xml", SharedDAO.getAPPPATH());
            ArrayList list = new ArrayList();
            try
            {
            	XQItem xqItem = XQueryFunctions.getXQItem(replace);
            	XQueryConnection.getConnection().getStaticContext().setDefaultElementTypeNamespace("");
            	SaxonXQExpression saxonXQExpression = (SaxonXQExpression)(object)XQueryConnection.getConnection().createExpression();
            	saxonXQExpression.bindItem (XQConstants.CONTEXT_ITEM, xqItem);
            	XQResultSequence xqResultSequence = saxonXQExpression.executeQuery("let $x := /Taxonomies/Element return $x");
            	while (xqResultSequence.next())
            	{
            		SaxonXQItem saxonXQItem = (SaxonXQItem)(object)xqResultSequence.getItem();
            		if (saxonXQItem.getSaxonItem() is NodeInfo)
            		{
            			NodeInfo nodeInfo = (NodeInfo)(object)saxonXQItem.getSaxonItem();
            			// Walks the nodes on the axis given by this code and matches them by exact
            			// display name only, so a prefixed or differently cased name is ignored.
            			AxisIterator axisIterator = nodeInfo.iterateAxis((byte)3);
            			// A new entry is made for each element. If a name occurs twice, the later
            			// value wins, and a missing name leaves that setter uncalled.
            			ResourceRef standardTaxonomiesDAO = new ResourceRef();
            			while (axisIterator.moveNext())
            			{
            				NodeInfo nodeInfo2 = (NodeInfo)(object)axisIterator.current();
            				if (string.Equals(nodeInfo2.getDisplayName(), "Namespacename"))
            				{
            					standardTaxonomiesDAO.SetHref(((string)nodeInfo2.getStringValue()).Trim());
            				}
            				if (string.Equals(nodeInfo2.getDisplayName(), "prefix"))
            				{
            					standardTaxonomiesDAO.SetRole(((string)nodeInfo2.getStringValue()).Trim());
            				}
            				if (string.Equals(nodeInfo2.getDisplayName(), "Location"))
            				{
            					standardTaxonomiesDAO.SetArcRole(((string)nodeInfo2.getStringValue()).Trim());
            				}
            			}
            			((List)list).add((object)standardTaxonomiesDAO);
            		}
            	}

            	xqResultSequence.close();
            	saxonXQExpression.close();
            }
            catch (XQException ex)
            {
                logger.log(Level.ERROR, (object)"Error in readCurrencyCode method of PrepareDataModel:", (Exception)ex);
                ex.printStackTrace();
            }
            logger.log(Level.INFO, (object)"Exiting readCurrencyCode method, of PrepareDataModel");
			return list;
		}

		/// <summary>
		/// Maps each langValue's langCode text to its langdetails text. A langValue lacking either
		/// child stores null in that place, and a repeated code replaces the earlier entry: with
		/// two langValue entries coded en, only the second one's details remain.
		/// </summary>
		public static HashMap GetLangDetails()
		{
			logger.log(Level.INFO, (object)"Entering readlangfile method of the return type LangDetail,which takes String as parameter, of PrepareDataModel");
			string replace = FileStructure.GetFilePath("langValueList.xml", SharedDAO.getAPPPATH());
			HashMap hashtable = new HashMap();
			try
			{
				XQItem xqItem = XQueryFunctions.getXQItem(replace);
				XQueryConnection.getConnection().getStaticContext().setDefaultElementTypeNamespace("");
				SaxonXQExpression saxonXQExpression = (SaxonXQExpression)(object)XQueryConnection.getConnection().createExpression();
                saxonXQExpression.bindItem (XQConstants.CONTEXT_ITEM, xqItem);

				XQResultSequence xqResultSequence = saxonXQExpression.executeQuery("let $x := /langValueList/langValue return $x");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)(object)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)(object)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)3);
						// Reset for each langValue, so values never carry over from the previous
						// element.
						string obj = null;
						string text = null;
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)(object)axisIterator.current();
							if (string.Equals(nodeInfo2.getDisplayName(), "langCode"))
							{
								obj = ((string)nodeInfo2.getStringValue()).Trim();
							}
							if (string.Equals(nodeInfo2.getDisplayName(), "langdetails"))
							{
								text = ((string)nodeInfo2.getStringValue()).Trim();
							}
						}
						hashtable.put((object)obj, (object)text);
					}
				}

				xqResultSequence.close();
				saxonXQExpression.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, (object)"Error in readlangfile method of PrepareDataModel:", (Exception)ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, (object)"Exiting from readlangfile method of PrepareDataModel ");
			return hashtable;
		}

		/// <summary>
		/// Follows the same steps as GetCurrencyCodes, but fills a HashSet, so repeated itemtype
		/// values collapse into one entry and document order is lost.
		/// </summary>
		public static Set GetItemTypes()
		{
			logger.log(Level.INFO, (object)"Entering readItemType method, of PrepareDataModel");
			string replace = FileStructure.GetFilePath("type.xml", SharedDAO.getAPPPATH());
			HashSet hashSet = new HashSet();
			try
			{
				XQItem xqItem = XQueryFunctions.getXQItem(replace);
				XQueryConnection.getConnection().getStaticContext().setDefaultElementTypeNamespace("");
				SaxonXQExpression saxonXQExpression = (SaxonXQExpression)(object)XQueryConnection.getConnection().createExpression();
                saxonXQExpression.bindItem (XQConstants.CONTEXT_ITEM, xqItem);

				XQResultSequence xqResultSequence = saxonXQExpression.executeQuery("let $x := /type/itemtype return $x");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)(object)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)(object)saxonXQItem.getSaxonItem();
						((Set)hashSet).add((object)nodeInfo.getStringValue().Trim());
					}
				}

				xqResultSequence.close();
				saxonXQExpression.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, (object)"Error in readItemType method of PrepareDataModel:", (Exception)ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, (object)"Exiting readItemType method, of PrepareDataModel");
			return hashSet;
		}

		/// <summary>
		/// Reads edgartaxonomies.xml with one bound expression and two queries: first the Erxl/Loc
		/// nodes, then the Erxl/Taxonomies/Element nodes. It returns the Href values from both,
		/// stores the namespace values in SharedDAO's namespace list, and appends one ResourceRef
		/// per node (namespace in Href, href in ArcRole) to SharedDAO's taxonomy detail list, which
		/// must already exist.
		/// </summary>
		public static List GetEdgarUris()
		{
			logger.log(Level.INFO, (object)"Entering readEDGARuri method , of PrepareDataModel");
			string str = FileStructure.GetFilePath("edgartaxonomies.xml", SharedDAO.getAPPPATH());
			// arrayList collects hrefs and list collects namespaces. The two stay index-aligned
			// only when every node has exactly one of each child.
			ArrayList arrayList = new ArrayList();
			ArrayList list = new ArrayList();
			try
			{
				XQItem xqItem = XQueryFunctions.getXQItem(str);
				XQueryConnection.getConnection().getStaticContext().setDefaultElementTypeNamespace("");
				SaxonXQExpression saxonXQExpression = (SaxonXQExpression)(object)XQueryConnection.getConnection().createExpression();
				saxonXQExpression.bindItem((XQConstants.CONTEXT_ITEM), xqItem);
				XQResultSequence xqResultSequence = saxonXQExpression.executeQuery("let $x := /Erxl/Loc return $x");
				while (xqResultSequence.next())
				{
					// Created before the node check, but added to the shared list only when the
					// item is a node.
					ResourceRef taxonomiesDAO = new ResourceRef();
					SaxonXQItem saxonXQItem = (SaxonXQItem)(object)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)(object)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)3);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)(object)axisIterator.current();
							if (string.Equals(nodeInfo2.getDisplayName(), "Href"))
							{
								((List)arrayList).add((object)((string)nodeInfo2.getStringValue()).Trim());
								taxonomiesDAO.SetArcRole(((string)nodeInfo2.getStringValue()).Trim());
							}
							// Loc nodes carry the namespace in a Namespace child, while the second
							// query's elements use Namespacename.
							if (string.Equals(nodeInfo2.getDisplayName(), "Namespace"))
							{
								((List)list).add((object)((string)nodeInfo2.getStringValue()).Trim());
								taxonomiesDAO.SetHref(((string)nodeInfo2.getStringValue()).Trim());
							}
						}
						// Appends to whatever list SharedDAO currently holds, so running this
						// method twice adds every entry again.
						SharedDAO.getTaxonomiesDetail().add((object)taxonomiesDAO);
					}
				}
				xqResultSequence.close();
				// The context item bound above stays bound, so the second query runs against the
				// same document without reading the file again.
				xqResultSequence = saxonXQExpression.executeQuery("let $x := /Erxl/Taxonomies/Element return $x");
				while (xqResultSequence.next())
				{
					ResourceRef taxonomiesDAO = new ResourceRef();
					SaxonXQItem saxonXQItem = (SaxonXQItem)(object)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)(object)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)3);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)(object)axisIterator.current();
							if (string.Equals(nodeInfo2.getDisplayName(), "Href"))
							{
								((List)arrayList).add((object)((string)nodeInfo2.getStringValue()).Trim());
								taxonomiesDAO.SetArcRole(((string)nodeInfo2.getStringValue()).Trim());
							}
							if (string.Equals(nodeInfo2.getDisplayName(), "Namespacename"))
							{
								((List)list).add((object)((string)nodeInfo2.getStringValue()).Trim());
								taxonomiesDAO.SetHref(((string)nodeInfo2.getStringValue()).Trim());
							}
						}
						SharedDAO.getTaxonomiesDetail().add((object)taxonomiesDAO);
					}
				}

				xqResultSequence.close();
				saxonXQExpression.close();
			}
			catch (XQException ex)
			{
				// Unlike the other loaders, no stack trace is printed here, and processing goes on
				// with the results collected so far.
				logger.log(Level.ERROR, (object)"Error in readEDGARuri method of PrepareDataModel:", (Exception)ex);
			}
			logger.log(Level.INFO, (object)"Exiting readEDGARuri method , of PrepareDataModel");
			// Runs even after a failure, so SharedDAO's namespace list is replaced by whatever was
			// collected, possibly an empty list.
			SharedDAO.setNameSpaceList(list);
			return arrayList;
		}

		/// <summary>
		/// Each instance gets its own three model objects, and none of them is shared between
		/// instances.
		/// </summary>
		public PrepareDataModel()
		{
			xQExpression = null;
			xbrlFilesData = new LinkBaseModel();
			linkbaseFilesData = new SchemaModel();
			otherFilesData = new InstanceModel();
		}

		[Throws(new string[]
		{
			"javax.xml.parsers.ParserConfigurationException",
			"org.xml.sax.SAXException",
			"java.io.IOException"
		})]
		public virtual ConceptDefinition CreateSchemaModel(string str1, LocalDao validationConstants, string str2)
		{
			// The Throws attribute declares Java checked exceptions for IKVM callers; this method
			// passes all three arguments unchanged to the LinkBaseModel instance.
			return xbrlFilesData.LoadDocument(str1, validationConstants, str2);
		}

		[Throws(new string[]
		{
			"javax.xml.parsers.ParserConfigurationException",
			"org.xml.sax.SAXException",
			"java.io.IOException",
			"javax.xml.xquery.XQException"
		})]
		public virtual Document CreateTaxonomyModel(string str1, LocalDao validationConstants, string str2)
		{
            // Passes all three arguments unchanged to the SchemaModel instance.
            return linkbaseFilesData.LoadDocument(str1, validationConstants, str2);
        }

		[Throws(new string[]
		{
			"javax.xml.parsers.ParserConfigurationException",
			"org.xml.sax.SAXException",
			"java.io.IOException",
			"javax.xml.xquery.XQException"
		})]
		public virtual Document CreateTaxonomyModelFromXQuery(XQItem xqi, string str, LocalDao validationConstants)
		{
            // Starts from an already parsed XQItem rather than a path, and passes the directory
            // that DiscoverFiles.GetDirectory computes from str as an extra argument.
            return linkbaseFilesData.LoadDocument(xqi, str, validationConstants, DiscoverFiles.GetDirectory(str));
        }

		[Throws(new string[]
		{
			"javax.xml.parsers.ParserConfigurationException",
			"org.xml.sax.SAXException",
			"java.io.IOException"
		})]
		public virtual QueryContext CreateLabelModel(XQItem xqi, string str, LocalDao validationConstants)
		{
			// Passes the item, path and constants unchanged to the InstanceModel instance.
			return otherFilesData.LoadDocument(xqi, str, validationConstants);
		}

		[Throws(new string[]
		{
			"javax.xml.parsers.ParserConfigurationException",
			"org.xml.sax.SAXException",
			"java.io.IOException"
		})]
		public static void readSharedData()
		{
			// Fills SharedDAO from the loaders in a fixed order. Each loader handles its own query
			// errors, so a bad file leaves a partial or empty value instead of stopping the
			// sequence.
			logger.log(Level.INFO, (object)"Entering readSharedData method of PrepareDataModel");
			SharedDAO.setLangDetail(GetLangDetails());
			SharedDAO.setItemType(GetItemTypes());
			SharedDAO.setArrCurrencyCode(GetCurrencyCodes());
			// Must run before GetEdgarUris on the next line, because that method appends its
			// entries to the list set here. In the reverse order, this call would replace the
			// appended entries.
			SharedDAO.setTaxonomiesDetail(GetStandardTaxonomies());
			SharedDAO.setHrefList(GetEdgarUris());
			// The arcrole list is built in code and reads no file, so it does not depend on the
			// application path.
			SharedDAO.setArcroleList(GetArcroleList());
			logger.log(Level.INFO, (object)"Exiting readSharedData method of PrepareDataModel");
		}
	}
}

/*
 * Runs a series of XQuery checks over an inline XBRL document and records each finding in the
 * caller's TreeMap through datamodel.ErrorModel.AddErrorCode. Each check builds its query text by
 * putting GetImportDeclaration's module import in front of the query body, runs it on the shared
 * queryExpression field, and reads the results back as Saxon NodeInfo nodes. The queries declare
 * $cdocs as external, so the document must already be bound to that variable on queryExpression.
 * Most findings are recorded as the element's display name, optional attribute details, then "!!"
 * and the element's line number. Query failures are logged and swallowed, so one failing check
 * does not stop the others.
 */
#pragma warning disable 1591

namespace synobex.xbrl.validator.ElementValidators
{
	using System;
	using ikvm.extensions;

	using dao = synobex.xbrl.validator.dao;
	using datamodel = synobex.xbrl.validator.datamodel;
	using util = synobex.xbrl.validator.util;

	using javax.xml.xquery;
	using net.sf.saxon.om;
	using net.sf.saxon.xqj;

	using org.apache.log4j;
	using synobex.xbrl.validator.connection;

	public partial class XhtmlValidator
	{
		/// <summary>
		/// Builds an XQuery import line that binds the prefix validator to the module namespace
		/// "MyXQueryLib", with the module located as a classpath resource URL.
		/// </summary>
		private static string GetImportDeclaration()
		{
			logger.log(Level.INFO, "Entering getImport method of XHTMLValidator.");
			string importValue = null;
			try {
				// The class loader of QueryResourceLoader is used so the module is looked up on
				// that type's classpath rather than the file system.
				java.lang.ClassLoader cl = global::ikvm.@internal.ClassLiteral<QueryResourceLoader>.Value.getClassLoader();
				// If the resource is not found, getResource returns null and toString throws; the
				// catch below then leaves importValue null.
				string path = cl.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();

				importValue = "import module namespace validator = " + '\u0022' + "MyXQueryLib" + '\u0022' + " at " + '\u0022' + path + '\u0022' + ";";
			}
			catch (global::System.Exception e) {
				logger.log(Level.ERROR, "Error in getImport method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting getImport method of XHTMLValidator.");
			return importValue;
		}

		/// <summary>
		/// Parses the file named by schemaFile into an XQItem on the shared Saxon connection,
		/// returning null if reading or parsing throws.
		/// </summary>
		private static javax.xml.xquery.XQItem GetQueryItem(string schemaFile)
		{
			logger.log(Level.INFO, "Entering getXQItem method of XHTMLValidator.");
			XQItem result = null;
			try {
				java.io.InputStreamReader reader = util.FileReaderUtil.getReader(schemaFile);
				SaxonXQConnection connection = (SaxonXQConnection)XQueryConnection.getConnection();
				// createItemFromDocument reads the whole document from the reader here, which is
				// why the reader is only closed afterwards.
				result = connection.createItemFromDocument((java.io.Reader)reader, (string)null, (XQItemType)null);

				reader.close();
			}
			catch (global::System.Exception e) {
				logger.log(Level.ERROR, "Error in getXQItem method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting getXQItem method of XHTMLValidator.");
			return result;
		}

		/// <summary>
		/// Reports non-nil ix:tuple elements that are effectively empty.
		/// </summary>
		private void CheckEmptyTuples(java.util.TreeMap data)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_2_6 method of XHTMLValidator.");

			try {
				// A tuple is flagged when xsi:nil is not 'true' and either its tupleID is not
				// matched by any element's tupleRef, or it has no tupleID and no descendant
				// elements. Example: <ix:tuple tupleID="t1"/> with no tupleRef="t1" anywhere is
				// flagged, while <ix:tuple><ix:nonFraction/></ix:tuple> is not.
				XQResultSequence result = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" +
					"let $tuple :=$cdocs//*[name()='ix:tuple'] \n" +
					"for $i in $tuple \n" +
					"return if($i[not(attribute::*[name()='xsi:nil']='true')]) \n" +
					"then(if($i[attribute::*[name()='tupleID']]) \n" +
					"then(if($cdocs//*[attribute::*[name()='tupleRef']=$i/attribute::*[name()='tupleID']]) \n" +
					"then() \n" +
					"else($i) \n" +
					") \n" +
					"else(if(not($i/descendant::*))then($i)else()) \n" +
					") \n" +
					"else()");
				while (result.next()) {
					SaxonXQItem item = (SaxonXQItem)result.getItem();
					NodeInfo child = (NodeInfo)item.getSaxonItem();

					datamodel.ErrorModel.AddErrorCode("IXBRL_13.1.2.6", data, child.getDisplayName() + "!!" + child.getLineNumber());
				}
				// We are done with this result sequence, so close it.
				result.close();
			}
			catch (XQException e) {
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_2_6 method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_2_6 method of XHTMLValidator.");
		}

		/// <summary>
		/// The mirror of CheckEmptyTuples: it reports tuples marked xsi:nil='true' that still have
		/// content.
		/// </summary>
		private void CheckNilTuples(java.util.TreeMap data)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_2_7 method of XHTMLValidator.");
			try {
				// A nil tuple is flagged when its tupleID is referenced by some tupleRef, or when
				// it has no tupleID but does have descendant elements. A nil tuple with an
				// unreferenced tupleID, or with no tupleID and no children, passes.
				XQResultSequence result = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" +
					"let $tuple :=$cdocs//*[name()='ix:tuple'] \n" +
					"for $i in $tuple \n" +
					"return if($i[attribute::*[name()='xsi:nil']='true']) \n" +
					"then(if($i[attribute::*[name()='tupleID']]) \n" +
					"then(if($cdocs//*[attribute::*[name()='tupleRef']=$i/attribute::*[name()='tupleID']]) \n" +
					"then($i) \n" +
					"else() \n" +
					") \n" +
					"else(if($i/descendant::*)then($i)else()) \n" +
					") \n" +
					"else()");
				while (result.next()) {
					SaxonXQItem item = (SaxonXQItem)result.getItem();
					NodeInfo child = (NodeInfo)item.getSaxonItem();
					datamodel.ErrorModel.AddErrorCode("IXBRL_13.1.2.7", data, child.getDisplayName() + "!!" + child.getLineNumber());
				}
				// We are done with this result sequence, so close it.
				result.close();
			}
			catch (XQException e) {
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_2_7 method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_2_7 method of XHTMLValidator.");
		}

		private void CheckNestedTuples(java.util.TreeMap data)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_2_8 method of XHTMLValidator.");

			try {
				// Selects each ix:tuple that has any ix:tuple below it at any depth. An outer
				// tuple with three nested tuples is still reported only once, and a middle tuple
				// that itself contains a tuple is reported separately.
				XQResultSequence result = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" +
					"let $numeric_tag := $cdocs//*[name()='ix:tuple'] \n" +
					"return $numeric_tag[descendant::*[name()='ix:tuple']]");
				while (result.next()) {
					SaxonXQItem item = (SaxonXQItem)result.getItem();
					NodeInfo child = (NodeInfo)item.getSaxonItem();

					datamodel.ErrorModel.AddErrorCode("IXBRL_13.1.2.8", data, child.getDisplayName() + "!!" + child.getLineNumber());
				}
				// We are done with this result sequence, so close it.
				result.close();
			}
			catch (XQException e) {
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_2_8 method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_2_8 method of XHTMLValidator.");
		}

		/// <summary>
		/// Reports elements whose tupleRef value equals no tupleID on any ix:tuple in $cdocs,
		/// adding the dangling reference value to the message.
		/// </summary>
		private void CheckTupleRefTargets(java.util.TreeMap data)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_2_9 method of XHTMLValidator.");
			string tupleRef = null;
			try {
				XQResultSequence result = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" +
					"let $tuple :=$cdocs//*[name()='ix:tuple'] \n" +
					"let $element := $cdocs//*[attribute::*[name() = 'tupleRef'] and not(attribute::*[name() = 'tupleRef'] = $tuple/attribute::*[name()='tupleID'])] \n" +
					"return $element");
				while (result.next()) {
					SaxonXQItem item = (SaxonXQItem)result.getItem();
					NodeInfo child = (NodeInfo)item.getSaxonItem();

					// Every returned element carries a tupleRef attribute, so tupleRef is
					// reassigned for each element. The match is by substring, so if several
					// attribute names contain "tupleRef", the last one iterated wins.
					AxisIterator attributes = child.iterateAxis(Axis.ATTRIBUTE);
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (attribute.getDisplayName().Contains("tupleRef"))
						{
							tupleRef = attribute.getStringValue();
						}
					}

					datamodel.ErrorModel.AddErrorCode("IXBRL_13.1.2.9", data, child.getDisplayName() + "  tupleRef : " + tupleRef + "!!" + child.getLineNumber());
				}
				result.close();
			}
			catch (XQException e) {
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_2_9 method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_2_9 method of XHTMLValidator.");
		}

		/// <summary>
		/// Checks that non-ix elements inside the second div element in document order have no
		/// uppercase letters in their own name or in any attribute name.
		/// </summary>
		private void CheckLowercaseMandate(java.util.TreeMap data)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_Lowercase_Mandate method of XHTMLValidator.");
			string attrName = null;
			try {
				XQResultSequence result = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" +
					"let $div := $cdocs//*[name() = 'div'] \n" +
					"let $ele := $div[2]//*[not(contains(name(),'ix:'))] \n" +
					"for $i in $ele \n" +
					"return if($i[matches(name(),'[A-Z]') or attribute::*[matches(name(),'[A-Z]')]])then($i) \n" +
					"else() ");
				while (result.next()) {
					SaxonXQItem item = (SaxonXQItem)result.getItem();
					NodeInfo child = (NodeInfo)item.getSaxonItem();

					// Collects the offending attribute names for the message. For uppercase
					// attributes A then B, attrName becomes " A" and then " A ,  B". If
					// ContainsUpperCase accepts none, only the element name is reported.
					AxisIterator attributes = child.iterateAxis(Axis.ATTRIBUTE);
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (ContainsUpperCase(attribute.getDisplayName())) {
							if (attrName == null)
								attrName = "";
							else
								attrName += " , ";
							attrName += " " + attribute.getDisplayName();
						}
					}
					if (attrName != null)
						datamodel.ErrorModel.AddErrorCode("IXBRL_Lowercase_Mandate", data, child.getDisplayName() + "  Attribute Name : " + attrName + "!!" + child.getLineNumber());
					else
						datamodel.ErrorModel.AddErrorCode("IXBRL_Lowercase_Mandate", data, child.getDisplayName() + "!!" + child.getLineNumber());
					// Reset per element, so attribute names from one flagged element do not carry
					// into the next one's message.
					attrName = null;
				}
				result.close();
			}
			catch (XQException e) {
				logger.log(Level.ERROR, "Error in checkIXBRL_Lowercase_Mandate method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_Lowercase_Mandate method of XHTMLValidator.");
		}

		/// <summary>
		/// Checks that the document's root-level element is html and that the XHTML namespace is
		/// bound to the default prefix or to the prefix xhtml. A single finding without detail is
		/// recorded if not.
		/// </summary>
		private void CheckDefaultNamespace(java.util.TreeMap data)
		{
			logger.log(Level.INFO, "Entering checkDefaultNamespaceAndPrefix method of XHTMLValidator.");

			try {
				XQResultSequence result = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" +
					"let $namespaces := $cdocs//*[1] \n" +
					"let $prefix_with_uri := for $i in $namespaces \n" +
					"return for $j in in-scope-prefixes( $i ) \n" +
					"return <r prefix='{$j}' uri='{namespace-uri-for-prefix( $j, $i )}'/> \n" +
					"let $distinct_entry := distinct-values($prefix_with_uri/@prefix) \n" +
					"let $prefix := $prefix_with_uri[@prefix = '' or @prefix='xhtml'] \n" +
					"return if($namespaces/name()='html')then(if($prefix[1][(@prefix = '' or @prefix = 'xhtml') and @uri = 'http://www.w3.org/1999/xhtml' ])then()else('error'))else('error')");
				if (result.getSequenceAsString(null).Equals("error"))
				{
					datamodel.ErrorModel.AddErrorCode("IXBRL_DefaultNamespace", data, null);
				}
				result.close();
			}
			catch (XQException e) {
				logger.log(Level.ERROR, "Error in checkDefaultNamespaceAndPrefix method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkDefaultNamespaceAndPrefix method of XHTMLValidator.");
		}

		/// <summary>
		/// Checks the trimmed text of each element that has a format attribute against a pattern
		/// looked up by that format, and records the element when the pattern check reports it.
		/// </summary>
		private void CheckFormatAttributes(java.util.TreeMap data)
		{
			logger.log(Level.INFO, "Entering checkValueWithFormatAttr method of XHTMLValidator.");

			try {
				XQResultSequence result = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" +
					"let $ele_with_format := $cdocs//*[@format] \n" +
					"return $ele_with_format");
				while (result.next()) {
					// Declared inside the loop, so each element starts with no format value.
					string format = null;
					SaxonXQItem item = (SaxonXQItem)result.getItem();
					NodeInfo child = (NodeInfo)item.getSaxonItem();

					AxisIterator attributes = child.iterateAxis(Axis.ATTRIBUTE);
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (attribute.getDisplayName().Contains("format"))
						{
							format = attribute.getStringValue();
						}
					}
					string s;
					// An unknown format maps to the empty pattern rather than skipping the
					// element. What that means is left to ValidateValueWithPattern.
					if (SharedMap.containsKey(format))
						s = (string)SharedMap.get(format);
					else
						s = "";
					string t = child.getStringValue().trim();
					// A true result from ValidateValueWithPattern is treated as a finding, and the
					// format and trimmed value are included in the message.
					if (ValidateValueWithPattern(format, s, t))
					{
						datamodel.ErrorModel.AddErrorCode("IXBRL_FormatAttribute", data, child.getDisplayName() + "  Format : " + format + "  Value : " + t + "!!" + child.getLineNumber());
					}
				}
				result.close();
			}
			catch (XQException e) {
				logger.log(Level.ERROR, "Error in checkValueWithFormatAttr method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkValueWithFormatAttr method of XHTMLValidator.");
		}

		/// <summary>
		/// Records every element that carries an attribute named factid, together with that
		/// attribute's value.
		/// </summary>
		private void CheckFactIds(java.util.TreeMap data)
		{
			logger.log(Level.INFO, "Entering checkFactID method of XHTMLValidator.");
			string factidVal = null;
			try {
				XQResultSequence result = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" +
					"let $factid_ele := $cdocs//*[attribute::*[name()='factid']] \n" +
					"return $factid_ele");
				while (result.next()) {
					SaxonXQItem item = (SaxonXQItem)result.getItem();
					NodeInfo child = (NodeInfo)item.getSaxonItem();

					AxisIterator attributes = child.iterateAxis(Axis.ATTRIBUTE);
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (attribute.getDisplayName().Contains("factid"))
						{
							factidVal = attribute.getStringValue();
						}
					}
					datamodel.ErrorModel.AddErrorCode("IXBRL_FactID", data, child.getDisplayName() + " factid : " + factidVal +
						"!!" + child.getLineNumber());
				}
				// We are done with this result sequence, so close it.
				result.close();
			}
			catch (XQException e) {
				logger.log(Level.ERROR, "Error in checkFactID method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkFactID method of XHTMLValidator.");
		}

		/// <summary>
		/// Looks up the tuple by its local name in each document's Elements list and returns the
		/// children of the first match. For "ix:foo" the search is for "foo"; a name without a
		/// colon is used whole, because IndexOf returns -1. Returns null when no document contains
		/// the tuple.
		/// </summary>
		private java.util.List GetTupleSequence(string tupleName, java.util.List res)
		{
			logger.log(Level.INFO, "Entering getTupleSequence method of XHTMLValidator.");
			for (int i = 0; i < res.size(); i++) {
				java.util.List tempSequenceList = ((dao.Document)res.get(i)).Elements();
				dao.ConceptItem tupleElement = new dao.ConceptItem();
				tupleElement.SetName(tupleName.Substring(
						tupleName.IndexOf(':') + 1));
				if (tempSequenceList.contains(tupleElement))
				{
					int idx = tempSequenceList.indexOf(tupleElement);
					// contains and indexOf go through ConceptItem equality. The explicit GetName
					// comparison then requires the found item's name to equal the local name
					// exactly before its children are returned; otherwise the search moves on to
					// the next document.
					if (((dao.ConceptItem)tempSequenceList.get(idx)).GetName().Equals(tupleName.Substring(tupleName.IndexOf(':') + 1))) {
						logger.log(Level.INFO, "Exiting getTupleSequence method of XHTMLValidator.");
						return ((dao.ConceptItem)tempSequenceList.get(idx)).GetChildren();
					}
				}
			}
			logger.log(Level.INFO, "Exiting getTupleSequence method of XHTMLValidator.");
			return null;
		}

		/// <summary>
		/// Records any element whose name attribute is uk-direp:DirectorSigningReport or
		/// uk-gaap:NameDirectorSigningAccounts and that has an xsi:nil attribute, whatever its
		/// value.
		/// </summary>
		private void CheckXsiNilForDirectorElements(java.util.TreeMap data)
		{
			logger.log(Level.INFO, "Entering checkXsiNilForParticularElement method of XHTMLValidator.");
			string name = null;
			string xsiNil = null;
			try {
				XQResultSequence result = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" +
					"let $xsiNIL_ele := $cdocs//*[(attribute::*[name()='name']='uk-direp:DirectorSigningReport' or attribute::*[name()='name']='uk-gaap:NameDirectorSigningAccounts') and attribute::*[name()='xsi:nil']] \n" +
					"return $xsiNIL_ele");
				while (result.next()) {
					SaxonXQItem item = (SaxonXQItem)result.getItem();
					NodeInfo child = (NodeInfo)item.getSaxonItem();

					AxisIterator attributes = child.iterateAxis(Axis.ATTRIBUTE);
					// Both values come from substring matches on attribute display names, so when
					// several match, the last one iterated is used in the message.
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (attribute.getDisplayName().Contains("name"))
						{
							name = attribute.getStringValue();
						}
						if (attribute.getDisplayName().Contains("xsi:nil"))
						{
							xsiNil = attribute.getStringValue();
						}
					}

					datamodel.ErrorModel.AddErrorCode("IXBRL_xsinil", data, child.getDisplayName() + " name : " + name +
						" xsi:nil :" + xsiNil + "!!" + child.getLineNumber());
				}
				// We are done with this result sequence, so close it.
				result.close();
			}
			catch (XQException e) {
				logger.log(Level.ERROR, "Error in checkXsiNilForParticularElement method of XHTMLValidator:", e);
				e.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkXsiNilForParticularElement method of XHTMLValidator.");
		}
	}
}
#pragma warning restore 1591

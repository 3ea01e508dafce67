/*
 * Runs XQuery checks over the inline XBRL documents bound to the external $cdocs variable and
 * records each failed rule in the caller's errorMap through ErrorModel.AddErrorCode, keyed by a
 * rule code such as IXBRL_13.1.2.3. SetIxbrlFacts also collects the ix:nonNumeric, ix:fraction and
 * ix:nonFraction elements that have no tupleRef into ReportInfo objects. It passes that list to
 * Repository.Items and to CheckDuplicateItem, and to CheckUnusedUnits when a unit map is given.
 * All methods share the queryExpression and logger fields, and every check method puts
 * GetImportDeclaration() in front of its query. Each method catches XQException, logs it and
 * returns normally; most detail strings are the element's display name, an optional id, then "!!"
 * and its source line number.
 */
using System;
using System.Runtime.CompilerServices;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.log4j;


namespace synobex.xbrl.validator.ElementValidators
{
	public partial class XhtmlValidator : java.lang.Object
	{
		/// <summary>
		/// Builds one ReportInfo for each fact element that has no tupleRef attribute, in the order
		/// the query returns them, then runs the duplicate and unused-unit checks over the finished
		/// list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetIxbrlFacts(TreeMap errorMap, TreeMap unitMap, string fileName)
		{
			logger.log(Level.INFO, "Entering setixbrlfacts method of XHTMLValidator.");
			// Holds the collected ReportInfo objects. The same list goes to Repository.Items, to
			// CheckDuplicateItem one entry at a time, and to CheckUnusedUnits.
			ArrayList arrayList = new ArrayList();
			try
			{
				XQResultSequence xQResultSequence = queryExpression.executeQuery("declare variable $cdocs external; \nlet $temp := $cdocs//*[name() = 'ix:nonNumeric' or name() = 'ix:fraction' or name() = 'ix:nonFraction'] \nreturn $temp[not(attribute::*[name()='tupleRef'])]");
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					ReportInfo reportInfo = new ReportInfo();
					// The element's source line number is stored through SetCount.
					reportInfo.SetCount(nodeInfo.getLineNumber());
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						String localPart = nodeInfo2.getLocalPart();
						// Names are matched with Contains, and the first matching branch wins, so
						// a local name holding several of these substrings is stored only under
						// the first. The mapping is contextRef to SetAuthor, nil to SetRelease,
						// name to SetTitle, unitRef to SetCopyright, scale to SetRevision, sign to
						// SetSource and decimals to SetPublisher. Names that match none are
						// ignored, and a setter is not called when the element lacks that value.
						if (localPart.Contains("contextRef"))
						{
							reportInfo.SetAuthor(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("nil"))
						{
							reportInfo.SetRelease(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("name"))
						{
							reportInfo.SetTitle(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("unitRef"))
						{
							reportInfo.SetCopyright(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("scale"))
						{
							reportInfo.SetRevision(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("sign"))
						{
							reportInfo.SetSource(nodeInfo2.getStringValue());
						}
						else if (localPart.Contains("decimals"))
						{
							reportInfo.SetPublisher(nodeInfo2.getStringValue());
						}
					}
					// The element's own string value, its text content, goes through SetLanguage.
					reportInfo.SetLanguage(nodeInfo.getStringValue());
					arrayList.add(reportInfo);
				}
				Repository.Items(arrayList);
				xQResultSequence.close();
				// Each collected fact is passed to CheckDuplicateItem along with errorMap. If the
				// query throws earlier, none of these checks run.
				for (int i = 0; i < arrayList.size(); i++)
				{
					CheckDuplicateItem((ReportInfo)arrayList.get(i), errorMap);
				}
				// With a null unitMap the unit data is not read and the unused-unit check is
				// skipped.
				if (unitMap != null)
				{
					ArrayList arrayList2 = ReadUnitData();
					CheckUnusedUnits(arrayList2, arrayList, unitMap);
				}
			}
			catch (XQException ex)
			{
				// An exception raised before Repository.Items skips it and every later step. The
				// method still logs its exit and returns normally.
				logger.log(Level.ERROR, "Error in setixbrlfacts method of XHTMLValidator:", ex);
			}
			logger.log(Level.INFO, "Exiting setixbrlfacts method of XHTMLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckIxbrl12121(TreeMap errorMap)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_12_1_2_1 method of XHTMLValidator.");
			try
			{
				XQResultSequence xQResultSequence = queryExpression.executeQuery(new java.lang.StringBuilder(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $references_tag := $cdocs//*[name()='ix:resources'] \n").append("return if($references_tag)then()else('error') ").toString());
				if (xQResultSequence.getSequenceAsString(null).Equals("error"))
				{
					ErrorModel.AddErrorCode("IXBRL_12.1.2.1", errorMap, null);
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in checkIXBRL_12_1_2_1 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_12_1_2_1 method of XHTMLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckIxbrl12122(TreeMap errorMap)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_12_1_2_2 method of XHTMLValidator.");
			String text = null;
			try
			{
				XQResultSequence xQResultSequence = queryExpression.executeQuery(new java.lang.StringBuilder(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $context_tag := $cdocs//*[name()='xbrli:context'] \n").append("let $tag_with_attr := $context_tag[attribute::*[name()='id']] \n").append("for $i in $tag_with_attr \n").append("let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n").append("return if(count($tag_with_same_id)>1)then($i)else()")
					.toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						// The id value is taken from the last node whose display name contains id.
						// The query only returns contexts that have an id attribute, so text is
						// set before each use.
						if (nodeInfo2.getDisplayName().Contains("id"))
						{
							text = nodeInfo2.getStringValue();
						}
					}
					ErrorModel.AddErrorCode("IXBRL_12.1.2.2", errorMap, new java.lang.StringBuilder(nodeInfo.getDisplayName()).append("  context id : ").append(text).append("!!").append(nodeInfo.getLineNumber())
						.toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in checkIXBRL_12_1_2_2 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_12_1_2_2 method of XHTMLValidator.");
		}

		/// <summary>
		/// Applies the same check as CheckIxbrl12122 to xbrli:unit elements and reports them as
		/// IXBRL_12.1.2.3. The query variable is still named $context_tag but selects units. A unit
		/// is counted against any element with the same id, so one id used by both a context and a
		/// unit produces an entry from each method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckIxbrl12123(TreeMap errorMap)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_12_1_2_3 method of XHTMLValidator.");
			String text = null;
			try
			{
				XQResultSequence xQResultSequence = queryExpression.executeQuery(new java.lang.StringBuilder(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $context_tag := $cdocs//*[name()='xbrli:unit'] \n").append("let $tag_with_attr := $context_tag[attribute::*[name()='id']] \n").append("for $i in $tag_with_attr \n").append("let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n").append("return if(count($tag_with_same_id)>1)then($i)else()")
					.toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						if (nodeInfo2.getDisplayName().Contains("id"))
						{
							text = nodeInfo2.getStringValue();
						}
					}
					ErrorModel.AddErrorCode("IXBRL_12.1.2.3", errorMap, new java.lang.StringBuilder(nodeInfo.getDisplayName()).append("  unit id : ").append(text).append("!!").append(nodeInfo.getLineNumber())
						.toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in checkIXBRL_12_1_2_3 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_12_1_2_3 method of XHTMLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckIxbrl13111(TreeMap errorMap)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_1_1 method of XHTMLValidator.");
			try
			{
				XQResultSequence xQResultSequence = queryExpression.executeQuery(new java.lang.StringBuilder(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $tuple_tag := $cdocs//*[name()='ix:tuple'] \n").append("return $tuple_tag[not(attribute::*[name()='name'])]")
					.toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.AddErrorCode("IXBRL_13.1.1.1", errorMap, new java.lang.StringBuilder(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber())
						.toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_1_1 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_1_1 method of XHTMLValidator.");
		}

		/// <summary>
		/// Reports ix:tuple elements under IXBRL_13.1.1.2. A tuple with xsi:nil equal to 'true' is
		/// never reported. A tuple without tupleID is reported only if it has no descendant
		/// ix:fraction, ix:nonFraction, ix:nonNumeric or ix:tuple. A tuple with a tupleID is
		/// reported only if no element anywhere has a tupleRef equal to that tupleID, and its
		/// descendants are not examined. For example, a tuple with tupleID t1 that holds nested
		/// facts is still reported when no tupleRef equals t1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckIxbrl13112(TreeMap errorMap)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_1_2 method of XHTMLValidator.");
			try
			{
				XQResultSequence xQResultSequence = queryExpression.executeQuery(new java.lang.StringBuilder(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $tuple_tag := $cdocs//*[name()='ix:tuple'] \n").append("for $i in $tuple_tag \n").append("return if($i[attribute::*[name() = 'xsi:nil'] = 'true']) \n")
					.append("then() \n")
					.append("else( if(not($i[attribute::*[name()='tupleID']])) \n")
					.append("then(if($i[descendant::*[name() = 'ix:fraction'] or descendant::*[name() = 'ix:nonFraction'] or descendant::*[name() = 'ix:nonNumeric'] or descendant::*[name() = 'ix:tuple']])then()else($i) \n")
					.append(") \n")
					.append("else(if($cdocs//*[attribute::*[name()= 'tupleRef']=$i/attribute::*[name()='tupleID']])then()else($i)) \n")
					.append(" ) ")
					.toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.AddErrorCode("IXBRL_13.1.1.2", errorMap, new java.lang.StringBuilder(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber())
						.toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_1_2 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_1_2 method of XHTMLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckIxbrl13113(TreeMap errorMap)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_1_3 method of XHTMLValidator.");
			try
			{
				XQResultSequence xQResultSequence = queryExpression.executeQuery(new java.lang.StringBuilder(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $tuple_tag := $cdocs//*[name()='ix:tuple'] \n").append("let $error_tag := $tuple_tag[attribute::*[matches(name(),'xbrli:')]] \n").append("return $error_tag")
					.toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.AddErrorCode("IXBRL_13.1.1.3", errorMap, new java.lang.StringBuilder(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber())
						.toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_1_3 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_1_3 method of XHTMLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckIxbrl13121(TreeMap errorMap)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_2_1 method of XHTMLValidator.");
			try
			{
				XQResultSequence xQResultSequence = queryExpression.executeQuery(new java.lang.StringBuilder(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $order :=$cdocs//*[attribute::*[name()='tupleRef']] \n").append("return $order[not(attribute::*[name()='order'])]")
					.toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.AddErrorCode("IXBRL_13.1.2.1", errorMap, new java.lang.StringBuilder(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber())
						.toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_2_1 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_2_1 method of XHTMLValidator.");
		}

		/// <summary>
		/// Reports every ix:tuple whose tupleID value appears on more than one ix:tuple. Unlike the
		/// id checks, other element types are not counted. Each tuple in the group is reported, so
		/// three tuples with tupleID t1 give three entries, each naming t1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckIxbrl13123(TreeMap errorMap)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_2_3 method of XHTMLValidator.");
			String text = null;
			try
			{
				XQResultSequence xQResultSequence = queryExpression.executeQuery(new java.lang.StringBuilder(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $tuple :=$cdocs//*[name()='ix:tuple'][attribute::*[name()='tupleID']] \n").append("let $rest_tuple := $cdocs//*[name()='ix:tuple'] \n").append("for $i in $tuple \n")
					.append("return if(count($rest_tuple[attribute::*[name()='tupleID']=$i/attribute::*[name()='tupleID']])>1) \n")
					.append(" then($i) \n")
					.append("else()")
					.toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						// Contains is case-sensitive, so this matches the tupleID name. The last
						// matching node on the axis supplies the value.
						if (nodeInfo2.getDisplayName().Contains("tupleID"))
						{
							text = nodeInfo2.getStringValue();
						}
					}
					ErrorModel.AddErrorCode("IXBRL_13.1.2.3", errorMap, new java.lang.StringBuilder(nodeInfo.getDisplayName()).append("  tupleID : ").append(text).append("!!").append(nodeInfo.getLineNumber())
						.toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_2_3 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_2_3 method of XHTMLValidator.");
		}

		/// <summary>
		/// Reports each element whose footnoteRefs value lists an id that equals no footnoteID of
		/// any ix:footnote.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckIxbrl13124(TreeMap errorMap)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_2_4 method of XHTMLValidator.");
			try
			{
				// The = here is an XQuery general comparison, so a match with any one footnote is
				// enough. The footnoteRefs string is split on whitespace and each id must match.
				XQResultSequence xQResultSequence = queryExpression.executeQuery(new java.lang.StringBuilder(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $footnoteRefs := $cdocs//*[attribute::*[name() = 'footnoteRefs']] \n").append("let $footnote := $cdocs//*[name() = 'ix:footnote'] \n").append("for $i in $footnoteRefs \n")
					.append("return if(normalize-space($i/attribute::*[name()='footnoteRefs']) != '' and (every $r in tokenize(normalize-space($i/attribute::*[name()='footnoteRefs']), ' ') satisfies $r = $footnote/attribute::*[name()='footnoteID'])) \n")
					.append("then() \n")
					.append("else($i)")
					.toString());
				// Because of the != '' test, an element whose footnoteRefs is empty or only
				// whitespace is reported as well. For footnoteRefs "fn1  fn2" the value normalizes
				// to "fn1 fn2", and the element is reported if either token equals no footnoteID.
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					ErrorModel.AddErrorCode("IXBRL_13.1.2.4", errorMap, new java.lang.StringBuilder(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber())
						.toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_2_4 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_2_4 method of XHTMLValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckIxbrl13125(TreeMap errorMap)
		{
			logger.log(Level.INFO, "Entering checkIXBRL_13_1_2_5 method of XHTMLValidator.");
			String text = null;
			try
			{
				XQResultSequence xQResultSequence = queryExpression.executeQuery(new java.lang.StringBuilder(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $numeric_tag := $cdocs//*[name()='ix:tuple'][attribute::*[name()='id']] \n").append("let $tag_with_attr := $cdocs//*[attribute::*[name()='id']] \n")
					.append("for $i in  $numeric_tag \n")
					.append("let $same_tag := $tag_with_attr[attribute::*[name()='id']=$i/attribute::*[name()='id']] \n")
					.append("return if(count($same_tag)>1) \n")
					.append("then($i) \n")
					.append("else()")
					.toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis(2);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
						// Contains is case-sensitive, so a tupleID name does not match here. The
						// value comes from the last node whose display name contains a lowercase
						// id.
						if (nodeInfo2.getDisplayName().Contains("id"))
						{
							text = nodeInfo2.getStringValue();
						}
					}
					ErrorModel.AddErrorCode("IXBRL_13.1.2.5", errorMap, new java.lang.StringBuilder(nodeInfo.getDisplayName()).append("  id : ").append(text).append("!!").append(nodeInfo.getLineNumber())
						.toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in checkIXBRL_13_1_2_5 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting checkIXBRL_13_1_2_5 method of XHTMLValidator.");
		}
	}
}

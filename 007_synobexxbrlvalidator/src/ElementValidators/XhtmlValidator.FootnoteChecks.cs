/*
 * Runs a set of Inline XBRL and XHTML checks by sending XQuery text through the shared
 * queryExpression, whose external $cdocs variable holds the document. The check methods walk the
 * Saxon nodes each query returns and pass an error code to ErrorModel.AddErrorCode, along with a
 * detail string of the form "name!!line" and the caller's TreeMap. ReadUnitData builds Unit
 * objects instead of errors, and while doing so it adds every namespace prefix it meets to
 * SeenItems and fills ResultMap. CheckTupleOrder pairs each hidden tuple with the elements that
 * reference it and hands each group to a CheckTupleOrder overload. In every method, an XQException
 * is logged and its stack trace printed, and the method then returns normally.
 */
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class XhtmlValidator : java.lang.@Object
	{
		/// <summary>
		/// Static cache for the CallerID that GetCallerId hands to getClassLoader; it stays null
		/// until the first call.
		/// </summary>
		private static global::ikvm.@internal.CallerID callerId;

		/// <summary>
		/// Lazily creates the DefaultCallerId on the first call and returns that same object on
		/// every later call.
		/// </summary>
		private static global::ikvm.@internal.CallerID GetCallerId()
		{
			if (XhtmlValidator.callerId == null)
			{
				XhtmlValidator.callerId = new DefaultCallerId();
			}
			return XhtmlValidator.callerId;
		}

		/// <summary>
		/// Declares no members of its own and gives GetCallerId a concrete CallerID type to
		/// instantiate.
		/// </summary>
		private sealed class DefaultCallerId : global::ikvm.@internal.CallerID
		{
			internal DefaultCallerId()
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckAlignAttributes(global::java.util.TreeMap m)
		{
			/* unitRef and unit */

			logger.log(org.apache.log4j.Level.INFO, (object) "Entering condition_align method of XHTMLValidator.");
			global::java.lang.ClassLoader classLoader = global::ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.connection.QueryResourceLoader>.Value.getClassLoader(GetCallerId());
			classLoader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
			try
			{
				// name() returns the qualified name, so the tests match only elements and
				// attributes written without a prefix.
				string query = "declare variable $cdocs external; \n let $p := $cdocs//*[name()='p' or name()='h' or name()='table' or name()='div'] \nreturn $p[attribute::*[name()='align']] ";

				// $cdocs is declared external, so the query reads whatever document value is bound
				// on queryExpression.
				javax.xml.xquery.XQResultSequence res = queryExpression.executeQuery(query);
				while (res.next())
				{
					// The casts rely on the query returning only element nodes, which its path
					// expression ensures.
					net.sf.saxon.xqj.SaxonXQItem item1 = (net.sf.saxon.xqj.SaxonXQItem) res.getItem();
					object obj = item1.getSaxonItem();
					net.sf.saxon.om.NodeInfo ele = (net.sf.saxon.om.NodeInfo) obj;
					global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xhtml_align", m, "" + ele.getDisplayName() + "!!" + ele.getLineNumber());
				}
				res.close();
			}
			catch (javax.xml.xquery.XQException E)
			{
				// Entries added before the failure stay in m, and the caller gets no exception.
				System.Exception e = ((System.Exception) E);
				logger.log(org.apache.log4j.Level.ERROR, (object) "Error in condition_align method of XHTMLValidator:", e);
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.log(org.apache.log4j.Level.INFO, (object) "Exiting condition_align method of XHTMLValidator.");
		}

		/// <summary>
		/// Checks the member order of every ix:tuple that is a direct child of ix:hidden. The query
		/// wraps each tuple, together with all elements whose tupleRef equals its tupleID, in one
		/// &lt;r&gt; element. The children of that element are then split: the tuple supplies its
		/// name and tupleID, and each member supplies its name and order attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckTupleOrder(global::java.util.TreeMap m, global::java.util.List unitMeasureList)
		{
			logger.log(org.apache.log4j.Level.INFO, (object) "Entering checkTupleOrder method of XHTMLValidator.");
			global::ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.connection.QueryResourceLoader>.Value.getClassLoader(GetCallerId());
			try
			{
				string query;
				/*  This query checks for tuple ordering
	                *  Parameters:
	                *		argument - $cdocs (contains LXDM projection of the document)
	                *  Output: It shows the output with elements names , line number with tuple number*/
				query = "declare variable $cdocs external; \nlet $tuple := $cdocs//ix:hidden/*[name() = 'ix:tuple'] \n for $i in $tuple \nreturn <r>{$i | $cdocs//*[@tupleRef = $i/@tupleID]}</r>";
				javax.xml.xquery.XQResultSequence res = queryExpression.executeQuery(query);
				while (res.next())
				{
					// These are reset for each result, so values from one tuple never carry over
					// to the next.
					string tupleName = null;
					string ixTupleID = null;
					global::java.util.List tupleList = null;
					net.sf.saxon.xqj.SaxonXQItem item1 = (net.sf.saxon.xqj.SaxonXQItem) res.getItem();
					object obj = item1.getSaxonItem();

					net.sf.saxon.om.NodeInfo sum = (net.sf.saxon.om.NodeInfo) obj;
					global::java.util.HashMap iMap = new global::java.util.HashMap();
					net.sf.saxon.om.AxisIterator iter = sum.iterateAxis((byte) 3);
					while (iter.moveNext())
					{
						net.sf.saxon.om.NodeInfo child = (net.sf.saxon.om.NodeInfo) iter.current();
						// Any child whose display name contains "tuple" takes this branch, not
						// only ix:tuple.
						if (child.getDisplayName().Contains("tuple"))
						{
							net.sf.saxon.om.AxisIterator attr_iter = child.iterateAxis((byte) 2);
							while (attr_iter.moveNext())
							{
								net.sf.saxon.om.NodeInfo a1 = (net.sf.saxon.om.NodeInfo) attr_iter.current();
								if (global::java.lang.String.instancehelper_equals(a1.getDisplayName(), (object) "name")) tupleName = a1.getStringValue();
								if (global::java.lang.String.instancehelper_equals(a1.getDisplayName(), (object) "tupleID")) ixTupleID = a1.getStringValue();
							}

							// Looks up the expected member sequence for this tuple name in
							// unitMeasureList. tupleName is still null if the tuple has no name
							// attribute.
							tupleList = this.GetTupleSequence(tupleName, unitMeasureList);
						}
						else
						{
							net.sf.saxon.om.AxisIterator attr_iter = child.iterateAxis((byte) 2);
							string elementName = null;
							string elementOrder = null;
							while (attr_iter.moveNext())
							{
								net.sf.saxon.om.NodeInfo ele = (net.sf.saxon.om.NodeInfo) attr_iter.current();
								if (global::java.lang.String.instancehelper_equals(ele.getDisplayName(), (object) "name")) elementName = ele.getStringValue();
								else if (global::java.lang.String.instancehelper_equals(ele.getDisplayName(), (object) "order")) elementOrder = ele.getStringValue();
							}
							// HashMap.put lets a later member with the same name replace the
							// earlier order. For example, two members named a:X with orders 1 and
							// 2 leave a:X mapped to 2. A member with no name attribute is stored
							// under a null key.
							iMap.put(elementName, elementOrder);
						}
					}
					// tupleList stays null when the group holds no tuple child, and that null is
					// passed on unchanged.
					this.CheckTupleOrder(tupleList, iMap, m, ixTupleID);
				}
			}
			catch (javax.xml.xquery.XQException E)
			{
				System.Exception e = ((System.Exception) E);
				logger.log(org.apache.log4j.Level.ERROR, (object) "Error in checkTupleOrder method of XHTMLValidator:", e);
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.log(org.apache.log4j.Level.INFO, (object) "Exiting checkTupleOrder method of XHTMLValidator.");
		}

		/// <summary>
		/// Builds one Unit per xbrli:unit element found. Each Unit records the element's line
		/// number, its id, and its measures: direct measure children go to Measure1, while under a
		/// divide the numerator measures go to Measure1 and the denominator measures to Measure2.
		/// Prefixes taken from element names, attribute names and measure text are added to
		/// SeenItems.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private global::java.util.ArrayList ReadUnitData()
		{
			logger.log(org.apache.log4j.Level.INFO, (object) "Entering readUnitData method of XHTMLValidator.");
			global::java.util.ArrayList unitInfo = new global::java.util.ArrayList();
			try
			{
                /*  This query read units elements from the document 
				*  Parameters:
				*		argument - $cdocs (contains LXDM projection of the document)
				*  Return the resultset of result*/

				string query = "declare variable $cdocs external; \nlet $temp := $cdocs//*[name() = 'xbrli:unit' ] \nreturn $temp";
				javax.xml.xquery.XQResultSequence res = queryExpression.executeQuery(query);
				while (res.next())
				{
					// A Unit is added for every result item, even a non-node one, so the list
					// length equals the number of results.
					global::synobex.xbrl.validator.dao.Unit abs = new global::synobex.xbrl.validator.dao.Unit();
					net.sf.saxon.xqj.SaxonXQItem item1 = (net.sf.saxon.xqj.SaxonXQItem) res.getItem();
					if (((object) item1.getSaxonItem()) is net.sf.saxon.om.NodeInfo)
					{
						object obj = item1.getSaxonItem();

						net.sf.saxon.om.NodeInfo att = (net.sf.saxon.om.NodeInfo) obj;
						abs.SetLine(att.getLineNumber());
						// Takes the text before the first colon, so "xbrli:unit" adds "xbrli".
						if (att.getDisplayName().Contains(":"))
						{
							SeenItems.@add(global::java.lang.String.instancehelper_substring(att.getDisplayName(), 0, global::java.lang.String.instancehelper_indexOf(att.getDisplayName(), ":")));
						}
						// For each node on axis 8, ResultMap maps its string value to its display
						// name, so a repeated key keeps the last value.
						net.sf.saxon.om.AxisIterator iter = att.iterateAxis((byte) 8);
						while (iter.moveNext())
						{
							net.sf.saxon.om.NodeInfo ns = (net.sf.saxon.om.NodeInfo) iter.current();
							ResultMap.put(ns.getStringValue(), ns.getDisplayName());
						}
						iter = att.iterateAxis((byte) 2);
						while (iter.moveNext())
						{
							net.sf.saxon.om.NodeInfo child = (net.sf.saxon.om.NodeInfo) iter.current();
							if (child.getDisplayName().Contains(":"))
							{
								SeenItems.@add(global::java.lang.String.instancehelper_substring(child.getDisplayName(), 0, global::java.lang.String.instancehelper_indexOf(child.getDisplayName(), ":")));
							}
							// Any attribute whose name contains "id" sets the unit id, and the
							// last such attribute wins.
							if (child.getDisplayName().Contains("id"))
							{
								abs.SetUnitId(child.getStringValue());
							}
						}
						iter.close();
						iter = att.iterateAxis((byte) 3);
						while (iter.moveNext())
						{
							net.sf.saxon.om.NodeInfo child = (net.sf.saxon.om.NodeInfo) iter.current();
							net.sf.saxon.om.AxisIterator nsIter = child.iterateAxis((byte) 8);
							while (nsIter.moveNext())
							{
								net.sf.saxon.om.NodeInfo ele = (net.sf.saxon.om.NodeInfo) nsIter.current();
								ResultMap.put(ele.getStringValue(), ele.getDisplayName());
							}
							if (child.getDisplayName().Contains(":"))
							{
								SeenItems.@add(global::java.lang.String.instancehelper_substring(child.getDisplayName(), 0, global::java.lang.String.instancehelper_indexOf(child.getDisplayName(), ":")));
							}
							// SetDivide stores the element's display name, for example
							// "xbrli:divide", not its content.
							if (child.getDisplayName().Contains("divide"))
							{
								abs.SetDivide(child.getDisplayName());
								net.sf.saxon.om.AxisIterator divideIter = child.iterateAxis((byte) 3);
								while (divideIter.moveNext())
								{
									net.sf.saxon.om.NodeInfo argChild = (net.sf.saxon.om.NodeInfo) divideIter.current();
									if (argChild.getDisplayName().Contains(":"))
									{
										SeenItems.@add(global::java.lang.String.instancehelper_substring(argChild.getDisplayName(), 0, global::java.lang.String.instancehelper_indexOf(argChild.getDisplayName(), ":")));
									}
									if (argChild.getDisplayName().Contains("unitNumerator"))
									{
										abs.SetNumerator(argChild.getDisplayName());
										net.sf.saxon.om.AxisIterator measureIter = argChild.iterateAxis((byte) 3);
										while (measureIter.moveNext())
										{
											net.sf.saxon.om.NodeInfo argChild2 = (net.sf.saxon.om.NodeInfo) measureIter.current();
											if (argChild2.getDisplayName().Contains(":"))
											{
												SeenItems.@add(global::java.lang.String.instancehelper_substring(argChild2.getDisplayName(), 0, global::java.lang.String.instancehelper_indexOf(argChild2.getDisplayName(), ":")));
											}
											// Measure text is a QName, so "iso4217:USD" adds
											// "iso4217" to SeenItems.
											if (argChild2.getStringValue().Contains(":"))
											{
												SeenItems.@add(global::java.lang.String.instancehelper_substring(argChild2.getStringValue(), 0, global::java.lang.String.instancehelper_indexOf(argChild2.getStringValue(), ":")));
											}
											if (argChild2.getDisplayName().Contains("measure"))
											{
												abs.GetMeasure1().@add(argChild2.getStringValue());
											}
										}
										measureIter.close();
									}
									else
									{
										// Children of the divide that are neither numerator nor
										// denominator contribute only their prefix.
										if (argChild.getDisplayName().Contains("unitDenominator"))
										{
											abs.SetDenominator(argChild.getDisplayName());
											net.sf.saxon.om.AxisIterator measureIter = argChild.iterateAxis((byte) 3);
											while (measureIter.moveNext())
											{
												net.sf.saxon.om.NodeInfo argChild1 = (net.sf.saxon.om.NodeInfo) measureIter.current();
												if (argChild1.getDisplayName().Contains(":"))
												{
													SeenItems.@add(global::java.lang.String.instancehelper_substring(argChild1.getDisplayName(), 0, global::java.lang.String.instancehelper_indexOf(argChild1.getDisplayName(), ":")));
												}
												if (argChild1.getStringValue().Contains(":"))
												{
													SeenItems.@add(global::java.lang.String.instancehelper_substring(argChild1.getStringValue(), 0, global::java.lang.String.instancehelper_indexOf(argChild1.getStringValue(), ":")));
												}
												if (argChild1.getDisplayName().Contains("measure"))
												{
													abs.GetMeasure2().@add(argChild1.getStringValue());
												}
											}
											measureIter.close();
										}
									}
								}
								divideIter.close();
							}
							else
							{
								// A direct measure with text "iso4217:EUR" puts "iso4217:EUR" in
								// Measure1 and "iso4217" in SeenItems. Its element prefix was
								// already recorded above.
								if (child.getDisplayName().Contains("measure"))
								{
									if (child.getStringValue().Contains(":"))
									{
										SeenItems.@add(global::java.lang.String.instancehelper_substring(child.getStringValue(), 0, global::java.lang.String.instancehelper_indexOf(child.getStringValue(), ":")));
									}
									abs.GetMeasure1().@add(child.getStringValue());
								}
							}
						}
						iter.close();
					}
					unitInfo.@add(abs);
				}
				res.close();
			}
			catch (javax.xml.xquery.XQException E)
			{
				// On failure, the units read so far are still returned.
				System.Exception e = ((System.Exception) E);
				logger.log(org.apache.log4j.Level.ERROR, (object) "Error in readUnitData method of XHTMLValidator:", e);
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.log(org.apache.log4j.Level.INFO, (object) "Exiting readUnitData method of XHTMLValidator.");
			return unitInfo;
		}

		/// <summary>
		/// Returns true at the first character that Java's Character.isUpperCase accepts. For
		/// example, "abC" stops at index 2, while an empty string or "abc" returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool ContainsUpperCase(string s)
		{
			logger.log(org.apache.log4j.Level.INFO, (object) "Entering isUpper method of XHTMLValidator.");
			char[] chars = global::java.lang.String.instancehelper_toCharArray(s);
			for (int i = 0; i < chars.Length; i++)
			{
				if (global::java.lang.Character.isUpperCase(chars[i]))
				{
					logger.log(org.apache.log4j.Level.INFO, (object) "Exiting validateIXBRL method of XHTMLValidator.");
					return true;
				}
			}
			logger.log(org.apache.log4j.Level.INFO, (object) "Exiting isUpper method of XHTMLValidator.");
			return false;
		}

		/// <summary>
		/// Reports ix:exclude elements that sit inside any of the listed ix elements. Ancestor
		/// tests are general comparisons, so each one is true if any ancestor has that name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckExcludedElements(global::java.util.TreeMap m)
		{
			logger.log(org.apache.log4j.Level.INFO, (object) "Entering checkIXBRL_4_1_1 method of XHTMLValidator.");
			try
			{
				// The footnote and nonNumeric test runs first. An ix:exclude inside ix:nonNumeric
				// that is itself inside ix:tuple is therefore not reported, while one inside
				// ix:nonFraction alone is. An ix:exclude with none of these ancestors is not
				// reported either.
				string s = global::java.lang.String.valueOf((object) GetImportDeclaration()) + "declare variable $cdocs external; \n " + "let $ix_exclude := $cdocs//*[name()='ix:exclude'] \n" + "for $i in 1 to count($ix_exclude) \n" + "let $result := if($ix_exclude[$i]/ancestor::*/name()='ix:footnote' or $ix_exclude[$i]/ancestor::*/name() = 'ix:nonNumeric') \n" + "then() \n" + "else(if($ix_exclude[$i]/ancestor::*/name()='ix:denominator' or \n" + "$ix_exclude[$i]/ancestor::*/name()='ix:exclude' or \n" + "$ix_exclude[$i]/ancestor::*/name()='ix:fraction' or \n" + "$ix_exclude[$i]/ancestor::*/name()='ix:header' or \n" + "$ix_exclude[$i]/ancestor::*/name()='ix:hidden' or \n" + "$ix_exclude[$i]/ancestor::*/name()='ix:nonFraction' or \n" + "$ix_exclude[$i]/ancestor::*/name()='ix:numerator' or \n" + "$ix_exclude[$i]/ancestor::*/name()='ix:references' or \n" + "$ix_exclude[$i]/ancestor::*/name()='ix:resources' or \n" + "$ix_exclude[$i]/ancestor::*/name()='ix:tuple' \n" + ")then($ix_exclude[$i])else()) \n" + "return $result";
				javax.xml.xquery.XQResultSequence res = queryExpression.executeQuery(s);
				while (res.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item1 = (net.sf.saxon.xqj.SaxonXQItem) res.getItem();
					object obj = item1.getSaxonItem();
					net.sf.saxon.om.NodeInfo ele = (net.sf.saxon.om.NodeInfo) obj;
					global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_4.1.1", m, "" + ele.getDisplayName() + "!!" + ele.getLineNumber());
				}
				res.close();
			}
			catch (javax.xml.xquery.XQException E)
			{
				System.Exception e = ((System.Exception) E);
				logger.log(org.apache.log4j.Level.ERROR, (object) "Error in checkIXBRL_4_1_1 method of XHTMLValidator:", e);
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.log(org.apache.log4j.Level.INFO, (object) "Exiting checkIXBRL_4_1_1 method of XHTMLValidator.");
		}

		/// <summary>
		/// Reports every ix:footnote that lacks an attribute named exactly footnoteID, under
		/// IXBRL_5.1.1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckFootnoteIdMissing(global::java.util.TreeMap m)
		{
			logger.log(org.apache.log4j.Level.INFO, (object) "Entering checkIXBRL_5_1_1 method of XHTMLValidator.");
			try
			{
				string s = global::java.lang.String.valueOf((object) GetImportDeclaration()) + "declare variable $cdocs external; \n " + "let $ix_footnote:=$cdocs//*[name() = 'ix:footnote'] \n" + "return $ix_footnote[not(attribute::*[name() = 'footnoteID'])] ";
				javax.xml.xquery.XQResultSequence res = queryExpression.executeQuery(s);
				while (res.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item1 = (net.sf.saxon.xqj.SaxonXQItem) res.getItem();
					object obj = item1.getSaxonItem();
					net.sf.saxon.om.NodeInfo ele = (net.sf.saxon.om.NodeInfo) obj;
					global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_5.1.1", m, "" + ele.getDisplayName() + "!!" + ele.getLineNumber());
				}
				res.close();
			}
			catch (javax.xml.xquery.XQException E)
			{
				System.Exception e = ((System.Exception) E);
				logger.log(org.apache.log4j.Level.ERROR, (object) "Error in checkIXBRL_5_1_1 method of XHTMLValidator:", e);
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.log(org.apache.log4j.Level.INFO, (object) "Exiting checkIXBRL_5_1_1 method of XHTMLValidator.");
		}

		/// <summary>
		/// For each footnote that has a footnoteID, counts every footnote with the same value. The
		/// count includes the footnote itself, so a count above 1 means at least one other shares
		/// it, and every member of the group is reported. For example, two footnotes with
		/// footnoteID "f1" give two entries.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckDuplicateFootnoteIds(global::java.util.TreeMap m)
		{
			logger.log(org.apache.log4j.Level.INFO, (object) "Entering checkIXBRL_5_1_2_1 method of XHTMLValidator.");
			// Declared outside the loop. Every returned footnote has a footnoteID, so it is
			// refilled for each result.
			string foornoteid = null;
			try
			{
				string s = global::java.lang.String.valueOf((object) GetImportDeclaration()) + "declare variable $cdocs external; \n" + "let $ix_footnote := $cdocs//*[name() = 'ix:footnote'][attribute::*[name()='footnoteID']] \n" + "let $rest_of_ix_footnote := $cdocs//*[name() = 'ix:footnote'] \n" + "for $i in  $ix_footnote \n" + "let $same_tag := $rest_of_ix_footnote[attribute::*[name()='footnoteID']=$i/attribute::*[name()='footnoteID']] \n" + "return if(count($same_tag)>1) \n" + "then($i) \n" + "else()";
				javax.xml.xquery.XQResultSequence res = queryExpression.executeQuery(s);
				while (res.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item1 = (net.sf.saxon.xqj.SaxonXQItem) res.getItem();
					object obj = item1.getSaxonItem();
					net.sf.saxon.om.NodeInfo ele = (net.sf.saxon.om.NodeInfo) obj;
					net.sf.saxon.om.AxisIterator iter = ele.iterateAxis((byte) 2);
					while (iter.moveNext())
					{
						net.sf.saxon.om.NodeInfo child = (net.sf.saxon.om.NodeInfo) iter.current();
						if (child.getDisplayName().Contains("footnoteID"))
						{
							foornoteid = child.getStringValue();
						}
					}
					// Detail example: "ix:footnote  footnote id : f1!!12", with two spaces after
					// the element name.
					global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_5.1.2.1", m, "" + ele.getDisplayName() + "  footnote id : " + foornoteid + "!!" + ele.getLineNumber());
				}
				res.close();
			}
			catch (javax.xml.xquery.XQException E)
			{
				System.Exception e = ((System.Exception) E);
				logger.log(org.apache.log4j.Level.ERROR, (object) "Error in checkIXBRL_5_1_2_1 method of XHTMLValidator:", e);
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.log(org.apache.log4j.Level.INFO, (object) "Exiting checkIXBRL_5_1_2_1 method of XHTMLValidator.");
		}

		/// <summary>
		/// Compares each footnote's id against the id of every element in the document, not just
		/// footnotes. For example, an ix:footnote and a div that both have id="n1" report the
		/// footnote but not the div. A footnote with an id is flagged only when a second element
		/// shares that id, since it always matches itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckDuplicateIds(global::java.util.TreeMap m)
		{
			logger.log(org.apache.log4j.Level.INFO, (object) "Entering checkIXBRL_5_1_2_2 method of XHTMLValidator.");
			string foornoteid = null;
			try
			{
				string s = global::java.lang.String.valueOf((object) GetImportDeclaration()) + "declare variable $cdocs external; \n" + "let $ix_footnote := $cdocs//*[name() = 'ix:footnote'][attribute::*[name()='id']] \n" + "let $rest_of_id := $cdocs//*[attribute::*[name() = 'id']] \n" + "for $i in  $ix_footnote \n" + "let $same_tag := $rest_of_id[attribute::*[name()='id']=$i/attribute::*[name()='id']] \n" + "return if(count($same_tag)>1) \n" + "then($i) \n" + "else()";
				javax.xml.xquery.XQResultSequence res = queryExpression.executeQuery(s);
				while (res.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item1 = (net.sf.saxon.xqj.SaxonXQItem) res.getItem();
					object obj = item1.getSaxonItem();
					net.sf.saxon.om.NodeInfo ele = (net.sf.saxon.om.NodeInfo) obj;
					net.sf.saxon.om.AxisIterator iter = ele.iterateAxis((byte) 2);
					while (iter.moveNext())
					{
						net.sf.saxon.om.NodeInfo child = (net.sf.saxon.om.NodeInfo) iter.current();
						// The match is by substring, so any attribute whose name contains "id"
						// sets foornoteid, and the last one seen is the one reported.
						if (child.getDisplayName().Contains("id"))
						{
							foornoteid = child.getStringValue();
						}
					}
					global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_5.1.2.2", m, "" + ele.getDisplayName() + " id : " + foornoteid + "!!" + ele.getLineNumber());
				}
				res.close();
			}
			catch (javax.xml.xquery.XQException E)
			{
				System.Exception e = ((System.Exception) E);
				logger.log(org.apache.log4j.Level.ERROR, (object) "Error in checkIXBRL_5_1_2_2 method of XHTMLValidator:", e);
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.log(org.apache.log4j.Level.INFO, (object) "Exiting checkIXBRL_5_1_2_2 method of XHTMLValidator.");
		}

		/// <summary>
		/// Reports footnotes that carry no attribute named exactly xml:lang, under IXBRL_5.1.2.3.
		/// An xml:lang on an ancestor element is not looked at.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckFootnoteLang(global::java.util.TreeMap m)
		{
			logger.log(org.apache.log4j.Level.INFO, (object) "Entering checkIXBRL_5_1_2_3 method of XHTMLValidator.");
			try
			{
				string s = global::java.lang.String.valueOf((object) GetImportDeclaration()) + "declare variable $cdocs external; \n" + "let $ix_footnote := $cdocs//*[name() = 'ix:footnote'] \n" + "return $ix_footnote[not(attribute::*[name()='xml:lang'])]";
				javax.xml.xquery.XQResultSequence res = queryExpression.executeQuery(s);
				while (res.next())
				{
					net.sf.saxon.xqj.SaxonXQItem item1 = (net.sf.saxon.xqj.SaxonXQItem) res.getItem();
					object obj = item1.getSaxonItem();
					net.sf.saxon.om.NodeInfo ele = (net.sf.saxon.om.NodeInfo) obj;
					global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_5.1.2.3", m, "" + ele.getDisplayName() + "!!" + ele.getLineNumber());
				}
				res.close();
			}
			catch (javax.xml.xquery.XQException E)
			{
				System.Exception e = ((System.Exception) E);
				logger.log(org.apache.log4j.Level.ERROR, (object) "Error in checkIXBRL_5_1_2_3 method of XHTMLValidator:", e);
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.log(org.apache.log4j.Level.INFO, (object) "Exiting checkIXBRL_5_1_2_3 method of XHTMLValidator.");
		}
	}
}

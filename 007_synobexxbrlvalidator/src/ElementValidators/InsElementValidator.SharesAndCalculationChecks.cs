/*
 * Runs two validation routines over parsed filing data. The first collects each
 * dei:EntityCommonStockSharesOutstanding fact and resolves its GetLocalName value against context
 * ids. It adds error code 60526 to the shared errors map when a context pair is listed as
 * duplicate, when the only matching context has explicit dimension members, when several matching
 * contexts use us-gaap:StatementClassOfStockAxis in a pattern it reports, or when no context
 * matches. The second walks calculation links in the dataAccess linkbase documents, groups links
 * that share a role URI, expands the children of a named concept and passes them to
 * ValidateReportValue.
 */
using System.Runtime.CompilerServices;

using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.lang;
using java.math;
using java.util;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator : Object
	{
		/// <summary>
		/// Results go only into errors, and nothing is returned. Any java.lang.Exception raised
		/// inside is logged and swallowed, so errors added before the failure stay in the map.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckEntityCommonStockSharesOutstanding(List facts, List contexts, TreeMap errors)
		{
			logger.log(Priority.INFO, (object)"Entering checkEntityCommonStockSharesOutstanding method of InsElementValidator.");
			ArrayList commonStockFacts = new ArrayList();
			ArrayList matchingContexts = new ArrayList();
			try
			{
				int num = 0;
				while (num < facts.size())
				{
					if (((Element)facts.get(num)).GetName().Equals("dei:EntityCommonStockSharesOutstanding"))
					{
						((List)commonStockFacts).add((object)facts.get(num));
					}
					num++;
				}
				if (((List)commonStockFacts).size() > 0)
				{
					num = 0;
					while (num < ((List)commonStockFacts).size())
					{
						// GetLocalName is used as the fact's context reference and compared with
						// each context's GetId.
						string contextRef = ((Element)((List)commonStockFacts).get(num)).GetLocalName();
						for (int i = 0; i < contexts.size(); i++)
						{
							// DuplicateContexts holds pairs written as "a $ b", so both orders are
							// tried. A hit reports the first collected fact rather than fact num,
							// and that context is not added to matchingContexts.
							if (dataAccess.Context().DuplicateContexts().contains((object)new StringBuilder().append(contextRef).append(" $ ").append(((ContextAnalyzer)contexts.get(i)).GetId()).toString()) || dataAccess.Context().DuplicateContexts().contains((object)new StringBuilder().append(((ContextAnalyzer)contexts.get(i)).GetId()).append(" $ ")
																																							.append(contextRef)
																																							.toString()))
							{
								// Each message is the name, " value: " and the text, then "!!"
								// followed by the source line.
								ErrorModel.AddErrorCode("60526", errors, new StringBuilder().append(((Element)commonStockFacts.get(0)).GetName()).append(" value: ").append(((Element)commonStockFacts.get(0)).GetText()).append("!!")
									.append(((Element)commonStockFacts.get(0)).GetLine())
									.toString());
							}
							else if (contextRef.Equals(((ContextAnalyzer)contexts.get(i)).GetId()))
							{
								((List)matchingContexts).add(contexts.get(i));
							}
						}
						num++;
					}
				}
				// With exactly one matching context, the fact must be undimensioned, so any
				// explicit member raises 60526.
				if (((List)matchingContexts).size() == 1)
				{
					((Element)commonStockFacts.get(0)).GetLocalName();
					if (((ContextAnalyzer)matchingContexts.get(0)).GetContext().GetAttributes()
								.GetExplicitMembers().size()
						> 0)
					{
						ErrorModel.AddErrorCode("60526", errors, new StringBuilder().append(((Element)commonStockFacts.get(0)).GetName()).append(" value: ").append(((Element)commonStockFacts.get(0)).GetText()).append("!!")
							.append(((Element)commonStockFacts.get(0)).GetLine())
							.toString());
					}
				}
				else if (((List)matchingContexts).size() > 1)
				{
					((Element)((List)commonStockFacts).get(0)).GetLocalName();
					for (int j = 0; j < ((List)matchingContexts).size(); j++)
					{
						// This handles a context without members among several matching contexts.
						// AddErrorCode is called once for each StatementClassOfStockAxis member
						// found in any matching context. Fact j is paired with matching context j
						// by position.
						if (((ContextAnalyzer)((List)matchingContexts).get(j)).GetContext().GetAttributes().GetExplicitMembers().size() == 0)
						{
							for (int k = 0; k < ((List)matchingContexts).size(); k++)
							{
								for (int l = 0; l < ((ContextAnalyzer)matchingContexts.get(k)).GetContext().GetAttributes().GetExplicitMembers().size(); l++)
								{
									if (java.lang.String.instancehelper_equalsIgnoreCase(((DimensionKey)((ContextAnalyzer)((List)matchingContexts).get(k)).GetContext().GetAttributes().GetExplicitMembers().get(l)).GetMember(), "us-gaap:StatementClassOfStockAxis"))
									{
										ErrorModel.AddErrorCode("60526", errors, new StringBuilder().append(((Element)commonStockFacts.get(j)).GetName()).append(" value: ").append(((Element)commonStockFacts.get(j)).GetText()).append("!!")
											.append(((Element)commonStockFacts.get(j)).GetLine())
											.toString());
									}
								}
							}
						}
						else
						{
							if (((ContextAnalyzer)matchingContexts.get(j)).GetContext().GetAttributes().GetExplicitMembers().size() < 0)
							{
								continue;
							}
							// Axis members are counted over all matching contexts, not only over
							// context j.
							int axisCount = 0;
							for (int m = 0; m < ((List)matchingContexts).size(); m++)
							{
								for (int n = 0; n < ((ContextAnalyzer)((List)matchingContexts).get(m)).GetContext().GetAttributes().GetExplicitMembers().size(); n++)
								{
									if (java.lang.String.instancehelper_equalsIgnoreCase(((DimensionKey)((ContextAnalyzer)((List)matchingContexts).get(m)).GetContext().GetAttributes().GetExplicitMembers().get(n)).GetMember(), "us-gaap:StatementClassOfStockAxis"))
									{
										axisCount++;
									}
								}
							}
							// Only a count of exactly one is reported. For example, two
							// dimensioned contexts that each carry the axis give 2 and no error,
							// while a single such context gives 1 and an error.
							if (axisCount < 2 && axisCount != 0)
							{
								ErrorModel.AddErrorCode("60526", errors, new StringBuilder().append(((Element)commonStockFacts.get(j)).GetName()).append(" value: ").append(((Element)commonStockFacts.get(j)).GetText()).append("!!")
									.append(((Element)commonStockFacts.get(j)).GetLine())
									.toString());
							}
						}
					}
				}
				else
				{
					// This branch is reached when no context matched, which includes the case
					// where no facts were found. This message has nothing after the "!!"
					// separator.
					ErrorModel.AddErrorCode("60526", errors, "dei:CommonStockSharesOutstanding!!");
				}
			}
			catch (java.lang.Exception ex)
			{
				// Logging here is the only trace of a failure. The exit log below still runs.
				logger.log(Priority.ERROR, (object)"Error in checkEntityCommonStockSharesOutstanding method of InsElementValidator:", ex);
			}
			logger.log(Priority.INFO, (object)"Exiting checkEntityCommonStockSharesOutstanding method of InsElementValidator.");
		}

		/// <summary>
		/// GetChildElements runs once for each calculation link in every linkbase document.
		/// ValidateReportValue can therefore run several times for the same name when element is in
		/// processed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetChildElement(TreeMap resultMap, TreeMap summaryMap, string name, string parent, BigDecimal total, Element element, List elements, string role, List processed)
		{
			logger.log(Priority.INFO, (object)"Entering getChildElement method which takes ywo String  & double as parameter,of InsElementValidator");
			List list = dataAccess.LinkbaseDocuments();
			for (int i = 0; i < list.size(); i++)
			{
				int num = 0;
				while (num < ((ConceptDefinition)list.get(i)).GetParents().size())
				{
					// Links whose element name value lacks "calculationLink" are skipped. The index is
					// advanced here because continue bypasses the increment at the loop end.
					if (!((ExtendedLink)((ConceptDefinition)list.get(i)).GetParents()
								.get(num)).GetElementName().Contains("calculationLink"))
					{
						num++;
						continue;
					}
					ArrayList calculationLinks = new ArrayList();
					// Only documents after i are scanned, so each pair of calculation links with
					// equal roles is gathered once, from the earliest document. The current
					// link is appended last.
					for (int j = i + 1; j < list.size(); j++)
					{
						for (int k = 0; k < ((ConceptDefinition)list.get(j)).GetParents().size(); k++)
						{
							if (((ExtendedLink)((ConceptDefinition)list.get(j)).GetParents()
										.get(k)).GetElementName().Contains("calculationLink")
								&& java.lang.String.instancehelper_equals(((ExtendedLink)((ConceptDefinition)list.get(j)).GetParents()
																	.get(k))
															.GetRoleUri(),
									(object)((ExtendedLink)((ConceptDefinition)list.get(i)).GetParents()
											.get(num))
										.GetRoleUri()))
							{
								((List)calculationLinks).add(((ConceptDefinition)list.get(j)).GetParents().get(k));
							}
						}
					}
					((List)calculationLinks).add(((ConceptDefinition)list.get(i)).GetParents().get(num));
					// childElements starts empty for each link group. GetChildElements returns the
					// children of name found within the gathered links.
					ArrayList childElements = new ArrayList();
					ArrayList children = this.GetChildElements(name, (List)calculationLinks, childElements, elements, role, processed);
					// The check comes after GetChildElements, which receives the same processed
					// list.
					if (processed.contains((object)element))
					{
						// total and parent pass through unchanged, so every link group is checked
						// against the same total.
						this.ValidateReportValue(resultMap, summaryMap, name, parent, total, children, element, processed);
					}
					num++;
				}
			}
			logger.log(Priority.INFO, (object)"Exiting getChildElement method which returns String childelement,of InsElementValidator");
		}
	}
}

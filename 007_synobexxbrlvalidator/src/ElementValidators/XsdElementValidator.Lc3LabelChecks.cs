/*
 * Checks over an XBRL element's labels and linkbases, mostly returning 1 when a check fails and 0
 * when it passes. One method walks the label links for an element's English standard label and
 * records an error code through ErrorModel when that label does not end in "[Text Block]". Another
 * splits an element id at its capital letters and matches the pieces against a label's words; a
 * presentation-linkbase walk feeds it every standard label found for an element. The rest test a
 * date's day against leap years, look up complex types, test linkbase attributes, and read
 * presentation roles. They share the class's logger and document fields.
 */
using System;
using System.Collections;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using org.apache.commons.lang;
using org.apache.log4j;
namespace synobex.xbrl.validator.ElementValidators
{
	public partial class XsdElementValidator : java.lang.Object
	{
		/// <summary>
		/// Looks the element up by a Locator that carries the element and its code, so a match in
		/// the locator list depends on how Locator defines equality. An error is recorded for the
		/// first matching label only; any exception is logged and the method returns 0.
		/// </summary>
		private int ValidateNonNumericTextBlockLabel(LocalDao linkbase, ConceptItem element, java.util.TreeMap linenum, java.util.HashMap schemaMap)
		{
			logger.log(Level.INFO, "Entering chkLabelFornonnumTextBlock method of XsdELementValidator.");
			Locator loc = new Locator();
			loc.SetDocument(element);
			loc.SetNamespaceUri(element.GetCode());
			try
			{
				java.util.List extLinks = linkbase.LinkbaseDocuments();
				for (int i = 0; i < extLinks.size(); i++)
				{
					for (int j = 0; j < ((ConceptDefinition)extLinks.get(i)).GetParents().size(); j++)
					{
						string role = ((ExtendedLink)((ConceptDefinition)extLinks.get(i)).GetParents().get(j)).GetLinkType();
						if (role.Contains("labelLink"))
						{
							// ErrorModel.AddFile runs for every label link, before it is known
							// whether that link holds a failing label.
							java.util.TreeMap TempMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((ConceptDefinition)extLinks.get(i)).GetKey()), schemaMap);
							java.util.List labelLocList = ((ExtendedLink)((ConceptDefinition)extLinks.get(i)).GetParents().get(j)).GetLocators();
							java.util.List labelArcList = ((ExtendedLink)((ConceptDefinition)extLinks.get(i)).GetParents().get(j)).GetResources();
							if (labelLocList.contains(loc))
							{
								int locIndex = labelLocList.indexOf(loc);
								for (int k = 0; k < labelArcList.size(); k++)
								{
									// The resource Id is cut after its first underscore, so
									// "lab_X" yields "X". An Id with no underscore gives IndexOf
									// -1, start 0, and is compared whole. The label must have the
									// standard label role and language "en" in any case, and must
									// end in neither spelling of "[Text Block]".
									if ((((Locator)labelLocList.get(locIndex)).GetHref()).Equals(((ConceptRef)labelArcList.get(k)).Id().Substring(((ConceptRef)labelArcList.get(k)).Id().IndexOf("_") + 1)) && ((ConceptRef)labelArcList.get(k)).Value().Equals("http://www.xbrl.org/2003/role/label") && ((ConceptRef)labelArcList.get(k)).Unit().Equals("en", StringComparison.OrdinalIgnoreCase) && !((ConceptRef)labelArcList.get(k)).Key().EndsWith("[Text Block]") && !((ConceptRef)labelArcList.get(k)).Key().EndsWith("[text block]"))
									{
										// The message joins the XML-escaped label text and its
										// line with "!!".
										ErrorModel.AddErrorCode("inconsistency_200-0026", TempMap, StringEscapeUtils.escapeXml(((ConceptRef)labelArcList.get(k)).Key()) + "!!" + ((ConceptRef)labelArcList.get(k)).Line());
										logger.log(Level.INFO, "Exiting chkLabelFornonnumTextBlock method of XsdELementValidator.");
										return 1;
									}
								}
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in chkLabelFornonnumTextBlock method of XsdELementValidator:", ex);
			}
			logger.log(Level.INFO, "Exiting chkLabelFornonnumTextBlock method of XsdELementValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 only when the day is above 28 and the year is not a leap year. The month is
		/// not read. For "20240229" the day comes from offset 6, giving 29, and 2024 is a leap
		/// year, so the result is 0. For "2023-02-29" the day comes from offset 8, giving 29, and
		/// 2023 is not a leap year, so the result is 1. Parse or substring errors are logged and
		/// give 0.
		/// </summary>
		private int ValidateLeapYearDate(string ChkDate)
		{
			logger.log(Level.INFO, "Entering chk_leapyear method of XsdELementValidator.");
			try
			{
				int dt;
				int yr;
				if (!ChkDate.Contains("-"))
				{
					dt = System.Convert.ToInt32(ChkDate.Substring(6, 2));
				}
				else
				{
					dt = System.Convert.ToInt32(ChkDate.Substring(8, 2));
				}
				yr = System.Convert.ToInt32(ChkDate.Substring(0, 4));
				if (dt > 28)
				{
					// Gregorian rule: a year divisible by 400, or divisible by 4 but not by 100,
					// is a leap year.
					if ((yr % 400 == 0) || ((yr % 100 != 0) && (yr % 4 == 0)))
					{
						logger.log(Level.INFO, "Exiting chk_leapyear method of XsdELementValidator.");
						return 0;
					}
					else
					{
						logger.log(Level.INFO, "Exiting chk_leapyear method of XsdELementValidator.");
						return 1;
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in chk_leapyear method of XsdELementValidator:", ex);
			}
			logger.log(Level.INFO, "Exiting chk_leapyear method of XsdELementValidator.");
			return 0;
		}

		/// <summary>
		/// Scans every schema document's complex types in order and stops at the first one whose
		/// concept name, prefixed by a colon, ends refname. It copies that entry's two flags onto
		/// element and returns its items. Returns null when nothing matches.
		/// </summary>
		private java.util.List FindComplexTypeRefElement(string refname, ConceptItem element)
		{
			logger.log(Level.INFO, "Entering getComplexTypeRefElement method of XsdELementValidator.");
			java.util.List ComplexTypeList = document.SchemaDocuments();
			for (int x = 0; x < ComplexTypeList.size(); x++)
			{
				if (((Document)ComplexTypeList.get(x)).ComplexTypes.size() > 0)
				{
					for (int i = 0; i < ((Document)ComplexTypeList.get(x)).ComplexTypes.size(); i++)
					{
						if (refname.EndsWith(":" + ((FactEntry)((Document)ComplexTypeList.get(x)).ComplexTypes.get(i)).GetConcept()))
						{
							element.SetExtension(((FactEntry)((Document)ComplexTypeList.get(x)).ComplexTypes.get(i)).IsComplete());
							element.SetNumeric(((FactEntry)((Document)ComplexTypeList.get(x)).ComplexTypes.get(i)).IsNested());
							logger.log(Level.INFO, "Exiting getComplexTypeRefElement method of XsdELementValidator.");
							return ((FactEntry)((Document)ComplexTypeList.get(x)).ComplexTypes.get(i)).GetItems();
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting getComplexTypeRefElement method of XsdELementValidator.");
			return null;
		}

		/// <summary>
		/// eleId is the element name and label is the label text. The method returns 1 when the
		/// label does not mirror the name word for word, and 0 when it does.
		/// </summary>
		private int ValidateLc3Label(string eleId, string label)
		{
			logger.log(Level.INFO, "Entering chkLC3 method of XsdELementValidator.");
			java.util.ArrayList camelcase_words = new java.util.ArrayList();
			java.lang.StringBuffer eleid = new java.lang.StringBuffer();
			java.lang.StringBuffer labeltrim = new java.lang.StringBuffer();
			labeltrim.append(label);
			// trimToSize only shrinks the buffer's capacity, so the buffers still hold the raw
			// text.
			labeltrim.trimToSize();
			eleid.append(eleId);
			eleid.trimToSize();
			// Words in this list are not looked for in the label. The lookup lowercases each piece
			// first, so "Other" and "other" both match.
			java.util.ArrayList skipWords = new java.util.ArrayList();
			skipWords.add("across");
			skipWords.add("at");
			skipWords.add("as");
			skipWords.add("before");
			skipWords.add("by");
			skipWords.add("beside");
			skipWords.add("for");
			skipWords.add("from");
			skipWords.add("in");
			skipWords.add("into");
			skipWords.add("of");
			skipWords.add("off");
			skipWords.add("on");
			skipWords.add("onto");
			skipWords.add("out");
			skipWords.add("over");
			skipWords.add("till");
			skipWords.add("to");
			skipWords.add("be");
			skipWords.add("upon");
			skipWords.add("towards");
			skipWords.add("under");
			skipWords.add("until");
			skipWords.add("with");
			skipWords.add("or");
			skipWords.add("and");
			skipWords.add("about");
			skipWords.add("after");
			skipWords.add("an");
			skipWords.add("and");
			skipWords.add("any");
			skipWords.add("behind");
			skipWords.add("but");
			skipWords.add("has");
			skipWords.add("if");
			skipWords.add("is");
			skipWords.add("nor");
			skipWords.add("of");
			skipWords.add("off");
			skipWords.add("on");
			skipWords.add("or");
			skipWords.add("over");
			skipWords.add("so");
			skipWords.add("that");
			skipWords.add("than");
			skipWords.add("this");
			skipWords.add("to");
			skipWords.add("upon");
			skipWords.add("with");
			skipWords.add("yet");
			skipWords.add("other");
			skipWords.add("Other");
			skipWords.add("made");
			skipWords.add("less");
			// These articles are checked before the skip list. A name piece such as "A" or "An"
			// therefore fails the check, even though "an" is also in the skip list.
			java.util.ArrayList doNotSkip = new java.util.ArrayList();
			doNotSkip.add("the");
			doNotSkip.add("an");
			doNotSkip.add("a");
			doNotSkip.add("The");
			doNotSkip.add("An");
			doNotSkip.add("A");
			if (label[0] == ' ')
			{
				return 1;
			}
			else
			{
				int start = 0;
				int i;
				// Cuts the name before every capital letter after the first character, and before
				// a digit that follows a letter. For example, "AccountsPayable2Current" becomes
				// "Accounts", "Payable", "2", "Current".
				for (i = 0; i < eleid.length(); i++)
				{
					if (char.IsUpper(eleid.charAt(i)))
					{
						if (i != 0)
						{
							camelcase_words.add(eleid.substring(start, i));
							start = i;
						}
					}
					else
					{
						if (char.IsDigit(eleid.charAt(i)) && char.IsLetter(eleid.charAt(i - 1)) && i != 0)
						{
							camelcase_words.add(eleid.substring(start, i));
							start = i;
						}
					}
				}
				camelcase_words.add(eleid.substring(start));
				if (!char.IsUpper(labeltrim.charAt(0)))
				{
					return 1;
				}
				// Only trailing spaces are trimmed, and the split is on single spaces, so a double
				// space adds an empty word and makes the counts differ.
				string[] label_words = label.TrimEnd(' ').Split(' ');
				if (label_words.Length != camelcase_words.size())
				{
					return 1;
				}
				else
				{
					for (int pos = 0; pos < camelcase_words.size(); pos++)
					{
						if (doNotSkip.contains(camelcase_words.get(pos)))
						{
							return 1;
						}
						if (skipWords.contains(((string)camelcase_words.get(pos)).ToLower()))
						{
							continue;
						}
						// The containment test is against the whole label, not the word at the
						// same position, so word order is not enforced.
						if (!label.Contains((string)camelcase_words.get(pos)))
						{
							return 1;
						}
						else
						{
							// After the first piece, the word must start after a space or an
							// opening bracket or parenthesis, or be followed by a closing one.
							// With "Accounts Payable" and piece "Payable", " Payable" is found and
							// the check passes.
							if (pos != 0)
							{
								if (!label.Contains(" " + (string)camelcase_words.get(pos)))
								{
									if (!label.Contains(" [" + (string)camelcase_words.get(pos) + "]"))
									{
										if (!label.Contains(" [" + (string)camelcase_words.get(pos) + " "))
										{
											if (!label.Contains(" " + (string)camelcase_words.get(pos) + "]"))
											{
												if (!label.Contains(" (" + (string)camelcase_words.get(pos) + ")"))
												{
													if (!label.Contains(" (" + (string)camelcase_words.get(pos) + " "))
													{
														if (!label.Contains(" " + (string)camelcase_words.get(pos) + ")"))
														{
															logger.log(Level.INFO, "Exiting  chkLC3 method of XsdELementValidator.");
															return 1;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting  chkLC3 method of XsdELementValidator.");
			return 0;
		}

		/// <summary>
		/// The result is 1 if any of the five arguments is non-null and non-empty, and 0 only when
		/// every one is null or empty.
		/// </summary>
		public virtual int ValidateLinkbases(string linkbaseRef, string xlinkType, string xlinkHref, string xlinkRole, string xlinkArcRole)
		{
			logger.log(Level.INFO, "Entering chkLinkbases,  of SchemaDocumentValidator.");
			if (linkbaseRef != null && xlinkHref != null && xlinkType != null && xlinkRole != null && xlinkArcRole != null)
			{
				if (!linkbaseRef.Equals("") || !xlinkType.Equals("") || !xlinkHref.Equals("") || !xlinkRole.Equals("") || !xlinkArcRole.Equals(""))
				{
					logger.log(Level.INFO, "Exiting chkLinkbases,  of SchemaDocumentValidator.");
					return 1;
				}
			}
			if ((linkbaseRef != null) && (!linkbaseRef.Equals("")))
			{
				logger.log(Level.INFO, "Exiting chkLinkbases,  of SchemaDocumentValidator.");
				return 1;
			}
			else
			{
				if ((xlinkHref != null) && (!xlinkHref.Equals("")))
				{
					logger.log(Level.INFO, "Exiting chkLinkbases,  of SchemaDocumentValidator.");
					return 1;
				}
				else
				{
					if ((xlinkRole != null) && (!xlinkRole.Equals("")))
					{
						logger.log(Level.INFO, "Exiting chkLinkbases,  of SchemaDocumentValidator.");
						return 1;
					}
					else
					{
						if ((xlinkType != null) && (!xlinkType.Equals("")))
						{
							logger.log(Level.INFO, "Exiting chkLinkbases,  of SchemaDocumentValidator.");
							return 1;
						}
						else
						{
							if ((xlinkArcRole != null) && (!xlinkArcRole.Equals("")))
							{
								logger.log(Level.INFO, "Exiting chkLinkbases,  of SchemaDocumentValidator.");
								return 1;
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkLinkbases,  of SchemaDocumentValidator.");
			return 0;
		}

		/// <summary>
		/// Here ele_label is an element name, and label is passed to ValidateLc3Label as the
		/// element id. Each standard label reached through a label link is checked, and 1 is
		/// returned at the first one that fails.
		/// </summary>
		private int ValidateStandardLabelForLc3(string ele_label, string label, java.util.List presentationLB)
		{
			logger.log(Level.INFO, "Entering chkStandardLabelforLC3 method of XsdELementValidator.");
			Locator locObj = new Locator();
			locObj.SetNamespaceUri(ele_label);
			java.util.List listOflabel = new java.util.ArrayList();
			for (int x = 0; x < presentationLB.size(); x++)
			{
				java.util.List roleList = ((ConceptDefinition)presentationLB.get(x)).GetParents();
				for (int i = 0; i < roleList.size(); i++)
				{
					ExtendedLink presObj = (ExtendedLink)roleList.get(i);
					string presObjRole = presObj.GetLinkType();
					if (presObjRole.Contains("labelLink"))
					{
						java.util.List locList = presObj.GetLocators();
						for (int j = 0; j < locList.size(); j++)
						{
							// A locator is selected when its namespace URI ends with ele_label, so
							// a longer name sharing that ending is also selected.
							if (((Locator)locList.get(j)).GetNamespaceUri().EndsWith(locObj.GetNamespaceUri()))
							{
								listOflabel.add(((Locator)locList.get(j)).GetHref());
							}
						}
						// listOflabel is not cleared between extended links, so hrefs collected
						// from earlier links are matched again against the arcs of later ones.
						for (int labelIndex = 0; labelIndex < listOflabel.size(); labelIndex++)
						{
							string hrefLabel = (string)listOflabel.get(labelIndex);
							java.util.List labelArcs = presObj.GetResources();
							java.util.List arcList = presObj.GetArcs();
							for (int k = 0; k < arcList.size(); k++)
							{
								// An arc is followed when its role text equals the locator href,
								// and a resource is used when its Id equals the arc's href.
								if (hrefLabel.Equals(((Arc2)arcList.get(k)).GetRole()))
								{
									for (int y = 0; y < labelArcs.size(); y++)
									{
										if ((((ConceptRef)labelArcs.get(y)).Value().Equals("http://www.xbrl.org/2003/role/label")) && (((ConceptRef)labelArcs.get(y)).Id().Equals(((Arc2)arcList.get(k)).GetHref())))
										{
											string actLabel = ((ConceptRef)labelArcs.get(y)).Key();
											if (this.ValidateLc3Label(label, actLabel) == 1)
											{
												logger.log(Level.INFO, "Exiting chkStandardLabelforLC3 method of XsdELementValidator.");
												return 1;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkStandardLabelforLC3 method of XsdELementValidator.");
			return 0;
		}

		/// <summary>
		/// True when a presentation link whose role URI ends in one of the four balance-sheet or
		/// income-statement suffixes lists a locator equal to one holding only ele_label as its
		/// namespace URI.
		/// </summary>
		private bool IsPresentInBalanceSheetOrIncome(string ele_label, java.util.List presRoleLink)
		{
			logger.log(Level.INFO, "Entering isPresentinBSorIS method of XsdELementValidator.");
			Locator locObj = new Locator();
			locObj.SetNamespaceUri(ele_label);
			for (int x = 0; x < presRoleLink.size(); x++)
			{
				if (((ConceptDefinition)presRoleLink.get(x)).GetParents().size() > 0)
				{
					// Only the first extended link's type decides whether the whole linkbase is
					// treated as presentation.
					string role = ((ExtendedLink)((ConceptDefinition)presRoleLink.get(x)).GetParents().get(0)).GetLinkType();
					if (role.Contains("presentationLink"))
					{
						java.util.List roleList = ((ConceptDefinition)presRoleLink.get(x)).GetParents();
						for (int j = 0; j < roleList.size(); j++)
						{
							if (((ExtendedLink)roleList.get(j)).GetRoleUri().EndsWith("/BalanceSheetParenthetical") || ((ExtendedLink)roleList.get(j)).GetRoleUri().EndsWith("/StatementOfIncomeParenthetical") || ((ExtendedLink)roleList.get(j)).GetRoleUri().EndsWith("/BalanceSheet") || ((ExtendedLink)roleList.get(j)).GetRoleUri().EndsWith("/StatementOfIncome"))
							{
								if ((((ExtendedLink)roleList.get(j)).GetLocators()).contains(locObj))
								{
									logger.log(Level.INFO, "Exiting isPresentinBSorIS method of XsdELementValidator.");
									return true;
								}
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting isPresentinBSorIS method of XsdELementValidator.");
			return false;
		}

		/// <summary>
		/// Appends rather than replaces, so the caller's lists keep any earlier entries. Role URIs
		/// are compared case-insensitively. Every matching presentation link in every linkbase adds
		/// its locators and arcs, in linkbase order.
		/// </summary>
		private void CollectLocatorsAndArcs(string roleURI, java.util.List locators, java.util.List arcs)
		{
			logger.log(Level.INFO, "Entering getLocatorsAndArcs method of XsdELementValidator.");
			for (int t = 0; t < document.LinkbaseDocuments().size(); t++)
			{
				java.util.List role = ((ConceptDefinition)document.LinkbaseDocuments().get(t)).GetParents();
				// The first extended link's type stands for the whole linkbase.
				string type = ((ExtendedLink)role.get(0)).GetLinkType();
				if (type.Contains("presentationLink"))
				{
					for (int j = 0; j < role.size(); j++)
					{
						if ((((ExtendedLink)role.get(j)).GetRoleUri()).Equals(roleURI, StringComparison.OrdinalIgnoreCase))
						{
							locators.addAll(((ExtendedLink)role.get(j)).GetLocators());
							arcs.addAll(((ExtendedLink)role.get(j)).GetArcs());
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting getLocatorsAndArcs method of XsdELementValidator.");
		}
	}
}

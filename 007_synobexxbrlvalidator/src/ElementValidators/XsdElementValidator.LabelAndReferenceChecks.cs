using System;
using java.text;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class XsdElementValidator
	{
		/**
		 * This method validates whether same label role is not used for different concept.If it is so,record the inconsistency.
		 * 
		 * @param labelLocList : List of locators of label linkbase.
		 * @param labelArcList : List of label arcs of label linkbase.
		 * @param inconTreeMap : Map of all the inconsistency with specific error codes. 
		 */
		private void CheckPreferredLabelInconsistency(List labelLocList, List labelArcList, TreeMap inconTreeMap) {
			logger.log(Level.INFO, "Entering chkInconsistencyPrefferedLabel method of InconsistencyValidator.");
			// Each locator is taken in turn as the anchor; every locator sharing its namespace URI
			// is gathered, so a concept listed several times is checked as one set of hrefs.
			for (int i = 0; i < labelLocList.size(); i++) {
				HashSet hs = new HashSet();
				String href1 = ((Locator) labelLocList.get(i)).GetNamespaceUri();
				for (int j = 0; j < labelLocList.size(); j++) {
					if (href1.Equals(((Locator) labelLocList.get(j)).GetNamespaceUri())) {
						hs.add(((Locator) labelLocList.get(j)).GetHref());
					}
				}

				ArrayList arrRef = new ArrayList();
				ArrayList arrRole = new ArrayList();
				for (int k = 0; k < labelArcList.size(); k++) {
					// Only arcs whose href belongs to the anchor's locator set are considered;
					// arcs of other concepts are ignored.
					if (hs.contains(((Arc2) labelArcList.get(k)).GetHref())) {

						// The first matching arc fixes the role; later arcs count only when their
						// role is already in arrRef, which after the first add holds just that one
						// role.
						if (arrRef.size() == 0) {
							arrRef.add(((Arc2) labelArcList.get(k)).GetRole());
							arrRole.add(((Arc2) labelArcList.get(k)).GetWeight());
						} else {
							if (arrRef.contains(((Arc2) labelArcList.get(k)).GetRole()))
								arrRole.add(((Arc2) labelArcList.get(k)).GetWeight());
						}
					}
				}

				// Every pair of equal weights among the collected arcs is counted, so a single
				// duplicate makes count 2 for both entries and records the error once per entry.
				for (int m = 0; m < arrRole.size(); m++) {
					int count = 0;
					for (int n = 0; n < arrRole.size(); n++) {
						// The cast to String assumes GetWeight returns a string; any other type
						// throws here and nothing catches it in this method.
						if (((String) arrRole.get(n)).Equals(arrRole.get(m)))
							count++;
					}
					if (count > 1) {
						// The concept id is the text after '#' in the namespace URI, or the whole
						// URI when there is no '#', since IndexOf returns -1 and Substring then
						// starts at 0. The "!!" joins it with the line for the error key.
						ErrorModel.AddErrorCode("inconsistency_400-0003", inconTreeMap,
								((Locator) labelLocList.get(i)).GetNamespaceUri().Substring(((Locator) labelLocList.get(i)).GetNamespaceUri().IndexOf('#') + 1)
										+ "!!" + ((Locator) labelLocList.get(i)).GetLine());
					}
				}
			}

			logger.log(Level.INFO, "Exiting chkInconsistencyPrefferedLabel method of InconsistencyValidator.");

		}

		/**
		 * This method will validate the element for usgaap version date for Target NameSpace. 
		 * 
		 * @param xsdData : List of xsd data containing target namespace.
		 * @return : returns int value.
		 */
		private int CheckUsGaapVersionDate2(ElementCollection xsdData) {
			logger.log(Level.INFO,
					"Entering chkUSGAAPversiondatefortargetNameSpace method of XsdELementValidator.");
			// Nodes and links are parallel lists: the link at the same index holds the value of
			// the node named there.
			for (int i = 0; i < xsdData.GetNodes().size(); i++) {
				if (((String) xsdData.GetNodes().get(i)).Equals("targetnamespace", StringComparison.OrdinalIgnoreCase)) {
					String targetNamespace = (String) xsdData.GetLinks().get(i);

					// Everything after the scheme's "//" is kept; with no "//", IndexOf gives -1
					// and the cut starts at index 1.
					String versionDate = targetNamespace.Substring(targetNamespace.IndexOf("//", StringComparison.Ordinal) + 2);

					if (versionDate.Contains("/")) {
						versionDate = versionDate.Substring(versionDate.IndexOf('/') + 1);

						if (versionDate.Contains("/")) {
							logger.log(Level.INFO,
									"Exiting chkUSGAAPversiondatefortargetNameSpace method of XsdELementValidator, from first if, returns 2.");
							return 2;
						} else if (!targetNamespace.StartsWith("http://", StringComparison.Ordinal)) {
							logger.log(Level.INFO,
									"Exiting chkUSGAAPversiondatefortargetNameSpace method of XsdELementValidator, from second if, returns 2.");
							return 2;
						}
						// After the check above, versionDate holds no '/', so this trim never
						// changes it.
						if (versionDate.Contains("/")) {
							versionDate = versionDate.Substring(0, versionDate.IndexOf('/'));
						}

						if (!versionDate.Equals("")) {
							try {
								// A hyphenated date is treated as invalid (1) and is never parsed.
								if (versionDate.Contains("-"))
									return 1;
								else {
									// Parsing is strict, so a month above 12 or a day past the
									// end of its month, as in "20231345", throws and returns 1
									// like text it cannot read.
									DateFormat df = new SimpleDateFormat("yyyyMMdd");
									df.setLenient(false);
									df.parse(versionDate);

									// Substring(4, 2) throws for strings under six characters, but
									// parsing would usually throw first; either way the catch
									// returns 1.
									String month = versionDate.Substring(4, 2);
									// Only February dates go to ValidateLeapYearDate; a result of
									// 1 marks the date invalid.
									if (month.Equals("02") && ValidateLeapYearDate(versionDate) == 1) {
										logger.log(Level.INFO,
												"Exiting chkUSGAAPversiondatefortargetNameSpace method of XsdELementValidator, from leap year if, returns 1.");
										return 1;
									}
									logger.log(Level.INFO,
											"Exiting chkUSGAAPversiondatefortargetNameSpace method of XsdELementValidator, returns 0.");
									return 0;
								}
							} catch (Exception e) {
								logger.log(Level.ERROR,
										"Error in chkUSGAAPversiondatefortargetNameSpace method of XsdELementValidator:", e);
								return 1;
							}
						}
					}
					logger.log(Level.INFO,
							"Exiting chkUSGAAPversiondatefortargetNameSpace method of XsdELementValidator, returns 2.");
					// Only the first targetnamespace node is checked: every path inside returns.
					// An empty date segment also ends here with 2.
					return 2;

				}
			}
			logger.log(Level.INFO,
					"Exiting chkUSGAAPversiondatefortargetNameSpace method of XsdELementValidator, returns 1.");
			// A return of 1 also means no targetnamespace node was found.
			return 1;
		}

		/**
		 * This method validates the element for checkEDGAR balance element.
		 * 
		 * @param xsdElement : object containing attribute details of a xsd element.
		 * @return : Returns int value.
		 */
		private int CheckEdgarBalance(ConceptItem xsdElement) {
			logger.log(Level.INFO, "Entering chkEDGARBalance method of XsdELementValidator.");

			//Find if prefix is present and the prefix is of xbrli or not
			String baseType = "";
			// A prefixed substitution group other than xbrli is resolved through TypeResolver
			// against the document, which may give null; the null check below covers that case.
			if (xsdElement.GetSubstitutionGroup().Contains(":")) {
				String prefix = xsdElement.GetSubstitutionGroup().Substring(0, xsdElement.GetSubstitutionGroup().IndexOf(':'));
				if (prefix.Equals("xbrli")) {
					baseType = xsdElement.GetSubstitutionGroup().Substring((xsdElement.GetSubstitutionGroup().IndexOf(':') + 1));
				} else
					baseType = TypeResolver.CheckType(xsdElement.GetSubstitutionGroup(), document);
			} else {
				baseType = xsdElement.GetSubstitutionGroup();
			}

			// Flagged only for a monetary concept that appears in the balance sheet or income
			// statement and has neither "credit" nor "debit" in GetUnit. GetUnit must not be null,
			// or Equals throws.
			if (baseType != null && baseType.Equals("monetaryItemType")
					&& IsPresentInBalanceSheetOrIncome(xsdElement.GetCode(), document.LinkbaseDocuments())
					&& !(xsdElement.GetUnit().Equals("credit") || xsdElement.GetUnit().Equals("debit"))) {
				logger.log(Level.INFO, "Exiting chkEDGARBalance method of XsdELementValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkEDGARBalance method of XsdELementValidator.");
			return 0;
		}

		/**
		 * This method validates the element for checkreference for concept.
		 * 
		 * @param xsdElement : object containing attribute details of a xsd element.
		 * @param strElementid : element id of a xsd element.
		 * @param refList : List of linkbase for all the references at presentation, definition, calculation and label linkbase Linkbase.
		 * @return : Returns int value.
		 */
		private int CheckReferenceForConcept(ConceptItem xsdElement, String strElementid, List refList) {
			logger.log(Level.INFO, "Entering chkReferenceForConcept method of XsdELementValidator.");
			// Because && binds tighter than ||, this reads as: flag "true" and (not hypercube, not
			// dimension, not domain) or a tuple. A concept passing this test needs no reference
			// and returns 0.
			if (xsdElement.GetNamespaceUri().Equals("true")
					&& (!xsdElement.GetPeriodType().Equals("xbrldt:hypercubeItem") && !xsdElement.GetPeriodType().Equals("xbrldt:dimensionItem")
							&& !xsdElement.GetSubstitutionGroup().Equals("nonnum:domainItemType") || xsdElement.GetPeriodType().Equals("xbrli:tuple"))) {
				logger.log(Level.INFO, "Exiting chkReferenceForConcept method of XsdELementValidator.");
				return 0;
			}
			for (int i = 0; i < refList.size(); i++) {
				for (int j = 0; j < ((ConceptDefinition) refList.get(i)).GetParents().size(); j++) {
					// Only extended links whose element name contains "referenceLink" are searched; a match
					// on either end of any arc counts as a reference.
					if (((ExtendedLink) ((ConceptDefinition) refList.get(i)).GetParents().get(j)).GetElementName().Contains("referenceLink")) {
						ArrayList arCust = ((ExtendedLink) ((ConceptDefinition) refList.get(i)).GetParents().get(j)).GetArcDetails();
						for (int k = 0; k < arCust.size(); k++) {
							// The id after '#' on the arc's start or end locator is compared with
							// the concept code.
							if (((Arc2) arCust.get(k)).GetStart() != null
									&& (((Arc2) arCust.get(k)).GetStart().GetNamespaceUri()
											.Substring(((Arc2) arCust.get(k)).GetStart().GetNamespaceUri().IndexOf('#') + 1).Equals(xsdElement.GetCode())))

							{
								logger.log(Level.INFO, "Exiting chkReferenceForConcept method of XsdELementValidator.");
								return 0;
							} else if (((Arc2) arCust.get(k)).GetEnd() != null
									&& (((Arc2) arCust.get(k)).GetEnd().GetNamespaceUri().Substring(((Arc2) arCust.get(k)).GetEnd().GetNamespaceUri().IndexOf('#') + 1)
											.Equals(xsdElement.GetCode()))) {
								logger.log(Level.INFO, "Exiting chkReferenceForConcept method of XsdELementValidator.");
								return 0;
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkReferenceForConcept method of XsdELementValidator.");
			// 1 means no reference arc touches the concept.
			return 1;
		}

		/**
		 * This method validates the Label for Concept.
		 * 
		 * @param xsdElement : object containing attribute details of a xsd element.
		 * @param refList : List of linkbase for all the references at presentation, label and calculation Linkbase.
		 * @return : Returns int value.
		 */
		private int CheckAbstractLabelExists(ConceptItem xsdElement, List refList) {
			logger.log(Level.INFO, "Entering condition1000009A method of XsdELementValidator.");
			ConceptRef label = new ConceptRef();
			int conditionFlag = 0;
			for (int i = 0; i < refList.size(); i++) {
				for (int j = 0; j < ((ConceptDefinition) refList.get(i)).GetParents().size(); j++) {
					// The first label link holding a locator for this concept settles the result,
					// and the outer loops stop through conditionFlag.
					if (((ExtendedLink) ((ConceptDefinition) refList.get(i)).GetParents().get(j)).GetElementName().Contains("labelLink")) {
						ArrayList arrLoc = ((ExtendedLink) ((ConceptDefinition) refList.get(i)).GetParents().get(j)).getLocNames();
						ArrayList arrLabel = ((ExtendedLink) ((ConceptDefinition) refList.get(i)).GetParents().get(j)).GetSnippetDetails();
						for (int k = 0; k < arrLoc.size(); k++) {
							// The flag is reset for each locator, so a break of the outer loops
							// needs the last locator checked to be a match.
							conditionFlag = 0;
							if (xsdElement.GetCode().Equals(((Locator) arrLoc.get(k)).GetNamespaceUri().Substring(((Locator) arrLoc.get(k)).GetNamespaceUri().IndexOf('#') + 1))) {
								conditionFlag = 1;
								// The lookup uses indexOf, which relies on ConceptRef equality.
								// The "label_" prefix on the href has to match how labels are
								// keyed.
								label.SchemaLocation("label_" + ((Locator) arrLoc.get(k)).GetHref());
								int index1 = arrLabel.indexOf(label);
								if (index1 != -1) {
									// A label ending in "Abstract]" passes; any other found label
									// returns 1.
									if ((((ConceptRef) arrLabel.get(arrLabel.indexOf(label))).Key().EndsWith("Abstract]", StringComparison.Ordinal))) {
										break;
									}
									logger.log(Level.INFO, "Exiting condition1000009A method of XsdELementValidator.");
									return 1;
								}
							}
						}
					}

					if (conditionFlag != 0) {
						break;
					}
				}
				if (conditionFlag != 0) {
					break;
				}
			}
			logger.log(Level.INFO, "Exiting condition1000009A method of XsdELementValidator.");
			return 0;
		}

		/**
		 * This method validates that the standard label of a hypercube item ends with [Table].
		 * 
		 * @param xsdElement : object containing attribute details of a xsd element.
		 * @param refList : List of linkbase for all the references at presentation, label and calculation Linkbase.
		 * @param inconTreeMap : Map of all the inconsistency with specific error codes. 
		 */
		private void CheckStandardLabelOfHypercubeItem(ConceptItem xsdElement, List refList, TreeMap inconTreeMap) {
			logger.log(Level.INFO, "Entering chkStdLabelOfHypercubeItem method of XsdELementValidator.");
			int cont = 0;
			int cont2 = 0;
			try {
				for (int i = 0; i < refList.size(); i++) {
					for (int j = 0; j < ((ConceptDefinition) refList.get(i)).GetParents().size(); j++) {
						ArrayList arrLoc = ((ExtendedLink) ((ConceptDefinition) refList.get(i)).GetParents().get(j)).getLocNames();
						ArrayList arrLabel = ((ExtendedLink) ((ConceptDefinition) refList.get(i)).GetParents().get(j)).GetSnippetDetails();
						for (int k = 0; k < arrLoc.size(); k++) {
							// cont and cont2 are reset for each locator and label, so the outer
							// breaks fire only after a matched locator whose standard label was
							// also found.
							cont = 0;
							if (xsdElement.GetCode().Equals(
									((Locator) arrLoc.get(k)).GetNamespaceUri().Substring(((Locator) arrLoc.get(k)).GetNamespaceUri().IndexOf('#') + 1))) {
								String customLabel = ((Locator) arrLoc.get(k)).GetHref();
								cont = 1;
								for (int m = 0; m < arrLabel.size(); m++) {
									cont2 = 0;
									// The label id is compared after its first '_' with the
									// locator href. Only the standard label role is checked for
									// the [Table] suffix.
									if ((((ConceptRef) arrLabel.get(m)).Value()).Equals("http://www.xbrl.org/2003/role/label")
											&& (customLabel.Equals(((ConceptRef) arrLabel.get(m)).Id().Substring(
													((ConceptRef) arrLabel.get(m)).Id().IndexOf('_') + 1))))
									{
										cont2 = 1;
										if (!((ConceptRef) arrLabel.get(m)).Key().EndsWith("[Table]", StringComparison.Ordinal)
												&& !((ConceptRef) arrLabel.get(m)).Key().EndsWith("[table]", StringComparison.Ordinal)) {
											// Any exception inside these loops is logged and
											// swallowed, so a failure adds no error code.
											ErrorModel.AddErrorCode("inconsistency_200-0013", inconTreeMap,
													xsdElement.GetCode() + "!!" + xsdElement.GetOrder());
											break;
										}

										if (cont2 != 0) {
											break;
										}
									}

								}

								if (cont != 0 && cont2 != 0) {
									break;
								}
							}
						}

						if (cont != 0 && cont2 != 0) {
							break;
						}
					}
				}
			} catch (Exception e) {
				logger.log(Level.ERROR, "Error in chkStdLabelOfHypercubeItem method of XsdELementValidator:", e);
			}
			logger.log(Level.INFO, "Exiting chkStdLabelOfHypercubeItem method of XsdELementValidator.");
		}

		/**
		 * This method validates the element for Standard Label.
		 * 
		 * @param xsdElement : object containing attribute details of a xsd element.
		 * @param frtaTreeMap : Map containing fatal errors with specific error code.
		 * @param inconTreeMap : Map of all the inconsistency with specific error codes. 
		 * @return : Returns int value.
		 */
		private int CheckStandardLabel(ConceptItem xsdElement, TreeMap frtaTreeMap, TreeMap inconTreeMap) {

			logger.log(Level.INFO,
					"Entering if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator");
			String locator = xsdElement.GetCode();
			int multipleLink = 0;
			int inValidAbs = 0;
			int matchCustomLabelfound = 0;
			int labelLinkFound = 0;
			HashSet href1 = new HashSet();
			List refList = document.LinkbaseDocuments();

			for (int i = 0; i < refList.size(); i++) {
				ArrayList arrLoc = ((ConceptDefinition) refList.get(i)).GetParents();

				for (int j = 0; j < arrLoc.size(); j++) {
					if (((ExtendedLink) arrLoc.get(j)).GetElementName().Contains("labelLink")) {
						labelLinkFound = 1;
						ArrayList arrLink = ((ExtendedLink) arrLoc.get(j)).getLocNames();

						for (int k = 0; k < arrLink.size(); k++) {
							if (locator.Equals(
									((Locator) arrLink.get(k)).GetNamespaceUri().Substring(((Locator) arrLink.get(k)).GetNamespaceUri().IndexOf('#') + 1))) {
								// arrCase holds the ids of labels that the arcs tie to this
								// locator; labels reached by other locators are ignored.
								ArrayList arrCase = GetArcLabelConcept((ExtendedLink) arrLoc.get(j), (Locator) arrLink.get(k));

								ArrayList arrLabel1 = ((ExtendedLink) arrLoc.get(j)).GetSnippetDetails();

								if (arrLabel1.size() > 0) {
									ArrayList arrStdValidLabel = new ArrayList();
									for (int l = 0; l < arrLabel1.size(); l++) {
										String role = ((ConceptRef) arrLabel1.get(l)).Value();
										if (arrCase.contains(((ConceptRef) arrLabel1.get(l)).Id())) {
											// An empty role counts as the standard role and
											// satisfies the standard-label requirement.
											if (role.Equals("http://www.xbrl.org/2003/role/label") || role.Equals("")) {
												logger.log(Level.INFO,
														"Exiting if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
												matchCustomLabelfound = 1;
												arrStdValidLabel.add((ConceptRef) arrLabel1.get(l));
												continue;
											}
										}

										// Labels with other roles are collected too, so the
										// duplicate count below compares every role.
										if (arrCase.contains(((ConceptRef) arrLabel1.get(l)).Id())) {
											logger.log(Level.INFO,
													"Exiting if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
											arrStdValidLabel.add((ConceptRef) arrLabel1.get(l));
										}
									}

									inValidAbs = 0;
									// The bracket-suffix check runs only when the namespace flag
									// is neither empty nor "false". A standard label with none of
									// the listed suffixes marks the concept as an invalid
									// abstract.
									if (!((xsdElement.GetNamespaceUri()).Equals("")) && (!xsdElement.GetNamespaceUri().Equals("false"))) {
										for (int m = 0; m < arrStdValidLabel.size(); m++) {
											if (((ConceptRef) arrStdValidLabel.get(m)).Value()
													.Equals("http://www.xbrl.org/2003/role/label")) {
												// The label is XML-escaped before the suffix check.
												// The brackets are not escaped, so the check is
												// unaffected.
												String stdLabel = StringEscapeUtils
														.escapeXml(((ConceptRef) arrStdValidLabel.get(m)).Key());

												if (!stdLabel.Contains("[Line Items]")
														&& !stdLabel.Contains("line items]")
														&& !stdLabel.Contains("[Abstract]")
														&& !stdLabel.Contains("[abstract]")
														&& !stdLabel.Contains("[Table]")
														&& !stdLabel.Contains("[table]")
														&& !stdLabel.Contains("[Member]")
														&& !stdLabel.Contains("[member]")
														&& !stdLabel.Contains("[Axis]")
														&& !stdLabel.Contains("[axis]")) {

													inValidAbs = 1;
													break;
												}
											}
										}
									}

									for (int m = 0; m < arrStdValidLabel.size(); m++) {
										multipleLink = 0;
										// Two labels of the same role found for this concept make
										// multipleLink exceed 1. href1 collects their Unit values,
										// so 2.1.18 is raised only when all duplicates share one
										// Unit.
										for (int n = 0; n < arrStdValidLabel.size(); n++) {
											if (((ConceptRef) arrStdValidLabel.get(m)).Value()
													.Equals(((ConceptRef) arrStdValidLabel.get(n)).Value())
													&& arrCase.contains(((ConceptRef) arrStdValidLabel.get(n)).Id())) {
												multipleLink++;
												href1.add(((ConceptRef) arrStdValidLabel.get(n)).Unit());
											}
										}

										if (multipleLink > 1) {
											break;
										}
									}
								}
							}
						}
					}
				}
			}

			// A missing standard label is reported only when some label link exists at all.
			// IsFrta and IsInconsistency choose which map gets the error, and both may apply.
			if (labelLinkFound != 0 && matchCustomLabelfound == 0) {
				if (document.IsFrta()) {
					ErrorModel.AddErrorCode("frta_xsd_element_6", frtaTreeMap, xsdElement.GetName() + "!!" + xsdElement.GetOrder());
				}

				if (document.IsInconsistency()) {
					ErrorModel.AddErrorCode("inconsistency_200-0005", inconTreeMap, xsdElement.GetName() + "!!" + xsdElement.GetOrder());
				}
			}

			if (inValidAbs != 0 && document.IsInconsistency()) {
				ErrorModel.AddErrorCode("inconsistency_200-0006", inconTreeMap, xsdElement.GetCode() + "!!" + xsdElement.GetOrder());
			}
			if (multipleLink > 1 && href1.size() == 1) {
				if (document.IsFrta()) {
					ErrorModel.AddErrorCode("frta_2.1.18", frtaTreeMap, xsdElement.GetName() + "!!" + xsdElement.GetOrder());
				}
			}

			logger.log(Level.INFO,
					"Exiting if statement chkStandardLabel method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
			// The result is always 0; findings are reported only through the two maps.
			return 0;
		}
	}
}

/*
 * Runs the US-GAAP checks over one instance context and records each finding as an error code plus
 * detail text in two per-entity maps from ErrorModel.AddFile: one inside the caller's map and one
 * inside the validator's own map. ValidateInsElementForUsGaap first picks a definition-linkbase
 * concept definition. It then walks the context's element list, running some checks once per
 * distinct element name and the rest on every occurrence. Last come the dei cover-page checks,
 * whose required facts depend on the dei:DocumentType value. ValidateElementsWithLookups
 * separately hands each fact of the context to ValidateFacts with a similar pair of maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using org.apache.log4j;
using java.util;
using org.apache.commons.lang;
using synobex.xbrl.validator.process;
using ikvm.extensions;


namespace synobex.xbrl.validator.ElementValidators{
	public partial class InsElementValidator : java.lang.Object{

		/// <summary>
		/// Validation Rules for Instance elements as per US-GAAP standard 
		/// </summary>
		/// 
		public virtual void ValidateInsElementForUsGaap(java.util.HashMap hm){
			logger.log(Level.INFO,"Entering validateInsElementForUSGAAP of InsElementValidator.");
			// Loaded once before the search loop; the loop tests the first linkbase's parents
			// through this list but re-reads the registration flag from a fresh LinkbaseDocuments() call
			// on each pass.
			java.util.List link_list = this.dataAccess.LinkbaseDocuments();
			// Despite its name, this holds the schema documents; FindConcept and
			// CheckItemDimensionHypercube look concepts up in it.
			java.util.List presentation_link_list = this.dataAccess.SchemaDocuments();
			ConceptDefinition usgaap_links_list = null;

			// Picks the first definition-linkbase concept definition, skipping registered ones
			// while IsImport() is false. If none matches, usgaap_links_list stays null and is
			// still passed to CollectHypercubeMembers and CheckItemDimensionHypercube.
			for( int i = 0 ; i < link_list.size() ; ++i ) {
				if(  ((ConceptDefinition)this.dataAccess.LinkbaseDocuments().get(i)).IsRegistered() && (! this.dataAccess.IsImport())){
					continue;
				}
				// Only the first parent link of each concept definition is inspected. This loop
				// sits outside the try below, so an exception here leaves the method instead of
				// being logged.
				if( ((ExtendedLink)((ConceptDefinition)link_list.get(i)).GetParents().get(0)).GetLinkName().Contains("definitionLink") ){
					usgaap_links_list = (ConceptDefinition)link_list.get(i);
					break;
				}
			}
			// Any exception past this point skips the remaining elements and all dei checks;
			// findings already added stay in the maps.
			try {
				java.util.List elementList=this.dataAccess.Context().GetElementList();
				java.util.HashSet elementName=new java.util.HashSet();
				// Findings keyed by the HTML-escaped entity name go into the caller's map; most
				// codes below are recorded here.
				java.util.TreeMap error=synobex.xbrl.validator.datamodel.ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.dataAccess.Context().GetEntityName()),hm);
				// A second map for the same entity lives in this.elementMap; only usgaap_nill,
				// usgaap_decimal_appropriate, 60517a and itemDimesnionHypercube are written to it.
				java.util.TreeMap deprecated=synobex.xbrl.validator.datamodel.ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.dataAccess.Context().GetEntityName()),this.elementMap);
				// Recorded at most once per context, with an empty detail.
				if(this.dataAccess.Context().ContainsInvalidCharacters()) {
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60311",error,"");
				}
				// Runs once before the loop with the definition chosen above, which may be null.
				// CheckItemDimensionHypercube later receives the same value.
				CollectHypercubeMembers(usgaap_links_list);
				int i=0;
				// Details use the form name + "!!" + line, e.g. "us-gaap:Revenues!!42"; the
				// counter is only advanced at the end of the body.
				while(i<elementList.size()){
					// Empty text skips the non-ASCII scan; each occurrence with such characters
					// gets its own 5020101.
					if(!((Element)elementList.get(i)).GetText().Equals("")) {
						java.util.HashSet invalidTokens = CommonValidator.FindNonAsciiChars(((Element)elementList.get(i)).GetText());
						if( invalidTokens.size()>0) {
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("5020101",error,((Element)elementList.get(i)).GetName() +"!!"+ ((Element)elementList.get(i)).GetLine());
						}
					}
					// Elements with zero-length content never reach the unit check.
					if(((Element)elementList.get(i)).GetContent().Length != 0 && this.CheckUnitRefConsistency(((Element)elementList.get(i)),this.dataAccess.Context(),this.dataAccess.SchemaDocuments())==1){
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60535",error,((Element)elementList.get(i)).GetName() +"!!"+ ((Element)elementList.get(i)).GetLine());
					}
					//Check for Deprecated Concpets
					if(!elementName.contains(((Element)elementList.get(i)).GetName())){
						elementName.add(((Element)elementList.get(i)).GetName());

						if(CheckDeprecated(((Element)elementList.get(i)).GetName())==1){
							string name=((Element)elementList.get(i)).GetName();
							// Contains matches the prefix anywhere in the name, and deprecated
							// concepts outside these prefixes are not reported.
							if(name.Contains("us-gaap:") || name.Contains("dei:") || name.Contains("invest:") || name.Contains("country:") || name.Contains("currency:") || name.Contains("exch:") || name.Contains("naics:") || name.Contains("sic:") || name.Contains("stpr:") || name.Contains("rr:") || name.Contains("soi:")){
								synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("deprecated",error,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
							}
						}
						if(CheckUsGaapElementType(((Element)elementList.get(i)))==1){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60525",error,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
						}
						if(this.CheckUsGaapFactLabel(((Element)elementList.get(i)).GetName()) == 1)  {
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("61002",error,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
						}
						// Writes its own findings into the error map rather than returning a flag.
						this.CheckFactEnglishLabel(((Element)elementList.get(i)).GetName(),error,((Element)elementList.get(i)).GetLine());
						// Reads the element through a fresh GetElementList() call at the same
						// index instead of elementList.
						if(this.CheckUsGaapPresentation(((Element)this.dataAccess.Context().GetElementList().get(i)).GetName(),((Element)this.dataAccess.Context().GetElementList().get(i)))==1){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("61203",error,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
						}
					}

					// From here on, checks run for every occurrence, including repeated names.
					if(this.CheckNilValue(((Element)elementList.get(i)),this.dataAccess.Context())==1){
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("usgaap_nill",deprecated,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
					}
					// A null, empty or "INF" GetPrefix() value skips the decimals check; the
					// detail also carries the fact's text after " value : ".
					if(((Element)elementList.get(i)).GetPrefix()!=null && !((Element)elementList.get(i)).GetPrefix().Equals("") && !((Element)elementList.get(i)).GetPrefix().Equals("INF") && this.CheckDecimalAppropriate(((Element)elementList.get(i)))==1){
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("usgaap_decimal_appropriate",deprecated,((Element)elementList.get(i)).GetName()+" value : "+((Element)elementList.get(i)).GetText()+"!!"+((Element)elementList.get(i)).GetLine());
					}
					// This detail carries no line number after "!!".
					if(this.CheckExplicitMember(((Element)elementList.get(i)).GetDocument().GetCode(),true)==1){
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("61001",error,((Element)elementList.get(i)).GetName()+"!!");
					}
					if(this.CheckUsGaapPreferredLabel(((Element)this.dataAccess.Context().GetElementList().get(i)).GetName())==1){
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("61205",error,((Element)this.dataAccess.Context().GetElementList().get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
					}
					// Each 60517 also adds 60517a to the second map when GetPrefix() equals "0".
					if(CheckPrecision(((Element)elementList.get(i)).GetValue())==1){
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60517",error,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
						if(((Element)elementList.get(i)).GetPrefix().Equals("0")){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60517a",deprecated,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
						}
					}
					if(this.CheckUsGaapXmlLang(((Element)elementList.get(i)),this.dataAccess.Context())==1){
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60514",error,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
					}
					//Plain Text Content Validations
					try{
						// Takes the part of the substitution group after the first ':' and
						// compares it case-insensitively. A group without ':' throws here, and the
						// empty catch below skips only this block.
						if(string.Equals(((Element)elementList.get(i)).GetDocument().GetSubstitutionGroup().Split(':')[1],"escapedItemType",StringComparison.OrdinalIgnoreCase) || string.Equals(((Element)elementList.get(i)).GetDocument().GetSubstitutionGroup().Split(':')[1],"derivedEscapedItemType",StringComparison.OrdinalIgnoreCase) || string.Equals(((Element)elementList.get(i)).GetDocument().GetSubstitutionGroup().Split(':')[1],"textBlockItemType",StringComparison.OrdinalIgnoreCase) || string.Equals(((Element)elementList.get(i)).GetDocument().GetSubstitutionGroup().Split(':')[1],"stringItemType",StringComparison.OrdinalIgnoreCase)){
							// An empty result means the text passed; otherwise the result is
							// reported.
							string s=this.CheckUsGaapFactTextBlockBody(((Element)elementList.get(i)).GetText());
							if(!s.Equals("")){
								if(s.Contains(">")){
									// Drops the first character and everything from the last '>'
									// on: for "<script>", LastIndexOf gives 7 and Substring(1,6)
									// gives "script". When the only '>' is at index 0, the length
									// is negative; the catch swallows the exception and nothing is
									// recorded.
									synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60516",error,((Element)elementList.get(i)).GetName()+"-"+s.Substring(1,s.LastIndexOf('>')-1)+"!!"+((Element)elementList.get(i)).GetLine());
								}
								else{
									synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60516",error,((Element)elementList.get(i)).GetName()+"-"+s+"!!"+((Element)elementList.get(i)).GetLine());
								}
							}
						}
					}catch(System.Exception){
					}

					// Facts with an empty namespace URI are not checked against the locator list.
					if(!((Element)this.dataAccess.Context().GetElementList().get(i)).GetNamespaceUri().Equals("") && this.CheckUsGaapFactIdInLocator(((Element)this.dataAccess.Context().GetElementList().get(i)).GetNamespaceUri(),this.dataAccess.Context().GetLocatorList())==1){
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60518",error,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
					}
					if(this.CheckItemDimensionHypercube(((Element)elementList.get(i)),this.dataAccess.Context(),usgaap_links_list,presentation_link_list)==1){
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("itemDimesnionHypercube",deprecated,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
					}
					// Looks the concept up by local name: "us-gaap:Revenues" becomes "Revenues",
					// and a name without ':' is used whole because IndexOf returns -1.
					ConceptItem newEle=FindConcept(((Element)elementList.get(i)).GetName().Substring(((Element)elementList.get(i)).GetName().IndexOf(':')+1),presentation_link_list);
					string elementDatatype = newEle.GetSubstitutionGroup();
					// Raw text groups are checked as they stand; any other group is resolved
					// through TypeResolver before the tests below.
					if((elementDatatype.Equals("nonnum:escapedItemType") || elementDatatype.Equals("nonnum:textBlockItemType") || elementDatatype.Equals("us-types:textBlockItemType")) ) {
						if( !CommonValidator.CheckUsGaapRule(((Element)elementList.get(i)).GetText())){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60515",error,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
						}
					} else {
						elementDatatype = TypeResolver.ResolveType ( newEle.GetSubstitutionGroup() , this.dataAccess );
					}
					// A group already matched above still holds the same value here, so this test
					// matches again and CheckUsGaapRule runs a second time on the same text.
					if(elementDatatype.Equals("nonnum:escapedItemType") || elementDatatype.Equals("nonnum:textBlockItemType") || elementDatatype.Equals("nonnum:xmlNodesItemType") || elementDatatype.Equals("us-types:textBlockItemType")) {
						if( !CommonValidator.CheckUsGaapRule(((Element)elementList.get(i)).GetText()) ){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60515",error,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
						}
					}
					// Only text-block types get the XML well-formedness check.
					if(elementDatatype.Equals("nonnum:textBlockItemType")  || elementDatatype.Equals("us-types:textBlockItemType") ){
						if(!CommonValidator.IsValidXmlString(((Element)elementList.get(i)).GetText())){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60616",error,((Element)elementList.get(i)).GetName()+"!!"+((Element)elementList.get(i)).GetLine());
						}
					}
					// A continue added earlier in the body would skip this increment and loop
					// forever.
					i++;
				}

				// validations for dei namespace
				elementName.clear();
				// This and the flag test below can both record 60520 with the same detail.
				if(this.CheckUsGaapFilingElement("dei:DocumentType",elementList,error) == 1){
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60520",error,"dei:DocumentType");
				}
				// The returned string carries a flag in its first character and the value after
				// it: "0 10-K" gives flag '0' and value "10-K" after Trim. Flag '1' records 60520
				// and skips every document-type rule.
				string documentType = this.CheckUsGaapDocumentTypeElement("dei:DocumentType",elementList);
				string documentTypeValue = documentType.Substring(1).Trim();
				if(documentType[0] == '1'){
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60520",error,"dei:DocumentType");
				}
				else {
					// The blocks below are independent, so one type can trigger several. For
					// example, "10-K" enters every block, while "8-K" enters only this one.
					if (documentTypeValue.Equals("10-K") || documentTypeValue.Equals("10-Q") || documentTypeValue.Equals("20-F") || documentTypeValue.Equals("40-F") || documentTypeValue.Equals("6-K") || documentTypeValue.Equals("N-CSR") || documentTypeValue.Equals("NCSR") || documentTypeValue.Equals("N-Q") || documentTypeValue.Equals("NCSRS") || documentTypeValue.Equals("10") || documentTypeValue.Equals("S-1") || documentTypeValue.Equals("S-3") || documentTypeValue.Equals("S-4") || documentTypeValue.Equals("S-11") || documentTypeValue.Equals("8-K") || documentTypeValue.Equals("F-1") || documentTypeValue.Equals("F-3") || documentTypeValue.Equals("F-10") || documentTypeValue.Equals("497") || documentTypeValue.Equals("485BPOS") || documentTypeValue.Equals("10-KT") || documentTypeValue.Equals("10-QT")) {
						// A result of 1 records 60521; a result of 0 leads to the CIK value being
						// read and compared.
						if(this.CheckUsGaapElement("dei:EntityCentralIndexKey",elementList) == 1){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60521",error,"dei:EntityCentralIndexKey");
						} else if( this.CheckUsGaapElement("dei:EntityCentralIndexKey",elementList) == 0){
							// The report value joins file name and CIK with '~': "a~b" yields file
							// "a" and CIK "b". Without '~', Substring(0,-1) throws and the outer
							// catch ends the remaining dei checks.
							string eleByPassLocConcat = this.GetReportValue("dei:EntityCentralIndexKey",elementList);
							string fileName = eleByPassLocConcat.Substring(0,eleByPassLocConcat.IndexOf('~'));
							string cik = eleByPassLocConcat.Substring(eleByPassLocConcat.IndexOf('~') + 1);
							// Compares the reported CIK with the context's CIK list; the detail
							// reads "file value: cik".
							if(this.CheckEntityCentralIndexKey(cik,fileName,this.dataAccess.Context().GetCikList())==1){
								synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60523",error,fileName + " value: " + cik);
							}
						}
						if(this.CheckUsGaapElement("dei:EntityRegistrantName",elementList) == 1){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60521",error,"dei:EntityRegistrantName");
						}
					}
					if(documentTypeValue.Equals("10-K") || documentTypeValue.Equals("20-F") || documentTypeValue.Equals("40-F") || documentTypeValue.Equals("10-KT")) {
						if(this.CheckUsGaapElement("dei:EntityCurrentReportingStatus",elementList) == 1){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60521",error,"dei:EntityCurrentReportingStatus");
						}
					}
					if(documentTypeValue.Equals("10-K") || documentTypeValue.Equals("10-Q") || documentTypeValue.Equals("20-F") || documentTypeValue.Equals("40-F") || documentTypeValue.Equals("6-K") || documentTypeValue.Equals("N-CSR") || documentTypeValue.Equals("NCSR") || documentTypeValue.Equals("N-Q") || documentTypeValue.Equals("NCSRS") || documentTypeValue.Equals("10-KT") || documentTypeValue.Equals("10-QT")) {
						if(this.CheckUsGaapElement("dei:CurrentFiscalYearEndDate",elementList) == 1){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60521",error,"dei:CurrentFiscalYearEndDate");
						}
					}
					if(documentTypeValue.Equals("10-K") || documentTypeValue.Equals("10-Q") || documentTypeValue.Equals("20-F") || documentTypeValue.Equals("10") || documentTypeValue.Equals("S-1") || documentTypeValue.Equals("S-3") || documentTypeValue.Equals("S-4") || documentTypeValue.Equals("S-11")|| documentTypeValue.Equals("10-KT") || documentTypeValue.Equals("10-QT")) {
						if(this.CheckUsGaapElement("dei:EntityFilerCategory",elementList) == 1){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60521",error,"dei:EntityFilerCategor");
						}
					}
					if(documentTypeValue.Equals("10-K") || documentTypeValue.Equals("20-F") || documentTypeValue.Equals("10-KT")) {
						if(this.CheckUsGaapElement("dei:EntityWellKnownSeasonedIssuer",elementList) == 1){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60521",error,"dei:EntityWellKnownSeasonedIssuer");
						}
					}
					if(documentTypeValue.Equals("10-K") || documentTypeValue.Equals("10-Q") || documentTypeValue.Equals("20-F") || documentTypeValue.Equals("40-F") || documentTypeValue.Equals("6-K") || documentTypeValue.Equals("N-CSR") || documentTypeValue.Equals("N-Q") || documentTypeValue.Equals("NCSRS") || documentTypeValue.Equals("NCSR") || documentTypeValue.Equals("10-KT") || documentTypeValue.Equals("10-QT")) {
						if(this.CheckUsGaapElement("dei:DocumentFiscalYearFocus",elementList) == 1){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60521",error,"dei:DocumentFiscalYearFocus");
						}
						if(this.CheckUsGaapElement("dei:DocumentFiscalPeriodFocus",elementList) == 1){
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60521",error,"dei:DocumentFiscalPeriodFocus");
						}
					}
					if(documentTypeValue.Equals("10-K") || documentTypeValue.Equals("10-KT")) {
						if(this.CheckUsGaapElement("dei:EntityPublicFloat",elementList) == 1){
							{
								synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60521",error,"dei:EntityPublicFloat ");
							}
						}
						if(this.CheckUsGaapElement("dei:EntityVoluntaryFilers",elementList) == 1){
							{
								synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60521",error,"dei:EntityVoluntaryFilers");
							}
						}
					}
				}
				// Runs whatever the document-type result was, including flag '1'.
				if(this.CheckElementPeriod("dei:DocumentPeriodEndDate",elementList,error) == 1) {
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60520",error,"dei:DocumentPeriodEndDate");
				}
				// A result of 1 records 60520. Otherwise the flag value decides the rule: flag 1
				// with a description result of 0 gives 60520b, and flag 0 with a description
				// result of 1 gives 60520.
				if(this.CheckUsGaapElement("dei:AmendmentFlag",elementList) == 1){
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60520",error,"dei:AmendmentFlag");
				} else {
					if( this.CheckUsGaapAmendmentFlag("dei:AmendmentFlag",elementList) == 1){
						if(this.CheckUsGaapElement("dei:AmendmentDescription",elementList) == 0)  {
							synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60520b",error,"dei:AmendmentDescription");
						}
					}
					else if( this.CheckUsGaapAmendmentFlag("dei:AmendmentFlag",elementList) == 0 && this.CheckUsGaapElement("dei:AmendmentDescription",elementList) == 1) {
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60520",error,"dei:AmendmentDescription");
					}
				}
			} catch (System.Exception error) {
				// The exception is logged and printed. The method then returns normally, so the
				// caller cannot tell that checking stopped early.
				logger.log(Level.ERROR ,"Error in validateInsElementForUSGAAP of InsElementValidator..." + error );
				error.printStackTrace();
			}
			logger.log(Level.INFO,"Exiting validateInsElementForUSGAAP of InsElementValidator.");
		}

		/// <summary>
		/// Method To Validate each fact of the instance with the lookup maps
		/// </summary>

		public virtual void ValidateElementsWithLookups(java.util.HashMap hm){
			// The second map here sits in this.ContextMap, unlike the elementMap used by
			// ValidateInsElementForUsGaap.
			java.util.TreeMap error=synobex.xbrl.validator.datamodel.ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.dataAccess.Context().GetEntityName()),hm);
			java.util.TreeMap deprecated=synobex.xbrl.validator.datamodel.ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.dataAccess.Context().GetEntityName()),this.ContextMap);
			int i;
			// Iterates GetFacts() rather than GetElementList() and re-reads its size on each pass.
			// There is no try here, so an exception from ValidateFacts reaches the caller.
			for(i=0;i<this.dataAccess.Context().GetFacts().size();i++){
				this.ValidateFacts(((Element)this.dataAccess.Context().GetFacts().get(i)), error, deprecated);
			}
		}
	}

}

/*
 * Holds process-wide static state in SharedDAO, using the Java collection classes from java.util,
 * and builds two fixed lookup tables of dimension data the first time the type is touched. The
 * static constructor creates empty collections and sets four label strings. It then calls the two
 * private builders, whose maps are handed out unchanged by getFinalMap and getDimensionKeyMap.
 * finalMap goes from a concept name to a set of one-entry maps, each from a dimension name to the
 * member names listed for it. dimensionKeyMap goes the other way, from a dimension name to a set
 * of concept names. The other getters and setters hand out or replace live collection references,
 * so every caller shares and can change the same objects, and clear() empties and then nulls five
 * of them.
 */
using java.lang;
using java.util;

namespace synobex.xbrl.validator.dao
{
	/// <summary>
	/// All state is in static fields, so there is one copy per application domain, shared by every
	/// caller. The class declares no instance members, and its internal constructor keeps other
	/// assemblies from creating instances.
	/// </summary>
	public class SharedDAO : object
	{
		internal SharedDAO()
		{
		}

		/// <summary>
		/// Does no work of its own. Because it is a static member, calling it makes the runtime run
		/// the static constructor first if that has not already happened. This lets a caller choose
		/// when finalMap and dimensionKeyMap get built, instead of that happening on some later
		/// first access.
		/// </summary>
		public static void Initialize()
		{
		}

		/// <summary>
		/// Returns the live Hashtable, not a copy, so entries one caller puts into it are seen by
		/// every other caller. After clear() the field is null and this returns null. Nothing in
		/// this class assigns a new table afterwards, because sharedHash has no setter.
		/// </summary>
		public static Hashtable getSharedHash()
		{
			return SharedDAO.sharedHash;
		}

		/// <summary>
		/// Builds the dimension-to-concepts table that the static constructor stores in
		/// dimensionKeyMap. Each key is a dimension name and each value is a HashSet of concept
		/// names. For example, the set stored under "uk-gaap:PensionSchemesDimension" holds four
		/// names: the Name and Description concepts for defined contribution and defined benefit
		/// schemes.
		/// </summary>
		private static HashMap setDimensionKeyMap()
		{
			// Keys and set entries are whole strings that include the namespace prefix. Lookups go
			// through String.equals, so they must use the exact, case-sensitive text, and a
			// "uk-gaap:" name and a "uk-ifrs:" name are different keys even when the rest matches.
			HashMap hashMap = new HashMap();
			// The first member set has its own variable. Every later group reuses the hashSet2
			// variable, but each gets a fresh HashSet before it is filled.
			HashSet hashSet = new HashSet();
			hashSet.add("uk-gaap:NameBusinessSegment");
			hashSet.add("uk-gaap:DescriptionBusinessSegment");
			hashMap.put("uk-gaap:BusinessSegmentsDimension", hashSet);
			HashSet hashSet2;
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:NameOtherParticipatingInterestOrInvestment");
			hashSet2.add("uk-gaap:DescriptionOtherParticipatingInterestOrInvestment");
			hashMap.put("uk-gaap:OtherParticipatingInterestsOrInvestmentsDimension", hashSet2);
			// A new HashSet is needed before each group. The map keeps a reference to the set it
			// was given, not a copy, so adding to the previous set would also change what is
			// stored under the earlier dimension.
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:NameDefinedContributionScheme");
			hashSet2.add("uk-gaap:NameDefinedBenefitScheme");
			hashSet2.add("uk-gaap:DescriptionContributionScheme");
			hashSet2.add("uk-gaap:DescriptionDefinedBenefitScheme");
			hashMap.put("uk-gaap:PensionSchemesDimension", hashSet2);
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:NameShare-basedArrangement");
			hashSet2.add("uk-gaap:DescriptionShare-basedPaymentArrangement");
			hashMap.put("uk-gaap:Share-basedPaymentSchemesDimension", hashSet2);
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:DescriptionFactsCircumstancesSaleOrExpectedDisposal");
			hashSet2.add("uk-ifrs:DescriptionNon-currentAssetOrDisposalGroup");
			// The key carries the "ifrs:" prefix while its two concepts carry "uk-ifrs:". This is
			// the same pairing finalMap uses for the continuing and discontinued operations
			// dimension, so both tables must spell these strings identically for a lookup in one
			// to find entries in the other.
			hashMap.put("ifrs:ContinuingAndDiscontinuedOperationsDimension", hashSet2);
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:NameDefinedContributionScheme");
			hashSet2.add("uk-ifrs:NameDefinedBenefitScheme");
			hashSet2.add("uk-ifrs:DescriptionContributionScheme");
			hashSet2.add("uk-ifrs:DescriptionDefinedBenefitScheme");
			// The uk-gaap and uk-ifrs pension dimensions are separate keys with separate concept
			// sets, so a lookup for one never returns the other's concepts.
			hashMap.put("uk-ifrs:PensionSchemesDimension", hashSet2);
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:NameShare-basedPaymentArrangement");
			hashSet2.add("uk-ifrs:GeneralDescriptionShare-basedPaymentArrangement");
			hashMap.put("uk-ifrs:Share-basedPaymentSchemesDimension", hashSet2);
			// Seven dimensions in all. get on this map returns null for any dimension not listed
			// here, so callers have to allow for a null result.
			return hashMap;
		}

		/// <summary>
		/// Builds the concept-to-dimension table stored in finalMap. Each key is a concept name,
		/// and each value is a HashSet of one or more HashMaps. Every one of those inner maps has
		/// exactly one entry, from a dimension name to the HashSet of member names listed for it.
		/// When a concept has several maps, each is a separate alternative dimension with its own
		/// member list. For example, "uk-gaap:NameAssociate" has two: AssociatesDimension and
		/// ConsolidationDimension, each listing Associate1 to Associate30.
		/// </summary>
		private static HashMap setFinalMap()
		{
			// hashMap is the outer table returned at the end. hashSet, hashMap2 and hashSet2 are
			// scratch variables for the entry being built, and each is replaced with a new object
			// before the next entry or alternative.
			HashMap hashMap = new HashMap();
			HashMap hashMap2 = new HashMap();
			HashSet hashSet = new HashSet();
			// Member set for the officers dimension: six named roles plus Director1 to Director40
			// and PartnerLLP1 to PartnerLLP20, 66 names in all.
			HashSet hashSet2 = new HashSet();
			hashSet2.add("uk-bus:Chairman");
			hashSet2.add("uk-bus:ChiefExecutive");
			hashSet2.add("uk-bus:ChairmanChiefExecutive");
			hashSet2.add("uk-bus:ChiefPartnerLimitedLiabilityPartnership");
			hashSet2.add("uk-bus:CompanySecretary");
			hashSet2.add("uk-bus:CompanySecretaryDirector");
			hashSet2.add("uk-bus:Director1");
			hashSet2.add("uk-bus:Director2");
			hashSet2.add("uk-bus:Director3");
			hashSet2.add("uk-bus:Director4");
			hashSet2.add("uk-bus:Director5");
			hashSet2.add("uk-bus:Director6");
			hashSet2.add("uk-bus:Director7");
			hashSet2.add("uk-bus:Director8");
			hashSet2.add("uk-bus:Director9");
			hashSet2.add("uk-bus:Director10");
			hashSet2.add("uk-bus:Director11");
			hashSet2.add("uk-bus:Director12");
			hashSet2.add("uk-bus:Director13");
			hashSet2.add("uk-bus:Director14");
			hashSet2.add("uk-bus:Director15");
			hashSet2.add("uk-bus:Director16");
			hashSet2.add("uk-bus:Director17");
			hashSet2.add("uk-bus:Director18");
			hashSet2.add("uk-bus:Director19");
			hashSet2.add("uk-bus:Director20");
			hashSet2.add("uk-bus:Director21");
			hashSet2.add("uk-bus:Director22");
			hashSet2.add("uk-bus:Director23");
			hashSet2.add("uk-bus:Director24");
			hashSet2.add("uk-bus:Director25");
			hashSet2.add("uk-bus:Director26");
			hashSet2.add("uk-bus:Director27");
			hashSet2.add("uk-bus:Director28");
			hashSet2.add("uk-bus:Director29");
			hashSet2.add("uk-bus:Director30");
			hashSet2.add("uk-bus:Director31");
			hashSet2.add("uk-bus:Director32");
			hashSet2.add("uk-bus:Director33");
			hashSet2.add("uk-bus:Director34");
			hashSet2.add("uk-bus:Director35");
			hashSet2.add("uk-bus:Director36");
			hashSet2.add("uk-bus:Director37");
			hashSet2.add("uk-bus:Director38");
			hashSet2.add("uk-bus:Director39");
			hashSet2.add("uk-bus:Director40");
			hashSet2.add("uk-bus:PartnerLLP1");
			hashSet2.add("uk-bus:PartnerLLP2");
			hashSet2.add("uk-bus:PartnerLLP3");
			hashSet2.add("uk-bus:PartnerLLP4");
			hashSet2.add("uk-bus:PartnerLLP5");
			hashSet2.add("uk-bus:PartnerLLP6");
			hashSet2.add("uk-bus:PartnerLLP7");
			hashSet2.add("uk-bus:PartnerLLP8");
			hashSet2.add("uk-bus:PartnerLLP9");
			hashSet2.add("uk-bus:PartnerLLP10");
			hashSet2.add("uk-bus:PartnerLLP11");
			hashSet2.add("uk-bus:PartnerLLP12");
			hashSet2.add("uk-bus:PartnerLLP13");
			hashSet2.add("uk-bus:PartnerLLP14");
			hashSet2.add("uk-bus:PartnerLLP15");
			hashSet2.add("uk-bus:PartnerLLP16");
			hashSet2.add("uk-bus:PartnerLLP17");
			hashSet2.add("uk-bus:PartnerLLP18");
			hashSet2.add("uk-bus:PartnerLLP19");
			hashSet2.add("uk-bus:PartnerLLP20");
			// The inner map is filled before it is added to the outer set. java.util.HashSet files
			// a HashMap by its content-based hash code, so putting into a map after adding it
			// would leave it under a stale hash, and later contains or remove calls could miss it.
			hashMap2.put("uk-bus:EntityOfficersDimension", hashSet2);
			hashSet.add(hashMap2);
			// The concept key is stored only once its set of alternatives is complete. With a
			// single alternative, as here, the set holds just one map.
			hashMap.put("uk-bus:NameEntityOfficer", hashSet);
			// Fresh objects for the next concept. Reusing the old ones would also add the next
			// dimension to the officer concept's set, because the outer map holds references.
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-bus:OrdinaryShareClass1");
			hashSet2.add("uk-bus:OrdinaryShareClass2");
			hashSet2.add("uk-bus:OrdinaryShareClass3");
			hashSet2.add("uk-bus:OrdinaryShareClass4");
			hashSet2.add("uk-bus:OrdinaryShareClass5");
			hashSet2.add("uk-bus:PreferenceShareClass1");
			hashSet2.add("uk-bus:PreferenceShareClass2");
			hashSet2.add("uk-bus:PreferenceShareClass3");
			hashSet2.add("uk-bus:PreferenceShareClass4");
			hashSet2.add("uk-bus:PreferenceShareClass5");
			// Five ordinary and five preference share classes, ten members under one dimension.
			hashMap2.put("uk-bus:ShareClassesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-bus:DescriptionShareType", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-bus:PrincipalAgent");
			hashSet2.add("uk-bus:JointAgent1");
			hashSet2.add("uk-bus:JointAgent2");
			hashSet2.add("uk-bus:JointAgent3");
			// One principal agent and three joint agents, four members.
			hashMap2.put("uk-bus:ThirdPartyAgentStatusDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-bus:NameThirdPartyAgent", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:Acquisition1");
			hashSet2.add("uk-gaap:Acquisition2");
			hashSet2.add("uk-gaap:Acquisition3");
			hashSet2.add("uk-gaap:Acquisition4");
			hashSet2.add("uk-gaap:Acquisition5");
			hashSet2.add("uk-gaap:Acquisition6");
			hashSet2.add("uk-gaap:Acquisition7");
			hashSet2.add("uk-gaap:Acquisition8");
			hashSet2.add("uk-gaap:Acquisition9");
			hashSet2.add("uk-gaap:Acquisition10");
			// Acquisition1 to Acquisition10 under the acquisitions dimension, the only alternative
			// for this concept.
			hashMap2.put("uk-gaap:AcquisitionsDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-gaap:NameAcquisition", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:Associate1");
			hashSet2.add("uk-gaap:Associate2");
			hashSet2.add("uk-gaap:Associate3");
			hashSet2.add("uk-gaap:Associate4");
			hashSet2.add("uk-gaap:Associate5");
			hashSet2.add("uk-gaap:Associate6");
			hashSet2.add("uk-gaap:Associate7");
			hashSet2.add("uk-gaap:Associate8");
			hashSet2.add("uk-gaap:Associate9");
			hashSet2.add("uk-gaap:Associate10");
			hashSet2.add("uk-gaap:Associate11");
			hashSet2.add("uk-gaap:Associate12");
			hashSet2.add("uk-gaap:Associate13");
			hashSet2.add("uk-gaap:Associate14");
			hashSet2.add("uk-gaap:Associate15");
			hashSet2.add("uk-gaap:Associate16");
			hashSet2.add("uk-gaap:Associate17");
			hashSet2.add("uk-gaap:Associate18");
			hashSet2.add("uk-gaap:Associate19");
			hashSet2.add("uk-gaap:Associate20");
			hashSet2.add("uk-gaap:Associate21");
			hashSet2.add("uk-gaap:Associate22");
			hashSet2.add("uk-gaap:Associate23");
			hashSet2.add("uk-gaap:Associate24");
			hashSet2.add("uk-gaap:Associate25");
			hashSet2.add("uk-gaap:Associate26");
			hashSet2.add("uk-gaap:Associate27");
			hashSet2.add("uk-gaap:Associate28");
			hashSet2.add("uk-gaap:Associate29");
			hashSet2.add("uk-gaap:Associate30");
			// First alternative for the uk-gaap associate name: the associates dimension with 30
			// members.
			hashMap2.put("uk-gaap:AssociatesDimension", hashSet2);
			hashSet.add(hashMap2);
			// A new map and a new member set start the second alternative. In java.util, two
			// HashMaps with equal content are equal, so a HashSet would keep only one of them.
			// These two differ by their dimension key, so both are kept.
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:Associate1");
			hashSet2.add("uk-gaap:Associate2");
			hashSet2.add("uk-gaap:Associate3");
			hashSet2.add("uk-gaap:Associate4");
			hashSet2.add("uk-gaap:Associate5");
			hashSet2.add("uk-gaap:Associate6");
			hashSet2.add("uk-gaap:Associate7");
			hashSet2.add("uk-gaap:Associate8");
			hashSet2.add("uk-gaap:Associate9");
			hashSet2.add("uk-gaap:Associate10");
			hashSet2.add("uk-gaap:Associate11");
			hashSet2.add("uk-gaap:Associate12");
			hashSet2.add("uk-gaap:Associate13");
			hashSet2.add("uk-gaap:Associate14");
			hashSet2.add("uk-gaap:Associate15");
			hashSet2.add("uk-gaap:Associate16");
			hashSet2.add("uk-gaap:Associate17");
			hashSet2.add("uk-gaap:Associate18");
			hashSet2.add("uk-gaap:Associate19");
			hashSet2.add("uk-gaap:Associate20");
			hashSet2.add("uk-gaap:Associate21");
			hashSet2.add("uk-gaap:Associate22");
			hashSet2.add("uk-gaap:Associate23");
			hashSet2.add("uk-gaap:Associate24");
			hashSet2.add("uk-gaap:Associate25");
			hashSet2.add("uk-gaap:Associate26");
			hashSet2.add("uk-gaap:Associate27");
			hashSet2.add("uk-gaap:Associate28");
			hashSet2.add("uk-gaap:Associate29");
			hashSet2.add("uk-gaap:Associate30");
			// The second alternative lists the same 30 associate names under the consolidation
			// dimension, so "uk-gaap:Associate7", for example, is found under either dimension for
			// this concept. Its member set is a separate object from the first one.
			hashMap2.put("uk-gaap:ConsolidationDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-gaap:NameAssociate", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:BusinessSegment1");
			hashSet2.add("uk-gaap:BusinessSegment2");
			hashSet2.add("uk-gaap:BusinessSegment3");
			hashSet2.add("uk-gaap:BusinessSegment4");
			hashSet2.add("uk-gaap:BusinessSegment5");
			hashSet2.add("uk-gaap:BusinessSegment6");
			hashSet2.add("uk-gaap:BusinessSegment7");
			hashSet2.add("uk-gaap:BusinessSegment8");
			hashSet2.add("uk-gaap:BusinessSegment9");
			hashSet2.add("uk-gaap:BusinessSegment10");
			hashSet2.add("uk-gaap:BusinessSegment11");
			hashSet2.add("uk-gaap:BusinessSegment12");
			hashSet2.add("uk-gaap:BusinessSegment13");
			hashSet2.add("uk-gaap:BusinessSegment14");
			hashSet2.add("uk-gaap:BusinessSegment15");
			hashSet2.add("uk-gaap:BusinessSegment16");
			hashSet2.add("uk-gaap:BusinessSegment17");
			hashSet2.add("uk-gaap:BusinessSegment18");
			hashSet2.add("uk-gaap:BusinessSegment19");
			hashSet2.add("uk-gaap:BusinessSegment20");
			hashSet2.add("uk-gaap:BusinessSegment21");
			hashSet2.add("uk-gaap:BusinessSegment22");
			hashSet2.add("uk-gaap:BusinessSegment23");
			hashSet2.add("uk-gaap:BusinessSegment24");
			hashSet2.add("uk-gaap:BusinessSegment25");
			hashSet2.add("uk-gaap:BusinessSegment26");
			hashSet2.add("uk-gaap:BusinessSegment27");
			hashSet2.add("uk-gaap:BusinessSegment28");
			hashSet2.add("uk-gaap:BusinessSegment29");
			hashSet2.add("uk-gaap:BusinessSegment30");
			hashMap2.put("uk-gaap:BusinessSegmentsDimension", hashSet2);
			hashSet.add(hashMap2);
			// The business segment name concept gets BusinessSegment1 to BusinessSegment30 under
			// one dimension, the same dimension dimensionKeyMap maps back to this concept.
			hashMap.put("uk-gaap:NameBusinessSegment", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:BusinessSegment1");
			hashSet2.add("uk-gaap:BusinessSegment2");
			hashSet2.add("uk-gaap:BusinessSegment3");
			hashSet2.add("uk-gaap:BusinessSegment4");
			hashSet2.add("uk-gaap:BusinessSegment5");
			hashSet2.add("uk-gaap:BusinessSegment6");
			hashSet2.add("uk-gaap:BusinessSegment7");
			hashSet2.add("uk-gaap:BusinessSegment8");
			hashSet2.add("uk-gaap:BusinessSegment9");
			hashSet2.add("uk-gaap:BusinessSegment10");
			hashSet2.add("uk-gaap:BusinessSegment11");
			hashSet2.add("uk-gaap:BusinessSegment12");
			hashSet2.add("uk-gaap:BusinessSegment13");
			hashSet2.add("uk-gaap:BusinessSegment14");
			hashSet2.add("uk-gaap:BusinessSegment15");
			hashSet2.add("uk-gaap:BusinessSegment16");
			hashSet2.add("uk-gaap:BusinessSegment17");
			hashSet2.add("uk-gaap:BusinessSegment18");
			hashSet2.add("uk-gaap:BusinessSegment19");
			hashSet2.add("uk-gaap:BusinessSegment20");
			hashSet2.add("uk-gaap:BusinessSegment21");
			hashSet2.add("uk-gaap:BusinessSegment22");
			hashSet2.add("uk-gaap:BusinessSegment23");
			hashSet2.add("uk-gaap:BusinessSegment24");
			hashSet2.add("uk-gaap:BusinessSegment25");
			hashSet2.add("uk-gaap:BusinessSegment26");
			hashSet2.add("uk-gaap:BusinessSegment27");
			hashSet2.add("uk-gaap:BusinessSegment28");
			hashSet2.add("uk-gaap:BusinessSegment29");
			hashSet2.add("uk-gaap:BusinessSegment30");
			hashMap2.put("uk-gaap:BusinessSegmentsDimension", hashSet2);
			hashSet.add(hashMap2);
			// Same 30 members as the NameBusinessSegment entry, built again as separate objects,
			// so changing one entry's member set at runtime does not touch the other.
			hashMap.put("uk-gaap:DescriptionBusinessSegment", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:Disposal1");
			hashSet2.add("uk-gaap:Disposal2");
			hashSet2.add("uk-gaap:Disposal3");
			hashSet2.add("uk-gaap:Disposal4");
			hashSet2.add("uk-gaap:Disposal5");
			hashSet2.add("uk-gaap:Disposal6");
			hashSet2.add("uk-gaap:Disposal7");
			hashSet2.add("uk-gaap:Disposal8");
			hashSet2.add("uk-gaap:Disposal9");
			hashSet2.add("uk-gaap:Disposal10");
			hashMap2.put("uk-gaap:DisposalsDimension", hashSet2);
			hashSet.add(hashMap2);
			// Ten disposal members under the disposals dimension, one alternative.
			hashMap.put("uk-gaap:NameOrDescriptionDisposal", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:Joint-venture1");
			hashSet2.add("uk-gaap:Joint-venture2");
			hashSet2.add("uk-gaap:Joint-venture3");
			hashSet2.add("uk-gaap:Joint-venture4");
			hashSet2.add("uk-gaap:Joint-venture5");
			hashSet2.add("uk-gaap:Joint-venture6");
			hashSet2.add("uk-gaap:Joint-venture7");
			hashSet2.add("uk-gaap:Joint-venture8");
			hashSet2.add("uk-gaap:Joint-venture9");
			hashSet2.add("uk-gaap:Joint-venture10");
			hashSet2.add("uk-gaap:Joint-venture11");
			hashSet2.add("uk-gaap:Joint-venture12");
			hashSet2.add("uk-gaap:Joint-venture13");
			hashSet2.add("uk-gaap:Joint-venture14");
			hashSet2.add("uk-gaap:Joint-venture15");
			hashSet2.add("uk-gaap:Joint-venture16");
			hashSet2.add("uk-gaap:Joint-venture17");
			hashSet2.add("uk-gaap:Joint-venture18");
			hashSet2.add("uk-gaap:Joint-venture19");
			hashSet2.add("uk-gaap:Joint-venture20");
			hashSet2.add("uk-gaap:Joint-venture21");
			hashSet2.add("uk-gaap:Joint-venture22");
			hashSet2.add("uk-gaap:Joint-venture23");
			hashSet2.add("uk-gaap:Joint-venture24");
			hashSet2.add("uk-gaap:Joint-venture25");
			hashSet2.add("uk-gaap:Joint-venture26");
			hashSet2.add("uk-gaap:Joint-venture27");
			hashSet2.add("uk-gaap:Joint-venture28");
			hashSet2.add("uk-gaap:Joint-venture29");
			hashSet2.add("uk-gaap:Joint-venture30");
			// Joint ventures follow the associate pattern: a joint-ventures dimension first, then
			// a consolidation dimension with the same 30 members.
			hashMap2.put("uk-gaap:Joint-venturesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:Joint-venture1");
			hashSet2.add("uk-gaap:Joint-venture2");
			hashSet2.add("uk-gaap:Joint-venture3");
			hashSet2.add("uk-gaap:Joint-venture4");
			hashSet2.add("uk-gaap:Joint-venture5");
			hashSet2.add("uk-gaap:Joint-venture6");
			hashSet2.add("uk-gaap:Joint-venture7");
			hashSet2.add("uk-gaap:Joint-venture8");
			hashSet2.add("uk-gaap:Joint-venture9");
			hashSet2.add("uk-gaap:Joint-venture10");
			hashSet2.add("uk-gaap:Joint-venture11");
			hashSet2.add("uk-gaap:Joint-venture12");
			hashSet2.add("uk-gaap:Joint-venture13");
			hashSet2.add("uk-gaap:Joint-venture14");
			hashSet2.add("uk-gaap:Joint-venture15");
			hashSet2.add("uk-gaap:Joint-venture16");
			hashSet2.add("uk-gaap:Joint-venture17");
			hashSet2.add("uk-gaap:Joint-venture18");
			hashSet2.add("uk-gaap:Joint-venture19");
			hashSet2.add("uk-gaap:Joint-venture20");
			hashSet2.add("uk-gaap:Joint-venture21");
			hashSet2.add("uk-gaap:Joint-venture22");
			hashSet2.add("uk-gaap:Joint-venture23");
			hashSet2.add("uk-gaap:Joint-venture24");
			hashSet2.add("uk-gaap:Joint-venture25");
			hashSet2.add("uk-gaap:Joint-venture26");
			hashSet2.add("uk-gaap:Joint-venture27");
			hashSet2.add("uk-gaap:Joint-venture28");
			hashSet2.add("uk-gaap:Joint-venture29");
			hashSet2.add("uk-gaap:Joint-venture30");
			hashMap2.put("uk-gaap:ConsolidationDimension", hashSet2);
			hashSet.add(hashMap2);
			// "uk-gaap:ConsolidationDimension" now appears under both NameAssociate and
			// NameJoint-venture, with different member lists. Each lookup starts from the concept
			// key, so the two lists never mix.
			hashMap.put("uk-gaap:NameJoint-venture", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:OtherParticipatingInterest1");
			hashSet2.add("uk-gaap:OtherParticipatingInterest2");
			hashSet2.add("uk-gaap:OtherParticipatingInterest3");
			hashSet2.add("uk-gaap:OtherParticipatingInterest4");
			hashSet2.add("uk-gaap:OtherParticipatingInterest5");
			hashSet2.add("uk-gaap:OtherInvestment1");
			hashSet2.add("uk-gaap:OtherInvestment2");
			hashSet2.add("uk-gaap:OtherInvestment3");
			hashSet2.add("uk-gaap:OtherInvestment4");
			hashSet2.add("uk-gaap:OtherInvestment5");
			// Five other participating interests and five other investments share one dimension,
			// ten members.
			hashMap2.put("uk-gaap:OtherParticipatingInterestsOrInvestmentsDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-gaap:NameOtherParticipatingInterestOrInvestment", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:OtherParticipatingInterest1");
			hashSet2.add("uk-gaap:OtherParticipatingInterest2");
			hashSet2.add("uk-gaap:OtherParticipatingInterest3");
			hashSet2.add("uk-gaap:OtherParticipatingInterest4");
			hashSet2.add("uk-gaap:OtherParticipatingInterest5");
			hashSet2.add("uk-gaap:OtherInvestment1");
			hashSet2.add("uk-gaap:OtherInvestment2");
			hashSet2.add("uk-gaap:OtherInvestment3");
			hashSet2.add("uk-gaap:OtherInvestment4");
			hashSet2.add("uk-gaap:OtherInvestment5");
			hashMap2.put("uk-gaap:OtherParticipatingInterestsOrInvestmentsDimension", hashSet2);
			hashSet.add(hashMap2);
			// The description concept for the same dimension, with its own copy of the ten
			// members. This concept and the previous one are the two that dimensionKeyMap lists
			// for this dimension.
			hashMap.put("uk-gaap:DescriptionOtherParticipatingInterestOrInvestment", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			// Eight pension schemes plus four post-employment medical schemes, twelve members. The
			// same twelve are rebuilt for each of the four uk-gaap pension concepts that follow,
			// each in its own objects.
			hashSet2.add("uk-gaap:PensionScheme1");
			hashSet2.add("uk-gaap:PensionScheme2");
			hashSet2.add("uk-gaap:PensionScheme3");
			hashSet2.add("uk-gaap:PensionScheme4");
			hashSet2.add("uk-gaap:PensionScheme5");
			hashSet2.add("uk-gaap:PensionScheme6");
			hashSet2.add("uk-gaap:PensionScheme7");
			hashSet2.add("uk-gaap:PensionScheme8");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme1");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme2");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme3");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme4");
			hashMap2.put("uk-gaap:PensionSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-gaap:NameDefinedContributionScheme", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:PensionScheme1");
			hashSet2.add("uk-gaap:PensionScheme2");
			hashSet2.add("uk-gaap:PensionScheme3");
			hashSet2.add("uk-gaap:PensionScheme4");
			hashSet2.add("uk-gaap:PensionScheme5");
			hashSet2.add("uk-gaap:PensionScheme6");
			hashSet2.add("uk-gaap:PensionScheme7");
			hashSet2.add("uk-gaap:PensionScheme8");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme1");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme2");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme3");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme4");
			hashMap2.put("uk-gaap:PensionSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-gaap:NameDefinedBenefitScheme", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:PensionScheme1");
			hashSet2.add("uk-gaap:PensionScheme2");
			hashSet2.add("uk-gaap:PensionScheme3");
			hashSet2.add("uk-gaap:PensionScheme4");
			hashSet2.add("uk-gaap:PensionScheme5");
			hashSet2.add("uk-gaap:PensionScheme6");
			hashSet2.add("uk-gaap:PensionScheme7");
			hashSet2.add("uk-gaap:PensionScheme8");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme1");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme2");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme3");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme4");
			hashMap2.put("uk-gaap:PensionSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-gaap:DescriptionContributionScheme", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:PensionScheme1");
			hashSet2.add("uk-gaap:PensionScheme2");
			hashSet2.add("uk-gaap:PensionScheme3");
			hashSet2.add("uk-gaap:PensionScheme4");
			hashSet2.add("uk-gaap:PensionScheme5");
			hashSet2.add("uk-gaap:PensionScheme6");
			hashSet2.add("uk-gaap:PensionScheme7");
			hashSet2.add("uk-gaap:PensionScheme8");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme1");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme2");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme3");
			hashSet2.add("uk-gaap:Post-employmentMedicalScheme4");
			hashMap2.put("uk-gaap:PensionSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			// Last of the four uk-gaap pension concepts. These four are exactly the concepts
			// dimensionKeyMap lists for uk-gaap:PensionSchemesDimension, and each has that
			// dimension as its only alternative here.
			hashMap.put("uk-gaap:DescriptionDefinedBenefitScheme", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:Share-basedScheme1");
			hashSet2.add("uk-gaap:Share-basedScheme2");
			hashSet2.add("uk-gaap:Share-basedScheme3");
			hashSet2.add("uk-gaap:Share-basedScheme4");
			hashSet2.add("uk-gaap:Share-basedScheme5");
			hashSet2.add("uk-gaap:Share-basedScheme6");
			hashSet2.add("uk-gaap:Share-basedScheme7");
			hashSet2.add("uk-gaap:Share-basedScheme8");
			// Share-basedScheme1 to Share-basedScheme8 under the uk-gaap share-based payment
			// dimension.
			hashMap2.put("uk-gaap:Share-basedPaymentSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-gaap:NameShare-basedArrangement", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:Share-basedScheme1");
			hashSet2.add("uk-gaap:Share-basedScheme2");
			hashSet2.add("uk-gaap:Share-basedScheme3");
			hashSet2.add("uk-gaap:Share-basedScheme4");
			hashSet2.add("uk-gaap:Share-basedScheme5");
			hashSet2.add("uk-gaap:Share-basedScheme6");
			hashSet2.add("uk-gaap:Share-basedScheme7");
			hashSet2.add("uk-gaap:Share-basedScheme8");
			hashMap2.put("uk-gaap:Share-basedPaymentSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			// The second uk-gaap share-based concept, with its own copy of the eight members.
			hashMap.put("uk-gaap:DescriptionShare-basedArrangement", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-gaap:Subsidiary1");
			hashSet2.add("uk-gaap:Subsidiary2");
			hashSet2.add("uk-gaap:Subsidiary3");
			hashSet2.add("uk-gaap:Subsidiary4");
			hashSet2.add("uk-gaap:Subsidiary5");
			hashSet2.add("uk-gaap:Subsidiary6");
			hashSet2.add("uk-gaap:Subsidiary7");
			hashSet2.add("uk-gaap:Subsidiary8");
			hashSet2.add("uk-gaap:Subsidiary9");
			hashSet2.add("uk-gaap:Subsidiary10");
			hashSet2.add("uk-gaap:Subsidiary11");
			hashSet2.add("uk-gaap:Subsidiary12");
			hashSet2.add("uk-gaap:Subsidiary13");
			hashSet2.add("uk-gaap:Subsidiary14");
			hashSet2.add("uk-gaap:Subsidiary15");
			hashSet2.add("uk-gaap:Subsidiary16");
			hashSet2.add("uk-gaap:Subsidiary17");
			hashSet2.add("uk-gaap:Subsidiary18");
			hashSet2.add("uk-gaap:Subsidiary19");
			hashSet2.add("uk-gaap:Subsidiary20");
			hashSet2.add("uk-gaap:Subsidiary21");
			hashSet2.add("uk-gaap:Subsidiary22");
			hashSet2.add("uk-gaap:Subsidiary23");
			hashSet2.add("uk-gaap:Subsidiary24");
			hashSet2.add("uk-gaap:Subsidiary25");
			hashSet2.add("uk-gaap:Subsidiary26");
			hashSet2.add("uk-gaap:Subsidiary27");
			hashSet2.add("uk-gaap:Subsidiary28");
			hashSet2.add("uk-gaap:Subsidiary29");
			hashSet2.add("uk-gaap:Subsidiary30");
			// After the thirty subsidiaries, the subsidiaries dimension also takes ten
			// quasi-subsidiary members, forty names in one set.
			hashSet2.add("uk-gaap:Quasi-subsidiary1");
			hashSet2.add("uk-gaap:Quasi-subsidiary2");
			hashSet2.add("uk-gaap:Quasi-subsidiary3");
			hashSet2.add("uk-gaap:Quasi-subsidiary4");
			hashSet2.add("uk-gaap:Quasi-subsidiary5");
			hashSet2.add("uk-gaap:Quasi-subsidiary6");
			hashSet2.add("uk-gaap:Quasi-subsidiary7");
			hashSet2.add("uk-gaap:Quasi-subsidiary8");
			hashSet2.add("uk-gaap:Quasi-subsidiary9");
			hashSet2.add("uk-gaap:Quasi-subsidiary10");
			hashMap2.put("uk-gaap:SubsidiariesDimension", hashSet2);
			hashSet.add(hashMap2);
			// Unlike associates and joint ventures, the uk-gaap subsidiary concept has a single
			// alternative, with no consolidation dimension.
			hashMap.put("uk-gaap:NameSubsidiary", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			// The uk-ifrs concepts start here. Their numbered lists for associates, joint ventures
			// and subsidiaries run to 50 rather than 30.
			hashSet2.add("uk-ifrs:Associate1");
			hashSet2.add("uk-ifrs:Associate2");
			hashSet2.add("uk-ifrs:Associate3");
			hashSet2.add("uk-ifrs:Associate4");
			hashSet2.add("uk-ifrs:Associate5");
			hashSet2.add("uk-ifrs:Associate6");
			hashSet2.add("uk-ifrs:Associate7");
			hashSet2.add("uk-ifrs:Associate8");
			hashSet2.add("uk-ifrs:Associate9");
			hashSet2.add("uk-ifrs:Associate10");
			hashSet2.add("uk-ifrs:Associate11");
			hashSet2.add("uk-ifrs:Associate12");
			hashSet2.add("uk-ifrs:Associate13");
			hashSet2.add("uk-ifrs:Associate14");
			hashSet2.add("uk-ifrs:Associate15");
			hashSet2.add("uk-ifrs:Associate16");
			hashSet2.add("uk-ifrs:Associate17");
			hashSet2.add("uk-ifrs:Associate18");
			hashSet2.add("uk-ifrs:Associate19");
			hashSet2.add("uk-ifrs:Associate20");
			hashSet2.add("uk-ifrs:Associate21");
			hashSet2.add("uk-ifrs:Associate22");
			hashSet2.add("uk-ifrs:Associate23");
			hashSet2.add("uk-ifrs:Associate24");
			hashSet2.add("uk-ifrs:Associate25");
			hashSet2.add("uk-ifrs:Associate26");
			hashSet2.add("uk-ifrs:Associate27");
			hashSet2.add("uk-ifrs:Associate28");
			hashSet2.add("uk-ifrs:Associate29");
			hashSet2.add("uk-ifrs:Associate30");
			hashSet2.add("uk-ifrs:Associate31");
			hashSet2.add("uk-ifrs:Associate32");
			hashSet2.add("uk-ifrs:Associate33");
			hashSet2.add("uk-ifrs:Associate34");
			hashSet2.add("uk-ifrs:Associate35");
			hashSet2.add("uk-ifrs:Associate36");
			hashSet2.add("uk-ifrs:Associate37");
			hashSet2.add("uk-ifrs:Associate38");
			hashSet2.add("uk-ifrs:Associate39");
			hashSet2.add("uk-ifrs:Associate40");
			hashSet2.add("uk-ifrs:Associate41");
			hashSet2.add("uk-ifrs:Associate42");
			hashSet2.add("uk-ifrs:Associate43");
			hashSet2.add("uk-ifrs:Associate44");
			hashSet2.add("uk-ifrs:Associate45");
			hashSet2.add("uk-ifrs:Associate46");
			hashSet2.add("uk-ifrs:Associate47");
			hashSet2.add("uk-ifrs:Associate48");
			hashSet2.add("uk-ifrs:Associate49");
			hashSet2.add("uk-ifrs:Associate50");
			// First alternative: the uk-ifrs associates dimension, Associate1 to Associate50.
			hashMap2.put("uk-ifrs:AssociatesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:Associate1");
			hashSet2.add("uk-ifrs:Associate2");
			hashSet2.add("uk-ifrs:Associate3");
			hashSet2.add("uk-ifrs:Associate4");
			hashSet2.add("uk-ifrs:Associate5");
			hashSet2.add("uk-ifrs:Associate6");
			hashSet2.add("uk-ifrs:Associate7");
			hashSet2.add("uk-ifrs:Associate8");
			hashSet2.add("uk-ifrs:Associate9");
			hashSet2.add("uk-ifrs:Associate10");
			hashSet2.add("uk-ifrs:Associate11");
			hashSet2.add("uk-ifrs:Associate12");
			hashSet2.add("uk-ifrs:Associate13");
			hashSet2.add("uk-ifrs:Associate14");
			hashSet2.add("uk-ifrs:Associate15");
			hashSet2.add("uk-ifrs:Associate16");
			hashSet2.add("uk-ifrs:Associate17");
			hashSet2.add("uk-ifrs:Associate18");
			hashSet2.add("uk-ifrs:Associate19");
			hashSet2.add("uk-ifrs:Associate20");
			hashSet2.add("uk-ifrs:Associate21");
			hashSet2.add("uk-ifrs:Associate22");
			hashSet2.add("uk-ifrs:Associate23");
			hashSet2.add("uk-ifrs:Associate24");
			hashSet2.add("uk-ifrs:Associate25");
			hashSet2.add("uk-ifrs:Associate26");
			hashSet2.add("uk-ifrs:Associate27");
			hashSet2.add("uk-ifrs:Associate28");
			hashSet2.add("uk-ifrs:Associate29");
			hashSet2.add("uk-ifrs:Associate30");
			hashSet2.add("uk-ifrs:Associate31");
			hashSet2.add("uk-ifrs:Associate32");
			hashSet2.add("uk-ifrs:Associate33");
			hashSet2.add("uk-ifrs:Associate34");
			hashSet2.add("uk-ifrs:Associate35");
			hashSet2.add("uk-ifrs:Associate36");
			hashSet2.add("uk-ifrs:Associate37");
			hashSet2.add("uk-ifrs:Associate38");
			hashSet2.add("uk-ifrs:Associate39");
			hashSet2.add("uk-ifrs:Associate40");
			hashSet2.add("uk-ifrs:Associate41");
			hashSet2.add("uk-ifrs:Associate42");
			hashSet2.add("uk-ifrs:Associate43");
			hashSet2.add("uk-ifrs:Associate44");
			hashSet2.add("uk-ifrs:Associate45");
			hashSet2.add("uk-ifrs:Associate46");
			hashSet2.add("uk-ifrs:Associate47");
			hashSet2.add("uk-ifrs:Associate48");
			hashSet2.add("uk-ifrs:Associate49");
			hashSet2.add("uk-ifrs:Associate50");
			// The second alternative uses the related parties dimension with the same 50 members,
			// the uk-ifrs counterpart of the uk-gaap consolidation pairing.
			hashMap2.put("uk-ifrs:RelatedPartiesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-ifrs:NameAssociate", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:SpecificBusinessCombination1");
			hashSet2.add("uk-ifrs:SpecificBusinessCombination2");
			hashSet2.add("uk-ifrs:SpecificBusinessCombination3");
			hashSet2.add("uk-ifrs:SpecificBusinessCombination4");
			hashSet2.add("uk-ifrs:SpecificBusinessCombination5");
			hashSet2.add("uk-ifrs:SpecificBusinessCombination6");
			hashSet2.add("uk-ifrs:SpecificBusinessCombination7");
			hashSet2.add("uk-ifrs:SpecificBusinessCombination8");
			hashSet2.add("uk-ifrs:SpecificBusinessCombination9");
			hashSet2.add("uk-ifrs:SpecificBusinessCombination10");
			// The dimension and the concept key on the next lines use the "ifrs:" prefix, while
			// the ten members use "uk-ifrs:". Lookups compare whole strings, so each must be given
			// exactly as stored.
			hashMap2.put("ifrs:BusinessCombinationsDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("ifrs:NameOfAcquiree", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			// Eight discontinued operations and eight disposal groups held for sale, sixteen
			// members under one dimension.
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation1");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation2");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation3");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation4");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation5");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation6");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation7");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation8");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale1");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale2");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale3");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale4");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale5");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale6");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale7");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale8");
			hashMap2.put("ifrs:ContinuingAndDiscontinuedOperationsDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-ifrs:DescriptionNon-currentAssetOrDisposalGroup", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation1");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation2");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation3");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation4");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation5");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation6");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation7");
			hashSet2.add("uk-ifrs:SpecificDiscontinuedOperation8");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale1");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale2");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale3");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale4");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale5");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale6");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale7");
			hashSet2.add("uk-ifrs:SpecificDisposalGroupHeldForSale8");
			hashMap2.put("ifrs:ContinuingAndDiscontinuedOperationsDimension", hashSet2);
			hashSet.add(hashMap2);
			// A second concept on the same dimension, with its own copy of the sixteen members.
			// These two concepts are the two that dimensionKeyMap lists for this dimension.
			hashMap.put("uk-ifrs:DescriptionFactsCircumstancesSaleOrExpectedDisposal", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:Joint-venture1");
			hashSet2.add("uk-ifrs:Joint-venture2");
			hashSet2.add("uk-ifrs:Joint-venture3");
			hashSet2.add("uk-ifrs:Joint-venture4");
			hashSet2.add("uk-ifrs:Joint-venture5");
			hashSet2.add("uk-ifrs:Joint-venture6");
			hashSet2.add("uk-ifrs:Joint-venture7");
			hashSet2.add("uk-ifrs:Joint-venture8");
			hashSet2.add("uk-ifrs:Joint-venture9");
			hashSet2.add("uk-ifrs:Joint-venture10");
			hashSet2.add("uk-ifrs:Joint-venture11");
			hashSet2.add("uk-ifrs:Joint-venture12");
			hashSet2.add("uk-ifrs:Joint-venture13");
			hashSet2.add("uk-ifrs:Joint-venture14");
			hashSet2.add("uk-ifrs:Joint-venture15");
			hashSet2.add("uk-ifrs:Joint-venture16");
			hashSet2.add("uk-ifrs:Joint-venture17");
			hashSet2.add("uk-ifrs:Joint-venture18");
			hashSet2.add("uk-ifrs:Joint-venture19");
			hashSet2.add("uk-ifrs:Joint-venture20");
			hashSet2.add("uk-ifrs:Joint-venture21");
			hashSet2.add("uk-ifrs:Joint-venture22");
			hashSet2.add("uk-ifrs:Joint-venture23");
			hashSet2.add("uk-ifrs:Joint-venture24");
			hashSet2.add("uk-ifrs:Joint-venture25");
			hashSet2.add("uk-ifrs:Joint-venture26");
			hashSet2.add("uk-ifrs:Joint-venture27");
			hashSet2.add("uk-ifrs:Joint-venture28");
			hashSet2.add("uk-ifrs:Joint-venture29");
			hashSet2.add("uk-ifrs:Joint-venture30");
			hashSet2.add("uk-ifrs:Joint-venture31");
			hashSet2.add("uk-ifrs:Joint-venture32");
			hashSet2.add("uk-ifrs:Joint-venture33");
			hashSet2.add("uk-ifrs:Joint-venture34");
			hashSet2.add("uk-ifrs:Joint-venture35");
			hashSet2.add("uk-ifrs:Joint-venture36");
			hashSet2.add("uk-ifrs:Joint-venture37");
			hashSet2.add("uk-ifrs:Joint-venture38");
			hashSet2.add("uk-ifrs:Joint-venture39");
			hashSet2.add("uk-ifrs:Joint-venture40");
			hashSet2.add("uk-ifrs:Joint-venture41");
			hashSet2.add("uk-ifrs:Joint-venture42");
			hashSet2.add("uk-ifrs:Joint-venture43");
			hashSet2.add("uk-ifrs:Joint-venture44");
			hashSet2.add("uk-ifrs:Joint-venture45");
			hashSet2.add("uk-ifrs:Joint-venture46");
			hashSet2.add("uk-ifrs:Joint-venture47");
			hashSet2.add("uk-ifrs:Joint-venture48");
			hashSet2.add("uk-ifrs:Joint-venture49");
			hashSet2.add("uk-ifrs:Joint-venture50");
			// Fifty joint ventures under the uk-ifrs joint-ventures dimension. The next
			// alternative repeats them under the related parties dimension.
			hashMap2.put("uk-ifrs:Joint-venturesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:Joint-venture1");
			hashSet2.add("uk-ifrs:Joint-venture2");
			hashSet2.add("uk-ifrs:Joint-venture3");
			hashSet2.add("uk-ifrs:Joint-venture4");
			hashSet2.add("uk-ifrs:Joint-venture5");
			hashSet2.add("uk-ifrs:Joint-venture6");
			hashSet2.add("uk-ifrs:Joint-venture7");
			hashSet2.add("uk-ifrs:Joint-venture8");
			hashSet2.add("uk-ifrs:Joint-venture9");
			hashSet2.add("uk-ifrs:Joint-venture10");
			hashSet2.add("uk-ifrs:Joint-venture11");
			hashSet2.add("uk-ifrs:Joint-venture12");
			hashSet2.add("uk-ifrs:Joint-venture13");
			hashSet2.add("uk-ifrs:Joint-venture14");
			hashSet2.add("uk-ifrs:Joint-venture15");
			hashSet2.add("uk-ifrs:Joint-venture16");
			hashSet2.add("uk-ifrs:Joint-venture17");
			hashSet2.add("uk-ifrs:Joint-venture18");
			hashSet2.add("uk-ifrs:Joint-venture19");
			hashSet2.add("uk-ifrs:Joint-venture20");
			hashSet2.add("uk-ifrs:Joint-venture21");
			hashSet2.add("uk-ifrs:Joint-venture22");
			hashSet2.add("uk-ifrs:Joint-venture23");
			hashSet2.add("uk-ifrs:Joint-venture24");
			hashSet2.add("uk-ifrs:Joint-venture25");
			hashSet2.add("uk-ifrs:Joint-venture26");
			hashSet2.add("uk-ifrs:Joint-venture27");
			hashSet2.add("uk-ifrs:Joint-venture28");
			hashSet2.add("uk-ifrs:Joint-venture29");
			hashSet2.add("uk-ifrs:Joint-venture30");
			hashSet2.add("uk-ifrs:Joint-venture31");
			hashSet2.add("uk-ifrs:Joint-venture32");
			hashSet2.add("uk-ifrs:Joint-venture33");
			hashSet2.add("uk-ifrs:Joint-venture34");
			hashSet2.add("uk-ifrs:Joint-venture35");
			hashSet2.add("uk-ifrs:Joint-venture36");
			hashSet2.add("uk-ifrs:Joint-venture37");
			hashSet2.add("uk-ifrs:Joint-venture38");
			hashSet2.add("uk-ifrs:Joint-venture39");
			hashSet2.add("uk-ifrs:Joint-venture40");
			hashSet2.add("uk-ifrs:Joint-venture41");
			hashSet2.add("uk-ifrs:Joint-venture42");
			hashSet2.add("uk-ifrs:Joint-venture43");
			hashSet2.add("uk-ifrs:Joint-venture44");
			hashSet2.add("uk-ifrs:Joint-venture45");
			hashSet2.add("uk-ifrs:Joint-venture46");
			hashSet2.add("uk-ifrs:Joint-venture47");
			hashSet2.add("uk-ifrs:Joint-venture48");
			hashSet2.add("uk-ifrs:Joint-venture49");
			hashSet2.add("uk-ifrs:Joint-venture50");
			// The related parties dimension now appears for associates and joint ventures, and
			// below for subsidiaries. Each has its own fifty-member list, reached only through its
			// concept key.
			hashMap2.put("uk-ifrs:RelatedPartiesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-ifrs:NameJoint-venture", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:MajorCustomer1");
			hashSet2.add("uk-ifrs:MajorCustomer2");
			hashSet2.add("uk-ifrs:MajorCustomer3");
			hashSet2.add("uk-ifrs:MajorCustomer4");
			hashSet2.add("uk-ifrs:MajorCustomer5");
			hashSet2.add("uk-ifrs:MajorCustomer6");
			hashSet2.add("uk-ifrs:MajorCustomer7");
			hashSet2.add("uk-ifrs:MajorCustomer8");
			hashSet2.add("uk-ifrs:MajorCustomer9");
			hashSet2.add("uk-ifrs:MajorCustomer10");
			hashSet2.add("uk-ifrs:MajorCustomer11");
			hashSet2.add("uk-ifrs:MajorCustomer12");
			// The segment member concept has three alternatives: major customers (12 members),
			// operating segments (20) and products and services (12).
			hashMap2.put("ifrs:MajorCustomersDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:ReportableOperatingSegment1");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment2");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment3");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment4");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment5");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment6");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment7");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment8");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment9");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment10");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment11");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment12");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment13");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment14");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment15");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment16");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment17");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment18");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment19");
			hashSet2.add("uk-ifrs:ReportableOperatingSegment20");
			hashMap2.put("ifrs:OperatingSegmentsDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:ProductService1");
			hashSet2.add("uk-ifrs:ProductService2");
			hashSet2.add("uk-ifrs:ProductService3");
			hashSet2.add("uk-ifrs:ProductService4");
			hashSet2.add("uk-ifrs:ProductService5");
			hashSet2.add("uk-ifrs:ProductService6");
			hashSet2.add("uk-ifrs:ProductService7");
			hashSet2.add("uk-ifrs:ProductService8");
			hashSet2.add("uk-ifrs:ProductService9");
			hashSet2.add("uk-ifrs:ProductService10");
			hashSet2.add("uk-ifrs:ProductService11");
			hashSet2.add("uk-ifrs:ProductService12");
			hashMap2.put("ifrs:ProductsAndServicesDimension", hashSet2);
			hashSet.add(hashMap2);
			// The outer set ends up with three maps, one per dimension. Iteration over a
			// java.util.HashSet has no defined order, so code that walks the alternatives cannot
			// rely on the order they were added here.
			hashMap.put("uk-ifrs:NameIndividualSegmentMember", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:PensionScheme1");
			hashSet2.add("uk-ifrs:PensionScheme2");
			hashSet2.add("uk-ifrs:PensionScheme3");
			hashSet2.add("uk-ifrs:PensionScheme4");
			hashSet2.add("uk-ifrs:PensionScheme5");
			hashSet2.add("uk-ifrs:PensionScheme6");
			hashSet2.add("uk-ifrs:PensionScheme7");
			hashSet2.add("uk-ifrs:PensionScheme8");
			hashSet2.add("uk-ifrs:PensionScheme9");
			hashSet2.add("uk-ifrs:PensionScheme10");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme1");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme2");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme3");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme4");
			// The uk-ifrs pension list adds PensionScheme9 and PensionScheme10, fourteen members,
			// and is rebuilt for each of the four uk-ifrs pension concepts.
			hashMap2.put("uk-ifrs:PensionSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-ifrs:NameDefinedContributionScheme", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:PensionScheme1");
			hashSet2.add("uk-ifrs:PensionScheme2");
			hashSet2.add("uk-ifrs:PensionScheme3");
			hashSet2.add("uk-ifrs:PensionScheme4");
			hashSet2.add("uk-ifrs:PensionScheme5");
			hashSet2.add("uk-ifrs:PensionScheme6");
			hashSet2.add("uk-ifrs:PensionScheme7");
			hashSet2.add("uk-ifrs:PensionScheme8");
			hashSet2.add("uk-ifrs:PensionScheme9");
			hashSet2.add("uk-ifrs:PensionScheme10");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme1");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme2");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme3");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme4");
			hashMap2.put("uk-ifrs:PensionSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-ifrs:NameDefinedBenefitScheme", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:PensionScheme1");
			hashSet2.add("uk-ifrs:PensionScheme2");
			hashSet2.add("uk-ifrs:PensionScheme3");
			hashSet2.add("uk-ifrs:PensionScheme4");
			hashSet2.add("uk-ifrs:PensionScheme5");
			hashSet2.add("uk-ifrs:PensionScheme6");
			hashSet2.add("uk-ifrs:PensionScheme7");
			hashSet2.add("uk-ifrs:PensionScheme8");
			hashSet2.add("uk-ifrs:PensionScheme9");
			hashSet2.add("uk-ifrs:PensionScheme10");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme1");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme2");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme3");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme4");
			hashMap2.put("uk-ifrs:PensionSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-ifrs:DescriptionContributionScheme", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:PensionScheme1");
			hashSet2.add("uk-ifrs:PensionScheme2");
			hashSet2.add("uk-ifrs:PensionScheme3");
			hashSet2.add("uk-ifrs:PensionScheme4");
			hashSet2.add("uk-ifrs:PensionScheme5");
			hashSet2.add("uk-ifrs:PensionScheme6");
			hashSet2.add("uk-ifrs:PensionScheme7");
			hashSet2.add("uk-ifrs:PensionScheme8");
			hashSet2.add("uk-ifrs:PensionScheme9");
			hashSet2.add("uk-ifrs:PensionScheme10");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme1");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme2");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme3");
			hashSet2.add("uk-ifrs:Post-employmentMedicalScheme4");
			hashMap2.put("uk-ifrs:PensionSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			// These four uk-ifrs concepts match the ones dimensionKeyMap lists for
			// uk-ifrs:PensionSchemesDimension.
			hashMap.put("uk-ifrs:DescriptionDefinedBenefitScheme", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:Share-basedScheme1");
			hashSet2.add("uk-ifrs:Share-basedScheme2");
			hashSet2.add("uk-ifrs:Share-basedScheme3");
			hashSet2.add("uk-ifrs:Share-basedScheme4");
			hashSet2.add("uk-ifrs:Share-basedScheme5");
			hashSet2.add("uk-ifrs:Share-basedScheme6");
			hashSet2.add("uk-ifrs:Share-basedScheme7");
			hashSet2.add("uk-ifrs:Share-basedScheme8");
			hashMap2.put("uk-ifrs:Share-basedPaymentSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			// Eight share-based scheme members. The same eight are rebuilt for the general
			// description concept next.
			hashMap.put("uk-ifrs:NameShare-basedPaymentArrangement", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:Share-basedScheme1");
			hashSet2.add("uk-ifrs:Share-basedScheme2");
			hashSet2.add("uk-ifrs:Share-basedScheme3");
			hashSet2.add("uk-ifrs:Share-basedScheme4");
			hashSet2.add("uk-ifrs:Share-basedScheme5");
			hashSet2.add("uk-ifrs:Share-basedScheme6");
			hashSet2.add("uk-ifrs:Share-basedScheme7");
			hashSet2.add("uk-ifrs:Share-basedScheme8");
			hashMap2.put("uk-ifrs:Share-basedPaymentSchemesDimension", hashSet2);
			hashSet.add(hashMap2);
			// This concept and the previous one are the two that dimensionKeyMap lists for
			// uk-ifrs:Share-basedPaymentSchemesDimension.
			hashMap.put("uk-ifrs:GeneralDescriptionShare-basedPaymentArrangement", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:Subsidiary1");
			hashSet2.add("uk-ifrs:Subsidiary2");
			hashSet2.add("uk-ifrs:Subsidiary3");
			hashSet2.add("uk-ifrs:Subsidiary4");
			hashSet2.add("uk-ifrs:Subsidiary5");
			hashSet2.add("uk-ifrs:Subsidiary6");
			hashSet2.add("uk-ifrs:Subsidiary7");
			hashSet2.add("uk-ifrs:Subsidiary8");
			hashSet2.add("uk-ifrs:Subsidiary9");
			hashSet2.add("uk-ifrs:Subsidiary10");
			hashSet2.add("uk-ifrs:Subsidiary11");
			hashSet2.add("uk-ifrs:Subsidiary12");
			hashSet2.add("uk-ifrs:Subsidiary13");
			hashSet2.add("uk-ifrs:Subsidiary14");
			hashSet2.add("uk-ifrs:Subsidiary15");
			hashSet2.add("uk-ifrs:Subsidiary16");
			hashSet2.add("uk-ifrs:Subsidiary17");
			hashSet2.add("uk-ifrs:Subsidiary18");
			hashSet2.add("uk-ifrs:Subsidiary19");
			hashSet2.add("uk-ifrs:Subsidiary20");
			hashSet2.add("uk-ifrs:Subsidiary21");
			hashSet2.add("uk-ifrs:Subsidiary22");
			hashSet2.add("uk-ifrs:Subsidiary23");
			hashSet2.add("uk-ifrs:Subsidiary24");
			hashSet2.add("uk-ifrs:Subsidiary25");
			hashSet2.add("uk-ifrs:Subsidiary26");
			hashSet2.add("uk-ifrs:Subsidiary27");
			hashSet2.add("uk-ifrs:Subsidiary28");
			hashSet2.add("uk-ifrs:Subsidiary29");
			hashSet2.add("uk-ifrs:Subsidiary30");
			hashSet2.add("uk-ifrs:Subsidiary31");
			hashSet2.add("uk-ifrs:Subsidiary32");
			hashSet2.add("uk-ifrs:Subsidiary33");
			hashSet2.add("uk-ifrs:Subsidiary34");
			hashSet2.add("uk-ifrs:Subsidiary35");
			hashSet2.add("uk-ifrs:Subsidiary36");
			hashSet2.add("uk-ifrs:Subsidiary37");
			hashSet2.add("uk-ifrs:Subsidiary38");
			hashSet2.add("uk-ifrs:Subsidiary39");
			hashSet2.add("uk-ifrs:Subsidiary40");
			hashSet2.add("uk-ifrs:Subsidiary41");
			hashSet2.add("uk-ifrs:Subsidiary42");
			hashSet2.add("uk-ifrs:Subsidiary43");
			hashSet2.add("uk-ifrs:Subsidiary44");
			hashSet2.add("uk-ifrs:Subsidiary45");
			hashSet2.add("uk-ifrs:Subsidiary46");
			hashSet2.add("uk-ifrs:Subsidiary47");
			hashSet2.add("uk-ifrs:Subsidiary48");
			hashSet2.add("uk-ifrs:Subsidiary49");
			hashSet2.add("uk-ifrs:Subsidiary50");
			hashMap2.put("uk-ifrs:SubsidiariesDimension", hashSet2);
			hashSet.add(hashMap2);
			// uk-ifrs subsidiaries have two alternatives, the subsidiaries dimension and the
			// related parties dimension. Each lists Subsidiary1 to Subsidiary50, with no
			// quasi-subsidiaries.
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			hashSet2.add("uk-ifrs:Subsidiary1");
			hashSet2.add("uk-ifrs:Subsidiary2");
			hashSet2.add("uk-ifrs:Subsidiary3");
			hashSet2.add("uk-ifrs:Subsidiary4");
			hashSet2.add("uk-ifrs:Subsidiary5");
			hashSet2.add("uk-ifrs:Subsidiary6");
			hashSet2.add("uk-ifrs:Subsidiary7");
			hashSet2.add("uk-ifrs:Subsidiary8");
			hashSet2.add("uk-ifrs:Subsidiary9");
			hashSet2.add("uk-ifrs:Subsidiary10");
			hashSet2.add("uk-ifrs:Subsidiary11");
			hashSet2.add("uk-ifrs:Subsidiary12");
			hashSet2.add("uk-ifrs:Subsidiary13");
			hashSet2.add("uk-ifrs:Subsidiary14");
			hashSet2.add("uk-ifrs:Subsidiary15");
			hashSet2.add("uk-ifrs:Subsidiary16");
			hashSet2.add("uk-ifrs:Subsidiary17");
			hashSet2.add("uk-ifrs:Subsidiary18");
			hashSet2.add("uk-ifrs:Subsidiary19");
			hashSet2.add("uk-ifrs:Subsidiary20");
			hashSet2.add("uk-ifrs:Subsidiary21");
			hashSet2.add("uk-ifrs:Subsidiary22");
			hashSet2.add("uk-ifrs:Subsidiary23");
			hashSet2.add("uk-ifrs:Subsidiary24");
			hashSet2.add("uk-ifrs:Subsidiary25");
			hashSet2.add("uk-ifrs:Subsidiary26");
			hashSet2.add("uk-ifrs:Subsidiary27");
			hashSet2.add("uk-ifrs:Subsidiary28");
			hashSet2.add("uk-ifrs:Subsidiary29");
			hashSet2.add("uk-ifrs:Subsidiary30");
			hashSet2.add("uk-ifrs:Subsidiary31");
			hashSet2.add("uk-ifrs:Subsidiary32");
			hashSet2.add("uk-ifrs:Subsidiary33");
			hashSet2.add("uk-ifrs:Subsidiary34");
			hashSet2.add("uk-ifrs:Subsidiary35");
			hashSet2.add("uk-ifrs:Subsidiary36");
			hashSet2.add("uk-ifrs:Subsidiary37");
			hashSet2.add("uk-ifrs:Subsidiary38");
			hashSet2.add("uk-ifrs:Subsidiary39");
			hashSet2.add("uk-ifrs:Subsidiary40");
			hashSet2.add("uk-ifrs:Subsidiary41");
			hashSet2.add("uk-ifrs:Subsidiary42");
			hashSet2.add("uk-ifrs:Subsidiary43");
			hashSet2.add("uk-ifrs:Subsidiary44");
			hashSet2.add("uk-ifrs:Subsidiary45");
			hashSet2.add("uk-ifrs:Subsidiary46");
			hashSet2.add("uk-ifrs:Subsidiary47");
			hashSet2.add("uk-ifrs:Subsidiary48");
			hashSet2.add("uk-ifrs:Subsidiary49");
			hashSet2.add("uk-ifrs:Subsidiary50");
			hashMap2.put("uk-ifrs:RelatedPartiesDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-ifrs:NameSubsidiary", hashSet);
			hashSet = new HashSet();
			hashMap2 = new HashMap();
			hashSet2 = new HashSet();
			// Trustee concept members: a chair, a chief executive and Trustee1 to Trustee30, 32
			// names under one dimension.
			hashSet2.add("uk-char:ChairTrustees");
			hashSet2.add("uk-char:ChiefExecutiveCharity");
			hashSet2.add("uk-char:Trustee1");
			hashSet2.add("uk-char:Trustee2");
			hashSet2.add("uk-char:Trustee3");
			hashSet2.add("uk-char:Trustee4");
			hashSet2.add("uk-char:Trustee5");
			hashSet2.add("uk-char:Trustee6");
			hashSet2.add("uk-char:Trustee7");
			hashSet2.add("uk-char:Trustee8");
			hashSet2.add("uk-char:Trustee9");
			hashSet2.add("uk-char:Trustee10");
			hashSet2.add("uk-char:Trustee11");
			hashSet2.add("uk-char:Trustee12");
			hashSet2.add("uk-char:Trustee13");
			hashSet2.add("uk-char:Trustee14");
			hashSet2.add("uk-char:Trustee15");
			hashSet2.add("uk-char:Trustee16");
			hashSet2.add("uk-char:Trustee17");
			hashSet2.add("uk-char:Trustee18");
			hashSet2.add("uk-char:Trustee19");
			hashSet2.add("uk-char:Trustee20");
			hashSet2.add("uk-char:Trustee21");
			hashSet2.add("uk-char:Trustee22");
			hashSet2.add("uk-char:Trustee23");
			hashSet2.add("uk-char:Trustee24");
			hashSet2.add("uk-char:Trustee25");
			hashSet2.add("uk-char:Trustee26");
			hashSet2.add("uk-char:Trustee27");
			hashSet2.add("uk-char:Trustee28");
			hashSet2.add("uk-char:Trustee29");
			hashSet2.add("uk-char:Trustee30");
			hashMap2.put("uk-char:TrusteesOfficersDimension", hashSet2);
			hashSet.add(hashMap2);
			hashMap.put("uk-char:NameTrustee", hashSet);
			// The table is returned without any read-only wrapper. getFinalMap later hands out
			// this same object, so a caller that changes it changes it for everyone.
			return hashMap;
		}

		/// <summary>
		/// The runtime runs this once, before the first access to any static member, so every
		/// getter sees initialized fields until clear() or a setter changes them. If it throws, the
		/// runtime reports a TypeInitializationException on every later use of the type.
		/// </summary>
		static SharedDAO()
		{
			// Most collections start out empty rather than null, so callers can add to them
			// through the getters straight away.
			SharedDAO.langDetail = new HashMap();
			SharedDAO.labelLinkbaseDocuments = new ArrayList();
			SharedDAO.sharedHash = new Hashtable();
			SharedDAO.sharedHashXquery = new Hashtable();
			SharedDAO.arcroleList = new ArrayList();
			SharedDAO.itemType = new HashSet();
			SharedDAO.arrCurrencyCode = new ArrayList();
			// taxonomiesDetail alone starts as null. getTaxonomiesDetail returns null until
			// setTaxonomiesDetail supplies a list, and clear() calls clear on it, so a list must
			// be set before clear() runs.
			SharedDAO.taxonomiesDetail = null;
			SharedDAO.HrefList = new ArrayList();
			SharedDAO.nameSpaceList = new ArrayList();
			// Two source codes and two severity words. They are public, non-readonly fields, so a
			// change made anywhere is seen everywhere.
			SharedDAO.FRISErrorCode = "FRIS";
			SharedDAO.XBRLErrorCode = "XBRL";
			SharedDAO.ErrorType = "Error";
			SharedDAO.ErrorType1 = "Warning";
			// The two builders are independent and neither reads the other's result, so their
			// order here does not matter.
			SharedDAO.finalMap = SharedDAO.setFinalMap();
			SharedDAO.dimensionKeyMap = SharedDAO.setDimensionKeyMap();
		}

		/// <summary>
		/// Returns the list created in the static constructor. There is no setter, so callers fill
		/// this list in place, and clear() leaves it alone.
		/// </summary>
		public static List getLabelLinkbaseDocuments()
		{
			return SharedDAO.labelLinkbaseDocuments;
		}

		public static List getArcroleList()
		{
			return SharedDAO.arcroleList;
		}

		/// <summary>
		/// Replaces the reference. A list a caller got earlier from getArcroleList stays the old
		/// object and no longer reflects the shared field.
		/// </summary>
		public static void setArcroleList(List l)
		{
			SharedDAO.arcroleList = l;
		}

		public static string getDOWNLOADFILEPATH()
		{
			return SharedDAO.DOWNLOADFILEPATH;
		}

		/// <summary>
		/// APPPATH is null until setAPPPATH is called. clear() does not reset it.
		/// </summary>
		public static string getAPPPATH()
		{
			return SharedDAO.APPPATH;
		}

		public static void setAPPPATH(string str)
		{
			SharedDAO.APPPATH = str;
		}

		/// <summary>
		/// langDetail starts as an empty HashMap, can be replaced by setLangDetail and becomes null
		/// after clear().
		/// </summary>
		public static HashMap getLangDetail()
		{
			return SharedDAO.langDetail;
		}

		public static void setLangDetail(HashMap hm)
		{
			SharedDAO.langDetail = hm;
		}

		/// <summary>
		/// The static constructor puts a HashSet here, but the setter accepts any java.util.Set.
		/// After clear() this returns null.
		/// </summary>
		public static Set getItemType()
		{
			return SharedDAO.itemType;
		}

		public static void setItemType(Set s)
		{
			SharedDAO.itemType = s;
		}

		/// <summary>
		/// Starts as an empty ArrayList. The setter swaps in the caller's list, and clear() empties
		/// whichever list is current before nulling the field.
		/// </summary>
		public static List getArrCurrencyCode()
		{
			return SharedDAO.arrCurrencyCode;
		}

		public static void setArrCurrencyCode(List l)
		{
			SharedDAO.arrCurrencyCode = l;
		}

		public static List getTaxonomiesDetail()
		{
			return SharedDAO.taxonomiesDetail;
		}

		/// <summary>
		/// The only way this field becomes non-null. The list given here is the one clear() later
		/// empties.
		/// </summary>
		public static void setTaxonomiesDetail(List l)
		{
			SharedDAO.taxonomiesDetail = l;
		}

		/// <summary>
		/// Empties five shared collections, then sets their fields to null. Emptying first matters
		/// because callers may still hold references from the getters, and those objects end up
		/// empty rather than keeping old data. arcroleList, HrefList, nameSpaceList,
		/// labelLinkbaseDocuments, sharedHashXquery, both lookup tables and the strings are
		/// untouched. Afterwards the getters for the five cleared fields return null until their
		/// setters supply new collections, and sharedHash has no setter.
		/// </summary>
		public static void clear()
		{
			SharedDAO.langDetail.clear();
			SharedDAO.sharedHash.clear();
			SharedDAO.itemType.clear();
			SharedDAO.arrCurrencyCode.clear();
			// This call needs taxonomiesDetail to be non-null, which holds only after
			// setTaxonomiesDetail has been given a list.
			SharedDAO.taxonomiesDetail.clear();
			// Nulling starts only after every clear call has returned. If one of them throws, the
			// collections before it are already empty, but no field has been nulled.
			SharedDAO.langDetail = null;
			SharedDAO.sharedHash = null;
			SharedDAO.itemType = null;
			SharedDAO.arrCurrencyCode = null;
			SharedDAO.taxonomiesDetail = null;
		}

		public static List getHrefList()
		{
			return SharedDAO.HrefList;
		}

		/// <summary>
		/// Replaces the shared list reference. Like arcroleList, HrefList is not touched by clear()
		/// and keeps its contents across it.
		/// </summary>
		public static void setHrefList(List l)
		{
			SharedDAO.HrefList = l;
		}

		public static List getNameSpaceList()
		{
			return SharedDAO.nameSpaceList;
		}

		/// <summary>
		/// Same pattern as setHrefList: the old list object is dropped from the field, and clear()
		/// never touches nameSpaceList.
		/// </summary>
		public static void setNameSpaceList(List l)
		{
			SharedDAO.nameSpaceList = l;
		}

		/// <summary>
		/// Returns the table built by setFinalMap. It has no setter and clear() leaves it alone, so
		/// it lasts for the life of the application domain. For example,
		/// get("uk-bus:DescriptionShareType") yields a set holding one HashMap whose only key is
		/// "uk-bus:ShareClassesDimension", mapped to ten share class names. These are raw
		/// collections, so callers receive Object and cast to HashSet and HashMap.
		/// </summary>
		public static HashMap getFinalMap()
		{
			return SharedDAO.finalMap;
		}

		/// <summary>
		/// Returns the table built by setDimensionKeyMap, which, like finalMap, is never replaced
		/// or cleared here. For example, get("uk-gaap:BusinessSegmentsDimension") yields the two
		/// business segment concepts. Each of those is also a key of finalMap whose only map names
		/// that same dimension with thirty members.
		/// </summary>
		public static HashMap getDimensionKeyMap()
		{
			return SharedDAO.dimensionKeyMap;
		}

		private static string APPPATH;

		private static string DOWNLOADFILEPATH;

		/// <summary>
		/// Public and mutable: the static constructor sets ErrorType to "Error" and ErrorType1 to
		/// "Warning".
		/// </summary>
		public static string ErrorType;

		public static string ErrorType1;

		/// <summary>
		/// Public and mutable like the severity strings, set to "FRIS" here and "XBRL" for
		/// XBRLErrorCode.
		/// </summary>
		public static string FRISErrorCode;

		private static List HrefList;

		public static string XBRLErrorCode;

		private static List arcroleList;

		private static List arrCurrencyCode;

		/// <summary>
		/// Dimension name to a HashSet of concept names. Built once by setDimensionKeyMap and never
		/// reassigned.
		/// </summary>
		private static HashMap dimensionKeyMap;

		/// <summary>
		/// Concept name to a HashSet of one-entry HashMaps, each from a dimension name to a HashSet
		/// of member names. Built once by setFinalMap and never reassigned.
		/// </summary>
		private static HashMap finalMap;

		private static Set itemType;

		private static List labelLinkbaseDocuments;

		private static HashMap langDetail;

		private static List nameSpaceList;

		/// <summary>
		/// A java.util.Hashtable: its put rejects null keys and values, and each of its methods is
		/// synchronized on its own, which does not make a sequence of calls atomic. clear() empties
		/// and nulls it.
		/// </summary>
		private static Hashtable sharedHash;

		private static Hashtable sharedHashXquery;

		/// <summary>
		/// Starts as null, unlike the other list fields, and is replaced only through
		/// setTaxonomiesDetail.
		/// </summary>
		private static List taxonomiesDetail;
	}
}

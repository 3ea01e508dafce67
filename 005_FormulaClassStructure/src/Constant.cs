/*
 * Holds the fixed text that XBRL Formula linkbase code needs: bare XML local names and attribute
 * values, namespace and arcrole URIs, schema references and one combined schemaLocation value.
 * Most members are const strings, which the compiler copies into every caller. The rest are static
 * fields built from strings: XNamespace objects, and assignable strings, an int and dictionaries
 * that hold process-wide state such as file paths, error details and a row counter. Every
 * XNamespace field that uses another member reads a const, so it gets its value no matter where
 * that const is declared in the class.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace FormulaClassStructure
{
    /// <summary>
    /// Not static, but every member is const or static, so nothing here depends on an instance.
    /// Callers compile const values into their own assemblies, so a changed const only reaches code
    /// that is rebuilt.
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// From here to the first URI the values are bare local names with no prefix. An XNamespace
        /// field below can be joined with one of them, as xlinknamespace + Href, to make a full
        /// XName.
        /// </summary>
        public const string ID = "id";
        public const string Type = "type";
        public const string Role = "role";
        public const string Href = "href";
        public const string ArcRole = "arcrole";
        public const string ArcRoleURI = "arcroleURI";
        public const string Label = "label";
        public const string RoleURI = "roleURI";
        public const string AspectModel = "aspectModel";
        public const string Title = "title";
        public const string From = "from";
        public const string To = "to";
        public const string Order = "order";
        public const string Value = "value";
        /// <summary>
        /// Select and select (below) hold the same text, so changing one does not change the other.
        /// </summary>
        public const string Select = "select";
        public const string ImplicitFiltering = "implicitFiltering";
        public const string Name = "name";
        public const string Complement = "complement";
        public const string Cover = "cover";
        public const string Source = "source";
        public const string BindAsSequence = "bindAsSequence";
        public const string Date = "date";
        public const string Time = "time";
        public const string Boundary = "boundary";
        public const string Location = "location";
        /// <summary>
        /// The capital T matches the text bool.ToString() returns, so a case-sensitive comparison
        /// with it fails on the lowercase "true" form.
        /// </summary>
        public const string trueValue = "True";
        public const string VariableFilter = "filter";
        public const string VariableSetFilter = "setfilter";
        public const string Show = "show";
        public const string Use = "use";
        public const string FallbackValue = "fallbackValue";
        public const string Priority = "priority";
        public const string select = "select";
        public const string required = "required";
        /// <summary>
        /// The @ prefix is needed because as is a C# keyword; the field's name is as.
        /// </summary>
        public const string @as = "as";
        public const string text = "text";
        public const string Balance = "balance";
        public const string Annotation = "annotation";
        public const string XMLNS = "xmlns";
        public const string ISO = "iso4217";
        public const string utr = "utr";
        public const string instance = "instance";
        public const string ParentFilter = "parentFilter";
        public const string RoleRef = "roleRef";
        public const string Link = "link";
        public const string FactVariable = "factVariable";
        public const string Variablearc = "variableArc";
        public const string Arc = "arc";
        public const string VariableFilterArc = "variableFilterArc";
        public const string VariableSetFilterArc = "variableSetFilterArc";
        public const string Linkbase = "linkbase";
        public const string Xlink = "xlink";
        public const string Generic = "generic";
        public const string Formula = "formula";
        /// <summary>
        /// These three two-letter values are distinct from the static XNamespace fields va, ca and
        /// ea further down, which hold full URIs.
        /// </summary>
        public const string varConsistancy = "ca";
        public const string varExistance = "ea";
        public const string varValue = "va";
        public const string Measure = "measure";
        public const string Xfi = "xfi";
        public const string Xsi = "xsi";
        public const string V = "v";
        public const string C = "c";
        public const string SchemaLocation = "schemaLocation";
        public const string Appinfo = "appinfo";
        public const string Aspects = "aspects";
        public const string EntityIdentifier = "entityIdentifier";
        public const string GeneralVariable = "generalVariable";
        public const string ParameterVariable = "parameter";
        public const string Qname = "qname";
        public const string ArcroleRef = "arcroleRef";
        public const string ExplicitDimension = "explicitDimension";
        public const string Dimension = "dimension";
        public const string Member = "member";
        public const string Variable = "variable";
        public const string Cf = "cf";
        public const string Df = "df";
        public const string Pf = "pf";
        public const string Tf = "tf";
        public const string Uf = "uf";
        public const string Ef = "ef";
        public const string Vf = "vf";
        /// <summary>
        /// Same text as Xfi above; the two are separate constants.
        /// </summary>
        public const string XFI = "xfi";
        public const string identifier = "identifier";
        public const string regexpScheme = "regexpScheme";
        public const string specificIdentifier = "specificIdentifier";
        public const string regexpIdentifier = "regexpIdentifier";
        public const string pattern = "pattern";
        public const string precision = "precision";
        public const string nil = "nil";
        public const string Linkrole = "linkrole";
        public const string scheme = "scheme";
        public const string Axis = "axis";
        public const string specificScheme = "specificScheme";
        public const string valueAssertion = "valueAssertion";
        public const string consistencyAssertion = "consistencyAssertion";
        public const string existenceAssertion = "existenceAssertion";
        public const string Precondition = "precondition";
        public const string AncestorFilter = "ancestorFilter";
        public const string ancestor = "ancestor";
        public const string Parent = "parent";
        /// <summary>
        /// ASDimensional and ASNonDimensional are the two values of the aspectModel attribute named
        /// by AspectModel.
        /// </summary>
        public const string ASDimensional = "dimensional";
        public const string ASNonDimensional = "non-dimensional";
        public const string ConceptDataType = "conceptDataType";
        public const string ConceptPeriodType = "conceptPeriodType";
        public const string ConceptBalance = "conceptBalance";
        public const string ConceptSubstitutionGroup = "conceptSubstitutionGroup";
        public const string ConceptName = "conceptName";
        public const string ConceptCustomAttribute = "conceptCustomAttribute";
        public const string Instant = "instant";
        public const string Duration = "duration";
        public const string SingleMeasure = "singleMeasure";
        public const string GeneralMeasures = "generalMeasures";
        public const string SiblingFilter = "siblingFilter";
        public const string LocationFilter = "locationFilter";
        public const string ProportionalAcceptanceRadius = "proportionalAcceptanceRadius";
        public const string Bf = "bf";
        public const string andFilter = "andFilter";
        public const string orFilter = "orFilter";
        public const string PeriodStart = "periodStart";
        public const string PeriodEnd = "periodEnd";
        public const string Period = "period";
        public const string PeriodInstant = "periodInstant";
        public const string Forever = "forever";
        public const string InstantDuration = "instantDuration";
        public const string PeriodType = "periodType";
        public const string Test = "test";
        /// <summary>
        /// From here most constants are full URIs rather than local names.
        /// </summary>
        public const string dimlinkRole = "http://www.xbrl.org/2003/role/link";
        public const string formula = "http://xbrl.org/2008/formula";
        /// <summary>
        /// Holds a prefix and colon, so it suits text comparison or string building. XName rejects
        /// a colon in a local name, so it cannot be joined with an XNamespace.
        /// </summary>
        public const string LinkbaseRef = "link:linkbaseRef";
        public const string link = "http://www.xbrl.org/2003/linkbase";
        /// <summary>
        /// Each arcrole URI in this block has a matching Href constant below with the same name
        /// plus Href. The Href form points at the schema file and ends in a #fragment that names
        /// the arcrole definition.
        /// </summary>
        public const string arcRoleVariableFilterArc = "http://xbrl.org/arcrole/2008/variable-filter";
        public const string arcRoleVariableArc = "http://xbrl.org/arcrole/2008/variable-set";
        public const string arcRoleVariableSetFilterArc = "http://xbrl.org/arcrole/2008/variable-set-filter";
        public const string arcRoleVariablePrecondition = "http://xbrl.org/arcrole/2008/variable-set-precondition";
        public const string arcRoleVariableFormula = "http://xbrl.org/arcrole/2008/formula";
        public const string arcRoleVariableVA = "http://xbrl.org/arcrole/2008/value-assertion-formula";
        public const string arcRoleVariableCA = "http://xbrl.org/arcrole/2008/consistency-assertion-formula";
        public const string arcRoleVariableCAParameter = "http://xbrl.org/arcrole/2008/consistency-assertion-parameter";
        public const string arcRoleVariableEA = "http://xbrl.org/arcrole/2008/existence-assertion-formula";
        /// <summary>
        /// The element-label arcrole and its Href stand apart from the variable arcroles, and their
        /// Href follows them directly.
        /// </summary>
        public const string arcroleVariablelabel = "http://xbrl.org/arcrole/2008/element-label";
        public const string arcroleVariablelabelHref = "http://www.xbrl.org/2008/generic-label.xsd#element-label";
        public const string arcRoleVariableFilterArcHref = "http://www.xbrl.org/2008/variable.xsd#variable-filter";
        public const string arcRoleVariableArcHref = "http://www.xbrl.org/2008/variable.xsd#variable-set";
        public const string arcRoleVariableSetFilterArcHref = "http://www.xbrl.org/2008/variable.xsd#variable-set-filter";
        public const string arcRoleVariablePreconditionHref = "http://www.xbrl.org/2008/variable.xsd#variable-set-precondition";
        public const string arcRoleVariableFormulaHref = "http://www.xbrl.org/2008/formula.xsd#formula";
        public const string arcRoleVariableVAHref = "http://www.xbrl.org/2008/value-assertion.xsd#value-assertion-formula";
        public const string arcRoleVariableCAHref = "http://www.xbrl.org/2008/consistency-assertion.xsd#consistency-assertion-formula";
        public const string arcRoleVariableCAParameterHref = "http://www.xbrl.org/2008/consistency-assertion.xsd#consistency-assertion-parameter";
        public const string arcRoleVariableEAHref = "http://www.xbrl.org/2008/existence-assertion.xsd#existence-assertion-formula";
        /// <summary>
        /// The three values of the xlink:type attribute used here: simple and extended links and
        /// resources.
        /// </summary>
        public const string Simple = "simple";
        public const string Extended = "extended";
        public const string Resource = "resource";
        /// <summary>
        /// Shared, assignable error details that are null until some code sets them. Every thread
        /// and caller sees the same values, so a later assignment replaces the earlier one.
        /// </summary>
        public static string errorForExpr;
        public static string errorForType;
        public static string errorForName;
        public static string errorFileName;
        /// <summary>
        /// The error log: error.txt in the temporary folder of the user (%TMP% or %TEMP% on
        /// Windows, $TMPDIR or /tmp elsewhere).
        /// </summary>
        public static readonly string errorlog = Path.Combine(Path.GetTempPath(), "error.txt");
        /// <summary>
        /// Same URI text as arcRoleVariableFilterArc, and variableSet below matches
        /// arcRoleVariableArc.
        /// </summary>
        public const string variableFilter = "http://xbrl.org/arcrole/2008/variable-filter";
        public const string variableSet = "http://xbrl.org/arcrole/2008/variable-set";
        /// <summary>
        /// The two roleRef href values pair with the two role URIs after them, the label role and
        /// the generic link role.
        /// </summary>
        public const string roleRefHrefLabel = "http://www.xbrl.org/2008/generic-label.xsd#standard-label";
        public const string roleRefHrefGenLink = "http://www.xbrl.org/2008/generic-link.xsd#standard-link-role";
        public const string roleRefLabelURI = "http://www.xbrl.org/2008/role/label";
        public const string roleRefGenLinkURI = "http://www.xbrl.org/2008/role/link";
        public const string xfiNamespace = "http://www.xbrl.org/2008/function/instance";
        public const string arcRoleUrl = "http://www.w3.org/1999/xlink/properties/linkbase";
        public const string Concept = "concept";
        public const string TypedDimension = "typedDimension";
        public const string Attribute = "attribute";
        public const string Strict = "strict";
        public const string absoluteAcceptanceRadius = "absoluteAcceptanceRadius";
        public const string substitutionGroup = "substitutionGroup";
        public const string parent = "parent";
        /// <summary>
        /// currentFileName starts as null, while formulaPath starts as an empty string, so callers
        /// test the two in different ways.
        /// </summary>
        public static string currentFileName;
        public static string formulaPath = "";

        /// <summary>
        /// Has no instance fields, only static properties, so every copy of the struct shares the
        /// same three dictionaries.
        /// </summary>
        internal struct FormulaStdNamespace
        {
            /// <summary>
            /// Each dictionary is null until some code assigns it; indexing or enumerating before
            /// that throws NullReferenceException.
            /// </summary>
            public static Dictionary<string, string> formulaTypeNamespace { get; set; }
            public static Dictionary<string, string> filterNamespace { get; set; }
            public static Dictionary<string, string> stdNamespace { get; set; }

        }
        public static string onlyFilePath = "";
        /// <summary>
        /// Shared counter that starts at 0 and changes only through assignment elsewhere.
        /// </summary>
        public static int dgRowNum = 0;
        public static string fullPath = "";
        /// <summary>
        /// XNamespace fields are built from strings through the implicit string conversion. They
        /// are assignable, so code that reassigns one changes it for every caller.
        /// </summary>
        public static XNamespace xsd = "http://www.w3.org/2001/XMLSchema";
        /// <summary>
        /// vaNamespace is a const declared lower down, so its value is known at compile time and
        /// this initializer never sees null. The same holds for ca, ea, linkNamespace and
        /// variableNS.
        /// </summary>
        public static XNamespace va = vaNamespace;
        public static XNamespace ca = caNamespace;
        public static XNamespace ea = eaNamespace;
        public static XNamespace linkNamespace = link;
        public static XNamespace variableNS = variableNamespace;
        public static XNamespace xlinknamespace = "http://www.w3.org/1999/xlink";
        public static XNamespace genericNamespace = "http://xbrl.org/2008/generic";
        public static XNamespace xsiNamespace = "http://www.w3.org/2001/XMLSchema-instance";
        /// <summary>
        /// The same URI as the const formula, held as an XNamespace for building XNames.
        /// </summary>
        public static XNamespace formulaNamespace = "http://xbrl.org/2008/formula";
        public static XNamespace isoNamespace = "http://www.xbrl.org/2003/iso4217";
        public static XNamespace utrNamespace = "http://www.xbrl.org/2009/utr";
        public static XNamespace instanceNamespace = "http://www.xbrl.org/2003/instance";
        /// <summary>
        /// The same URI as the const variableNamespace below, so variableNS and
        /// variableArcNamespace are equal namespaces.
        /// </summary>
        public static XNamespace variableArcNamespace = "http://xbrl.org/2008/variable";
        /// <summary>
        /// Const URI strings for the three assertion kinds and the filter namespaces follow. The
        /// static fields that use them, here and below, turn them into XNamespace values.
        /// </summary>
        public const string vaNamespace = "http://xbrl.org/2008/assertion/value";
        public const string caNamespace = "http://xbrl.org/2008/assertion/consistency";
        public const string eaNamespace = "http://xbrl.org/2008/assertion/existence";
        public const string cfNamespace = "http://xbrl.org/2008/filter/concept";
        public const string tfNamespace = "http://xbrl.org/2008/filter/tuple";
        public const string mfNamespace = "http://xbrl.org/2008/filter/match";
        public const string fnNamespace = "http://www.w3.org/2005/xpath-functions";
        public const string ufNamespace = "http://xbrl.org/2008/filter/unit";
        public const string ssfNamespace = "http://xbrl.org/2008/filter/segment-scenario";
        public const string rfNamespace = "http://xbrl.org/2008/filter/relative";
        public const string pfNamespace = "http://xbrl.org/2008/filter/period";
        public const string labelNamespace = "http://xbrl.org/2008/label";
        public const string xbrlifeNamespace = "http://xbrl.org/2008/filter/implicit/error";
        public const string gfNamespace = "http://xbrl.org/2008/filter/general";
        public const string efNamespace = "http://xbrl.org/2008/filter/entity";
        public const string dfNamespace = "http://xbrl.org/2008/filter/dimension";
        public const string crfNamespace = "http://xbrl.org/2010/filter/concept-relation";
        public const string bfNamespace = "http://xbrl.org/2008/filter/boolean";
        /// <summary>
        /// XNamespace versions of six of the filter URIs above, one field per URI.
        /// </summary>
        public static XNamespace unitFilter = ufNamespace;
        public static XNamespace conceptFilter = cfNamespace; 
        public static XNamespace dimensionFilter = dfNamespace; 
        public static XNamespace periodFilter = pfNamespace; 
        public static XNamespace entityFilter = efNamespace;
        public static XNamespace tupleFilter = tfNamespace; 

        public const string variableNamespace = "http://xbrl.org/2008/variable";
        public const string vNamespace = "http://xbrl.org/2008/formula/conformance/variable";
        public const string cNamespace = "http://xbrl.org/formula/conformance/example";
        /// <summary>
        /// A relative path with a fragment rather than a namespace URI, so it resolves against the
        /// location of the file that uses it.
        /// </summary>
        public const string hrefNamespace = "../../core_schemas/generic-label.xsd#element-label";
        /// <summary>
        /// static, not const, so these three values can be reassigned at run time and callers read
        /// the current value.
        /// </summary>
        public static string DimensionMember = "domain-member";
        public static string DimensionItem = "dimensionitem";
        public static string TupleItem = "tuple";
        /// <summary>
        /// Built as one string of whitespace-separated pairs, each a namespace URI then the URL of
        /// its schema, the form xsi:schemaLocation expects. Every fragment but the last ends in a
        /// space so the pairs stay apart after joining. Fifteen pairs are listed, from linkbase
        /// through unit. The compiler joins these literals into one constant.
        /// </summary>
        public const string schemaLocationNamespace = "http://www.xbrl.org/2003/linkbase http://www.xbrl.org/2003/xbrl-linkbase-2003-12-31.xsd " +
            "http://xbrl.org/2008/generic http://www.xbrl.org/2008/generic-link.xsd " +
            "http://xbrl.org/2008/formula http://www.xbrl.org/2008/formula.xsd " +
            "http://xbrl.org/2008/assertion/consistency http://www.xbrl.org/2008/consistency-assertion.xsd " +
            "http://xbrl.org/2008/assertion/existence http://www.xbrl.org/2008/existence-assertion.xsd " +
            "http://xbrl.org/2008/assertion/value http://www.xbrl.org/2008/value-assertion.xsd " +
            "http://xbrl.org/2008/variable http://www.xbrl.org/2008/variable.xsd " +
            "http://xbrl.org/2008/filter/period http://www.xbrl.org/2008/period-filter.xsd " +
            "http://xbrl.org/2008/filter/concept http://www.xbrl.org/2008/concept-filter.xsd "+
            "http://xbrl.org/2008/filter/tuple http://www.xbrl.org/2008/tuple-filter.xsd " +
            "http://xbrl.org/2008/filter/dimension http://www.xbrl.org/2008/dimension-filter.xsd " +
            "http://xbrl.org/2008/filter/general http://www.xbrl.org/2008/general-filter.xsd " +
        "http://xbrl.org/2008/label http://www.xbrl.org/2008/generic-label.xsd " +
        "http://xbrl.org/2008/validation http://www.xbrl.org/2008/validation.xsd " +
        "http://xbrl.org/2008/filter/unit http://www.xbrl.org/2008/unit-filter.xsd";
        
    }

    
}

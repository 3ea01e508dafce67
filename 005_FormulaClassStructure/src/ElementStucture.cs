/*
 * Defines plain data holders for linkbase elements: locators, arcs, variables, role lists,
 * prefix-namespace pairs and a family of filter types. All of them are nested inside
 * ElementStucture, and none has behaviour beyond storing values. The shared store is
 * formulaLinkbase, whose lists are all static, so any code that loads or edits linkbases fills one
 * process-wide set of collections rather than separate per-instance ones. Each filter subclass
 * adds its own public fields and mirrors most of them with upper-case properties carrying
 * System.ComponentModel attributes, which is how property-grid style editors see and group them.
 * Several subclasses add no members and differ only by type.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace FormulaClassStructure
{
    /// <summary>
    /// Serves only as a container with no members of its own, so outside code reaches these types
    /// as ElementStucture.Locator, ElementStucture.filter and so on.
    /// </summary>
    public class ElementStucture
    {
            
       
        /// <summary>
        /// Holds formulaLinkbase objects, but formulaLinkbase declares only static fields, so every
        /// element of lstLinkbase reaches the same shared lists; the count of entries says nothing
        /// about how many separate data sets exist.
        /// </summary>
        public class ListLinkbase
        {
            /// <summary>
            /// Created together with the ListLinkbase instance, so it starts empty rather than
            /// null; it is a public field, so callers can still replace it.
            /// </summary>
            public List<formulaLinkbase> lstLinkbase=new List<formulaLinkbase>();
        }

        /// <summary>
        /// Pairs one prefix with one namespace string; nameSpace is spelled this way because
        /// namespace is a C# keyword. Both values start as null. Nothing stops the same prefix
        /// being added twice to listprefixNameSpace, so any lookup decides which entry wins.
        /// </summary>
        public class PrefixNameSpace
        {
            public string prefix { get; set; }
            public string nameSpace { get; set; }
        }
        /// <summary>
        /// Every list is static and is created once when the type is first used, then lives for the
        /// life of the application domain. No member here clears them, so loading a second set of
        /// data appends to the first unless a caller empties the lists beforehand.
        /// </summary>
        public class formulaLinkbase
        {
            /// <summary>
            /// Because precondition derives from Locator, this list can also hold precondition
            /// objects, alongside the separate preconditionList.
            /// </summary>
            public static List<Locator> listLocator = new List<Locator>();
            /// <summary>
            /// Typed as Arc, so it accepts VariableFilterArc, genArc and VariableSetFilterArc
            /// objects too; the same arc object can sit here and in its typed list at once, and
            /// callers decide which list they read.
            /// </summary>
            public static List<Arc> listArc = new List<Arc>();
            public static List<FormulaVariable> listFactVariable = new List<FormulaVariable>();
            public static List<VariableFilterArc> listVariableFilterArc = new List<VariableFilterArc>();
            public static List<arcRoleList> listarcRoleList = new List<arcRoleList>();
            public static List<conceptFilter> conceptFilterList = new List<conceptFilter>();
            public static List<dimensionFilter> dimensionFilterList = new List<dimensionFilter>();
            public static List<tupleFilter> tupleFilterList = new List<tupleFilter>();
            public static List<periodFilter> periodFilterList = new List<periodFilter>();
            public static List<unitFilter> unitFilterList = new List<unitFilter>();
            public static List<entityFilter> entityFilterList = new List<entityFilter>();
            public static List<valueFilter> valueFilterList = new List<valueFilter>();
            public static List<booleanFilter> booleanFilterList = new List<booleanFilter>();
            /// <summary>
            /// filterList and listPropertyFilter are both List&lt;filter&gt; and accept any filter
            /// subclass; reading subclass fields requires a cast or OfType&lt;T&gt;() from
            /// System.Linq.
            /// </summary>
            public static List<filter> filterList = new List<filter>();
            public static List<filter> listPropertyFilter = new List<filter>();
            public static List<VariableSetFilterArc> varSetFilterArcList = new List<VariableSetFilterArc>();
            public static List<precondition> preconditionList= new List<precondition>();
            public static List<genArc> genarcList = new List<genArc>();
            /// <summary>
            /// RoleList has exactly the members of arcRoleList, so this list differs from
            /// listarcRoleList only in the element type it enforces.
            /// </summary>
            public static List<RoleList> roleList = new List<RoleList>();
            public static List<FormulaFileName> listFileName = new List<FormulaFileName>();
            public static List<PrefixNameSpace> listprefixNameSpace = new List<PrefixNameSpace>();
        
        
        }
        /// <summary>
        /// Wraps a single file-name string so it can be stored as an object in listFileName;
        /// Locator, Arc, FormulaVariable and arcRoleList each carry their own file-name field as
        /// well.
        /// </summary>
        public class FormulaFileName {
            public string fileName { get; set; }
         }

        /// <summary>
        /// Strings default to null and the booleans default to false, so an attribute that was
        /// never set reads the same as an explicit false.
        /// </summary>
        public class Locator
        {
            public string formulaType { get; set; }
        public string type { get; set; }
            public string id { get; set; }
            public string label { get; set; }
             public string title {get;set;}
            public string value {get;set;}
            public string aspectModel {get;set;}
            public string test {get;set;}
            /// <summary>
            /// strict, implicitfiltering and FlagForExpression are plain bools, so they cannot
            /// express "not given" apart from false.
            /// </summary>
            public bool strict {get;set;}
            public string filename {get;set;}
            public bool implicitfiltering { get; set; }
            public bool FlagForExpression { get; set; }
            /// <summary>
            /// Both acceptance radii are kept as raw strings; nothing here parses or validates them
            /// as numbers.
            /// </summary>
            public string absoluteAcceptanceRadius { get; set; }
            public string proportionalAcceptanceRadius { get; set; }
            public string CASelect { get; set; }
            
        }
        /// <summary>
        /// Holds one arc's attributes; from and to are plain strings and are not checked against
        /// any locator's label here.
        /// </summary>
        public class Arc
        {
            public string type { get; set; }
            public string arcrole { get; set; }
            public string from { get; set; }
            public string to { get; set; }
            public string show { get; set; }
            public string title { get; set; }
            /// <summary>
            /// A double, so fractional orders work: arcs with orders 1, 1.5 and 2 sort in that
            /// sequence. It defaults to 0 when unset.
            /// </summary>
            public double order { get; set; }
            public string use { get; set; }

            public string name { get; set; }
            public string fileName { get; set; }
            public bool cover { get; set; }
            /// <summary>
            /// Kept as a string, so sorting it directly is ordinal: "10" comes before "9". Numeric
            /// comparison requires parsing first.
            /// </summary>
            public string priority { get; set; }
            /// <summary>
            /// cover and complement default to false when unset.
            /// </summary>
            public bool complement { get; set; }
            
        }
        /// <summary>
        /// One class carries fields for several kinds of variable; which fields are filled depends
        /// on the code that creates it. Unset strings stay null, and bindasSequence stays false.
        /// </summary>
        public class FormulaVariable
        {
            public string type { get; set; }
            public string label { get; set; }
            public string id { get; set; }
            public string title { get; set; }
            public string variableType { get; set; }
            public string select { get; set; }
            public string fileName { get; set; }
            public string fallbackValue { get; set; }
            public bool bindasSequence { get; set; }
            public string name { get; set; }
           
            /// <summary>
            /// A string rather than a bool, so whatever text was stored is kept as-is and must be
            /// interpreted by the reader.
            /// </summary>
            public string required { get; set; }
            /// <summary>
            /// The @ lets the C# keyword serve as an identifier; reflection and data binding see
            /// this property under the name "as".
            /// </summary>
            public string @as { get; set; }
            public string text { get; set; }
        }

        /// <summary>
        /// Adds nothing to Arc; it exists so these arcs can be told apart by type with is or
        /// OfType&lt;T&gt;() and kept in listVariableFilterArc.
        /// </summary>
        public class VariableFilterArc : Arc
        {
        }

        /// <summary>
        /// Adds nothing to Arc; its type alone separates these arcs into genarcList.
        /// </summary>
        public class genArc : Arc
        {
        }

        /// <summary>
        /// Inherits every Locator property, including test, so a precondition carries the same data
        /// as a locator and is kept apart only by its type and preconditionList.
        /// </summary>
        public class precondition : Locator
        {
        }
        /// <summary>
        /// Adds nothing to Arc; its type alone separates these arcs into varSetFilterArcList.
        /// </summary>
        public class VariableSetFilterArc : Arc
        {
            
        }

        /// <summary>
        /// Four unvalidated strings describing one declared arc role and the file it came from.
        /// </summary>
        public class arcRoleList
        {
            public string arcroleURI { get; set; }
            public string href { get; set; }
            public string type { get; set; }
            public string fileName { get; set; }
        }
        /// <summary>
        /// Identical in shape to arcRoleList; only the type differs, so roleList and
        /// listarcRoleList cannot mix entries.
        /// </summary>
        public class RoleList : arcRoleList
        {
        }



        /// <summary>
        /// Each public field is mirrored by an upper-case property over the same storage, so
        /// writing id or ID has the same effect. Property grids and data binding read properties
        /// only, so variableorFormula and fileName, which have no property, never appear in such
        /// editors.
        /// </summary>
        public class filter
        {

            public string type;
            public string id;
            public string label;
            public string title;
            public string test;

            public string typeofFilter;
            public string variableName;
            public string variableType;
            public string variableorFormula;
            public string fileName;


            //type , id , label , title , test, typeoffilter , variablename, variabletype,variableorformula,filename

            [Category("Filter"), Browsable(true), Description("")]
            public string TYPE
            {
                get { return type; }
                set { type = value; }
            }
            /// <summary>
            /// Category sets the group heading a property grid shows; the empty Description means
            /// no help text appears, and Browsable(true) keeps the property visible.
            /// </summary>
            [Category("Filter"), Browsable(true), Description("")]
            public string ID
            {
                get { return id; }
                set { id = value; }
            }
            [Category("Filter"), Browsable(true), Description("")]
            public string LABEL
            {
                get { return label; }
                set { label = value; }
            }
            [Category("Filter"), Browsable(true), Description("")]
            public string TEST
            {
                get { return test; }
                set { test = value; }
            }
            [Category("Filter"), Browsable(true), Description("")]
            public string TITLE
            {
                get { return title; }
                set { title = value; }
            }
            [Category("Filter"), Browsable(true), Description("")]
            public string TYPEOFFILTER
            {
                get { return typeofFilter; }
                set { typeofFilter = value; }
            }
            [Category("Filter"), Browsable(true), Description("")]
            public string VARIABLENAME
            {
                get { return variableName; }
                set { variableName = value; }
            }
            [Category("Filter"), Browsable(true), Description("")]
            public string VARIABLETYPE
            {
                get { return variableType; }
                set { variableType = value; }
            }
           

        }

        /// <summary>
        /// Adds unit-specific strings on top of filter; all four are mirrored by properties, none
        /// is parsed.
        /// </summary>
        public class unitFilter : filter
        {
            public string unitType;
            public string measure;
            public string qname;
            public string textValue;

            [Category("Unit Filter"), Browsable(true), Description("")]
            public string UNITTYPE
            {
                get { return unitType; }
                set { unitType = value; }
            }
            [Category("Unit Filter"), Browsable(true), Description("")]
            public string MEASURE
            {
                get { return measure; }
                set { measure = value; }
            }
            [Category("Unit Filter"), Browsable(true), Description("")]
            public string QNAME
            {
                get { return qname; }
                set { qname = value; }
            }
            [Category("UNIT FILTER"), Browsable(true), Description("")]
            public string TEXTVALUE
            {
                get { return textValue; }
                set { textValue = value; }
            }
        
        }

        /// <summary>
        /// qname here is this class's own field, separate from the qname fields of conceptFilter
        /// and tupleFilter. typeofdimFilter has no property, so it is hidden from property grids
        /// and binding.
        /// </summary>
        public class dimensionFilter:filter
        {
            public string qname;
            public string memberVariable;
            public string memberLinkrole;
            public string memberQname;
            public string arcRole;
            public string memberAxis; 
            public string typeofdimFilter;

            [Category("Dimension Filter"), Browsable(true), Description("")]
            public string QNAME
            {
                get { return qname; }
                set { qname = value; }
            }
            [Category("Dimension Filter"), Browsable(true), Description("")]
            public string MEMBERVARIABLE
            {
                get { return memberVariable; }
                set { memberVariable = value; }
            }
            [Category("Dimension Filter"), Browsable(true), Description("")]
            public string MEMBERLINKROLE
            {
                get { return memberLinkrole; }
                set { memberLinkrole = value; }
            }
            [Category("Dimension Filter"), Browsable(true), Description("")]
            public string MEMBERQNAME
            {
                get { return memberQname; }
                set { memberQname = value; }
            }
            [Category("Dimension Filter"), Browsable(true), Description("")]
            public string ARCROLE
            {
                get { return arcRole; }
                set { arcRole = value; }
            }
            [Category("Dimension Filter"), Browsable(true), Description("")]
            public string MEMBERAXIS
            {
                get { return memberAxis; }
                set { memberAxis = value; }
            }
        }
        /// <summary>
        /// Dates, times and the boundary are kept as raw strings; nothing here parses them into
        /// date types.
        /// </summary>
        public class periodFilter:filter
        {
            public string periodType;
            public string date;
            public string time;
            public string boundary;
            public string foreverValue;
            public string variable;
            public string  IDTextValue;

            [Category("Period Filter"), Browsable(true), Description("")]
            public string PERIODTYPE
            {
                get { return periodType; }
                set { periodType = value; }
            }
            [Category("Period Filter"), Browsable(true), Description("")]
            public string DATE
            {
                get { return date; }
                set { date = value; }
            }
            [Category("Period Filter"), Browsable(true), Description("")]
            public string TIME
            {
                get { return time; }
                set { time = value; }
            }
            [Category("Period Filter"), Browsable(true), Description("")]
            public string BOUNDARY
            {
                get { return boundary; }
                set { boundary = value; }
            }
            [Category("Period Filter"), Browsable(true), Description("")]
            public string FOREVERVALUE
            {
                get { return foreverValue; }
                set { foreverValue = value; }
            }
            [Category("Period Filter"), Browsable(true), Description("")]
            public string VARIABLE
            {
                get { return variable; }
                set { variable = value; }
            }
            [Category("Period Filter"), Browsable(true), Description("")]
            public string IDTEXTVALUE
            {
                get { return IDTextValue; }
                set { IDTextValue = value; }
            }
            
        
        }
        /// <summary>
        /// Adds concept-specific fields; strict is a bool, so it defaults to false when unset.
        /// </summary>
        public class conceptFilter : filter
        {
            public string qname;
            public string balance;
            public string period;
            public string conceptFilterType;
            public string conceptAttributeValue;
            public string conceptVariable;
            public string conceptValue;
            public string variableExpression;
            public bool strict;
            [Category("Concept Filter"), Browsable(true), Description("")]
            public string QNAME
            {
                get { return qname; }
                set { qname = value; }
            }
            [Category("Concept Filter"), Browsable(true), Description("")]
            public string BALANCE
            {
                get { return balance; }
                set { balance = value; }
            }
            [Category("Concept Filter"), Browsable(true), Description("")]
            public string PERIOD
            {
                get { return period; }
                set { period = value; }
            }
            [Category("Concept Filter"), Browsable(true), Description("")]
            public string CONCEPTATTRIBUTEVALUE
            {
                get { return conceptAttributeValue; }
                set { conceptAttributeValue = value; }
            }
            [Category("Concept Filter"), Browsable(true), Description("")]
            public string CONCEPTFILTERTYPE
            {
                get { return conceptFilterType; }
                set { conceptFilterType = value; }
            }
            [Category("Concept Filter"), Browsable(true), Description("")]
            public string CONCEPTVARIABLE
            {
                get { return conceptVariable; }
                set { conceptVariable = value; }
            }
            /// <summary>
            /// Hides filter.VARIABLETYPE but reads the same inherited field, so the value matches
            /// whichever property is used; only the category shown in a grid differs. VARIABLENAME
            /// below works the same way.
            /// </summary>
            [Category("Concept Filter"), Browsable(true), Description("")]
            public string VARIABLETYPE
            {
                get { return variableType; }
                set { variableType = value; }
            }
            [Category("Concept Filter"), Browsable(true), Description("")]
            public string VARIABLENAME
            {
                get { return variableName; }
                set { variableName = value; }
            
            }
            [Category("Concept Filter"), Browsable(true), Description("")]
            public string CONCEPTVALUE
            {
                get { return conceptValue; }
                set { conceptValue = value; }
            
            }
            [Category("Concept Filter"), Browsable(true), Description("")]
            public string VARIABLEEXPRESSION
            {
                get { return variableExpression; }
                set { variableExpression = value; }
            
            }
            [Category("Concept Filter"), Browsable(true), Description("")]
            public bool STRICT
            {
                get { return strict; }
                set { strict = value; }
            
            }

        }
        /// <summary>
        /// Adds tuple-specific strings; every field has a matching property under the TUPLE FILTER
        /// category.
        /// </summary>
        public class tupleFilter : filter
        {
            public string parent;
            public string qname;
            public string location;
            public string typeoftuple;
            public string variable;
            public string textValue;
            [Category("TUPLE FILTER"), Browsable(true), Description("")]
            public string PARENT
            {
                get { return parent; }
                set { parent = value; }
            }
            [Category("TUPLE FILTER"), Browsable(true), Description("")]
            public string QNAME
            {
                get { return qname; }
                set { qname = value; }
            }
            [Category("TUPLE FILTER"), Browsable(true), Description("")]
            public string LOCATION
            {
                get { return location; }
                set { location = value; }
            }
            [Category("TUPLE FILTER"), Browsable(true), Description("")]
            public string TYPEOFTUPLE
            {
                get { return typeoftuple; }
                set { typeoftuple = value; }
            }
            [Category("TUPLE FILTER"), Browsable(true), Description("")]
            public string VARIABLE
            {
                get { return variable; }
                set { variable = value; }
            }
            [Category("TUPLE FILTER"), Browsable(true), Description("")]
            public string TEXTVALUE
            {
                get { return textValue; }
                set { textValue = value; }
            }
        }

        /// <summary>
        /// Adds entity-specific strings; all four are mirrored by properties.
        /// </summary>
        public class entityFilter : filter
        {
            public string typeofEntity;
            public string scheme;
            public string pattern;
            public string value;

            [Category("ENTITY FILTER"), Browsable(true), Description("")]
            public string TYPEOFENTITY
            {
                get { return typeofEntity; }
                set { typeofEntity = value; }
            }
            [Category("ENTITY FILTER"), Browsable(true), Description("")]
            public string SCHEME
            {
                get { return scheme; }
                set { scheme = value; }
            }
            [Category("ENTITY FILTER"), Browsable(true), Description("")]
            public string PATTERN
            {
                get { return pattern; }
                set { pattern = value; }
            }
            [Category("ENTITY FILTER"), Browsable(true), Description("")]
            public string VALUE
            {
                get { return value; }
                // Inside a setter, value names the incoming argument, so this.value is needed to
                // reach the field; the getter has no such argument, so plain value there already
                // means the field.
                set { this.value = value; }
            }
        
        }
        /// <summary>
        /// Adds strings for precision, nil and minimum without any numeric or boolean parsing.
        /// </summary>
        public class valueFilter : filter
        {
            public string typeofvalue;
            public string precision;
            public string nil;
            public string minimum;
            [Category("VALUE FILTER"), Browsable(true), Description("")]
            public string TYPEOFVALUE
            {
                get { return typeofvalue; }
                set { typeofvalue = value; }
            }
            [Category("VALUE FILTER"), Browsable(true), Description("")]
            public string PRECISION
            {
                get { return precision; }
                set { precision = value; }
            }
            [Category("VALUE FILTER"), Browsable(true), Description("")]
            public string NIL
            {
                get { return nil; }
                set { nil = value; }
            }
            [Category("VALUE FILTER"), Browsable(true), Description("")]
            public string MINIMUM
            {
                get { return minimum; }
                set { minimum = value; }
            }
        
        }
        /// <summary>
        /// typeofBoolean is an auto-property with no attributes, so a property grid lists it under
        /// its default Misc group next to TYPEOFBOOLEAN; both read and write the same stored value.
        /// </summary>
        public class booleanFilter : filter
        {
            public string typeofBoolean { get; set; }

            [Category("BOOLEAN FILTER"), Browsable(true), Description("")]
            public string TYPEOFBOOLEAN
            {
                get { return typeofBoolean; }
                set { typeofBoolean = value; }
            }
        }

       
       

       
    }
}

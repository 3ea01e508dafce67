using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;


namespace TblLinkBase
{
    ///<sumary>
    /// public class corresponding to arc definitionNodeSubtreeArc
    ///</summary>
    public class ClsDefNodeSubTreeArc
    {
        /// <summary>
        /// attribute from
        /// </summary>
        private string StrFrom = null;
        public string PropPubStrFrom
        {
            get { return StrFrom; }
            set { StrFrom = value; }
        }

        /// <summary>
        /// attribute to
        /// </summary>
        private string StrTo = null;
        public string PropPubStrTo
        {
            get { return StrTo; }
            set { StrTo = value; }
        }

    }

    ///<sumary>
    /// public class with the pairs Dimension-domain
    ///</summary>
    public class ClsDimDom
    {
        /// <summary>
        /// Dimension
        /// </summary>
        private string StrDimension = null;
        public string PropPubStrDimension
        {
            get { return StrDimension; }
            set { StrDimension = value; }
        }

        /// <summary>
        /// domain member
        /// </summary>
        private string StrDomain = null;
        public string PropPubStrDomain
        {
            get { return StrDomain; }
            set { StrDomain = value; }
        }

    }

    ///<sumary>
    /// public class corresponding to node label matched with its order.
    ///</summary>
    public class ClsLabel
    {
        /// <summary>
        /// rule node id
        /// </summary>
        private string StrRuleNode = null;
        public string PropPubStrRuleNode
        {
            get { return StrRuleNode; }
            set { StrRuleNode = value; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private string StrLabel = null;
        public string PropPubStrLabels
        {
            get { return StrLabel; }
            set { StrLabel = value; }
        } 

        /// <summary>
        /// order 
        /// </summary>
        private int IntOrder = 0;
        public int PropPubIntOrder
        {
            get { return IntOrder; }
            set { IntOrder = value; }
        } 

    }
    
    ///<sumary>
    /// public class corresponding to rule node.
    ///</summary>
    public class ClsRuleNode
    {
        /// <summary>
        /// Id
        /// </summary>
        private string StrId = null;
        public string PropPubStrId
        {
            get { return StrId; }
            set { StrId = value; }
        }

        /// <summary>
        /// Label 
        /// </summary>
        private string StrLabel = null;
        public string PropPubStrLabel
        {
            get { return StrLabel; }
            set { StrLabel = value; }
        } 

        /// <summary>
        /// Concept
        /// </summary>
        private string StrConcept = null;
        public string PropPubStrConcept
        {
            get { return StrConcept; }
            set { StrConcept = value; }
        } 

        /// <summary>
        /// Unit
        /// </summary>
        private string StrUnit = null;
        public string PropPubStrUnit
        {
            get { return StrUnit; }
            set { StrUnit = value; }
        }

        /// <summary>
        /// dimensopm-member
        /// </summary>
        private List<ClsDimDom> LstDimDoms = null;
        public List<ClsDimDom> PropPubDimDoms
        {
            get { return LstDimDoms; }
            set { LstDimDoms = value; }
        }  
    }

    ///<sumary>
    /// public class corresponding to table.
    ///</summary>
    public class ClsTable
    {
        /// <summary>
        /// Id
        /// </summary>
        private string StrId = null;
        public string PropPubStrId
        {
            get { return StrId; }
            set { StrId = value; }
        }

        /// <summary>
        /// Label
        /// </summary>
        private string StrLabel = null;
        public string PropPubStrLabel
        {
            get { return StrLabel; }
            set { StrLabel = value; }
        }

    }
    
    ///<sumary>
    /// public class corresponding to the table linkbase.
    ///</summary>
    public class ClsTableLnkBase
    {
        /// <summary>
        /// Table list
        /// </summary>
        private List<ClsTable> LstTables = null;
        public List<ClsTable> PropPubLstTables
        {
            get { return LstTables; }
            set { LstTables = value; }
        }

        /// <summary>
        /// TableBreakdownArc list
        /// </summary>
        private List<ClsTableBreakDownArc> LstTableBreakdownArcs = null;
        public List<ClsTableBreakDownArc> PropPubLstTblBreakDownArcs
        {
            get { return LstTableBreakdownArcs; }
            set { LstTableBreakdownArcs = value; }
        }

        /// <summary>
        /// DefNodeSubTreeArc list
        /// </summary>
        private List<ClsDefNodeSubTreeArc> LstDefNodeSubTreeArcs = null;
        public List<ClsDefNodeSubTreeArc> PropPubLstDefNodeSubTreeArcs
        {
            get { return LstDefNodeSubTreeArcs; }
            set { LstDefNodeSubTreeArcs = value; }
        }

        /// <summary>
        /// Rule node list
        /// </summary>
        private List<ClsRuleNode> LstRuleNode = null;
        public List<ClsRuleNode> PropPubLstRuleNodes
        {
            get { return LstRuleNode; }
            set { LstRuleNode = value; }
        }

        /// <summary>
        /// Lable list
        /// </summary>
        private List<ClsLabel> LstLabels = null;
        public List<ClsLabel> PropPubLstLabels
        {
            get { return LstLabels; }
            set { LstLabels = value; }
        }

        /// <summary>
        /// Loads the table list of the table linkbase
        /// </summary>
        private void FunPriLoadTables(IEnumerable<XElement> ObjLstXEle)
        {
            List<ClsTable> LstTables = new List<ClsTable>();
            ClsTable ObjTable;
            foreach (XElement ObjXEle in ObjLstXEle)
            {
                ObjTable = new ClsTable();
                // The id attribute is read without a namespace, while the label is matched by
                // local name in any namespace. A table lacking either throws.
                ObjTable.PropPubStrId = ObjXEle.Attribute("id").Value.Replace("\n", string.Empty);
                // Newlines are stripped but carriage returns and surrounding spaces are kept, so a
                // value spread over lines joins its parts directly, for example "a\nb" becomes
                // "ab".
                ObjTable.PropPubStrLabel = ObjXEle.Attributes().First(a => a.Name.LocalName == "label").Value.Replace("\n", string.Empty);
                LstTables.Add(ObjTable);
            }
            PropPubLstTables = LstTables;
        }

        /// <summary>
        /// Loads the tableBreakdownArc list of the table linkbase
        /// </summary>
        private void FunPriLoadTblBreakDown(IEnumerable<XElement> ObjLstXEle)
        {
            List<ClsTableBreakDownArc> LstTableBreakdownArcs = new List<ClsTableBreakDownArc>();
            ClsTableBreakDownArc ObjClsTblBreakDowns;
            foreach (XElement ObjXEle in ObjLstXEle)
            {
                ObjClsTblBreakDowns = new ClsTableBreakDownArc();
                // Every breakdown arc must carry from, to and axis attributes, or First throws and
                // the whole load stops.
                ObjClsTblBreakDowns.PropPubStrFrom = ObjXEle.Attributes().First(a => a.Name.LocalName == "from").Value.Replace("\n", string.Empty);
                ObjClsTblBreakDowns.PropPubStrTo = ObjXEle.Attributes().First(a => a.Name.LocalName == "to").Value.Replace("\n", string.Empty);
                ObjClsTblBreakDowns.PropPubStrAxis = ObjXEle.Attributes().First(a => a.Name.LocalName == "axis").Value.Replace("\n", string.Empty);
                LstTableBreakdownArcs.Add(ObjClsTblBreakDowns);
            }
            PropPubLstTblBreakDownArcs = LstTableBreakdownArcs;
        }

        /// <summary>
        /// Loads the definitionNodeSubtreeArc list of the table linkbase
        /// </summary>
        private void FunPriLoadDefNodeSubTree(IEnumerable<XElement> ObjLstXEle)
        {
            List<ClsDefNodeSubTreeArc> LstDefNodeSubTreeArcs = new List<ClsDefNodeSubTreeArc>();
            ClsDefNodeSubTreeArc ObjClsDefNodeSubTrees;
            foreach (XElement ObjXEle in ObjLstXEle)
            {
                ObjClsDefNodeSubTrees= new ClsDefNodeSubTreeArc();
                ObjClsDefNodeSubTrees.PropPubStrFrom = ObjXEle.Attributes().First(a => a.Name.LocalName == "from").Value.Replace("\n",string.Empty);
                ObjClsDefNodeSubTrees.PropPubStrTo = ObjXEle.Attributes().First(a => a.Name.LocalName == "to").Value.Replace("\n", string.Empty);
                LstDefNodeSubTreeArcs.Add(ObjClsDefNodeSubTrees);
            }
            PropPubLstDefNodeSubTreeArcs= LstDefNodeSubTreeArcs;
        }

        /// <summary>
        /// Loads the rule node list of the table linkbase
        /// </summary>
        private void FunPriLoadRuleNode(IEnumerable<XElement> ObjLstXEle)
        {
            List<ClsRuleNode> LstRuleNode= new List<ClsRuleNode>();
            ClsRuleNode ObjClsRuleNode;
            foreach (XElement ObjXEle in ObjLstXEle)
            {
                ObjClsRuleNode = new ClsRuleNode();
                ObjClsRuleNode.PropPubStrId = ObjXEle.Attribute("id").Value.Replace("\n", string.Empty);
                ObjClsRuleNode.PropPubStrLabel = ObjXEle.Attributes().First(a => a.Name.LocalName == "label").Value.Replace("\n", string.Empty);
                // Count is checked before First so that a rule node without a concept child gets
                // null instead of an exception. A concept present without a qname child still
                // throws.
                ObjClsRuleNode.PropPubStrConcept = (ObjXEle.Elements().Count(a => a.Name.LocalName == "concept")>0) ? ObjXEle.Elements().First(a => a.Name.LocalName == "concept").Elements().First(a => a.Name.LocalName == "qname").Value.Replace("\n", string.Empty) : null;
                // Only the first multiplyBy measure of the first unit is kept, so a unit with
                // several measures or a divideBy part is stored as that single measure. No unit
                // child leaves the value null.
                ObjClsRuleNode.PropPubStrUnit = (ObjXEle.Elements().Count(a => a.Name.LocalName == "unit") > 0) ? ObjXEle.Elements().First(a => a.Name.LocalName == "unit").Elements().First(a => a.Name.LocalName == "multiplyBy").Attribute("measure").Value.Replace("\n", string.Empty) : null;
                // PropPubDimDoms stays null, not empty, for a rule node with no explicit or typed
                // dimension, so callers must test for null before iterating.
                if (ObjXEle.Elements().Count(a => a.Name.LocalName == "explicitDimension" || a.Name.LocalName == "typedDimension") > 0)
                {
                    IEnumerable<XElement> ObjLstDims = ObjXEle.Elements().Where(a => a.Name.LocalName == "explicitDimension" || a.Name.LocalName == "typedDimension");
                    FunPriLoadDimDoms(ObjClsRuleNode, ObjLstDims);
                }
                LstRuleNode.Add(ObjClsRuleNode);
            }
            PropPubLstRuleNodes = LstRuleNode;
        }

        /// <summary>
        /// Loads the dimension-domian list of the table linkbase
        /// </summary>
        private void FunPriLoadDimDoms(ClsRuleNode ObjRuleNode,IEnumerable<XElement> ObjLstXEle)
        {
            List<ClsDimDom> LstDimDom = new List<ClsDimDom>();
            ClsDimDom ObjClsRuleNode;
            foreach (XElement ObjXEle in ObjLstXEle)
            {
                ObjClsRuleNode=new ClsDimDom();
                ObjClsRuleNode.PropPubStrDimension = ObjXEle.Attribute("dimension").Value.Replace("\n", string.Empty);
                // A dimension element with no member child, such as a typed dimension holding a
                // value or an xpath, keeps a null domain. A member must hold a qname, otherwise
                // First throws.
                if (ObjXEle.Elements().Any(a => a.Name.LocalName == "member"))
                {
                    // The member is looked up by local name only.
                    ObjClsRuleNode.PropPubStrDomain = ObjXEle.Elements().First(a => a.Name.LocalName == "member").Elements().First(a => a.Name.LocalName == "qname").Value.Replace("\n", string.Empty);
                }
                LstDimDom.Add(ObjClsRuleNode);
            }
            ObjRuleNode.PropPubDimDoms = LstDimDom;
        }

        /// <summary>
        /// Loads the label list of the table linkbase
        /// </summary>
        private void FunPriLoadLabels(IEnumerable<XElement> ObjLstLocXEle , IEnumerable<XElement> ObjLstArcXEle , IEnumerable<XElement> ObjLstLabelXEle )
        {
            List<ClsLabel>  LstLabels= new List<ClsLabel>();
            ClsLabel ObjClsLabel;
            foreach (XElement ObjXEleLoc in ObjLstLocXEle)
            {
                ObjClsLabel = new ClsLabel();
                // The stored rule node reference is the raw href of the loc after newline removal.
                // It is not resolved against PropPubLstRuleNodes, so it keeps any document part
                // before the fragment.
                ObjClsLabel.PropPubStrRuleNode = ObjXEleLoc.Attributes().First(a => a.Name.LocalName == "href").Value.Replace("\n", string.Empty);
                // Each loc is paired with the first arc whose "from" equals the loc's label, with
                // newlines stripped from the loc side only. If no arc matches, First throws and
                // nothing from the label file is stored.
                XElement ObjXEleArc = ObjLstArcXEle.First(a => a.Attributes().First(b => b.Name.LocalName == "from").Value == ObjXEleLoc.Attributes().First(c => c.Name.LocalName == "label").Value.Replace("\n", string.Empty));
                // The arc's "to" is matched against a label element's "label" attribute, so a loc
                // always yields exactly one text, that of the first matching label. A loc with no
                // reachable label throws rather than being skipped.
                XElement ObjXEleLabel = ObjLstLabelXEle.First(a => a.Attributes().First(b => b.Name.LocalName == "label").Value == ObjXEleArc.Attributes().First(c => c.Name.LocalName == "to").Value.Replace("\n", string.Empty));
                ObjClsLabel.PropPubStrLabels = ObjXEleLabel.Value.Replace("\n", string.Empty);
                // The order attribute is read through the unqualified name "order" as a decimal
                // and kept as its whole part, so "2" and "2.0" give 2. A missing attribute gives
                // the default order of 1.
                ObjClsLabel.PropPubIntOrder = ObjXEleArc.Attribute("order") == null ? 1 : (int)decimal.Parse(ObjXEleArc.Attribute("order").Value, System.Globalization.CultureInfo.InvariantCulture);
                LstLabels.Add(ObjClsLabel);
            }
            PropPubLstLabels= LstLabels;
        }

        /// <summary>
        /// Loads all the table-linkbase-related information from the table linkbase file.
        /// </summary>
        public void FunPubLoadAll(string StrTblLnkBasePath,string StrTblLnkBaseGLPath)
        {
            // Loading is all or nothing per step. Each list is replaced only after its loader
            // finishes, so an exception part way leaves earlier lists updated and later ones as
            // they were.
            XDocument ObjXDocument = XDocument.Load(StrTblLnkBasePath);
            // Table elements
            IEnumerable<XElement> LstXEleTable = ObjXDocument.Root.Elements().First(e => e.Name.LocalName == "link").Elements().Where(a => a.Name.LocalName == "table");
            FunPriLoadTables(LstXEleTable);
            // tableBreakdown elements
            IEnumerable<XElement> LstXEleTblBreakDown = ObjXDocument.Root.Elements().First(e => e.Name.LocalName == "link").Elements().Where(a => a.Name.LocalName == "tableBreakdownArc");
            FunPriLoadTblBreakDown(LstXEleTblBreakDown);
            // definitionNodeSubtreeArc elements
            IEnumerable<XElement> LstXEleDefNodeSubTrees = ObjXDocument.Root.Elements().First(e => e.Name.LocalName == "link").Elements().Where(a => a.Name.LocalName == "definitionNodeSubtreeArc");
            FunPriLoadDefNodeSubTree(LstXEleDefNodeSubTrees);
            // ruleNode elements
            IEnumerable<XElement> LstRuleNode= ObjXDocument.Root.Elements().First(e => e.Name.LocalName == "link").Elements().Where(a => a.Name.LocalName == "ruleNode");
            FunPriLoadRuleNode(LstRuleNode);
            // labels elements if glabel is part of the table linkbase
            if (StrTblLnkBaseGLPath != null)
            {
                XDocument ObjXDocumentGL = XDocument.Load(StrTblLnkBaseGLPath);
                // As in the table file, the label file is searched in the first child named
                // "link", so leading non-link elements there are skipped. A file with no link
                // element throws.
                IEnumerable<XElement> LstXEleLabelLoc = ObjXDocumentGL.Root.Elements().First(e => e.Name.LocalName == "link").Elements().Where(d => d.Name.LocalName == "loc");
                IEnumerable<XElement> LstXEleLabelArc = ObjXDocumentGL.Root.Elements().First(e => e.Name.LocalName == "link").Elements().Where(d => d.Name.LocalName == "arc");
                IEnumerable<XElement> LstXEleLabelLabel = ObjXDocumentGL.Root.Elements().First(e => e.Name.LocalName == "link").Elements().Where(d => d.Name.LocalName == "label");
                FunPriLoadLabels(LstXEleLabelLoc, LstXEleLabelArc , LstXEleLabelLabel);
            }
        }
    }


    ///<sumary>
    /// public class corresponding to arc tableBreakdownArc.
    ///</summary>
    public class ClsTableBreakDownArc
    {
        /// <summary>
        /// attribute from
        /// </summary>
        private string StrFrom = null;
        public string PropPubStrFrom
        {
            get { return StrFrom; }
            set { StrFrom = value; }
        }

        /// <summary>
        /// attribute to
        /// </summary>
        private string StrTo = null;
        public string PropPubStrTo
        {
            get { return StrTo; }
            set { StrTo = value; }
        }

        /// <summary>
        /// attribute axis
        /// </summary>
        private string StrAxis = null;
        public string PropPubStrAxis
        {
            get { return StrAxis; }
            set { StrAxis = value; }
        }
    }

    
}

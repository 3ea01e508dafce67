/*
 * Stores, for each return and presentation role, a list of primary combinations and domain
 * combinations in ContentViewSet.xml, and renders that list as an HTML grid. FunPubSelPri and
 * FunPubSelDoms read the lists. The add, update and delete methods edit them and report the
 * outcome as 1, 2 or -1. FunPubSelect and FunPubSave load and store the orientation flag and the
 * dimension-domain groups. The two view builders take the read lists plus mapping elements and
 * write markup into the PropPubStrContent of the builder passed to them. They read that builder's
 * PropPubLstPriEles and PropPubLstDimDoms, so both must be filled before either builder is called.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Xml.Linq;
using Microsoft.Office.Interop.Excel;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebControls = System.Web.UI.WebControls;
using System.Configuration;
#endregion

namespace WebiDEAL.Models
{
    /// <summary>
    /// Content Builder Class Inherited from Master Model
    /// </summary>
    public class ClsContentBuilder:ClsMasterModel
    {
        #region Variables Declation

        /// <summary>
        /// Folder that holds the per-return XML data. It is built by joining two app settings as
        /// plain strings, with no separator added between them, so RepositoryPath must end in one.
        /// A missing setting concatenates as an empty string.
        /// </summary>
        readonly string PriConstStrDataRepoPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"]; 
        /// <summary>
        /// Full path of Returns.xml in that same folder. XmlDataBasePath must end in a separator
        /// for the file name to land inside the folder.
        /// </summary>
        readonly string PriConstStrReturnPath = ConfigurationSettings.AppSettings["RepositoryPath"] + ConfigurationSettings.AppSettings["XmlDataBasePath"] + "Returns.xml";
        /// <summary>
        /// Backing values for Start and End. They begin at 0 and 1000 and change only through the
        /// property setters.
        /// </summary>
        private int _start = 0;
        private int _end = 1000;
        #endregion

        #region Properties

        /// <summary>
        /// Property to hold Return Id
        /// </summary>
        public Int32 PropPubIntReturnId{get; set;}

        
        /// <summary>
        /// Property to hold Values from Document Info Entity
        /// </summary>
        public IEnumerable<ClsReturn> PropPubLstReturns { get; set; }

        /// <summary>
        /// Property to hold PropPubStrPreLnkRole
        /// </summary>
        public string PropPubStrPreLnkBaseRoleURI {get; set;}

        /// <summary>
        /// Property to hold Values from PreLnkBaseSet
        /// </summary>
        public IEnumerable<ClsPreLnkBase> PropPubLstPreLnkBases { get; set; }

        /// <summary>
        ///Property to Hold Custom Eles From PreLnkBases
        /// </summary>
        public IEnumerable<String> PropPubCustEles { get; set; }

        /// <summary>
        /// Property For DimDom List
        /// </summary>
        public IEnumerable<ClsDimDoms> PropPubLstDimDoms { get; set; }

        /// <summary>
        /// Property For PriEle List
        /// </summary>
        public IEnumerable<ClsPriEles> PropPubLstPriEles { get; set; }

        //Property To Hold Desabled cells
        public IEnumerable<string> PropPubLstStrDesabledCells { get; set; }

        /// <summary>
        /// Property For Total PriEle Count
        /// </summary>
        public Int32 PropPubPriEleCnt { get; set; }

        /// <summary>
        /// Property to Get Or Set PriEle Vertical or Not
        /// </summary>
        public bool PropPubIsPriEleVert { get; set; }


        /// <summary>
        /// Property to hold the rendered Content View
        /// </summary>
        /// <returns></returns>
        public string PropPubStrContent { get; set; }

        /// <summary>
        /// Property to Get table
        /// </summary>
        public Tbl PropPubTblContView { get; set; }

        /// <summary>
        /// Porperty to Get PostMode
        /// </summary>
        public string PropPubStrPostMode { get; set; }


        /// <summary>
        /// Plain pass-through to _start with no checks, so nothing keeps End at or above Start.
        /// </summary>
        public int Start
        {
           get
            {
                return _start;
            }
           set
            {
                _start=value;
            }
        }
        /// <summary>
        /// Plain pass-through to _end. It reads 1000 until set.
        /// </summary>
        public int End
        {
            get
            {
                return _end;
            }
            set
            {
                _end=value;
            }
        }
        /// <summary>
        /// Property to get total Elements of List
        /// </summary>
        public int Total { get; set; }
        #endregion

        #region Functions

        /// <summary>
        /// Function Used to Create View for Horizontal
        /// </summary>
        /// <param name="objContBuild"></param>
        /// <param name="objPreLnkBase"></param>
        public void FunPriCreateHorizontalContentView(ClsContentBuilder objContBuild, ClsPreLnkBase objPreLnkBase, IEnumerable<ClsContentViewEle> ObjContentViewPriEles, IEnumerable<ClsContentViewEle> ObjContentViewDoms, IEnumerable<ClsMappingEle> LstMapEles)
        {
            // Builds the grid with primary combinations across the header row and domain
            // combinations down the first column, then renders it into
            // objContBuild.PropPubStrContent. When ObjContentViewPriEles is null, nothing is built
            // and PropPubStrContent keeps its previous value. Lookups go through objContBuild, not
            // through this instance.
            Table _tblContView = new Table();
            if (ObjContentViewPriEles != null)
            {
                TableRow _tblPriRow = new TableRow();
                TableCell _tblPriCell = new TableCell();
                // AddAt(0) puts the header row first. Its first cell stays empty and forms the
                // top-left corner above the domain column.
                _tblContView.Rows.AddAt(0, _tblPriRow);
                _tblPriRow.Cells.Add(_tblPriCell);

                //if ClmnMap Is True Assign 2 else Assign 1
                int i = 1;
                // i numbers the primary labels so that the PriCombData suffix equals the header
                // column index. With column mapping, an extra cell is later inserted at position
                // 0, which shifts the first primary from column 1 to column 2. Example: without
                // mapping the first primary is PriCombData1 in Rows[0].Cells[1]; with mapping it
                // is PriCombData2 in Rows[0].Cells[2].
                if (objPreLnkBase.PropPubBoolIsClmnMap)
                {
                    i = 2;
                }

                // Primaries are laid out by ascending Order, and equal orders keep their input
                // sequence. The order label prints the decimal as given, so 2.5 shows as 2.5.
                foreach (var ObjPri in ObjContentViewPriEles.OrderBy(a => a.PropPubDecOrder))
                {
                    //Cells and Controls
                    TableCell _cellPri = new TableCell();
                    _cellPri.CssClass = "ClsPriComb";
                    WebControls.Label _lblPriOrder = new WebControls.Label();
                    _lblPriOrder.Text = ObjPri.PropPubDecOrder.ToString();
                    _lblPriOrder.CssClass = "ClsOrder";
                    _cellPri.Controls.Add(_lblPriOrder);
                    WebControls.Label _lblPri = new WebControls.Label();
                    _cellPri.Controls.Add(_lblPri);
                    _lblPri.CssClass = "ClsPri";
                    // The attributes copy the raw combination data onto the label. The
                    // cell-building loop below finds this label by its PriCombData prefix and
                    // reads Pri and IsAbstr back from it.
                    _lblPri.ID = "PriCombData" + i.ToString();
                    _lblPri.Attributes.Add("Pri", ObjPri.PropPubStrPri);
                    _lblPri.Attributes.Add("DomPri", ObjPri.PropPubStrDoms);
                    _lblPri.Attributes.Add("Dim", ObjPri.PropPubStrDim);
                    _lblPri.Attributes.Add("AltText", ObjPri.PropPubStrAltText);
                    // An empty Pri skips the lookup, so the label gets no text and no IsAbstr,
                    // PerTyp or DataTyp attribute, and its column is later treated as not
                    // abstract. For a non-empty Pri, PropPubLstPriEles must hold an element whose
                    // id prints to the same string, or First throws InvalidOperationException.
                    if (ObjPri.PropPubStrPri != String.Empty)
                    {
                        var _objPriEle = objContBuild.PropPubLstPriEles.First(a => a.PropPubIntId.ToString() == ObjPri.PropPubStrPri);
                        _lblPri.Text = _objPriEle.PropPubStrPriText;
                        _lblPri.Attributes.Add("IsAbstr", _objPriEle.PropPubBoolIsAbstract.ToString());
                        _lblPri.Attributes.Add("PerTyp", _objPriEle.PropPubStrPerType);
                        _lblPri.Attributes.Add("DataTyp", _objPriEle.PropPubStrDataType);
                    }
                    WebControls.Label _lblPriDoms = new WebControls.Label();
                    // Doms is a list of domain ids separated by '|'. Each id is compared with
                    // every domain in every dimension group, and each hit appends that domain's
                    // text plus " | ". Example: Doms "4|7" whose domains read Gross and Net gives
                    // "Gross | Net | " before trimming. An id found in two groups is listed twice.
                    foreach (var _DomId in ObjPri.PropPubStrDoms.Split('|'))
                    {
                      
                        foreach (var _DimDoms in objContBuild.PropPubLstDimDoms)
                        {
                            foreach (var _Doms in _DimDoms.PropPubLstDoms)
                            {
                                if (_Doms.PropPubIntId.ToString() == _DomId)
                                {
                                   _lblPriDoms.Text = _lblPriDoms.Text +_Doms.PropPubStrDomText+" | ";
                                }
                            }                           
                        }                        
                    }
                    // Trims in three passes (spaces, then pipes, then spaces), so "Gross | Net | "
                    // becomes "Gross | Net". A domain text that itself ends in a pipe or a space
                    // loses those characters as well.
                    _lblPriDoms.Text=_lblPriDoms.Text.TrimEnd(' ').TrimEnd('|').TrimEnd(' ');
                    _lblPriDoms.CssClass = "ClsDom";
                    _cellPri.Controls.Add(_lblPriDoms);
                    WebControls.Label _lblPriDim = new WebControls.Label();
                    _lblPriDim.Text = HttpUtility.HtmlEncode(ObjPri.PropPubStrDim);
                    _lblPriDim.CssClass = "ClsDim";
                    _cellPri.Controls.Add(_lblPriDim);
                    // When alternative text is present it is shown instead. The primary, domain
                    // and dimension labels stay in the markup with their attributes but are hidden
                    // with display:none, while the order label stays visible.
                    if (ObjPri.PropPubStrAltText != null && ObjPri.PropPubStrAltText != string.Empty)
                    {
                        var _lblPriAltText = new WebControls.Label();
                        _cellPri.Controls.Add(_lblPriAltText);
                        _lblPriAltText.CssClass = "ClsAltText";
                        _lblPriAltText.Text = HttpUtility.HtmlEncode(ObjPri.PropPubStrAltText);
                        _lblPri.Style.Add(HtmlTextWriterStyle.Display, "none");
                        _lblPriDoms.Style.Add(HtmlTextWriterStyle.Display, "none");
                        _lblPriDim.Style.Add(HtmlTextWriterStyle.Display, "none");
                    }

                    // Each primary adds one cell to the header row. After the loop, Rows[0] holds
                    // the corner cell plus one cell per primary, and that count sets how many
                    // field columns the body rows get.
                    _tblPriRow.Cells.Add(_cellPri);
                    i++;
                }

                // A fixed first body row follows, with order label 1, an empty domain label and no
                // DomCombData id. It receives field cells the same way as the domain rows below
                // it.
                _tblPriRow = new TableRow();
                _tblPriCell = new TableCell();             
                WebControls.Label _lblOrd = new WebControls.Label();
                _lblOrd.Text = "1";
                _lblOrd.CssClass = "ClsOrder";
                _tblPriCell.Controls.Add(_lblOrd);
                WebControls.Label _lblDom = new WebControls.Label();
                _lblDom.Text = "";
                _lblDom.CssClass = "ClsDom";
                _tblPriCell.Controls.Add(_lblDom);
                _tblPriRow.Cells.Add(_tblPriCell);
                _tblContView.Rows.Add(_tblPriRow);
                // Domain rows are added only for a non-null, non-empty list; otherwise the grid
                // has just the header and the fixed row. Count() enumerates the sequence, so a
                // deferred query from FunPubSelDoms walks its XML elements once here and again in
                // the loop.
                if (ObjContentViewDoms != null && ObjContentViewDoms.Count() > 0)
                {
                    // j keeps the DomCombData suffix equal to the row index. Without mapping, the
                    // first domain sits at row 2, after the header and the fixed row. With
                    // mapping, the map-code row inserted at index 1 pushes it to row 3.
                    int j = 2;
                    if (objPreLnkBase.PropPubBoolIsClmnMap) { j = 3; }
                    foreach (var ObjDom in ObjContentViewDoms.OrderBy(a => a.PropPubDecOrder))
                    {
                        //Cells and Controls

                        _tblPriRow = new TableRow();
                        _tblPriCell = new TableCell();
                        _tblPriCell.CssClass = "ClsDomComb";
                        WebControls.Label _lblDomOrder = new WebControls.Label();
                        _lblDomOrder.Text = ObjDom.PropPubDecOrder.ToString();
                        _lblDomOrder.CssClass = "ClsOrder";
                        _tblPriCell.Controls.Add(_lblDomOrder);
                        _lblDom = new WebControls.Label();
                        _tblPriCell.Controls.Add(_lblDom);
                        _lblDom.CssClass = "ClsDom";
                        _lblDom.ID = "DomCombData" + j.ToString();
                        _lblDom.Attributes.Add("DomComb", ObjDom.PropPubStrDoms);
                        _lblDom.Attributes.Add("Dim", ObjDom.PropPubStrDim);
                        _lblDom.Attributes.Add("AltText", ObjDom.PropPubStrAltText);


                        // Uses the same id-to-text join as for primaries, but writes it into the
                        // domain label itself, which starts empty.
                        foreach (var _DomId in ObjDom.PropPubStrDoms.Split('|'))
                        {

                            foreach (var _DimDoms in objContBuild.PropPubLstDimDoms)
                            {
                                foreach (var _Doms in _DimDoms.PropPubLstDoms)
                                {
                                    if (_Doms.PropPubIntId.ToString() == _DomId)
                                    {
                                        _lblDom.Text = _lblDom.Text + _Doms.PropPubStrDomText + " | ";
                                    }
                                }
                            }
                        }
                        _lblDom.Text = _lblDom.Text.TrimEnd(' ').TrimEnd('|').TrimEnd(' ');
                        WebControls.Label _lblDomDim = new WebControls.Label();
                        _lblDomDim.Text = HttpUtility.HtmlEncode(ObjDom.PropPubStrDim);
                        _lblDomDim.CssClass = "ClsDim";
                        _tblPriCell.Controls.Add(_lblDomDim);
                        // Alternative text hides the domain and dimension labels and shows the
                        // encoded text in their place. The order label remains visible.
                        if (ObjDom.PropPubStrAltText != null && ObjDom.PropPubStrAltText != string.Empty)
                        {
                            var _lblDomAltText = new WebControls.Label();
                            _tblPriCell.Controls.Add(_lblDomAltText);
                            _lblDomAltText.CssClass = "ClsAltText";
                            _lblDomAltText.Text = HttpUtility.HtmlEncode(ObjDom.PropPubStrAltText);
                            _lblDom.Style.Add(HtmlTextWriterStyle.Display, "none");
                            _lblDomDim.Style.Add(HtmlTextWriterStyle.Display, "none");
                        }


                        // Each domain row starts with just this one descriptive cell; its field
                        // cells are appended in the loop further down.
                        _tblPriRow.Cells.Add(_tblPriCell);
                        _tblContView.Rows.Add(_tblPriRow);
                        j++;
                    }

                }
                
               //If ClmnMap Required Add 1 And Start For Loop from 0 and Add Controls There
                if (objPreLnkBase.PropPubBoolIsClmnMap)
                {

                    //Add Row For Map Code Content
                    TableRow _tblMapCodeRow = new TableRow();
                    // With column mapping, an empty row is inserted at index 1 directly under the
                    // header, and the header gets an empty cell at index 0. Every other row moves
                    // down one and every header cell moves right one, which matches the starting
                    // values 2 and 3 given to i and j above.
                    _tblContView.Rows.AddAt(1, _tblMapCodeRow);
                    TableCell _tblMapCodeCell = new TableCell();
                    _tblMapCodeRow.Cells.Add(_tblMapCodeCell);
                    TableCell _tblMapCodeCont = new TableCell();
                    _tblContView.Rows[0].Cells.AddAt(0, _tblMapCodeCont);




                    // i now tracks the index of the row being visited; row 0, the header, is
                    // skipped.
                    i = 0;

                    foreach (TableRow row in _tblContView.Rows)
                    {
                        if (i == 0)
                        {
                            i++; continue;
                        }

                        // Columns run from 1 to the header's last cell. With mapping, the header
                        // holds the map-code cell, the corner and then the primaries, so column 1
                        // is the corner column.
                        for (int j = 1; j < _tblContView.Rows[0].Cells.Count; j++)
                        {
                            // With column mapping, field cells are created only in the map-code
                            // row (i == 1) and in column 1. Example with two primaries: the header
                            // has 4 cells, row 1 gains cells for j = 1 to 3, and every later row
                            // gains only its j = 1 cell.
                            if (i == 1 || j == 1)
                            {
                                TableCell _tblCell = new TableCell();
                                WebControls.Label _lblCell = new WebControls.Label();
                                _lblCell.ID = "HidCellId";
                                bool _boolIsAbstr = false;
                                // Looks in this column's header cell for a label whose ClientID
                                // starts with PriCombData; the corner and map-code cells have
                                // none. Cast assumes each control in a header cell is a Label,
                                // which holds for the cells built above.
                                var _lstLbls = _tblContView.Rows[0].Cells[j].Controls.Cast<WebControls.Label>().Where(a => a.ClientID != null && a.ClientID.StartsWith("PriCombData"));
                                if (_lstLbls.Count() > 0)
                                {
                                    // IsAbstr is parsed only when the primary has a Pri id,
                                    // because only then was that attribute written from the
                                    // element's PropPubBoolIsAbstract.
                                    if (_lstLbls.First().Attributes["Pri"].ToString() != string.Empty)
                                    { _boolIsAbstr = bool.Parse(_lstLbls.First().Attributes["IsAbstr"]); }
                                }
                                // An abstract column gets the ClsFieldAbstr class and a HidCellId
                                // label with no text, so its cells carry no visible key.
                                if (_boolIsAbstr)
                                {
                                    _tblCell.CssClass = "ClsFieldAbstr";
                                }
                                else
                                {
                                    // The key is column~row, which is primary position then domain
                                    // position. Example: PriCombData2 over domain row 3 gives
                                    // "2~3". The vertical layout writes row~column, which again
                                    // puts the primary first, so a key names the same pair in
                                    // either orientation.
                                    _lblCell.Text = j.ToString() + "~" + i.ToString();                                   
                                    _tblCell.CssClass = "ClsField";
                                }
                                _tblCell.Controls.Add(_lblCell);
                                
                                // Mapping elements whose PropPubStrCell equals this position's key
                                // are attached to the cell. The key is also computed for abstract
                                // cells, so mappings stored under them are still shown.
                                if (LstMapEles != null)
                                {
                                    foreach (var ObjMapEle in LstMapEles.Where(a => a.PropPubStrCell == j.ToString() + "~" + i.ToString()))
                                    {
                                        if (ObjMapEle.PropPubStrCode != String.Empty)
                                        {
                                            var _lblMapCode = new WebControls.Label();
                                            _lblMapCode.ID = "MapCodeCont";
                                            // The label text is raw markup: the HTML-encoded code
                                            // sits in a MapCode span, followed by an X span whose
                                            // click calls BindDelCurrMapCode with itself. Several
                                            // matching elements add several labels that share the
                                            // same ids.
                                            _lblMapCode.Text = "<span id='MapCode'>" + HttpUtility.HtmlEncode(ObjMapEle.PropPubStrCode) + "</span><span id='SpClose' onclick='BindDelCurrMapCode(this);'>X</span>";
                                            _tblCell.Controls.Add(_lblMapCode);
                                        }
                                        // The FN code follows the same pattern, with its own span
                                        // ids and BindDelCurrMapFNCode as the click handler.
                                        if (ObjMapEle.PropPubStrFNCode != String.Empty)
                                        {
                                            var _lblMapFNCode = new WebControls.Label();
                                            _lblMapFNCode.ID = "MapFNCodeCont";
                                            _lblMapFNCode.Text = "<span id='MapFNCode'>" + HttpUtility.HtmlEncode(ObjMapEle.PropPubStrFNCode) + "</span><span id='SpClose' onclick='BindDelCurrMapFNCode(this);'>X</span>";
                                            _tblCell.Controls.Add(_lblMapFNCode);
                                        }
                                        // A non-blank formula appends ClsFormula to the cell
                                        // class, and each further matching element with a formula
                                        // appends it again.
                                        if (ObjMapEle.PropPubStrFormula != null && ObjMapEle.PropPubStrFormula.Trim() != string.Empty)
                                        {
                                            _tblCell.CssClass = _tblCell.CssClass + " ClsFormula";
                                        }
                                    }
                                }

                                row.Cells.Add(_tblCell);
                            }
                        }
                        i++;
                    }

                }
                //If ClmnMap Not Required Simply Add Cell to the Rows
                else
                {
                    // Without mapping, every body row gets a field cell for each column from 1 on,
                    // so the grid is full. Example: with two primaries and one domain, rows 1 and
                    // 2 each get two field cells.
                    i = 0;
                    foreach (TableRow row in _tblContView.Rows)
                    {
                        if (i == 0) { i++; continue; }
                        for (int j = 1; j < _tblContView.Rows[0].Cells.Count; j++)
                        {

                            TableCell _tblCell = new TableCell();
                            WebControls.Label _lblCell = new WebControls.Label();
                            _lblCell.ID = "HidCellId";
                            bool _boolIsAbstr = false;
                            // Same header-label lookup and abstract test as in the mapped branch,
                            // decided per column.
                            var _lstLbls = _tblContView.Rows[0].Cells[j].Controls.Cast<WebControls.Label>().Where(a => a.ClientID != null && a.ClientID.StartsWith("PriCombData"));
                            if (_lstLbls.Count() > 0)
                            {
                                if (_lstLbls.First().Attributes["Pri"].ToString() != string.Empty)
                                { _boolIsAbstr = bool.Parse(_lstLbls.First().Attributes["IsAbstr"]); }
                            }
                            if (_boolIsAbstr)
                            {
                                _tblCell.CssClass = "ClsFieldAbstr";
                            }
                            else
                            {
                                // Keys run from 1~1 at the top-left field cell up to primary
                                // count~(domain count + 1), because the fixed row occupies row 1.
                                _lblCell.Text = j.ToString() + "~" + i.ToString();                               
                                _tblCell.CssClass = "ClsField";
                            }
                            _tblCell.Controls.Add(_lblCell);
                            if (LstMapEles != null)
                            {
                                foreach (var ObjMapEle in LstMapEles.Where(a => a.PropPubStrCell == j.ToString() + "~" + i.ToString()))
                                {
                                    if (ObjMapEle.PropPubStrCode != String.Empty)
                                    {
                                        var _lblMapCode = new WebControls.Label();
                                        _lblMapCode.ID = "MapCodeCont";
                                        _lblMapCode.Text = "<span id='MapCode'>" + HttpUtility.HtmlEncode(ObjMapEle.PropPubStrCode) + "</span><span id='SpClose' onclick='BindDelCurrMapCode(this);'>X</span>";
                                        _tblCell.Controls.Add(_lblMapCode);
                                    }
                                    if (ObjMapEle.PropPubStrFNCode != String.Empty)
                                    {
                                        var _lblMapFNCode = new WebControls.Label();
                                        _lblMapFNCode.ID = "MapFNCodeCont";
                                        _lblMapFNCode.Text = "<span id='MapFNCode'>" + HttpUtility.HtmlEncode(ObjMapEle.PropPubStrFNCode) + "</span><span id='SpClose' onclick='BindDelCurrMapFNCode(this);'>X</span>";
                                        _tblCell.Controls.Add(_lblMapFNCode);
                                    } if (ObjMapEle.PropPubStrFormula != null && ObjMapEle.PropPubStrFormula.Trim() != string.Empty)
                                    {
                                        _tblCell.CssClass = _tblCell.CssClass + " ClsFormula";
                                    }
                                }
                            }

                            row.Cells.Add(_tblCell);
                        }
                        i++;
                    }
                }



                // The finished table is rendered to an HTML string, and only that string is kept,
                // on objContBuild.PropPubStrContent.
                using (System.IO.StringWriter _strWriter = new System.IO.StringWriter())
                {
                    _tblContView.RenderControl(new HtmlTextWriter(_strWriter));

                    objContBuild.PropPubStrContent = _strWriter.ToString();
                }
            } 
        }


        /// <summary>
        /// Function Used to Create View for Verticle
        /// </summary>
        /// <param name="objContBuild"></param>
        /// <param name="objPreLnkBase"></param>
        public void FunPriCreateVerticalContentView(ClsContentBuilder objContBuild, ClsPreLnkBase objPreLnkBase, IEnumerable<ClsContentViewEle> ObjContentViewPriEles, IEnumerable<ClsContentViewEle> ObjContentViewDoms, IEnumerable<ClsMappingEle> LstMapEles)
        {
            // Builds the transposed grid, with primary combinations down the first column and
            // domain combinations across the header row, then renders it into
            // objContBuild.PropPubStrContent. As in the horizontal form, nothing happens when
            // ObjContentViewPriEles is null, and objContBuild must supply PropPubLstPriEles and
            // PropPubLstDimDoms.
            Table _tblContView = new Table();
            if (ObjContentViewPriEles != null)
            {
                // Here i is the row index each primary row will end up at. The header inserted at
                // 0 later puts the first primary at row 1, and the map-code row inserted at 1
                // pushes it to row 2, so the PriCombData suffix matches the row.
                int i = 1;
                if (objPreLnkBase.PropPubBoolIsClmnMap) 
                {
                    i = 2;
                }
                TableRow _tblPriRow;
                TableCell _tblPriCell;
                // Each primary becomes its own row, whose single cell for now describes the
                // combination with the same labels and attributes as in the horizontal layout.
                foreach (var ObjPri in ObjContentViewPriEles.OrderBy(a => a.PropPubDecOrder))
                {
                    _tblPriRow = new TableRow();
                    _tblPriCell = new TableCell();
                    _tblPriCell.CssClass = "ClsPriComb";
                    WebControls.Label _lblPriOrder = new WebControls.Label();
                    _lblPriOrder.Text = ObjPri.PropPubDecOrder.ToString();
                    _lblPriOrder.CssClass = "ClsOrder";
                    _tblPriCell.Controls.Add(_lblPriOrder);
                    WebControls.Label _lblPri = new WebControls.Label();
                    _tblPriCell.Controls.Add(_lblPri);
                    _lblPri.CssClass = "ClsPri";
                    _lblPri.ID = "PriCombData" + i.ToString();
                    _lblPri.Attributes.Add("Pri", ObjPri.PropPubStrPri);
                    _lblPri.Attributes.Add("DomPri", ObjPri.PropPubStrDoms);
                    _lblPri.Attributes.Add("Dim", ObjPri.PropPubStrDim);
                    _lblPri.Attributes.Add("AltText", ObjPri.PropPubStrAltText);
                    if (ObjPri.PropPubStrPri != String.Empty)
                    {
                        var _objPriEle = objContBuild.PropPubLstPriEles.First(a => a.PropPubIntId.ToString() == ObjPri.PropPubStrPri);
                        _lblPri.Text = _objPriEle.PropPubStrPriText;
                        _lblPri.Attributes.Add("IsAbstr", _objPriEle.PropPubBoolIsAbstract.ToString());
                        _lblPri.Attributes.Add("PerTyp", _objPriEle.PropPubStrPerType);
                        _lblPri.Attributes.Add("DataTyp", _objPriEle.PropPubStrDataType);

                    }
                    WebControls.Label _lblPriDoms = new WebControls.Label();
                    foreach (var _DomId in ObjPri.PropPubStrDoms.Split('|'))
                    {
                        
                        foreach (var _DimDoms in objContBuild.PropPubLstDimDoms)
                        {
                            foreach (var _Doms in _DimDoms.PropPubLstDoms)
                            {
                                if (_Doms.PropPubIntId.ToString() == _DomId)
                                {
                                    _lblPriDoms.Text = _lblPriDoms.Text + _Doms.PropPubStrDomText + " | ";
                                }
                            }
                        }                        
                    }
                    _lblPriDoms.Text = _lblPriDoms.Text.TrimEnd(' ').TrimEnd('|').TrimEnd(' ');
                    _lblPriDoms.CssClass = "ClsDom";
                    _tblPriCell.Controls.Add(_lblPriDoms);
                    WebControls.Label _lblPriDim = new WebControls.Label();
                    _lblPriDim.Text = HttpUtility.HtmlEncode(ObjPri.PropPubStrDim);
                    _lblPriDim.CssClass = "ClsDim";
                    _tblPriCell.Controls.Add(_lblPriDim);
                    if (ObjPri.PropPubStrAltText != null && ObjPri.PropPubStrAltText != string.Empty)
                    {
                        var _lblPriAltText = new WebControls.Label();
                        _tblPriCell.Controls.Add(_lblPriAltText);
                        _lblPriAltText.CssClass = "ClsAltText";
                        _lblPriAltText.Text = HttpUtility.HtmlEncode(ObjPri.PropPubStrAltText);
                        _lblPri.Style.Add(HtmlTextWriterStyle.Display, "none");
                        _lblPriDoms.Style.Add(HtmlTextWriterStyle.Display, "none");
                        _lblPriDim.Style.Add(HtmlTextWriterStyle.Display, "none");
                    }

                    _tblPriRow.Cells.Add(_tblPriCell);
                    // Rows are appended in ascending Order; the header row is inserted above them
                    // afterwards.
                    _tblContView.Rows.Add(_tblPriRow);
                    i++;
                }

                // The header row is created after the primary rows and inserted at index 0, with
                // an empty top-left cell above the primary column.
                _tblPriRow = new TableRow();
                _tblPriCell = new TableCell();
                //Empty top Left Cell
                _tblContView.Rows.AddAt(0, _tblPriRow);
                _tblPriRow.Cells.Add(_tblPriCell);
                
                // Next to the corner comes a fixed column with order 1 and an empty domain label,
                // the counterpart of the fixed row in the horizontal grid. It sits at column 1.
                TableCell _tblDomCell = new TableCell();
                
                WebControls.Label _lblOrd = new WebControls.Label();
                _lblOrd.Text = "1";
                _lblOrd.CssClass = "ClsOrder";
                _tblDomCell.Controls.Add(_lblOrd);
                WebControls.Label _lblDom = new WebControls.Label();
                _lblDom.Text = "";
                _lblDom.CssClass = "ClsDom";
                _tblDomCell.Controls.Add(_lblDom);
                _tblPriRow.Cells.Add(_tblDomCell);
                if (ObjContentViewDoms != null && ObjContentViewDoms.Count() > 0)
                {
                    // The DomCombData suffix equals the domain's column index. After the corner
                    // and the fixed column the first domain is column 2, or column 3 once the
                    // map-code cell is inserted at position 0.
                    int j = 2;
                    if (objPreLnkBase.PropPubBoolIsClmnMap) { j = 3; }
                    foreach (var ObjDom in ObjContentViewDoms.OrderBy(a => a.PropPubDecOrder))
                    {
                        _tblDomCell = new TableCell();
                        _tblDomCell.CssClass = "ClsDomComb";
                        WebControls.Label _lblDomOrder = new WebControls.Label();
                        _lblDomOrder.Text = ObjDom.PropPubDecOrder.ToString();
                        _lblDomOrder.CssClass = "ClsOrder";
                        _tblDomCell.Controls.Add(_lblDomOrder);
                        _lblDom = new WebControls.Label();
                        _tblDomCell.Controls.Add(_lblDom);
                        _lblDom.CssClass = "ClsDom";
                        _lblDom.ID = "DomCombData" + j.ToString();
                        _lblDom.Attributes.Add("DomComb", ObjDom.PropPubStrDoms);
                        _lblDom.Attributes.Add("Dim", ObjDom.PropPubStrDim);
                        _lblDom.Attributes.Add("AltText", ObjDom.PropPubStrAltText);


                        foreach (var _DomId in ObjDom.PropPubStrDoms.Split('|'))
                        {
                            
                            foreach (var _DimDoms in objContBuild.PropPubLstDimDoms)
                            {
                                foreach (var _Doms in _DimDoms.PropPubLstDoms)
                                {
                                    if (_Doms.PropPubIntId.ToString() == _DomId)
                                    {
                                        _lblDom.Text = _lblDom.Text + _Doms.PropPubStrDomText + " | ";
                                    }
                                }
                            }
                        }
                        _lblDom.Text = _lblDom.Text.TrimEnd(' ').TrimEnd('|').TrimEnd(' ');
                        WebControls.Label _lblDomDim = new WebControls.Label();
                        _lblDomDim.Text = HttpUtility.HtmlEncode(ObjDom.PropPubStrDim);
                        _lblDomDim.CssClass = "ClsDim";
                        _tblDomCell.Controls.Add(_lblDomDim);
                        if (ObjDom.PropPubStrAltText != null && ObjDom.PropPubStrAltText != string.Empty)
                        {
                            var _lblDomAltText = new WebControls.Label();
                            _tblDomCell.Controls.Add(_lblDomAltText);
                            _lblDomAltText.CssClass = "ClsAltText";
                            _lblDomAltText.Text = HttpUtility.HtmlEncode(ObjDom.PropPubStrAltText);
                            _lblDom.Style.Add(HtmlTextWriterStyle.Display, "none");
                            _lblDomDim.Style.Add(HtmlTextWriterStyle.Display, "none");
                        }
                        // Domain cells go into the header row, so its cell count sets the width of
                        // the body rows.
                        _tblPriRow.Cells.Add(_tblDomCell);
                        j++;
                    }
                }
                
                //if ClmnMap is true then add the Map Code row and column before adding controls;
                if (objPreLnkBase.PropPubBoolIsClmnMap)
                {

                    //Add Row For Map Code Content 
                    TableRow _tblMapCodeRow = new TableRow();                   
                    // Mapping adds an empty row at index 1 and an empty cell at the start of the
                    // header only. Primary rows are not shifted sideways, so their description
                    // stays in Cells[0].
                    _tblContView.Rows.AddAt(1, _tblMapCodeRow);
                    TableCell _tblMapCodeCell = new TableCell();
                    _tblMapCodeRow.Cells.Add(_tblMapCodeCell);
                    TableCell _tblMapCodeCont = new TableCell();
                    _tblContView.Rows[0].Cells.AddAt(0, _tblMapCodeCont);
                   
                    i = 0;

                    // i tracks the current row index, and the header row is skipped.
                    foreach (TableRow row in _tblContView.Rows)
                    {
                        if (i == 0) { i++; continue; }
                        // Abstractness is decided per row here, from the primary label in the
                        // row's own first cell, whereas the horizontal grid decides it per column.
                        bool _boolIsAbstr = false;
                        // The map-code row's first cell is empty, so no label is found and that
                        // row counts as not abstract.
                        var _lstLbls = row.Cells[0].Controls.Cast<WebControls.Label>().Where(a => a.ClientID != null && a.ClientID.StartsWith("PriCombData"));
                        if (_lstLbls.Count() > 0)
                        {
                            if (_lstLbls.First().Attributes["Pri"].ToString() != string.Empty)
                            { _boolIsAbstr = bool.Parse(_lstLbls.First().Attributes["IsAbstr"]); }
                        }

                        for (int j = 1; j < _tblContView.Rows[0].Cells.Count; j++)
                        {
                            // With mapping, only the map-code row and column 1 receive field
                            // cells. Example with one primary and two domains: the header has 5
                            // cells, row 1 gains cells for j = 1 to 4, and the primary row gains
                            // one.
                            if (i == 1 || j == 1)
                            {
                                TableCell _tblCell = new TableCell();
                                WebControls.Label _lblCell = new WebControls.Label();
                                _lblCell.ID = "HidCellId";
                                if (_boolIsAbstr)
                                {
                                    _tblCell.CssClass = "ClsFieldAbstr";
                                }
                                else
                                {
                                    
                                    // The key is row~column, which is primary position then domain
                                    // position, the same pair order as the horizontal key.
                                    // Example: PriCombData2 in row 2 and DomCombData3 in column 3
                                    // give "2~3".
                                    _lblCell.Text = i.ToString() + "~" + j.ToString();
                                    _tblCell.CssClass = "ClsField";
                                }
                                _tblCell.Controls.Add(_lblCell);
                                
                                if (LstMapEles != null)
                                {
                                    // Attached mapping codes and formula classes are built exactly
                                    // as in the horizontal grid.
                                    foreach (var ObjMapEle in LstMapEles.Where(a => a.PropPubStrCell == i.ToString() + "~" + j.ToString()))
                                    {
                                        if (ObjMapEle.PropPubStrCode != String.Empty)
                                        {
                                            var _lblMapCode = new WebControls.Label();
                                            _lblMapCode.ID = "MapCodeCont";
                                            _lblMapCode.Text = "<span id='MapCode'>" + HttpUtility.HtmlEncode(ObjMapEle.PropPubStrCode) + "</span><span id='SpClose' onclick='BindDelCurrMapCode(this);'>X</span>";
                                            _tblCell.Controls.Add(_lblMapCode);
                                        }
                                        if (ObjMapEle.PropPubStrFNCode != String.Empty)
                                        {
                                            var _lblMapFNCode = new WebControls.Label();
                                            _lblMapFNCode.ID = "MapFNCodeCont";
                                            _lblMapFNCode.Text = "<span id='MapFNCode'>" + HttpUtility.HtmlEncode(ObjMapEle.PropPubStrFNCode) + "</span><span id='SpClose' onclick='BindDelCurrMapFNCode(this);'>X</span>";
                                            _tblCell.Controls.Add(_lblMapFNCode);
                                        }
                                        if (ObjMapEle.PropPubStrFormula != null && ObjMapEle.PropPubStrFormula.Trim()!= string.Empty)
                                        {
                                            _tblCell.CssClass = _tblCell.CssClass + " ClsFormula";
                                        }
                                    }
                                }

                                row.Cells.Add(_tblCell);
                            }
                        }
                        i++;
                    }
                }
                //if ClmnMap is false then Start code from Row 1 and cell 1 to add controls;
                else
                {
                    // Without mapping, each primary row gets one field cell per header column from
                    // 1 on. Example with two primaries and one domain: the header has 3 cells, so
                    // row 1 gets keys 1~1 and 1~2, and row 2 gets 2~1 and 2~2.
                    i = 0;

                    foreach (TableRow row in _tblContView.Rows)
                    {
                        if (i == 0) { i++; continue; }
                        bool _boolIsAbstr = false;
                        var _lstLbls = row.Cells[0].Controls.Cast<WebControls.Label>().Where(a => a.ClientID != null && a.ClientID.StartsWith("PriCombData"));
                        if (_lstLbls.Count() > 0)
                        {
                            if (_lstLbls.First().Attributes["Pri"].ToString() != string.Empty)
                            { _boolIsAbstr = bool.Parse(_lstLbls.First().Attributes["IsAbstr"]); }
                        }
                        for (int j = 1; j < _tblContView.Rows[0].Cells.Count; j++)
                        {
                            TableCell _tblCell = new TableCell();
                            WebControls.Label _lblCell = new WebControls.Label();
                            _lblCell.ID = "HidCellId";
                            // Abstract rows get ClsFieldAbstr and an empty HidCellId label. Other
                            // rows get the row~column key and ClsField.
                            if (_boolIsAbstr) { _tblCell.CssClass = "ClsFieldAbstr"; 
                            }
                            else 
                            { _lblCell.Text = i.ToString() + "~" + j.ToString(); _tblCell.CssClass = "ClsField"; }
                            _tblCell.Controls.Add(_lblCell);
                            if (LstMapEles != null)
                            {
                                foreach (var ObjMapEle in LstMapEles.Where(a => a.PropPubStrCell == i.ToString() + "~" + j.ToString()))
                                {
                                    if (ObjMapEle.PropPubStrCode != String.Empty)
                                    {
                                        var _lblMapCode = new WebControls.Label();
                                        _lblMapCode.ID = "MapCodeCont";
                                        _lblMapCode.Text = "<span id='MapCode'>" + HttpUtility.HtmlEncode(ObjMapEle.PropPubStrCode) + "</span><span id='SpClose' onclick='BindDelCurrMapCode(this);'>X</span>";
                                        _tblCell.Controls.Add(_lblMapCode);
                                    }
                                    if (ObjMapEle.PropPubStrFNCode != String.Empty)
                                    {
                                        var _lblMapFNCode = new WebControls.Label();
                                        _lblMapFNCode.ID = "MapFNCodeCont";
                                        _lblMapFNCode.Text = "<span id='MapFNCode'>" + HttpUtility.HtmlEncode(ObjMapEle.PropPubStrFNCode) + "</span><span id='SpClose' onclick='BindDelCurrMapFNCode(this);'>X</span>";
                                        _tblCell.Controls.Add(_lblMapFNCode);
                                    } if (ObjMapEle.PropPubStrFormula != null && ObjMapEle.PropPubStrFormula.Trim() != string.Empty)
                                    {
                                        _tblCell.CssClass = _tblCell.CssClass + " ClsFormula";
                                    }
                                }
                            }
                            row.Cells.Add(_tblCell);
                        }
                        i++;
                    }
                } 

                // Renders the grid to an HTML string on objContBuild, as the horizontal builder
                // does.
                using (System.IO.StringWriter _strWriter = new System.IO.StringWriter())
                {
                    _tblContView.RenderControl(new HtmlTextWriter(_strWriter));

                    objContBuild.PropPubStrContent = _strWriter.ToString();
                }
            }

        }
        #endregion
        #region New Functions For Style Sheet Codes

        /// <summary>
        /// Method to Select the Content Builder for a Return and Role
        /// </summary>
        /// <param name="ParamIntReturnId"></param>
        /// <param name="ParamStrRoleURI"></param>
        public ClsContentBuilder FunPubSelect(Int32 ParamIntReturnId, String ParamStrRoleURI)
        {
            // Returns a new builder rather than filling this one. Only the return id, role,
            // dimension-domain groups, orientation flag and disabled cells are set, so
            // PropPubLstPriEles stays unset until the caller fills it.
            ClsContentBuilder _objContBuild = new ClsContentBuilder();
            _objContBuild.PropPubIntReturnId = ParamIntReturnId;
            _objContBuild.PropPubStrPreLnkBaseRoleURI = ParamStrRoleURI;
            _objContBuild.PropPubLstDimDoms = new ClsDimDoms().FunPubSelectByPreLnkBaseRoleURI(ParamIntReturnId, ParamStrRoleURI);
            // The orientation comes from the first presentation link base of the return whose role
            // equals the given one. First throws InvalidOperationException when none matches, so
            // the role must exist for that return.
            _objContBuild.PropPubIsPriEleVert = (from PreLnkBaseInst in new ClsPreLnkBase().FunPubSelectByReturnId(ParamIntReturnId)
                                                 where PreLnkBaseInst.PropPubStrRoleURI == _objContBuild.PropPubStrPreLnkBaseRoleURI
                                                 select PreLnkBaseInst).First().PropPubBoolIsPriEleVert;
            _objContBuild.PropPubLstStrDesabledCells = new ClsPreLnkBase().FunPubSelectDesabledCells(ParamIntReturnId, ParamStrRoleURI);
            return _objContBuild;
        }

        /// <summary>
        /// Method to Save the IsVertical Properties
        /// </summary>
        public void FunPubSave()
        {
            // Reloads the stored link base for PropPubIntReturnId and PropPubStrPreLnkBaseRoleURI
            // and overwrites only its orientation flag and dimension-domain list with this
            // instance's values before updating it. Both keys must be set first, for example by
            // using the object FunPubSelect returns.
            ClsPreLnkBase ObjPreLnkBase = new ClsPreLnkBase();
            ObjPreLnkBase = ObjPreLnkBase.FunPubSelect(PropPubIntReturnId, PropPubStrPreLnkBaseRoleURI);
            ObjPreLnkBase.PropPubBoolIsPriEleVert = PropPubIsPriEleVert;
            ObjPreLnkBase.PropPubLstDimDoms = PropPubLstDimDoms;
            ObjPreLnkBase.FunPubUpdate(PropPubIntReturnId);
        }

        #region RegionOFContentView

        /// <summary>
        /// Method to Select Pri Elements from Xml Source
        /// </summary>
        /// <param name="IntReturnId"></param>
        /// <param name="StrPreLnkRoleURI"></param>
        /// <returns></returns>
        public IEnumerable<ClsContentViewEle> FunPubSelPri(int IntReturnId, String StrPreLnkRoleURI)
        {
            // The layout file lives in a folder named after the return id under the data path;
            // Path.Combine inserts the separators between the three parts.
            string _StrPath = Path.Combine(PriConstStrDataRepoPath, IntReturnId.ToString(), "ContentViewSet.xml");
            if (!File.Exists(_StrPath))
            {
                // Null, not an empty sequence, signals a missing file or role. The view builders
                // draw nothing for a null primary list and skip domain rows for a null domain
                // list.
                return null;
            }
            else
            {
                //Code to Check if Such Element Already Exist in ContentView
                XDocument _XDoc = XDocument.Load(_StrPath);
                // Each ContViewSet must carry an Id attribute, because Value is read on each one
                // without a null check.
                if (_XDoc.Root.Elements("ContViewSet").Count(a => a.Attribute("Id").Value==StrPreLnkRoleURI) == 0)
                {
                    return null;
                }
                else
                {

                    // The query is deferred over the loaded document: elements are read and Order
                    // parsed each time the result is enumerated, so a malformed Order surfaces
                    // only then. The role's set needs a PriCombs child, and each entry needs Pri
                    // and Doms; a missing Order becomes 0 and a missing Dim or AltText becomes
                    // empty.
                    return from PriCombs in _XDoc.Root.Elements("ContViewSet").First(a => a.Attribute("Id").Value == StrPreLnkRoleURI).Element("PriCombs").Elements("PriComb")
                           select new ClsContentViewEle
                           {
                               PropPubDecOrder = PriCombs.Attribute("Order") != null ? decimal.Parse(PriCombs.Attribute("Order").Value) : 0,
                              
                               PropPubStrPri = PriCombs.Attribute("Pri").Value,
                               PropPubStrDoms = PriCombs.Attribute("Doms").Value,
                               PropPubStrDim = PriCombs.Attribute("Dim") != null ? PriCombs.Attribute("Dim").Value : string.Empty,
                               PropPubStrAltText = PriCombs.Attribute("AltText") != null ? PriCombs.Attribute("AltText").Value : string.Empty
                           };
                }
            }           
        }

        /// <summary>
        /// Method to Select Dom Elements from Xml Source
        /// </summary>
        /// <param name="IntReturnId"></param>
        /// <param name="StrPreLnkRoleURI"></param>
        /// <returns></returns>
        public IEnumerable<ClsContentViewEle> FunPubSelDoms(int IntReturnId, String StrPreLnkRoleURI)
        {
            // Same lookup as FunPubSelPri but over DomCombs. Pri is set to null on each result,
            // since domain entries have none.
            string _StrPath = Path.Combine(PriConstStrDataRepoPath, IntReturnId.ToString(), "ContentViewSet.xml");
            if (!File.Exists(_StrPath))
            {
                return null;
            }
            else
            {
                //Code to Check if Such Element Already Exist in ContentView
                XDocument _XDoc = XDocument.Load(_StrPath);
                if (_XDoc.Root.Elements("ContViewSet").Count(a => a.Attribute("Id").Value==StrPreLnkRoleURI) == 0)
                {
                    return null;
                }
                else
                {
                    return from DomCombs in _XDoc.Root.Elements("ContViewSet").First(a => a.Attribute("Id").Value==StrPreLnkRoleURI).Element("DomCombs").Elements("DomComb")
                           select new ClsContentViewEle
                           {
                               // Order, Dim and AltText fall back to 0 and empty strings as for
                               // primaries, but a missing Doms attribute throws when the result is
                               // enumerated.
                               PropPubDecOrder = DomCombs.Attribute("Order") != null ? decimal.Parse(DomCombs.Attribute("Order").Value) : 0,
                               PropPubStrPri = null,
                               PropPubStrDoms = DomCombs.Attribute("Doms").Value,
                               PropPubStrDim = DomCombs.Attribute("Dim") != null ? DomCombs.Attribute("Dim").Value : string.Empty,
                               PropPubStrAltText = DomCombs.Attribute("AltText") != null ? DomCombs.Attribute("AltText").Value : string.Empty
                           };
                }
            }
        }

        /// <summary>
        /// Method to Delete Pri 
        /// </summary>
        /// <param name="IntReturnId"></param>
        /// <param name="StrPreLnkRoleURI"></param>
        /// <param name="StrPriEle"></param>
        /// <param name="StrDimDoms"></param>
        /// <param name="StrDim"></param>
        /// <param name="DecOrder"></param>
        public void FunPubDeletePri(Int32 IntReturnId, String StrPreLnkRoleURI, String StrPriEle, String StrDimDoms, String StrDim, Decimal DecOrder)
        {
            // Removes one PriComb from the role's set. The file, the set and a matching entry must
            // exist: Load throws for a missing file and First for a missing set or entry.
            string _StrPath = Path.Combine(PriConstStrDataRepoPath, IntReturnId.ToString(), "ContentViewSet.xml");
            var _XDoc = XDocument.Load(_StrPath);
            // A match needs equal Pri and Doms strings, a Dim equal to StrDim or no Dim at all,
            // and an Order whose text equals DecOrder.ToString(). The order test is textual, so a
            // stored "2" matches 2 but not 2.0m, whose text is "2.0".
            XElement _Ele = _XDoc.Root.Elements("ContViewSet").Where(a => a.Attribute("Id").Value == StrPreLnkRoleURI).First()
                .Element("PriCombs").Elements("PriComb").First(a => a.Attribute("Pri").Value == StrPriEle
                     && a.Attribute("Doms").Value == StrDimDoms && (a.Attribute("Dim") == null ||
                     a.Attribute("Dim").Value == StrDim) && a.Attribute("Order").Value == DecOrder.ToString());
            // Only the first match is removed; an identical second entry stays in the file.
            _Ele.Remove();
            _XDoc.Save(_StrPath);
        }

        /// <summary>
        /// Method to Delete Doms 
        /// </summary>
        /// <param name="IntReturnId"></param>
        /// <param name="StrPreLnkRoleURI"></param>
        /// <param name="StrDimDoms"></param>
        /// <param name="StrDim"></param>
        /// <param name="DecOrder"></param>
        public void FunPubDeleteDom(Int32 IntReturnId, String StrPreLnkRoleURI, String StrDimDoms, String StrDim, Decimal DecOrder)
        {
            // Removes one DomComb, with the same existence requirements and the same textual Order
            // match as FunPubDeletePri, but without a Pri test.
            string _StrPath = Path.Combine(PriConstStrDataRepoPath, IntReturnId.ToString(), "ContentViewSet.xml");
            var _XDoc = XDocument.Load(_StrPath);
            XElement _Ele = _XDoc.Root.Elements("ContViewSet").Where(a => a.Attribute("Id").Value == StrPreLnkRoleURI).First()
                .Element("DomCombs").Elements("DomComb").First(a => a.Attribute("Doms").Value == StrDimDoms
                     && (a.Attribute("Dim") == null || a.Attribute("Dim").Value == StrDim)
                     && a.Attribute("Order").Value == DecOrder.ToString());
            _Ele.Remove();
            _XDoc.Save(_StrPath);
        }

        /// <summary>
        /// Method to Update Pri 
        /// </summary>
        /// <param name="IntReturnId"></param>
        /// <param name="StrPreLnkRoleURI"></param>
        /// <param name="StrPriEle"></param>
        /// <param name="StrDimDoms"></param>
        /// <param name="StrDim"></param>
        /// <param name="StrNewPriEle"></param>
        /// <param name="StrNewDimDoms"></param>
        /// <param name="StrNewDim"></param>
        /// <param name="DecNewOrder"></param>
        /// <param name="DecOrder"></param>
        public Int32 FunPubUpdatePri(Int32 IntReturnId, String StrPreLnkRoleURI, String StrPriEle, String StrDimDoms, String StrDim, String StrNewPriEle, String StrNewDimDoms, String StrNewDim, Decimal DecNewOrder, Decimal DecOrder,String StrAltText)
        {
            // Returns 1 after saving the edited PriComb, 2 when the new domains clash with a
            // domain combination, and -1 when the new values would duplicate another entry. On 2
            // and -1 the file is left as it was.
            string _StrPath = Path.Combine(PriConstStrDataRepoPath, IntReturnId.ToString(), "ContentViewSet.xml");
            var _XDoc = XDocument.Load(_StrPath);
            var _XEleCont = _XDoc.Root.Elements("ContViewSet").First(a => a.Attribute("Id").Value == StrPreLnkRoleURI);
            var _XElePris = _XEleCont.Element("PriCombs");
            var _XEleDoms = _XEleCont.Element("DomCombs");

            // A clash is any DomComb sharing at least one domain id with the new list. Example:
            // new Doms "4|7" against a DomComb "7|9" intersect on 7, so the method returns 2. The
            // empty-string test matters because an empty list splits into one empty string, which
            // would intersect any DomComb whose Doms is empty.
            if (_XEleDoms.Elements("DomComb").Count(a => (StrNewDimDoms.Split('|')).Intersect((a.Attribute("Doms").Value).Split('|')).Count() > 0) > 0 && StrNewDimDoms != string.Empty)
            {
                //Can't Add Due to Mix Dimension Scenario
                return 2;
            }
            // The duplicate test looks for the same Pri, the same domain ids in the same order, a
            // matching or absent Dim and the new Order text; "7|4" is not a duplicate of "4|7".
            // The test is skipped when Pri and Doms are unchanged, so an entry can change just its
            // order, dimension or alt text.
            if (_XElePris.Elements("PriComb").Count(a => a.Attribute("Pri").Value.Equals(StrNewPriEle)
                && a.Attribute("Doms").Value.Split('|').SequenceEqual(StrNewDimDoms.Split('|'))
                && (a.Attribute("Dim") == null || a.Attribute("Dim").Value.Equals(StrNewDim)) && a.Attribute("Order").Value == DecNewOrder.ToString()) == 0 || (StrPriEle == StrNewPriEle && StrDimDoms == StrNewDimDoms))
            {
                // The entry to edit is found by its old values, using the same textual Order
                // comparison as the delete methods, and First throws when it no longer exists.
                XElement _XElePri = _XElePris.Elements("PriComb").First(a => a.Attribute("Pri").Value == StrPriEle
                   && a.Attribute("Doms").Value == StrDimDoms &&
                   (a.Attribute("Dim") == null || a.Attribute("Dim").Value.Equals(StrDim)) && a.Attribute("Order").Value == DecOrder.ToString());
                _XElePri.SetAttributeValue("Pri", StrNewPriEle);
                // Both branches leave Dim holding StrNewDim. A null value makes new XAttribute
                // throw, while SetAttributeValue with null removes the attribute.
                if (_XElePri.Attribute("Dim") == null)
                {
                    _XElePri.Add(new XAttribute("Dim", StrNewDim));
                }
                else
                {
                    _XElePri.SetAttributeValue("Dim", StrNewDim);
                }
                _XElePri.SetAttributeValue("Doms", StrNewDimDoms);
                // Order is written from the decimal and keeps its scale, so 3.0m is stored as
                // "3.0" and a later delete or update must pass 3.0m to match it.
                _XElePri.SetAttributeValue("Order", DecNewOrder);
                // A null StrAltText removes the AltText attribute, which FunPubSelPri then reads
                // back as an empty string.
                _XElePri.SetAttributeValue("AltText", StrAltText);
            }
            else
                {
                    return (-1);
                }
            _XDoc.Save(_StrPath);
            return 1;
        }

        /// <summary>
        /// Method to Update Dom 
        /// </summary>
        /// <param name="IntReturnId"></param>
        /// <param name="StrPreLnkRoleURI"></param>
        /// <param name="StrDimDoms"></param>
        /// <param name="StrDim"></param>
        /// <param name="StrNewDimDoms"></param>
        /// <param name="StrNewDim"></param>
        /// <param name="DecNewOrder"></param>
        /// <param name="DecOrder"></param>
        public Int32 FunPubUpdateDom(Int32 IntReturnId, String StrPreLnkRoleURI, String StrDimDoms, String StrDim, String StrNewDimDoms, String StrNewDim, Decimal DecNewOrder, Decimal DecOrder,String StrAltText)
        {
            // Returns 1 after saving the edited DomComb, 2 when the new domains share an id with
            // any PriComb, and -1 for a duplicate. Nothing is saved on 2 or -1.
            string _StrPath = Path.Combine(PriConstStrDataRepoPath, IntReturnId.ToString(), "ContentViewSet.xml");
            var _XDoc = XDocument.Load(_StrPath);
            var _XEleCont = _XDoc.Root.Elements("ContViewSet").First(a => a.Attribute("Id").Value == StrPreLnkRoleURI);
            var _XElePris = _XEleCont.Element("PriCombs");
            var _XEleDoms = _XEleCont.Element("DomCombs");


          

            // Same clash rule as in FunPubUpdatePri, but checked against the primary combinations,
            // so a domain id cannot sit in both lists.
            if (_XElePris.Elements("PriComb").Count(a => (StrNewDimDoms.Split('|')).Intersect((a.Attribute("Doms").Value).Split('|')).Count() > 0) > 0 && StrNewDimDoms != string.Empty)
            {
                //Can't Add Due to Mix Dimension Scenario
                return 2;
            }

            // The duplicate test needs the same domain ids in order, a Dim equal to StrDim (the
            // value passed as the current one) or absent, and the new Order text. It is skipped
            // when Doms is unchanged.
            if (_XEleDoms.Elements("DomComb").Count(a => a.Attribute("Doms").Value.Split('|').SequenceEqual(StrNewDimDoms.Split('|'))
                &&  (a.Attribute("Dim") == null || a.Attribute("Dim").Value == StrDim) && a.Attribute("Order").Value == DecNewOrder.ToString()) == 0 || StrDimDoms == StrNewDimDoms)
            {
                // Unlike the primary update, the entry is located by Doms and Order alone, so Dim
                // plays no part and the first entry with that pair is edited.
                XElement _xEleDom = _XEleDoms.Elements("DomComb").First(a => a.Attribute("Doms").Value == StrDimDoms && a.Attribute("Order").Value == DecOrder.ToString());
                _xEleDom.SetAttributeValue("Doms", StrNewDimDoms);
                if (_xEleDom.Attribute("Dim") == null)
                {
                    _xEleDom.Add(new XAttribute("Dim", StrNewDim));
                }
                else
                {
                    _xEleDom.SetAttributeValue("Dim", StrNewDim);
                }
                // As for primaries, the decimal's scale carries into the stored Order text.
                _xEleDom.SetAttributeValue("Order", DecNewOrder);
                _xEleDom.SetAttributeValue("AltText", StrAltText);
            }
            else
            {
                return (-1);
            }
            _XDoc.Save(_StrPath);
            return 1;
        }

        /// <summary>
        /// Method to Add Pri 
        /// </summary>
        /// <param name="IntReturnId"></param>
        /// <param name="StrPreLnkRoleURI"></param>
        /// <param name="StrPriEle"></param>
        /// <param name="StrDimDoms"></param>
        /// <param name="StrDim"></param>
        /// <param name="DecOrder"></param>
        public Int32 FunPubAddPri(Int32 IntReturnId, String StrPreLnkRoleURI, String StrPriEle, String StrDimDoms, String StrDim, Decimal DecOrder,String StrAltText)
        {
            // Adds one or several primary combinations to the role's set, creating the file, the
            // set or both when missing. Returns 1 after saving, 2 on a domain clash with a
            // DomComb, and -1 for an exact duplicate in single-entry mode. Nothing is written on 2
            // or -1.
            string _StrPath = Path.Combine(PriConstStrDataRepoPath, IntReturnId.ToString(), "ContentViewSet.xml");
            XDocument _XDoc;
            XElement _EleCont;
            XElement _ElePris;
            XElement _EleDoms;

            //Code if Document Doesn't Exist So Create it From Begning
            if (!File.Exists(_StrPath))
            {
                // Creating Project Xml file.
                _XDoc = new XDocument();
                // A new file starts as ContViewSets, then ContViewSet with the role as Id, then
                // PriCombs and DomCombs. It reaches disk only through the final Save, so an early
                // return leaves no file.
                XElement _XEleRoots = new XElement("ContViewSets");
                _XDoc.Add(_XEleRoots);
                _EleCont = new XElement("ContViewSet", new XAttribute("Id", StrPreLnkRoleURI));
                _XEleRoots.Add(_EleCont);
                _ElePris = new XElement("PriCombs");
                _EleCont.Add(_ElePris);
                _EleDoms = new XElement("DomCombs");
                _EleCont.Add(_EleDoms);
            }
            else
            {
                //Else Read the Document
                _XDoc = XDocument.Load(_StrPath);

                //Code to Check if Such Element Already Exist in ContentView
                if (_XDoc.Root.Elements("ContViewSet").Count(a => a.Attribute("Id").Value == StrPreLnkRoleURI) == 0)
                {
                    // A file without this role gets a fresh set appended under the root, with
                    // empty PriCombs and DomCombs.
                    _EleCont = new XElement("ContViewSet", new XAttribute("Id", StrPreLnkRoleURI));
                    _XDoc.Root.Add(_EleCont);

                    _ElePris = new XElement("PriCombs");
                    _EleCont.Add(_ElePris);
                    _EleDoms = new XElement("DomCombs");
                    _EleCont.Add(_EleDoms);
                }
                else
                {
                    // An existing set must already contain PriCombs and DomCombs, since they are
                    // used as found without a null check.
                    _EleCont = _XDoc.Root.Elements("ContViewSet").First(a => a.Attribute("Id").Value == StrPreLnkRoleURI);
                    _ElePris = _EleCont.Element("PriCombs");
                    _EleDoms = _EleCont.Element("DomCombs");
                }
            }

            //Code to Perform Insert at Proper Order and to Check the Duplicate Too
            if (StrPriEle.Split('|').Count() > 1)
            {
                //Code to Check if Mix Dimension Scenario is there or not
                //If Current Duplicate Add is Called From Key Board of Duplicate Not There
                //We Need to Block it as we Do not allow Mix Demension

                Int32 _IntOrder = 1;
                // A '|' in StrPriEle switches to bulk mode: DecOrder and StrAltText are ignored,
                // and new entries are numbered after the highest existing order, starting at 1 in
                // an empty set. Example: orders 1, 2.5 and 3 give a start of 4, so two new
                // primaries get 4 and 5.
                if (_ElePris.Elements("PriComb").Count() > 0)
                {
                    // Existing Order values are read as decimals and rounded down here. A decimal
                    // order such as "1.5" counts as 1.
                    _IntOrder = (Int32)_ElePris.Elements("PriComb").Max(a => Math.Floor(decimal.Parse(a.Attribute("Order").Value))) + 1;
                }
                // The clash check runs once before any entry is added, and StrDimDoms is shared by
                // all ids, so the whole batch is either blocked or allowed.
                if (_EleDoms.Elements("DomComb").Count(a => (StrDimDoms.Split('|')).Intersect((a.Attribute("Doms").Value).Split('|')).Count() > 0) > 0 && StrDimDoms != string.Empty)
                {
                    //Can't Add Due to Mix Dimension Scenario
                    return 2;
                }
                // The duplicate test in this loop compares against the single item, whatever its
                // order. Entries added this way always get empty alt text.
                foreach (String _Pri in StrPriEle.Split('|'))
                {                   
                    //New Code To Consider the DomComb Existence and Match the order of Existing Doms.
                    //Code to Check Duplicates
                    if (_ElePris.Elements("PriComb").Count(b => b.Attribute("Pri").Value.Equals(_Pri)
                        && b.Attribute("Doms").Value.Split('|').SequenceEqual(StrDimDoms.Split('|'))
                        && (b.Attribute("Dim") == null || b.Attribute("Dim").Value.Equals(StrDim))) == 0)
                    {
                        _ElePris.Add(new XElement("PriComb", new XAttribute("Pri", _Pri), new XAttribute("Doms", StrDimDoms), new XAttribute("Dim", StrDim), new XAttribute("Order", _IntOrder), new XAttribute("AltText", string.Empty)));
                        // The counter advances only when an entry is added, so skipped duplicates
                        // leave no gap. If every id is a duplicate, the method still saves and
                        // returns 1.
                        _IntOrder++;
                    }                   
                }
            }
            else
            {
                //Code to Check if Mix Dimension Scenario is there or not
                //If Current Duplicate Add is Called From Key Board of Duplicate Not There
                //We Need to Block it as we Do not allow Mix Demension
                if (_EleDoms.Elements("DomComb").Count(a => (StrDimDoms.Split('|')).Intersect((a.Attribute("Doms").Value).Split('|')).Count() > 0) > 0 && StrDimDoms != string.Empty)
                {
                    //Can't Add Due to Mix Dimension Scenario
                    return 2;
                }
                //New Code To Consider the DomComb Existence and Match the order of Existing Doms.
                //Code to Check Duplicates
                if (_ElePris.Elements("PriComb").Count(a => a.Attribute("Pri").Value.Equals(StrPriEle)
                    && a.Attribute("Doms").Value.Split('|').SequenceEqual(StrDimDoms.Split('|'))
                    && (a.Attribute("Dim") == null || a.Attribute("Dim").Value.Equals(StrDim)) && a.Attribute("Order").Value == DecOrder.ToString()) == 0)
                {
                    // Single mode keeps the caller's Order and alt text. Its duplicate test also
                    // requires equal Order text, so the same combination can be added again under
                    // a different order. XAttribute rejects null values, so StrDim and StrAltText
                    // must be non-null here.
                    _ElePris.Add(new XElement("PriComb", new XAttribute("Pri", StrPriEle), new XAttribute("Doms", StrDimDoms), new XAttribute("Dim", StrDim), new XAttribute("Order", DecOrder), new XAttribute("AltText", StrAltText)));
                }
                
                else
                {
                    return (-1);
                }
               
            }


            // Save rewrites the whole document to the same path.
            _XDoc.Save(_StrPath);
            return 1;

        }


        /// <summary>
        /// Method to Add Doms 
        /// </summary>
        /// <param name="IntReturnId"></param>
        /// <param name="StrPreLnkRoleURI"></param>
        /// <param name="StrDimDoms"></param>
        /// <param name="StrDim"></param>
        /// <param name="DecOrder"></param>
        public Int32 FunPubAddDom(Int32 IntReturnId, String StrPreLnkRoleURI, String StrDimDoms, String StrDim, Decimal DecOrder,String StrAltText)
        {
            // Adds one domain combination to the role's set, creating the file or the set when
            // missing. Returns 1 after saving, 2 when a domain id already appears in a PriComb,
            // and -1 for an exact duplicate. Nothing is written on 2 or -1.
            string _StrPath = Path.Combine(PriConstStrDataRepoPath, IntReturnId.ToString(), "ContentViewSet.xml");
            XDocument _XDoc;
            XElement _EleCont;
            XElement _ElePris;
            XElement _EleDoms;

            //Code if Document Doesn't Exist So Create it From Begning
            if (!File.Exists(_StrPath))
            {
                // Creating Project Xml file.
                _XDoc = new XDocument();
                // A new file gets the same skeleton as in FunPubAddPri and is written only at the
                // end.
                XElement _XEleRoots = new XElement("ContViewSets");
                _XDoc.Add(_XEleRoots);
                _EleCont = new XElement("ContViewSet", new XAttribute("Id", StrPreLnkRoleURI));
                _XEleRoots.Add(_EleCont);
                _ElePris = new XElement("PriCombs");
                _EleCont.Add(_ElePris);
                _EleDoms = new XElement("DomCombs");
                _EleCont.Add(_EleDoms);
            }
            else
            {
                //Else Read the Document
                _XDoc = XDocument.Load(_StrPath);
                //Code to Check if Such Element Already Exist in ContentView
                if (_XDoc.Root.Elements("ContViewSet").Count(a => a.Attribute("Id").Value==StrPreLnkRoleURI) == 0)
                {
                    // A missing role set is appended with empty PriCombs and DomCombs.
                    _EleCont = new XElement("ContViewSet", new XAttribute("Id", StrPreLnkRoleURI));
                    _XDoc.Root.Add(_EleCont);

                    _ElePris = new XElement("PriCombs");
                    _EleCont.Add(_ElePris);
                    _EleDoms = new XElement("DomCombs");
                    _EleCont.Add(_EleDoms);
                }
                else
                {
                    // An existing set is used as found and must already contain both child lists.
                    _EleCont = _XDoc.Root.Elements("ContViewSet").First(a => a.Attribute("Id").Value==StrPreLnkRoleURI);
                    _ElePris = _EleCont.Element("PriCombs");
                    _EleDoms = _EleCont.Element("DomCombs");
                }
            }

            

           //Code to Check if Mix Dimension Scenario is there or not
                //If Current Duplicate Add is Called From Key Board of Duplicate Not There
                //We Need to Block it as we Do not allow Mix Demension
            if (_ElePris.Elements("PriComb").Count(a => (StrDimDoms.Split('|')).Intersect((a.Attribute("Doms").Value).Split('|')).Count() > 0) > 0 && StrDimDoms != string.Empty )
                {
                    //Can't Add Due to Mix Dimension Scenario
                    return 2;
                }
             // A duplicate has the same domain ids in the same order, a matching or absent Dim and
             // the same Order text. The same domains may therefore be added again under a
             // different order.
             if(_EleDoms.Elements("DomComb").Count(a=>a.Attribute("Doms").Value.Split('|').SequenceEqual(StrDimDoms.Split('|'))
                 && (a.Attribute("Dim") == null || a.Attribute("Dim").Value == StrDim) && a.Attribute("Order").Value == DecOrder.ToString()) == 0)
             {
                // StrDim and StrAltText must be non-null, since XAttribute rejects null values.
                // Order keeps the decimal's scale, as in the update methods.
                _EleDoms.Add(new XElement("DomComb", new XAttribute("Doms", StrDimDoms), new XAttribute("Order", DecOrder), new XAttribute("Dim", StrDim), new XAttribute("AltText", StrAltText)));
             }
             else
             {
                 return (-1);
             }
            
            // The document is saved only after a successful add, replacing the file at the same
            // path.
            _XDoc.Save(_StrPath);
            return 1;
        }

        #endregion
        #endregion
    }
}

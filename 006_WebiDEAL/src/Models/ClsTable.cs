/*
 * Builds an HTML table as a string from an object tree. Tbl owns a list of TblRow objects, each
 * TblRow owns a list of TblCell objects, and getHtml walks the rows and then the cells in list
 * order. The id, attrs and style of each element are concatenated into the markup as given, and
 * cell text is inserted without any escaping, so it can carry markup. DimCntr and IsAbstract are
 * stored on cells, but getHtml does not read them.
 */
using System.Collections.Generic;
using System.Text;

namespace WebiDEAL.Models
{

    /// <summary>
    /// clas which holds the table property
    /// </summary>
    public class TblCell
    {
        private string _id, _text, _attrs, _style;
        private int _dimCntr;
        private bool _abs;

        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        }

        /// <summary>
        /// Text placed raw between the id and style attributes, so it can hold any number of extra
        /// attributes written as name='value'.
        /// </summary>
        public string attrs
        {
            get
            {
                return _attrs;
            }
            set
            {
                _attrs = value;
            }
        }

        public string style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }

        public int DimCntr
        {
            get { return _dimCntr; }
            set { _dimCntr = value; }
        }


        public bool IsAbstract
        {
            get { return _abs; }
            set { _abs = value; }
        }
    }//class end

    /// <summary>
    /// class which holds the table row propert
    /// </summary>
    public class TblRow
    {
        private string _id, _attrs, _style;
        private List<TblCell> _LstTblCells;

        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string attrs
        {
            get
            {
                return _attrs;
            }
            set
            {
                _attrs = value;
            }
        }

        public string style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }

        /// <summary>
        /// The constructor fills this list; if it is set to null, getHtml throws when it reaches
        /// this row.
        /// </summary>
        public List<TblCell> LstTblCells//collection to hold the table cells list
        {
            get
            {
                return _LstTblCells;
            }
            set
            {
                _LstTblCells = value;
            }
        }//prop ends here

        /// <summary>
        /// Starts with an empty cell list so that callers can add cells straight away without
        /// creating the list.
        /// </summary>
        public TblRow()
        {
            LstTblCells = new List<TblCell>();
        }
    }//class ends



    /// <summary>
    /// class which holds table properties
    /// </summary>
    public class Tbl
    {
        private string _id, _attrs, _style;
        private List<TblRow> _LstTblRows;

        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string attrs
        {
            get
            {
                return _attrs;
            }
            set
            {
                _attrs = value;
            }
        }

        public string style
        {
            get
            {
                return _style;
            }
            set
            {
                _style = value;
            }
        }

        /// <summary>
        /// The constructor fills this list; if it is set to null, getHtml throws as soon as it
        /// reads the row count.
        /// </summary>
        public List<TblRow> LstTblRows//collection to hold the table row list
        {
            get
            {
                return _LstTblRows;
            }
            set
            {
                _LstTblRows = value;
            }
        }//prop ends here

        /// <summary>
        /// Starts with an empty row list, so a new table renders as just the opening and closing
        /// tags.
        /// </summary>
        public Tbl()
        {
            LstTblRows = new List<TblRow>();
        }

        /// <summary>
        /// method to get the html
        /// </summary>
        /// <returns>string representing the html for the table</returns>
        public string getHtml()
        {
            StringBuilder _builder = new StringBuilder();
            // A null id, attrs or style concatenates as empty; for example, id "t1", attrs
            // "border='1'" and a null style give <table id='t1' border='1' style=''>.
            _builder.Append("<table id='" + id + "' " + attrs + " style='" + style + "'>");

            // Each row opens a tr, emits its cells and closes it; a row with no cells becomes an
            // empty tr element.
            for (int i = 0; i < this.LstTblRows.Count; i++)
            {
                _builder.Append("<tr id='" + this.LstTblRows[i].id + "' " + this.LstTblRows[i].attrs + " style='" + this.LstTblRows[i].style + "'>");
                for (int j = 0; j < this.LstTblRows[i].LstTblCells.Count; j++)
                {
                    // A cell with id "c1", text "5" and nothing else set renders as <td id='c1'
                    // style=''>5</td>, with the empty attrs leaving two spaces.
                    _builder.Append("<td id='" + this.LstTblRows[i].LstTblCells[j].id + "' " + this.LstTblRows[i].LstTblCells[j].attrs + " style='" + this.LstTblRows[i].LstTblCells[j].style + "'>" + this.LstTblRows[i].LstTblCells[j].text + "</td>");
                }
                _builder.Append("</tr>");
            }

            _builder.Append("</table>");
            return _builder.ToString();
        }
    }
}//namespace ends

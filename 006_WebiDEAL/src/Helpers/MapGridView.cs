/*
 * Renders a two-column HTML table that pairs each destination column with its mapped source
 * column, as an HtmlHelper extension returning the markup as a string. For every item, both
 * selectors are read and encoded into hidden inputs and visible text. A jQuery snippet is then
 * appended that wires hover and single-row selection for that row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections;
using System.Text;

namespace WebiDEAL.Helpers
{
    public static class MapGridView
    {
        public static string MappingGrid<T>(this HtmlHelper html, IEnumerable<T> Collection, Func<T, string> DestColmn, Func<T, string> SourceColmn)
        {
            StringBuilder str = new StringBuilder();

            str.Append("<table class='table table-bordered table-hover' width='100%' cellspacing='0'  cellpadding='0' border='1' bordercolor='#9aa8b2' id=\"TblMap\"" +
                                "><tr class='tr1' id=\"TblHeader\"><th>Destination Columns</th><th>Mapped Columns</th></tr>");
            // The counter gives each row a distinct id, TrMap0, TrMap1 and so on, which that row's
            // script uses to attach its handlers.
            int i = 0;
            foreach (var t in Collection)
            {
                // The hidden inputs share the names DestColmnName and MapColmnName across rows, so
                // a posted form carries both lists in row order; values are attribute-encoded and
                // text is HTML-encoded.
                str.Append("<tr class='tr2' id=\"TrMap" + i + "\"><td>" + "<input type=\"hidden\" name=\"DestColmnName\" id=\"DestColmnName\" value=\"" +
                            HttpUtility.HtmlAttributeEncode(DestColmn(t)) + "\"  />" + HttpUtility.HtmlEncode(DestColmn(t)) + "</td><td>" + "<input type=\"hidden\" name=\"MapColmnName\" id=\"HidMapColmnName\" value=\"" + HttpUtility.HtmlAttributeEncode(SourceColmn(t)) + "\" /><span id=\"SpMapColumnName\">" +
                            HttpUtility.HtmlEncode(SourceColmn(t)) + "</td></tr>");
                // A click first clears ClsSelected from every row, so at most one row is marked
                // selected.
                str.AppendLine("<script type='text/javascript'>\r\n                        $(document).ready(function() {{\r\n                            " +
                                  "$('#TrMap" + i + "').mouseover(function() { $(this).addClass('ClsMouseOver') });\r\n                            " +
                                  "$('#TrMap" + i + "').mouseout(function() { $(this).removeClass('ClsMouseOver') });\r\n                            " +
                                  "$('#TrMap" + i + "').click(function() { $('.ClsSelected').removeClass('ClsSelected'); $(this).addClass('ClsSelected') });\r\n                        }});\r\n                    </script>");
                i++;
            }
            str.Append("</table>");

            return str.ToString();
        }
    }
}

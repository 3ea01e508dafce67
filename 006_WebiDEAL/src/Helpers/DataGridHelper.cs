/*
 * Renders a sequence of objects as an HTML table string through HtmlHelper extension methods. The
 * two shorter overloads pass nulls to the full one. The full overload falls back to the view's
 * model for data, to every public property of T for columns, and to the column names for headers.
 * The header row and each body row are written by separate helpers into one HtmlTextWriter over a
 * StringWriter, whose text is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using System.Collections;

namespace WebiDEAL.Helpers
{
    public static class DataGridHelper
    {
        public static string DataGrid<T>(this HtmlHelper helper)
        {
            return DataGrid<T>(helper, null, null, null);
        }
        public static string DataGrid<T>(this HtmlHelper helper, object data)
        {
            return DataGrid<T>(helper, data, null, null);
        }

        public static string DataGrid<T>(this HtmlHelper helper,  object data, string[] columns, string[] colmndisp)
        {
            // The count check runs only when both arrays are given. Otherwise the headers default
            // to the column names, so the counts match.
            if (colmndisp != null && columns != null && colmndisp.Count() != columns.Count())
                throw new Exception("No of columns and No of display column names should match!");

            // A non-null data argument must be an IEnumerable<T>, or this cast throws. A null
            // argument falls through to the view model.
            IEnumerable<T> collection = (IEnumerable<T>)data;
            if (collection == null) collection = (IEnumerable<T>)helper.ViewData.Model;
            if (columns == null)
                columns = typeof(T).GetProperties()
                    .Select(p => p.Name).ToArray();
            if (colmndisp == null)
                colmndisp = columns;

            HtmlTextWriter writer = new HtmlTextWriter(new System.IO.StringWriter());
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Thead);
            RenderHeader(helper, writer, colmndisp);
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
            foreach (var item in collection)
                RenderRow<T>(helper, writer, columns, item);
            writer.RenderEndTag();
            writer.RenderEndTag();

            string html = writer.InnerWriter.ToString();
            return html;
        }

        private static void RenderHeader(HtmlHelper helper, HtmlTextWriter writer, string[] columns)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (string col in columns)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                // Header names are HTML-encoded, so they show as literal text rather than markup.
                writer.Write(helper.Encode(col));
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private static void RenderRow<T>(HtmlHelper helper, HtmlTextWriter writer, string[] columns, T item)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (string col in columns)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                // Each column name is looked up by name as a public property of T for every cell.
                // A null value renders as an empty cell.
                object val = (typeof(T).GetProperty(col).GetValue(item, null) ?? string.Empty);
                writer.Write(helper.Encode(val.ToString()));
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}

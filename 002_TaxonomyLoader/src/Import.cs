/*
 * Holds one schema import (a namespace and a schema location) and turns a list of imports into
 * xsd:import lines. Relative locations are rewritten through the shared
 * TaxonomyLoading.SchemaNameRelPaths map, which is keyed by file name. Three fixed imports, for
 * the xbrldt schema and the numeric and non-numeric type schemas, are appended when the list has
 * not already produced them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TaxonomyLoader
{
    #region Import Class

    public class Import
    {
        private string impNs, impSchLoc;

        #region Properties

        public string ImpNs
        {
            get { return impNs; }
            set { impNs = value; }
        }
        public string ImpSchLoc
        {
            get { return impSchLoc; }
            set { impSchLoc = value; }
        }

        #endregion

        public static string GetImportString(List<Import> imports)
        {
            StringBuilder sb = new StringBuilder();
            // ImpSchLoc is dereferenced in this loop, so each import needs a non-null location.
            foreach (Import i in imports)
            {
                sb.Append("<xsd:import namespace=\"");
                sb.Append(i.ImpNs);
                sb.Append("\" schemaLocation=\"");
                // A location that starts with http is written unchanged. Any other location is cut
                // to its last '/' segment, for example "../base/core.xsd" becomes "core.xsd". That
                // name is replaced by its mapped path when the map knows it; otherwise the
                // location is kept as given.
                if (i.ImpSchLoc.StartsWith("http"))
                    sb.Append(i.ImpSchLoc);
                else
                {
                    string[] abc = i.ImpSchLoc.Split('/');
                    string fn = abc[abc.Length - 1];
                    if (TaxonomyLoading.SchemaNameRelPaths.ContainsKey(fn))
                        sb.Append(TaxonomyLoading.SchemaNameRelPaths[fn]);
                    else
                        sb.Append(i.ImpSchLoc);
                }
                sb.Append("\"/>");
                sb.Append(Environment.NewLine);
            }
            string x = sb.ToString();
            string dm = "<xsd:import namespace=\"http://xbrl.org/2005/xbrldt\" schemaLocation=\"http://www.xbrl.org/2005/xbrldt-2005.xsd\"/>" + Environment.NewLine;
            string dm1 = "<xsd:import namespace=\"http://www.xbrl.org/dtr/type/numeric\" schemaLocation=\"http://www.xbrl.org/dtr/type/numeric-2009-12-16.xsd\"/>" + Environment.NewLine;
            string dm2 = "<xsd:import namespace=\"http://www.xbrl.org/dtr/type/non-numeric\" schemaLocation=\"http://www.xbrl.org/dtr/type/nonNumeric-2009-12-16.xsd\"/>" + Environment.NewLine;
            // Contains compares the whole line, including its trailing newline, so a fixed import
            // is skipped only when it was written with exactly this namespace, location and line
            // ending.
            if (!x.Contains(dm))
                x += dm;
            if (!x.Contains(dm1))
                x += dm1;
            if (!x.Contains(dm2))
                x += dm2;

            return x;
        }
    }
    #endregion
}

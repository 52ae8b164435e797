using System;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.XtraUtils
{
    /// <summary>
    /// Helpers over a grid's column view: the SQL column list that follows the grid's columns, and
    /// extra decimal places for quantity columns.
    /// </summary>
    public static class ColumnViewUtils
    {
        /// <summary>
        /// The comma-separated column list for a SELECT that fetches what the view shows, e.g.
        /// "A.DocKey, A.DocNo, A.DocDate" for tablePrefix "A" ("" gives bare names). The
        /// includeFields come first and always (fields the code reads even when their columns are
        /// hidden); then each view column with a field name, in collection order, when it is
        /// visible or, with allColumns, when it is offered in the customization form. Fields in
        /// excludeFields (unbound or computed ones) never appear, and none appears twice; names
        /// are compared ignoring case. Either array may be null. No columns give "".
        /// </summary>
        public static string BuildSQLColumnListFromColumnView(ColumnView colView, string tablePrefix, bool allColumns, string[] includeFields, string[] excludeFields)
        {
            List<string> fields = new List<string>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            HashSet<string> excluded = new HashSet<string>(excludeFields ?? new string[0], StringComparer.OrdinalIgnoreCase);

            if (includeFields != null)
            {
                foreach (string field in includeFields)
                {
                    if (!string.IsNullOrEmpty(field) && !excluded.Contains(field) && seen.Add(field))
                        fields.Add(field);
                }
            }

            if (colView != null)
            {
                foreach (GridColumn col in colView.Columns)
                {
                    string field = col.FieldName;
                    if (string.IsNullOrEmpty(field) || excluded.Contains(field))
                        continue;
                    if (col.VisibleIndex > -1 || (allColumns && col.OptionsColumn.ShowInCustomizationForm))
                    {
                        if (seen.Add(field))
                            fields.Add(field);
                    }
                }
            }

            string prefix = string.IsNullOrEmpty(tablePrefix) ? "" : tablePrefix + ".";
            for (int i = 0; i < fields.Count; i++)
                fields[i] = prefix + fields[i];
            return string.Join(", ", fields.ToArray());
        }

        /// <summary>
        /// Gives the columns' decimal editors extraDecimal more places than the configured ones
        /// (0 takes them back). Only an editor whose display format is a DecimalNumberFormatInfo
        /// is changed; other columns are left as they are.
        /// </summary>
        public static void SetExtraDecimal(int extraDecimal, params GridColumn[] columns)
        {
            if (columns == null)
                return;
            foreach (GridColumn col in columns)
            {
                if (col != null && col.ColumnEdit != null && col.ColumnEdit.DisplayFormat != null &&
                    col.ColumnEdit.DisplayFormat.Format is DecimalNumberFormatInfo)
                {
                    ((DecimalNumberFormatInfo)col.ColumnEdit.DisplayFormat.Format).ExtraDecimal = extraDecimal;
                }
            }
        }
    }
}

using System.Collections.Generic;
using System.Data;

namespace CYDETOR.TelroNex.ImportExport.Xml
{
    /// <summary>
    /// Reads the data of an XML file made by the exporter for the import screen. The document
    /// converters use it to remember which columns the incoming document carries, so that columns
    /// it omits keep their saved values (see XMLDocumentSaveData.UpdateRow).
    /// </summary>
    public class XMLConverter
    {
        /// <summary>
        /// Adds to columns the name of each column of table that is not in it yet (a new list when
        /// columns is null).
        /// </summary>
        public static void ConvertDataColumnToList(ref List<string> columns, DataTable table)
        {
            if (columns == null)
                columns = new List<string>();
            foreach (DataColumn col in table.Columns)
            {
                if (!columns.Contains(col.ColumnName))
                    columns.Add(col.ColumnName);
            }
        }
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace CYDETOR.TelroNex.DBSyncFile
{
    /// <summary>
    /// Writes the file a Pocket PC imports in one synchronization, as lines of tab-separated
    /// text: "DATABASE" with the device database, "PROPERTY" with section, key and value,
    /// "DELETEALL" with a table emptied first, "LIST" with the table whose rows follow, and each
    /// row as its action and values in the order the Add...Row call gives them.
    /// </summary>
    public sealed class SyncFileWriter : IDisposable
    {
        private readonly string myFileName;
        private StreamWriter myWriter;

        /// <summary>
        /// Creates or overwrites fileName; IsOpen tells whether that worked.
        /// </summary>
        public SyncFileWriter(string fileName)
        {
            myFileName = fileName;
            try
            {
                myWriter = new StreamWriter(fileName, false, Encoding.UTF8);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        public bool IsOpen
        {
            get { return myWriter != null; }
        }

        public void SetDatabase(string dbPath)
        {
            WriteLine("DATABASE", dbPath);
        }

        public void SetProperty(string section, string key, string value)
        {
            WriteLine("PROPERTY", section, key, value);
        }

        public void AddDeleteAll(string tableName)
        {
            WriteLine("DELETEALL", tableName);
        }

        public ListWriter AddList(Table table)
        {
            WriteLine("LIST", table.ToString());
            return new ListWriter(this);
        }

        /// <summary>
        /// Closes the file and gives the files to copy to the device: this one, or none when it
        /// could not be created.
        /// </summary>
        public string[] GetFilesToCopy()
        {
            if (!IsOpen)
                return new string[0];
            myWriter.Flush();
            myWriter.Close();
            myWriter = null;
            return new string[] { myFileName };
        }

        public void Dispose()
        {
            if (myWriter != null)
                myWriter.Close();
            myWriter = null;
        }

        internal void WriteLine(string kind, params object[] values)
        {
            StringBuilder line = new StringBuilder(kind);
            foreach (object value in values)
                line.Append('\t').Append(ToText(value));
            myWriter.WriteLine(line.ToString());
        }

        private static string ToText(object value)
        {
            string text;
            if (value is DateTime)
                text = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            else if (value is IFormattable)
                text = ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture);
            else
                text = value == null ? "" : value.ToString();
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }
    }

    /// <summary>
    /// The rows of one table of a sync file: each Add...Row writes its action and values; each
    /// AddDelete...Row writes a Delete with the row's key values.
    /// </summary>
    public sealed class ListWriter
    {
        private readonly SyncFileWriter myFile;

        internal ListWriter(SyncFileWriter file)
        {
            myFile = file;
        }

        private void AddRow(RowAction action, object[] values)
        {
            object[] line = new object[values.Length + 1];
            line[0] = action;
            values.CopyTo(line, 1);
            myFile.WriteLine("ROW", line);
        }

        public void AddRegistryRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddCurrencyRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddTermsRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddSalesAgentRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddCustomerRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddSupplierRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddItemRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddItemPriceRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddPriceHistRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddAgeMastRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddAgeDtlRow(RowAction action, params object[] values) { AddRow(action, values); }
        public void AddStockStatusRow(RowAction action, params object[] values) { AddRow(action, values); }

        public void AddDeleteSalesAgentRow(params object[] keys) { AddRow(RowAction.Delete, keys); }
        public void AddDeleteCustomerRow(params object[] keys) { AddRow(RowAction.Delete, keys); }
        public void AddDeleteSupplierRow(params object[] keys) { AddRow(RowAction.Delete, keys); }
        public void AddDeleteItemRow(params object[] keys) { AddRow(RowAction.Delete, keys); }
        public void AddDeleteItemPriceRow(params object[] keys) { AddRow(RowAction.Delete, keys); }
        public void AddDeletePriceHistRow(params object[] keys) { AddRow(RowAction.Delete, keys); }
        public void AddDeletePDChequeRow(params object[] keys) { AddRow(RowAction.Delete, keys); }
    }
}

using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.SerialNumber2
{
    [LocalizableString]
    public enum FormImportSerialNumberStringId
    {
        [DefaultString("Import Serial Numbers")]
        Caption,
        [DefaultString("Text files (*.txt;*.csv)|*.txt;*.csv|All files (*.*)|*.*")]
        FileFilter,
        [DefaultString("Line {0}: {1}")]
        ErrorMessage_Line
    }

    /// <summary>
    /// Serial numbers for a document line read from a text file: one serial number, or a range
    /// "from,to" (comma, tab or semicolon between), a line; blank lines are skipped. Each line
    /// becomes a row shaped like the entry form's serial number table, with FromSerialNo,
    /// ToSerialNo (empty for one number) and Count, the range checked as the entry form checks
    /// it (same length and prefix). ShowDialog asks for the file; SerialNumberTable holds the rows.
    /// </summary>
    public class FormImportSerialNumber : IDisposable
    {
        private readonly DataTable mySerialNoTable;
        private DataTable myResult;

        public FormImportSerialNumber(DBSetting dbSetting, DataTable serialNoTable)
        {
            mySerialNoTable = serialNoTable;
        }

        public DataTable SerialNumberTable
        {
            get { return myResult; }
        }

        public DialogResult ShowDialog()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = Localizer.GetString(FormImportSerialNumberStringId.Caption);
                dialog.Filter = Localizer.GetString(FormImportSerialNumberStringId.FileFilter);
                if (dialog.ShowDialog() != DialogResult.OK)
                    return DialogResult.Cancel;
                try
                {
                    myResult = Read(File.ReadAllLines(dialog.FileName));
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return DialogResult.Cancel;
                }
                return DialogResult.OK;
            }
        }

        /// <summary>
        /// The rows of the lines given (see the class); an AppException names the first line that
        /// does not read.
        /// </summary>
        public DataTable Read(string[] lines)
        {
            DataTable result = mySerialNoTable.Clone();
            for (int i = 0; i < lines.Length; i++)
            {
                string[] parts = lines[i].Split(new char[] { ',', '\t', ';' });
                string from = parts[0].Trim();
                string to = parts.Length > 1 ? parts[1].Trim() : string.Empty;
                if (from.Length == 0 && to.Length == 0)
                    continue;
                long count;
                try
                {
                    count = to.Length == 0 ? 1 : SerialNumberHelper.GetCount(from, to, true);
                }
                catch (AppException ex)
                {
                    throw new AppException(Localizer.GetString(FormImportSerialNumberStringId.ErrorMessage_Line, i + 1, ex.Message));
                }
                if (count < 1)
                    throw new AppException(Localizer.GetString(FormImportSerialNumberStringId.ErrorMessage_Line, i + 1, lines[i]));
                DataRow row = result.NewRow();
                row["FromSerialNo"] = from;
                row["ToSerialNo"] = to.Length == 0 ? (object)DBNull.Value : to;
                if (result.Columns.Contains("Count"))
                    row["Count"] = count;
                result.Rows.Add(row);
            }
            return result;
        }

        public void Dispose() { }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// The K.I.V. folder: the login user's documents kept in the TempDocument table (saved with
    /// "Save in K.I.V." or by auto-save). Edit reopens the selected one through the handler that
    /// Startup registered for its document type; Delete drops it. Written from its callers (the main
    /// window's Open K.I.V. Folder command and its check at start, and Startup's registrations).
    /// </summary>
    public class FormTempDocument : DevExpress.XtraEditors.XtraForm
    {
        private static readonly Dictionary<string, EditTempDocumentDelegate> myEditDelegates = new Dictionary<string, EditTempDocumentDelegate>();

        private readonly DBSetting myDBSetting;
        private readonly DataGridView gridDocument = new DataGridView();

        /// <summary>
        /// Registers the method that reopens a kept document of docType (its two-letter code); a
        /// second registration of the same code replaces the first.
        /// </summary>
        public static void RegisterEditTempDocumentDelegate(string docType, EditTempDocumentDelegate editDelegate)
        {
            myEditDelegates[docType] = editDelegate;
        }

        /// <summary>
        /// Opens the K.I.V. folder when the login user has documents kept in it.
        /// </summary>
        public static void CheckTempDocument(DBSetting dbSetting)
        {
            DataTable table = TempDocument.Create(dbSetting).LoadTable();
            if (table == null || table.Rows.Count == 0)
                return;
            using (FormTempDocument form = new FormTempDocument(dbSetting, table))
                form.ShowDialog();
        }

        public FormTempDocument(DBSetting dbSetting)
            : this(dbSetting, TempDocument.Create(dbSetting).LoadTable())
        {
        }

        private FormTempDocument(DBSetting dbSetting, DataTable table)
        {
            myDBSetting = dbSetting;
            Text = "K.I.V. Folder";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(640, 360);
            gridDocument.SetBounds(8, 8, 624, 312);
            gridDocument.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            gridDocument.ReadOnly = true;
            gridDocument.AllowUserToAddRows = false;
            gridDocument.AllowUserToDeleteRows = false;
            gridDocument.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gridDocument.MultiSelect = false;
            gridDocument.DataSource = table;
            gridDocument.CellDoubleClick += delegate { EditDocument(); };
            Button edit = new Button { Text = "Edit" };
            Button delete = new Button { Text = "Delete" };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            edit.SetBounds(395, 328, 75, 24);
            delete.SetBounds(476, 328, 75, 24);
            close.SetBounds(557, 328, 75, 24);
            edit.Anchor = delete.Anchor = close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            edit.Click += delegate { EditDocument(); };
            delete.Click += delegate { DeleteDocument(); };
            CancelButton = close;
            Controls.AddRange(new Control[] { gridDocument, edit, delete, close });
        }

        private DataRow FocusedRow
        {
            get
            {
                DataGridViewRow row = gridDocument.CurrentRow;
                return row == null ? null : ((DataRowView)row.DataBoundItem).Row;
            }
        }

        private void EditDocument()
        {
            DataRow row = FocusedRow;
            if (row == null)
                return;
            EditTempDocumentDelegate editDelegate;
            if (!myEditDelegates.TryGetValue(row["DocType"].ToString(), out editDelegate))
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, "No screen opens a kept document of type " + row["DocType"] + ".");
                return;
            }
            Close();
            editDelegate(myDBSetting, CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
        }

        private void DeleteDocument()
        {
            DataRow row = FocusedRow;
            if (row == null)
                return;
            if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(this, "Delete the kept document " + row["DocNo"] + "?"))
                return;
            TempDocument.Delete(myDBSetting, CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            row.Delete();
            row.AcceptChanges();
        }
    }
}

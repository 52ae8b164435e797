using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// The purchase documents' Edit Master Data window (each Find window's Edit Data button starts it
    /// through ThreadForm with the document command and the table its GetDocumentInfoTable gave):
    /// the selected documents' master fields in an editable grid, with the key columns read-only;
    /// Save hands the table back to the command's SaveDocumentInfoTable (InvoicingCommonCommand). Written from those
    /// callers; each document's window names its command.
    /// </summary>
    public abstract class FormEditPurchaseDocumentData : DevExpress.XtraEditors.XtraForm
    {
        private readonly DataTable myTable;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;

        private readonly CYDETOR.TelroNex.Invoicing.InvoicingCommonCommand myCommand;

        protected FormEditPurchaseDocumentData(string caption, CYDETOR.TelroNex.Invoicing.InvoicingCommonCommand command, DataTable table)
        {
            myCommand = command;
            myTable = table;
            InitializeComponent(caption);
        }

        /// <summary>Saves the edited table through the document's command.</summary>
        protected virtual void Save(DataTable table)
        {
            myCommand.SaveDocumentInfoTable(table);
        }

        /// <summary>The table edited; its key and number columns stay as loaded.</summary>
        public DataTable Table
        {
            get { return myTable; }
        }

        private void InitializeComponent(string caption)
        {
            gridControl = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridView.GridControl = gridControl;
            gridControl.MainView = gridView;
            gridControl.Dock = DockStyle.Fill;
            gridControl.DataSource = myTable;
            foreach (string readOnly in new string[] { "DocKey", "DocNo" })
            {
                if (myTable != null && myTable.Columns.Contains(readOnly))
                    myTable.Columns[readOnly].ReadOnly = true;
            }
            Panel panelButtons = new Panel();
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            sbtnSave.Text = "&Save";
            sbtnSave.SetBounds(8, 8, 80, 24);
            sbtnSave.Click += new EventHandler(sbtnSave_Click);
            sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            sbtnCancel.Text = "&Cancel";
            sbtnCancel.SetBounds(96, 8, 80, 24);
            sbtnCancel.DialogResult = DialogResult.Cancel;
            sbtnCancel.Click += delegate { Close(); };
            panelButtons.Controls.AddRange(new Control[] { sbtnSave, sbtnCancel });
            Controls.Add(gridControl);
            Controls.Add(panelButtons);
            CancelButton = sbtnCancel;
            Name = GetType().Name;
            Text = caption;
            ClientSize = new System.Drawing.Size(760, 420);
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            gridView.CloseEditor();
            gridView.UpdateCurrentRow();
            try
            {
                Save(myTable);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
    }
}

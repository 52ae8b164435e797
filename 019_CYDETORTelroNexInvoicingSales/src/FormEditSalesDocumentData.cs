using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// The plain Edit Master Data window the sales documents' Find windows open (by the
    /// document's own FormEditXxxData name) where the document's own one is not part of the
    /// project: the selected documents' info table in a grid, saved through the command's
    /// SaveDocumentInfoTable (as FormEditQuotationData saves).
    /// </summary>
    public class FormEditSalesDocumentData : Form
    {
        private readonly InvoicingCommonCommand myCommand;
        private readonly DataGridView myGrid = new DataGridView();

        public FormEditSalesDocumentData(string caption, InvoicingCommonCommand command, DataTable table)
        {
            myCommand = command;
            Text = caption;
            Size = new Size(800, 480);
            StartPosition = FormStartPosition.CenterScreen;
            Icon = CYDETOR.TelroNex.Application.Icon;

            myGrid.Dock = DockStyle.Fill;
            myGrid.AllowUserToAddRows = false;
            myGrid.AllowUserToDeleteRows = false;
            myGrid.DataSource = table;
            if (table != null)
            {
                // The keys and numbers identify the documents; only the other fields are edited.
                foreach (string key in new string[] { "DocKey", "DocNo" })
                    if (table.Columns.Contains(key))
                        table.Columns[key].ReadOnly = true;
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.Click += delegate { Close(); };
            Button btnSave = new Button();
            btnSave.Text = "Save";
            btnSave.Click += delegate { if (Save()) Close(); };
            buttons.Controls.Add(btnClose);
            buttons.Controls.Add(btnSave);
            CancelButton = btnClose;

            Controls.Add(myGrid);
            Controls.Add(buttons);
        }

        /// <summary>Saves the edited table through the command; an error is shown and false returned.</summary>
        public bool Save()
        {
            myGrid.EndEdit();
            BindingContext[myGrid.DataSource].EndCurrentEdit();
            try
            {
                myCommand.SaveDocumentInfoTable((DataTable)myGrid.DataSource);
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            return true;
        }
    }
}

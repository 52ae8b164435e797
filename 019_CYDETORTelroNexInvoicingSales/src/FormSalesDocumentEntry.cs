using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// The plain entry window the sales documents' command windows open (by the document's own
    /// FormXxxEntry name) where the document's own entry window is not part of the project: the
    /// master row's main fields and the detail lines, bound to the document's tables, and Save /
    /// Close. A viewed document is read-only. Saving goes through the document's own Save, so its
    /// rules (numbering, validation, posting) apply.
    /// </summary>
    public class FormSalesDocumentEntry : Form
    {
        /// <summary>The master columns shown, in this order, where the document has them.</summary>
        public static readonly string[] MasterFields = new string[] {
            "DocNo", "DocDate", "DebtorCode", "DebtorName", "Description", "SalesAgent", "CurrencyCode", "Total", "NetTotal" };

        private readonly System.Action mySave;
        private readonly DataGridView myDetailGrid = new DataGridView();
        private readonly Button myBtnSave = new Button();
        private readonly Button myBtnClose = new Button();

        public FormSalesDocumentEntry(string caption, DataTable master, DataTable detail, bool readOnly, System.Action save)
        {
            mySave = save;
            Text = caption;
            Size = new Size(800, 560);
            StartPosition = FormStartPosition.CenterScreen;
            Icon = CYDETOR.TelroNex.Application.Icon;

            TableLayoutPanel fields = new TableLayoutPanel();
            fields.Dock = DockStyle.Top;
            fields.AutoSize = true;
            fields.ColumnCount = 2;
            if (master != null)
            {
                foreach (string name in MasterFields)
                {
                    if (!master.Columns.Contains(name))
                        continue;
                    Label label = new Label();
                    label.Text = master.Columns[name].Caption;
                    label.AutoSize = true;
                    TextBox box = new TextBox();
                    box.Name = "txt" + name;
                    box.Width = 300;
                    box.ReadOnly = readOnly;
                    box.DataBindings.Add("Text", master, name, true, DataSourceUpdateMode.OnValidation);
                    fields.Controls.Add(label);
                    fields.Controls.Add(box);
                }
            }

            myDetailGrid.Dock = DockStyle.Fill;
            myDetailGrid.ReadOnly = readOnly;
            myDetailGrid.AllowUserToAddRows = !readOnly;
            myDetailGrid.AllowUserToDeleteRows = !readOnly;
            myDetailGrid.DataSource = detail;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            myBtnClose.Text = "Close";
            myBtnClose.Click += delegate { Close(); };
            myBtnSave.Text = "Save";
            myBtnSave.Enabled = !readOnly && save != null;
            myBtnSave.Click += delegate { SaveDocument(); };
            buttons.Controls.Add(myBtnClose);
            buttons.Controls.Add(myBtnSave);
            CancelButton = myBtnClose;

            Controls.Add(myDetailGrid);
            Controls.Add(fields);
            Controls.Add(buttons);
        }

        /// <summary>Ends the edits, saves the document and closes; an error is shown and the window stays.</summary>
        public bool SaveDocument()
        {
            Validate();
            myDetailGrid.EndEdit();
            try
            {
                mySave();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            DialogResult = DialogResult.OK;
            Close();
            return true;
        }
    }
}

using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Asks which project a document's purchase cost is reallocated to, when "reallocate purchase
    /// by project" is switched on. The choice is the document master's project number column named
    /// by the caller (ReallocatePurchaseByProjectNo, one project); OK writes it, Cancel leaves the
    /// column as it was.
    /// </summary>
    public class FormSelectReallocatePurchaseByProjectNo : XtraForm
    {
        private readonly DataTable myMasterTable;
        private readonly string myColumnName;
        private readonly LookUpEdit luProjNo = new LookUpEdit();

        public FormSelectReallocatePurchaseByProjectNo(DBSetting dbSetting, DataTable masterTable, string columnName)
        {
            myMasterTable = masterTable;
            myColumnName = columnName;

            Text = "Reallocate Purchase by Project";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Label lblProjNo = new Label();
            lblProjNo.Text = "Project No.";
            lblProjNo.SetBounds(8, 12, 80, 20);
            luProjNo.SetBounds(92, 10, 200, 20);
            SimpleButton btnOK = new SimpleButton();
            btnOK.Text = "OK";
            btnOK.SetBounds(136, 42, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(217, 42, 75, 23);
            Controls.AddRange(new Control[] { lblProjNo, luProjNo, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(300, 74);

            if (dbSetting != null)
                ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(dbSetting).ProjectLookupEditBuilder).BuildLookupEdit(luProjNo.Properties, dbSetting);
            DataRow row = MasterRow;
            if (row != null && row.Table.Columns.Contains(myColumnName))
                luProjNo.EditValue = row[myColumnName];
        }

        private DataRow MasterRow
        {
            get { return myMasterTable != null && myMasterTable.Rows.Count > 0 ? myMasterTable.Rows[0] : null; }
        }

        /// <summary>The chosen project number, or DBNull when none is chosen.</summary>
        public object ProjNo
        {
            get { return luProjNo.EditValue == null || luProjNo.EditValue.ToString().Length == 0 ? DBNull.Value : luProjNo.EditValue; }
            set { luProjNo.EditValue = value; }
        }

        /// <summary>Writes the chosen project to the master row's column.</summary>
        public void Apply()
        {
            DataRow row = MasterRow;
            if (row != null && row.Table.Columns.Contains(myColumnName))
                row[myColumnName] = ProjNo;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Apply();
            DialogResult = DialogResult.OK;
        }
    }
}

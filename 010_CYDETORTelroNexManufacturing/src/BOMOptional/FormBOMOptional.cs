/*
 * Lists a BOM item's optional components in a grid and pre-ticks those already recorded against
 * the given document, copying their stored quantities. Ticking a row fills an empty Qty with the
 * quantity passed in, and unticking clears it. Callers can read HvBOMOptional and DtblBOMOptional
 * afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.XtraUtils;


namespace CYDETOR.TelroNex.Manufacturing.BOMOptional
{
    public partial class FormBOMOptional : DevExpress.XtraEditors.XtraForm
    {
        private bool myHvBOMOptional = false;
        private decimal myDefaultQty = 0;
        private DataTable myDtblBOMOptional;
        public bool HvBOMOptional
        {
            get { return myHvBOMOptional; }
        }
        public DataTable DtblBOMOptional
        {
            get { return myDtblBOMOptional; }
        }

        public FormBOMOptional(string BOMItemCode, DBSetting aDBSetting, decimal Qty, DataTable dtblASMBOMOptional, Object docKey)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            this.Text = this.Text + " - " + BOMItemCode;

            myDefaultQty = Qty;

            myDtblBOMOptional = BOMOptionalCommandSQL.GetBOMOptional(BOMItemCode, aDBSetting);
            foreach (DataRow dr in myDtblBOMOptional.Rows)
            {
                dr.BeginEdit();
                // Only the first row matching both BOMOptionalKey and DocKey supplies the
                // quantity.
                DataRow[] drs = dtblASMBOMOptional.Select("BOMOptionalKey=" + CYDETOR.Data.Convert.ToInt64(dr["BOMOptionalKey"]) + " AND DocKey=" + CYDETOR.Data.Convert.ToInt64(docKey));
                if (drs.Length > 0)
                {
                    dr["Tick"] = "T";
                    dr["Qty"] = CYDETOR.Data.Convert.ToDecimal(drs[0]["Qty"]);
                }
                dr.EndEdit();
                // Accepting changes makes the preloaded ticks count as original values, so later
                // row states reflect only the user's edits.
                dr.AcceptChanges();
            }

            gCtlBOMOptional.DataSource = myDtblBOMOptional;
            // False when the item has no optional rows.
            myHvBOMOptional = myDtblBOMOptional.Rows.Count > 0;
        }

        private void repositoryChkedtTick_CheckedChanged(object sender, EventArgs e)
        {
            // Commits the checkbox's pending value to the row first; otherwise the Tick read below
            // could still hold the old value.
            GridViewUtils.UpdateData(gvBOMOptional);

            DataRow dr = gvBOMOptional.GetDataRow(gvBOMOptional.FocusedRowHandle);
            if (dr["Tick"].ToString() == "T")
            {
                if (dr["Qty"] == System.DBNull.Value)
                    dr["Qty"] = myDefaultQty;
            }
            else
                dr["Qty"] = System.DBNull.Value;
        }
    }
}

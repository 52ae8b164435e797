/*
 * Shows a caller-supplied table of documents in a read-only grid and lets the user drill down into
 * the source document of the focused row. Drill-down starts from the View button or a left
 * double-click on a data row, and both paths need the SYS_BHV_DRILLDOWN access right. Refresh
 * re-runs the inquiry through an IRASFormHelper over the date range given at construction and
 * rebinds the grid to the helper's table.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using CYDETOR.XtraUtils;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

#endregion

namespace CYDETOR.TelroNex.Iras
{
    [SingleInstanceThreadForm()]
    public partial class FormShowNullTaxType : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Kept only so RefreshGrid can repeat the inquiry over the same range.
        /// </summary>
        protected DateTime myFromDate, myToDate;

        DBSetting myDBSetting;
        IRASFormHelper myFormHelper;
        MouseDownHelper myMouseDownHelper;

        public FormShowNullTaxType(DBSetting dbSetting, DataTable verifyTaxType, DateTime fromDate, DateTime toDate)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;
            myDBSetting = dbSetting;
            myFormHelper = IRASFormHelper.Create(dbSetting);
            myFromDate = fromDate;
            myToDate = toDate;
            // Records which mouse button went down, so the double-click handler can ignore
            // non-left double-clicks.
            this.myMouseDownHelper = new MouseDownHelper();
            this.myMouseDownHelper.Init(this.gvVerifyTaxType);
            CustomizeGridLayout customizeLayout = new CustomizeGridLayout(myDBSetting, Name, this.gvVerifyTaxType);
            // The first rows come straight from the caller's table; only a refresh switches the
            // grid to the helper's table.
            this.gridVerifyTaxType.DataSource = verifyTaxType;
        }

        void ViewSource()
        {
            try
            {
                // If there are no rows in the grid return
                if (gvVerifyTaxType.RowCount == 0)
                    return;

                // Get the focused row
                DataRow dr = gvVerifyTaxType.GetDataRow(gvVerifyTaxType.FocusedRowHandle);

                // If no row is selected, return
                if (dr == null)
                    return;

                string sourceType = dr["SourceType"].ToString();
                // SourceKey comes from the underlying row even though no grid column shows it, so
                // the bound table must carry that column.
                long sourceKey = CYDETOR.Data.Convert.ToInt64(dr["SourceKey"]);

                DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
            }
            catch (Exception ex)
            {
                // A missing column or a failed open is reported here instead of being thrown to
                // the caller.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void RefreshGrid()
        {
            // The grid stays unbound while the inquiry runs; nothing here catches an exception, so
            // a failure leaves it empty.
            gridVerifyTaxType.DataSource = null;
            this.myFormHelper.Inquire(this.myFromDate, this.myToDate, false, true);
            this.myFormHelper.RefreshTaxTypeListing();
            gridVerifyTaxType.DataSource = this.myFormHelper.dtVerifyTaxType;
        }

        private void sbtnView_Click(object sender, EventArgs e)
        {
            // Without the right, clicking View does nothing and shows no message.
            if (UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                ViewSource();
        }

        private void gvTaxType_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            //To cater when header is clicked 
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender);
            // Double-clicks on a header or an empty area are not row hits and are ignored.
            if (info.InRow)
            {
                if (UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                    ViewSource();
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            RefreshGrid();
        }
    }
}

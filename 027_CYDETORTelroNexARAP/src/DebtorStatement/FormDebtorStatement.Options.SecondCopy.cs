/*
 * Event handlers and helpers for the debtor statement form. They gate report drill-down by the
 * SYS_BHV_DRILLDOWN right, run the OnFormInitialize script hook on load, and switch between basic
 * and advanced criteria panels while carrying entered values across. They also open the advanced
 * options dialog, send batch mail, scale layout values and persist settings on dispose. Most
 * handlers share myCriteria and the barbtnViewSourceDoc button, and SaveCriteria runs before any
 * step that reads myCriteria's filters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
    public partial class FormDebtorStatement : XtraForm
	{
        #region barManager1_QueryShowPopupMenu
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            // Only the report grid's popup menu is handled here; other menus open unchanged.
            if (e.Menu != popupMenuReport)
            {
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            // The new view is only a starting value passed by ref, so GetGridHitInfo can set the
            // view that was actually hit.
            DevExpress.XtraGrid.Views.Grid.GridView view = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gctrReport, ref view);

            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            // On a data row of any detail view except gvDebtor and the aging master, the menu
            // opens with the source-document button. A miss that is not a header area opens it
            // with the button hidden. A right-click on the column or group panel cancels the menu.
            if (hitInfo.InRow && view != gvDebtor && view.Name != gvAgingMaster.Name)
            {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
            {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        } 
        #endregion

        #region gvPDCPayment_DoubleClick & gvPDCPayment_FocusedRowChanged
        private void gvPDCPayment_DoubleClick(object sender, EventArgs e) {
            // Ignores double-clicks not made with the left mouse button, as recorded by
            // myMouseDownHelper.
            if (myMouseDownHelper.IsLeftMouseDown == false) {
                return;
            }

            // Drill-down needs both a hit on a data row and the SYS_BHV_DRILLDOWN right; a
            // double-click on a header or empty area does nothing.
            if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                GoToDocument();
            }
        }

        private void gvPDCPayment_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // An empty view disables the source-document button. The null check avoids an
            // exception if the bar item is not yet assigned.
            bool hasRow = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;

            if (barbtnViewSourceDoc != null) {
                barbtnViewSourceDoc.Enabled = hasRow;
            }
        }

        private void gvAgingDetail_DoubleClick(object sender, EventArgs e) {
            if (myMouseDownHelper.IsLeftMouseDown == false) {
                return;
            }

            // Same drill-down rule as the PDC payment grid: left button, row hit and access right.
            if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                GoToDocument();
            }
        }

        private void gvAgingDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // Disables the shared source-document button when the aging detail view has no rows.
            bool hasRow = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;

            if (barbtnViewSourceDoc != null) {
                barbtnViewSourceDoc.Enabled = hasRow;
            }
        } 
        #endregion

        #region gvPDCRefund_DoubleClick & gvPDCRefund_FocusedRowChanged
        private void gvPDCRefund_DoubleClick(object sender, EventArgs e) {
            if (myMouseDownHelper.IsLeftMouseDown == false) {
                return;
            }

            // Same drill-down rule applied to the PDC refund grid.
            if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                GoToDocument();
            }
        }

        private void gvPDCRefund_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // Keeps the shared button's enabled state in step with whether the refund view has
            // rows.
            bool hasRow = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;

            if (barbtnViewSourceDoc != null) {
                barbtnViewSourceDoc.Enabled = hasRow;
            }
        }  
        #endregion

        #region FormDebtorStatement_Load
        private void FormDebtorStatement_Load(object sender, EventArgs e)
        {
            // 主表及主表按钮
            ToggleGridButtons();

            // The script receives the criteria panels, bottom panel, tab control, report grid,
            // form and statement object, so it can adjust them once button states are set. The
            // Type array selects the OnFormInitialize overload taking these arguments.
            FormInitializeEventArgs e2 = new FormInitializeEventArgs(pnAdvancedCriteria, pnBasicCriteria, panelBottom, tabControl1, gctrReport, this, myDebtorStatement);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e2.GetType() }, new object[] { e2 });
        } 
        #endregion

        #region barbtnSwitchOptions_ItemClick
        private void barbtnSwitchOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // 把已输入的日期带过去相应均区间
            if (!pnAdvancedCriteria.Visible)
            {
                // The "2" controls sit on the basic panel, so dates typed there are copied to the
                // advanced controls, and the reverse when the advanced panel is showing.
                dateEditFrom.DateTime = dateEditFrom2.DateTime;
                dateEditTo.DateTime = dateEditTo2.DateTime;
            }
            else
            {
                dateEditFrom2.DateTime = dateEditFrom.DateTime;
                dateEditTo2.DateTime = dateEditTo.DateTime;
            }

            // Saves the current panel's selections into myCriteria first, so the filters applied
            // to the other panel's selectors below are up to date.
            SaveCriteria();
            this.SuspendLayout();

            // AdvancedOptions true means the advanced panel is showing, so this branch switches to
            // basic and the caption then offers advanced.
            if (myCriteria.AdvancedOptions)
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
                myCriteria.AdvancedOptions = false;
                // 加载筛选器
                ucDebtorSelector2.ApplyFilter(myCriteria.DebtorFilter);
                // 把已选的值带过去相应的下拉项
                this.chkedtShowCriteria2.Checked = this.chkedtShowCriteria.Checked;
                this.cbSortBy2.SelectedIndex = this.cbSortBy.SelectedIndex;
                this.cbNormalKnockOff2.SelectedIndex = this.cbNormalKnockOff.SelectedIndex;
                this.cbStatementType2.SelectedIndex = this.cbStatementType.SelectedIndex;
            }
            else
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
                myCriteria.AdvancedOptions = true;
                // SetModuleFeature runs only when entering the advanced panel, before its
                // selectors are loaded.
                SetModuleFeature();
                // 加载筛选器
                ucDebtorSelector1.ApplyFilter(myCriteria.DebtorFilter);
                ucSalesAgentSelector1.ApplyFilter(myCriteria.SalesAgentFilter);
                ucAreaSelector1.ApplyFilter(myCriteria.AreaFilter);
                ucCurrencySelector1.ApplyFilter(myCriteria.CurrencyFilter);
                ucDebtorTypeSelector1.ApplyFilter(myCriteria.DebtorTypeFilter);
                // 把已选的值带过去相应的下拉项
                this.chkedtShowCriteria.Checked = this.chkedtShowCriteria2.Checked;
                // Selected indexes are copied by position, so both combo boxes of each pair need
                // the same item order.
                this.cbSortBy.SelectedIndex = this.cbSortBy2.SelectedIndex;
                this.cbNormalKnockOff.SelectedIndex = this.cbNormalKnockOff2.SelectedIndex;
                this.cbStatementType.SelectedIndex = this.cbStatementType2.SelectedIndex;
            }
            // Pairs with SuspendLayout so both panel visibility changes are laid out in one pass.
            this.ResumeLayout();
        } 
        #endregion

        #region sbtnMoreOptions_Click
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            SaveCriteria(); //这样刷新筛选条件,弹出来之后仍然有效

            // If user clicks Cancel, reset options.
            Filter areaFilter = myCriteria.AreaFilter.Copy();
            Filter currencyFilter = myCriteria.CurrencyFilter.Copy();
            Filter debtorTypeFilter = myCriteria.DebtorTypeFilter.Copy();
            Filter salesAgentFilter = myCriteria.SalesAgentFilter.Copy();
            // The dialog works on myCriteria itself, so the copies taken above restore the area,
            // currency, debtor type and sales agent filters if it closes with anything other than
            // OK.
            using (FormAdvOptions dlg = new FormAdvOptions(myDBSetting, myCriteria, ucLocalCurrency1))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // 刷新主窗体的选项
                    this.chkedtIncludeZeroAmount.Checked = dlg.IsIncludeZeroAmountTransaction;
                    this.chkedtShowPaidTransaction.Checked = dlg.ShowPaidTransaction;
                    this.chkedtShowGroupCompany.Checked = dlg.ShowGroupCompany;
                    this.chkedtShowSubCompany.Checked = dlg.ShowSubCompany;
                    this.chkedtShowLocalCurrency.Checked = dlg.ShowLocalCurrency;
                    // ZeroBalanceMethod is used directly as the combo box index.
                    this.cbZeroBalance.SelectedIndex = dlg.ZeroBalanceMethod;
                    ucLocalCurrency1.ResetDataSource(dlg.DialogUC);
                }
                else
                {
                    myCriteria.AreaFilter = areaFilter;
                    myCriteria.CurrencyFilter = currencyFilter;
                    myCriteria.DebtorTypeFilter = debtorTypeFilter;
                    myCriteria.SalesAgentFilter = salesAgentFilter;
                }
            }
        }
        #endregion

        #region sbtnBatchMail_Click
        private void sbtnBatchMail_Click(object sender, EventArgs e)
        {
            // With no data bound yet, the inquiry button's click is run first so
            // GetReportDataSource has results to mail.
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }

            object dataSource = myDebtorStatement.GetReportDataSource();

            List<CYDETOR.TelroNex.Report.NameReportEntity> reports = ReportTool.SelectReport("Debtor Statement", dataSource, myDBSetting, false, myReportOption);

            // Mail is sent only when exactly one report is selected; null, none or several
            // selections send nothing.
            if (reports != null && reports.Count == 1)
            {
                CYDETOR.TelroNex.Report.BatchMail.BatchMail.SendBatchMail(dataSource, reports, myDBSetting, new CYDETOR.TelroNex.Report.BatchMail.BatchMail.DataSetInfo(), "Debtor Statement");
            }
        }
        #endregion

        #region RefreshDesignReport
        private void RefreshDesignReport()
        {
            bool isAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            // The design report button shows only for users with the TOOLS_RPT_SHOW right.
            barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(isAccessible);
        } 
        #endregion

        #region CalcNewY
        private int CalcNewY(int y)
        {
            // Scales a Y position from a 96-unit baseline by the form's AutoScaleDimensions
            // height. For example, height 120 and y 100 give 120 * 100 / 96 = 125, rounded before
            // conversion.
            return CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Height * y / 96f));
        } 
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Unregisters the module listener so module changes no longer call into this form,
            // then saves criteria and report options whether or not disposing is true.
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);

            SaveCriteriaToDisk();
            SaveReportOptionToDisk();

            // Designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        } 
        #endregion
	}
}

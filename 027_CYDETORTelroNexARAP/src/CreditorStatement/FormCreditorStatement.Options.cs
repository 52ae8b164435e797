/*
 * Handles the creditor statement form's interactive events. Double-clicks on the PDC grids drill
 * down to a document, and focus changes in the aging and PDC grids enable or disable the
 * view-source button. A toggle swaps between the basic and advanced criteria panels, and the
 * more-options dialog edits criteria but restores them on cancel. Other handlers batch-mail the
 * statement and bold DocDate2 cells that differ from DocDate. myCriteria is the shared state:
 * SaveCriteria fills it from the visible controls before a switch or the dialog, and Dispose
 * writes it and the report options to disk.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Report.BatchMail;
using CYDETOR.Application;
using CYDETOR.Data;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;

using CYDETOR.Localization;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ARAP.Report;
using DevExpress.XtraReports.UserDesigner;



namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
    public partial class FormCreditorStatement : DevExpress.XtraEditors.XtraForm
    {
        #region Form Event Handler

        private void gvPDCPayment_DoubleClick(object sender, EventArgs e)
        {
            // Only a left-button double-click drills down; any other button returns at once.
            if (myMouseDownHelper.IsLeftMouseDown == false)
                return;

            // The click must land on a data row, not a header or empty space, and the user must
            // hold the SYS_BHV_DRILLDOWN right before GoToDocument is called.
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow == true)
                if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN") == true)
                    GoToDocument();
        }

        private void gvPDCRefund_DoubleClick(object sender, EventArgs e)
        {
            if (myMouseDownHelper.IsLeftMouseDown == false)
                return;

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow == true)
                if (this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN") == true)
                    GoToDocument();
        }

        private void gvAgingDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The button is enabled whenever the view has at least one row, so an empty result
            // with RowCount 0 disables it. The null check stops the handler failing when the
            // button field is not set.
            bool enabled = ((GridView)sender).RowCount > 0;
            if (this.barbtnViewSourceDoc != null) this.barbtnViewSourceDoc.Enabled = enabled;
        }

        private void gvPDCPayment_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool enabled = ((GridView)sender).RowCount > 0;
            if (this.barbtnViewSourceDoc != null) this.barbtnViewSourceDoc.Enabled = enabled;
        }

        private void gvPDCRefund_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool enabled = ((GridView)sender).RowCount > 0;
            if (this.barbtnViewSourceDoc != null) this.barbtnViewSourceDoc.Enabled = enabled;
        }

        private void barbtnSwitchOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The date range is copied from the visible panel into the hidden one. Controls ending
            // in 2 belong to the basic panel and unsuffixed ones to the advanced panel, so the
            // panel about to appear shows the same dates.
            if (pnAdvancedCriteria.Visible == false)
            {
                dateEditFrom.DateTime = dateEditFrom2.DateTime;
                dateEditTo.DateTime = dateEditTo2.DateTime;
            }
            else
            {
                dateEditFrom2.DateTime = dateEditFrom.DateTime;
                dateEditTo2.DateTime = dateEditTo.DateTime;
            }

            // Saving first means myCriteria holds the values of the panel being left. The
            // ApplyFilter calls below then push those filters into the other panel's selectors.
            SaveCriteria();

            // Layout is suspended while both panels change visibility and is resumed once at the
            // end, so the form is laid out once.
            this.SuspendLayout();
            // AdvancedOptions true means the advanced panel is active, so this branch switches to
            // basic. The caption is set to offer the switch back.
            if (myCriteria.AdvancedOptions)
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
                myCriteria.AdvancedOptions = false;

                // The basic panel only has a creditor selector, so the purchase agent, area,
                // currency and creditor type filters stay in myCriteria unchanged.
                ucCreditorSelector2.ApplyFilter(myCriteria.CreditorFilter);
                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;
                cbSortBy2.SelectedIndex = cbSortBy.SelectedIndex;
                cbNormalKnockOff2.SelectedIndex = cbNormalKnockOff.SelectedIndex;
                cbStatementType2.SelectedIndex = cbStatementType.SelectedIndex;

            }
            else
            {
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
                myCriteria.AdvancedOptions = true;

                SetModuleFeature();
                ucCreditorSelector1.ApplyFilter(myCriteria.CreditorFilter);
                ucPurchaseAgentSelector1.ApplyFilter(myCriteria.PurchaseAgentFilter);
                ucAreaSelector1.ApplyFilter(myCriteria.AreaFilter);
                ucCurrencySelector1.ApplyFilter(myCriteria.CurrencyFilter);
                ucCreditorTypeSelector1.ApplyFilter(myCriteria.CreditorTypeFilter);

                // The check box and combo indexes are copied from the basic controls to their
                // advanced twins, matching the copy done in the other direction.
                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;
                cbSortBy.SelectedIndex = cbSortBy2.SelectedIndex;
                cbNormalKnockOff.SelectedIndex = cbNormalKnockOff2.SelectedIndex;
                cbStatementType.SelectedIndex = cbStatementType2.SelectedIndex;
            }
            this.ResumeLayout();
        }

        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            this.SaveCriteria();
            // FormAdvOptions receives myCriteria itself, so it can change these four filters in
            // place. Copies are taken first so that a cancel can put the originals back.
            Filter oriArea = myCriteria.AreaFilter.Copy();
            Filter oriCurrency = myCriteria.CurrencyFilter.Copy();
            Filter oriCreditorType = myCriteria.CreditorTypeFilter.Copy();
            Filter oriPurchaseAgent = myCriteria.PurchaseAgentFilter.Copy();
            using (FormAdvOptions frm = new FormAdvOptions(myDBSetting, this.myCriteria, this.ucLocalCurrency1))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // On OK the dialog's choices are pushed onto the form's own controls, and the
                    // filters keep whatever the dialog set in myCriteria.
                    this.chkedtIncludeZeroAmount.Checked = frm.IsIncludeZeroAmountTransaction;
                    this.chkedtShowGroupCompany.Checked = frm.ShowGroupCompany;
                    this.chkedtShowSubCompany.Checked = frm.ShowSubCompany;
                    this.chkedtUseDocDate2.Checked = frm.UseDocDate2;
                    this.chkedtShowLocalCurrency.Checked = frm.ShowLocalCurrency;
                    this.cbZeroBalance.SelectedIndex = frm.ZeroBalanceMethod;
                    this.ucLocalCurrency1.ResetDataSource(frm.DialogUC);
                }
                else
                {
                    this.myCriteria.AreaFilter = oriArea;
                    this.myCriteria.CurrencyFilter = oriCurrency;
                    this.myCriteria.CreditorTypeFilter = oriCreditorType;
                    this.myCriteria.PurchaseAgentFilter = oriPurchaseAgent;
                }
            }
        }

        private void sbtnBatchMail_Click(object sender, EventArgs e)
        {
            // When no data has been loaded yet, the inquiry button is clicked in code so the
            // report data source exists before mailing.
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }
            object dataSource = myCreditorStatement.GetReportDataSource();
            List<NameReportEntity> reports = ReportTool.SelectReport("Creditor Statement", dataSource, myDBSetting, false, this.myReportOption);
            // Mail is sent only when exactly one report is selected. A null result or several
            // selections send nothing.
            if (reports != null && reports.Count == 1)
            {
                BatchMail.SendBatchMail(dataSource, reports, myDBSetting, new BatchMail.DataSetInfo(), "Creditor Statement");
            }
        }

        #endregion Form Event Handler

        #region Private Class Method
        private void RefreshDesignReport()
        {
            bool accessible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            // Users without TOOLS_RPT_SHOW do not see the design button at all, rather than seeing
            // it disabled.
            this.barBtnDesignReport.Visibility = accessible ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        #region GridControl Event

        private int CalcNewX(int x)
        {
            // Scales a value designed at 96 DPI by the form's AutoScaleDimensions width and rounds
            // to the nearest integer. For example, width 120 and x 80 give 120*80/96 = 100.
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)((this.AutoScaleDimensions.Width * x) / 96.0f)));
        }

        private int CalcNewY(int y)
        {
            // Same scaling on the height axis. With height 144 and y 40, 144*40/96 gives 60.
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)((this.AutoScaleDimensions.Height * y) / 96.0f)));
        }

        private void gvStatement_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // All three grids share one styling routine, so they all bold DocDate2 in the same
            // way.
            ChangeGridDocDate2FontStyle(sender, e);
        }

        private void gvKnockOff_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            ChangeGridDocDate2FontStyle(sender, e);
        }

        private void gvAgingDetail_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            ChangeGridDocDate2FontStyle(sender, e);
        }

        private void ChangeGridDocDate2FontStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            GridView view = (GridView)sender;
            DataRow dtr = view.GetDataRow(e.RowHandle);
            // Only DocDate2 cells are restyled; every other column keeps its default appearance.
            if (e.Column.FieldName == "DocDate2")
            {
                object gridDocDate = view.GetRowCellValue(e.RowHandle, view.Columns["DocDate"]);
                object gridDocDate2 = view.GetRowCellValue(e.RowHandle, view.Columns["DocDate2"]);

                // Both values must be non-null and not DBNull before the DateTime casts below; a
                // DBNull cell would make the cast throw.
                if (gridDocDate != null && gridDocDate2 != null && !(gridDocDate is DBNull) && !(gridDocDate2 is DBNull))
                {
                    // CompareTo includes the time of day, so any difference bolds the cell. A new
                    // Font is built from the current one with the bold style.
                    if ((((System.DateTime)gridDocDate).CompareTo(((System.DateTime)gridDocDate2)) != 0))
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                }
            }
        }
        #endregion
        #endregion Private Class Method

        #region Protected Method

        protected override void Dispose(bool disposing)
        {
            // The module listener is removed so the module controller no longer calls back into
            // this form once it is disposed.
            ModuleControl moduleControl = ModuleControl.GetOrCreate(myDBSetting);
            moduleControl.ModuleController.RemoveListener(myModuleDelegate);

            // Criteria and report options are written to disk before the designer components are
            // disposed, whatever the disposing flag is.
            SaveCriteriaToDisk();
            SaveReportOptionToDisk();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}

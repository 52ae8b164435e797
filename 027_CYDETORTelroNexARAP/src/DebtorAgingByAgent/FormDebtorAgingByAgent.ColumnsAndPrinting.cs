/*
 * Lays out the master and detail aging grids from the aging-months choice and the two currency
 * checkboxes, and runs print, preview, report design and report options through myFormHelper. It
 * also opens the source document of a focused row. Each layout method hides every column and then
 * gives fixed VisibleIndex slots to the columns the current settings call for. Print and preview
 * run an inquiry first when the grid has no data, check an access right, save criteria and sort
 * detail data, then hand off to the helper. Drill-down from a double-click or the popup menu goes
 * through GoToDocument, which maps the row's DocType to a code for DocumentDispatcher.
 */
using System;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Controls;
using System.Windows.Forms;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using System.Data.SqlClient;                     
using CYDETOR.TelroNex.Common;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraPrinting;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent 
{
    public partial class FormDebtorAgingByAgent : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebuilds the master grid's visible columns. Slots are fixed per column, so total overdue
        /// and balance sit at 12 and 13 in both aging choices. Local-currency columns start at 14,
        /// so both currency blocks can show side by side.
        /// </summary>
        private void SetAgingMonthsColumn()
        {
            // The previous cursor is kept so the finally block can restore it even if setting a
            // column throws.
            Cursor preCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Hiding everything first clears columns left over from the earlier layout, such
                // as Aging3 to Aging5 after switching from choice 1 back to choice 0.
                for (int ni = 0; ni < gvMaster.Columns.Count; ni++)
                {
                    DevExpress.XtraGrid.Columns.GridColumn column = gvMaster.Columns[ni];
                    if (column.Visible == true)
                    {
                        column.Visible = false;
                    }
                }
                // These identity columns show in every case, even when no aging choice matches or
                // neither currency box is checked.
                this.colAccNo.VisibleIndex = 0;
                this.colCompanyName.VisibleIndex = 1;
                this.colSalesAgent.VisibleIndex = 2;
                this.colDebtorType.VisibleIndex = 3;
                this.colPhone1.VisibleIndex = 4;
                this.colCurrencyCode.VisibleIndex = 5;

                // Choice 0 shows buckets 0 to 2 plus a "3 and over" column; choice 1 shows buckets
                // 0 to 4 plus "5 and over". Any other SelectedIndex, such as -1, leaves only the
                // six identity columns.
                if (this.cbedtAgingMonths.SelectedIndex == 0)
                {
                    if (chkedtShowDebtorCurrency.Checked)
                    {
                        this.colAging0.VisibleIndex = 6;
                        this.colAging1.VisibleIndex = 7;
                        this.colAging2.VisibleIndex = 8;
                        this.colAging3AndOver.VisibleIndex = 9;
                        // Slots 10 and 11 are skipped here because only choice 1 fills them.
                        this.colTotalOverDue.VisibleIndex = 12;
                        this.colBalance.VisibleIndex = 13;
                    }
                    if (chkedtShowLocalCurrency.Checked)
                    {
                        // Same bucket layout as the debtor-currency block, shifted by 8. For
                        // example, Aging0 at 6 becomes LocalAging0 at 14, and balance at 13
                        // becomes 21.
                        this.colLocalAging0.VisibleIndex = 14;
                        this.colLocalAging1.VisibleIndex = 15;
                        this.colLocalAging2.VisibleIndex = 16;
                        this.colLocalAging3AndOver.VisibleIndex = 17;
                        this.colLocalTotalOverDue.VisibleIndex = 20;
                        this.colLocalBalance.VisibleIndex = 21;
                    }
                }
                else if (this.cbedtAgingMonths.SelectedIndex == 1)
                {
                    if (chkedtShowDebtorCurrency.Checked)
                    {
                        this.colAging0.VisibleIndex = 6;
                        this.colAging1.VisibleIndex = 7;
                        this.colAging2.VisibleIndex = 8;
                        this.colAging3.VisibleIndex = 9;
                        this.colAging4.VisibleIndex = 10;
                        this.colAging5AndOver.VisibleIndex = 11;
                        this.colTotalOverDue.VisibleIndex = 12;
                        this.colBalance.VisibleIndex = 13;
                    }

                    if (chkedtShowLocalCurrency.Checked)
                    {
                        this.colLocalAging0.VisibleIndex = 14;
                        this.colLocalAging1.VisibleIndex = 15;
                        this.colLocalAging2.VisibleIndex = 16;
                        this.colLocalAging3.VisibleIndex = 17;
                        this.colLocalAging4.VisibleIndex = 18;
                        this.colLocalAging5AndOver.VisibleIndex = 19;
                        this.colLocalTotalOverDue.VisibleIndex = 20;
                        this.colLocalBalance.VisibleIndex = 21;
                    }
                }
            }
            finally
            {
                Cursor.Current = preCursor;
            }
        }

        /// <summary>
        /// Applies the same scheme to the detail grid. Debtor-currency buckets use 5 to 8 or 5 to
        /// 10, with balance at 12. Local buckets use 13 to 16 or 13 to 18, with balance at 20.
        /// </summary>
        private void SetDetailAgingMonthColumn()
        {
            // Restored in finally, as in the master layout.
            Cursor preCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Clears the previous detail layout before new slots are assigned.
                for (int ni = 0; ni < gvDetail.Columns.Count; ni++)
                {
                    DevExpress.XtraGrid.Columns.GridColumn column = gvDetail.Columns[ni];
                    if (column.Visible == true)
                    {
                        column.Visible = false;
                    }
                }
                this.colDebtorCode.VisibleIndex = 0;
                this.colDocNo.VisibleIndex = 1;                
                this.colDueDate.VisibleIndex = 2; 
                this.colDocDate.VisibleIndex = 3;
                this.colDocType.VisibleIndex = 4; 
                // IsOverDue is always placed after every aging and balance slot, whichever branch
                // below runs.
                this.colIsOverDue.VisibleIndex = 21;

                if (this.cbedtAgingMonths.SelectedIndex == 0)
                {
                    if (chkedtShowDebtorCurrency.Checked)
                    {
                        this.colDetailAging0.VisibleIndex = 5;
                        this.colDetailAging1.VisibleIndex = 6;
                        this.colDetailAging2.VisibleIndex = 7;
                        this.colDetailAging3AndOver.VisibleIndex = 8;
                        // Slots 9 to 11 stay free under choice 0; choice 1 fills 9 and 10.
                        this.colDetailBalance.VisibleIndex = 12;
                    }
                    if (chkedtShowLocalCurrency.Checked)
                    {
                        this.colLocalDetailAging0.VisibleIndex = 13;
                        this.colLocalDetailAging1.VisibleIndex = 14;
                        this.colLocalDetailAging2.VisibleIndex = 15;
                        this.colLocalDetailAging3AndOver.VisibleIndex = 16;
                        // Slots 17 to 19 stay free under choice 0; choice 1 fills 17 and 18.
                        this.colDetailLocalBalance.VisibleIndex = 20;
                    }
                }
                else if (this.cbedtAgingMonths.SelectedIndex == 1)
                {
                    if (chkedtShowDebtorCurrency.Checked)
                    {
                        this.colDetailAging0.VisibleIndex = 5;
                        this.colDetailAging1.VisibleIndex = 6;
                        this.colDetailAging2.VisibleIndex = 7;
                        this.colDetailAging3.VisibleIndex = 8;
                        this.colDetailAging4.VisibleIndex = 9;
                        this.colDetailAging5AndOver.VisibleIndex = 10;
                        this.colDetailBalance.VisibleIndex = 12;
                    }

                    if (chkedtShowLocalCurrency.Checked)
                    {
                        this.colLocalDetailAging0.VisibleIndex = 13;
                        this.colLocalDetailAging1.VisibleIndex = 14;
                        this.colLocalDetailAging2.VisibleIndex = 15;
                        this.colLocalDetailAging3.VisibleIndex = 16;
                        this.colLocalDetailAging4.VisibleIndex = 17;
                        this.colLocalDetailAging5AndOver.VisibleIndex = 18;
                        this.colDetailLocalBalance.VisibleIndex = 20;
                    }
                }
            }
            finally
            {
                Cursor.Current = preCursor;
            }
        }

        /// <summary>
        /// Prints the report, loading data first if none is shown yet.
        /// </summary>
        private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                // With no data yet, clicking Inquiry loads it. The second check stops printing if
                // the inquiry still left the grid without a data source.
                sbtnInquiry.PerformClick();
            }
            if (gctrReport.DataSource == null)
            {
                return;
            }
            // The print right is checked only after data is loaded.
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_AGING_BY_AGENT_PRINT", this))
            {
                return;            
            }

            Cursor preCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Criteria are saved and detail rows sorted before printing, so the report uses
                // the current criteria and the sorted detail order. Only DataAccessException is
                // turned into a message; other exceptions still pass out after the cursor is
                // restored.
                SaveReportCriteria();
                SortDetailDataSource();
                myFormHelper.PrintReport(e);
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = preCursor;
            }
        }

        /// <summary>
        /// Opens the report designer after saving criteria. Unlike print and preview, it does no
        /// data-source check and no access check.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor preCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myFormHelper.DesignReport();
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = preCursor;
            }
        }

        /// <summary>
        /// Shows the basic report-option dialog for myFormHelper.ReportOption, then saves the
        /// options as soon as the dialog returns.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Mirrors printing step by step but checks the preview right and calls PreviewReport.
        /// </summary>
        private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (gctrReport.DataSource == null)
            {
                sbtnInquiry.PerformClick();
            }
            if (gctrReport.DataSource == null)
            {
                return;
            }
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_AGING_BY_AGENT_PREVIEW", this))
            {
                return;
            }

            Cursor preCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                SortDetailDataSource();
                myFormHelper.PreviewReport(e);
            }
            catch (DataAccessException ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = preCursor;
            }
        }

        /// <summary>
        /// Opens the source document of the focused row in whichever grid view has focus. This can
        /// be the detail view or the PDC payment view.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView masterView = (DevExpress.XtraGrid.Views.Base.ColumnView)gctrReport.FocusedView;
            DataRow row = masterView.GetDataRow(masterView.FocusedRowHandle);
            // A focused handle that is not a data row gives a null row, and then nothing opens.
            if (row != null)
            {
                string tableName = row["DocType"].ToString();

                // Maps DocType to the code DocumentDispatcher takes. For example, "OR" and "RCHQ"
                // both become "RP", and "RFRQ" becomes "RF".
                if (tableName == "IN")
                {
                    tableName = "RI";
                }
                else if (tableName == "OR" || tableName == "RCHQ")
                {
                    tableName = "RP";
                }
                else if (tableName == "CN")
                {
                    tableName = "RC";
                }
                else if (tableName == "DN")
                {
                    tableName = "RD";
                }
                else if (tableName == "CON")
                {
                    tableName = "CT";
                }
                else if (tableName == "RF" || tableName == "RFRQ")
                {
                    tableName = "RF";
                }
                else
                {
                    // Any type without a mapping shows the drill-down-not-available message and
                    // opens nothing.
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DrillDownNotAvailable));
                    return;
                }

                // DocKey identifies the record to open within the mapped document type.
                long key = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, tableName, key);
            }
        }
        
        /// <summary>
        /// Drills down only on a left-button double-click over a data row, and only when the user
        /// holds the drill-down right.
        /// </summary>
        private void gvDetail_DoubleClick(object sender, EventArgs e)
        {
            if (myMouseDownHelper.IsLeftMouseDown == false)
                return;
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                GoToDocument();
            }
        }

        private void barbtnViewSourceDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }

        private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The view-source item is enabled only while the detail view has at least one row.
            bool isRecordCountValid = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
            {
                barbtnViewSourceDoc.Enabled = isRecordCountValid;
            }
        }

        /// <summary>
        /// Decides for the report popup menu whether it shows and whether its view-source item is
        /// visible. Other menus are left untouched.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenuReport)
            {
                return;
            }
            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                // Without the drill-down right, the menu is not shown at all.
                e.Cancel = true;
                return;
            }
            // This view is passed by ref to the hit test and then compared against gvMaster to
            // tell master rows from child rows.
            GridView focusedGridView = new GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gctrReport, ref focusedGridView);
            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }
            // The view-source item shows only for rows of a child view, such as the detail or PDC
            // payment grid.
            if (hitInfo.InRow && (focusedGridView != gvMaster))
            {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                return;
            }
            // Other areas, including a master row, still get the menu but with view-source hidden.
            // For example, a right-click on a master row fails the check above and ends here.
            if (hitInfo.InColumnPanel == false && hitInfo.InGroupPanel == false)
            {
                barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                return;
            }
            // Clicks on the column header panel or the group panel cancel the menu.
            e.Cancel = true;
        }
        
        /// <summary>
        /// Applies the detail grid's drill-down rules to the PDC payment grid.
        /// </summary>
        private void gvPDCPayment_DoubleClick(object sender, EventArgs e)
        {
            if (myMouseDownHelper.IsLeftMouseDown == false)
                return;
            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
               GoToDocument();
            }
        }

        private void gvPDCPayment_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // As in the detail view, the view-source item is enabled only while this view has
            // rows.
            bool isRecordCountValid = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
            {
                barbtnViewSourceDoc.Enabled = isRecordCountValid;
            }
        }
    }
}

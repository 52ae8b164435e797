/*
 * Lays out the master and detail aging grids, runs print, preview and design of the aging report,
 * and opens a row's source document. The two column methods hide every column and then re-show a
 * fixed set plus aging buckets, chosen by the aging-months combo and the two currency check boxes.
 * Print and preview share one flow: run an inquiry if the grid has no data, check an access right,
 * save criteria, sort the detail data, then hand off to myReport with myReportOption. The
 * drill-down handlers all end in GoToDocument. The shared barbtnViewSourceDoc menu item is enabled
 * by the focus-change handlers and shown or hidden by the popup-menu handler.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Utils;
using CYDETOR.Application;
using CYDETOR.TelroNex.CommonForms;

namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
    public partial class FormDebtorAging : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebuilds the master grid's visible columns. In DevExpress grids, giving a hidden column
        /// a non-negative VisibleIndex makes it visible again, so each assignment below both shows
        /// and positions a column.
        /// </summary>
        private void SetAgingMonthsColumn()
        {
            System.Windows.Forms.Cursor tempCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Everything is hidden first so that buckets from an earlier choice do not stay on
                // screen, such as colAging5AndOver after switching from index 1 to index 0.
                foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gvMaster.Columns)
                {
                    if (column.Visible)
                    {
                        column.Visible = false;
                    }
                }

                // These six debtor and currency columns are shown whatever aging choice or
                // currency options are set.
                this.colAccNo.VisibleIndex = 0;
                this.colCompanyName.VisibleIndex = 1;
                this.colDebtorAgent.VisibleIndex = 2;
                this.colDebtorType.VisibleIndex = 3;
                this.colPhone1.VisibleIndex = 4;

                this.colCurrencyCode.VisibleIndex = 5;
                // Index 0 shows four buckets ending in Aging3AndOver, and index 1 shows six ending
                // in Aging5AndOver. Total and balance keep indexes 12 and 13 in both branches. Any
                // other index leaves only the six fixed columns.
                if (this.cbedtAgingMonths.SelectedIndex == 0)
                {
                    if (this.chkedtShowDebtorCurrency.Checked)
                    {
                        this.colAging0.VisibleIndex = 6;
                        this.colAging1.VisibleIndex = 7;
                        this.colAging2.VisibleIndex = 8;
                        this.colAging3AndOver.VisibleIndex = 9;
                        this.colTotalOverDue.VisibleIndex = 12;
                        this.colBalance.VisibleIndex = 13;
                    }

                    // Local-currency columns use indexes 14 to 21, after the debtor-currency ones.
                    // Both sets can be shown together; if neither box is checked, only the fixed
                    // columns remain.
                    if (this.chkedtShowLocalCurrency.Checked)
                    {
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
                    if (this.chkedtShowDebtorCurrency.Checked)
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

                    if (this.chkedtShowLocalCurrency.Checked)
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
                System.Windows.Forms.Cursor.Current = tempCursor;
            }
        }

        /// <summary>
        /// Applies the same hide-then-reshow pattern to the detail grid, using the same combo and
        /// check boxes so the detail buckets match the master's.
        /// </summary>
        private void SetDetailAgingMonthColumn()
        {
            System.Windows.Forms.Cursor tempCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                foreach (DevExpress.XtraGrid.Columns.GridColumn column in this.gvDetail.Columns)
                {
                    if (column.Visible)
                    {
                        column.Visible = false;
                    }
                }

                this.colDebtorCode.VisibleIndex = 0;
                this.colDocNo.VisibleIndex = 1;
                this.colDueDate.VisibleIndex = 2;
                this.colDocDate.VisibleIndex = 3;
                this.colDocType.VisibleIndex = 4;
                // colIsOverDue gets the highest index here and is shown regardless of the aging or
                // currency options.
                this.colIsOverDue.VisibleIndex = 21;

                // Index 0 shows four detail buckets and index 1 shows six. The balance keeps index
                // 12 (debtor) or 20 (local) in both cases.
                if (this.cbedtAgingMonths.SelectedIndex == 0)
                {
                    if (this.chkedtShowDebtorCurrency.Checked)
                    {
                        this.colDetailAging0.VisibleIndex = 5;
                        this.colDetailAging1.VisibleIndex = 6;
                        this.colDetailAging2.VisibleIndex = 7;
                        this.colDetailAging3AndOver.VisibleIndex = 8;
                        this.colDetailBalance.VisibleIndex = 12;
                    }

                    if (this.chkedtShowLocalCurrency.Checked)
                    {
                        this.colLocalDetailAging0.VisibleIndex = 13;
                        this.colLocalDetailAging1.VisibleIndex = 14;
                        this.colLocalDetailAging2.VisibleIndex = 15;
                        this.colLocalDetailAging3AndOver.VisibleIndex = 16;
                        this.colLocalDetailBalance.VisibleIndex = 20;
                    }                
                }
                else if (this.cbedtAgingMonths.SelectedIndex == 1)
                {
                    if (this.chkedtShowDebtorCurrency.Checked)
                    {
                        this.colDetailAging0.VisibleIndex = 5;
                        this.colDetailAging1.VisibleIndex = 6;
                        this.colDetailAging2.VisibleIndex = 7;
                        this.colDetailAging3.VisibleIndex = 8;
                        this.colDetailAging4.VisibleIndex = 9;
                        this.colDetailAging5AndOver.VisibleIndex = 10;
                        this.colDetailBalance.VisibleIndex = 12;
                    }

                    if (this.chkedtShowLocalCurrency.Checked)
                    {
                        this.colLocalDetailAging0.VisibleIndex = 13;
                        this.colLocalDetailAging1.VisibleIndex = 14;
                        this.colLocalDetailAging2.VisibleIndex = 15;
                        this.colLocalDetailAging3.VisibleIndex = 16;
                        this.colLocalDetailAging4.VisibleIndex = 17;
                        this.colLocalDetailAging5AndOver.VisibleIndex = 18;
                        this.colLocalDetailBalance.VisibleIndex = 20;
                    }
                }
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = tempCursor;
            }
        }

        /// <summary>
        /// Print handler. If no data is loaded yet, it first raises the inquiry button's Click so
        /// the grid can be filled.
        /// </summary>
        private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }

            //If the data source is null after trying to inquiry the report then just stop here
            if (this.gctrReport.DataSource == null)
            {
                return;
            }

            // The access right is checked only after the inquiry has run, so a denied user still
            // triggers the inquiry.
            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_AGING_PRINT", this))
            {
                return;
            }

            System.Windows.Forms.Cursor tempCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Criteria are saved and the detail data sorted before printing. A
                // DataAccessException from any of these steps is shown as a message; other
                // exceptions are not caught here.
                SaveReportCriteria();
                SortDetailDataSource();

                myReport.PrintReport(e, myReportOption);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message );
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = tempCursor;
            }
            
        }

        /// <summary>
        /// Opens the report designer after saving criteria. Unlike print and preview, it makes no
        /// data-source or access-right check.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Windows.Forms.Cursor tempCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                SaveReportCriteria();
                myReport.DesignReport();
            }
            catch (DataAccessException exp)
            {
                AppMessage.ShowErrorMessage(exp.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = tempCursor;
            }
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The options are saved to disk after the dialog closes, whatever its result, because
            // the return value is not checked.
            FormBasicReportOption.ShowReportOption(myReportOption);
            this.SaveReportOptionToDisk();
        }

        /// <summary>
        /// Preview follows the same steps as print, but checks the preview access right and calls
        /// PreviewReport.
        /// </summary>
        private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }

            //If the data source is null after trying to inquiry the report then just stop here
            if (this.gctrReport.DataSource == null)
            {
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("AR_REPORT_AGING_PREVIEW", this))
            {
                return;
            }

            System.Windows.Forms.Cursor tempCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            try
            {
                SaveReportCriteria();
                SortDetailDataSource();

                myReport.PreviewReport(e, myReportOption);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = tempCursor;
            }
        }      

        /// <summary>
        /// Opens the document behind the focused row of whichever view has focus, master or detail.
        /// When the focused handle is not a data row, such as a group row, GetDataRow returns null
        /// and nothing happens.
        /// </summary>
        private void GoToDocument()
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gctrReport.FocusedView;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row != null)
            {
                string docType = row["DocType"].ToString();

                // Maps the grid's DocType code to the code passed to DocumentDispatcher. For
                // example, a row with "OR" or "RCHQ" opens as "RP", and "RFRQ" opens as "RF". Any
                // other code shows the drill-down-not-available message and stops.
                if (docType == "IN") docType = "RI";
                else if (docType == "OR" || docType == "RCHQ") docType = "RP";
                else if (docType == "CN") docType = "RC";
                else if (docType == "DN") docType = "RD";
                else if (docType == "CON") docType = "CT";
                else if (docType == "RF" || docType == "RFRQ") docType = "RF";
                else
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.ARAP.ARAPStringId.ErrorMsg_DrillDownNotAvailable));
                    return;
                }

                // The row's DocKey, the mapped type and the form's database setting together
                // identify the document to open.
                Int64 docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
                DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
            }

        }

        /// <summary>
        /// A double-click drills down only if the left mouse button was down, the hit landed in a
        /// row, and the user holds SYS_BHV_DRILLDOWN.
        /// </summary>
        private void gvDetail_DoubleClick(object sender, System.EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            if (
                 GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow
                 &&
                 this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")
               )
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// The context-menu item skips the mouse and right checks. The popup handler has already
        /// checked SYS_BHV_DRILLDOWN before showing the menu.
        /// </summary>
        private void barbtnViewSourceDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            GoToDocument();
        }  

        /// <summary>
        /// Enables the view-source item only when the view has rows. The null check covers the case
        /// where the bar item does not exist.
        /// </summary>
        private void gvDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool hasRow = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;

            if (this.barbtnViewSourceDoc != null)
                this.barbtnViewSourceDoc.Enabled = hasRow;            
        }

        /// <summary>
        /// Decides whether the report grid's popup menu opens and whether it offers view-source.
        /// Other menus are left alone, and users without the drill-down right never see this one.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != this.popupMenuReport) return;
            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            // The new view is passed by reference; after the call it is compared with gvMaster to
            // tell master rows from detail rows.
            DevExpress.XtraGrid.Views.Grid.GridView detailView = new DevExpress.XtraGrid.Views.Grid.GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(this.gctrReport, ref detailView);

            // A null hit info means no usable hit was found, so the menu is cancelled.
            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            // Rows in a detail view show the item, while clicks on the column or group panel
            // cancel the menu. Anything else, including master rows, opens the menu with the item
            // hidden.
            if (hitInfo.InRow && detailView != this.gvMaster)
            {
                this.barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else if (hitInfo.InColumnPanel || hitInfo.InGroupPanel)
            {
                e.Cancel = true;
            }
            else
            {
                this.barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Same drill-down rule as the detail view, applied to the PDC payment view.
        /// </summary>
        private void gvPDCPayment_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            if (
                 GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow
                 &&
                 this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")
               )
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Keeps the shared view-source item's enabled state in line with whether the PDC payment
        /// view has rows.
        /// </summary>
        private void gvPDCPayment_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool hasRow = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;

            if (this.barbtnViewSourceDoc != null)
                this.barbtnViewSourceDoc.Enabled = hasRow;
        }

        /// <summary>
        /// Same drill-down rule applied to the gain/loss view.
        /// </summary>
        private void gvGainLoss_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            if (
                 GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow
                 &&
                 this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")
               )
            {
                GoToDocument();
            }
        }

        /// <summary>
        /// Enables the shared view-source item only while the gain/loss view has rows. The last
        /// view to change focus decides the item's state.
        /// </summary>
        private void gvGainLoss_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            bool hasRow = ((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0;

            if (this.barbtnViewSourceDoc != null)
                this.barbtnViewSourceDoc.Enabled = hasRow;
        }
    }
}

/*
 * Lays out the master and detail aging grids, and handles printing, previewing, report design and
 * drill-down to source documents for this form. SetAgingMonthsColumn and SetDetailAgingMonthColumn
 * first hide every column, then re-show a fixed set of identity columns plus the aging buckets
 * chosen by the aging-months combo and the two currency checkboxes. Print and preview run an
 * inquiry first if no data is bound, check an access right, save the criteria and sort the detail
 * data, then hand off to myFormHelper. Double-clicks on the detail and PDC payment grids and the
 * view-source menu button all route to GoToDocument, which turns the row's DocType into a document
 * code and opens that document.
 */
namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent {
    using System;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using System.Data;
    using DevExpress.XtraGrid.Views.Grid;
    using CYDETOR.Application;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.XtraUtils;
    using DevExpress.XtraBars;
    using CYDETOR.TelroNex.Authentication;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using CYDETOR.TelroNex.Controls;

    public partial class FormCreditorAgingByAgent : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Rebuilds the master grid layout. Numbers 6–13 are for creditor-currency columns and
        /// 14–21 for local-currency columns, so the total and balance keep the same numbers whether
        /// 3 or 5 months are shown.
        /// </summary>
        private void SetAgingMonthsColumn() {
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try {
                // Hiding everything first keeps columns from an earlier layout from showing when
                // the user switches from 5 to 3 months or unticks a currency.
                foreach (GridColumn gridCol in gvMaster.Columns) {
                    if (gridCol.Visible) {
                        gridCol.Visible = false;
                    }
                }

                // These identity columns are shown in every layout, even when neither currency box
                // is ticked.
                colAccNo.VisibleIndex = 0;
                colCompanyName.VisibleIndex = 1;
                colCreditorAgent.VisibleIndex = 2;
                colCreditorType.VisibleIndex = 3;
                colPhone1.VisibleIndex = 4;
                colCurrencyCode.VisibleIndex = 5;

                // Only combo indices 0 and 1 are handled. Any other selection leaves just the
                // identity columns visible.
                if (cbedtAgingMonths.SelectedIndex == 0) {
                    //3 months
                    if (this.chkedtShowCreditorCurrency.Checked) {
                        // In the 3-month layout numbers 10–11 and 18–19 are never assigned, and
                        // the last bucket is the "3 and over" column instead of the separate month
                        // 3–5 columns.
                        colAging0.VisibleIndex = 6;
                        colAging1.VisibleIndex = 7;
                        colAging2.VisibleIndex = 8;
                        colAging3AndOver.VisibleIndex = 9;

                        colTotalOverDue.VisibleIndex = 12;
                        colBalance.VisibleIndex = 13;
                    }

                    if (this.chkedtShowLocalCurrency.Checked) {
                        colLocalAging0.VisibleIndex = 14;
                        colLocalAging1.VisibleIndex = 15;
                        colLocalAging2.VisibleIndex = 16;
                        colLocalAging3AndOver.VisibleIndex = 17;

                        colLocalTotalOverDue.VisibleIndex = 20;
                        colLocalBalance.VisibleIndex = 21;
                    }
                } else if (cbedtAgingMonths.SelectedIndex == 1) {
                    //5 months
                    if (this.chkedtShowCreditorCurrency.Checked) {
                        colAging0.VisibleIndex = 6;
                        colAging1.VisibleIndex = 7;
                        colAging2.VisibleIndex = 8;
                        colAging3.VisibleIndex = 9;
                        colAging4.VisibleIndex = 10;
                        colAging5AndOver.VisibleIndex = 11;

                        colTotalOverDue.VisibleIndex = 12;
                        colBalance.VisibleIndex = 13;
                    }

                    if (chkedtShowLocalCurrency.Checked) {
                        colLocalAging0.VisibleIndex = 14;
                        colLocalAging1.VisibleIndex = 15;
                        colLocalAging2.VisibleIndex = 16;
                        colLocalAging3.VisibleIndex = 17;
                        colLocalAging4.VisibleIndex = 18;
                        colLocalAging5AndOver.VisibleIndex = 19;

                        colLocalTotalOverDue.VisibleIndex = 20;
                        colLocalBalance.VisibleIndex = 21;
                    }
                }
            } finally {
                // Runs even if a column assignment throws, so the wait cursor is always replaced
                // by the cursor that was showing before.
                System.Windows.Forms.Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Mirrors SetAgingMonthsColumn for the detail grid, which has no total-overdue columns, so
        /// numbers 12 and 20 stay unused.
        /// </summary>
        private void SetDetailAgingMonthColumn() {
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try {
                foreach (GridColumn gridCol in gvDetail.Columns) {
                    if (gridCol.Visible) {
                        gridCol.Visible = false;
                    }
                }

                colCreditorCode.VisibleIndex = 0;
                colDocNo.VisibleIndex = 1;
                colSupplierDocNo.VisibleIndex = 2;
                colDueDate.VisibleIndex = 3;
                colDocDate.VisibleIndex = 4;
                colDocType.VisibleIndex = 5;
                // The overdue flag is set to 22, after every aging and balance column, and is
                // shown whatever the combo and checkboxes say.
                colIsOverDue.VisibleIndex = 22;

                // As in the master layout, a combo index other than 0 or 1 shows only the fixed
                // detail columns.
                if (cbedtAgingMonths.SelectedIndex == 0) {
                    //3 months
                    if (chkedtShowCreditorCurrency.Checked) {
                        colDetailAging0.VisibleIndex = 6;
                        colDetailAging1.VisibleIndex = 7;
                        colDetailAging2.VisibleIndex = 8;
                        colDetailAging3AndOver.VisibleIndex = 9;

                        colDetailBalance.VisibleIndex = 13;
                    }

                    if (chkedtShowLocalCurrency.Checked) {
                        colLocalDetailAging0.VisibleIndex = 14;
                        colLocalDetailAging1.VisibleIndex = 15;
                        colLocalDetailAging2.VisibleIndex = 16;
                        colLocalDetailAging3AndOver.VisibleIndex = 17;

                        colDetailLocalBalance.VisibleIndex = 21;
                    }
                } else if (cbedtAgingMonths.SelectedIndex == 1) {
                    //5 months
                    if (chkedtShowCreditorCurrency.Checked) {
                        colDetailAging0.VisibleIndex = 6;
                        colDetailAging1.VisibleIndex = 7;
                        colDetailAging2.VisibleIndex = 8;
                        colDetailAging3.VisibleIndex = 9;
                        colDetailAging4.VisibleIndex = 10;
                        colDetailAging5AndOver.VisibleIndex = 11;
                        colDetailBalance.VisibleIndex = 13;
                    }

                    if (chkedtShowLocalCurrency.Checked) {
                        colLocalDetailAging0.VisibleIndex = 14;
                        colLocalDetailAging1.VisibleIndex = 15;
                        colLocalDetailAging2.VisibleIndex = 16;
                        colLocalDetailAging3.VisibleIndex = 17;
                        colLocalDetailAging4.VisibleIndex = 18;
                        colLocalDetailAging5AndOver.VisibleIndex = 19;

                        colDetailLocalBalance.VisibleIndex = 21;
                    }
                }
            } finally {
                System.Windows.Forms.Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Print handler. When no data is bound it first triggers an inquiry so that printing works
        /// without a prior search.
        /// </summary>
        private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
            if (this.gctrReport.DataSource == null) this.sbtnInquiry.PerformClick();
            // Checked again because the inquiry may fail or be cancelled and still leave no data
            // source. In that case nothing is printed.
            if (this.gctrReport.DataSource == null) return;
            // The access right is checked only after the inquiry, so a user without print rights
            // can still cause the data to load.
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_AGING_BY_AGENT_PRINT", this)) return;
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try {
                // Criteria are saved and the detail rows sorted before printing, so the report
                // shows the current filter and row order.
                SaveReportCriteria();
                SortDetailDataSource();
                myFormHelper.PrintReport(e);
            } catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            } finally {
                System.Windows.Forms.Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Opens the report designer. Unlike print and preview, it neither loads data first nor
        /// checks an access right.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try {
                SaveReportCriteria();
                myFormHelper.DesignReport();
            } catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            } finally {
                System.Windows.Forms.Cursor.Current = oldCursor;
            }
        }

        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e) {
            // The options are saved right after the dialog returns. Its result is not checked, so
            // the options are saved however the dialog was closed.
            FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
            myFormHelper.SaveReportOption();
        }

        /// <summary>
        /// Follows the same sequence as sbtnPrint_Print but uses the preview access right and calls
        /// PreviewReport.
        /// </summary>
        private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
            if (this.gctrReport.DataSource == null) this.sbtnInquiry.PerformClick();
            if (this.gctrReport.DataSource == null) return;
            if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_AGING_BY_AGENT_PREVIEW", this)) return;
            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try {
                SaveReportCriteria();
                SortDetailDataSource();
                myFormHelper.PreviewReport(e);
            } catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
            } finally {
                System.Windows.Forms.Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Works on whichever view has focus. With an empty view, or no focused row, GetDataRow
        /// gives null and nothing happens.
        /// </summary>
        private void GoToDocument() {
            ColumnView gridView = (ColumnView)this.gctrReport.FocusedView;

            DataRow focusedDataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (focusedDataRow != null) {
                // Each accepted row type becomes a document code for the dispatcher. For example
                // "RCHQ" becomes "PP", the same as "PV", and "RFRQ" becomes "PF".
                string DocType = focusedDataRow["DocType"].ToString();
                if (DocType == "IN") DocType = "PB";
                else if (DocType == "PV" || DocType == "RCHQ") DocType = "PP";
                else if (DocType == "CN") DocType = "PC";
                else if (DocType == "DN") DocType = "PD";
                else if (DocType == "CON") DocType = "CT";
                else if (DocType == "RF" || DocType == "RFRQ") DocType = "PF";
                else {
                    // A type with no match shows the drill-down-not-available message and stops
                    // before DocKey is read.
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DrillDownNotAvailable));
                    return;
                }

                // DocKey is read only after the type is accepted and is passed on with the form's
                // database setting.
                long dockey = CYDETOR.Data.Convert.ToInt64(focusedDataRow["DocKey"]);
                DocumentDispatcher.Open(myDBSetting, DocType, dockey);
            }
        }

        private void gvDetail_DoubleClick(object sender, EventArgs e) {
            // A double-click counts only if the left button started it.
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            // It must also land on a data row, not a header or empty space, and the user needs the
            // drill-down right.
            if (GridViewUtils.GetGridHitInfo(sender as GridView).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                GoToDocument();
        }

        private void barbtnViewSourceDoc_ItemClick(object sender, ItemClickEventArgs e) {
            GoToDocument();
        }

        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // The view-source button is enabled whenever the grid has any rows, without checking
            // which row is focused.
            bool isFocusedOnRecord = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = isFocusedOnRecord;
        }

        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e) {
            // Only the report context menu is handled here. Every other popup menu is left alone.
            if (e.Menu != this.popupMenuReport) return;

            // Users without the drill-down right get no context menu at all.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                e.Cancel = true;
                return;
            }

            // This placeholder view is passed by ref so that GetGridHitInfo can replace it with
            // the view under the pointer.
            GridView view = new GridView();
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(this.gctrReport, ref view);
            if (hitInfo == null) {
                e.Cancel = true;
                return;
            }

            // The view-source item is offered only for rows outside the master view, such as
            // detail or PDC payment rows, because master rows are not handled as source documents
            // here.
            if (hitInfo.InRow && view != this.gvMaster) {
                barbtnViewSourceDoc.Visibility = BarItemVisibility.Always;
            } else if (hitInfo.InColumnPanel || hitInfo.InGroupPanel) {
                e.Cancel = true;
            } else {
                // Anywhere else the menu still opens, but without the view-source item.
                barbtnViewSourceDoc.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Gives the PDC payment grid the same double-click drill-down rules as
        /// gvDetail_DoubleClick.
        /// </summary>
        private void gvPDCPayment_DoubleClick(object sender, EventArgs e) {
            if (!myMouseDownHelper.IsLeftMouseDown) return;
            if (GridViewUtils.GetGridHitInfo(sender as GridView).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                GoToDocument();
        }

        private void gvPDCPayment_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            // Like the detail grid, this enables the view-source button when the PDC payment grid
            // has any rows, whichever row is focused.
            bool isFocusedOnRecord = ((GridView)sender).RowCount > 0;
            if (barbtnViewSourceDoc != null)
                barbtnViewSourceDoc.Enabled = isFocusedOnRecord;
        }
    }
}

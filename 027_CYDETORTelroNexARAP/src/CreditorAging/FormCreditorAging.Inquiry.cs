/*
 * Runs the creditor aging inquiry. It checks the aging date, copies the options from whichever
 * criteria panel is active (advanced or basic) into myCriteria, and sets grid sorting and column
 * layout. It then runs the inquiry, binds the result table to the report grid and formats the
 * footer. SaveCriteria must run before the readable criteria text is shown and before Inquire,
 * since both read myCriteria. Detail sorting is applied to the grid columns and, once a result set
 * exists, to the data itself, and a finished detail sort recomputes running balances in the new
 * row order.
 */
using System;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.XtraUtils;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Scripting;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.LookAndFeel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.ARAP.CreditorAging
{
    public partial class FormCreditorAging : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// In basic mode the second date editor is copied into the first, because SaveCriteria
        /// reads the report date only from dateEditAging.
        /// </summary>
        private void sbtnInquiry_Click(object sender, EventArgs e) {
            if (!myCriteria.AdvancedOptions) {
                dateEditAging.EditValue = dateEditAging2.EditValue;
            }

            // Both null and DBNull count as no date. Focus goes to the date editor on the panel
            // the user is looking at.
            if (dateEditAging.EditValue == null || dateEditAging.EditValue == DBNull.Value){
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetAgingDate));
                if (myCriteria.AdvancedOptions) {
                    dateEditAging.Focus();
                } else {
                    dateEditAging2.Focus();
                }
                return;
            }

            // The old cursor is restored in the finally block, so the early return after a
            // DataAccessException still puts it back.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                // The grid is unbound first, so a failed inquiry leaves it empty instead of
                // showing the previous result.
                gctrReport.DataSource = null;

                // Must come before the readable criteria text and Inquire below, which both read
                // the values it stores in myCriteria.
                this.SaveCriteria();

                // Account number is the default sort. SortMaster overrides it for indexes 0 to 4;
                // any other index changes nothing, so account number stays ascending.
                colAccNo.SortOrder = ColumnSortOrder.Ascending;
                if (myCriteria.AdvancedOptions) {
                    this.SortMaster(cbedtSortBy);
                    this.SortDetail(cbedtDetailSorting);
                } else {
                    this.SortMaster(cbedtSortBy2);
                    this.SortDetail(cbedtDetailSorting2);
                }

                barBtnDesignReport.Enabled = true;

                memoEditCriteria.Lines = myCriteria.ReadableTextArray;

                this.SetAgingMonthsCaption();

                // Aging month columns are rebuilt only when no saved default layout exists or
                // isModified is set, so a saved layout is otherwise kept as is.
                if (!myMasterGridLayout.HasDefaultLayout || isModified) {
                    this.SetAgingMonthsColumn();
                }

                if (!myDetailGridLayout.HasDefaultLayout || isModified) {
                    this.SetDetailAgingMonthColumn();
                }

                // With UseDocDate2 the original document date column is placed just after the
                // document date column; otherwise it is hidden.
                if (myCriteria.UseDocDate2) {
                    colOrgDocDate.VisibleIndex = colDocDate.VisibleIndex + 1;
                } else {
                    colOrgDocDate.Visible = false;
                }
				
                // UDF columns for "Creditor" are added to the master view. Every column whose name
                // starts with "UDF_" is then hidden and made read-only.
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gvMaster, "Creditor", false);
                foreach (GridColumn col in gvMaster.Columns) {
                    if (col.Name.IndexOf("UDF_") == 0) {
                        col.Visible = false;
                        col.OptionsColumn.AllowEdit = false;
                    }
                }

                // Reads the detail-sorting combo of the active panel. Index 0 sorts by supplier
                // document number and any other index sorts by document date.
                if ((myCriteria.AdvancedOptions ? cbedtDetailSorting : cbedtDetailSorting2).SelectedIndex == 0) {
                    myCreditorAging.SortField = new string[] { colSupplierDocNo.FieldName };
                } else {
                    myCreditorAging.SortField = new string[] { colDocDate.FieldName };
                }
                
                // On a DataAccessException the message is shown and the method returns. The
                // finally block still logs and restores the cursor, but the OnFormInquiry script
                // hook is skipped. Other exceptions propagate after the finally block.
                try {
                    myCreditorAging.Inquire(myCriteria, ucLocalCurrency1.dtblCurrency, false);
                } catch (DataAccessException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                gctrReport.DataSource = myCreditorAging.ResultDataTable;

                // diffCurrencyCode becomes true as soon as a row's currency differs from the first
                // row's. For example, USD, USD, EUR sets it at the third row. An empty table
                // leaves the flag untouched.
                if (myCreditorAging.ResultDataTable.Rows.Count > 0) {
                    string currCode = myCreditorAging.ResultDataTable.Rows[0]["CurrencyCode"].ToString();
                    foreach (DataRow row in myCreditorAging.ResultDataTable.Rows) {
                        if (currCode != row["CurrencyCode"].ToString()) {
                            diffCurrencyCode = true;
                            break;
                        }
                    }
                }

                this.FormatSummaryFooter();
                // The flag is cleared right after FormatSummaryFooter, so a mixed-currency value
                // is held only during that call.
                this.diffCurrencyCode = false;
            } finally {
                // Logged in finally, so the inquiry is recorded even when it fails or returns
                // early.
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.InquiredCreditorAging, myUserAuthentication.LoginUserID), myCriteria.ReadableText);
                Cursor.Current = oldCursor;
            }

            // Hands the panels, tab control, grid, form, result table and aging object to the
            // script's OnFormInquiry method, after a successful inquiry only.
            FormInquiryEventArgs eventArgs = new FormInquiryEventArgs(pnAdvancedCriteria, pnBasicCriteria, panelBottom, tabControl1, gctrReport, this, myCreditorAging.ResultDataTable, myCreditorAging);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
        }

        /// <summary>
        /// Stores the options that both panels share. The report date keeps only its date part.
        /// Among the currency check boxes, the first one checked decides the method; if none is
        /// checked, the method is LocalCurrencyByDocument2 with the user-defined option on.
        /// </summary>
        private void SaveCriteria() {
            myCriteria.ReportDate = dateEditAging.DateTime.Date;
            myCriteria.IncludeZeroBalance = chkedtZeroBalance.Checked;
            myCriteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            myCriteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            myCriteria.UseDocDate2 = chkedtUseDocDate2.Checked;
            myCriteria.ShowCreditorCurrency = chkedtShowCreditorCurrency.Checked;
            myCriteria.ShowLocalCurrency = chkedtShowLocalCurrency.Checked;
            if (chkedtCreditorCurrency.Checked) {
                myCriteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.CreditorCurrency;
            } else if (chkedtLocalCurrencyByDoc.Checked) {
                myCriteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByDocument;
            } else if (chkedtLocalCurrencyByUserDefineOnly.Checked) {
                myCriteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByDocument2;
                myCriteria.ShowMultiCurrencyByUserDefine = false;
            } else {
                myCriteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByDocument2;
                myCriteria.ShowMultiCurrencyByUserDefine = true;
            }
            myCriteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;
            // The aging month count is taken by converting the combo's selected item, not its
            // index.
            myCriteria.AgingMonth = CYDETOR.Data.Convert.ToInt32(cbedtAgingMonths.SelectedItem);

            SaveReportCriteria();
        }

        /// <summary>
        /// Reads the layout options from the advanced controls or their "2" counterparts on the
        /// basic panel. Enum values are cast straight from SelectedIndex, so the order of combo
        /// items must match the order of each enum.
        /// </summary>
        private void SaveReportCriteria() {
            if (myCriteria.AdvancedOptions) {
                myCriteria.Alignment = (AlignmentStringID)cbedtAlignment.SelectedIndex;
                myCriteria.GroupBy = (CreditorGroupByOption2)cbedtGroupBy.SelectedIndex;
                myCriteria.WithDetails = chkedtWithDetails.Checked;
                myCriteria.WithPDCheque = chkedtWithPDCheques.Checked;
                myCriteria.WithPurchaseAnalysis = chkedtWithPurchaseAnalysis.Checked;
                myCriteria.SortBy = (CreditorSortByOption2)cbedtSortBy.SelectedIndex;
                myCriteria.DetailSorting = (ListingSortByOption)cbedtDetailSorting.SelectedIndex;
                myCriteria.IsShowCriteria = chkedtShowCriteria.Checked;
            } else {
                myCriteria.Alignment = (AlignmentStringID)cbedtAlignment2.SelectedIndex;
                myCriteria.GroupBy = (CreditorGroupByOption2)cbedtGroupBy2.SelectedIndex;
                myCriteria.WithDetails = chkedtWithDetails2.Checked;
                myCriteria.WithPDCheque = chkedtWithPDCheques2.Checked;
                myCriteria.WithPurchaseAnalysis = chkedtWithPurchaseAnalysis2.Checked;
                myCriteria.SortBy = (CreditorSortByOption2)cbedtSortBy2.SelectedIndex;
                myCriteria.DetailSorting = (ListingSortByOption)cbedtDetailSorting2.SelectedIndex;
                myCriteria.IsShowCriteria = chkedtShowCriteria2.Checked;
            }
        }

        /// <summary>
        /// Makes exactly one of five master columns ascending and clears the other four. An index
        /// outside 0 to 4 leaves every sort order as it was.
        /// </summary>
        private void SortMaster(ComboBoxEdit cbSort) {
            if (cbSort.SelectedIndex == 0) {
                colAccNo.SortOrder = ColumnSortOrder.Ascending;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colCreditorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colCreditorType.SortOrder = ColumnSortOrder.None;
            } else if (cbSort.SelectedIndex == 1) {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.Ascending;
                colCreditorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colCreditorType.SortOrder = ColumnSortOrder.None;
            } else if (cbSort.SelectedIndex == 2) {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colCreditorAgent.SortOrder = ColumnSortOrder.Ascending;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colCreditorType.SortOrder = ColumnSortOrder.None;
            } else if (cbSort.SelectedIndex == 3) {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colCreditorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.Ascending;
                colCreditorType.SortOrder = ColumnSortOrder.None;
            } else if (cbSort.SelectedIndex == 4) {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colCreditorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colCreditorType.SortOrder = ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Detail sorting is cleared first. Index 0 sorts by supplier document number and index 1
        /// by document date; any other index leaves the detail grid unsorted.
        /// </summary>
        private void SortDetail(ComboBoxEdit cbDetailSort) {
            gvDetail.SortInfo.ClearSorting();

            if (cbDetailSort.SelectedIndex == 0) {
                // The underlying detail data is re-sorted only when a result data set already
                // exists; otherwise only the column sort orders change.
                if (myCreditorAging.ResultDataSet != null) {
                    myCreditorAging.SortDetail(new string[] { colSupplierDocNo.FieldName });
                }
                colDocDate.SortOrder = ColumnSortOrder.None;
                colSupplierDocNo.SortOrder = ColumnSortOrder.Ascending;
            } else if (cbDetailSort.SelectedIndex == 1) {
                if (myCreditorAging.ResultDataSet != null) {
                    myCreditorAging.SortDetail(new string[] { colDocDate.FieldName });
                }
                colDocDate.SortOrder = ColumnSortOrder.Ascending;
                colSupplierDocNo.SortOrder = ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Sorts by the saved criteria instead of a combo. RefNo maps to supplier document number
        /// and every other option maps to document date.
        /// </summary>
        private void SortDetailDataSource() {
            if (myCriteria.DetailSorting == ListingSortByOption.RefNo) {
                if (myCreditorAging.ResultDataSet != null) {
                    myCreditorAging.SortDetail(new string[] { colSupplierDocNo.FieldName });
                }
            } else {
                if (myCreditorAging.ResultDataSet != null) {
                    myCreditorAging.SortDetail(new string[] { colDocDate.FieldName });
                }
            }
        }

        /// <summary>
        /// Gets the detail view of the focused master row through the "MasterDetailRelation"
        /// relation. This local variable hides the gvDetail field.
        /// </summary>
        private void gvDetail_EndSorting(object sender, EventArgs e) {
            DevExpress.XtraGrid.Views.Grid.GridView gvDetail = (DevExpress.XtraGrid.Views.Grid.GridView)gvMaster.GetDetailView(gvMaster.FocusedRowHandle, gvMaster.GetRelationIndex(gvMaster.FocusedRowHandle, "MasterDetailRelation"));
            if (gvDetail != null) {
                // Running balances are recomputed in the newly sorted order. For example,
                // outstanding amounts 100, -30 and 50 give balances 100, 70 and 120.
                decimal balance = 0;
                decimal localBalance = 0;
                for (int i = 0; i < gvDetail.RowCount; i++) {
                    balance += CYDETOR.Data.Convert.ToDecimal(gvDetail.GetRowCellValue(i, colDetailOutstanding));
                    gvDetail.SetRowCellValue(i, colDetailBalance, balance);

                    // Uses LastInquiredCriteria rather than myCriteria, so the local balance
                    // follows the inquiry that produced these rows. It is computed only when the
                    // method is not CreditorCurrency.
                    if (myCreditorAging.LastInquiredCriteria.ShowMultiCurrencyMethod != MultiCurrencyMethod.CreditorCurrency) {
                        localBalance += CYDETOR.Data.Convert.ToDecimal(gvDetail.GetRowCellValue(i, colLocalDetailOutstanding));
                        gvDetail.SetRowCellValue(i, colLocalDetailBalance, localBalance);
                    }
                }
            }
        }
    }
}

using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using System.Data;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.Data;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent {
    public partial class FormCreditorAgingByAgent : DevExpress.XtraEditors.XtraForm {

        #region Form Events

#if SECOND_COPY // second copy of sbtnInquiry_Click, built from FormCreditorAgingByAgent.Init.cs (the fuller one)
        private void sbtnInquiry_Click(object sender, EventArgs e) {
            if (!myFormHelper.Criteria.AdvancedOptions) {
                // In basic mode the basic date is copied into dateEditAging, because the
                // validation, SaveCriteria and Inquire below all read dateEditAging.
                dateEditAging.EditValue = dateEditAging2.EditValue;
            }
            if (dateEditAging.EditValue == null || dateEditAging.EditValue == DBNull.Value) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetAgingDate));
                if (myFormHelper.Criteria.AdvancedOptions) {
                    dateEditAging.Focus();
                } else {
                    dateEditAging2.Focus();
                }
                return;
            }
            Cursor prev = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            FormCreditorAgingByAgent.FormInquiryEventArgs e2 = null;
            try {
                // Details are collapsed and the grid unbound before querying, so a failed inquiry
                // leaves an empty grid rather than the previous results.
                this.gvMaster.CollapseAllDetails();
                this.gctrReport.DataSource = null;
                SaveCriteria();
                this.colAccNo.SortOrder = ColumnSortOrder.Ascending;
                if (myFormHelper.Criteria.AdvancedOptions) {
                    SortMaster(cbedtSortBy);
                    SortDetail(cbedtDetailSorting);
                } else {
                    SortMaster(cbedtSortBy2);
                    SortDetail(cbedtDetailSorting2);
                }
                this.gvMaster.OptionsView.ShowFooter = true;
                this.barBtnDesignReport.Enabled = true;
                memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

                MultiCurrencyMethod curOption;
                if (this.chkedtCreditorCurrency.Checked) {
                    curOption = MultiCurrencyMethod.CreditorCurrency;
                } else if (this.chkedtLocalCurrencyByUserDefineOnly.Checked) {
                    curOption = MultiCurrencyMethod.LocalCurrencyByUserDefineOnly;
                } else {
                    curOption = MultiCurrencyMethod.LocalCurrencyByAllDoc;
                }

                SetAgingMonthsCaption();
                // Aging columns are rebuilt only when no saved default layout exists or the
                // criteria were modified; otherwise the saved layout is kept.
                if (!myMasterGridLayout.HasDefaultLayout || isModified) {
                    SetAgingMonthsColumn();
                }
                if (!myDetailGridLayout.HasDefaultLayout || isModified) {
                    SetDetailAgingMonthColumn();
                }

                if (myFormHelper.Criteria.UseDocDate2) {
                    // Places the original document date directly after the document date.
                    colOrgDocDate.VisibleIndex = colDocDate.VisibleIndex + 1;
                } else {
                    colOrgDocDate.Visible = false;
                }

                CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                udfUtil.SetupGrid(this.gvMaster as GridView, "Creditor", false);
                foreach (GridColumn col in this.gvMaster.Columns) {
                    // Only names starting with "UDF_" match; those columns from SetupGrid start
                    // hidden.
                    if (col.Name.IndexOf("UDF_") == 0) {
                        col.Visible = false;
                    }
                }

                string[] sortFields;
                // Index 0 sorts details by supplier document number; any other index sorts by
                // document date.
                if ((myFormHelper.Criteria.AdvancedOptions ? this.cbedtDetailSorting : this.cbedtDetailSorting2).SelectedIndex == 0) {
                    sortFields = new string[] { colSupplierDocNo.FieldName };
                } else {
                    sortFields = new string[] { colDocDate.FieldName };
                }
                try {
                    myFormHelper.Inquire(this.dateEditAging.DateTime, this.ucLocalCurrency1.dtblCurrency, curOption, sortFields);
                } catch (DataAccessException de) {
                    AppMessage.ShowErrorMessage(this, de.Message);
                    // Returning here still runs the finally block, so the inquiry is logged and
                    // the cursor restored, but OnFormInquiry is not raised.
                    return;
                }
                
                this.gctrReport.DataSource = this.myFormHelper.CreditorAgingByAgentTable;

                //Multi-Currency diff with Creditor Code
                if (this.myFormHelper.CreditorAgingByAgentTable.Rows.Count > 0) {
                    string strCurencyCode = this.myFormHelper.CreditorAgingByAgentTable.Rows[0]["CurrencyCode"].ToString();
                    foreach (DataRow dataRow in this.myFormHelper.CreditorAgingByAgentTable.Rows) {
                        if (strCurencyCode != dataRow["CurrencyCode"].ToString()) {
                            diffCurrencyCode = true;
                            break;
                        }
                    }
                }

                FormatSummaryFooter();
                // The flag only has to hold while FormatSummaryFooter runs; clearing it makes the
                // next inquiry start from false.
                diffCurrencyCode = false;
            } finally {
                // Logged after both successful and failed queries, but not when the aging date
                // check returned early.
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.InquiredCreditorAgingByAgent, myUserAuthentication.LoginUserID),
                    myFormHelper.Criteria.ReadableText);
                Cursor.Current = prev;
            }


            // Built only after a successful inquiry, so script handlers always receive the filled
            // table and helper.
            e2 = new FormCreditorAgingByAgent.FormInquiryEventArgs(this.pnAdvancedCriteria, this.pnBasicCriteria,
                    this.panelBottom, this.tabControl1, this.gctrReport, this, this.myFormHelper.CreditorAgingByAgentTable, this.myFormHelper);
            this.myScriptObject.RunMethod("OnFormInquiry", new Type[] { e2.GetType() }, new object[] { e2 });
        }
#endif


        private void SaveCriteria() {
            myFormHelper.Criteria.ReportDate = this.dateEditAging.DateTime.Date;

            myFormHelper.Criteria.IncludeZeroBalance = this.chkedtZeroBalance.Checked;
            myFormHelper.Criteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;
            myFormHelper.Criteria.ShowSubCompany = this.chkedtShowSubCompany.Checked;
            myFormHelper.Criteria.UseDocDate2 = this.chkedtUseDocDate2.Checked;
            myFormHelper.Criteria.ShowCreditorCurrency = this.chkedtShowCreditorCurrency.Checked;
            myFormHelper.Criteria.ShowLocalCurrency = this.chkedtShowLocalCurrency.Checked;

            if (this.chkedtCreditorCurrency.Checked) {
                myFormHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.CreditorCurrency;
            } else if (this.chkedtLocalCurrencyByDoc.Checked) {
                myFormHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByAllDoc;
            } else if (this.chkedtLocalCurrencyByUserDefineOnly.Checked) {
                myFormHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUserDefineOnly;
                myFormHelper.Criteria.ShowMultiCurrencyByUserDefine = false;
            } else {
                myFormHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUserDefineOnly;
                myFormHelper.Criteria.ShowMultiCurrencyByUserDefine = true;
            }

            myFormHelper.Criteria.LocalCurrencyReadableTextArray = this.ucLocalCurrency1.ReadableTextArray;
            myFormHelper.Criteria.AgingMonth = CYDETOR.Data.Convert.ToInt32(this.cbedtAgingMonths.SelectedItem);

            SaveReportCriteria();
        }

        private void SaveReportCriteria() {
            if (myFormHelper.Criteria.AdvancedOptions) {
                myFormHelper.Criteria.Alignment = this.cbedtAlignment.SelectedIndex;
                // SelectedIndex is cast straight to the enum, so combo item order must match the
                // enum order.
                myFormHelper.Criteria.GroupBy = (CreditorGroupByOption)this.cbedtGroupBy.SelectedIndex;
                myFormHelper.Criteria.WithDetails = this.chkedtWithDetails.Checked;
                myFormHelper.Criteria.WithPDCheque = this.chkedtWithPDCheques.Checked;
                myFormHelper.Criteria.WithPurchaseAnalysis = this.chkedtWithPurchaseAnalysis.Checked;
                myFormHelper.Criteria.SortBy = (CreditorSortByOption)this.cbedtSortBy.SelectedIndex;
                myFormHelper.Criteria.DetailSorting = (ListingSortByOption)this.cbedtDetailSorting.SelectedIndex;
                myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria.Checked;
            } else {
                myFormHelper.Criteria.Alignment = this.cbedtAlignment2.SelectedIndex;
                myFormHelper.Criteria.GroupBy = (CreditorGroupByOption)this.cbedtGroupBy2.SelectedIndex;
                myFormHelper.Criteria.WithDetails = this.chkedtWithDetails2.Checked;
                myFormHelper.Criteria.WithPDCheque = this.chkedtWithPDCheques2.Checked;
                myFormHelper.Criteria.WithPurchaseAnalysis = this.chkedtWithPurchaseAnalysis2.Checked;
                myFormHelper.Criteria.SortBy = (CreditorSortByOption)this.cbedtSortBy2.SelectedIndex;
                myFormHelper.Criteria.DetailSorting = (ListingSortByOption)this.cbedtDetailSorting2.SelectedIndex;
                myFormHelper.Criteria.ShowCriteria = this.chkedtShowCriteria2.Checked;
            }
        }
        #endregion
        #region Sorting
        private void SortByOption(CreditorSortByOption sortByOption) {
            // Array order must match CreditorSortByOption values. Only the chosen column sorts
            // ascending; all others are cleared. A name missing from gvMaster.Columns throws.
            string[] fieldNames = { "AccNo", "CompanyName", "PurchaseAgent", "AreaCode", "CreditorType" };
            for (int i = 0; i < fieldNames.Length; i++) {
                string fieldName = fieldNames[i];
                this.gvMaster.Columns[fieldName].SortOrder = (i == (int)sortByOption ? ColumnSortOrder.Ascending : ColumnSortOrder.None);
            }
        }

        private void SortMaster(DevExpress.XtraEditors.ComboBoxEdit cbSort) {
            CreditorSortByOption option = (CreditorSortByOption)cbSort.SelectedIndex;
            SortByOption(option);
        }

        private void SortByDetailOption(ListingSortByOption sortByDetailOption) {
            // Index 0 is supplier document number and index 1 is document date, matching
            // ListingSortByOption.
            string[] fieldNames = { "SupplierDocNo", "DocDate" };
            for (int i = 0; i < fieldNames.Length; i++) {
                string fieldName = fieldNames[i];
                this.gvDetail.Columns[fieldName].SortOrder = (i == (int)sortByDetailOption ? ColumnSortOrder.Ascending : ColumnSortOrder.None);
            }
        }

        private void SortDetail(DevExpress.XtraEditors.ComboBoxEdit cbDetailSort) {
            // Clears any sort left by column header clicks, so only the chosen detail column
            // sorts.
            this.gvDetail.SortInfo.ClearSorting();
            ListingSortByOption detailOption = (ListingSortByOption)cbDetailSort.SelectedIndex;
            SortByDetailOption(detailOption);
        }

        /// <summary>
        /// Sorts the underlying dataset through the helper, separate from the grid view sort.
        /// </summary>
        private void SortDetailDataSource() {
            if (myFormHelper.Criteria.DetailSorting == ListingSortByOption.ByAccountDoc) {
                if (myFormHelper.CreditorAgingByAgentDataSet != null)
                    myFormHelper.SortDetail(new string[] { colSupplierDocNo.FieldName });
            } else {
                if (myFormHelper.CreditorAgingByAgentDataSet != null)
                    myFormHelper.SortDetail(new string[] { colDocDate.FieldName });
            }
        }

        #endregion
        #region grid view events

        /// <summary>
        /// Running balances depend on row order, so they are recomputed after every detail sort.
        /// Only the focused master row's detail view is updated. For example, outstanding amounts
        /// 100, -30 and 50 give balances 100, 70 and 120.
        /// </summary>
        private void gvDetail_EndSorting(object sender, EventArgs e) {
            GridView view = gvMaster.GetDetailView(gvMaster.FocusedRowHandle,
                gvMaster.GetRelationIndex(gvMaster.FocusedRowHandle, "MasterDetail")) as GridView;
            if (view != null) {
                decimal balance = 0m;
                decimal balanceLocal = 0m;
                for (int rowHandle = 0; rowHandle < view.RowCount; rowHandle++) {
                    balance += CYDETOR.Data.Convert.ToDecimal(view.GetRowCellValue(rowHandle, this.colDetailOutstanding));
                    view.SetRowCellValue(rowHandle, this.colDetailBalance, balance);

                    // Local-currency running balances are kept only when amounts are not shown in
                    // creditor currency.
                    if (myFormHelper.Criteria.ShowMultiCurrencyMethod != MultiCurrencyMethod.CreditorCurrency) {
                        balanceLocal += CYDETOR.Data.Convert.ToDecimal(view.GetRowCellValue(rowHandle, this.colDetailLocalOutstanding));
                        view.SetRowCellValue(rowHandle, this.colDetailLocalBalance, balanceLocal);
                    }
                }
            }
        }

        #endregion

    }
}

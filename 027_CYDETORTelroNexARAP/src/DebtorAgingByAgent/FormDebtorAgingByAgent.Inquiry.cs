/*
 * Runs the debtor aging-by-agent inquiry for this form. It checks the aging date, copies the
 * on-screen options into the helper's criteria, sets grid sorting and aging columns, asks
 * myFormHelper to query, then binds the result table to the report grid and passes the result to
 * the script object. The form has an advanced set of controls and a basic set whose names end in
 * 2, and several steps choose between them by Criteria.AdvancedOptions. SaveCriteria must run
 * before the criteria text is shown and before Inquire. Resorting a detail grid recomputes the
 * running balances of the focused master row's detail view.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel.Design;
using DevExpress.XtraReports.UI;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Inquiry;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    public partial class FormDebtorAgingByAgent : DevExpress.XtraEditors.XtraForm
    {
        void sbtnInquiry_Click(object sender, EventArgs e)
        {
            if (!myFormHelper.Criteria.AdvancedOptions)
            {
                // In basic mode the basic date editor's value is copied into dateEditAging, so
                // every later step reads one editor whatever the mode.
                this.dateEditAging.EditValue = this.dateEditAging2.EditValue;
            }

            // With no aging date the method stops before touching the grid or the criteria, and
            // focus goes to the date editor of the current mode.
            if (this.dateEditAging.EditValue == null || this.dateEditAging.EditValue == DBNull.Value)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetAgingDate));
                if (myFormHelper.Criteria.AdvancedOptions)
                    this.dateEditAging.Focus();
                else
                    this.dateEditAging2.Focus();
                return;
            }

            // The old cursor is restored in the finally block, so it comes back even when the
            // query fails.
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The grid stays unbound while criteria and columns are rebuilt. It is bound again
                // only after Inquire succeeds.
                this.gvMaster.CollapseAllDetails();

                this.gctrReport.DataSource = null;

                // Criteria are saved first because the readable criteria text shown below and the
                // query both read them.
                SaveCriteria();

                // Default master sort. SortMaster then sets the final order.
                colAccNo.SortOrder = ColumnSortOrder.Ascending;

                if (myFormHelper.Criteria.AdvancedOptions)
                {
                    SortMaster(cbedtSortBy);
                    SortDetail(cbedtDetailSorting);
                }
                else
                {
                    SortMaster(cbedtSortBy2);
                    SortDetail(cbedtDetailSorting2);
                }

                this.gvMaster.OptionsView.ShowFooter = true;
                this.barBtnDesignReport.Enabled = true;

                this.memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

                // Precedence: the debtor currency box wins, then the user-define-only box, and
                // anything else means local currency by document.
                MultiCurrencyMethod currencyMethod;
                if (this.chkedtDebtorCurrency.Checked)
                    currencyMethod = MultiCurrencyMethod.DebtorCurrency;
                else if (this.chkedtLocalCurrencyByUserDefineOnly.Checked)
                    currencyMethod = MultiCurrencyMethod.LocalCurrencyByUserDefineOnly;
                else
                    currencyMethod = MultiCurrencyMethod.LocalCurrencyByDocument;

                SetAgingMonthsCaption();

                // Aging month columns are rebuilt only when no default layout is saved or
                // isModified is set, so a saved layout is otherwise kept.
                if (!myMasterGridLayout.HasDefaultLayout || isModified)
                    SetAgingMonthsColumn();

                if (!myDetailGridLayout.HasDefaultLayout || isModified)
                    SetDetailAgingMonthColumn();

                new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).SetupGrid(this.gvMaster, "Debtor", false);
                // IndexOf(...) == 0 means the column name starts with "UDF_". Those columns, added
                // by the setup call above, are hidden.
                foreach (GridColumn col in this.gvMaster.Columns)
                {
                    if (col.Name.IndexOf("UDF_") == 0)
                        col.Visible = false;
                }

                string[] sortings;
                // Detail sort for the query: index 0 sorts by document number, and any other index
                // sorts by document date.
                if ((myFormHelper.Criteria.AdvancedOptions ? cbedtDetailSorting : cbedtDetailSorting2).SelectedIndex == 0)
                    sortings = new string[] { colDocNo.FieldName };
                else
                    sortings = new string[] { colDocDate.FieldName };

                // A DataAccessException shows its message and returns. The finally block still
                // logs and restores the cursor, but the grid stays unbound and OnFormInquiry is
                // not run. Other exceptions pass up after the finally block.
                try
                {
                    myFormHelper.Inquire(dateEditAging.DateTime,
                        ucLocalCurrency1.dtblCurrency,
                        currencyMethod, sortings);
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                this.gctrReport.DataSource = myFormHelper.DebtorAgingByAgentTable;

                // diffCurrencyCode becomes true as soon as a row's CurrencyCode differs from the
                // first row's. For example, rows USD, USD, EUR set it at the third row. An empty
                // table leaves it false.
                if (myFormHelper.DebtorAgingByAgentTable.Rows.Count > 0)
                {
                    string currencyCode = myFormHelper.DebtorAgingByAgentTable.Rows[0]["CurrencyCode"].ToString();
                    foreach (DataRow row in myFormHelper.DebtorAgingByAgentTable.Rows)
                        if (currencyCode != row["CurrencyCode"].ToString())
                        {
                            this.diffCurrencyCode = true;
                            break;
                        }
                }

                FormatSummaryFooter();

                // The flag is reset right after FormatSummaryFooter, so only that call sees the
                // mixed-currency state.
                this.diffCurrencyCode = false;
            }
            finally
            {
                // The activity is logged on every path that gets past the date check, including a
                // failed query.
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0
                    , CYDETOR.Localization.Localizer.GetString(ARAPStringId.InquiredDebtorAgingByAgent,
                    myUserAuthentication.LoginUserID)
                    , myFormHelper.Criteria.ReadableText);

                Cursor.Current = oldCursor;
            }

            // Only reached after a successful inquiry. The script hook gets both criteria panels,
            // the grid, the form, the result table and the helper.
            FormInquiryEventArgs evt
                = new FormInquiryEventArgs(pnAdvancedCriteria, this.pnBasicCriteria
                , panelBottom, tabControl1, gctrReport, this
                , myFormHelper.DebtorAgingByAgentTable, myFormHelper);

            myScriptObject.RunMethod("OnFormInquiry", new Type[] { evt.GetType() }, new object[] { evt });

        }

        private void SaveCriteria()
        {
            // Only the date part is kept, so any time of day in the editor is dropped.
            myFormHelper.Criteria.ReportDate = dateEditAging.DateTime.Date;
            myFormHelper.Criteria.IncludeZeroBalance = chkedtZeroBalance.Checked;
            myFormHelper.Criteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;
            myFormHelper.Criteria.ShowSubCompany = this.chkedtShowSubCompany.Checked;
            myFormHelper.Criteria.ShowDebtorCurrency = this.chkedtShowDebtorCurrency.Checked;
            myFormHelper.Criteria.ShowLocalCurrency = this.chkedtShowLocalCurrency.Checked;

            // Four currency check boxes map onto three methods. The last two both store
            // LocalCurrencyByUserDefineOnly and differ only in ShowMultiCurrencyByUserDefine.
            if (chkedtDebtorCurrency.Checked)
                myFormHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.DebtorCurrency;
            else if (this.chkedtLocalCurrencyByDoc.Checked)
                myFormHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByDocument;
            else if (this.chkedtLocalCurrencyByUserDefineOnly.Checked)
            {
                myFormHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUserDefineOnly;
                myFormHelper.Criteria.ShowMultiCurrencyByUserDefine = false;
            }
            else
            {
                myFormHelper.Criteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByUserDefineOnly;
                myFormHelper.Criteria.ShowMultiCurrencyByUserDefine = true;
            }
            myFormHelper.Criteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;

            // The selected aging-months item is converted to an int for the criteria.
            myFormHelper.Criteria.AgingMonth = CYDETOR.Data.Convert.ToInt32(this.cbedtAgingMonths.SelectedItem);

            SaveReportCriteria();
        }

        private void SaveReportCriteria()
        {
            // The index casts rely on each combo's item order matching the enum values, in both
            // control sets.
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                myFormHelper.Criteria.Alignment = cbedtAlignment.SelectedIndex;
                myFormHelper.Criteria.GroupBy = (DebtorGroupByOption)cbedtGroupBy.SelectedIndex;
                myFormHelper.Criteria.WithDetails = chkedtWithDetails.Checked;
                myFormHelper.Criteria.WithPDCheque = chkedtWithPDCheques.Checked;
                myFormHelper.Criteria.WithSalesAnalysis = chkedtWithSalesAnalysis.Checked;
                myFormHelper.Criteria.SortBy = (DebtorSortByOption)cbedtSortBy.SelectedIndex;
                myFormHelper.Criteria.DetailSorting = (ListingSortByOption)cbedtDetailSorting.SelectedIndex;
                myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
            }
            else
            {
                myFormHelper.Criteria.Alignment = cbedtAlignment2.SelectedIndex;
                myFormHelper.Criteria.GroupBy = (DebtorGroupByOption)cbedtGroupBy2.SelectedIndex;
                myFormHelper.Criteria.WithDetails = chkedtWithDetails2.Checked;
                myFormHelper.Criteria.WithPDCheque = chkedtWithPDCheques2.Checked;
                myFormHelper.Criteria.WithSalesAnalysis = chkedtWithSalesAnalysis2.Checked;
                myFormHelper.Criteria.SortBy = (DebtorSortByOption)cbedtSortBy2.SelectedIndex;
                myFormHelper.Criteria.DetailSorting = (ListingSortByOption)cbedtDetailSorting2.SelectedIndex;
                myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria2.Checked;
            }
        }

        /// <summary>
        /// Sets exactly one of the five master columns to ascending, for indexes 0 to 4, and clears
        /// the others. Any other index leaves the existing sort as it is.
        /// </summary>
        private void SortMaster(DevExpress.XtraEditors.ComboBoxEdit cbSort)
        {
            if (cbSort.SelectedIndex == 0)
            {
                colAccNo.SortOrder = ColumnSortOrder.Ascending;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colSalesAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 1)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.Ascending;
                colSalesAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 2)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colSalesAgent.SortOrder = ColumnSortOrder.Ascending;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 3)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colSalesAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.Ascending;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 4)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colSalesAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.Ascending;
            }

        }

        private void SortDetail(DevExpress.XtraEditors.ComboBoxEdit cbDetailSort)
        {
            // Detail sorting is cleared first, so an index other than 0 or 1 leaves the detail
            // grid unsorted.
            gvDetail.SortInfo.ClearSorting();

            if (cbDetailSort.SelectedIndex == 0)
            {
                // The data set is null until a query has run. When it exists, the data from the
                // previous inquiry is resorted as well as the grid column.
                if (myFormHelper.DebtorAgingByAgentDataSet != null)
                    myFormHelper.SortDetail(new string[] { colDocNo.FieldName });

                colDocDate.SortOrder = ColumnSortOrder.None;
                colDocNo.SortOrder = ColumnSortOrder.Ascending;
            }
            else if (cbDetailSort.SelectedIndex == 1)
            {
                if (myFormHelper.DebtorAgingByAgentDataSet != null)
                    myFormHelper.SortDetail(new string[] { colDocDate.FieldName });

                colDocDate.SortOrder = ColumnSortOrder.Ascending;
                colDocNo.SortOrder = ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Same choice as SortDetail but read from the saved criteria. Any option other than DocNo
        /// sorts by document date.
        /// </summary>
        private void SortDetailDataSource()
        {
            if (myFormHelper.Criteria.DetailSorting == ListingSortByOption.DocNo)
            {
                if (myFormHelper.DebtorAgingByAgentDataSet != null)
                    myFormHelper.SortDetail(new string[] { colDocNo.FieldName });
            }
            else
            {
                if (myFormHelper.DebtorAgingByAgentDataSet != null)
                    myFormHelper.SortDetail(new string[] { colDocDate.FieldName });
            }
        }

        /// <summary>
        /// After a detail sort, rebuilds the running balance in the newly displayed order. For
        /// example, outstanding values 100, -30 and 50 give balances 100, 70 and 120.
        /// </summary>
        private void gvDetail_EndSorting(object sender, EventArgs e)
        {
            // Fetches the "MasterDetail" view of the focused master row. It is null when that row
            // has no open detail, and then nothing is recomputed.
            ColumnView gvDetailTemp = (ColumnView)this.gvMaster.GetDetailView(((GridView)this.gvMaster).FocusedRowHandle
                , this.gvMaster.GetRelationIndex(((GridView)this.gvMaster).FocusedRowHandle, "MasterDetail"));

            if (gvDetailTemp != null)
            {
                decimal balance = 0;
                decimal localBalance = 0;
                for (int i = 0; i < gvDetailTemp.RowCount; i++)
                {
                    balance += CYDETOR.Data.Convert.ToDecimal(gvDetailTemp.GetRowCellValue(i, colDetailOutstanding));
                    gvDetailTemp.SetRowCellValue(i, colDetailBalance, balance);

                    // Local running balances are only kept when amounts are not shown in debtor
                    // currency.
                    if (myFormHelper.Criteria.ShowMultiCurrencyMethod != MultiCurrencyMethod.DebtorCurrency)
                    {
                        localBalance += CYDETOR.Data.Convert.ToDecimal(gvDetailTemp.GetRowCellValue(i, colDetailLocalOutstanding));
                        gvDetailTemp.SetRowCellValue(i, colDetailLocalBalance, localBalance);
                    }
                }
            }
        }
    }
}

/*
 * Runs the debtor aging inquiry behind this form. It copies the active criteria panel into
 * myCriteria, sets master and detail grid sorting and column setup, then has myDebtorAging run the
 * query and binds its result table to the grid. Every criteria control has a basic-panel twin
 * suffixed "2", and myCriteria.AdvancedOptions decides which of the pair is read. SaveCriteria
 * must run before the detail sort field is chosen, because it fills DetailSorting.
 * gvDetail_EndSorting later rebuilds running balances in the expanded detail view whenever the
 * user re-sorts it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using System.Data.SqlClient;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Inquiry.UserControls;
namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
	public partial class FormDebtorAging : DevExpress.XtraEditors.XtraForm
    {
        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            // SaveCriteria reads the date only from dateEditAging, so in basic mode the basic
            // picker's value is copied into it first.
            if (!myCriteria.AdvancedOptions)
            {
                this.dateEditAging.EditValue = this.dateEditAging2.EditValue;
            }
            // Null and DBNull both mean no date was entered. Focus goes to whichever picker the
            // current mode shows.
            if (this.dateEditAging.EditValue == null || this.dateEditAging.EditValue == DBNull.Value)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetAgingDate));
                if (myCriteria.AdvancedOptions)
                {
                    this.dateEditAging.Focus();
                }
                else
                {
                    this.dateEditAging2.Focus();
                }
                return;
            }
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Unbinding first means the grid stays empty if the inquiry below fails.
                gctrReport.DataSource = null;
                SaveCriteria();
                // set master sorting
                colAccNo.SortOrder = ColumnSortOrder.Ascending;
                if (myCriteria.AdvancedOptions)
                {
                    SortMaster(this.cbedtSortBy);
                    SortDetail(this.cbedtDetailSorting);
                }
                else
                {
                    SortMaster(this.cbedtSortBy2);
                    SortDetail(this.cbedtDetailSorting2);
                }
                barBtnDesignReport.Enabled = true;
                this.memoEditCriteria.Lines = myCriteria.ReadableTextArray;
                SetAgingMonthsCaption();
                // Aging columns are rebuilt only when no default layout is stored or isModified is
                // set; otherwise the current column arrangement is kept.
                if (myMasterGridLayout.HasDefaultLayout == false || isModified == true)
                {
                    SetAgingMonthsColumn();
                }
                if (myDetailGridLayout.HasDefaultLayout == false || isModified == true)
                {
                    SetDetailAgingMonthColumn();
                }

                // UDF columns for the "Debtor" table are added to the master view, then any column
                // whose Name starts with "UDF_" is hidden and made read-only.
                UDFUtil udfUtil = new UDFUtil(this.myDBSetting);
                udfUtil.SetupGrid(this.gvMaster, "Debtor", false);
                foreach (GridColumn column in this.gvMaster.Columns)
                {
                    if (column.Name.IndexOf("UDF_") == 0)
                    {
                        column.Visible = false;
                        column.OptionsColumn.AllowEdit = false;
                    }
                }

                // DetailSorting was just set by SaveCriteria. DocNo sorts details by document
                // number, and any other value sorts by document date.
                if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
                {
                    myDebtorAging.SortField = new string[] { colDocNo.FieldName };
                }
                else
                {
                    myDebtorAging.SortField = new string[] { colDocDate.FieldName };
                }

                // Only DataAccessException is handled. Its message is shown and the method
                // returns, the outer finally still logs and restores the cursor, and OnFormInquiry
                // is not raised.
                try
                {
                    myDebtorAging.Inquire(myCriteria, this.ucLocalCurrency1.dtblCurrency, false);
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                
                this.gctrReport.DataSource = myDebtorAging.ResultDataTable;
                // Compares each row's CurrencyCode with the first row's and stops at the first
                // mismatch. For MYR, MYR, USD the flag turns true at the third row; an empty table
                // leaves it untouched.
                if (myDebtorAging.ResultDataTable.Rows.Count > 0)
                {
                    string firstCurrencyCode = myDebtorAging.ResultDataTable.Rows[0]["CurrencyCode"].ToString();
                    foreach (DataRow row in myDebtorAging.ResultDataTable.Rows)
                    {
                        if (firstCurrencyCode != row["CurrencyCode"].ToString())
                        {
                            diffCurrencyCode = true;
                            break;
                        }
                    }
                }
                FormatSummaryFooter();
                // The mixed-currency flag is raised only around the FormatSummaryFooter call and
                // cleared afterwards, so it never carries into the next inquiry.
                diffCurrencyCode = false;
            }
            finally
            {
                // Logging sits in finally, so an inquiry that ends in a data access error is
                // recorded too.
                Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ARAPStringId.InquiredDebtorAging, myUserAuthentication.LoginUserID), this.myCriteria.ReadableText);
                Cursor.Current = oldCursor;
            }


            // Scripts receive both criteria panels, the grid, the form and the result table.
            FormInquiryEventArgs args = new FormInquiryEventArgs(pnAdvancedCriteria, pnBasicCriteria, panelBottom, tabControl1, gctrReport, this, myDebtorAging.ResultDataTable, myDebtorAging);
            this.myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, new Object[] { args });

        }

        /// <summary>
        /// Copies the mode-independent criteria controls into myCriteria, then calls
        /// SaveReportCriteria for the mode-specific ones.
        /// </summary>
        private void SaveCriteria()
        {
            myCriteria.ReportDate = this.dateEditAging.DateTime.Date;
            myCriteria.IncludeZeroBalance = this.chkedtZeroBalance.Checked;
            myCriteria.ShowGroupCompany = this.chkedtShowGroupCompany.Checked;
            myCriteria.ShowSubCompany = this.chkedtShowSubCompany.Checked;
            myCriteria.ShowDebtorCurrency = this.chkedtShowDebtorCurrency.Checked;
            myCriteria.ShowLocalCurrency = this.chkedtShowLocalCurrency.Checked;
            // The first checked currency option wins. If none of the first three is checked, the
            // rate method is used with ShowMultiCurrencyByUserDefine true. In the first two
            // branches ShowMultiCurrencyByUserDefine keeps its previous value.
            if (this.chkedtDebtorCurrency.Checked == true)
            {
                myCriteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.DebtorCurrency;
            }
            else if (this.chkedtLocalCurrencyByDoc.Checked == true)
            {
                myCriteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByDoc;
            }
            else if (this.chkedtLocalCurrencyByUserDefineOnly.Checked == true)
            {
                myCriteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByCurrencyRate;
                myCriteria.ShowMultiCurrencyByUserDefine = false;
            }
            else
            {
                myCriteria.ShowMultiCurrencyMethod = MultiCurrencyMethod.LocalCurrencyByCurrencyRate;
                myCriteria.ShowMultiCurrencyByUserDefine = true;
            }
            myCriteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;
            myCriteria.AgingMonth = CYDETOR.Data.Convert.ToInt32(this.cbedtAgingMonths.SelectedItem);
            SaveReportCriteria();
        }

        /// <summary>
        /// Reads from the advanced or basic controls depending on AdvancedOptions. The enum casts
        /// take the combo SelectedIndex directly, so item order in each combo must match the enum's
        /// values.
        /// </summary>
        private void SaveReportCriteria()
        {
            if (myCriteria.AdvancedOptions)
            {
                myCriteria.Alignment = (AlignmentStringID)this.cbedtAlignment.SelectedIndex;
                myCriteria.GroupBy = (DebtorGroupByOption2)this.cbedtGroupBy.SelectedIndex;
                myCriteria.WithDetails = this.chkedtWithDetails.Checked;
                myCriteria.WithPDCheque = this.chkedtWithPDCheques.Checked;
                myCriteria.WithSalesAnalysis = this.chkedtWithSalesAnalysis.Checked;
                myCriteria.SortBy = (DebtorSortByOption2)this.cbedtSortBy.SelectedIndex;
                myCriteria.DetailSorting = (ListingSortByOption)this.cbedtDetailSorting.SelectedIndex;
                myCriteria.IsShowCriteria = this.chkedtShowCriteria.Checked;
            }
            else
            {
                myCriteria.Alignment = (AlignmentStringID)this.cbedtAlignment2.SelectedIndex;
                myCriteria.GroupBy = (DebtorGroupByOption2)this.cbedtGroupBy2.SelectedIndex;
                myCriteria.WithDetails = this.chkedtWithDetails2.Checked;
                myCriteria.WithPDCheque = this.chkedtWithPDCheques2.Checked;
                myCriteria.WithSalesAnalysis = this.chkedtWithSalesAnalysis2.Checked;
                myCriteria.SortBy = (DebtorSortByOption2)this.cbedtSortBy2.SelectedIndex;
                myCriteria.DetailSorting = (ListingSortByOption)this.cbedtDetailSorting2.SelectedIndex;
                myCriteria.IsShowCriteria = this.chkedtShowCriteria2.Checked;
            }
        }

        /// <summary>
        /// Sorts the master grid on exactly one of five columns for indices 0 to 4. Any other
        /// index, such as -1 with nothing selected, leaves all five sort orders as they were.
        /// </summary>
        private void SortMaster(ComboBoxEdit cbSort)
        {
            if (cbSort.SelectedIndex == 0)
            {
                colAccNo.SortOrder = ColumnSortOrder.Ascending;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colDebtorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 1)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.Ascending;
                colDebtorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 2)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colDebtorAgent.SortOrder = ColumnSortOrder.Ascending;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 3)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colDebtorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.Ascending;
                colDebtorType.SortOrder = ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 4)
            {
                colAccNo.SortOrder = ColumnSortOrder.None;
                colCompanyName.SortOrder = ColumnSortOrder.None;
                colDebtorAgent.SortOrder = ColumnSortOrder.None;
                colAreaCode.SortOrder = ColumnSortOrder.None;
                colDebtorType.SortOrder = ColumnSortOrder.Ascending;
            }

        }

        /// <summary>
        /// Clears the detail view's sorting first. Index 0 sorts by document number and index 1 by
        /// document date, and any other index leaves the detail view unsorted.
        /// </summary>
        private void SortDetail(ComboBoxEdit cbDetailSort)
        {
            gvDetail.SortInfo.ClearSorting();
            if (cbDetailSort.SelectedIndex == 0)
            {
                // ResultDataSet exists only after an earlier inquiry. During sbtnInquiry_Click
                // this re-sorts the previous result, because Inquire has not yet run.
                if (myDebtorAging.ResultDataSet != null)
                {
                    myDebtorAging.SortDetail(new string[] { colDocNo.FieldName });
                }
                colDocDate.SortOrder = ColumnSortOrder.None;
                colDocNo.SortOrder = ColumnSortOrder.Ascending;
            }
            else if (cbDetailSort.SelectedIndex == 1)
            {
                if (myDebtorAging.ResultDataSet != null)
                {
                    myDebtorAging.SortDetail(new string[] { colDocDate.FieldName });
                }
                colDocDate.SortOrder = ColumnSortOrder.Ascending;
                colDocNo.SortOrder = ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Makes the same choice as SortDetail, but takes it from the saved
        /// myCriteria.DetailSorting rather than a combo. It does nothing until a result set exists.
        /// </summary>
        private void SortDetailDataSource()
        {
            if (myCriteria.DetailSorting == ListingSortByOption.DocNo)
            {
                if (myDebtorAging.ResultDataSet != null)
                {
                    myDebtorAging.SortDetail(new string[] { colDocNo.FieldName });
                }
            }
            else
            {
                if (myDebtorAging.ResultDataSet != null)
                {
                    myDebtorAging.SortDetail(new string[] { colDocDate.FieldName });
                }
            }
        }

        /// <summary>
        /// Rebuilds running balances after the user re-sorts a detail grid, so the balance follows
        /// the displayed row order.
        /// </summary>
        private void gvDetail_EndSorting(object sender, EventArgs e)
        {
            // Only the detail view of the focused master row under the "MasterDetailRelation"
            // relation is updated. If that row is not expanded, view is null and nothing changes.
            GridView view = (GridView)gvMaster.GetDetailView(gvMaster.FocusedRowHandle, gvMaster.GetRelationIndex(gvMaster.FocusedRowHandle, "MasterDetailRelation"));
            if (view != null)
            {
                decimal total = 0;
                decimal localTotal = 0;
                for (int i = 0; i < view.RowCount; i++)
                {
                    // Cumulative sum in display order: outstanding 100, -30 and 50 give balances
                    // 100, 70 and 120.
                    total = total + CYDETOR.Data.Convert.ToDecimal(view.GetRowCellValue(i, colDetailOutstanding));
                    view.SetRowCellValue(i, colDetailBalance, total);
                    // The local-currency balance is kept only when the last inquiry used a
                    // local-currency method. It uses LastInquiredCriteria, not the current control
                    // values.
                    if (this.myDebtorAging.LastInquiredCriteria.ShowMultiCurrencyMethod != MultiCurrencyMethod.DebtorCurrency)
                    {
                        localTotal = localTotal + CYDETOR.Data.Convert.ToDecimal(view.GetRowCellValue(i, colLocalDetailOutstanding));
                        view.SetRowCellValue(i, colLocalDetailBalance, localTotal);
                    }
                }
            }
        }
    }
}

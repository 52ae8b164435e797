/*
 * Event handlers and helpers for the creditor statement form: they format and caption the aging
 * grid columns, apply the chosen master sort, keep the knock-off and statement-type combo boxes
 * consistent, adjust the layout to the multi-currency module setting, and open the source document
 * behind a grid row. Print and preview run the inquiry first when the report grid has no data
 * source, then check the user's access right, save the criteria and hand off to myReport.
 * myCriteria.AdvancedOptions chooses between two sets of criteria controls, the advanced ones and
 * the basic ones whose names end in 2, and several handlers branch on it. Drill-down from any grid
 * goes through GoToDocument, gated by the SYS_BHV_DRILLDOWN access right.
 */
namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.CommonForms;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.ReportFilter;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Stock;
    using CYDETOR.TelroNex.Stock.Item;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraReports;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class FormCreditorStatement : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Gives every summary aging column (periods 0 to 23, the cumulative 1-and-over to
        /// 23-and-over columns, and the Jan to Dec columns) the same display format, taken from the
        /// decimal setting of the current database.
        /// </summary>
        private void FormatZeroCurrencyfield()
        {
            // The format string is read once from the database-scoped decimal setting and shared
            // by every column below, so a change to that setting only shows up when this method
            // runs again.
            string zeroCurrencyAsEmptyFormatString = ((BaseDecimalSetting) DecimalSetting.GetOrCreate(this.myDBSetting)).ZeroCurrencyAsEmptyFormatString;
            // FormatType is set to Numeric so the format string assigned further down is applied
            // as a numeric format to the cell values.
            this.colAging0.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging15.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging16.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging17.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging18.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging19.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging20.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging22.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging23.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // The cumulative columns start at 1; there is no 0-and-over column in this grid.
            this.colAging1AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging2AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging3AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging4AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging5AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging6AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging7AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging8AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging9AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging10AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging11AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging12AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging13AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging14AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging15AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging16AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging17AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging18AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging19AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging20AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging21AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging22AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAging23AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // The month columns get the same numeric format as the period columns.
            this.colAgingJan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingFeb.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingMar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingApr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingMay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingJun.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingJul.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingAug.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingSep.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingOct.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingNov.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colAgingDec.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // The format string is assigned only after every FormatType above has been set.
            this.colAging0.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging1.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging2.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging3.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging4.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging5.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging6.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging7.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging8.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging9.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging10.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging11.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging12.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging13.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging14.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging15.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging16.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging17.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging18.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging19.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging20.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging21.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging22.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging23.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging1AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging2AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging3AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging4AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging5AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging6AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging7AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging8AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging9AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging10AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging11AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging12AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging13AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging14AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging15AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging16AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging17AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging18AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging19AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging20AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging21AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging22AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAging23AndOver.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingJan.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingFeb.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingMar.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingApr.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingMay.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingJun.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingJul.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingAug.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingSep.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingOct.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingNov.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
            this.colAgingDec.DisplayFormat.FormatString = zeroCurrencyAsEmptyFormatString;
        }

        /// <summary>
        /// Sets the header text of the period and cumulative aging columns from an AgingWord built
        /// for the report's end date. The master (colAging) and detail (colDetailAging) grids get
        /// identical captions, so both grids label each period the same way.
        /// </summary>
        private void SetAgingMonths()
        {
            // The AgingWord is built from the database setting, the count 0x18 (24, matching
            // indices 0 to 23 used below) and the to-date in dateEditTo, so the captions reflect
            // that date at the moment of the call.
            AgingWord word = new AgingWord(this.myDBSetting, 0x18, this.dateEditTo.DateTime);
            // Column index n takes GetWord(n); for example colAging5 gets GetWord(5) and
            // colAging5AndOver gets GetAboveWord(5).
            this.colAging0.Caption = word.GetWord(0);
            this.colAging1.Caption = word.GetWord(1);
            // Each cumulative column uses GetAboveWord with the same index as its period column.
            this.colAging1AndOver.Caption = word.GetAboveWord(1);
            this.colAging2.Caption = word.GetWord(2);
            this.colAging2AndOver.Caption = word.GetAboveWord(2);
            this.colAging3.Caption = word.GetWord(3);
            this.colAging3AndOver.Caption = word.GetAboveWord(3);
            this.colAging4.Caption = word.GetWord(4);
            this.colAging4AndOver.Caption = word.GetAboveWord(4);
            this.colAging5.Caption = word.GetWord(5);
            this.colAging5AndOver.Caption = word.GetAboveWord(5);
            this.colAging6.Caption = word.GetWord(6);
            this.colAging6AndOver.Caption = word.GetAboveWord(6);
            this.colAging7.Caption = word.GetWord(7);
            this.colAging7AndOver.Caption = word.GetAboveWord(7);
            this.colAging8.Caption = word.GetWord(8);
            this.colAging8AndOver.Caption = word.GetAboveWord(8);
            this.colAging9.Caption = word.GetWord(9);
            this.colAging9AndOver.Caption = word.GetAboveWord(9);
            this.colAging10.Caption = word.GetWord(10);
            this.colAging10AndOver.Caption = word.GetAboveWord(10);
            this.colAging11.Caption = word.GetWord(11);
            this.colAging11AndOver.Caption = word.GetAboveWord(11);
            this.colAging12.Caption = word.GetWord(12);
            this.colAging12AndOver.Caption = word.GetAboveWord(12);
            this.colAging13.Caption = word.GetWord(13);
            this.colAging13AndOver.Caption = word.GetAboveWord(13);
            this.colAging14.Caption = word.GetWord(14);
            this.colAging14AndOver.Caption = word.GetAboveWord(14);
            this.colAging15.Caption = word.GetWord(15);
            this.colAging15AndOver.Caption = word.GetAboveWord(15);
            // 0x10 to 0x17 are the indices 16 to 23, the same sequence written in hexadecimal.
            this.colAging16.Caption = word.GetWord(0x10);
            this.colAging16AndOver.Caption = word.GetAboveWord(0x10);
            this.colAging17.Caption = word.GetWord(0x11);
            this.colAging17AndOver.Caption = word.GetAboveWord(0x11);
            this.colAging18.Caption = word.GetWord(0x12);
            this.colAging18AndOver.Caption = word.GetAboveWord(0x12);
            this.colAging19.Caption = word.GetWord(0x13);
            this.colAging19AndOver.Caption = word.GetAboveWord(0x13);
            this.colAging20.Caption = word.GetWord(20);
            this.colAging20AndOver.Caption = word.GetAboveWord(20);
            this.colAging21.Caption = word.GetWord(0x15);
            this.colAging21AndOver.Caption = word.GetAboveWord(0x15);
            this.colAging22.Caption = word.GetWord(0x16);
            this.colAging22AndOver.Caption = word.GetAboveWord(0x16);
            this.colAging23.Caption = word.GetWord(0x17);
            this.colAging23AndOver.Caption = word.GetAboveWord(0x17);
            // The detail grid repeats the same 0 to 23 mapping so its headers line up with the
            // master grid.
            this.colDetailAging0.Caption = word.GetWord(0);
            this.colDetailAging1.Caption = word.GetWord(1);
            this.colDetailAging1AndOver.Caption = word.GetAboveWord(1);
            this.colDetailAging2.Caption = word.GetWord(2);
            this.colDetailAging2AndOver.Caption = word.GetAboveWord(2);
            this.colDetailAging3.Caption = word.GetWord(3);
            this.colDetailAging3AndOver.Caption = word.GetAboveWord(3);
            this.colDetailAging4.Caption = word.GetWord(4);
            this.colDetailAging4AndOver.Caption = word.GetAboveWord(4);
            this.colDetailAging5.Caption = word.GetWord(5);
            this.colDetailAging5AndOver.Caption = word.GetAboveWord(5);
            this.colDetailAging6.Caption = word.GetWord(6);
            this.colDetailAging6AndOver.Caption = word.GetAboveWord(6);
            this.colDetailAging7.Caption = word.GetWord(7);
            this.colDetailAging7AndOver.Caption = word.GetAboveWord(7);
            this.colDetailAging8.Caption = word.GetWord(8);
            this.colDetailAging8AndOver.Caption = word.GetAboveWord(8);
            this.colDetailAging9.Caption = word.GetWord(9);
            this.colDetailAging9AndOver.Caption = word.GetAboveWord(9);
            this.colDetailAging10.Caption = word.GetWord(10);
            this.colDetailAging10AndOver.Caption = word.GetAboveWord(10);
            this.colDetailAging11.Caption = word.GetWord(11);
            this.colDetailAging11AndOver.Caption = word.GetAboveWord(11);
            this.colDetailAging12.Caption = word.GetWord(12);
            this.colDetailAging12AndOver.Caption = word.GetAboveWord(12);
            this.colDetailAging13.Caption = word.GetWord(13);
            this.colDetailAging13AndOver.Caption = word.GetAboveWord(13);
            this.colDetailAging14.Caption = word.GetWord(14);
            this.colDetailAging14AndOver.Caption = word.GetAboveWord(14);
            this.colDetailAging15.Caption = word.GetWord(15);
            this.colDetailAging15AndOver.Caption = word.GetAboveWord(15);
            this.colDetailAging16.Caption = word.GetWord(0x10);
            this.colDetailAging16AndOver.Caption = word.GetAboveWord(0x10);
            this.colDetailAging17.Caption = word.GetWord(0x11);
            this.colDetailAging17AndOver.Caption = word.GetAboveWord(0x11);
            this.colDetailAging18.Caption = word.GetWord(0x12);
            this.colDetailAging18AndOver.Caption = word.GetAboveWord(0x12);
            this.colDetailAging19.Caption = word.GetWord(0x13);
            this.colDetailAging19AndOver.Caption = word.GetAboveWord(0x13);
            this.colDetailAging20.Caption = word.GetWord(20);
            this.colDetailAging20AndOver.Caption = word.GetAboveWord(20);
            this.colDetailAging21.Caption = word.GetWord(0x15);
            this.colDetailAging21AndOver.Caption = word.GetAboveWord(0x15);
            this.colDetailAging22.Caption = word.GetWord(0x16);
            this.colDetailAging22AndOver.Caption = word.GetAboveWord(0x16);
            this.colDetailAging23.Caption = word.GetWord(0x17);
            this.colDetailAging23AndOver.Caption = word.GetAboveWord(0x17);
        }

        /// <summary>
        /// Makes exactly one master column sort ascending and clears the sort on the other four,
        /// according to the selected item of cbSort. Index 0 sorts by account number, 1 by company
        /// name, 2 by creditor agent, 3 by area code, and any other index sorts by creditor type.
        /// </summary>
        private void SortMaster(ComboBoxEdit cbSort)
        {
            // Each branch sets all five columns, because leaving an earlier sort in place would
            // give a multi-column sort.
            if (cbSort.SelectedIndex == 0)
            {
                this.colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colCreditorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colCreditorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 1)
            {
                this.colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.colCreditorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colCreditorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else if (cbSort.SelectedIndex == 2)
            {
                this.colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colCreditorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colCreditorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
            else
            {
                // Index 3 returns right after setting area code so the creditor-type assignments
                // below are not reached.
                if (cbSort.SelectedIndex == 3)
                {
                    this.colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colCreditorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    this.colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    this.colCreditorType.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                    return;
                }
                // Fallback for every index not matched above: 4, or -1 when nothing is selected,
                // both end up sorting by creditor type.
                this.colAccNo.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colCompanyName.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colCreditorAgent.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colAreaCode.SortOrder = DevExpress.Data.ColumnSortOrder.None;
                this.colCreditorType.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Closes the form in response to the close button.
        /// </summary>
        private void sbtnClose_Click(object sender, System.EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Prints the statement. If no inquiry has produced data yet it triggers one first, and it
        /// stops when the grid is still empty or the user lacks the AP_REPORT_STATEMENT_PRINT
        /// right.
        /// </summary>
        private void sbtnPrint_Print(object sender, PrintEventArgs e)
        {
            // A null data source means no inquiry has run yet, so the inquiry button is clicked to
            // load data before printing.
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }

            // Checked again because the inquiry itself can leave the grid without a data source;
            // printing then stops without any message from this method.
            if (this.gctrReport.DataSource == null)
            {
                return;
            }

            // The access right is checked after the inquiry, so an inquiry can run even when
            // printing is then refused.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_STATEMENT_PRINT", this))
            {
                return;
            }

            // The previous cursor is kept so the finally block can restore it even when saving or
            // printing throws.
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The criteria are saved before the report is produced.
                this.SaveCriteria();
                this.myReport.PrintReport(e, this.myReportOption);
            }
            finally
            {
                // Restoring here means an exception from PrintReport still leaves the normal
                // cursor in place.
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Opens the report designer under a wait cursor, saving the criteria first. Unlike print
        /// and preview it neither runs an inquiry nor checks an access right here.
        /// </summary>
        private void barBtnDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // SaveCriteria runs before DesignReport, the same order used by print and preview.
                this.SaveCriteria();
                this.myReport.DesignReport();
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// When the knock-off option is set to index 1, forces the statement type to index 1 as
        /// well. Both this handler and cbStatementType_SelectedIndexChanged keep the rule that
        /// knock-off index 1 is only valid with statement type index 1.
        /// </summary>
        private void cbNormalKnockOff_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBoxEdit edit;
            ComboBoxEdit edit2;
            // The pair of controls is chosen from myCriteria.AdvancedOptions rather than from
            // sender: the advanced pair when true, the basic pair ending in 2 otherwise.
            if (this.myCriteria.AdvancedOptions)
            {
                edit = this.cbNormalKnockOff;
                edit2 = this.cbStatementType;
            }
            else
            {
                edit = this.cbNormalKnockOff2;
                edit2 = this.cbStatementType2;
            }
            // Only the statement type is changed; if it is already 1 nothing is set, so no further
            // change event is caused from here.
            if ((edit.SelectedIndex == 1) && (edit2.SelectedIndex != 1))
            {
                edit2.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Rejects a statement type other than index 1 while knock-off is at index 1: it shows an
        /// information message and puts the statement type back to 1.
        /// </summary>
        private void cbStatementType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ComboBoxEdit edit;
            ComboBoxEdit edit2;
            if (this.myCriteria.AdvancedOptions)
            {
                edit = this.cbNormalKnockOff;
                edit2 = this.cbStatementType;
            }
            else
            {
                edit = this.cbNormalKnockOff2;
                edit2 = this.cbStatementType2;
            }
            // Example: knock-off at 1 and the user picks statement type 0; the message is shown
            // and the type reset to 1. If that reset raises this event again, the type is now 1,
            // the condition is false and nothing repeats.
            if ((edit2.SelectedIndex != 1) && (edit.SelectedIndex == 1))
            {
                // The message text comes from the localizer under
                // ShowMsg_KnockOffHaveOpenItemTypeOnly.
                AppMessage.ShowInformationMessage(this, Localizer.GetString((Enum) ARAPStringId.ShowMsg_KnockOffHaveOpenItemTypeOnly, new object[0]));
                edit2.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Shows the basic report option dialog for myReportOption and then writes the options to
        /// disk.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormBasicReportOption.ShowReportOption(this.myReportOption);
            // Saved after the dialog returns, whatever the user did in it.
            this.SaveReportOptionToDisk();
        }

        /// <summary>
        /// Previews the statement with the same steps as printing: run the inquiry if there is no
        /// data, stop if there is still none or the AP_REPORT_STATEMENT_PREVIEW right is missing,
        /// then save the criteria and preview under a wait cursor.
        /// </summary>
        private void sbtnPreview_Preview(object sender, PrintEventArgs e)
        {
            if (this.gctrReport.DataSource == null)
            {
                this.sbtnInquiry.PerformClick();
            }

            if (this.gctrReport.DataSource == null)
            {
                return;
            }

            // The preview right is separate from the print right, so a user may hold one and not
            // the other.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_STATEMENT_PREVIEW", this))
            {
                return;
            }

            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.SaveCriteria();
                this.myReport.PreviewReport(e, this.myReportOption);
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Function-key shortcuts: F9 runs the inquiry, F8 previews, F7 prints and F6 toggles the
        /// options. Each one acts only while its button is enabled, so a key never triggers an
        /// action the UI has disabled; other keys are ignored.
        /// </summary>
        private void FormCreditorStatement_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F9)
            {
                if (this.sbtnInquiry.Enabled)
                {
                    this.sbtnInquiry.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                if (this.sbtnPreview.Enabled)
                {
                    this.sbtnPreview.PerformClick();
                }
            }
            else if (e.KeyCode == Keys.F7)
            {
                if (this.sbtnPrint.Enabled)
                {
                    this.sbtnPrint.PerformClick();
                }
            }
            else if ((e.KeyCode == Keys.F6) && this.sbtnToggleOptions.Enabled)
            {
                // PerformClick goes through the button's own click handling, so the shortcut
                // follows the same path as a mouse click.
                this.sbtnToggleOptions.PerformClick();
            }
        }

        /// <summary>
        /// Listener registered with the module controller in gctrReport_Load; it queues
        /// SetModuleFeature on the form's thread.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            // BeginInvoke posts the call to the thread that owns the form and returns at once, so
            // the layout change runs later on that thread rather than inside the notification.
            base.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the currency controls according to whether multi-currency is enabled, and
        /// resizes or moves the criteria panels to match.
        /// </summary>
        private void SetModuleFeature()
        {
            // When multi-currency is off, the currency label, selector and bottom panel are hidden
            // and the groups shrink.
            if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.lblCurrencyCode.Visible = false;
                this.ucCurrencySelector1.Visible = false;
                this.pnOtherBottom.Visible = false;
                // Raw sizes are passed through CalcNewX and CalcNewY; without multi-currency
                // gbFilter is 462 by 132 (0x1ce by 0x84) and pnAdvancedCriteria is 778 by 246
                // (0x30a by 0xf6).
                this.gbFilter.Size = new Size(this.CalcNewX(0x1ce), this.CalcNewY(0x84));
                this.gbReport.Location = new Point(this.CalcNewX(2), this.CalcNewY(140));
                this.gbOther.Size = new Size(this.CalcNewX(310), this.CalcNewY(170));
                this.pnAdvancedCriteria.Size = new Size(this.CalcNewX(0x30a), this.CalcNewY(0xf6));
            }
            else
            {
                this.lblCurrencyCode.Visible = true;
                this.ucCurrencySelector1.Visible = true;
                this.pnOtherBottom.Visible = true;
                // With multi-currency, gbFilter grows by 22 to 154 (0x9a), gbReport moves down by
                // 22 to 162 (0xa2), gbOther grows from 170 to 262 (0x106) and pnAdvancedCriteria
                // from 246 to 268 (0x10c); widths stay the same.
                this.gbFilter.Size = new Size(this.CalcNewX(0x1ce), this.CalcNewY(0x9a));
                this.gbReport.Location = new Point(this.CalcNewX(2), this.CalcNewY(0xa2));
                this.gbOther.Size = new Size(this.CalcNewX(310), this.CalcNewY(0x106));
                this.pnAdvancedCriteria.Size = new Size(this.CalcNewX(0x30a), this.CalcNewY(0x10c));
            }
        }



        /// <summary>
        /// On load, passes the criteria panels, bottom panel, tab control, report grid, the form
        /// and myCreditorStatement to the script method OnFormInitialize.
        /// </summary>
        private void FormCreditorStatement_Load(object sender, System.EventArgs e)
        {
            FormInitializeEventArgs args = new FormInitializeEventArgs(this.pnAdvancedCriteria, this.pnBasicCriteria, this.panelBottom, this.tabControl1, this.gctrReport, this, this.myCreditorStatement);
            // The method is looked up by name together with the parameter type array, which holds
            // the runtime type of args.
            this.myScriptObject.RunMethod("OnFormInitialize", new System.Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Applies the module-dependent layout once, then registers a listener so later changes to
        /// the module settings apply it again.
        /// </summary>
        private void gctrReport_Load(object sender, System.EventArgs e)
        {
            // Called directly first, because the listener only fires on later changes.
            this.SetModuleFeature();
            // The delegate is kept in myModuleDelegate so the same instance that was added stays
            // reachable from the form.
            this.myModuleDelegate = new ModuleControllerListenerDelegate(this.InvokeModuleFeature);
            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(this.myModuleDelegate);
        }

        /// <summary>
        /// Re-sorts the master grid whenever the sort combo box changes.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.SortMaster(this.cbSortBy);
        }

        /// <summary>
        /// Each time the form is activated, refreshes the lookup lists of the selectors in the
        /// criteria set currently in use, unless a search is in progress.
        /// </summary>
        private void FormCreditorStatement_Activated(object sender, System.EventArgs e)
        {
            // While myInSearch is set, activation does nothing.
            if (this.myInSearch)
            {
                return;
            }

            // In advanced mode the creditor, area, creditor type and purchase agent selectors are
            // refreshed.
            if (this.myCriteria.AdvancedOptions)
            {
                this.ucCreditorSelector1.RefreshLookupEditBuilder();
                this.ucAreaSelector1.RefreshLookupEditBuilder();
                this.ucCreditorTypeSelector1.RefreshLookupEditBuilder();
                this.ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
                // The currency selector and local currency control are refreshed only when
                // multi-currency is enabled, the same condition under which SetModuleFeature shows
                // them.
                if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
                {
                    this.ucCurrencySelector1.RefreshLookupEditBuilder();
                    this.ucLocalCurrency1.RefreshUC();
                }
            }
            else
            {
                // Basic mode refreshes only its creditor selector.
                this.ucCreditorSelector2.RefreshLookupEditBuilder();
            }
        }

        /// <summary>
        /// Opens the document behind the focused row of the report grid's focused view. It reads
        /// the row's type code and key, converts the code to the type code passed to
        /// DocumentDispatcher, and opens that document when the key is non-zero.
        /// </summary>
        private void GoToDocument()
        {
            // The focused view is used, not the view that raised the event, so the row comes from
            // whichever view currently has focus.
            ColumnView focusedView = (ColumnView) this.gctrReport.FocusedView;
            // A null row, such as when no row is focused, ends the method without any message.
            DataRow dataRow = focusedView.GetDataRow(focusedView.FocusedRowHandle);
            if (dataRow != null)
            {
                long num;
                string documentType;
                // Rows whose table has a DocTypeString column take the type from it and the key
                // from SourceDocKey; the others use DocType and DocKey.
                if (dataRow.Table.Columns.Contains("DocTypeString"))
                {
                    documentType = dataRow["DocTypeString"].ToString();
                    num = CYDETOR.Data.Convert.ToInt64(dataRow["SourceDocKey"]);
                }
                else
                {
                    // Example: a row with DocType "CN" and DocKey 57 becomes type "PC" with key
                    // 57.
                    documentType = dataRow["DocType"].ToString();
                    num = CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]);
                }
                // Code mapping: IN to PB, PV or RCHQ to PP, CN to PC, DN to PD, CON to CT, RF or
                // RFRQ to PF; for example a row with DocTypeString "RCHQ" and SourceDocKey 15
                // opens type "PP" with key 15.
                if (documentType == "IN")
                {
                    documentType = "PB";
                }
                else if ((documentType == "PV") || (documentType == "RCHQ"))
                {
                    documentType = "PP";
                }
                else if (documentType == "CN")
                {
                    documentType = "PC";
                }
                else if (documentType == "DN")
                {
                    documentType = "PD";
                }
                else if (documentType == "CON")
                {
                    documentType = "CT";
                }
                else if ((documentType == "RF") || (documentType == "RFRQ"))
                {
                    documentType = "PF";
                }
                else
                {
                    // Any other code shows an error and returns, so an unmapped type never reaches
                    // the dispatcher.
                    AppMessage.ShowErrorMessage(this, "Invalid file type. Not drill down function will available.");
                    return;
                }
                // A key of 0 opens nothing and shows no message.
                if (num != 0L)
                {
                    DocumentDispatcher.Open(this.myDBSetting, documentType, num);
                }
            }
        }

        /// <summary>
        /// Drill-down from the statement grid: requires a left-button double-click on a row and the
        /// SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void gvStatement_DoubleClick(object sender, System.EventArgs e)
        {
            // The three conditions are combined with &&, so the hit test and the access check run
            // only after the left-button check passes.
            if (this.myMouseDownHelper.IsLeftMouseDown && (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView) sender).InRow 
                && this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")))
            {
                this.GoToDocument();
            }
        }

        /// <summary>
        /// Enables the view-source menu item only when the statement grid has rows.
        /// </summary>
        private void gvStatement_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The enabled state follows RowCount, not the new focused row handle.
            bool flag = ((GridView) sender).RowCount > 0;
            if (this.barbtnViewSourceDoc != null)
            {
                this.barbtnViewSourceDoc.Enabled = flag;
            }
        }

        /// <summary>
        /// Drill-down from the knock-off grid, with the same left-button, in-row and access checks
        /// as the statement grid.
        /// </summary>
        private void gvKnockOff_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.myMouseDownHelper.IsLeftMouseDown && (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView) sender).InRow 
                && this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")))
            {
                this.GoToDocument();
            }
        }

        /// <summary>
        /// Same enabling rule as gvStatement_FocusedRowChanged, applied to the knock-off grid.
        /// </summary>
        private void gvKnockOff_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool flag = ((GridView) sender).RowCount > 0;
            if (this.barbtnViewSourceDoc != null)
            {
                this.barbtnViewSourceDoc.Enabled = flag;
            }
        }

        /// <summary>
        /// The view-source menu item opens the focused row's document directly; the access right
        /// was already checked when the menu was allowed to open.
        /// </summary>
        private void barbtnViewSourceDoc_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.GoToDocument();
        }

        /// <summary>
        /// Decides whether the report popup menu opens and whether its view-source item is shown,
        /// based on the drill-down right and where in the grid the click landed.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
        {
            // Other popup menus are left untouched.
            if (e.Menu != this.popupMenuReport)
            {
                return;
            }

            // Without the drill-down right the menu does not open at all.
            if (!this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            // The GridView instance is passed by reference to the hit-test helper, which is given
            // both the grid control and this view variable.
            GridView gridView = new GridView();
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(this.gctrReport, ref gridView);

            // No hit information cancels the menu.
            if (gridHitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            // A row in any view other than gvCreditor and gvAgingMaster shows the view-source
            // item; gvAgingMaster is matched by Name rather than by reference, so any view
            // carrying that name is excluded too.
            if (gridHitInfo.InRow && (gridView != this.gvCreditor) && (((BaseView) gridView).Name != ((BaseView) this.gvAgingMaster).Name))
            {
                this.barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                return;
            }

            // Outside the column and group panels, including rows of the excluded views, the menu
            // opens with the item hidden.
            if (!gridHitInfo.InColumnPanel && !gridHitInfo.InGroupPanel)
            {
                this.barbtnViewSourceDoc.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                // Right-clicks on the column header panel or group panel open no menu.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Drill-down from the aging detail grid, with the same checks as the statement and
        /// knock-off grids.
        /// </summary>
        private void gvAgingDetail_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.myMouseDownHelper.IsLeftMouseDown && (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView) sender).InRow 
                && this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")))
            {
                this.GoToDocument();
            }
        }
    }
}

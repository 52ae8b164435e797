/*
 * Sets up the creditor aging form's grid footer totals, its switch between a basic and an advanced
 * criteria panel, the results of an advanced options dialog, and a bold highlight in the detail
 * grid. FormatSummaryFooter builds one number format from the currency decimal setting and gives
 * it to every aging, balance and overdue footer. Local-currency footers are always summed, while
 * the document-currency footers are summed only when diffCurrencyCode is false. The panel switch
 * and the options dialog both call SaveCriteria first, so that myCriteria holds the on-screen
 * values before filters are re-applied or passed on. Each panel has a twin set of controls, marked
 * by a trailing 2, and these are copied across whenever the panel changes, so both sides show the
 * same choices.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Application;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using System.Text;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.ARAP.CreditorAging;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.ARAP.CreditorAging
{
	public partial class FormCreditorAging : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Gives each aging, balance and overdue column a footer summary type and display format.
		/// The same column list appears in three blocks (Sum, format, None) plus two local blocks.
		/// A column added to one block but left out of another keeps whatever summary settings it
		/// had before.
		/// </summary>
		private void FormatSummaryFooter()
		{
			// Builds a composite format whose precision comes from the currency decimal setting.
			// For example, CurrencyDecimal 2 gives "{0:n2}", so a footer sum of 1234.5 shows with
			// group separators and two decimals, and 0 decimals gives "{0:n0}".
			String documentAmountFormat = "{0:n" + DecimalSetting.GetOrCreate(myDBSetting).CurrencyDecimal + "}";

			// The document-currency footers are summed only when diffCurrencyCode is false. When
			// it is true they are set to None further down, so their footer cells show no total.
			if (!diffCurrencyCode)
			{
				//	document currency aging
				this.colAging0.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				// The plain aging columns run from 0 to 22, while the "AndOver" columns below run
				// from 1 to 23. Both ranges must be kept the same in every block of this method.
				this.colAging1.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging2.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging3.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging4.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging5.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging6.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging7.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging8.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging9.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging10.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging11.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging12.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging13.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging14.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging15.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging16.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging17.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging18.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging19.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging20.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging21.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging22.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				// The cumulative "AndOver" columns get the same Sum setting as the single-period
				// columns above.
				this.colAging1AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging2AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging3AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging4AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging5AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging6AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging7AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging8AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging9AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging10AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging11AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging12AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colAging13AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colAging14AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colAging15AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colAging16AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colAging17AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colAging18AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colAging19AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colAging20AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colAging21AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colAging22AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                this.colAging23AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;

				// Balance and total overdue follow the same rule as the aging columns, so they are
				// summed only in this branch.
				this.colBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
				this.colTotalOverDue.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;

				//	format document currency aging number
				this.colAging0.SummaryItem.DisplayFormat = documentAmountFormat;
				// Display formats are set only in this branch. The None branch leaves them as they
				// are, and with no summary calculated those footer cells show no value, so a stale
				// format never appears.
				this.colAging1.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging2.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging3.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging4.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging5.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging6.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging7.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging8.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging9.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging10.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging11.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging12.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging13.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging14.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging15.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging16.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging17.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging18.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging19.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging20.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging21.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging22.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging1AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging2AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging3AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging4AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging5AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging6AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging7AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging8AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging9AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging10AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging11AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging12AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colAging13AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging14AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging15AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging16AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging17AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging18AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging19AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging20AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging21AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging22AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
                this.colAging23AndOver.SummaryItem.DisplayFormat = documentAmountFormat;

				this.colBalance.SummaryItem.DisplayFormat = documentAmountFormat;
				this.colTotalOverDue.SummaryItem.DisplayFormat = documentAmountFormat;
			}
			else
			{
				//	document currency aging
				this.colAging0.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				// With diffCurrencyCode true, every document-currency footer listed in the Sum
				// branch is switched off here, including balance and total overdue. This undoes an
				// earlier call that ran with the flag false.
				this.colAging1.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging2.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging3.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging4.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging5.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging6.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging7.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging8.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging9.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging10.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging11.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging12.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging13.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging14.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging15.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging16.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging17.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging18.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging19.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging20.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging21.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging22.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging1AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging2AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging3AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging4AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging5AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging6AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging7AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging8AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging9AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging10AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging11AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging12AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colAging13AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging14AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging15AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging16AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging17AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging18AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging19AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging20AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging21AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging22AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                this.colAging23AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;

				this.colBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
				this.colTotalOverDue.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
			}

			//	local currency aging
			this.colLocalAging0.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			// The local-currency columns are summed whatever the value of diffCurrencyCode, so the
			// footer always has local totals even when the document totals are hidden.
			this.colLocalAging1.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging2.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging3.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging4.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging5.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging6.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging7.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging8.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging9.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging10.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging11.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging12.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging13.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging14.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging15.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging16.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging17.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging18.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging19.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging20.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging21.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging22.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			// The local "AndOver" columns also run from 1 to 23 and must match the
			// document-currency list above.
			this.colLocalAging1AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging2AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging3AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging4AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging5AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging6AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging7AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging8AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging9AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging10AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging11AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging12AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalAging13AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalAging14AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalAging15AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalAging16AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalAging17AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalAging18AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalAging19AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalAging20AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalAging21AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalAging22AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
            this.colLocalAging23AndOver.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			// The local balance and local total overdue get the same Sum setting as the local
			// aging columns.
			this.colLocalBalance.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
			this.colLocalTotalOverDue.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;

			//	format local currency aging number
			this.colLocalAging0.SummaryItem.DisplayFormat = documentAmountFormat;
			// The local-currency footers reuse documentAmountFormat, so they show the same number
			// of decimals as the document-currency footers.
			this.colLocalAging1.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging2.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging3.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging4.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging5.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging6.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging7.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging8.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging9.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging10.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging11.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging12.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging13.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging14.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging15.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging16.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging17.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging18.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging19.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging20.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging21.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging22.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging1AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging2AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging3AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging4AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging5AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging6AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging7AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging8AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging9AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging10AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging11AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging12AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalAging13AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging14AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging15AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging16AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging17AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging18AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging19AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging20AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging21AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging22AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
            this.colLocalAging23AndOver.SummaryItem.DisplayFormat = documentAmountFormat;
			// These are the last two footers set, and they use the same format as every other
			// column in this method.
			this.colLocalBalance.SummaryItem.DisplayFormat = documentAmountFormat;
			this.colLocalTotalOverDue.SummaryItem.DisplayFormat = documentAmountFormat;
		}

		/// <summary>
		/// Toggles between the basic and advanced criteria panels. The aging date is synced first,
		/// then criteria are saved, then the panels are swapped and the shared choices are copied
		/// into the panel that becomes visible.
		/// </summary>
		private void barbtnSwitchOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Makes the two aging date editors equal before switching. When the advanced panel is
			// hidden, dateEditAging2 holds the current value; when it is shown, dateEditAging
			// does.
			if (!pnAdvancedCriteria.Visible)
			{
				this.dateEditAging.DateTime = this.dateEditAging2.DateTime;
			}
			else
			{
				this.dateEditAging2.DateTime = this.dateEditAging.DateTime;
			}

			// Saves the control values into myCriteria before the switch, because the filters
			// applied below are read from myCriteria. The choice of direction also comes from
			// myCriteria.AdvancedOptions, not from the visibility of the panels.
			SaveCriteria();
			// Layout is suspended here and resumed at the end, so that hiding one panel and
			// showing the other lays out the form once rather than twice.
			base.SuspendLayout();
            // If the form is currently in advanced mode, it switches to basic; otherwise it
            // switches to advanced.
            if (myCriteria.AdvancedOptions)
            {
                // The caption names the mode the next click will go to, so in basic mode it offers
                // the switch to advanced.
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
				
                // The flag is flipped here, so the next click takes the other branch.
                myCriteria.AdvancedOptions = false;
                // Only the creditor filter is re-applied to the basic panel's selector. The area,
                // agent, currency and type filters stay in myCriteria and are not shown in the
                // basic panel.
                ucCreditorSelector2.ApplyFilter(myCriteria.CreditorFilter);

                //Copy from AdvancedCriteria to BasicCriteria
                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;
                // Copies from the advanced controls to their basic twins. A new option that exists
                // on both panels needs a line here and a matching line in the other branch.
                chkedtWithDetails2.Checked = chkedtWithDetails.Checked;
                chkedtWithPDCheques2.Checked = chkedtWithPDCheques.Checked;
                chkedtWithPurchaseAnalysis2.Checked = chkedtWithPurchaseAnalysis.Checked;

                // The combo boxes are copied by SelectedIndex, so each pair must list the same
                // items in the same order, or the copied index will point to a different choice.
                cbedtAlignment2.SelectedIndex = cbedtAlignment.SelectedIndex;
                cbedtDetailSorting2.SelectedIndex = cbedtDetailSorting.SelectedIndex;
                cbedtGroupBy2.SelectedIndex = cbedtGroupBy.SelectedIndex;
                cbedtSortBy2.SelectedIndex = cbedtSortBy.SelectedIndex;
            }
            else
            {
                // The caption now offers a switch back to basic options.
                barbtnSwitchOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;

                myCriteria.AdvancedOptions = true;
                // SetModuleFeature runs before any selector receives its filter, and it is called
                // only when entering advanced mode.
                SetModuleFeature();
                // The advanced panel re-applies all five saved filters to its selectors, so values
                // chosen earlier survive a trip through basic mode.
                ucCreditorSelector1.ApplyFilter(myCriteria.CreditorFilter);
				ucPurchaseAgentSelector1.ApplyFilter(myCriteria.PurchaseAgentFilter);
				ucAreaSelector1.ApplyFilter(myCriteria.AreaFilter);
				ucCurrencySelector1.ApplyFilter(myCriteria.CurrencyFilter);
				ucCreditorTypeSelector1.ApplyFilter(myCriteria.CreditorTypeFilter);

                // Copy from BasicCriteria to AdvancedCriteria
                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;
                // This is the reverse of the copy in the other branch: each basic control's value
                // goes to its advanced twin.
                chkedtWithDetails.Checked = chkedtWithDetails2.Checked;
                chkedtWithPDCheques.Checked = chkedtWithPDCheques2.Checked;
                chkedtWithPurchaseAnalysis.Checked = chkedtWithPurchaseAnalysis2.Checked;

                // The same index rule applies here: each pair of combos must hold matching item
                // lists.
                cbedtAlignment.SelectedIndex = cbedtAlignment2.SelectedIndex;
                cbedtDetailSorting.SelectedIndex = cbedtDetailSorting2.SelectedIndex;
                cbedtGroupBy.SelectedIndex = cbedtGroupBy2.SelectedIndex;
                cbedtSortBy.SelectedIndex = cbedtSortBy2.SelectedIndex;
            }
			// This pairs with the SuspendLayout above; the form lays itself out once with the new
			// panel visible.
			base.ResumeLayout();
		}

		/// <summary>
		/// Opens the advanced options dialog on the current criteria. On OK its results are copied
		/// into this form's controls; otherwise four filters are put back as they were.
		/// </summary>
		private void sbtnMoreOptions_Click(object sender, System.EventArgs e)
		{
			// Saves first, so the dialog receives criteria that match what is on screen.
			SaveCriteria();
			// Copies of these four filters are taken because the dialog is given myCriteria
			// itself. If the dialog is cancelled, only these four are restored; other criteria
			// fields keep any changes the dialog made.
			Filter areaFilter = myCriteria.AreaFilter.Copy();
			Filter currenyFilter = myCriteria.CurrencyFilter.Copy();
			Filter creditorTypeFilter = myCriteria.CreditorTypeFilter.Copy();
			Filter purchaseAgentFilter = myCriteria.PurchaseAgentFilter.Copy();
			// The using block disposes the dialog after it closes. The form's ucLocalCurrency1 is
			// passed in, and the dialog's DialogUC is later fed back into it.
			using (FormAdvOptions formAdvOptions = new FormAdvOptions(myDBSetting, myCriteria, ucLocalCurrency1))
			{
				// Results are applied only when the dialog returns OK; any other result takes the
				// restore path.
				if (formAdvOptions.ShowDialog() == DialogResult.OK)
				{
					// The dialog's choices are written into this form's check boxes rather than
					// into myCriteria directly.
					chkedtShowGroupCompany.Checked = formAdvOptions.ShowGroupCompany;
					chkedtShowSubCompany.Checked = formAdvOptions.ShowSubCompany;
					// The multi-currency choice is mapped onto four check boxes, with exactly one
					// set to true. Creditor is checked first, then Doc, then the
					// ShowMultiCurrencyByUserDefine flag. That flag is read only when the method
					// is neither Creditor nor Doc; if it is false, "local currency by user define
					// only" is used.
					if (formAdvOptions.ShowMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.Creditor)
					{
						chkedtCreditorCurrency.Checked = true;
						chkedtLocalCurrencyByUserDefineOnly.Checked = false;
						chkedtMultiCurrencyByUserDefine.Checked = false;
						chkedtLocalCurrencyByDoc.Checked = false;
					}
					else if (formAdvOptions.ShowMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.Doc)
					{
						// The Doc method sets only the local-currency-by-document box.
						chkedtCreditorCurrency.Checked = false;
						chkedtLocalCurrencyByUserDefineOnly.Checked = false;
						chkedtMultiCurrencyByUserDefine.Checked = false;
						chkedtLocalCurrencyByDoc.Checked = true;
					}
					else if (formAdvOptions.ShowMultiCurrencyByUserDefine)
					{
						// The method is neither Creditor nor Doc, and the dialog asked for
						// multi-currency by user define.
						chkedtCreditorCurrency.Checked = false;
						chkedtLocalCurrencyByUserDefineOnly.Checked = false;
						chkedtMultiCurrencyByUserDefine.Checked = true;
						chkedtLocalCurrencyByDoc.Checked = false;
					}
					else
					{
						// This is the fallback when no earlier test matched.
						chkedtCreditorCurrency.Checked = false;
						chkedtLocalCurrencyByUserDefineOnly.Checked = true;
						chkedtMultiCurrencyByUserDefine.Checked = false;
						chkedtLocalCurrencyByDoc.Checked = false;
					}

					// These plain boolean options are copied across one-to-one.
					chkedtZeroBalance.Checked = formAdvOptions.IncludeZeroBalance;

					chkedtUseDocDate2.Checked = formAdvOptions.UseDocDate2;

					chkedtShowCreditorCurrency.Checked = formAdvOptions.ShowCreditorCurrency;
					chkedtShowLocalCurrency.Checked = formAdvOptions.ShowLocalCurrency;

					// The month count is matched by its text against the combo items. For example,
					// AgingMonths 6 looks for the item "6". If no item has that text, IndexOf
					// returns -1 and that value is assigned as it is.
					this.cbedtAgingMonths.SelectedIndex = this.cbedtAgingMonths.Properties.Items.IndexOf(formAdvOptions.AgingMonths.ToString());
					// The local-currency control is reloaded from the dialog's DialogUC, so any
					// rates edited in the dialog appear on this form.
					ucLocalCurrency1.ResetDataSource(formAdvOptions.DialogUC);
				}
				else
				{
					// This is the cancel path: the four filters copied before the dialog opened
					// replace whatever the dialog left in myCriteria.
					myCriteria.AreaFilter = areaFilter;
					myCriteria.CurrencyFilter = currenyFilter;
					myCriteria.CreditorTypeFilter = creditorTypeFilter;
					myCriteria.PurchaseAgentFilter = purchaseAgentFilter;
				}
			}
		}

		/// <summary>
		/// Changing whether local currency is shown rebuilds the aging columns of the main grid and
		/// then of the detail grid, and marks the form as modified.
		/// </summary>
		private void chkedtShowLocalCurrency_CheckedChanged_1(object sender, System.EventArgs e)
		{
			SetAgingMonthsColumn();
			SetDetailAgingMonthColumn();
			// isModified is set after the columns are rebuilt; it records that the criteria differ
			// from what was last saved.
			isModified = true;
		}

		/// <summary>
		/// This does the same as the local-currency handler, but for showing creditor currency.
		/// </summary>
		private void chkedtShowCreditorCurrency_CheckedChanged(object sender, System.EventArgs e)
		{
			SetAgingMonthsColumn();
			SetDetailAgingMonthColumn();
			isModified = true;
		}

		/// <summary>
		/// Scales a horizontal value designed at 96 units by the form's AutoScaleDimensions width.
		/// For example, x 100 with width 120 gives 100 × 120 / 96 = 125.
		/// </summary>
		private int CalcNewX(int x)
		{
			// AutoScaleDimensions is a SizeF, so the division is in floating point before
			// rounding. Math.Round rounds halves to even: x 2 with width 120 gives 2.5, which
			// becomes 2.
			return CYDETOR.Data.Convert.ToInt32(Math.Round((x * AutoScaleDimensions.Width) / 96));
		}

		private int CalcNewY(int y)
		{
			// This is the vertical version, using the AutoScaleDimensions height. For example, y
			// 96 with height 120 gives 120.
			return CYDETOR.Data.Convert.ToInt32(Math.Round((y * AutoScaleDimensions.Height) / 96));
		}

		/// <summary>
		/// Every detail-grid cell style request passes through the DocDate2 check below.
		/// </summary>
		private void gvDetail_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			ChangeGridDocDate2FontStyle(sender, e);
		}

		/// <summary>
		/// Bolds a DocDate2 cell when its value differs from the DocDate value in the same row;
		/// other cells are left unchanged.
		/// </summary>
		private void ChangeGridDocDate2FontStyle(object sender, RowCellStyleEventArgs e)
		{
			// The sender must be a GridView; the cast throws if any other control raises the
			// event.
			GridView gridView = (GridView)sender;
			DataRow row = gridView.GetDataRow(e.RowHandle);
			// Only the DocDate2 column is styled. For every other column this method does nothing.
			if (e.Column.FieldName == "DocDate2")
			{
				// Both dates are read by column name from the grid, so the columns must exist
				// under exactly these field names.
				object date1 = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["DocDate"]);
				object date2 = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["DocDate2"]);
				// If either date is null or DBNull, nothing is compared and the cell keeps its
				// normal font.
				if (date1 != null && date2 != null && date1 != DBNull.Value && date2 != DBNull.Value)
				{
					// CompareTo compares the full DateTime, so two values on the same day but with
					// different times count as different and are bolded.
					if (((DateTime)date1).CompareTo((DateTime)date2) != 0)
					{
						// A new font is built from the current one with the style set to Bold
						// only. This replaces the style rather than adding to it, so an italic or
						// underline on the appearance is lost.
						e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
					}
				}
			}
		}
	}
}

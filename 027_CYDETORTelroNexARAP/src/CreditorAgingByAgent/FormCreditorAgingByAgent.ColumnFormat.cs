using System;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Application;
using System.Resources;
using System.Data.SqlClient;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent {
	public partial class FormCreditorAgingByAgent : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Sets how zero amounts are displayed on this screen. Balance columns show zero as a dash,
        /// and aging columns, including the twelve month columns and their local-currency copies,
        /// show zero as blank. The two format strings come from the decimal settings for
        /// myDBSetting, so the number of decimals follows those settings rather than this form.
        /// </summary>
        private void FormatZeroCurrencyfield() {
            // Both format strings are read from this one settings object, so the balance and aging
            // columns follow the same decimal settings.
            DecimalSetting ds = DecimalSetting.GetOrCreate(myDBSetting);
            string tag;

            // Only colBalance, colLocalBalance and colDetailBalance get the dash format. All other
            // columns formatted in this method use the empty format assigned below.
            tag = ds.ZeroCurrencyAsDashFormatString;
            // FormatType must be Numeric for the grid to apply a numeric FormatString to the cell
            // value. With FormatType left at None, the zero-as-dash string would have no effect.
            // Every column in this method therefore gets both the type and the string.
            colBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colBalance.DisplayFormat.FormatString = tag;
            colLocalBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalBalance.DisplayFormat.FormatString = tag;
            colDetailBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colDetailBalance.DisplayFormat.FormatString = tag;

            // tag is reused. From here on it holds the zero-as-empty format, so zero aging amounts
            // show as a blank cell while the three balance columns above show a dash. Moving a
            // column's lines above this reassignment changes how its zero is displayed.
            tag = ds.ZeroCurrencyAsEmptyFormatString;
            // The aging columns are 23 single periods (0 to 22), 23 "and over" groups (1 to 23),
            // and 12 month columns. Adding a column to the grid means adding it to both this
            // FormatType list and the FormatString list below.
            colAging0.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging15.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging16.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging17.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging18.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging19.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging20.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging22.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging1AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging2AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging3AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging4AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging5AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging6AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging7AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging8AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging9AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging10AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging11AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging12AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging13AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging14AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging15AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging16AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging17AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging18AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging19AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging20AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging21AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging22AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAging23AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingJan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingFeb.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingMar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingApr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingMay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingJun.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingJul.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingAug.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingSep.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingOct.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingNov.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colAgingDec.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // This list must match the FormatType list above, column for column. A column that
            // gets only the type or only the string here keeps the format string it already had,
            // so its zero amounts will not show as blank.
            colAging0.DisplayFormat.FormatString = tag;
            colAging1.DisplayFormat.FormatString = tag;
            colAging2.DisplayFormat.FormatString = tag;
            colAging3.DisplayFormat.FormatString = tag;
            colAging4.DisplayFormat.FormatString = tag;
            colAging5.DisplayFormat.FormatString = tag;
            colAging6.DisplayFormat.FormatString = tag;
            colAging7.DisplayFormat.FormatString = tag;
            colAging8.DisplayFormat.FormatString = tag;
            colAging9.DisplayFormat.FormatString = tag;
            colAging10.DisplayFormat.FormatString = tag;
            colAging11.DisplayFormat.FormatString = tag;
            colAging12.DisplayFormat.FormatString = tag;
            colAging13.DisplayFormat.FormatString = tag;
            colAging14.DisplayFormat.FormatString = tag;
            colAging15.DisplayFormat.FormatString = tag;
            colAging16.DisplayFormat.FormatString = tag;
            colAging17.DisplayFormat.FormatString = tag;
            colAging18.DisplayFormat.FormatString = tag;
            colAging19.DisplayFormat.FormatString = tag;
            colAging20.DisplayFormat.FormatString = tag;
            colAging21.DisplayFormat.FormatString = tag;
            colAging22.DisplayFormat.FormatString = tag;
            colAging1AndOver.DisplayFormat.FormatString = tag;
            colAging2AndOver.DisplayFormat.FormatString = tag;
            colAging3AndOver.DisplayFormat.FormatString = tag;
            colAging4AndOver.DisplayFormat.FormatString = tag;
            colAging5AndOver.DisplayFormat.FormatString = tag;
            colAging6AndOver.DisplayFormat.FormatString = tag;
            colAging7AndOver.DisplayFormat.FormatString = tag;
            colAging8AndOver.DisplayFormat.FormatString = tag;
            colAging9AndOver.DisplayFormat.FormatString = tag;
            colAging10AndOver.DisplayFormat.FormatString = tag;
            colAging11AndOver.DisplayFormat.FormatString = tag;
            colAging12AndOver.DisplayFormat.FormatString = tag;
            colAging13AndOver.DisplayFormat.FormatString = tag;
            colAging14AndOver.DisplayFormat.FormatString = tag;
            colAging15AndOver.DisplayFormat.FormatString = tag;
            colAging16AndOver.DisplayFormat.FormatString = tag;
            colAging17AndOver.DisplayFormat.FormatString = tag;
            colAging18AndOver.DisplayFormat.FormatString = tag;
            colAging19AndOver.DisplayFormat.FormatString = tag;
            colAging20AndOver.DisplayFormat.FormatString = tag;
            colAging21AndOver.DisplayFormat.FormatString = tag;
            colAging22AndOver.DisplayFormat.FormatString = tag;
            colAging23AndOver.DisplayFormat.FormatString = tag;
            colAgingJan.DisplayFormat.FormatString = tag;
            colAgingFeb.DisplayFormat.FormatString = tag;
            colAgingMar.DisplayFormat.FormatString = tag;
            colAgingApr.DisplayFormat.FormatString = tag;
            colAgingMay.DisplayFormat.FormatString = tag;
            colAgingJun.DisplayFormat.FormatString = tag;
            colAgingJul.DisplayFormat.FormatString = tag;
            colAgingAug.DisplayFormat.FormatString = tag;
            colAgingSep.DisplayFormat.FormatString = tag;
            colAgingOct.DisplayFormat.FormatString = tag;
            colAgingNov.DisplayFormat.FormatString = tag;
            colAgingDec.DisplayFormat.FormatString = tag;

            // The local-currency aging columns mirror the list above one to one and use the same
            // zero-as-empty format. Adding a foreign aging column without its local twin here
            // leaves the local one showing zero as a number.
            colLocalAging0.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging15.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging16.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging17.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging18.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging19.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging20.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging22.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging1AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging2AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging3AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging4AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging5AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging6AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging7AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging8AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging9AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging10AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging11AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging12AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging13AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging14AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging15AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging16AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging17AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging18AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging19AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging20AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging21AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging22AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging23AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingJan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingFeb.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingMar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingApr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingMay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingJun.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingJul.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingAug.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingSep.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingOct.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingNov.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAgingDec.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            colLocalAging0.DisplayFormat.FormatString = tag;
            colLocalAging1.DisplayFormat.FormatString = tag;
            colLocalAging2.DisplayFormat.FormatString = tag;
            colLocalAging3.DisplayFormat.FormatString = tag;
            colLocalAging4.DisplayFormat.FormatString = tag;
            colLocalAging5.DisplayFormat.FormatString = tag;
            colLocalAging6.DisplayFormat.FormatString = tag;
            colLocalAging7.DisplayFormat.FormatString = tag;
            colLocalAging8.DisplayFormat.FormatString = tag;
            colLocalAging9.DisplayFormat.FormatString = tag;
            colLocalAging10.DisplayFormat.FormatString = tag;
            colLocalAging11.DisplayFormat.FormatString = tag;
            colLocalAging12.DisplayFormat.FormatString = tag;
            colLocalAging13.DisplayFormat.FormatString = tag;
            colLocalAging14.DisplayFormat.FormatString = tag;
            colLocalAging15.DisplayFormat.FormatString = tag;
            colLocalAging16.DisplayFormat.FormatString = tag;
            colLocalAging17.DisplayFormat.FormatString = tag;
            colLocalAging18.DisplayFormat.FormatString = tag;
            colLocalAging19.DisplayFormat.FormatString = tag;
            colLocalAging20.DisplayFormat.FormatString = tag;
            colLocalAging21.DisplayFormat.FormatString = tag;
            colLocalAging22.DisplayFormat.FormatString = tag;
            colLocalAging1AndOver.DisplayFormat.FormatString = tag;
            colLocalAging2AndOver.DisplayFormat.FormatString = tag;
            colLocalAging3AndOver.DisplayFormat.FormatString = tag;
            colLocalAging4AndOver.DisplayFormat.FormatString = tag;
            colLocalAging5AndOver.DisplayFormat.FormatString = tag;
            colLocalAging6AndOver.DisplayFormat.FormatString = tag;
            colLocalAging7AndOver.DisplayFormat.FormatString = tag;
            colLocalAging8AndOver.DisplayFormat.FormatString = tag;
            colLocalAging9AndOver.DisplayFormat.FormatString = tag;
            colLocalAging10AndOver.DisplayFormat.FormatString = tag;
            colLocalAging11AndOver.DisplayFormat.FormatString = tag;
            colLocalAging12AndOver.DisplayFormat.FormatString = tag;
            colLocalAging13AndOver.DisplayFormat.FormatString = tag;
            colLocalAging14AndOver.DisplayFormat.FormatString = tag;
            colLocalAging15AndOver.DisplayFormat.FormatString = tag;
            colLocalAging16AndOver.DisplayFormat.FormatString = tag;
            colLocalAging17AndOver.DisplayFormat.FormatString = tag;
            colLocalAging18AndOver.DisplayFormat.FormatString = tag;
            colLocalAging19AndOver.DisplayFormat.FormatString = tag;
            colLocalAging20AndOver.DisplayFormat.FormatString = tag;
            colLocalAging21AndOver.DisplayFormat.FormatString = tag;
            colLocalAging22AndOver.DisplayFormat.FormatString = tag;
            colLocalAging23AndOver.DisplayFormat.FormatString = tag;
            colLocalAgingJan.DisplayFormat.FormatString = tag;
            colLocalAgingFeb.DisplayFormat.FormatString = tag;
            colLocalAgingMar.DisplayFormat.FormatString = tag;
            colLocalAgingApr.DisplayFormat.FormatString = tag;
            colLocalAgingMay.DisplayFormat.FormatString = tag;
            colLocalAgingJun.DisplayFormat.FormatString = tag;
            colLocalAgingJul.DisplayFormat.FormatString = tag;
            colLocalAgingAug.DisplayFormat.FormatString = tag;
            colLocalAgingSep.DisplayFormat.FormatString = tag;
            colLocalAgingOct.DisplayFormat.FormatString = tag;
            colLocalAgingNov.DisplayFormat.FormatString = tag;
            colLocalAgingDec.DisplayFormat.FormatString = tag;
        }

        #region Aging caption & data

        /// <summary>
        /// Sets the period captions for the summary, detail, local summary and local detail aging
        /// columns from the chosen aging date. Only the numbered period columns get captions here;
        /// the month columns keep whatever captions they already have.
        /// </summary>
#if SECOND_COPY // second copy of SetAgingMonthsCaption, built from FormCreditorAgingByAgent.ColumnsAndPrinting.cs (the fuller one)
        private void SetAgingMonthsCaption() {
            try {
                // The aging words depend on the date in dateEditAging. They are built once here
                // from that date, so the captions stay as they are until this method runs again,
                // for example after the date changes. The constructor is given 24, and every index
                // requested below falls within 0 to 23.
                AgingWord aw = new AgingWord(myDBSetting, 24, dateEditAging.DateTime);
                // Every word is fetched before any caption is assigned. If AgingWord throws a
                // DataAccessException during these calls, no grid header has changed yet, so the
                // screen never shows a mix of old and new period captions. Moving a GetWord call
                // in among the assignments would lose this.
                string col0 = aw.GetWord(0);
                string col1 = aw.GetWord(1);
                string col2 = aw.GetWord(2);
                string col3 = aw.GetWord(3);
                string col4 = aw.GetWord(4);
                string col5 = aw.GetWord(5);
                string col6 = aw.GetWord(6);
                string col7 = aw.GetWord(7);
                string col8 = aw.GetWord(8);
                string col9 = aw.GetWord(9);
                string col10 = aw.GetWord(10);
                string col11 = aw.GetWord(11);
                string col12 = aw.GetWord(12);
                string col13 = aw.GetWord(13);
                string col14 = aw.GetWord(14);
                string col15 = aw.GetWord(15);
                string col16 = aw.GetWord(16);
                string col17 = aw.GetWord(17);
                string col18 = aw.GetWord(18);
                string col19 = aw.GetWord(19);
                string col20 = aw.GetWord(20);
                string col21 = aw.GetWord(21);
                string col22 = aw.GetWord(22);
                // The "and over" words start at index 1, so there is no "0 and over" word. They
                // run to 23, one past the last single-period word, which is 22. Index 23 exists
                // only as an "and over" caption.
                string col1andOver = aw.GetAboveWord(1);
                string col2andOver = aw.GetAboveWord(2);
                string col3andOver = aw.GetAboveWord(3);
                string col4andOver = aw.GetAboveWord(4);
                string col5andOver = aw.GetAboveWord(5);
                string col6andOver = aw.GetAboveWord(6);
                string col7andOver = aw.GetAboveWord(7);
                string col8andOver = aw.GetAboveWord(8);
                string col9andOver = aw.GetAboveWord(9);
                string col10andOver = aw.GetAboveWord(10);
                string col11andOver = aw.GetAboveWord(11);
                string col12andOver = aw.GetAboveWord(12);
                string col13andOver = aw.GetAboveWord(13);
                string col14andOver = aw.GetAboveWord(14);
                string col15andOver = aw.GetAboveWord(15);
                string col16andOver = aw.GetAboveWord(16);
                string col17andOver = aw.GetAboveWord(17);
                string col18andOver = aw.GetAboveWord(18);
                string col19andOver = aw.GetAboveWord(19);
                string col20andOver = aw.GetAboveWord(20);
                string col21andOver = aw.GetAboveWord(21);
                string col22andOver = aw.GetAboveWord(22);
                string col23andOver = aw.GetAboveWord(23);

				// Each single period is assigned next to its "and over" column only to keep the
				// pairs together in the source. The order of these assignments has no effect on
				// the result.
				colAging0.Caption = col0;
				colAging1.Caption = col1;
				colAging1AndOver.Caption = col1andOver;
				colAging2.Caption = col2;
				colAging2AndOver.Caption = col2andOver;
				colAging3.Caption = col3;
				colAging3AndOver.Caption = col3andOver;
				colAging4.Caption = col4;
				colAging4AndOver.Caption = col4andOver;
				colAging5.Caption = col5;
				colAging5AndOver.Caption = col5andOver;
				colAging6.Caption = col6;
				colAging6AndOver.Caption = col6andOver;
				colAging7.Caption = col7;
				colAging7AndOver.Caption = col7andOver;
				colAging8.Caption = col8;
				colAging8AndOver.Caption = col8andOver;
				colAging9.Caption = col9;
				colAging9AndOver.Caption = col9andOver;
				colAging10.Caption = col10;
				colAging10AndOver.Caption = col10andOver;
				colAging11.Caption = col11;
				colAging11AndOver.Caption = col11andOver;
				colAging12.Caption = col12;
				colAging12AndOver.Caption = col12andOver;
				colAging13.Caption = col13;
				colAging13AndOver.Caption = col13andOver;
				colAging14.Caption = col14;
				colAging14AndOver.Caption = col14andOver;
				colAging15.Caption = col15;
				colAging15AndOver.Caption = col15andOver;
				colAging16.Caption = col16;
				colAging16AndOver.Caption = col16andOver;
				colAging17.Caption = col17;
				colAging17AndOver.Caption = col17andOver;
				colAging18.Caption = col18;
				colAging18AndOver.Caption = col18andOver;
				colAging19.Caption = col19;
				colAging19AndOver.Caption = col19andOver;
				colAging20.Caption = col20;
				colAging20AndOver.Caption = col20andOver;
				colAging21.Caption = col21;
				colAging21AndOver.Caption = col21andOver;
				colAging22.Caption = col22;
				colAging22AndOver.Caption = col22andOver;
				// There is no single-period column 23. The "23 and over" column is the last aging
				// bucket in the summary view, and the same layout is repeated for the detail and
				// local columns below.
				colAging23AndOver.Caption = col23andOver;

				// The detail view reuses the same words as the summary view. A detail column and
				// its summary column always show the same period caption for the same aging date.
				colDetailAging0.Caption = col0;
				colDetailAging1.Caption = col1;
				colDetailAging1AndOver.Caption = col1andOver;
				colDetailAging2.Caption = col2;
				colDetailAging2AndOver.Caption = col2andOver;
				colDetailAging3.Caption = col3;
				colDetailAging3AndOver.Caption = col3andOver;
				colDetailAging4.Caption = col4;
				colDetailAging4AndOver.Caption = col4andOver;
				colDetailAging5.Caption = col5;
				colDetailAging5AndOver.Caption = col5andOver;
				colDetailAging6.Caption = col6;
				colDetailAging6AndOver.Caption = col6andOver;
				colDetailAging7.Caption = col7;
				colDetailAging7AndOver.Caption = col7andOver;
				colDetailAging8.Caption = col8;
				colDetailAging8AndOver.Caption = col8andOver;
				colDetailAging9.Caption = col9;
				colDetailAging9AndOver.Caption = col9andOver;
				colDetailAging10.Caption = col10;
				colDetailAging10AndOver.Caption = col10andOver;
				colDetailAging11.Caption = col11;
				colDetailAging11AndOver.Caption = col11andOver;
				colDetailAging12.Caption = col12;
				colDetailAging12AndOver.Caption = col12andOver;
				colDetailAging13.Caption = col13;
				colDetailAging13AndOver.Caption = col13andOver;
				colDetailAging14.Caption = col14;
				colDetailAging14AndOver.Caption = col14andOver;
				colDetailAging15.Caption = col15;
				colDetailAging15AndOver.Caption = col15andOver;
				colDetailAging16.Caption = col16;
				colDetailAging16AndOver.Caption = col16andOver;
				colDetailAging17.Caption = col17;
				colDetailAging17AndOver.Caption = col17andOver;
				colDetailAging18.Caption = col18;
				colDetailAging18AndOver.Caption = col18andOver;
				colDetailAging19.Caption = col19;
				colDetailAging19AndOver.Caption = col19andOver;
				colDetailAging20.Caption = col20;
				colDetailAging20AndOver.Caption = col20andOver;
				colDetailAging21.Caption = col21;
				colDetailAging21AndOver.Caption = col21andOver;
				colDetailAging22.Caption = col22;
				colDetailAging22AndOver.Caption = col22andOver;
				colDetailAging23AndOver.Caption = col23andOver;

                //  Local Aging
                string prefix = "LOCAL ";
                // The prefix follows the casing of the aging words. It uses only the "1 and over"
                // caption as a sample: if that word has any lowercase letter, every local column
                // gets "Local ", otherwise "LOCAL ". For example, a word "ABOVE 1" keeps "LOCAL "
                // and a word "Above 1" switches to "Local ". The other words are not checked, so
                // the sample word decides the casing for all of them.
                string testUpper = col1andOver;
                // If the sample word is empty, the loop does not run and the prefix stays "LOCAL
                // ". If it is null, foreach throws NullReferenceException, and the
                // DataAccessException handler below does not catch that, so it goes to the caller.
                foreach (char ch in testUpper) {
                    // Digits, spaces and punctuation are never lowercase. A word made only of
                    // them, such as "1+", counts as upper case and keeps "LOCAL ". The loop stops
                    // at the first lowercase letter because one is enough to choose the mixed-case
                    // prefix.
                    if (char.IsLower(ch)) {
                        prefix = "Local ";
                        break;
                    }
                }

				// Local columns show the same period word with the prefix in front. For example,
				// with prefix "Local " and a word "Current", the caption becomes "Local Current".
				// The words themselves are not changed, so a local column and its foreign-currency
				// twin differ only by the prefix.
				colLocalAging0.Caption = prefix + col0;
				colLocalAging1.Caption = prefix + col1;
				colLocalAging1AndOver.Caption = prefix + col1andOver;
				colLocalAging2.Caption = prefix + col2;
				colLocalAging2AndOver.Caption = prefix + col2andOver;
				colLocalAging3.Caption = prefix + col3;
				colLocalAging3AndOver.Caption = prefix + col3andOver;
				colLocalAging4.Caption = prefix + col4;
				colLocalAging4AndOver.Caption = prefix + col4andOver;
				colLocalAging5.Caption = prefix + col5;
				colLocalAging5AndOver.Caption = prefix + col5andOver;
				colLocalAging6.Caption = prefix + col6;
				colLocalAging6AndOver.Caption = prefix + col6andOver;
				colLocalAging7.Caption = prefix + col7;
				colLocalAging7AndOver.Caption = prefix + col7andOver;
				colLocalAging8.Caption = prefix + col8;
				colLocalAging8AndOver.Caption = prefix + col8andOver;
				colLocalAging9.Caption = prefix + col9;
				colLocalAging9AndOver.Caption = prefix + col9andOver;
				colLocalAging10.Caption = prefix + col10;
				colLocalAging10AndOver.Caption = prefix + col10andOver;
				colLocalAging11.Caption = prefix + col11;
				colLocalAging11AndOver.Caption = prefix + col11andOver;
				colLocalAging12.Caption = prefix + col12;
				colLocalAging12AndOver.Caption = prefix + col12andOver;
				colLocalAging13.Caption = prefix + col13;
				colLocalAging13AndOver.Caption = prefix + col13andOver;
				colLocalAging14.Caption = prefix + col14;
				colLocalAging14AndOver.Caption = prefix + col14andOver;
				colLocalAging15.Caption = prefix + col15;
				colLocalAging15AndOver.Caption = prefix + col15andOver;
				colLocalAging16.Caption = prefix + col16;
				colLocalAging16AndOver.Caption = prefix + col16andOver;
				colLocalAging17.Caption = prefix + col17;
				colLocalAging17AndOver.Caption = prefix + col17andOver;
				colLocalAging18.Caption = prefix + col18;
				colLocalAging18AndOver.Caption = prefix + col18andOver;
				colLocalAging19.Caption = prefix + col19;
				colLocalAging19AndOver.Caption = prefix + col19andOver;
				colLocalAging20.Caption = prefix + col20;
				colLocalAging20AndOver.Caption = prefix + col20andOver;
				colLocalAging21.Caption = prefix + col21;
				colLocalAging21AndOver.Caption = prefix + col21andOver;
				colLocalAging22.Caption = prefix + col22;
				colLocalAging22AndOver.Caption = prefix + col22andOver;
				colLocalAging23AndOver.Caption = prefix + col23andOver;

				// The local detail columns get the same prefix and words as the local summary
				// columns. Both views therefore label local-currency periods the same way.
				colLocalDetailAging0.Caption = prefix + col0;
				colLocalDetailAging1.Caption = prefix + col1;
				colLocalDetailAging1AndOver.Caption = prefix + col1andOver;
				colLocalDetailAging2.Caption = prefix + col2;
				colLocalDetailAging2AndOver.Caption = prefix + col2andOver;
				colLocalDetailAging3.Caption = prefix + col3;
				colLocalDetailAging3AndOver.Caption = prefix + col3andOver;
				colLocalDetailAging4.Caption = prefix + col4;
				colLocalDetailAging4AndOver.Caption = prefix + col4andOver;
				colLocalDetailAging5.Caption = prefix + col5;
				colLocalDetailAging5AndOver.Caption = prefix + col5andOver;
				colLocalDetailAging6.Caption = prefix + col6;
				colLocalDetailAging6AndOver.Caption = prefix + col6andOver;
				colLocalDetailAging7.Caption = prefix + col7;
				colLocalDetailAging7AndOver.Caption = prefix + col7andOver;
				colLocalDetailAging8.Caption = prefix + col8;
				colLocalDetailAging8AndOver.Caption = prefix + col8andOver;
				colLocalDetailAging9.Caption = prefix + col9;
				colLocalDetailAging9AndOver.Caption = prefix + col9andOver;
				colLocalDetailAging10.Caption = prefix + col10;
				colLocalDetailAging10AndOver.Caption = prefix + col10andOver;
				colLocalDetailAging11.Caption = prefix + col11;
				colLocalDetailAging11AndOver.Caption = prefix + col11andOver;
				colLocalDetailAging12.Caption = prefix + col12;
				colLocalDetailAging12AndOver.Caption = prefix + col12andOver;
				colLocalDetailAging13.Caption = prefix + col13;
				colLocalDetailAging13AndOver.Caption = prefix + col13andOver;
				colLocalDetailAging14.Caption = prefix + col14;
				colLocalDetailAging14AndOver.Caption = prefix + col14andOver;
				colLocalDetailAging15.Caption = prefix + col15;
				colLocalDetailAging15AndOver.Caption = prefix + col15andOver;
				colLocalDetailAging16.Caption = prefix + col16;
				colLocalDetailAging16AndOver.Caption = prefix + col16andOver;
				colLocalDetailAging17.Caption = prefix + col17;
				colLocalDetailAging17AndOver.Caption = prefix + col17andOver;
				colLocalDetailAging18.Caption = prefix + col18;
				colLocalDetailAging18AndOver.Caption = prefix + col18andOver;
				colLocalDetailAging19.Caption = prefix + col19;
				colLocalDetailAging19AndOver.Caption = prefix + col19andOver;
				colLocalDetailAging20.Caption = prefix + col20;
				colLocalDetailAging20AndOver.Caption = prefix + col20andOver;
				colLocalDetailAging21.Caption = prefix + col21;
				colLocalDetailAging21AndOver.Caption = prefix + col21andOver;
				colLocalDetailAging22.Caption = prefix + col22;
				colLocalDetailAging22AndOver.Caption = prefix + col22andOver;
				colLocalDetailAging23AndOver.Caption = prefix + col23andOver;
            } catch (DataAccessException ex) {
                // The error is shown with this form as the owner, and the method then returns.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
#endif

		#endregion
	}
}

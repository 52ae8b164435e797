/*
 * Sets up how the debtor aging grids of this form look: number display formats and column header
 * captions. FormatZeroCurrencyfield reads two format strings from myDecimalSetting. It gives one
 * to the balance columns and the other to every aging bucket column, in both the ordinary and the
 * local set. SetAgingMonthsCaption builds an AgingWord from myDBSetting and the date in
 * dateEditAging, fetches the bucket words once, and writes them into four column families: aging,
 * detail aging, local aging and local detail aging. The local families get a prefix whose letter
 * case follows the fetched words. Captions reflect the date at the time of the call, so a later
 * date change shows only after the method runs again.
 */
using System;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP;
using DevExpress.XtraGrid.Columns;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
	public partial class FormDebtorAgingByAgent : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Applies custom display formats to the balance and aging bucket columns. It touches only
		/// column format settings, not data, so it can run before or after the grid is bound. Each
		/// column takes its format from one of two strings fetched once at the top. A column added
		/// to a family later needs its own FormatType and FormatString lines here, or it keeps its
		/// designer format.
		/// </summary>
		private void FormatZeroCurrencyfield()
		{
			// Read once and shared by the three balance columns, so they always display alike. If
			// myDecimalSetting changes after this call, the columns keep the old string until the
			// method runs again.
			string zeroDash = myDecimalSetting.ZeroCurrencyAsDashFormatString;
			// Marking the format type as Custom makes the grid use the FormatString assigned next
			// as the column's display pattern. Each balance column gets its type and string
			// together, unlike the aging blocks below, which set all types first and all strings
			// after.
			colBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colBalance.DisplayFormat.FormatString = zeroDash;
			colLocalBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalBalance.DisplayFormat.FormatString = zeroDash;
			colDetailBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colDetailBalance.DisplayFormat.FormatString = zeroDash;

			// The second string, used for every aging column below, both ordinary and local.
			// Keeping it in one local variable guarantees all aging buckets share one pattern and
			// differ only from the balance columns.
			string asEmpty = myDecimalSetting.ZeroCurrencyAsEmptyFormatString;
			// First pass over the ordinary aging columns: only the format type is set here, and
			// the matching format strings follow in a second pass further down. The two passes
			// must list the same columns. A column present in one list but not the other ends up
			// with either a custom type and no pattern, or a pattern that is not applied as
			// custom.
			colAging0.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging15.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging16.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging17.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging18.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging19.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging20.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging22.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			// The cumulative columns run from 1AndOver to 23AndOver, one step higher than the
			// plain buckets, which run from 0 to 22. SetAgingMonthsCaption uses the same index
			// ranges, so the format lists and the caption lists stay aligned.
			colAging1AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging2AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging3AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging4AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging5AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging6AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging7AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging8AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging9AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging10AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging11AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging12AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging13AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging14AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging15AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging16AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging17AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging18AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging19AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging20AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging21AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging22AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAging23AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			// The twelve month columns get the same empty-style format as the buckets.
			// SetAgingMonthsCaption does not assign captions to them, so their headers come from
			// wherever else they are set.
			colAgingJan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingFeb.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingMar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingApr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingMay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingJun.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingJul.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingAug.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingSep.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingOct.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingNov.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colAgingDec.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			// Second pass: every column that got the Custom type above now receives the shared
			// aging pattern, in the same order as the first pass, which makes the two lists easy
			// to compare line by line.
			colAging0.DisplayFormat.FormatString = asEmpty;
			colAging1.DisplayFormat.FormatString = asEmpty;
			colAging2.DisplayFormat.FormatString = asEmpty;
			colAging3.DisplayFormat.FormatString = asEmpty;
			colAging4.DisplayFormat.FormatString = asEmpty;
			colAging5.DisplayFormat.FormatString = asEmpty;
			colAging6.DisplayFormat.FormatString = asEmpty;
			colAging7.DisplayFormat.FormatString = asEmpty;
			colAging8.DisplayFormat.FormatString = asEmpty;
			colAging9.DisplayFormat.FormatString = asEmpty;
			colAging10.DisplayFormat.FormatString = asEmpty;
			colAging11.DisplayFormat.FormatString = asEmpty;
			colAging12.DisplayFormat.FormatString = asEmpty;
			colAging13.DisplayFormat.FormatString = asEmpty;
			colAging14.DisplayFormat.FormatString = asEmpty;
			colAging15.DisplayFormat.FormatString = asEmpty;
			colAging16.DisplayFormat.FormatString = asEmpty;
			colAging17.DisplayFormat.FormatString = asEmpty;
			colAging18.DisplayFormat.FormatString = asEmpty;
			colAging19.DisplayFormat.FormatString = asEmpty;
			colAging20.DisplayFormat.FormatString = asEmpty;
			colAging21.DisplayFormat.FormatString = asEmpty;
			colAging22.DisplayFormat.FormatString = asEmpty;
			colAging1AndOver.DisplayFormat.FormatString = asEmpty;
			colAging2AndOver.DisplayFormat.FormatString = asEmpty;
			colAging3AndOver.DisplayFormat.FormatString = asEmpty;
			colAging4AndOver.DisplayFormat.FormatString = asEmpty;
			colAging5AndOver.DisplayFormat.FormatString = asEmpty;
			colAging6AndOver.DisplayFormat.FormatString = asEmpty;
			colAging7AndOver.DisplayFormat.FormatString = asEmpty;
			colAging8AndOver.DisplayFormat.FormatString = asEmpty;
			colAging9AndOver.DisplayFormat.FormatString = asEmpty;
			colAging10AndOver.DisplayFormat.FormatString = asEmpty;
			colAging11AndOver.DisplayFormat.FormatString = asEmpty;
			colAging12AndOver.DisplayFormat.FormatString = asEmpty;
			colAging13AndOver.DisplayFormat.FormatString = asEmpty;
			colAging14AndOver.DisplayFormat.FormatString = asEmpty;
			colAging15AndOver.DisplayFormat.FormatString = asEmpty;
			colAging16AndOver.DisplayFormat.FormatString = asEmpty;
			colAging17AndOver.DisplayFormat.FormatString = asEmpty;
			colAging18AndOver.DisplayFormat.FormatString = asEmpty;
			colAging19AndOver.DisplayFormat.FormatString = asEmpty;
			colAging20AndOver.DisplayFormat.FormatString = asEmpty;
			colAging21AndOver.DisplayFormat.FormatString = asEmpty;
			colAging22AndOver.DisplayFormat.FormatString = asEmpty;
			colAging23AndOver.DisplayFormat.FormatString = asEmpty;
			colAgingJan.DisplayFormat.FormatString = asEmpty;
			colAgingFeb.DisplayFormat.FormatString = asEmpty;
			colAgingMar.DisplayFormat.FormatString = asEmpty;
			colAgingApr.DisplayFormat.FormatString = asEmpty;
			colAgingMay.DisplayFormat.FormatString = asEmpty;
			colAgingJun.DisplayFormat.FormatString = asEmpty;
			colAgingJul.DisplayFormat.FormatString = asEmpty;
			colAgingAug.DisplayFormat.FormatString = asEmpty;
			colAgingSep.DisplayFormat.FormatString = asEmpty;
			colAgingOct.DisplayFormat.FormatString = asEmpty;
			colAgingNov.DisplayFormat.FormatString = asEmpty;
			colAgingDec.DisplayFormat.FormatString = asEmpty;

			// The local aging family mirrors the ordinary one column for column: buckets 0 to 22,
			// cumulative 1AndOver to 23AndOver, and Jan to Dec, all with the same asEmpty pattern.
			// A change to either family's column set has to be repeated here to keep the two grids
			// showing amounts the same way.
			colLocalAging0.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging2.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging14.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging15.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging16.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging17.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging18.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging19.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging20.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging22.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging1AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging2AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging3AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging4AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging5AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging6AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging7AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging8AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging9AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging10AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging11AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging12AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging13AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging14AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging15AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging16AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging17AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging18AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging19AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging20AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging21AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging22AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAging23AndOver.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingJan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingFeb.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingMar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingApr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingMay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingJun.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingJul.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingAug.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingSep.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingOct.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingNov.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			colLocalAgingDec.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			// Second pass for the local family, pairing each Custom type set above with the shared
			// aging pattern. It must cover exactly the columns listed in the first local pass.
			colLocalAging0.DisplayFormat.FormatString = asEmpty;
			colLocalAging1.DisplayFormat.FormatString = asEmpty;
			colLocalAging2.DisplayFormat.FormatString = asEmpty;
			colLocalAging3.DisplayFormat.FormatString = asEmpty;
			colLocalAging4.DisplayFormat.FormatString = asEmpty;
			colLocalAging5.DisplayFormat.FormatString = asEmpty;
			colLocalAging6.DisplayFormat.FormatString = asEmpty;
			colLocalAging7.DisplayFormat.FormatString = asEmpty;
			colLocalAging8.DisplayFormat.FormatString = asEmpty;
			colLocalAging9.DisplayFormat.FormatString = asEmpty;
			colLocalAging10.DisplayFormat.FormatString = asEmpty;
			colLocalAging11.DisplayFormat.FormatString = asEmpty;
			colLocalAging12.DisplayFormat.FormatString = asEmpty;
			colLocalAging13.DisplayFormat.FormatString = asEmpty;
			colLocalAging14.DisplayFormat.FormatString = asEmpty;
			colLocalAging15.DisplayFormat.FormatString = asEmpty;
			colLocalAging16.DisplayFormat.FormatString = asEmpty;
			colLocalAging17.DisplayFormat.FormatString = asEmpty;
			colLocalAging18.DisplayFormat.FormatString = asEmpty;
			colLocalAging19.DisplayFormat.FormatString = asEmpty;
			colLocalAging20.DisplayFormat.FormatString = asEmpty;
			colLocalAging21.DisplayFormat.FormatString = asEmpty;
			colLocalAging22.DisplayFormat.FormatString = asEmpty;
			colLocalAging1AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging2AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging3AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging4AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging5AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging6AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging7AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging8AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging9AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging10AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging11AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging12AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging13AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging14AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging15AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging16AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging17AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging18AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging19AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging20AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging21AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging22AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAging23AndOver.DisplayFormat.FormatString = asEmpty;
			colLocalAgingJan.DisplayFormat.FormatString = asEmpty;
			colLocalAgingFeb.DisplayFormat.FormatString = asEmpty;
			colLocalAgingMar.DisplayFormat.FormatString = asEmpty;
			colLocalAgingApr.DisplayFormat.FormatString = asEmpty;
			colLocalAgingMay.DisplayFormat.FormatString = asEmpty;
			colLocalAgingJun.DisplayFormat.FormatString = asEmpty;
			colLocalAgingJul.DisplayFormat.FormatString = asEmpty;
			colLocalAgingAug.DisplayFormat.FormatString = asEmpty;
			colLocalAgingSep.DisplayFormat.FormatString = asEmpty;
			colLocalAgingOct.DisplayFormat.FormatString = asEmpty;
			colLocalAgingNov.DisplayFormat.FormatString = asEmpty;
			colLocalAgingDec.DisplayFormat.FormatString = asEmpty;
		}

		/// <summary>
		/// Rewrites the aging column headers from words that depend on the chosen aging date. It
		/// fetches every word before assigning anything, then reuses the same strings across four
		/// column families. The local families get a prefix whose letter case matches the fetched
		/// text.
		/// </summary>
		private void SetAgingMonthsCaption()
		{
			// Only DataAccessException is caught. Any other exception leaves the method, and the
			// caller has to handle it.
			try
			{
                // The words are built from the database setting and the date currently in
                // dateEditAging, with 24 passed as given. The code below asks for plain words 0 to
                // 22 and cumulative words 1 to 23. A failure while creating this object or
                // fetching words happens before any caption is touched, so the headers keep their
                // previous text.
                AgingWord agingWords = new AgingWord(myDBSetting, 24, dateEditAging.DateTime);

                // Plain bucket words, indices 0 to 22, which is 23 values in all. Each one is
                // fetched once and reused by the ordinary, detail, local and local detail columns
                // of the same index.
                string age0 = agingWords.GetWord(0);
                string age1 = agingWords.GetWord(1);
                string age2 = agingWords.GetWord(2);
                string age3 = agingWords.GetWord(3);
                string age4 = agingWords.GetWord(4);
                string age5 = agingWords.GetWord(5);
                string age6 = agingWords.GetWord(6);
                string age7 = agingWords.GetWord(7);
                string age8 = agingWords.GetWord(8);
                string age9 = agingWords.GetWord(9);
                string age10 = agingWords.GetWord(10);
                string age11 = agingWords.GetWord(11);
                string age12 = agingWords.GetWord(12);
                string age13 = agingWords.GetWord(13);
                string age14 = agingWords.GetWord(14);
                string age15 = agingWords.GetWord(15);
                string age16 = agingWords.GetWord(16);
                string age17 = agingWords.GetWord(17);
                string age18 = agingWords.GetWord(18);
                string age19 = agingWords.GetWord(19);
                string age20 = agingWords.GetWord(20);
                string age21 = agingWords.GetWord(21);
                string age22 = agingWords.GetWord(22);

                // Cumulative words use a separate call and start at 1, so there is no cumulative
                // word for 0. The highest index, 23, has no plain counterpart above, which matches
                // the column sets in FormatZeroCurrencyfield.
                string age1andOver = agingWords.GetAboveWord(1);
                string age2andOver = agingWords.GetAboveWord(2);
                string age3andOver = agingWords.GetAboveWord(3);
                string age4andOver = agingWords.GetAboveWord(4);
                string age5andOver = agingWords.GetAboveWord(5);
                string age6andOver = agingWords.GetAboveWord(6);
                string age7andOver = agingWords.GetAboveWord(7);
                string age8andOver = agingWords.GetAboveWord(8);
                string age9andOver = agingWords.GetAboveWord(9);
                string age10andOver = agingWords.GetAboveWord(10);
                string age11andOver = agingWords.GetAboveWord(11);
                string age12andOver = agingWords.GetAboveWord(12);
                string age13andOver = agingWords.GetAboveWord(13);
                string age14andOver = agingWords.GetAboveWord(14);
                string age15andOver = agingWords.GetAboveWord(15);
                string age16andOver = agingWords.GetAboveWord(16);
                string age17andOver = agingWords.GetAboveWord(17);
                string age18andOver = agingWords.GetAboveWord(18);
                string age19andOver = agingWords.GetAboveWord(19);
                string age20andOver = agingWords.GetAboveWord(20);
                string age21andOver = agingWords.GetAboveWord(21);
                string age22andOver = agingWords.GetAboveWord(22);
                string age23andOver = agingWords.GetAboveWord(23);

                //Aging
                colAging0.Caption = age0;
                // Captions are assigned in pairs, plain bucket then its cumulative column, index
                // by index. This order has no effect on the result, because each assignment is
                // independent.
                colAging1.Caption = age1;
                colAging1AndOver.Caption = age1andOver;
                colAging2.Caption = age2;
                colAging2AndOver.Caption = age2andOver;
                colAging3.Caption = age3;
                colAging3AndOver.Caption = age3andOver;
                colAging4.Caption = age4;
                colAging4AndOver.Caption = age4andOver;
                colAging5.Caption = age5;
                colAging5AndOver.Caption = age5andOver;
                colAging6.Caption = age6;
                colAging6AndOver.Caption = age6andOver;
                colAging7.Caption = age7;
                colAging7AndOver.Caption = age7andOver;
                colAging8.Caption = age8;
                colAging8AndOver.Caption = age8andOver;
                colAging9.Caption = age9;
                colAging9AndOver.Caption = age9andOver;
                colAging10.Caption = age10;
                colAging10AndOver.Caption = age10andOver;
                colAging11.Caption = age11;
                colAging11AndOver.Caption = age11andOver;
                colAging12.Caption = age12;
                colAging12AndOver.Caption = age12andOver;
                colAging13.Caption = age13;
                colAging13AndOver.Caption = age13andOver;
                colAging14.Caption = age14;
                colAging14AndOver.Caption = age14andOver;
                colAging15.Caption = age15;
                colAging15AndOver.Caption = age15andOver;
                colAging16.Caption = age16;
                colAging16AndOver.Caption = age16andOver;
                colAging17.Caption = age17;
                colAging17AndOver.Caption = age17andOver;
                colAging18.Caption = age18;
                colAging18AndOver.Caption = age18andOver;
                colAging19.Caption = age19;
                colAging19AndOver.Caption = age19andOver;
                colAging20.Caption = age20;
                colAging20AndOver.Caption = age20andOver;
                colAging21.Caption = age21;
                colAging21AndOver.Caption = age21andOver;
                colAging22.Caption = age22;
                colAging22AndOver.Caption = age22andOver;
                // The last cumulative column stands alone, because there is no plain bucket 23.
                colAging23AndOver.Caption = age23andOver;


                //Detail Aging
                colDetailAging0.Caption = age0;
                // The detail grid reuses the exact same strings with no prefix. The ordinary and
                // detail headers therefore always read the same for a given index.
                colDetailAging1.Caption = age1;
                colDetailAging1AndOver.Caption = age1andOver;
                colDetailAging2.Caption = age2;
                colDetailAging2AndOver.Caption = age2andOver;
                colDetailAging3.Caption = age3;
                colDetailAging3AndOver.Caption = age3andOver;
                colDetailAging4.Caption = age4;
                colDetailAging4AndOver.Caption = age4andOver;
                colDetailAging5.Caption = age5;
                colDetailAging5AndOver.Caption = age5andOver;
                colDetailAging6.Caption = age6;
                colDetailAging6AndOver.Caption = age6andOver;
                colDetailAging7.Caption = age7;
                colDetailAging7AndOver.Caption = age7andOver;
                colDetailAging8.Caption = age8;
                colDetailAging8AndOver.Caption = age8andOver;
                colDetailAging9.Caption = age9;
                colDetailAging9AndOver.Caption = age9andOver;
                colDetailAging10.Caption = age10;
                colDetailAging10AndOver.Caption = age10andOver;
                colDetailAging11.Caption = age11;
                colDetailAging11AndOver.Caption = age11andOver;
                colDetailAging12.Caption = age12;
                colDetailAging12AndOver.Caption = age12andOver;
                colDetailAging13.Caption = age13;
                colDetailAging13AndOver.Caption = age13andOver;
                colDetailAging14.Caption = age14;
                colDetailAging14AndOver.Caption = age14andOver;
                colDetailAging15.Caption = age15;
                colDetailAging15AndOver.Caption = age15andOver;
                colDetailAging16.Caption = age16;
                colDetailAging16AndOver.Caption = age16andOver;
                colDetailAging17.Caption = age17;
                colDetailAging17AndOver.Caption = age17andOver;
                colDetailAging18.Caption = age18;
                colDetailAging18AndOver.Caption = age18andOver;
                colDetailAging19.Caption = age19;
                colDetailAging19AndOver.Caption = age19andOver;
                colDetailAging20.Caption = age20;
                colDetailAging20AndOver.Caption = age20andOver;
                colDetailAging21.Caption = age21;
                colDetailAging21AndOver.Caption = age21andOver;
                colDetailAging22.Caption = age22;
                colDetailAging22AndOver.Caption = age22andOver;
                colDetailAging23AndOver.Caption = age23andOver;

                // The prefix for local columns defaults to all capitals. It switches to mixed case
                // only if the first cumulative word turns out to contain a lowercase letter.
                string tag = "LOCAL ";
                // Only the cumulative word for index 1 is checked. Its case is taken to represent
                // all the words, so one tag is applied to every local caption.
                string words = age1andOver;
                // For example, with a word like "ABC 1" no character is lowercase, so the tag
                // stays "LOCAL ". With "Abc 1" the scan reaches 'b' and the tag becomes "Local ".
                // An empty word skips the loop and keeps "LOCAL ". A null word would throw on
                // iteration, and that exception is not a DataAccessException, so the catch below
                // does not handle it.
                foreach (char word in words)
                {
                    // char.IsLower checks only for lowercase letters. Digits, spaces, punctuation
                    // and capitals all leave the tag unchanged.
                    if (char.IsLower(word))
                    {
                        // One lowercase character is enough to decide, so the scan stops at the
                        // first match.
                        tag = "Local ";
                        break;
                    }
                }

                //Local Aging
                colLocalAging0.Caption = tag + age0;
                // Each local caption is the tag joined directly to the word. The tag's trailing
                // space separates them: with tag "Local " and word "X" the header reads "Local X".
                colLocalAging1.Caption = tag + age1;
                colLocalAging1AndOver.Caption = tag + age1andOver;
                colLocalAging2.Caption = tag + age2;
                colLocalAging2AndOver.Caption = tag + age2andOver;
                colLocalAging3.Caption = tag + age3;
                colLocalAging3AndOver.Caption = tag + age3andOver;
                colLocalAging4.Caption = tag + age4;
                colLocalAging4AndOver.Caption = tag + age4andOver;
                colLocalAging5.Caption = tag + age5;
                colLocalAging5AndOver.Caption = tag + age5andOver;
                colLocalAging6.Caption = tag + age6;
                colLocalAging6AndOver.Caption = tag + age6andOver;
                colLocalAging7.Caption = tag + age7;
                colLocalAging7AndOver.Caption = tag + age7andOver;
                colLocalAging8.Caption = tag + age8;
                colLocalAging8AndOver.Caption = tag + age8andOver;
                colLocalAging9.Caption = tag + age9;
                colLocalAging9AndOver.Caption = tag + age9andOver;
                colLocalAging10.Caption = tag + age10;
                colLocalAging10AndOver.Caption = tag + age10andOver;
                colLocalAging11.Caption = tag + age11;
                colLocalAging11AndOver.Caption = tag + age11andOver;
                colLocalAging12.Caption = tag + age12;
                colLocalAging12AndOver.Caption = tag + age12andOver;
                colLocalAging13.Caption = tag + age13;
                colLocalAging13AndOver.Caption = tag + age13andOver;
                colLocalAging14.Caption = tag + age14;
                colLocalAging14AndOver.Caption = tag + age14andOver;
                colLocalAging15.Caption = tag + age15;
                colLocalAging15AndOver.Caption = tag + age15andOver;
                colLocalAging16.Caption = tag + age16;
                colLocalAging16AndOver.Caption = tag + age16andOver;
                colLocalAging17.Caption = tag + age17;
                colLocalAging17AndOver.Caption = tag + age17andOver;
                colLocalAging18.Caption = tag + age18;
                colLocalAging18AndOver.Caption = tag + age18andOver;
                colLocalAging19.Caption = tag + age19;
                colLocalAging19AndOver.Caption = tag + age19andOver;
                colLocalAging20.Caption = tag + age20;
                colLocalAging20AndOver.Caption = tag + age20andOver;
                colLocalAging21.Caption = tag + age21;
                colLocalAging21AndOver.Caption = tag + age21andOver;
                colLocalAging22.Caption = tag + age22;
                colLocalAging22AndOver.Caption = tag + age22andOver;
                colLocalAging23AndOver.Caption = tag + age23andOver;

                // Local Detail Aging
                colLocalDetailAging0.Caption = tag + age0;
                // The local detail grid uses the same tag and words as the local aging grid, so
                // matching indices in the two local families always show identical headers.
                colLocalDetailAging1.Caption = tag + age1;
                colLocalDetailAging1AndOver.Caption = tag + age1andOver;
                colLocalDetailAging2.Caption = tag + age2;
                colLocalDetailAging2AndOver.Caption = tag + age2andOver;
                colLocalDetailAging3.Caption = tag + age3;
                colLocalDetailAging3AndOver.Caption = tag + age3andOver;
                colLocalDetailAging4.Caption = tag + age4;
                colLocalDetailAging4AndOver.Caption = tag + age4andOver;
                colLocalDetailAging5.Caption = tag + age5;
                colLocalDetailAging5AndOver.Caption = tag + age5andOver;
                colLocalDetailAging6.Caption = tag + age6;
                colLocalDetailAging6AndOver.Caption = tag + age6andOver;
                colLocalDetailAging7.Caption = tag + age7;
                colLocalDetailAging7AndOver.Caption = tag + age7andOver;
                colLocalDetailAging8.Caption = tag + age8;
                colLocalDetailAging8AndOver.Caption = tag + age8andOver;
                colLocalDetailAging9.Caption = tag + age9;
                colLocalDetailAging9AndOver.Caption = tag + age9andOver;
                colLocalDetailAging10.Caption = tag + age10;
                colLocalDetailAging10AndOver.Caption = tag + age10andOver;
                colLocalDetailAging11.Caption = tag + age11;
                colLocalDetailAging11AndOver.Caption = tag + age11andOver;
                colLocalDetailAging12.Caption = tag + age12;
                colLocalDetailAging12AndOver.Caption = tag + age12andOver;
                colLocalDetailAging13.Caption = tag + age13;
                colLocalDetailAging13AndOver.Caption = tag + age13andOver;
                colLocalDetailAging14.Caption = tag + age14;
                colLocalDetailAging14AndOver.Caption = tag + age14andOver;
                colLocalDetailAging15.Caption = tag + age15;
                colLocalDetailAging15AndOver.Caption = tag + age15andOver;
                colLocalDetailAging16.Caption = tag + age16;
                colLocalDetailAging16AndOver.Caption = tag + age16andOver;
                colLocalDetailAging17.Caption = tag + age17;
                colLocalDetailAging17AndOver.Caption = tag + age17andOver;
                colLocalDetailAging18.Caption = tag + age18;
                colLocalDetailAging18AndOver.Caption = tag + age18andOver;
                colLocalDetailAging19.Caption = tag + age19;
                colLocalDetailAging19AndOver.Caption = tag + age19andOver;
                colLocalDetailAging20.Caption = tag + age20;
                colLocalDetailAging20AndOver.Caption = tag + age20andOver;
                colLocalDetailAging21.Caption = tag + age21;
                colLocalDetailAging21AndOver.Caption = tag + age21andOver;
                colLocalDetailAging22.Caption = tag + age22;
                colLocalDetailAging22AndOver.Caption = tag + age22andOver;
                // At this point every caption in all four families is assigned. Those families
                // cover plain buckets 0 to 22 and cumulative columns 1 to 23.
                colLocalDetailAging23AndOver.Caption = tag + age23andOver;
            }
            catch (DataAccessException ex)
            {
                // The error text goes to the user with this form as the message owner. No caption
                // was changed if the failure came from building or reading the words, because
                // every fetch happens before the first assignment.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
	}
}

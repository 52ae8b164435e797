/*
 * Sets up how the creditor aging grids look. One method gives the balance and aging-bucket columns
 * display format strings read from the database's decimal setting. The other fills the aging
 * column captions with words that an AgingWord object builds for the date in dateEditAging. Both
 * work on the grid column fields of this partial form and reach the database through myDBSetting.
 * The formatting method writes only DisplayFormat and the caption method writes only Caption, so
 * their order does not matter. Captions are built from the date at call time, so a new aging date
 * needs another call to SetAgingMonthsCaption.
 */
using System;
using System.Windows.Forms;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.CreditorAging {
    public partial class FormCreditorAging : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Gives the balance columns and all aging-bucket columns custom display formats in two
        /// groups. The four balance columns get ZeroCurrencyAsDashFormatString. Every colAging and
        /// colLocalAging column gets ZeroCurrencyAsEmptyFormatString. The method reads settings and
        /// assigns properties only: it does not validate the strings, catch errors or refresh the
        /// grid.
        /// </summary>
        private void FormatZeroCurrencyfield() {
            // The format text comes entirely from DecimalSetting.GetOrCreate for this database, so
            // how a balance of zero looks is set by that setting. This method only passes the
            // string on to the columns.
            string zeroDashFormatString = DecimalSetting.GetOrCreate(myDBSetting).ZeroCurrencyAsDashFormatString;
            // Each column gets FormatType.Custom and then the shared FormatString. Every column in
            // this method is set up with that same pair of assignments, and a new column should
            // follow the same pattern.
            colBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            colBalance.DisplayFormat.FormatString = zeroDashFormatString;
            // The local-currency balance uses the same dash format as the document-currency
            // balance, so both columns render their values alike.
            colLocalBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            colLocalBalance.DisplayFormat.FormatString = zeroDashFormatString;
            // colLocalBalanceAfterGL is a separate column from colLocalBalance and needs its own
            // pair of assignments. Setting one column does not carry over to the other.
            colLocalBalanceAfterGL.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            colLocalBalanceAfterGL.DisplayFormat.FormatString = zeroDashFormatString;
            // The detail balance column also takes the dash string, which keeps zero balances in
            // the detail grid rendered like those in the main grid.
            colDetailBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            colDetailBalance.DisplayFormat.FormatString = zeroDashFormatString;

            // A second GetOrCreate call on the same myDBSetting supplies the string for the aging
            // buckets. The buckets use ZeroCurrencyAsEmptyFormatString rather than the dash string
            // the balance columns received above.
            string zeroFormatString = DecimalSetting.GetOrCreate(myDBSetting).ZeroCurrencyAsEmptyFormatString;
            // Three families of document-currency aging columns follow. The plain buckets run from
            // 0 to 22 (23 columns), the AndOver buckets from 1 to 23 (23 columns), and there are
            // twelve month columns. All FormatType lines come first and all FormatString lines
            // come after.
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
            // The AndOver numbering starts at 1, not 0, and ends at 23, one past the last plain
            // bucket. That matches the indexes used for captions in SetAgingMonthsCaption.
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
            // The twelve month-named columns get the same zero format as the numbered buckets, but
            // SetAgingMonthsCaption never gives them captions.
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
            // The FormatString block lists the same columns in the same order as the FormatType
            // block above. A column added to one block and not the other ends up with only half of
            // its format setup.
            colAging0.DisplayFormat.FormatString = zeroFormatString;
            colAging1.DisplayFormat.FormatString = zeroFormatString;
            colAging2.DisplayFormat.FormatString = zeroFormatString;
            colAging3.DisplayFormat.FormatString = zeroFormatString;
            colAging4.DisplayFormat.FormatString = zeroFormatString;
            colAging5.DisplayFormat.FormatString = zeroFormatString;
            colAging6.DisplayFormat.FormatString = zeroFormatString;
            colAging7.DisplayFormat.FormatString = zeroFormatString;
            colAging8.DisplayFormat.FormatString = zeroFormatString;
            colAging9.DisplayFormat.FormatString = zeroFormatString;
            colAging10.DisplayFormat.FormatString = zeroFormatString;
            colAging11.DisplayFormat.FormatString = zeroFormatString;
            colAging12.DisplayFormat.FormatString = zeroFormatString;
            colAging13.DisplayFormat.FormatString = zeroFormatString;
            colAging14.DisplayFormat.FormatString = zeroFormatString;
            colAging15.DisplayFormat.FormatString = zeroFormatString;
            colAging16.DisplayFormat.FormatString = zeroFormatString;
            colAging17.DisplayFormat.FormatString = zeroFormatString;
            colAging18.DisplayFormat.FormatString = zeroFormatString;
            colAging19.DisplayFormat.FormatString = zeroFormatString;
            colAging20.DisplayFormat.FormatString = zeroFormatString;
            colAging21.DisplayFormat.FormatString = zeroFormatString;
            colAging22.DisplayFormat.FormatString = zeroFormatString;
            // The AndOver columns take the same zeroFormatString as the plain buckets, so a zero
            // in an AndOver bucket is shown the same way as a zero in a plain one.
            colAging1AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging2AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging3AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging4AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging5AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging6AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging7AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging8AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging9AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging10AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging11AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging12AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging13AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging14AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging15AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging16AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging17AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging18AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging19AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging20AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging21AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging22AndOver.DisplayFormat.FormatString = zeroFormatString;
            colAging23AndOver.DisplayFormat.FormatString = zeroFormatString;
            // Month columns come last in the document-currency group, which ends with colAgingDec.
            colAgingJan.DisplayFormat.FormatString = zeroFormatString;
            colAgingFeb.DisplayFormat.FormatString = zeroFormatString;
            colAgingMar.DisplayFormat.FormatString = zeroFormatString;
            colAgingApr.DisplayFormat.FormatString = zeroFormatString;
            colAgingMay.DisplayFormat.FormatString = zeroFormatString;
            colAgingJun.DisplayFormat.FormatString = zeroFormatString;
            colAgingJul.DisplayFormat.FormatString = zeroFormatString;
            colAgingAug.DisplayFormat.FormatString = zeroFormatString;
            colAgingSep.DisplayFormat.FormatString = zeroFormatString;
            colAgingOct.DisplayFormat.FormatString = zeroFormatString;
            colAgingNov.DisplayFormat.FormatString = zeroFormatString;
            colAgingDec.DisplayFormat.FormatString = zeroFormatString;

            // The local-currency columns repeat the document-currency layout one for one: 0 to 22,
            // 1AndOver to 23AndOver, then January to December. Each local column has to be listed
            // here separately because nothing copies the format across from its colAging
            // counterpart.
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
            // The local AndOver buckets also run from 1 to 23.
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
            // The local month columns get FormatType here and their FormatString in the block
            // below, like every other column in this method.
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
            // All local aging columns share the single zeroFormatString read earlier, so the local
            // and document-currency buckets cannot be given different zero formats without a new
            // variable.
            colLocalAging0.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging1.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging2.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging3.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging4.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging5.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging6.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging7.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging8.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging9.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging10.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging11.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging12.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging13.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging14.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging15.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging16.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging17.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging18.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging19.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging20.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging21.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging22.DisplayFormat.FormatString = zeroFormatString;
            // The local AndOver FormatString lines follow the same 1 to 23 order as the FormatType
            // lines above them.
            colLocalAging1AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging2AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging3AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging4AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging5AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging6AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging7AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging8AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging9AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging10AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging11AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging12AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging13AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging14AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging15AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging16AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging17AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging18AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging19AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging20AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging21AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging22AndOver.DisplayFormat.FormatString = zeroFormatString;
            colLocalAging23AndOver.DisplayFormat.FormatString = zeroFormatString;
            // Local month strings close the method. After this line every column touched above has
            // both its FormatType and its FormatString set.
            colLocalAgingJan.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingFeb.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingMar.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingApr.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingMay.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingJun.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingJul.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingAug.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingSep.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingOct.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingNov.DisplayFormat.FormatString = zeroFormatString;
            colLocalAgingDec.DisplayFormat.FormatString = zeroFormatString;
        }

        /// <summary>
        /// Sets the captions of four parallel groups of aging columns: main, detail, local and
        /// local detail. The words come from an AgingWord built for the current value of
        /// dateEditAging. Every word is fetched before any caption is assigned, so a
        /// DataAccessException thrown while building or querying AgingWord leaves all captions as
        /// they were. The error is then shown in a message box instead of being passed to the
        /// caller.
        /// </summary>
        private void SetAgingMonthsCaption() {
            // The try covers both the fetching of words and all caption assignments. Only
            // DataAccessException is caught here, and any other exception type goes on to the
            // caller.
            try {
                // The AgingWord is built from the database setting, the constant 24 and the
                // DateTime of dateEditAging. The words therefore depend on the date the user has
                // entered at the time of the call.
                AgingWord word = new AgingWord(myDBSetting, 24, dateEditAging.DateTime);
                // GetWord is called with indexes 0 through 22, giving 23 words for the plain
                // buckets colAging0 to colAging22. Index n feeds the column numbered n.
                string zero = word.GetWord(0);
                string first = word.GetWord(1);
                string second = word.GetWord(2);
                string third = word.GetWord(3);
                string fourth = word.GetWord(4);
                string fifth = word.GetWord(5);
                string sixth = word.GetWord(6);
                string seventh = word.GetWord(7);
                string eighth = word.GetWord(8);
                string ninth = word.GetWord(9);
                string tenth = word.GetWord(10);
                string eleventh = word.GetWord(11);
                string twelfth = word.GetWord(12);
                // Some local names here are spelled thirteen, forteen and so on. They are only
                // holders for GetWord(13), GetWord(14) and onward, and the number in each name
                // matches the index passed.
                string thirteen = word.GetWord(13);
                string forteen = word.GetWord(14);
                string fifteen = word.GetWord(15);
                string sixteen = word.GetWord(16);
                string seventeen = word.GetWord(17);
                string eighteen = word.GetWord(18);
                string nineteen = word.GetWord(19);
                string twenty = word.GetWord(20);
                string twentyOne = word.GetWord(21);
                string twentyTwo = word.GetWord(22);
                // From here the local names no longer match the index. twentyThree holds
                // GetAboveWord(1) and fourtyFive holds GetAboveWord(23), so the name is the index
                // plus 22. The column that receives the word uses the index: colAging1AndOver gets
                // GetAboveWord(1) through twentyThree, and colAging23AndOver gets GetAboveWord(23)
                // through fourtyFive.
                string twentyThree = word.GetAboveWord(1);
                string twentyFour = word.GetAboveWord(2);
                string twentyFive = word.GetAboveWord(3);
                string twentySix = word.GetAboveWord(4);
                string twentySeven = word.GetAboveWord(5);
                string twentyEight = word.GetAboveWord(6);
                string twentyNine = word.GetAboveWord(7);
                string thirty = word.GetAboveWord(8);
                string thirtyOne = word.GetAboveWord(9);
                string thirtyTwo = word.GetAboveWord(10);
                string thirtyThree = word.GetAboveWord(11);
                string thirtyFour = word.GetAboveWord(12);
                string thirtyFive = word.GetAboveWord(13);
                string thirtySix = word.GetAboveWord(14);
                string thirtySeven = word.GetAboveWord(15);
                string thirtyEight = word.GetAboveWord(16);
                string thirtyNine = word.GetAboveWord(17);
                string fourty = word.GetAboveWord(18);
                string fourtyOne = word.GetAboveWord(19);
                string fourtyTwo = word.GetAboveWord(20);
                string fourtyThree = word.GetAboveWord(21);
                string fourtyFour = word.GetAboveWord(22);
                // This is the last word fetched, GetAboveWord(23). It is used only by the
                // 23AndOver columns, which have no plain bucket of the same number.
                string fourtyFive = word.GetAboveWord(23);

                // The main grid's captions are set in pairs of plain bucket n and AndOver bucket
                // n. Each assignment is independent, so this order has no effect on the result.
                colAging0.Caption = zero;
                colAging1.Caption = first;
                // colAging1AndOver takes twentyThree, which is GetAboveWord(1), not GetWord(23).
                colAging1AndOver.Caption = twentyThree;
                colAging2.Caption = second;
                colAging2AndOver.Caption = twentyFour;
                colAging3.Caption = third;
                colAging3AndOver.Caption = twentyFive;
                colAging4.Caption = fourth;
                colAging4AndOver.Caption = twentySix;
                colAging5.Caption = fifth;
                colAging5AndOver.Caption = twentySeven;
                colAging6.Caption = sixth;
                colAging6AndOver.Caption = twentyEight;
                colAging7.Caption = seventh;
                colAging7AndOver.Caption = twentyNine;
                colAging8.Caption = eighth;
                colAging8AndOver.Caption = thirty;
                colAging9.Caption = ninth;
                colAging9AndOver.Caption = thirtyOne;
                colAging10.Caption = tenth;
                colAging10AndOver.Caption = thirtyTwo;
                colAging11.Caption = eleventh;
                colAging11AndOver.Caption = thirtyThree;
                colAging12.Caption = twelfth;
                colAging12AndOver.Caption = thirtyFour;
                colAging13.Caption = thirteen;
                colAging13AndOver.Caption = thirtyFive;
                colAging14.Caption = forteen;
                colAging14AndOver.Caption = thirtySix;
                colAging15.Caption = fifteen;
                colAging15AndOver.Caption = thirtySeven;
                colAging16.Caption = sixteen;
                colAging16AndOver.Caption = thirtyEight;
                colAging17.Caption = seventeen;
                colAging17AndOver.Caption = thirtyNine;
                colAging18.Caption = eighteen;
                colAging18AndOver.Caption = fourty;
                colAging19.Caption = nineteen;
                colAging19AndOver.Caption = fourtyOne;
                colAging20.Caption = twenty;
                colAging20AndOver.Caption = fourtyTwo;
                colAging21.Caption = twentyOne;
                colAging21AndOver.Caption = fourtyThree;
                colAging22.Caption = twentyTwo;
                colAging22AndOver.Caption = fourtyFour;
                // colAging23AndOver is the only column in this group without a plain partner,
                // because the plain buckets stop at 22.
                colAging23AndOver.Caption = fourtyFive;

                // The detail columns receive exactly the same strings as the main columns, so the
                // headers of the two grids always match for one aging date.
                colDetailAging0.Caption = zero;
                colDetailAging1.Caption = first;
                colDetailAging1AndOver.Caption = twentyThree;
                colDetailAging2.Caption = second;
                colDetailAging2AndOver.Caption = twentyFour;
                colDetailAging3.Caption = third;
                colDetailAging3AndOver.Caption = twentyFive;
                colDetailAging4.Caption = fourth;
                colDetailAging4AndOver.Caption = twentySix;
                colDetailAging5.Caption = fifth;
                colDetailAging5AndOver.Caption = twentySeven;
                colDetailAging6.Caption = sixth;
                colDetailAging6AndOver.Caption = twentyEight;
                colDetailAging7.Caption = seventh;
                colDetailAging7AndOver.Caption = twentyNine;
                colDetailAging8.Caption = eighth;
                colDetailAging8AndOver.Caption = thirty;
                colDetailAging9.Caption = ninth;
                colDetailAging9AndOver.Caption = thirtyOne;
                colDetailAging10.Caption = tenth;
                colDetailAging10AndOver.Caption = thirtyTwo;
                colDetailAging11.Caption = eleventh;
                colDetailAging11AndOver.Caption = thirtyThree;
                colDetailAging12.Caption = twelfth;
                colDetailAging12AndOver.Caption = thirtyFour;
                colDetailAging13.Caption = thirteen;
                colDetailAging13AndOver.Caption = thirtyFive;
                colDetailAging14.Caption = forteen;
                colDetailAging14AndOver.Caption = thirtySix;
                colDetailAging15.Caption = fifteen;
                colDetailAging15AndOver.Caption = thirtySeven;
                colDetailAging16.Caption = sixteen;
                colDetailAging16AndOver.Caption = thirtyEight;
                colDetailAging17.Caption = seventeen;
                colDetailAging17AndOver.Caption = thirtyNine;
                colDetailAging18.Caption = eighteen;
                colDetailAging18AndOver.Caption = fourty;
                colDetailAging19.Caption = nineteen;
                colDetailAging19AndOver.Caption = fourtyOne;
                colDetailAging20.Caption = twenty;
                colDetailAging20AndOver.Caption = fourtyTwo;
                colDetailAging21.Caption = twentyOne;
                colDetailAging21AndOver.Caption = fourtyThree;
                colDetailAging22.Caption = twentyTwo;
                colDetailAging22AndOver.Caption = fourtyFour;
                // The detail group ends, like the main group, with the 23AndOver column taking
                // GetAboveWord(23).
                colDetailAging23AndOver.Caption = fourtyFive;

                // Local captions get a prefix whose case follows the AgingWord text. The prefix
                // defaults to all uppercase and switches to "Local " only when a lowercase letter
                // is found.
                string prefix = "LOCAL ";
                // Only twentyThree, the word from GetAboveWord(1), is checked, and its case
                // decides the prefix for every local caption. If that word is "ABC" the prefix
                // stays "LOCAL ", and if it is "Abc" the first lowercase letter gives "Local ". A
                // word that is empty or has no lowercase letters, such as one made only of digits
                // and spaces, keeps "LOCAL ".
                foreach (char c in twentyThree) {
                    // Char.IsLower tests the Unicode lowercase category, so lowercase letters
                    // outside ASCII also switch the prefix.
                    if (Char.IsLower(c)) {
                        // The loop stops at the first lowercase letter because one is enough to
                        // choose the mixed-case prefix, and the rest of the word cannot change the
                        // choice.
                        prefix = "Local ";
                        break;
                    }
                }

                // Each local caption is the prefix followed by the same word its main column got.
                // For example, colLocalAging0 shows the prefix followed by GetWord(0).
                colLocalAging0.Caption = prefix + zero;
                colLocalAging1.Caption = prefix + first;
                // colLocalAging1AndOver combines the prefix with twentyThree, the same word that
                // decided the case of that prefix.
                colLocalAging1AndOver.Caption = prefix + twentyThree;
                colLocalAging2.Caption = prefix + second;
                colLocalAging2AndOver.Caption = prefix + twentyFour;
                colLocalAging3.Caption = prefix + third;
                colLocalAging3AndOver.Caption = prefix + twentyFive;
                colLocalAging4.Caption = prefix + fourth;
                colLocalAging4AndOver.Caption = prefix + twentySix;
                colLocalAging5.Caption = prefix + fifth;
                colLocalAging5AndOver.Caption = prefix + twentySeven;
                colLocalAging6.Caption = prefix + sixth;
                colLocalAging6AndOver.Caption = prefix + twentyEight;
                colLocalAging7.Caption = prefix + seventh;
                colLocalAging7AndOver.Caption = prefix + twentyNine;
                colLocalAging8.Caption = prefix + eighth;
                colLocalAging8AndOver.Caption = prefix + thirty;
                colLocalAging9.Caption = prefix + ninth;
                colLocalAging9AndOver.Caption = prefix + thirtyOne;
                colLocalAging10.Caption = prefix + tenth;
                colLocalAging10AndOver.Caption = prefix + thirtyTwo;
                colLocalAging11.Caption = prefix + eleventh;
                colLocalAging11AndOver.Caption = prefix + thirtyThree;
                colLocalAging12.Caption = prefix + twelfth;
                colLocalAging12AndOver.Caption = prefix + thirtyFour;
                colLocalAging13.Caption = prefix + thirteen;
                colLocalAging13AndOver.Caption = prefix + thirtyFive;
                colLocalAging14.Caption = prefix + forteen;
                colLocalAging14AndOver.Caption = prefix + thirtySix;
                colLocalAging15.Caption = prefix + fifteen;
                colLocalAging15AndOver.Caption = prefix + thirtySeven;
                colLocalAging16.Caption = prefix + sixteen;
                colLocalAging16AndOver.Caption = prefix + thirtyEight;
                colLocalAging17.Caption = prefix + seventeen;
                colLocalAging17AndOver.Caption = prefix + thirtyNine;
                colLocalAging18.Caption = prefix + eighteen;
                colLocalAging18AndOver.Caption = prefix + fourty;
                colLocalAging19.Caption = prefix + nineteen;
                colLocalAging19AndOver.Caption = prefix + fourtyOne;
                colLocalAging20.Caption = prefix + twenty;
                colLocalAging20AndOver.Caption = prefix + fourtyTwo;
                colLocalAging21.Caption = prefix + twentyOne;
                colLocalAging21AndOver.Caption = prefix + fourtyThree;
                colLocalAging22.Caption = prefix + twentyTwo;
                colLocalAging22AndOver.Caption = prefix + fourtyFour;
                // The local group ends with the 23AndOver column, again built from
                // GetAboveWord(23) with the chosen prefix in front.
                colLocalAging23AndOver.Caption = prefix + fourtyFive;

                // The local detail columns reuse the prefix and words of the local main columns,
                // so their captions match those columns exactly.
                colLocalDetailAging0.Caption = prefix + zero;
                colLocalDetailAging1.Caption = prefix + first;
                colLocalDetailAging1AndOver.Caption = prefix + twentyThree;
                colLocalDetailAging2.Caption = prefix + second;
                colLocalDetailAging2AndOver.Caption = prefix + twentyFour;
                colLocalDetailAging3.Caption = prefix + third;
                colLocalDetailAging3AndOver.Caption = prefix + twentyFive;
                colLocalDetailAging4.Caption = prefix + fourth;
                colLocalDetailAging4AndOver.Caption = prefix + twentySix;
                colLocalDetailAging5.Caption = prefix + fifth;
                colLocalDetailAging5AndOver.Caption = prefix + twentySeven;
                colLocalDetailAging6.Caption = prefix + sixth;
                colLocalDetailAging6AndOver.Caption = prefix + twentyEight;
                colLocalDetailAging7.Caption = prefix + seventh;
                colLocalDetailAging7AndOver.Caption = prefix + twentyNine;
                colLocalDetailAging8.Caption = prefix + eighth;
                colLocalDetailAging8AndOver.Caption = prefix + thirty;
                colLocalDetailAging9.Caption = prefix + ninth;
                colLocalDetailAging9AndOver.Caption = prefix + thirtyOne;
                colLocalDetailAging10.Caption = prefix + tenth;
                colLocalDetailAging10AndOver.Caption = prefix + thirtyTwo;
                colLocalDetailAging11.Caption = prefix + eleventh;
                colLocalDetailAging11AndOver.Caption = prefix + thirtyThree;
                colLocalDetailAging12.Caption = prefix + twelfth;
                colLocalDetailAging12AndOver.Caption = prefix + thirtyFour;
                colLocalDetailAging13.Caption = prefix + thirteen;
                colLocalDetailAging13AndOver.Caption = prefix + thirtyFive;
                colLocalDetailAging14.Caption = prefix + forteen;
                colLocalDetailAging14AndOver.Caption = prefix + thirtySix;
                colLocalDetailAging15.Caption = prefix + fifteen;
                colLocalDetailAging15AndOver.Caption = prefix + thirtySeven;
                colLocalDetailAging16.Caption = prefix + sixteen;
                colLocalDetailAging16AndOver.Caption = prefix + thirtyEight;
                colLocalDetailAging17.Caption = prefix + seventeen;
                colLocalDetailAging17AndOver.Caption = prefix + thirtyNine;
                colLocalDetailAging18.Caption = prefix + eighteen;
                colLocalDetailAging18AndOver.Caption = prefix + fourty;
                colLocalDetailAging19.Caption = prefix + nineteen;
                colLocalDetailAging19AndOver.Caption = prefix + fourtyOne;
                colLocalDetailAging20.Caption = prefix + twenty;
                colLocalDetailAging20AndOver.Caption = prefix + fourtyTwo;
                colLocalDetailAging21.Caption = prefix + twentyOne;
                colLocalDetailAging21AndOver.Caption = prefix + fourtyThree;
                colLocalDetailAging22.Caption = prefix + twentyTwo;
                colLocalDetailAging22AndOver.Caption = prefix + fourtyFour;
                // This is the last caption set. The method does not fetch or assign anything for
                // the month columns.
                colLocalDetailAging23AndOver.Caption = prefix + fourtyFive;
            } catch (DataAccessException ex) {
                // The error text from the exception is shown in a message box owned by this form.
                // The method then returns normally, so the caller cannot tell that the captions
                // were not updated.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
    }
}

/*
 * Copies the report options chosen on the form into myFormHelper.Criteria, applies sort orders to
 * the master and detail grids, and sets zero-value display formats on the balance and aging
 * columns. SaveCriteria reads the general controls and then calls SaveReportCriteria, which reads
 * one of two parallel sets of layout controls depending on Criteria.AdvancedOptions. The sort
 * helpers map a combo box's SelectedIndex onto a fixed array of field names, so the array order
 * has to match the enum order. gvDetail_EndSorting rebuilds the running balances of the focused
 * master row's detail view after each sort, because those running totals depend on row order.
 */
namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
    public partial class FormCreditorAgingByAgent : DevExpress.XtraEditors.XtraForm
    {
        #region Event Handlers

            #region Save Criteria

        /// <summary>
        /// Writes the state of every general option control into the shared Criteria object and
        /// finishes by calling SaveReportCriteria, so after one call Criteria holds both the
        /// general options and the layout options. Anything that reads Criteria afterwards, such as
        /// SortDetailDataSource or gvDetail_EndSorting, sees these values.
        /// </summary>
        private void SaveCriteria()
        {
            // Only the date part is kept, so a time portion left in the editor does not shift the
            // aging cut-off. For example, a value of 15 March at 14:30 is stored as 15 March at
            // 00:00.
            myFormHelper.Criteria.ReportDate = dateEditAging.DateTime.Date;
            myFormHelper.Criteria.IncludeZeroBalance = chkedtZeroBalance.Checked;
            myFormHelper.Criteria.ShowGroupCompany = chkedtShowGroupCompany.Checked;
            myFormHelper.Criteria.ShowSubCompany = chkedtShowSubCompany.Checked;
            myFormHelper.Criteria.UseDocDate2 = chkedtUseDocDate2.Checked;

            // These two display flags are saved independently of the multi-currency method chosen
            // below, so both can be on, both off, or one of each.
            myFormHelper.Criteria.ShowCreditorCurrency = chkedtShowCreditorCurrency.Checked;
            myFormHelper.Criteria.ShowLocalCurrency = chkedtShowLocalCurrency.Checked;

            // The currency method is decided by the first checked box in this chain. If more than
            // one box is checked, the earlier one wins. For example, with both
            // chkedtCreditorCurrency and chkedtLocalCurrencyByDoc checked, the method becomes
            // ByCreditor. In the first two branches ShowMultiCurrencyByUserDefine is not written,
            // so it keeps whatever value Criteria already had.
            if (chkedtCreditorCurrency.Checked)
                myFormHelper.Criteria.ShowMultiCurrencyMethod = Report.MultiCurrencyMethod.ByCreditor;
            else if (chkedtLocalCurrencyByDoc.Checked)
                myFormHelper.Criteria.ShowMultiCurrencyMethod = Report.MultiCurrencyMethod.ByDocCurrencyRate;
            else if (chkedtLocalCurrencyByUserDefineOnly.Checked)
            {
                // The "user define only" box and the final fallback both select ByUserDefineRate.
                // They are told apart only by ShowMultiCurrencyByUserDefine: false here, true in
                // the else branch.
                myFormHelper.Criteria.ShowMultiCurrencyMethod = Report.MultiCurrencyMethod.ByUserDefineRate;
                myFormHelper.Criteria.ShowMultiCurrencyByUserDefine = false;
            }
            else
            {
                // This branch is reached when none of the three boxes above is checked. The method
                // is still ByUserDefineRate, and the flag is set to true.
                myFormHelper.Criteria.ShowMultiCurrencyMethod = Report.MultiCurrencyMethod.ByUserDefineRate;
                myFormHelper.Criteria.ShowMultiCurrencyByUserDefine = true;
            }

            // The array is taken as-is from the local-currency user control and stored on
            // Criteria.
            myFormHelper.Criteria.LocalCurrencyReadableTextArray = ucLocalCurrency1.ReadableTextArray;
            // The selected item of the aging-months combo is converted to an integer through the
            // project's own Convert helper, not System.Convert.
            myFormHelper.Criteria.AgingMonth = CYDETOR.Data.Convert.ToInt32(cbedtAgingMonths.SelectedItem);

            // This must run after the lines above only in the sense that it completes Criteria. It
            // reads Criteria.AdvancedOptions, which this method does not write, so the value
            // already held in Criteria decides which control set is read.
            SaveReportCriteria();
        }

        /// <summary>
        /// The form carries two parallel sets of layout controls: the unsuffixed ones for advanced
        /// mode and the ones ending in 2 for the plain mode. Exactly one set is copied into
        /// Criteria, chosen by AdvancedOptions. Both branches write the same eight properties, so a
        /// new layout option must be added to both branches and to both control sets.
        /// </summary>
        private void SaveReportCriteria()
        {
            if (myFormHelper.Criteria.AdvancedOptions)
            {
                // Each SelectedIndex is cast straight to its enum, so the item order in
                // cbedtGroupBy, cbedtSortBy and cbedtDetailSorting must match the enum member
                // order. If no item is selected, SelectedIndex is -1, and the cast yields an enum
                // value of -1 instead of an error.
                myFormHelper.Criteria.Alignment = cbedtAlignment.SelectedIndex;
                myFormHelper.Criteria.GroupBy = (CreditorGroupByOption)cbedtGroupBy.SelectedIndex;
                myFormHelper.Criteria.WithDetails = chkedtWithDetails.Checked;
                myFormHelper.Criteria.WithPDCheque = chkedtWithPDCheques.Checked;
                myFormHelper.Criteria.WithPurchaseAnalysis = chkedtWithPurchaseAnalysis.Checked;
                myFormHelper.Criteria.SortBy = (CreditorSortByOption)cbedtSortBy.SelectedIndex;
                myFormHelper.Criteria.DetailSorting = (ListingSortByOption)cbedtDetailSorting.SelectedIndex;
                myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
            }
            else
            {
                // This is the mirror of the advanced branch, reading from the controls suffixed
                // with 2. The same rule applies: item order must match enum order.
                myFormHelper.Criteria.Alignment = cbedtAlignment2.SelectedIndex;
                myFormHelper.Criteria.GroupBy = (CreditorGroupByOption)cbedtGroupBy2.SelectedIndex;
                myFormHelper.Criteria.WithDetails = chkedtWithDetails2.Checked;
                myFormHelper.Criteria.WithPDCheque = chkedtWithPDCheques2.Checked;
                myFormHelper.Criteria.WithPurchaseAnalysis = chkedtWithPurchaseAnalysis2.Checked;
                myFormHelper.Criteria.SortBy = (CreditorSortByOption)cbedtSortBy2.SelectedIndex;
                myFormHelper.Criteria.DetailSorting = (ListingSortByOption)cbedtDetailSorting2.SelectedIndex;
                myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria2.Checked;
            }
        }

            #endregion

            #region Sort

        /// <summary>
        /// Sets the master grid so that exactly one of five known columns sorts ascending and the
        /// other four are cleared. The column is chosen by matching the array position to the
        /// enum's integer value. For example, an option whose value is 2 sorts PurchaseAgent
        /// ascending and sets AccNo, CompanyName, AreaCode and CreditorType to None. A value
        /// outside 0 to 4 leaves all five unsorted. Sorting on any other gvMaster column is not
        /// touched here.
        /// </summary>
        private void SortByOption(CreditorSortByOption sortByOption)
        {
            // The position of each field name stands for a CreditorSortByOption value. Reordering
            // this array, or the enum, changes which column each option sorts. Every name must
            // exist in gvMaster.Columns for the indexer lookups below to find it.
            string[] sortByFieldArray = new string[] { "AccNo", "CompanyName", "PurchaseAgent", "AreaCode", "CreditorType" };

            for (int i = 0; i < sortByFieldArray.Length; i++)
            {
                string fieldName = sortByFieldArray[i];

                // Comparing against the loop index keeps a single ascending column. Clearing the
                // rest stops an earlier choice from remaining as a secondary sort.
                if (i == (int)sortByOption)
                    gvMaster.Columns[fieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                else
                    gvMaster.Columns[fieldName].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// Turns a sort combo box into a master sort. It takes the combo as a parameter, so either
        /// the advanced or the plain combo can drive it. It relies on the combo's item order
        /// matching CreditorSortByOption.
        /// </summary>
        private void SortMaster(DevExpress.XtraEditors.ComboBoxEdit cbSort)
        {
            CreditorSortByOption sortByOption = (CreditorSortByOption)cbSort.SelectedIndex;
            SortByOption(sortByOption);
        }

        /// <summary>
        /// This is the detail-grid counterpart of SortByOption, with two columns. Value 0 sorts
        /// SupplierDocNo ascending and value 1 sorts DocDate ascending. Any other value leaves both
        /// cleared.
        /// </summary>
        private void SortByDetailOption(ListingSortByOption sortByDetailOption)
        {
            // Position 0 and position 1 must stay aligned with the ListingSortByOption values used
            // in SortDetailDataSource, SupplierDocNo and the fallback.
            string[] sortByFieldArray = new string[] { "SupplierDocNo", "DocDate" };

            for (int i = 0; i < sortByFieldArray.Length; i++)
            {
                string fieldName = sortByFieldArray[i];

                if (i == (int)sortByDetailOption)
                    gvDetail.Columns[fieldName].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                else
                    gvDetail.Columns[fieldName].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// ClearSorting runs first because SortByDetailOption only touches its two named columns.
        /// Without it, a sort the user placed on some other detail column, such as by clicking a
        /// header, would survive and take precedence or act as an extra key.
        /// </summary>
        private void SortDetail(DevExpress.XtraEditors.ComboBoxEdit cbDetailSort)
        {
            gvDetail.SortInfo.ClearSorting();
            // The combo index is cast directly, so its items must be listed in the same order as
            // ListingSortByOption.
            ListingSortByOption detailSortByOption = (ListingSortByOption)cbDetailSort.SelectedIndex;
            SortByDetailOption(detailSortByOption);
        }

        /// <summary>
        /// Sorts the detail data itself through myFormHelper rather than the grid columns. The key
        /// comes from the saved Criteria.DetailSorting, not from a combo box, so SaveCriteria
        /// should already have run. Any value other than SupplierDocNo falls through to sorting by
        /// document date. When the data set is null, neither branch does anything.
        /// </summary>
        private void SortDetailDataSource()
        {
            // Sort by supplier document number
            if (myFormHelper.Criteria.DetailSorting == ListingSortByOption.SupplierDocNo)
            {
                // The column's FieldName is passed, so the helper sorts on the same data field the
                // grid column is bound to, and the sort follows the column if its binding changes.
                if (myFormHelper.CreditorAgingByAgentDataSet != null) myFormHelper.SortDetail(new string[] { colSupplierDocNo.FieldName });
            }
            // Sort by document date
            else
                if (myFormHelper.CreditorAgingByAgentDataSet != null) myFormHelper.SortDetail(new string[] { colDocDate.FieldName });
        }

        /// <summary>
        /// Rebuilds the running balances after the detail grid has been re-sorted. Each row's
        /// balance is a cumulative sum of the outstanding amounts above it, so any change in row
        /// order makes the stored values wrong. For example, outstanding amounts of 100, -30 and 50
        /// in that order give balances of 100, 70 and 120. Re-sorted to 50, 100, -30, they become
        /// 50, 150 and 120. Only the focused master row's detail is recalculated.
        /// </summary>
        private void gvDetail_EndSorting(object sender, System.EventArgs e)
        {
            // The detail view is looked up through the focused master row and its "MasterDetail"
            // relation. When that row has no detail view, the result is null and the whole
            // recalculation is skipped.
            DevExpress.XtraGrid.Views.Base.ColumnView gvDetailT = (DevExpress.XtraGrid.Views.Base.ColumnView)gvMaster.GetDetailView(gvMaster.FocusedRowHandle, gvMaster.GetRelationIndex(gvMaster.FocusedRowHandle, @"MasterDetail"));
            if (gvDetailT != null)
            {
                // Two separate accumulators are used, so the document-currency and local-currency
                // running totals never mix. Both start at zero for every sort.
                decimal subTotal = (decimal)0.0, localSubTotal = (decimal)0.0;
                // Rows are visited in visible order, 0 to RowCount - 1, which is the order the new
                // sort produced. With zero rows the loop does nothing.
                for (int i = 0; i < gvDetailT.RowCount; i++)
                {
                    // Each row's outstanding amount is added before its balance is written, so the
                    // first row's balance equals its own outstanding amount, not zero.
                    subTotal += CYDETOR.Data.Convert.ToDecimal(gvDetailT.GetRowCellValue(i, colDetailOutstanding));
                    gvDetailT.SetRowCellValue(i, colDetailBalance, subTotal);

                    // The local running balance is maintained for every currency method except
                    // ByCreditor. Under ByCreditor, colDetailLocalBalance is left as it was.
                    if (myFormHelper.Criteria.ShowMultiCurrencyMethod != Report.MultiCurrencyMethod.ByCreditor)
                    {
                        localSubTotal += CYDETOR.Data.Convert.ToDecimal(gvDetailT.GetRowCellValue(i, colDetailLocalOutstanding));
                        gvDetailT.SetRowCellValue(i, colDetailLocalBalance, localSubTotal);
                    }
                }
            }
        }


        #endregion

        #endregion

        #region FormatZeroCurrencyfield
        /// <summary>
        /// Reads the decimal display settings and applies two custom format strings. Balance
        /// columns get the format that shows zero as a dash. Aging columns get the format that
        /// shows zero as empty. FormatType is set to Custom on each column so the grid applies
        /// FormatString as a custom .NET format string.
        /// </summary>
        private void FormatZeroCurrencyfield()
        {
            // Settings are fetched, or created if absent, for the current myDBSetting. Both format
            // strings used below come from this one object.
            CYDETOR.TelroNex.Settings.DecimalSetting setting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);

            // Apply format to Balance field            
            string zeroCurrencyAsDashFieldFormat = setting.ZeroCurrencyAsDashFormatString;

            // Master Balance
            colBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            // The same dash format is shared by the master balance, the local balance and the
            // detail balance, so zero balances look alike on both grid levels.
            colBalance.DisplayFormat.FormatString = zeroCurrencyAsDashFieldFormat;

            // Local Balance
            colLocalBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            colLocalBalance.DisplayFormat.FormatString = zeroCurrencyAsDashFieldFormat;

            // Detail Balance
            colDetailBalance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            colDetailBalance.DisplayFormat.FormatString = zeroCurrencyAsDashFieldFormat;

            // Apply format to Aging field
            string zeroCurrencyAsBlankFieldFormat = setting.ZeroCurrencyAsEmptyFormatString;

            // Master Aging Currency              
            colAging0.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            // Document-currency aging columns come in three groups, each listed in the same
            // sequence in both passes: numbered buckets 0 to 22, "AndOver" buckets 1 to 23, and
            // twelve month columns. A new aging column needs its FormatType line here and its
            // FormatString line in the next pass.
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
            // The cumulative "AndOver" buckets run from 1 to 23, while the plain numbered buckets
            // run from 0 to 22. Both groups get the same custom format type.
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
            // The month-named columns receive the same custom format type as the numbered buckets.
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

            // The empty-on-zero format is assigned in a second pass over the same columns, in the
            // same order as the FormatType pass above. Keeping both lists in step means every
            // column ends up with both settings.
            colAging0.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging1.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging2.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging3.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging4.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging5.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging6.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging7.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging8.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging9.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging10.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging11.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging12.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging13.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging14.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging15.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging16.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging17.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging18.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging19.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging20.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging21.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging22.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            // The cumulative "AndOver" columns get the same empty-on-zero format as the plain
            // buckets, so a zero in any aging cell shows as an empty cell.
            colAging1AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging2AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging3AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging4AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging5AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging6AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging7AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging8AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging9AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging10AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging11AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging12AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging13AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging14AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging15AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging16AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging17AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging18AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging19AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging20AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging21AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging22AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAging23AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            // The month columns share the empty-on-zero format, so month-based and bucket-based
            // aging layouts display zeros the same way.
            colAgingJan.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingFeb.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingMar.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingApr.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingMay.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingJun.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingJul.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingAug.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingSep.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingOct.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingNov.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colAgingDec.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;

            // Master Aging Local          
            colLocalAging0.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            // The local-currency aging columns mirror the document-currency set one to one, with
            // the colLocal prefix. Any column added above needs a matching local column added here
            // as well.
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
            // The local "AndOver" buckets also span 1 to 23, matching the document-currency group.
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
            // The local month columns follow the same January to December list as the
            // document-currency months.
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

            // The second pass assigns the empty-on-zero format to each local aging column set to
            // Custom above, in the same sequence.
            colLocalAging0.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging1.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging2.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging3.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging4.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging5.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging6.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging7.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging8.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging9.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging10.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging11.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging12.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging13.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging14.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging15.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging16.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging17.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging18.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging19.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging20.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging21.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging22.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            // The local cumulative buckets receive the same format as the local numbered buckets.
            colLocalAging1AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging2AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging3AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging4AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging5AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging6AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging7AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging8AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging9AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging10AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging11AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging12AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging13AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging14AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging15AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging16AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging17AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging18AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging19AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging20AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging21AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging22AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAging23AndOver.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            // The local month columns complete the local set, and each has both settings.
            colLocalAgingJan.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAgingFeb.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAgingMar.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAgingApr.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAgingMay.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAgingJun.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAgingJul.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAgingAug.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAgingSep.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAgingOct.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            colLocalAgingNov.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
            // This is the last local column, so every local aging column has been given both
            // settings by the time the method returns.
            colLocalAgingDec.DisplayFormat.FormatString = zeroCurrencyAsBlankFieldFormat;
        }
        #endregion

    }

}

/*
 * Handles the grids of a GST processing form. It opens drill-downs from capital goods adjustment
 * cells, colours adjustment types, totals only partial-exemption rows in custom summaries, and
 * hides master rows with no detail rows unless a checkbox asks for them. It also formats rate
 * cells as percentages and cleans up on disposal. Each summary handler keeps running-total fields
 * that live across the grid's Start, Calculate and Finalize calls, so each field is reset at Start
 * before rows are added. Dispose deletes an unsaved amendment's partial-exemption or capital-goods
 * schedule records, then saves report options and releases components.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Tax;

using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public partial class FormGSTProcessor : XtraForm
    {
        #region EventHandlers for GroupCapitalGoodsAdj

        private void gvCapitalGoodsAdjDtl_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicks are ignored unless the helper reports the left button as down, so
            // other buttons never start a drill-down.
            if (!myMouseDownHelper.IsLeftMouseDown)
                return;

            // The grid control is passed rather than this view, because the shared method reads
            // FocusedView to decide whether the master or the detail view was clicked.
            GoToCapitalGoodsAdjDocument(this.gctrCapitalGoodsAdj);
        }

        /// <summary>
        /// Opens a drill-down for the focused cell of the focused view, with the focused column
        /// choosing the target. Nothing opens without the SYS_BHV_DRILLDOWN access right, and a
        /// focused column matching none of the listed field names also opens nothing.
        /// </summary>
        void GoToCapitalGoodsAdjDocument(DevExpress.XtraGrid.GridControl gridControl)
        {
            DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControl.FocusedView;

            // This is an index into the row's DataTable, not a grid row handle, because handles
            // follow the view's sort and filter. It stays -1 until a branch sets it.
            int sourceRowIndex = -1;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            // A focus with no data row behind it, such as an empty grid, leaves nothing to drill
            // into.
            if (row == null)
                return;

            int intervalAdj = -1;

            // Both dates are read before branching, but only the RETax drill-down uses them.
            DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(row["FromDate"]);
            DateTime toDate = CYDETOR.Data.Convert.ToDateTime(row["ToDate"]);

            // The name compare ignores case. Any focused view whose name differs from the master
            // view's is handled as the detail view.
            if (string.Compare(view.Name, gvCapitalGoodsAdj.Name, true) == 0)
            {
                // For the master view, the grid's data source index is used as the position in
                // row.Table for the editor below.
                sourceRowIndex = view.GetDataSourceRowIndex(view.FocusedRowHandle);

                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    // A journal document opens only when the key is non-zero, so a focused
                    // document number with a zero key does nothing.
                    if (view.FocusedColumn.FieldName == "JEAdjDocNo" && CYDETOR.Data.Convert.ToInt64(row["JEAdjDocKey"]) != 0)
                        AccountingDocumentDispatcher.Open(myDBSetting, "JE", CYDETOR.Data.Convert.ToInt64(row["JEAdjDocKey"]), false);
                    else if (view.FocusedColumn.FieldName == "RETax")
                    {
                        // The tax drill-down is modeless and receives an array copy of
                        // myCGARETaxAmtList, so later changes to the list do not alter what the
                        // open form was given.
                        FormTaxTransactionDrillDown formDrillDown = new FormTaxTransactionDrillDown(myDBSetting, myCGARETaxAmtList.ToArray(), fromDate, toDate);
                        formDrillDown.Show();
                    }
                    else if (view.FocusedColumn.FieldName == "IRRate")
                    {
                        // The editor is modal and shows the IRRateCalcContent column of the row at
                        // sourceRowIndex. The using block disposes it once ShowDialog returns.
                        using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, row.Table, sourceRowIndex, "IRRateCalcContent", Localizer.GetString(GSTCapitalGoodsScheduleStringId.Code_IRRateCalc), false))
                        {
                            formRichTextEditor.ShowDialog(this);
                        }
                    }
                }
            }
            else //gvCapitalGoodsAdjDtl
            {
                // The detail branch needs this table in the dataset and quietly does nothing when
                // it is absent.
                if (!myDataSet.Tables.Contains("GSTCapitalGoodsAdjustmentDetail"))
                    return;

                DataTable gstCapitalGoodsAdjDtlTable = myDataSet.Tables["GSTCapitalGoodsAdjustmentDetail"];

                // IntervalAdj chooses which numbered rate and amount columns this row can drill
                // into. For example, IntervalAdj 3 makes only CGARate3 and CGAAmount3 active, and
                // they open CGARateCalcContent3 and CGAAmountCalcContent3.
                intervalAdj = CYDETOR.Data.Convert.ToInt32(row["IntervalAdj"]);

                // For detail rows the index is looked up in the detail table by DocKey, DtlKey and
                // Interval instead of being taken from the view.
                sourceRowIndex = GSTCapitalGoodsScheduleCommand.GetDataSourceRowIndexByGSTCapitalGoodsScheduleKey(gstCapitalGoodsAdjDtlTable, CYDETOR.Data.Convert.ToInt64(row["DocKey"]), CYDETOR.Data.Convert.ToInt64(row["DtlKey"]), CYDETOR.Data.Convert.ToInt32(row["Interval"]));

                if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                {
                    // IRRate and BasePercentage use fixed content columns, while the numbered
                    // columns below build their content column names from intervalAdj.
                    if (view.FocusedColumn.FieldName == "IRRate")
                    {
                        using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, row.Table, sourceRowIndex, "IRRateCalcContent", Localizer.GetString(GSTCapitalGoodsScheduleStringId.Code_IRRateCalc), false))
                        {
                            formRichTextEditor.ShowDialog(this);
                        }
                    }

                    else if (view.FocusedColumn.FieldName == "BasePercentage")
                    {
                        using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, row.Table, sourceRowIndex, "BasePercentageCalcContent", Localizer.GetString(GSTCapitalGoodsScheduleStringId.Code_BasePercentageCalc), false))
                        {
                            formRichTextEditor.ShowDialog(this);
                        }
                    }

                    else if (view.FocusedColumn.FieldName == string.Format("CGARate{0}", intervalAdj))
                    {
                        // If the focused CGARate column carries a different number than the row's
                        // IntervalAdj, neither numbered branch matches and no editor opens.
                        using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, row.Table, sourceRowIndex, string.Format("CGARateCalcContent{0}", intervalAdj), Localizer.GetString(GSTCapitalGoodsScheduleStringId.Code_CGARateCalc), false))
                        {
                            formRichTextEditor.ShowDialog(this);
                        }
                    }

                    else if (view.FocusedColumn.FieldName == string.Format("CGAAmount{0}", intervalAdj))
                    {
                        using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, row.Table, sourceRowIndex, string.Format("CGAAmountCalcContent{0}", intervalAdj), Localizer.GetString(GSTCapitalGoodsScheduleStringId.Code_CGAAmountCalc), false))
                        {
                            formRichTextEditor.ShowDialog(this);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Only the Type column is restyled. Any type value other than the four listed keeps a
        /// white background.
        /// </summary>
        private void gvCapitalGoodsAdjDtl_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            DataRow row = view.GetDataRow(e.RowHandle);

            if (e.Column.FieldName.ToString() == "Type")
            {
                // The value is compared by its text against each enum member's name, so the column
                // must hold those names for a colour to apply.
                object gstAdjustmentTypeObject = view.GetRowCellValue(e.RowHandle, view.Columns["Type"]);

                Color cellColor = Color.White;

                if (gstAdjustmentTypeObject.ToString() == GSTCapitalGoodsScheduleType.Incurred.ToString())
                    cellColor = Color.CornflowerBlue;
                else if (gstAdjustmentTypeObject.ToString() == GSTCapitalGoodsScheduleType.Continuous.ToString())
                    cellColor = Color.Yellow;
                else if (gstAdjustmentTypeObject.ToString() == GSTCapitalGoodsScheduleType.Disposal.ToString())
                    cellColor = Color.Orange;
                else if (gstAdjustmentTypeObject.ToString() == GSTCapitalGoodsScheduleType.Lost.ToString())
                    cellColor = Color.Tomato;

                e.Appearance.BackColor = cellColor;
                // The text colour is derived from whichever background was chosen, including the
                // white fallback.
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        #endregion

        #region EventHandlers for GroupPartialExemptionPeriod

        /// <summary>
        /// The grid calls this with Start once per summary item, then Calculate per row, then
        /// Finalize. The fields hold the totals between those calls. Only rows whose Type text
        /// equals PartialExemption are added. For example, TTaxableAmt rows of 100
        /// (PartialExemption), 50 (another type) and 25 (PartialExemption) give 125.
        /// </summary>
        private void gvPartialExemptionPeriod_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            DevExpress.XtraGrid.GridSummaryItem item = e.Item as DevExpress.XtraGrid.GridSummaryItem;
            if (item == null)
                return;

            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                // Field names not listed are ignored at every stage, so no custom total is set for
                // them.
                if (item.FieldName == "TTaxableAmt")
                    myTotalTTaxableAmt = 0m;
                else if (item.FieldName == "ETaxableAmt")
                    myTotalETaxableAmt = 0m;
                else if (item.FieldName == "O1TaxableAmt")
                    myTotalO1TaxableAmt = 0m;
                else if (item.FieldName == "O2TaxableAmt")
                    myTotalO2TaxableAmt = 0m;
                else if (item.FieldName == "ESTax")
                    myTotalESTax = 0m;
                else if (item.FieldName == "ESTaxClaim")
                    myTotalESTaxClaim = 0m;
                else if (item.FieldName == "RETax")
                    myTotalRETax = 0m;
                else if (item.FieldName == "RETaxClaim")
                    myTotalRETaxClaim = 0m;
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                // A null row, as for a row handle with no data row, adds nothing.
                DataRow row = view.GetDataRow(e.RowHandle);
                if (row != null)
                {
                    if (row["Type"].ToString() == PartialExemptionType.PartialExemption.ToString())
                    {
                        if (item.FieldName == "TTaxableAmt")
                            myTotalTTaxableAmt += CYDETOR.Data.Convert.ToDecimal(row["TTaxableAmt"]);
                        else if (item.FieldName == "ETaxableAmt")
                            myTotalETaxableAmt += CYDETOR.Data.Convert.ToDecimal(row["ETaxableAmt"]);
                        else if (item.FieldName == "O1TaxableAmt")
                            myTotalO1TaxableAmt += CYDETOR.Data.Convert.ToDecimal(row["O1TaxableAmt"]);
                        else if (item.FieldName == "O2TaxableAmt")
                            myTotalO2TaxableAmt += CYDETOR.Data.Convert.ToDecimal(row["O2TaxableAmt"]);
                        else if (item.FieldName == "ESTax")
                            myTotalESTax += CYDETOR.Data.Convert.ToDecimal(row["ESTax"]);
                        else if (item.FieldName == "ESTaxClaim")
                            myTotalESTaxClaim += CYDETOR.Data.Convert.ToDecimal(row["ESTaxClaim"]);
                        else if (item.FieldName == "RETax")
                            myTotalRETax += CYDETOR.Data.Convert.ToDecimal(row["RETax"]);
                        else if (item.FieldName == "RETaxClaim")
                            myTotalRETaxClaim += CYDETOR.Data.Convert.ToDecimal(row["RETaxClaim"]);
                    }
                }
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {

                // The total is handed back as a formatted currency string, not as a decimal.
                if (item.FieldName == "TTaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalTTaxableAmt);
                else if (item.FieldName == "ETaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalETaxableAmt);
                else if (item.FieldName == "O1TaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalO1TaxableAmt);
                else if (item.FieldName == "O2TaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalO2TaxableAmt);
                else if (item.FieldName == "ESTax")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalESTax);
                else if (item.FieldName == "ESTaxClaim")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalESTaxClaim);
                else if (item.FieldName == "RETax")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalRETax);
                else if (item.FieldName == "RETaxClaim")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalRETaxClaim);
            }
        }

        /// <summary>
        /// Same logic as the period grid, but with its own set of fields ending in 2, so the two
        /// grids' totals never share state.
        /// </summary>
        private void gvPartialExemptionAnnual_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            DevExpress.XtraGrid.GridSummaryItem item = e.Item as DevExpress.XtraGrid.GridSummaryItem;
            if (item == null)
                return;

            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                if (item.FieldName == "TTaxableAmt")
                    myTotalTTaxableAmt2 = 0m;
                else if (item.FieldName == "ETaxableAmt")
                    myTotalETaxableAmt2 = 0m;
                else if (item.FieldName == "O1TaxableAmt")
                    myTotalO1TaxableAmt2 = 0m;
                else if (item.FieldName == "O2TaxableAmt")
                    myTotalO2TaxableAmt2 = 0m;
                else if (item.FieldName == "ESTax")
                    myTotalESTax2 = 0m;
                else if (item.FieldName == "ESTaxClaim")
                    myTotalESTaxClaim2 = 0m;
                else if (item.FieldName == "RETax")
                    myTotalRETax2 = 0m;
                else if (item.FieldName == "RETaxClaim")
                    myTotalRETaxClaim2 = 0m;
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                DataRow row = view.GetDataRow(e.RowHandle);
                if (row != null)
                {
                    // As in the period grid, only PartialExemption rows count toward these totals.
                    if (row["Type"].ToString() == PartialExemptionType.PartialExemption.ToString())
                    {
                        if (item.FieldName == "TTaxableAmt")
                            myTotalTTaxableAmt2 += CYDETOR.Data.Convert.ToDecimal(row["TTaxableAmt"]);
                        else if (item.FieldName == "ETaxableAmt")
                            myTotalETaxableAmt2 += CYDETOR.Data.Convert.ToDecimal(row["ETaxableAmt"]);
                        else if (item.FieldName == "O1TaxableAmt")
                            myTotalO1TaxableAmt2 += CYDETOR.Data.Convert.ToDecimal(row["O1TaxableAmt"]);
                        else if (item.FieldName == "O2TaxableAmt")
                            myTotalO2TaxableAmt2 += CYDETOR.Data.Convert.ToDecimal(row["O2TaxableAmt"]);
                        else if (item.FieldName == "ESTax")
                            myTotalESTax2 += CYDETOR.Data.Convert.ToDecimal(row["ESTax"]);
                        else if (item.FieldName == "ESTaxClaim")
                            myTotalESTaxClaim2 += CYDETOR.Data.Convert.ToDecimal(row["ESTaxClaim"]);
                        else if (item.FieldName == "RETax")
                            myTotalRETax2 += CYDETOR.Data.Convert.ToDecimal(row["RETax"]);
                        else if (item.FieldName == "RETaxClaim")
                            myTotalRETaxClaim2 += CYDETOR.Data.Convert.ToDecimal(row["RETaxClaim"]);
                    }
                }
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {

                if (item.FieldName == "TTaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalTTaxableAmt2);
                else if (item.FieldName == "ETaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalETaxableAmt2);
                else if (item.FieldName == "O1TaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalO1TaxableAmt2);
                else if (item.FieldName == "O2TaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalO2TaxableAmt2);
                else if (item.FieldName == "ESTax")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalESTax2);
                else if (item.FieldName == "ESTaxClaim")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalESTaxClaim2);
                else if (item.FieldName == "RETax")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalRETax2);
                else if (item.FieldName == "RETaxClaim")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalRETaxClaim2);
            }
        }

        /// <summary>
        /// Uses its own fields ending in 3 and totals R4TaxableAmt in place of the O1 and O2
        /// amounts. Otherwise the Start, Calculate and Finalize flow matches the other two grids.
        /// </summary>
        private void gvPartialExemptionDeminimis_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            DevExpress.XtraGrid.GridSummaryItem item = e.Item as DevExpress.XtraGrid.GridSummaryItem;
            if (item == null)
                return;

            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                if (item.FieldName == "TTaxableAmt")
                    myTotalTTaxableAmt3 = 0m;
                else if (item.FieldName == "ETaxableAmt")
                    myTotalETaxableAmt3 = 0m;
                else if (item.FieldName == "R4TaxableAmt")
                    myTotalR4TaxableAmt3 = 0m;
                else if (item.FieldName == "ESTax")
                    myTotalESTax3 = 0m;
                else if (item.FieldName == "ESTaxClaim")
                    myTotalESTaxClaim3 = 0m;
                else if (item.FieldName == "RETax")
                    myTotalRETax3 = 0m;
                else if (item.FieldName == "RETaxClaim")
                    myTotalRETaxClaim3 = 0m;
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                DataRow row = view.GetDataRow(e.RowHandle);
                if (row != null)
                {
                    if (row["Type"].ToString() == PartialExemptionType.PartialExemption.ToString())
                    {
                        if (item.FieldName == "TTaxableAmt")
                            myTotalTTaxableAmt3 += CYDETOR.Data.Convert.ToDecimal(row["TTaxableAmt"]);
                        else if (item.FieldName == "ETaxableAmt")
                            myTotalETaxableAmt3 += CYDETOR.Data.Convert.ToDecimal(row["ETaxableAmt"]);
                        else if (item.FieldName == "R4TaxableAmt")
                            myTotalR4TaxableAmt3 += CYDETOR.Data.Convert.ToDecimal(row["R4TaxableAmt"]);
                        else if (item.FieldName == "ESTax")
                            myTotalESTax3 += CYDETOR.Data.Convert.ToDecimal(row["ESTax"]);
                        else if (item.FieldName == "ESTaxClaim")
                            myTotalESTaxClaim3 += CYDETOR.Data.Convert.ToDecimal(row["ESTaxClaim"]);
                        else if (item.FieldName == "RETax")
                            myTotalRETax3 += CYDETOR.Data.Convert.ToDecimal(row["RETax"]);
                        else if (item.FieldName == "RETaxClaim")
                            myTotalRETaxClaim3 += CYDETOR.Data.Convert.ToDecimal(row["RETaxClaim"]);
                    }
                }
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {

                // Finalize formats each stored total as currency. Any field outside the seven
                // listed gets no value.
                if (item.FieldName == "TTaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalTTaxableAmt3);
                else if (item.FieldName == "ETaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalETaxableAmt3);
                else if (item.FieldName == "R4TaxableAmt")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalR4TaxableAmt3);
                else if (item.FieldName == "ESTax")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalESTax3);
                else if (item.FieldName == "ESTaxClaim")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalESTaxClaim3);
                else if (item.FieldName == "RETax")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalRETax3);
                else if (item.FieldName == "RETaxClaim")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalRETaxClaim3);
            }
        }

        #endregion

        #region EventHandlers for GroupCapitalGoodsAdj

        private void chkEditIncludeFullyDisposeAsset_CheckedChanged(object sender, EventArgs e)
        {
            // Refreshing the data source makes the grid run CustomRowFilter again, so the new
            // checkbox state takes effect at once.
            this.gctrCapitalGoodsAdj.RefreshDataSource();
        }

        /// <summary>
        /// With the checkbox ticked, every row is shown. Otherwise a master row is shown only if it
        /// has child rows through GSTCapitalGoodsAdjustmentRelation.
        /// </summary>
        private void gvCapitalGoodsAdj_CustomRowFilter(object sender, DevExpress.XtraGrid.Views.Base.RowFilterEventArgs e)
        {
            DataRowView rowView = this.gvCapitalGoodsAdj.DataController.GetListSourceRow(e.ListSourceRow) as DataRowView;
            DataRow row = rowView == null ? null : rowView.Row;

            if (chkEditIncludeFullyDisposeAsset.Checked)
            {
                e.Visible = true;
                e.Handled = true;
            }
            else
            {
                // When no DataRow is found, Handled stays false and the grid applies its own
                // filtering to that row.
                if (row != null)
                {
                    if (row.GetChildRows("GSTCapitalGoodsAdjustmentRelation").Length == 0)
                    {
                        e.Visible = false;
                        e.Handled = true;
                    }
                    else
                    {
                        e.Visible = true;
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same Start, Calculate and Finalize cycle with a single field and no Type
        /// check, so every data row counts.
        /// </summary>
        private void gvCapitalGoodsAdj_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            DevExpress.XtraGrid.GridSummaryItem item = e.Item as DevExpress.XtraGrid.GridSummaryItem;
            if (item == null)
                return;

            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                if (item.FieldName == "TotalCGAAmount")
                    myTotalCGAAmount = 0m;
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                DataRow row = view.GetDataRow(e.RowHandle);
                if (row != null)
                {
                    // Each row's amount is rounded to currency precision before it is added. The
                    // total is therefore the sum of rounded amounts, not a rounding of the raw
                    // sum.
                    if (item.FieldName == "TotalCGAAmount")
                        myTotalCGAAmount += myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(row["TotalCGAAmount"]));
                }
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {

                // As in the other summaries, the result is a formatted currency string.
                if (item.FieldName == "TotalCGAAmount")
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalCGAAmount);
            }
        }

        #endregion

        #region EventHandlers for Custom Draw

        /// <summary>
        /// Changes only the displayed text; the stored value is untouched. The "n2" format gives
        /// two decimals with group separators, so 12.5 shows as 12.50%. DBNull cells keep the
        /// grid's default text.
        /// </summary>
        private void gvPartialExemptionPeriod_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "IRRate" && e.CellValue != DBNull.Value)
            {
                e.DisplayText = CYDETOR.Data.Convert.ToDecimal(e.CellValue).ToString("n2") + "%";
            }
        }

        private void gvPartialExemptionAnnual_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "IRRate" && e.CellValue != DBNull.Value)
            {
                e.DisplayText = CYDETOR.Data.Convert.ToDecimal(e.CellValue).ToString("n2") + "%";
            }
        }

        private void gvCapitalGoodsAdj_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "IRRate" && e.CellValue != DBNull.Value)
            {
                e.DisplayText = CYDETOR.Data.Convert.ToDecimal(e.CellValue).ToString("n2") + "%";
            }
        }

        /// <summary>
        /// Besides IRRate, this grid formats BasePercentage and every column whose name starts with
        /// CGARate, such as CGARate1 or CGARate2. The CGAAmount columns keep their normal text.
        /// </summary>
        private void gvCapitalGoodsAdjDtl_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            if (e.Column.FieldName == "IRRate" || e.Column.FieldName == "BasePercentage" || e.Column.FieldName.StartsWith("CGARate"))
            {
                if (e.CellValue != DBNull.Value)
                {
                    e.DisplayText = CYDETOR.Data.Convert.ToDecimal(e.CellValue).ToString("n2") + "%";
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs cleanup before normal disposal. Any exception from the cleanup is caught and
        /// discarded, so saving report options and releasing components still happen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Cleanup runs only for an amendment whose entity exists, whose action is not
                // Save, and whose dialog result is not OK.
                if (myIsAmendment && (myEntity != null) && (myEntity.Action != CYDETOR.TelroNex.Invoicing.Action.Save) && (this.DialogResult != DialogResult.OK))
                {
                    // This command is used only to switch audit checking off and on around the
                    // deletes; the deletes go through myEntity.Command.
                    TaxTransCommand cmd = TaxTransCommand.Create(myDBSetting);
                    cmd.DisablePostTaxTransAuditChecking();
                    try
                    {
                        // Both deletes can run when the entity has both flags set. Each is limited
                        // to the entity's date range and sequence.
                        if (myEntity.IsPartialExemption)
                            myEntity.Command.DeleteGSTPartialExemption(myDBSetting, myEntity.FromDate, myEntity.ToDate, myEntity.Seq, false);

                        if (myEntity.IsCapitalGoodsAdj)
                            myEntity.Command.DeleteGSTCapitalGoodsSchedule(myDBSetting, myEntity.FromDate, myEntity.ToDate, myEntity.Seq, false);
                    }
                    finally
                    {
                        // The finally block turns audit checking back on even when a delete
                        // throws, before the outer catch discards the exception.
                        cmd.EnablePostTaxTransAuditChecking();
                    }
                }
            }
            catch
            {
            }

            // Report options are saved whether or not the amendment cleanup ran or failed.
            SaveReportOptionToDisk();

            // Components are released only on an explicit dispose, before the base form finishes
            // its own disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

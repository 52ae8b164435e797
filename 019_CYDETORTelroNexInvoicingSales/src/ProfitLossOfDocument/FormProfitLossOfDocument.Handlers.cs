/*
 * Event handlers and helpers for a profit-and-loss-by-document report form. They copy option-panel
 * and dialog choices into myFormHelper.Criteria and into the per-document-type selectors. They
 * also drive the result grid's sorting, its total-row margin and markup, the popup menu, and
 * drill-down to the source document. Drill-down from the menu or by double-click needs the
 * "SYS_BHV_DRILLDOWN" access right. On load, module features are set up and a listener is
 * registered before the "OnFormInitialize" script hook runs; each activation then refreshes the
 * lookup selectors.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Controls;
using CYDETOR.XtraUtils;


namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument {
    public partial class FormProfitLossOfDocument : XtraForm {

        #region Operation Method

        /// <summary>
        /// The dialog starts with the current location-filter flag, so it reflects the policy read
        /// in RefreshDesignReport. Its choices are copied back only when it closes with OK. Each
        /// document-number selector is then enabled to match its checkbox, so the selectors agree
        /// with the dialog even when a checkbox keeps its old value.
        /// </summary>
        private void sbtnAdvOptions_Click(object sender, EventArgs e) {
            using (FormAdvOptions dlg = new FormAdvOptions(myDBSetting, myFormHelper)) {
                dlg.SetFilterByLocation(myFilterByLocation);
                if (dlg.ShowDialog() == DialogResult.OK) {
                    chkedtShowOriginCurrency.Checked = dlg.ShowOriginCurrency;
                    cbCancelledOption.SelectedItem = dlg.IsPrintCancelled;

                    chkedtIV.Checked = dlg.IncludeIV;
                    chkedtCS.Checked = dlg.IncludeCS;
                    chkedtDN.Checked = dlg.IncludeDN;
                    chkedtCN.Checked = dlg.IncludeCN;
                    chkedtPOS.Checked = dlg.IncludePOS;

                    ucInvoiceSelector1.Enabled = chkedtIV.Checked;
                    ucCashSaleSelector1.Enabled = chkedtCS.Checked;
                    ucDebitNoteSelector1.Enabled = chkedtDN.Checked;
                    ucCreditNoteSelector1.Enabled = chkedtCN.Checked;
                    // The POS selector is touched only when the POS table is installed; otherwise
                    // its state is left unchanged.
                    if (myIsPOSTableInstalled) {
                        ucPosDocNoSelector1.Enabled = chkedtPOS.Checked;
                    }
                }
            }
        }

        /// <summary>
        /// The selected index is cast straight to ProfitLossOfDocumentSortByOption, so the combo's
        /// item order must match the enum order. Index 0 sorts by DocNo, and any other index sorts
        /// by DocDate. The other column's sort is cleared each time so the grid never sorts by both
        /// columns at once.
        /// </summary>
        private void colEditSortBy2_SelectedIndexChanged(object sender, EventArgs e) {
            myFormHelper.Criteria.SortBy = (ProfitLossOfDocumentSortByOption)colEditSortBy2.SelectedIndex;
            if (colEditSortBy2.SelectedIndex == 0) {
                gvbalance.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                gvbalance.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
            } else {
                gvbalance.Columns["DocNo"].SortOrder = DevExpress.Data.ColumnSortOrder.None;
                gvbalance.Columns["DocDate"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// The cancelled column holds a flag. "T" is shown as the localized Cancelled text, and
        /// every other non-null value is shown blank. A null value is left unchanged.
        /// </summary>
        private void repositoryItemTextEdit_Cancelled_FormatEditValue(object sender, ConvertEditValueEventArgs e) {
            if (e.Value == null) {
                return;
            }
            if (e.Value.ToString() == "T") {
                e.Value = Localizer.GetString(ProfitLossOfDocumentStringId.Cancelled);
            } else {
                e.Value = "";
            }
        }

        /// <summary>
        /// Only the report popup menu is handled. It is cancelled outright when the user lacks the
        /// drill-down right or nothing was hit.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e) {
            if (e.Menu != this.popupMenuReport) {
                return;
            }

            if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                e.Cancel = true;
                return;
            }

            // The new view is passed by ref so the hit-test call can return the view actually
            // under the mouse; it is then compared with gvsummary.
            GridView view = new GridView();
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(this.gctrReport, ref view);
            if (hitInfo == null) {
                e.Cancel = true;
                return;
            }

            // A row in any view except the summary shows View Source Document. A click in the
            // column or group panel suppresses the whole menu. Anywhere else the menu opens with
            // that button hidden.
            if (hitInfo.InRow && view != this.gvsummary) {
                this.barbtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            } else if (hitInfo.InColumnPanel || hitInfo.InGroupPanel) {
                e.Cancel = true;
            } else {
                this.barbtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// Percentages are computed at the Finalize stage of the total summary from other columns'
        /// totals, rather than summed per row. For example, profit 250 and subtotal 1000 give 250 /
        /// 1000 * 100 = 25, shown as "25.00" when PercentDecimal is 2. A zero subtotal yields
        /// numeric 0 instead of dividing. A null subtotal total leaves TotalValue untouched.
        /// </summary>
        private void gvbalance_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e) {
            if (e.Item == this.colLocalMargin.SummaryItem && e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize
                && e.IsTotalSummary) {
                if (this.colLocalSubtotal.SummaryItem.SummaryValue != null) {
                    decimal subtotal = CYDETOR.Data.Convert.ToDecimal(this.colLocalSubtotal.SummaryItem.SummaryValue);
                    if (subtotal != 0) {
                        decimal profit = 0;
                        if (this.colLocalProfit.SummaryItem.SummaryValue != null) {
                            profit = CYDETOR.Data.Convert.ToDecimal(this.colLocalProfit.SummaryItem.SummaryValue);
                        }

                        decimal margin = profit / subtotal * 100;
                        e.TotalValue = margin.ToString("n" + this.myDecimalSetting.PercentDecimal);
                    } else {
                        e.TotalValue = 0;
                    }
                }
            }
            // Markup uses the same steps with total cost as the divisor. For example, profit 250
            // and cost 750 give 33.333…, shown as "33.33" with two percent decimals. A missing
            // profit total counts as 0.
            if (e.Item == this.colLocalMarkup.SummaryItem && e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize
                && e.IsTotalSummary) {
                if (this.colLocalTotalCost.SummaryItem.SummaryValue != null) {
                    decimal totalCost = CYDETOR.Data.Convert.ToDecimal(this.colLocalTotalCost.SummaryItem.SummaryValue);
                    if (totalCost != 0) {
                        decimal profit = 0;
                        if (this.colLocalProfit.SummaryItem.SummaryValue != null) {
                            profit = CYDETOR.Data.Convert.ToDecimal(this.colLocalProfit.SummaryItem.SummaryValue);
                        }

                        decimal markup = profit / totalCost * 100;
                        e.TotalValue = markup.ToString("n" + this.myDecimalSetting.PercentDecimal);
                    } else {
                        e.TotalValue = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Layout changes can change group-panel visibility, so the toggle button's state is
        /// recomputed here.
        /// </summary>
        private void gvReport_Layout(object sender, EventArgs e) {
            ToggleGridButtons();
        }

        private void gvbalance_DoubleClick(object sender, EventArgs e) {
            // Double-clicks are ignored unless myMouseDownHelper recorded a left-button press.
            if (!this.myMouseDownHelper.IsLeftMouseDown) {
                return;
            }

            GridView view = (GridView)sender;
            // The document opens only when the click hit a data row and the user holds the
            // drill-down right.
            if (GridViewUtils.GetGridHitInfo(view).InRow
               && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
                GoToDocument();
            }
        }

        private void gvbalance_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            // View Source Document is enabled only when the view has at least one row; the null
            // check skips this when the button is absent.
            bool hasRow = ((GridView)sender).RowCount > 0;

            if (barbtnViewSourceDocument != null) {
                barbtnViewSourceDocument.Enabled = hasRow;
            }
        }

        #endregion Operation Method

        #region Display Setting

        private void FormProfitLossOfDocument_Load(object sender, EventArgs e) {
            // The order matters: module features are applied first, then InvokeModuleFeature is
            // registered as a listener owned by this form, and only then does the script hook run.
            SetModuleFeature();
            Controller.ModuleControllerListenerDelegate invoker = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(invoker, this);
            this.FormInitialize();
        }

        private void FormInitialize() {
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            // The script's OnFormInitialize is looked up by the signature (Object,
            // FormInitializeEventArgs) and receives the form as sender.
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(Object), e.GetType() }, new object[] { this, e });
        }

        private void FormProfitLossOfDocument_Activated(object sender, EventArgs e) {
            // Every activation reloads each selector's lookup data.
            ucAreaSelector1.RefreshLookupEditBuilder();
            ucCurrencySelector1.RefreshLookupEditBuilder();
            ucDebtorSelector1.RefreshLookupEditBuilder();
            ucDebtorTypeSelector1.RefreshLookupEditBuilder();
            ucSalesAgentSelector1.RefreshLookupEditBuilder();
            ucDebtorSelector2.RefreshLookupEditBuilder();
            ucInvoiceSelector1.RefreshLookupEditBuilder();
            ucCashSaleSelector1.RefreshLookupEditBuilder();
            ucDebitNoteSelector1.RefreshLookupEditBuilder();
            ucCreditNoteSelector1.RefreshLookupEditBuilder();
            if (myIsPOSTableInstalled) {
                ucPosDocNoSelector1.RefreshLookupEditBuilder();
            }
        }

        /// <summary>
        /// Criteria come from either the advanced or the simple panel, depending on
        /// Criteria.AdvancedOptions. Both date ends are cut to midnight with .Date. The sort index
        /// is cast to the enum exactly as in colEditSortBy2_SelectedIndexChanged.
        /// </summary>
        private void GetGroupSortCriteria() {
            string group = string.Empty;
            if (myFormHelper.Criteria.AdvancedOptions) {
                group = colEditGroupBy.SelectedItem.ToString();
                myFormHelper.Criteria.SortBy = (ProfitLossOfDocumentSortByOption)colEditSortBy.SelectedIndex;
                myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
                myFormHelper.Criteria.ShowDetail = chkedtShowDetail.Checked;
                myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
                myFormHelper.Criteria.EndDate = dateEditTo.DateTime.Date;
            } else {
                group = colEditGroupBy2.SelectedItem.ToString();
                myFormHelper.Criteria.SortBy = (ProfitLossOfDocumentSortByOption)colEditSortBy2.SelectedIndex;
                myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria2.Checked;
                myFormHelper.Criteria.ShowDetail = chkedtShowDetail2.Checked;
                myFormHelper.Criteria.FromDate = dateEditFrom2.DateTime.Date;
                myFormHelper.Criteria.EndDate = dateEditTo2.DateTime.Date;
            }

            // The group-by option is found by comparing the combo's displayed text with each
            // option's localized string. If no string matches, GroupBy keeps its previous value.
            if (group == Localizer.GetString(ProfitLossOfDocumentGroupByOption.DebtorCode)) {
                myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.DebtorCode;
            } else if (group == Localizer.GetString(ProfitLossOfDocumentGroupByOption.DebtorType)) {
                myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.DebtorType;
            } else if (group == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesAgent)) {
                myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.SalesAgent;
            } else if (group == Localizer.GetString(ProfitLossOfDocumentGroupByOption.CurrencyCode)) {
                myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.CurrencyCode;
            } else if (group == Localizer.GetString(ProfitLossOfDocumentGroupByOption.Area)) {
                myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.Area;
            } else if (group == Localizer.GetString(ProfitLossOfDocumentGroupByOption.Date)) {
                myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.Date;
            } else if (group == Localizer.GetString(ProfitLossOfDocumentGroupByOption.Month)) {
                myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.Month;
            } else if (group == Localizer.GetString(ProfitLossOfDocumentGroupByOption.Year)) {
                myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.Year;
            } else if (group == Localizer.GetString(ProfitLossOfDocumentGroupByOption.DocumentType)) {
                myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.DocumentType;
            } else if (group == Localizer.GetString(ProfitLossOfDocumentGroupByOption.SalesLocation)) {
                myFormHelper.Criteria.GroupBy = ProfitLossOfDocumentGroupByOption.SalesLocation;
            }
        }

        private void ToggleGridButtons() {
            // The toggle-options button is usable only when the balance grid shows its group panel
            // and the report grid has a data source.
            this.sbtnToggleOptions.Enabled = gvbalance.OptionsView.ShowGroupPanel && gctrReport.DataSource != null;
        }

        private void GoToDocument() {
            // The row comes from whichever view currently has focus, not only gvbalance. A null
            // row, meaning no usable focused row, opens nothing.
            ColumnView viewReport = gctrReport.FocusedView as ColumnView;
            DataRow dr = viewReport.GetDataRow(viewReport.FocusedRowHandle);
            if (dr != null) {
                string docType = dr["DocType"].ToString();
                // Each of IV, DN, CS and CN is assigned its own value, so whatever DocType holds
                // reaches the dispatcher as read.
                if (docType == "IV") {
                    docType = "IV";
                } else if (docType == "DN") {
                    docType = "DN";
                } else if (docType == "CS") {
                    docType = "CS";
                } else if (docType == "CN") {
                    docType = "CN";
                }

                // DocKey is converted to long and passed with the type to DocumentDispatcher.Open,
                // which receives the database setting.
                long docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                Controller.DocumentDispatcher.Open(myDBSetting, docType, docKey);
            }
        }

        private void RefreshDesignReport() {
            // The Design Report button is shown only to users with the "TOOLS_RPT_SHOW" right.
            bool hasAccessRight = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(hasAccessRight);

            // The policy value is stored in myFilterByLocation, which is later handed to the
            // advanced options dialog.
            myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationAccessRight;
            if (myFilterByLocation) {
                // When filtering by location is on, the location selector is pinned to a From = To
                // range on the user's main location and disabled so it cannot be widened. When it
                // is off, the selector is only re-enabled and its filter is left as it was.
                this.ucLocationSelector1.Filter.Type = SearchFilter.FilterType.ByRange;
                this.ucLocationSelector1.Filter.From = myUserAuthentication.MainLocation;
                this.ucLocationSelector1.Filter.To = myUserAuthentication.MainLocation;
                this.ucLocationSelector1.ApplyFilter();
                this.ucLocationSelector1.Enabled = false;
            } else {
                this.ucLocationSelector1.Enabled = true;
            }
        }

        #endregion Display Setting

        /// <summary>
        /// Each document-type checkbox enables or disables its matching document-number selector.
        /// The POS checkbox has no such handler here; its selector is updated in
        /// sbtnAdvOptions_Click.
        /// </summary>
        private void chkedtCS_CheckedChanged(object sender, EventArgs e) {
            ucCashSaleSelector1.Enabled = chkedtCS.Checked;
        }

        private void chkedtDN_CheckedChanged(object sender, EventArgs e) {
            ucDebitNoteSelector1.Enabled = chkedtDN.Checked;
        }

        private void chkedtCN_CheckedChanged(object sender, EventArgs e) {
            ucCreditNoteSelector1.Enabled = chkedtCN.Checked;
        }

        private void chkedtIV_CheckedChanged(object sender, EventArgs e) {
            ucInvoiceSelector1.Enabled = chkedtIV.Checked;
        }
    }
}

/*
 * Drives the navigation side of the outstanding AP invoice form: switching between the basic and
 * advanced criteria panels, rebuilding sort choices when grouping changes, resizing panels to the
 * current DPI, and drilling down from grid rows to their source documents. Choosing a group in the
 * basic panel's cbGroupBy2 refills cbSortBy2, points the print and preview buttons at a matching
 * report type, then re-lays out the panel. Double-clicks and the context menu item both end in
 * GoToDocument, which reads the focused row and opens the document through DocumentDispatcher.
 * Switching panels calls SaveCriteria first, then copies the shared control values across to the
 * panel being shown. Closing the form saves the helper's settings.
 */
using System;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Localization;
using ARAPStringId = CYDETOR.TelroNex.ARAP.ARAPStringId;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    [SingleInstanceThreadForm]
    public partial class FormOutstandingAPInvoice :
        DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The sort list is rebuilt only when its item count shows it belongs to another group: 1
        /// item is the purchase-agent list, 3 the creditor list and 6 the ungrouped list. Moving
        /// from index 0 (6 items) to 1 clears it, adds 3 items and selects the first. Reselecting
        /// the same group keeps the user's sort choice. A list of any other size is left as it is.
        /// </summary>
        private void cbGroupBy2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbGroupBy2.SelectedIndex == 2)
            {
                if (cbSortBy2.Properties.Items.Count == 6 || cbSortBy2.Properties.Items.Count == 3)
                {
                    cbSortBy2.Properties.Items.Clear();
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent));
                    cbSortBy2.SelectedIndex = 0;
                }

                // Print and preview always get the same report type and database setting, so both
                // produce the same report for the chosen group.
                sbtnPrint.ReportType = @"Outstanding AP Invoice By Purchase Agent";
                sbtnPrint.SetDBSetting(this.myDBSetting);
                sbtnPreview.ReportType = @"Outstanding AP Invoice By Purchase Agent";
                sbtnPreview.SetDBSetting(this.myDBSetting);
            }
            else if (cbGroupBy2.SelectedIndex == 1)
            {
                if (cbSortBy2.Properties.Items.Count == 1 || cbSortBy2.Properties.Items.Count == 6)
                {
                    cbSortBy2.Properties.Items.Clear();
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.CreditorCode));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.CompanyName));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent));
                    cbSortBy2.SelectedIndex = 0;
                }

                sbtnPrint.ReportType = @"Outstanding AP Invoice By Creditor Code";
                sbtnPrint.SetDBSetting(this.myDBSetting);
                sbtnPreview.ReportType = @"Outstanding AP Invoice By Creditor Code";
                sbtnPreview.SetDBSetting(this.myDBSetting);
            }
            else
            {
                if (cbSortBy2.Properties.Items.Count == 1 || cbSortBy2.Properties.Items.Count == 3)
                {
                    cbSortBy2.Properties.Items.Clear();
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.DocumentNo));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.DocumentDate));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.DueDate));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.CreditorCode));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.CompanyName));
                    cbSortBy2.Properties.Items.Add(Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent));
                    cbSortBy2.SelectedIndex = 0;
                }

                sbtnPrint.ReportType = @"Outstanding AP Invoice";
                sbtnPrint.SetDBSetting(this.myDBSetting);
                sbtnPreview.ReportType = @"Outstanding AP Invoice";
                sbtnPreview.SetDBSetting(this.myDBSetting);
            }

            // Runs after the group branches because the detail sorting row and the panel height
            // depend on the new group index.
            SetDetailSortVisibilityAdvanced();
        }

        /// <summary>
        /// Lays out the advanced panel for cbGroupBy. Index 0 hides detail sorting and uses the
        /// shorter group box. Any other index shows detail sorting and adds 22 design units of
        /// height to both the group box and the panel. Multi-currency adds another 22 to the panel.
        /// For example, grouped with multi-currency gives 241 + 22 + 22 = 285 before DPI scaling.
        /// </summary>
        private void SetDetailSortVisibility()
        {
            // SuspendLayout and ResumeLayout bracket the changes so the form lays itself out once,
            // after every size is set.
            this.SuspendLayout();
            if (cbGroupBy.SelectedIndex == 0)
            {
                this.gbReport.Size = new System.Drawing.Size(this.CalcNewX(466), this.CalcNewY(46));
                if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
                {
                    this.pnAdvancedCriteria.Size = new System.Drawing.Size(this.CalcNewX(732), this.CalcNewY(241));
                }
                else
                {
                    this.pnAdvancedCriteria.Size = new System.Drawing.Size(this.CalcNewX(732), this.CalcNewY(263));
                }
                lblDetailSorting.Visible = false;
                this.cbDetailSorting.Visible = false;
            }
            else
            {
                this.gbReport.Size = new System.Drawing.Size(this.CalcNewX(468), this.CalcNewY(68));
                if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
                {
                    this.pnAdvancedCriteria.Size = new System.Drawing.Size(this.CalcNewX(732), this.CalcNewY(263));
                }
                else
                {
                    this.pnAdvancedCriteria.Size = new System.Drawing.Size(this.CalcNewX(732), this.CalcNewY(285));
                }
                lblDetailSorting.Visible = true;
                this.cbDetailSorting.Visible = true;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// The basic panel's version of the same layout rule, driven by cbGroupBy2. When the detail
        /// sorting row appears, the panel and group box grow by 22 units. sbtnMoreOptions moves
        /// down by the same 22 (122 to 144) so it stays aligned under the group box.
        /// </summary>
        private void SetDetailSortVisibilityAdvanced()
        {
            this.SuspendLayout();
            if (cbGroupBy2.SelectedIndex == 0)
            {
                this.pnBasicCriteria.Size = new System.Drawing.Size(this.CalcNewX(732), this.CalcNewY(152));
                this.gbReportOptions2.Size = new System.Drawing.Size(this.CalcNewX(468), this.CalcNewY(46));
                lblDetailSorting2.Visible = false;
                this.cbDetailSorting2.Visible = false;

                this.sbtnMoreOptions.Location = new System.Drawing.Point(this.CalcNewX(476), this.CalcNewY(122));
            }
            else
            {
                this.pnBasicCriteria.Size = new System.Drawing.Size(this.CalcNewX(732), this.CalcNewY(174));
                this.gbReportOptions2.Size = new System.Drawing.Size(this.CalcNewX(468), this.CalcNewY(68));
                lblDetailSorting2.Visible = true;
                this.cbDetailSorting2.Visible = true;
                this.sbtnMoreOptions.Location = new System.Drawing.Point(this.CalcNewX(476), this.CalcNewY(144));
            }

            this.ResumeLayout();
        }

        /// <summary>
        /// Each sort handler passes its own panel's group and sort combos to the shared SortColumn
        /// or SortDetail, so both panels use one sorting routine.
        /// </summary>
        private void cbSortBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SortColumn(this.cbGroupBy, this.cbSortBy);
        }

        private void cbSortBy2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SortColumn(this.cbGroupBy2, this.cbSortBy2);
        }

        private void cbDetailSorting_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SortDetail(this.cbGroupBy, this.cbDetailSorting);
        }

        private void cbDetailSorting2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SortDetail(this.cbGroupBy2, this.cbDetailSorting2);
        }

        /// <summary>
        /// Runs on every activation, not just once. It reloads each selector's lookup source. The
        /// currency selector and the local currency control are refreshed only when the
        /// multi-currency module is enabled, matching the extra layout height that only that mode
        /// uses.
        /// </summary>
        private void FormOutstandingARInvoice_Activated(object sender, EventArgs e)
        {
            this.ucAreaSelector1.RefreshLookupEditBuilder();
            this.ucCreditorSelector1.RefreshLookupEditBuilder();
            this.ucCreditorSelector2.RefreshLookupEditBuilder();
            this.ucCreditorTypeSelector1.RefreshLookupEditBuilder();
            this.ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
            if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                this.ucCurrencySelector1.RefreshLookupEditBuilder();
                this.ucLocalCurrency1.RefreshUC();
            }
        }

        /// <summary>
        /// The grid is picked from the stored criteria GroupBy, not from a combo box. None means
        /// the flat master grid; any grouping means the master-detail grid. FocusedView can be a
        /// nested detail view, so the focused row comes from whichever view has focus. If no data
        /// row is focused, the method does nothing.
        /// </summary>
        private void GoToDocument()
        {
            ColumnView gridv;
            if (myFormHelper.Criteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
            {
                gridv = (ColumnView)this.gctrMaster.FocusedView;
            }
            else
            {
                gridv = (ColumnView)this.gctrMasterDetail.FocusedView;
            }

            DataRow myDataRow = gridv.GetDataRow(gridv.FocusedRowHandle);
            if (myDataRow != null)
            {
                // Translates the row's DocType into the code DocumentDispatcher expects; for
                // example "RCHQ" and "PV" both become "PP". Any type not listed shows an error and
                // opens nothing.
                string docType = myDataRow["DocType"].ToString();

                switch (docType)
                {
                    case "IN": docType = "PB"; break;
                    case "PV":
                    case "RCHQ": docType = "PP"; break;
                    case "CN": docType = "PC"; break;
                    case "DN": docType = "PD"; break;
                    case "CON": docType = "CT"; break;
                    case "RF":
                    case "RFRQ": docType = "PF"; break;
                    default:
                        AppMessage.ShowErrorMessage
                            (this, @"Invalid file type. Not drill down function will available.");
                        return;
                }

                // DocKey is read from the same row and converted to a 64-bit key before dispatch.
                long docKey = CYDETOR.Data.Convert.ToInt64(myDataRow["DocKey"]);
                DocumentDispatcher.Open(this.myDBSetting, docType, docKey);
            }
        }

        private void barbtnViewSourceDoc_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.GoToDocument();
        }

        /// <summary>
        /// A double-click drills down only when three things hold: the mouse helper recorded a left
        /// button press, the hit test lands on a row rather than a header or empty area, and the
        /// user has the SYS_BHV_DRILLDOWN right. The same three checks guard gvDetail, gvPDCPayment
        /// and gvPDCRefund.
        /// </summary>
        private void gvMaster_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                this.GoToDocument();
            }
        }

        private void gvDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                this.GoToDocument();
            }
        }

        /// <summary>
        /// The view-source item is enabled only while the view that raised the event has at least
        /// one row. A view with RowCount 0 disables it. The same rule applies in the detail and PDC
        /// row-change handlers.
        /// </summary>
        private void gvMaster_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool enable = ((GridView)sender).RowCount > 0;
            if ((barbtnViewSourceDoc as BarItem) != null)
            {
                barbtnViewSourceDoc.Enabled = enable;
            }
        }

        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool enable = ((GridView)sender).RowCount > 0;
            if ((barbtnViewSourceDoc as BarItem) != null)
            {
                barbtnViewSourceDoc.Enabled = enable;
            }
        }

        /// <summary>
        /// Decides whether popupMenuReport opens and whether it offers the view-source item. Menus
        /// other than popupMenuReport are not touched. Users without the drill-down right never see
        /// this menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenuReport) return;

            if (!this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                e.Cancel = true;
                return;
            }

            GridView view = new GridView();

            GridHitInfo hitInfo;

            // The hit test uses the same GroupBy grid choice as GoToDocument. It also hands back
            // through view the grid view found under the cursor.
            if (myFormHelper.Criteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
            {
                hitInfo = GridViewUtils.GetGridHitInfo(this.gctrMaster, ref view);
            }
            else
            {
                hitInfo = GridViewUtils.GetGridHitInfo(this.gctrMasterDetail, ref view);
            }

            if (hitInfo == null)
            {
                e.Cancel = true;
                return;
            }

            // There are three outcomes. A row in any view except gvMasterAgent or gvMasterCreditor
            // shows the item. A point outside the column and group panels opens the menu with the
            // item hidden. A column or group panel click cancels the menu.
            if (hitInfo.InRow && view != gvMasterAgent && view != gvMasterCreditor)
            {
                barbtnViewSourceDoc.Visibility = BarItemVisibility.Always;
            }
            else if (!hitInfo.InColumnPanel && !hitInfo.InGroupPanel)
            {
                barbtnViewSourceDoc.Visibility = BarItemVisibility.Never;
            }
            else
            {
                e.Cancel = true;
            }
        }

        private void gvPDCPayment_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                this.GoToDocument();
            }
        }

        private void gvPDCRefund_DoubleClick(object sender, EventArgs e)
        {
            if (!this.myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }

            if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
            {
                this.GoToDocument();
            }
        }

        private void gvPDCPayment_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool enable = ((GridView)sender).RowCount > 0;
            if ((barbtnViewSourceDoc as BarItem) != null)
            {
                barbtnViewSourceDoc.Enabled = enable;
            }
        }

        private void gvPDCRefund_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            bool enable = ((GridView)sender).RowCount > 0;
            if ((barbtnViewSourceDoc as BarItem) != null)
            {
                barbtnViewSourceDoc.Enabled = enable;
            }
        }

        /// <summary>
        /// SaveCriteria runs first, so myFormHelper.Criteria holds the values of the panel being
        /// left before AdvancedOptions flips. Each branch then copies the report date,
        /// show-criteria flag, sort, detail sort, group and due-type selections from the hidden
        /// panel's controls to the visible one, and applies the stored filters to that panel's
        /// selectors.
        /// </summary>
        private void barbtnAdvancedOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.SaveCriteria();

            this.SuspendLayout();

            if (myFormHelper.Criteria.AdvancedOptions)
            {
                this.dateEditReportDate2.DateTime = this.dateEditReportDate.DateTime;

                barbtnAdvancedOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
                pnAdvancedCriteria.Visible = false;
                pnBasicCriteria.Visible = true;
                myFormHelper.Criteria.AdvancedOptions = false;

                ucCreditorSelector2.ApplyFilter(myFormHelper.Criteria.CreditorFilter);

                chkedtShowCriteria2.Checked = chkedtShowCriteria.Checked;

                cbSortBy2.SelectedIndex = cbSortBy.SelectedIndex;
                cbDetailSorting2.SelectedIndex = cbDetailSorting.SelectedIndex;
                cbGroupBy2.SelectedIndex = cbGroupBy.SelectedIndex;
                cbDueType2.SelectedIndex = cbDueType.SelectedIndex;
                this.SetDetailSortVisibilityAdvanced();
            }
            else
            {
                this.dateEditReportDate.DateTime = this.dateEditReportDate2.DateTime;

                barbtnAdvancedOptions.Caption = Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
                pnAdvancedCriteria.Visible = true;
                pnBasicCriteria.Visible = false;
                myFormHelper.Criteria.AdvancedOptions = true;

                // SetModuleFeature runs before the filters are applied to the advanced selectors
                // and before their values are copied.
                this.SetModuleFeature();
                ucCreditorSelector1.ApplyFilter(myFormHelper.Criteria.CreditorFilter);
                ucPurchaseAgentSelector1.ApplyFilter(myFormHelper.Criteria.PurchaseAgentFilter);
                ucAreaSelector1.ApplyFilter(myFormHelper.Criteria.AreaFilter);
                ucCurrencySelector1.ApplyFilter(myFormHelper.Criteria.CurrencyFilter);
                ucCreditorTypeSelector1.ApplyFilter(myFormHelper.Criteria.CreditorTypeFilter);
                chkedtShowCriteria.Checked = chkedtShowCriteria2.Checked;

                cbSortBy.SelectedIndex = cbSortBy2.SelectedIndex;
                cbDetailSorting.SelectedIndex = cbDetailSorting2.SelectedIndex;
                cbGroupBy.SelectedIndex = cbGroupBy2.SelectedIndex;
                cbDueType.SelectedIndex = cbDueType2.SelectedIndex;

                this.SetDetailSortVisibility();
            }

            // In both modes the local currency control's visibility follows the by-user local
            // currency checkbox.
            ucLocalCurrency1.Visible = chkedtLocalCurrencyByUser.Checked;

            this.ResumeLayout();
        }

        /// <summary>
        /// The dialog gets myFormHelper and can change the criteria filters directly. So the area,
        /// currency, creditor type and purchase agent filters are copied first, and Cancel or any
        /// result other than OK puts those copies back. On OK, the checkbox values come from the
        /// dialog and the local currency control reloads its data from the dialog's control.
        /// </summary>
        private void sbtnMoreOptions_Click(object sender, EventArgs e)
        {
            this.SaveCriteria();

            CYDETOR.TelroNex.SearchFilter.Filter areaFilter = myFormHelper.Criteria.AreaFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter currencyFilter = myFormHelper.Criteria.CurrencyFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter creditorTypeFilter = myFormHelper.Criteria.CreditorTypeFilter.Copy();
            CYDETOR.TelroNex.SearchFilter.Filter purchaseAgentFilter = myFormHelper.Criteria.PurchaseAgentFilter.Copy();

            using (FormAdvOptions dialog = new FormAdvOptions(this.myDBSetting, this.myFormHelper, this.ucLocalCurrency1))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    chkedtShowGroupCompany.Checked = dialog.ShowGroupCompany;
                    chkedtShowSubCompany.Checked = dialog.ShowSubCompany;
                    chkedtIncludePDC.Checked = dialog.IncludePDCheque;
                    chkedtLocalCurrencyByDoc.Checked = dialog.MultiCurrencyByDocument;
                    chkedtLocalCurrencyByUser.Checked = dialog.MultiCurrencyByUser;

                    ucLocalCurrency1.ResetDataSource(dialog.DialogUC);
                }
                else
                {
                    myFormHelper.Criteria.AreaFilter = areaFilter;
                    myFormHelper.Criteria.CurrencyFilter = currencyFilter;
                    myFormHelper.Criteria.CreditorTypeFilter = creditorTypeFilter;
                    myFormHelper.Criteria.PurchaseAgentFilter = purchaseAgentFilter;
                }
            }
        }

        private void chkedtLocalCurrencyByUser_CheckedChanged(object sender, EventArgs e)
        {
            ucLocalCurrency1.Visible = chkedtLocalCurrencyByUser.Checked;
        }

        private void RefreshDesignReport()
        {
            bool visible = this.myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
            this.barBtnDesignReport.Visibility = XtraBarsUtils.ToBarItemVisibility(visible);
        }

        /// <summary>
        /// Any exception from SaveSetting is swallowed so that closing the form cannot fail.
        /// Setting myFormHelper to null then makes a repeated call do nothing.
        /// </summary>
        private void FormOutstandingAPInvoice_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (myFormHelper != null)
            {
                try
                {
                    this.myFormHelper.SaveSetting();
                }
                catch
                {
                }
                myFormHelper = null;
            }
        }

        /// <summary>
        /// Scales a layout value designed at 96 DPI by the form's AutoScaleDimensions. At a width
        /// of 120, 466 becomes 582.5, which Math.Round rounds to even, giving 582. CalcNewY does
        /// the same with the height.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x / 96.0f));
        }

        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y / 96.0f));
        }

        /// <summary>
        /// Disposes the designer components container when disposing managed resources, then lets
        /// the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

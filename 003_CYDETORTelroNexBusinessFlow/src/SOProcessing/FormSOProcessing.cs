/*
 * Handles the sales order processing form's user actions for three kinds of request tied to the
 * focused sales order detail row: purchase requests (gvPRP), delivery requests (gvDRP) and
 * assembly order requests (gvAORP). Each kind follows the same cycle. Add asks the detail, found
 * through mySopEntities by the row's DtlKey, for a new request row; Del removes one; Save
 * validates and passes the whole detail to mySopDataAccess; Cancel removes a request and then
 * saves at once. Toggle methods keep the Del and Cancel buttons in step with the focused request
 * row. The stock status tabs are loaded with the item codes in myItemCodes, and RecordUpdated
 * passes data changes to every visible open instance on its own UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock.StockStatus;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing {
    public partial class FormSOProcessing : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Runs on every tab switch, so the summary status and the Refresh button's visibility
        /// always match the page now shown. Only the detailed stock status control is loaded here,
        /// and only when its tab is selected. The plain stock status control is loaded only by the
        /// Refresh button.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
            SetSummaryStatus();
            SetUCRefreshState();

            if (xtraTabControl1.SelectedTabPage == xtratabStockStatusWithDetail) {
                // The first visit calls Initialize with the database setting and item codes; later
                // visits only Reload with the current myItemCodes, so the control is set up once
                // per form.
                if ((!this.ucStockStatuswithDetail.IsInitialize)) {
                    this.ucStockStatuswithDetail.Initialize(this.myDBSetting, this.myItemCodes, false, true);
                } else {
                    this.ucStockStatuswithDetail.Reload(this.myItemCodes);
                }
                // Applied after the load or reload, so the item code filter works on the freshly
                // loaded rows.
                this.FilterStockStatusItemCode();
            }
        }

        /// <summary>
        /// The Refresh button is shown only while one of the two stock status tabs is selected,
        /// since it reloads only those two controls.
        /// </summary>
        private void SetUCRefreshState() {
            if ((xtraTabControl1.SelectedTabPage == xtratabStockStatus) || (xtraTabControl1.SelectedTabPage == xtratabStockStatusWithDetail)) {
                sbtnRefresh.Visible = true;
            } else {
                sbtnRefresh.Visible = false;
            }
        }

        /// <summary>
        /// Blanks the filters of both controls before loading, so a filter the user typed cannot
        /// hide rows after the reload. FilterStockStatusItemCode then runs last, over the new data.
        /// </summary>
        private void sbtnRefresh_Click(object sender, EventArgs e) {
            ucStockStatus.SetFilterToBlank();
            ucStockStatuswithDetail.SetFilterToBlank();

            // Either control may not have been initialized yet, for example when the user never
            // opened the detailed tab, so each one gets the same initialize-or-reload choice.
            if ((!this.ucStockStatus.IsInitialize)) {
                this.ucStockStatus.Initialize(this.myDBSetting, this.myItemCodes, false, false);
            } else {
                this.ucStockStatus.Reload(this.myItemCodes);
            }

            if ((!this.ucStockStatuswithDetail.IsInitialize)) {
                this.ucStockStatuswithDetail.Initialize(this.myDBSetting, this.myItemCodes, false, true);
            } else {
                this.ucStockStatuswithDetail.Reload(this.myItemCodes);
            }

            this.FilterStockStatusItemCode();
        }

        /// <summary>
        /// The confirmation is asked only here. SavePurchaseRequest itself never prompts, which
        /// lets sbtnCancelPRP_Click reuse it after its own confirmation.
        /// </summary>
        private void sbtnPurchaseRequest_Click(object sender, EventArgs e) {
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_DoPurchaseRequest))) {
                return;
            }
            SavePurchaseRequest();
        }

        /// <summary>
        /// Validation runs in a fixed order, and the first failure shows a message and returns
        /// false before anything is saved: a sales order row must be focused, mySopEntities must
        /// report a purchase request change, and every request row needs a quantity above zero.
        /// Only then is the focused detail saved.
        /// </summary>
        private bool SavePurchaseRequest() {
            // AcceptEdit runs before any focused row or cell value is read, so the checks below
            // see the grid as it stands after it.
            AcceptEdit();
            if (gvSalesOrderProcessing.FocusedRowHandle < 0) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_SelectRecord));
                return false;
            }

            if (!mySopEntities.HasPRProcessingChanged) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_DoNotHavePurchaseRequestIsOrder));
                return false;
            }

            // Scans every visible request row. The first row with a quantity of zero or less (for
            // example 0 or -2) is selected and focused on its RequestQty cell, so the user lands
            // on the value to fix.
            for (int i = 0; i < gvPRP.RowCount; i++) {
                if (CYDETOR.Data.Convert.ToDecimal(gvPRP.GetRowCellValue(i, colPRPRequestQty)) <= decimal.Zero) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_EnterRequestQtyLargerThanZero));
                    gvPRP.ClearSelection();
                    gvPRP.FocusedRowHandle = i;
                    gvPRP.SelectRow(i);
                    gvPRP.FocusedColumn = colPRPRequestQty;
                    gridctrPRP.Focus();
                    return false;
                }
            }

            // The detail is looked up again by the row's DtlKey, so the save covers all pending
            // request rows of that one detail, not just the focused request.
            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            if (r != null) {
                System.Windows.Forms.Cursor currentCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                try {
                    mySopDataAccess.SavePurchaseRequest(mySopEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(r["DtlKey"])));
                    taskbarNotifier1.Show(Localizer.GetString(BusinessFlowStringId.ShowMsg_PurchaseRequestProcessingSavedSuccessfully));
                } catch (System.Data.DBConcurrencyException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_ReopenRecord));
                    return false;
                } catch (StandardApplicationException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return false;
                } catch (DataAccessException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return false;
                } finally {
                    this.Cursor = currentCursor;
                }
            }

            // The button state is refreshed after a successful save, because saving can change the
            // focused request row's RowState and with it whether Cancel is allowed.
            TogglePRPButton();

            return true;
        }

        /// <summary>
        /// Adds nothing when no sales order row is focused. The new request row is created by the
        /// detail entity, not by this grid.
        /// </summary>
        private void sbtnPRPAdd_Click(object sender, EventArgs e) {
            AcceptEdit();
            if (gvSalesOrderProcessing.FocusedRowHandle < 0) {
                return;
            }
            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            if (r != null) {
                System.Windows.Forms.Cursor currentCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                try {
                    mySopEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(r["DtlKey"])).NewPRDetail();
                } finally {
                    this.Cursor = currentCursor;
                }
            }
        }

        /// <summary>
        /// Wraps the focused sales order row in a new SODtlEntity over the shared
        /// mySopEntities.Data and removes the request whose DocKey matches the focused request row.
        /// Nothing is saved here, and a BusinessFlowException is only shown as a message.
        /// </summary>
        private void sbtnPRPDel_Click(object sender, EventArgs e) {
            AcceptEdit();

            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            System.Data.DataRow rPRP = gvPRP.GetDataRow(gvPRP.FocusedRowHandle);
            if (r != null && rPRP != null) {
                SODtlEntity dtlItem = new SODtlEntity(r, mySopEntities.Data, myDBSetting);
                try {
                    dtlItem.DeletePRDetail(CYDETOR.Data.Convert.ToInt64(rPRP["DocKey"]));
                } catch (BusinessFlowException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }

            TogglePRPButton();
        }

        /// <summary>
        /// Unlike Del, Cancel removes the request and then calls SavePurchaseRequest at once. The
        /// save's confirmation is skipped, because the user has already confirmed here, and its
        /// return value is not used. Rows are read before the prompt, so the request focused when
        /// the button was clicked is the one cancelled.
        /// </summary>
        private void sbtnCancelPRP_Click(object sender, EventArgs e) {
            AcceptEdit();
            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            System.Data.DataRow rPRP = gvPRP.GetDataRow(gvPRP.FocusedRowHandle);

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_CancelPurchaseRequest))) {
                if (r != null && rPRP != null) {
                    SODtlEntity dtlItem = new SODtlEntity(r, mySopEntities.Data, myDBSetting);
                    try {
                        dtlItem.DeletePRDetail(CYDETOR.Data.Convert.ToInt64(rPRP["DocKey"]));
                        SavePurchaseRequest();
                    } catch (BusinessFlowException ex) {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }

            TogglePRPButton();
        }

        /// <summary>
        /// Del is enabled for any focused request row. Cancel is enabled only when that row's
        /// RowState is not Added. A row just created by Add is Added, so only Del applies to it; a
        /// row loaded from storage can be cancelled.
        /// </summary>
        private void TogglePRPButton() {
            if (gvPRP.FocusedRowHandle >= 0) {
                sbtnPRPDel.Enabled = true;
                sbtnPRPCancel.Enabled = !(gvPRP.GetDataRow(gvPRP.FocusedRowHandle).RowState == System.Data.DataRowState.Added);
            } else {
                sbtnPRPDel.Enabled = false;
                sbtnPRPCancel.Enabled = false;
            }
        }

        /// <summary>
        /// Editing a purchase request cell is blocked unless the focused row's IsAllowOPEdit value
        /// converts to true through TextToBoolean.
        /// </summary>
        private void gvPRP_ShowingEditor(object sender, CancelEventArgs e) {
            if (!CYDETOR.Data.Convert.TextToBoolean((sender as GridView).GetRowCellValue((sender as GridView).FocusedRowHandle, colPRPIsAllowOPEdit))) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A new focused request row changes which buttons apply, as well as the summary and the
        /// view mode.
        /// </summary>
        private void gvPRP_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            TogglePRPButton();
            SetSummaryStatus();
            SetViewMode();
        }

        /// <summary>
        /// As with purchase requests, the confirmation is asked only here, so sbtnDRPCancel_Click
        /// can call SaveDeliveryRequest without asking twice.
        /// </summary>
        private void sbtnDeliveryRequest_Click(object sender, EventArgs e) {
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_DoDeliveryRequest))) {
                return;
            }
            SaveDeliveryRequest();
        }

        /// <summary>
        /// Unlike the purchase and assembly saves, there is no has-changed check and no per-row
        /// quantity check here. The only extra step is a second confirmation when the detail
        /// reports a positive ExtraTotalDeliveryQty.
        /// </summary>
        private bool SaveDeliveryRequest() {
            AcceptEdit();
            if (gvSalesOrderProcessing.FocusedRowHandle < 0) {
                AppMessage.ShowErrorMessage(Localizer.GetString(BusinessFlowStringId.ErrorMsg_SelectRow));
                gridctrSalesOrderProcessing.Focus();
                return false;
            }

            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);

            if (r != null) {
                // Any value above zero, for example 3, asks the user to confirm delivering more
                // than was purchased. Declining returns false before the wait cursor is set or
                // anything is saved.
                if (mySopEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(r["DtlKey"])).ExtraTotalDeliveryQty() > 0) {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_DeliveryQtyLargerThanPurchaseQty))) {
                        return false;
                    }
                }


                System.Windows.Forms.Cursor currentCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                try {
                    mySopDataAccess.SaveDeliveryRequest(mySopEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(r["DtlKey"])));
                    taskbarNotifier1.Show(Localizer.GetString(BusinessFlowStringId.ShowMsg_DeliveryRequestProcessingSavedSuccessfully));
                } catch (System.Data.DBConcurrencyException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_ReopenRecord));
                    return false;
                } catch (StandardApplicationException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return false;
                } catch (DataAccessException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return false;
                } finally {
                    this.Cursor = currentCursor;
                }
            }

            ToggleDRPButton();

            return true;
        }

        /// <summary>
        /// Same rule as TogglePRPButton, applied to the delivery request grid and its Del and
        /// Cancel buttons.
        /// </summary>
        private void ToggleDRPButton() {
            if (gvDRP.FocusedRowHandle >= 0) {
                sbtnDRPDel.Enabled = true;
                sbtnDRPCancel.Enabled = !(gvDRP.GetDataRow(gvDRP.FocusedRowHandle).RowState == System.Data.DataRowState.Added);
            } else {
                sbtnDRPDel.Enabled = false;
                sbtnDRPCancel.Enabled = false;
            }
        }

        /// <summary>
        /// Calls GridViewUtils.UpdateData on the grid before the button and view updates, then
        /// refilters the UOM lookup for the newly focused row.
        /// </summary>
        private void gvDRP_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDRP);
            ToggleDRPButton();
            SetViewMode();
            FilterItemUOM();
        }

        /// <summary>
        /// Moving into the DeliveryUOM column must narrow the UOM lookup to that row's item, so the
        /// filter is applied on column focus as well as row focus.
        /// </summary>
        private void gvDRP_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e) {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvDRP);
            FilterItemUOM();
        }


        /// <summary>
        /// Adding a delivery request while the row's OnHandQty is below one, for example 0 or 0.5,
        /// first asks the user to confirm; declining adds nothing.
        /// </summary>
        private void sbtnDRPAdd_Click(object sender, EventArgs e) {
            AcceptEdit();
            if (gvSalesOrderProcessing.FocusedRowHandle < 0) {
                return;
            }
            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            if (r != null) {
                if (CYDETOR.Data.Convert.ToDecimal(r["OnHandQty"]) < 1) {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_OnHandQtyLessThanOne))) {
                        return;
                    }
                }

                System.Windows.Forms.Cursor currentCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                try {
                    mySopEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(r["DtlKey"])).NewDRDetail();
                } finally {
                    this.Cursor = currentCursor;
                }
            }
        }

        private void sbtnDRPDel_Click(object sender, EventArgs e) {
            AcceptEdit();

            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            System.Data.DataRow rDRP = gvDRP.GetDataRow(gvDRP.FocusedRowHandle);
            if (r != null && rDRP != null) {
                SODtlEntity dtlItem = new SODtlEntity(r, mySopEntities.Data, myDBSetting);
                try {
                    dtlItem.DeleteDRDetail(CYDETOR.Data.Convert.ToInt64(rDRP["DocKey"]));
                } catch (BusinessFlowException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }

            ToggleDRPButton();
        }

        /// <summary>
        /// Mirrors the purchase request cancel: removes the focused delivery request and then saves
        /// the detail at once, with SaveDeliveryRequest's return value not used.
        /// </summary>
        private void sbtnDRPCancel_Click(object sender, EventArgs e) {
            AcceptEdit();

            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            System.Data.DataRow rDRP = gvDRP.GetDataRow(gvDRP.FocusedRowHandle);

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_CancelDeliveryRequest))) {
                if (r != null && rDRP != null) {
                    SODtlEntity dtlItem = new SODtlEntity(r, mySopEntities.Data, myDBSetting);
                    try {
                        dtlItem.DeleteDRDetail(CYDETOR.Data.Convert.ToInt64(rDRP["DocKey"]));
                        SaveDeliveryRequest();
                    } catch (BusinessFlowException ex) {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }

            ToggleDRPButton();
        }

        /// <summary>
        /// Same gate as purchase requests: delivery request cells are editable only when
        /// IsAllowOPEdit converts to true.
        /// </summary>
        private void gvDRP_ShowingEditor(object sender, CancelEventArgs e) {
            if (!CYDETOR.Data.Convert.TextToBoolean((sender as GridView).GetRowCellValue((sender as GridView).FocusedRowHandle, colDRPIsAllowOPEdit))) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Acts only when a column is focused, that column's FieldName is DeliveryUOM, the focused
        /// row exists and repositoryItemLookUpEdit_UOM is set. It then filters the item UOM lookup
        /// builder, obtained per myDBSetting through GetOrCreate, by the row's ItemCode.
        /// </summary>
        private void FilterItemUOM() {
            if (gvDRP.FocusedColumn == null) {
                return;
            }
            if (gvDRP.FocusedColumn.FieldName != "DeliveryUOM") {
                return;
            }
            System.Data.DataRow r = gvDRP.GetDataRow(gvDRP.FocusedRowHandle);
            if (r == null) {
                return;
            }
            if (repositoryItemLookUpEdit_UOM == null) {
                return;
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(r["ItemCode"].ToString());
        }


        private void SbtnAORPRequest_Click(object sender, EventArgs e) {
            if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_DoAssemblyOrderRequest))) {
                return;
            }
            SaveAssemblyOrderRequest();
        }

        /// <summary>
        /// Same validation order as SavePurchaseRequest, but gated on HasAORProcessingChanged and
        /// applied to the assembly order request grid and its RequestQty column.
        /// </summary>
        private bool SaveAssemblyOrderRequest() {
            AcceptEdit();
            if (gvSalesOrderProcessing.FocusedRowHandle < 0) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_SelectRow));
                return false;
            }

            if (!mySopEntities.HasAORProcessingChanged) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_DontHaveAssemblyRequest));
                return false;
            }

            // The first assembly request row with a quantity of zero or less is focused on its
            // RequestQty cell and the save stops there.
            for (int i = 0; i < gvAORP.RowCount; i++) {
                if (CYDETOR.Data.Convert.ToDecimal(gvAORP.GetRowCellValue(i, colAORPRequestQty)) <= decimal.Zero) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_EnterRequestQtyLargerThanZero));
                    gvAORP.ClearSelection();
                    gvAORP.FocusedRowHandle = i;
                    gvAORP.SelectRow(i);
                    gvAORP.FocusedColumn = colAORPRequestQty;
                    gridctrAORP.Focus();
                    return false;
                }
            }

            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            if (r != null) {
                System.Windows.Forms.Cursor currentCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                try {
                    mySopDataAccess.SaveAssemblyOrderRequest(mySopEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(r["DtlKey"])));
                    taskbarNotifier1.Show(Localizer.GetString(BusinessFlowStringId.ShowMsg_AssemblyOrderProcessingSavedSuccessfully));
                } catch (System.Data.DBConcurrencyException) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_ReopenRecord));
                    return false;
                } catch (StandardApplicationException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return false;
                } catch (DataAccessException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return false;
                } finally {
                    this.Cursor = currentCursor;
                }
            }

            ToggleAORPButton();

            return true;
        }

        private void sbtnAORPAdd_Click(object sender, EventArgs e) {
            AcceptEdit();
            if (gvSalesOrderProcessing.FocusedRowHandle < 0) {
                return;
            }

            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            if (r != null) {
                System.Windows.Forms.Cursor currentCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;

                try {
                    mySopEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(r["DtlKey"])).NewAORDetail();
                } finally {
                    this.Cursor = currentCursor;
                }
            }
        }

        /// <summary>
        /// Removes the focused assembly request by DocKey through a new SODtlEntity over the
        /// focused sales order row, without saving.
        /// </summary>
        private void sbtnAORPDel_Click(object sender, EventArgs e) {
            AcceptEdit();

            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            System.Data.DataRow rAORP = gvAORP.GetDataRow(gvAORP.FocusedRowHandle);
            if (r != null && rAORP != null) {
                SODtlEntity dtlItem = new SODtlEntity(r, mySopEntities.Data, myDBSetting);
                try {
                    dtlItem.DeleteAORDetail(CYDETOR.Data.Convert.ToInt64(rAORP["DocKey"]));
                } catch (BusinessFlowException ex) {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }

            ToggleAORPButton();
        }

        /// <summary>
        /// Removes the focused assembly request and saves straight away, after the user confirms
        /// the cancel.
        /// </summary>
        private void sbtnAORPCancel_Click(object sender, EventArgs e) {
            AcceptEdit();

            System.Data.DataRow r = gvSalesOrderProcessing.GetDataRow(gvSalesOrderProcessing.FocusedRowHandle);
            System.Data.DataRow rAORP = gvAORP.GetDataRow(gvAORP.FocusedRowHandle);

            if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_CancelAssemblyOrderRequest))) {
                if (r != null && rAORP != null) {
                    SODtlEntity dtlItem = new SODtlEntity(r, mySopEntities.Data, myDBSetting);
                    try {
                        dtlItem.DeleteAORDetail(CYDETOR.Data.Convert.ToInt64(rAORP["DocKey"]));
                        SaveAssemblyOrderRequest();
                    } catch (BusinessFlowException ex) {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
            }

            ToggleAORPButton();
        }

        /// <summary>
        /// Same rule as the other toggles: Cancel is enabled only for a focused assembly request
        /// row whose RowState is not Added.
        /// </summary>
        private void ToggleAORPButton() {
            if (gvAORP.FocusedRowHandle >= 0) {
                sbtnAORPDel.Enabled = true;
                sbtnAORPCancel.Enabled = !(gvAORP.GetDataRow(gvAORP.FocusedRowHandle).RowState == System.Data.DataRowState.Added);
            } else {
                sbtnAORPDel.Enabled = false;
                sbtnAORPCancel.Enabled = false;
            }
        }


        private void gvAORP_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            ToggleAORPButton();
            SetSummaryStatus();
            SetViewMode();
        }

        /// <summary>
        /// Assembly request cells become read-only once the row's AODocKey holds a value; rows with
        /// DBNull there stay editable.
        /// </summary>
        private void gvAORP_ShowingEditor(object sender, CancelEventArgs e) {
            System.Data.DataRow r = (sender as GridView).GetDataRow((sender as GridView).FocusedRowHandle);
            if (r != null) {
                if (r["AODocKey"] != System.DBNull.Value) {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Walks every registered instance in myInstance and skips forms that are hidden or have no
        /// SopEntities. When called from another thread it uses Invoke, which blocks until
        /// OnRecordUpdated has run on the form's own UI thread; otherwise the call is made
        /// directly.
        /// </summary>
        public static void RecordUpdated(System.Data.DataSet dataset, UpdateType updateType) {
            for (int i = 0; i < myInstance.Count; i++) {
                FormSOProcessing form = (FormSOProcessing)myInstance[i];
                if (form.SopEntities != null && form.Visible) {
                    if (form.InvokeRequired) {
                        form.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), new object[] { dataset, form.SopEntities, updateType });
                    } else {
                        OnRecordUpdated(dataset, form.SopEntities, updateType);
                    }
                }
            }
        }
    }
}

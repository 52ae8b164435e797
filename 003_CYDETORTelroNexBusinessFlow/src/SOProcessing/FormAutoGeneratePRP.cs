/*
 * Shows the purchase request lines proposed by the owning sales order processing form, lets the
 * user edit quantities or delete lines, and saves them. On load the owner's SopEntities builds the
 * table that the grid binds to. SavePurchaseRequest passes that same table object to the data
 * access layer, so grid edits and deletions go straight into the save. Focus stays in step with
 * the owner's grid both ways through FromDtlKey: moving the focused row here calls the owner's
 * SopGridViewFocusRow, and the owner can call PrpGridViewFocusRow. Closing the form runs the
 * Closing handler, which may save and which tells the owner the run is finished.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using DataTable = System.Data.DataTable;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
    public partial class FormAutoGeneratePrp : XtraForm
    {
        private SOProcessingDataAccess mySopDataAccess;
        private FormSOProcessing myFormOwner;
        private DataTable myGridTable;
        private DBSetting myDBSetting;

        public FormAutoGeneratePrp(FormSOProcessing formOwner, SOProcessingDataAccess sopDataAccess, DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            
            myDBSetting = dbSetting;
            this.myFormOwner = formOwner;
            this.mySopDataAccess = sopDataAccess;
            this.Icon = Application.Icon;

            // Pairs the fields Rate, CreatedTimeStamp and RequestQty with the Quantity or Date
            // kinds, then runs InitControls on this form.
            TelroNex.XtraUtils.FormControlUtil prcUtil = new TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            {
                prcUtil.AddField("Rate", "Quantity");
                prcUtil.AddField("CreatedTimeStamp", "Date");
                prcUtil.AddField("RequestQty", "Quantity");
                prcUtil.InitControls(this);
            }
        }

        private void gvPRP_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // A negative handle means no row is focused, so nothing is sent. For a real row, its
            // FromDtlKey lets the owner focus the matching source line.
            if(gvPRP.FocusedRowHandle >= 0)
                myFormOwner.SopGridViewFocusRow(Convert.ToInt64(gvPRP.GetDataRow(gvPRP.FocusedRowHandle)["FromDtlKey"]), true);
        }

        private void FormAutoGeneratePrp_Load(object sender, EventArgs e)
        {
            // The table is kept in a field because the save passes this object, not the grid, to
            // the data access layer.
            myGridTable = myFormOwner.SopEntities.AutoGeneratePrp();
            this.gridctrPRP.DataSource = myGridTable;
        }

        public void PrpGridViewFocusRow(long dtlKey)
        {
            // Searches from row 0 for the first row whose FromDtlKey equals dtlKey. A negative
            // result means no match, and focus here is left unchanged.
            int handle = gvPRP.LocateByValue(0, colFromDtlKey, dtlKey);
            if (handle >= 0)
            {
                gvPRP.ClearSelection();
                gvPRP.FocusedRowHandle = handle;
                gvPRP.SelectRow(handle);
            }
            // Runs whether or not a match was found, so the owner form that made the call gets
            // focus back.
            myFormOwner.Activate();
        }

        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            // Commits any pending cell edit so the grid is current before rows are removed.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPRP);
            if (gvPRP.FocusedRowHandle >= 0)
            {
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_DeleteRequest)))
                    gvPRP.DeleteSelectedRows();
            }
            else
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_SelectRecord));  
        }

        private void sbtnPurchaseRequest_Click(object sender, EventArgs e)
        {
            // Posts the active editor's value first, so a quantity still being typed is included
            // in the checks in SavePurchaseRequest.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPRP);
            if (SavePurchaseRequest())
                this.Close();
        }

        private bool SavePurchaseRequest()
        {
            // An empty grid, for example after every line was deleted, is refused rather than
            // saved.
            if (gvPRP.RowCount == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_DoNotHavePurchaseRequestIsOrder));
                return false;
            }

            for (int i = 0; i < gvPRP.RowCount; i++)
            {
                // Rows are checked in view order. The first with RequestQty of zero or less, for
                // example 0 or -2, is focused with its quantity cell active, and the save stops
                // there.
                if (Convert.ToDecimal(gvPRP.GetRowCellValue(i, colPRPRequestQty)) <= 0)
                {
                    gvPRP.ClearSelection();
                    gvPRP.FocusedRowHandle = i;
                    gvPRP.SelectRow(i);
                    gvPRP.FocusedColumn = colPRPRequestQty;
                    gridctrPRP.Focus();
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_EnterRequestQtyLargerThanZero));
                    return false;
                }
            }

            // The cursor is saved so the finally block restores it whether the save succeeds or
            // throws.
            Cursor cursorOwner = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                this.mySopDataAccess.SaveAutoGeneratePurchaseRequest(myFormOwner.SopEntities, myGridTable);
                TelroNex.Controls.TaskbarNotifier.ShowStatic(Localizer.GetString(BusinessFlowStringId.ShowMsg_PurchaseRequestProcessingSavedSuccessfully));
            }
            catch (System.Data.DBConcurrencyException)
            {
                // A concurrency failure ends with a message asking the user to reopen sales order
                // processing.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_ReopenSalesOrderProcessing));
                return false;
            }
            catch (TelroNex.ContextException.StandardApplicationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            finally
            {
                this.Cursor = cursorOwner;
            }

            // Reached only when the save threw none of the caught exception types. Any other
            // exception type propagates to the caller.
            return true;
        }

        /// <summary>
        /// Yes saves and keeps the form open if saving fails. Cancel keeps it open. No closes
        /// without saving. The owner is told the run finished only when the form closes.
        /// </summary>
        private void FormAutoGeneratePrp_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Pending edits are committed so RowCount and any save below see them.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gvPRP);
            if (gvPRP.RowCount > 0)
            {
                this.DialogResult = AppMessage.ShowConfirmSaveChangesMessage(this);

                if (this.DialogResult == DialogResult.Yes)
                {
                    if (!SavePurchaseRequest())
                        e.Cancel = true;
                }
                else if (this.DialogResult == DialogResult.Cancel)
                    e.Cancel = true;
            }

            if (!e.Cancel)
            {
                myFormOwner.FinishAutoGenerate();
                myFormOwner.Activate();
            }
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            // Only closes; the Closing handler decides whether to save first.
            this.Close();
        }

    }
}

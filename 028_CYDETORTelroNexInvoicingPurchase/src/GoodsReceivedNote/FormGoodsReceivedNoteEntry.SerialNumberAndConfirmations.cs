/*
 * Runs the goods received note entry form's serial-number prompts, change and confirmation
 * dialogs, remark labels, and the grid column and panel setup driven by licensed modules and
 * access rights. The document object raises events; the form answers them with dialogs and returns
 * the user's choice, and UnlinkDelegate detaches those same handlers. Serial-number requests go
 * through BeginInvoke into a guarded handler, and requests that arrive while a dialog is open are
 * queued in mySerialNumDtlKeyList, then shown one at a time. InitRemark must run before
 * SetupRemark, because SetupRemark reads the entity that InitRemark loads.
 * SetModuleFeatureAndControlAccessRight stores myIsSerialNoEnable and myIsItemPackageEnable for
 * other form code to read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Security.Authentication;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Document;

using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraEditors.Repository;


using CYDETOR.TelroNex.Invoicing;
using System.Linq;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    public partial class FormGoodsReceivedNoteEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Detaches every handler from the document object's events. Delegate removal compares
        /// target and method, so the fresh delegate instances here match the ones added earlier.
        /// Removing a handler that was never attached does nothing. If a handler stays attached,
        /// the document keeps a reference to this form and can still call into it.
        /// </summary>
        private void UnlinkDelegate()
        {
            this.myGoodsReceivedNote.GridBeginUpdateEvent -= new BeginGridUpdateEventHandler(GridBeginUpdate);
            this.myGoodsReceivedNote.GridEndUpdateEvent -= new EndGridUpdateEventHandler(GridEndUpdate);
            this.myGoodsReceivedNote.ReloadInquiryUserControlEvent -= new ReloadInquiryUserControlEventHandler(ReloadInquiryUserControl);
            this.myGoodsReceivedNote.ConfirmChangeEvent -= new ConfirmChangeEventHandler(ConfirmChange);
            // These two handlers are static methods of other forms, so removal matches on the
            // method alone and has no form instance as target.
            this.myGoodsReceivedNote.ViolateCreditLimitEvent -= new ViolateCreditLimitEventHandler(FormViolateCreditLimit.DefaultCreditLimitControlEvent);
            this.myGoodsReceivedNote.ViolateOverdueLimitEvent -= new ViolateOverdueLimitEventHandler(FormViolateOverdueLimit.DefaultOverdueLimitControlEvent);
            this.myGoodsReceivedNote.ErrorOccurDuringTransferEvent -= new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            this.myGoodsReceivedNote.ConfimUpdatePriceBookRulesEvent -= new ConfimUpdatePriceBookRulesEventHandler(this.ConfirmUpdateDetailByPriceBook);
            this.myGoodsReceivedNote.ConfirmOverTransferedQtyEvent -= new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            this.myGoodsReceivedNote.ConfirmNotSameMainAddressEvent -= new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            this.myGoodsReceivedNote.ConfirmInactiveItemCodeEvent -= new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            this.myGoodsReceivedNote.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            this.myGoodsReceivedNote.PauseUndoEvent -= new CYDETOR.Application.PauseUndoDelegate(this.PauseUndo);
            this.myGoodsReceivedNote.ResumeUndoEvent -= new CYDETOR.Application.ResumeUndo2Delegate(this.ResumeUndo);
            this.myGoodsReceivedNote.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
            this.myGoodsReceivedNote.GeneralConfirmationEvent -= new GeneralConfirmationEventHandler(Confirmation);

            // Method-group removal uses the same delegate equality as the explicit constructions
            // above.
            this.myGoodsReceivedNote.ConfirmSerialNumberQuantityNotMatchEvent -= SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
            this.myGoodsReceivedNote.ShowSerialNumberEntryFormEvent -= myGoodsReceivedNote_ShowSerialNumberEntryFormEvent;
        }

        #region Form Control

        /// <summary>
        /// Loads the remark captions for document type "GR". SetupRemark dereferences
        /// myRemarkNameEntity, so this must be called first.
        /// </summary>
        private void InitRemark()
        {
            this.myRemarkName = RemarkName.Create(myDBSetting);
            this.myRemarkNameEntity = myRemarkName.GetRemarkName("GR");
        }

        /// <summary>
        /// Sets the four remark captions, then disables each remark's MRU button when that remark
        /// does not support MRU. The method only disables buttons and never re-enables them.
        /// </summary>
        private void SetupRemark()
        {
            labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
                barButtonItem11.Enabled = false;
            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
                barButtonItem12.Enabled = false;
            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
                barButtonItem13.Enabled = false;
            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
                barButtonItem14.Enabled = false;
        }

        /// <summary>
        /// Posts the call to the form's message queue instead of running it inline. The dialog then
        /// opens after the document's current event handling has returned.
        /// </summary>
        private void myGoodsReceivedNote_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKey);
        }

        /// <summary>
        /// Re-entrancy guard for serial-number prompts. The modal dialog pumps messages, so a
        /// second request can arrive while one is open. Example: keys 10 and 20 are requested; 10
        /// takes the lock and shows its dialog, 20 arrives while locked and is appended to the
        /// list, and after 10's dialog closes, 20 is taken off the list and posted.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            if (!myLockSerialNumFormEvent)
            {
                myLockSerialNumFormEvent = true;

                // The key may belong to an ordinary detail row or to a package detail row, so both
                // tables are searched. Rows.Find needs a primary key on the table.
                DataRow row = myGoodsReceivedNote.DataTableDetail.Rows.Find(dtlKey);
                if (row == null)
                    row = myGoodsReceivedNote.DataTablePackageDetail.Rows.Find(dtlKey);

                if (row != null)
                {
                    // The same event args go to the form's script object and then to the
                    // document's script object. Either script can set Handled to suppress the
                    // dialog, and the dialog is also skipped when myIsBeforeStartDate is set.
                    BeforePromptSerialNumberEntryEventArgs ee = new BeforePromptSerialNumberEntryEventArgs(this, this.myGoodsReceivedNote, dtlKey);
                    this.myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { ee.GetType() }, new object[] { ee });
                    this.myGoodsReceivedNote.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { ee.GetType() }, new object[] { ee });
                    if (!ee.Handled && !myIsBeforeStartDate)
                        ShowSerialNumberEntryForm(row);
                }

                // Takes one queued key per call and posts it. That posted call drains the next
                // key, so queued dialogs open strictly one after another.
                if (mySerialNumDtlKeyList.Count > 0)
                {
                    long dtlKeyNext = mySerialNumDtlKeyList[0];
                    mySerialNumDtlKeyList.Remove(dtlKeyNext);
                    this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKeyNext);
                }

                // The lock is released before the posted call can run, because BeginInvoke only
                // queues it. That call therefore takes the lock normally.
                myLockSerialNumFormEvent = false;
            }
            else
            {
                // Keeps each detail key in the queue at most once while a dialog is showing.
                if (!mySerialNumDtlKeyList.Contains(dtlKey))
                    this.mySerialNumDtlKeyList.Add(dtlKey);
            }
        }

        /// <summary>
        /// Opens the modal serial-number dialog for one detail row. It passes the smallest-unit
        /// quantity as the expected count and flags delete mode when the document is being deleted.
        /// In Add or Edit mode it then writes the results back to the row.
        /// </summary>
        private void ShowSerialNumberEntryForm(DataRow dr)
        {
            if (dr == null)
                return;

            // System.Convert.ToInt64 on a decimal rounds to the nearest whole number, with ties
            // going to the even number. For example, a SmallestQty of 2.5 becomes 2 and 3.5
            // becomes 4.
            long itemQty = System.Convert.ToInt64(CYDETOR.Data.Convert.ToDecimal(dr["SmallestQty"]));
            long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);

            bool needToUpdateQty = true;
            using (CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntry form = new CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntry(myDBSetting, "GR", myGoodsReceivedNote.DocKey, dtlKey, myGoodsReceivedNote.DataTableSerialNo,
                dr["BatchNo"].ToString(), dr["ItemCode"].ToString(), dr["Description"].ToString(), itemQty, myGoodsReceivedNote.Action == Action.Delete, myGoodsReceivedNote.DataTableDetail, myGoodsReceivedNote.DataTablePackageDetail))
            {
                form.ShowDialog();
                // The dialog's answer replaces the true default, so Qty is recomputed unless the
                // dialog says otherwise.
                needToUpdateQty = form.NeedToUpdateQty;
            }

            // Rows are written back only when adding or editing, so viewing or deleting a note
            // leaves detail rows unchanged.
            if (myGoodsReceivedNote.Action == Action.Add || myGoodsReceivedNote.Action == Action.Edit)
            {
                if (needToUpdateQty)
                {
                    // Qty and SubQty are recomputed from the number of serial numbers entered,
                    // divided by the UOM rate. Example: 12 serials at rate 6 give 2, while 10
                    // serials at rate 6 give 1.666..., rounded by the quantity decimal setting. A
                    // Rate of 0 makes the decimal division throw DivideByZeroException.
                    long serialNumberItemQty = myGoodsReceivedNote.GetSerialNumberCount(dtlKey);
                    decimal rate = (CYDETOR.Data.Convert.ToDecimal(dr["Rate"]));
                    dr["Qty"] = myDecimalSetting.RoundQuantity(serialNumberItemQty / rate);
                    dr["SubQty"] = myDecimalSetting.RoundQuantity(serialNumberItemQty / rate);
                }
                // The memo list is rebuilt from the serial-number table even when the quantity is
                // kept, so it always matches what the dialog left in the table.
                dr["SerialNoList"] = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GenerateSNMemoString(myGoodsReceivedNote.DataTableSerialNo, dtlKey);

            }
        }

        /// <summary>
        /// The button shows only when the note posts to stock, the serial-number module is on, the
        /// item has serial numbers and the document is not before the start date. Any one false
        /// condition hides it.
        /// </summary>
        private void ToggleSerialNumberButtonVisibility(string itemCode)
        {
            sbtnSerialNo.Visible = myGoodsReceivedNote.PostToStock && this.myIsSerialNoEnable && InvoicingHelper.HasSerialNo(myDBSetting, itemCode) && !myIsBeforeStartDate;
        }

        #endregion

        /// <summary>
        /// General yes/no prompt for the document; the return value tells it whether to continue.
        /// </summary>
        private bool Confirmation(string msg)
        {
            return AppMessage.ShowConfirmMessage(msg);
        }
        /// <summary>
        /// Answers the document's check for an address that differs from the main address; true
        /// means the user accepts it.
        /// </summary>
        private bool ConfirmNotSameMainAddress()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_GoodsReceivedNoteAddressNotSame));
        }

        /// <summary>
        /// The list text is inserted into the localized message so the user sees which inactive
        /// item codes are involved.
        /// </summary>
        private bool ConfirmInactiveItemCode(string list)
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_InactiveItemCode, list));
        }

        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_ApplyDefaultTaxLogic));
        }

        private bool ConfirmUpdateDetailByPriceBook()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_UpdateUnitPriceAndDiscount));
        }

        #region ConfirmChange

        /// <summary>
        /// Decides whether a detail field edit may proceed, and returns true to allow it. Unchanged
        /// (cached) rows are not exempt: new rows and UOM or Qty edits pass without a prompt.
        /// isShowChangeWarning is passed by reference, and ticking "don't show again" sets it
        /// false, so later calls using the same variable pass straight through.
        /// </summary>
        private bool ConfirmChange(DataRow row, ref bool isShowChangeWarning, string fieldName)
        {
            if (!isShowChangeWarning)
                return true;
            if (row.RowState == DataRowState.Added)
                return true;
            if (fieldName == "UOM" || fieldName == "Qty")
                return true;

            bool isUpdateValue;
            if (myGoodsReceivedNote.MasterRow["ToDocType"] == DBNull.Value && myGoodsReceivedNote.MasterRow["ToDocKey"] == DBNull.Value)
            {
                // A note that is not fully transferred warns only when this detail line has been
                // partly transferred; otherwise the edit is allowed silently.
                if (DocumentTransferHelper.IsGRPartialTransfered(myDBSetting, CYDETOR.Data.Convert.ToInt64(row["DtlKey"])))
                {
                    using (FormConfirmModify confirmModify = new FormConfirmModify(Localizer.GetString(InvoicingStringId.ConfirmMessage_ItemDataHasPartialTransferQtyMightCauseItemQtyCheckError)))
                    {
                        DialogResult result = confirmModify.ShowDialog();
                        isShowChangeWarning = !confirmModify.IsNoShowThisMessageAgain;
                        isUpdateValue = (result == DialogResult.Yes);
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // The document type code is turned into display text for the message that names
                // the document the note was transferred to.
                string docType = DocumentType.DocTypeToString(myGoodsReceivedNote.MasterRow["ToDocType"].ToString());
                using (FormConfirmModify confirmModify = new FormConfirmModify(Localizer.GetString(InvoicingStringId.ConfirmMessage_ItemDataAlreadyTransferMightCauseItemQtyCheckError, docType)))
                {
                    DialogResult result = confirmModify.ShowDialog();
                    isShowChangeWarning = !confirmModify.IsNoShowThisMessageAgain;
                    isUpdateValue = (result == DialogResult.Yes);
                }
            }
            return isUpdateValue;
        }

        #endregion

        /// <summary>
        /// A creditor change is refused once any current detail row has a FromDocType, meaning it
        /// was brought in from another document. Selecting with CurrentRows leaves deleted rows
        /// out, and an empty detail table allows the change.
        /// </summary>
        private bool CanChangeCreditor()
        {
            DataRow[] rows = myGoodsReceivedNote.DataTableDetail.Select("FromDocType IS NOT NULL", "", DataViewRowState.CurrentRows);
            if (rows.Length > 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Applies module licensing and the cost access right to grid columns, footer panels and
        /// buttons. Column visibility is rewritten only when the registry timestamp is newer than
        /// the saved layout's LastUpdate, or both are 0. This keeps later user customizations.
        /// Example: module update 500 against layout 400 applies the changes, 500 against 600 skips
        /// them, and 0 against 0 applies them.
        /// </summary>
        private void SetModuleFeatureAndControlAccessRight(ModuleController controller)
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            // Prices show in the express edition, in POS stock without the purchase module, or
            // when the user holds SYS_BHV_VIEW_COST.
            bool isPriceVisible = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has ||
                (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable) ||
                myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
            bool isTaxTypeVisible = dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            long moduleLastUpdate = dbReg.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.ModuleLastUpdate());

            // The main grid and the package grid keep separate layouts, so each is compared
            // against the module timestamp on its own.
            bool layoutUpdate = (moduleLastUpdate > myGridLayout.LastUpdate) || (moduleLastUpdate == 0 && myGridLayout.LastUpdate == 0);
            bool packageLayoutUpdate = (moduleLastUpdate > myPackageGridLayout.LastUpdate) || (moduleLastUpdate == 0 && myPackageGridLayout.LastUpdate == 0);

            if (layoutUpdate)
            {
                // VisibleIndex -1 hides the column. When the module is on, the stored index puts
                // the column back in its usual position.
                colLocation.VisibleIndex = controller.MultiLocationStock.Enable ? myColLocationVisibleIndex : -1;
                colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;
                
                colProjNo.VisibleIndex = controller.Project.Enable ? myColProjNoVisibleIndex : -1;
                colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

                colDeptNo.VisibleIndex = controller.Department.Enable ? myColDeptNoVisibleIndex : -1;
                colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

                // Disabling the module hides FOC, but enabling it does not force the column
                // visible, which leaves that choice to the user's layout.
                if (!controller.FOC.Enable && colFOCQty.Visible)
                    colFOCQty.Visible = false;
                colFOCQty.OptionsColumn.ShowInCustomizationForm = controller.FOC.Enable;

                colBatchNo.VisibleIndex = controller.BatchNo.Enable ? myBatchNoVisibleIndex : -1;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;
                
                if (!controller.SerialNo.Enable && colSerialNoList.Visible)
                    colSerialNoList.Visible = false;
                colSerialNoList.OptionsColumn.ShowInCustomizationForm = controller.SerialNo.Enable;

                // The express edition shows the user UOM column at position 4 with the caption
                // "UOM" and removes the plain UOM column entirely.
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
                {
                    colUserUOM.VisibleIndex = 4;
                    colUserUOM.Caption = "UOM";

                    colUOM.VisibleIndex = -1;
                    colUOM.OptionsColumn.ShowInCustomizationForm = false;
                }
            }

            if (packageLayoutUpdate)
            {
                if (!controller.Project.Enable && colDetailProjNo.Visible)
                    colDetailProjNo.Visible = false;
                colDetailProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

                if (!controller.Department.Enable && colDetailDeptNo.Visible)
                    colDetailDeptNo.Visible = false;
                colDetailDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

                colDetailBatchNo.Visible = controller.BatchNo.Enable;
                colDetailBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;
            }

            // Price columns follow the access-right timestamp, which is compared against the same
            // layouts as the module timestamp.
            long accessRightUpdate = dbReg.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.AccessRightLastUpdate());
            bool priceVisibleChange = (accessRightUpdate > myGridLayout.LastUpdate) || (accessRightUpdate == 0 && myGridLayout.LastUpdate == 0);
            bool packagePriceVisibleChange = (accessRightUpdate > myPackageGridLayout.LastUpdate) || (accessRightUpdate == 0 && myPackageGridLayout.LastUpdate == 0);

            if (priceVisibleChange)
            {
                colUnitPrice.Visible = isPriceVisible;
                if (!isPriceVisible && colSmallestUnitPrice.Visible)
                    colSmallestUnitPrice.Visible = false;
                colDiscount.Visible = isPriceVisible;
                if (!isPriceVisible && colDiscountAmt.Visible)
                    colDiscountAmt.Visible = false;
                colSubTotal.Visible = isPriceVisible;
                if (!isPriceVisible && colSubTotalExTax.Visible)
                    colSubTotalExTax.Visible = false;

                colCNAmt.Visible = isPriceVisible;

                colUnitPrice.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                colSmallestUnitPrice.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                colDiscount.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                colDiscountAmt.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                colSubTotal.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                colCNAmt.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
            }
            if (packagePriceVisibleChange)
            {
                colDetailUnitPrice.Visible = isPriceVisible;
                colDetailUnitPrice.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                colDetailCNAmt.Visible = isPriceVisible;
                colDetailCNAmt.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
            }

            // Tax columns depend on both price visibility and the tax-type setting, so they are
            // recomputed when either check fired. Tax amounts need both price and tax type to be
            // visible.
            if (layoutUpdate || priceVisibleChange)
            {
                colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable && isPriceVisible;
                if (!isPriceVisible && colLocalSubTotal.Visible)
                    colLocalSubTotal.Visible = false;

                colTaxType.Visible = isTaxTypeVisible;
                colTaxRate.Visible = isTaxTypeVisible;
                colTax.Visible = isPriceVisible && isTaxTypeVisible;

                colSubTotalExTax.Visible = isPriceVisible && isTaxTypeVisible;
                colSubTotalWithTax.Visible = isPriceVisible && isTaxTypeVisible;

                // These amount columns are forced hidden only when both price and tax type are
                // off. In other cases their visibility is left as it is, while customization
                // access below still needs both.
                if (!isPriceVisible && !isTaxTypeVisible && colTaxableAmt.Visible)
                    colTaxableAmt.Visible = false;
                if (!isPriceVisible && !isTaxTypeVisible && colTaxAdjustment.Visible)
                    colTaxAdjustment.Visible = false;

                if (!isPriceVisible && !isTaxTypeVisible && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colLocalTax.Visible)
                    colLocalTax.Visible = false;
                if (!isPriceVisible && !isTaxTypeVisible && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colLocalTaxAdjustment.Visible)
                    colLocalTaxAdjustment.Visible = false;

                colTaxType.OptionsColumn.ShowInCustomizationForm = isTaxTypeVisible;
                colTaxRate.OptionsColumn.ShowInCustomizationForm = isTaxTypeVisible;
                colTax.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible);
                colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible);
                colSubTotalWithTax.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible);
                colTaxableAmt.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible);
                colTaxAdjustment.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible);
                colLocalTax.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable);
                colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable);
                this.ToggleLandedCost();

                if (myGridLayout != null)
                {
                    myGridLayout.SaveDefaultLayoutAndCaption();
                }
            }

            if (packageLayoutUpdate || packagePriceVisibleChange)
            {
                colDetailTaxType.Visible = isTaxTypeVisible;
                colDetailTaxType.OptionsColumn.ShowInCustomizationForm = isTaxTypeVisible;
                colDetailTaxRate.Visible = isTaxTypeVisible;
                colDetailTaxRate.OptionsColumn.ShowInCustomizationForm = isTaxTypeVisible;
                colDetailTax.Visible = isPriceVisible && isTaxTypeVisible;
                colDetailTax.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible);
                colDetailTaxableAmt.Visible = isPriceVisible && isTaxTypeVisible;
                colDetailTaxableAmt.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible);
                colDetailTaxAdjustment.Visible = isPriceVisible && isTaxTypeVisible;
                colDetailTaxAdjustment.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible);

                if (!isPriceVisible && !isTaxTypeVisible && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colDetailLocalTax.Visible)
                    colDetailLocalTax.Visible = false;
                colDetailLocalTax.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable);

                if (!isPriceVisible && !isTaxTypeVisible && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colDetailLocalTaxAdjustment.Visible)
                    colDetailLocalTaxAdjustment.Visible = false;
                colDetailLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = (isPriceVisible && isTaxTypeVisible && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable);
                this.ToggleLandedCost();
                if (myPackageGridLayout != null)
                {
                    myPackageGridLayout.SaveDefaultLayoutAndCaption();
                }
                // Resetting the package view options restores their defaults, so the group panel
                // has to be hidden again afterwards.
                this.gvPackageDetail.OptionsView.Reset();
                this.gvPackageDetail.OptionsView.ShowGroupPanel = false;
            }


            // The package level is added when the module is on or when the note already has
            // package rows, so existing packages stay viewable. Clearing the nodes first stops the
            // level from being added twice on repeated calls.
            if (controller.ItemPackage.Enable || (myGoodsReceivedNote != null && myGoodsReceivedNote.DataTablePackageDetail.Rows.Count > 0))
            {

                gridControlDetail.LevelTree.Nodes.Clear();
                this.gridControlDetail.LevelTree.Nodes.Add("PackageDetailRelationship", gvPackageDetail);
                gvDetail.OptionsView.ShowDetailButtons = true;
            }
            else
            {
                gridControlDetail.LevelTree.Nodes.Clear();
                gvDetail.OptionsView.ShowDetailButtons = false;
            }
            // Unlike the grid level, the package button, the stored flag and barcode package
            // scanning follow only the module setting.
            sbtnItemPackage.Visible = controller.ItemPackage.Enable;
            myIsItemPackageEnable = controller.ItemPackage.Enable;
            scanBarcodeControl1.EnableItemPackage = controller.ItemPackage.Enable;

            // Footer totals hide with prices; the tax panel also needs tax type, and the local
            // total needs multi-currency.
            panelTotal.Visible = isPriceVisible;
            panelFooter4_Tax.Visible = isPriceVisible && isTaxTypeVisible;
            panelNetTotal.Visible = isPriceVisible;
            panelLocalNetTotal.Visible = isPriceVisible && controller.MultiCurrency.Enable;

            lblPurchaseLocation.Visible = controller.MultiLocationStock.Enable;
            lookUpEdit_PurchaseLocation.Visible = controller.MultiLocationStock.Enable;

            // The flag is stored before the focused-row handler is run by hand with the same old
            // and new handle, so row-dependent controls are recalculated using the new setting.
            // Negative handles, meaning no data row is focused, are skipped.
            this.myIsSerialNoEnable = controller.SerialNo.Enable;
            if (gvDetail.FocusedRowHandle >= 0)
            {
                this.gvDetail_FocusedRowChanged(null, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
    



            // These adjustments run on every call, whatever the layout timestamps say.
            ToTaxCurrencyRateAdjustment();
            FooterAdjustment();
            ShowDocNoFormatLookupEdit();
        }
    }
}

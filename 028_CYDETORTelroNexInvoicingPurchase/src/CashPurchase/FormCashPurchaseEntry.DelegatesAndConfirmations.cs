/*
 * Connects the cash purchase entry form to its document object, myCashPurchase, and adjusts the
 * form's controls for the current settings. It creates MRU history helpers for the description,
 * reference and four remark editors. It subscribes form handlers to the events the document
 * raises, and UnlinkDelegate removes them again. It shows serial number dialogs one at a time:
 * requests arrive through BeginInvoke and share myLockSerialNumFormEvent and
 * mySerialNumDtlKeyList. Grid columns and footer panels are shown or hidden by enabled modules,
 * the cost-viewing right and the tax setting, but grid changes are only made when the registry's
 * module or access-right timestamp is newer than the saved layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.Application;
using DevExpress.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.PlugIn;
using CYDETOR.TelroNex.Document;
using System.Linq;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    public partial class FormCashPurchaseEntry : DevExpress.XtraEditors.XtraForm
    {
        #region MRU

        /// <summary>
        /// One MRU history helper per free-text editor. InitMRUHelper creates them and
        /// SaveMRUHelper persists them, so SaveMRUHelper must not run first: the description and
        /// reference helpers are used without a null check.
        /// </summary>
        private MRUHelper myMRUHelperDescription;
        private MRUHelper myMRUHelperRef;
        private MRUHelper myMRUHelperRemark1;
        private MRUHelper myMRUHelperRemark2;
        private MRUHelper myMRUHelperRemark3;
        private MRUHelper myMRUHelperRemark4;

        /// <summary>
        /// Reads myRemarkNameEntity, so InitRemark has to run before this method or the
        /// IsRemarkSupportMRU calls fail on a null reference.
        /// </summary>
        private void InitMRUHelper()
        {
            // Each helper is given its own numeric id together with the editor's Properties. The
            // ids run 340 to 345 in field order and must stay distinct per editor.
            myMRUHelperDescription = MRUHelper.Create(myDBSetting, 340, mruEditDescription.Properties);
            myMRUHelperRef = MRUHelper.Create(myDBSetting, 341, mruEdit_Ref.Properties);
            myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 342, mruEdit_Remark1.Properties);
            // A remark that does not support MRU still gets a helper, but its drop-down items are
            // cleared so the editor shows no history list.
            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
                mruEdit_Remark1.Properties.Items.Clear();
            myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 343, mruEdit_Remark2.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
                mruEdit_Remark2.Properties.Items.Clear();
            myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 344, mruEdit_Remark3.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
                mruEdit_Remark3.Properties.Items.Clear();
            myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 345, mruEdit_Remark4.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
                mruEdit_Remark4.Properties.Items.Clear();
        }

        /// <summary>
        /// Description and reference history are always saved. A remark's history is saved only
        /// when that remark supports MRU and its helper exists.
        /// </summary>
        private void SaveMRUHelper()
        {
            myMRUHelperDescription.SaveMRUItems();
            myMRUHelperRef.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(1) && myMRUHelperRemark1 != null)
                myMRUHelperRemark1.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(2) && myMRUHelperRemark2 != null)
                myMRUHelperRemark2.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(3) && myMRUHelperRemark3 != null)
                myMRUHelperRemark3.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(4) && myMRUHelperRemark4 != null)
                myMRUHelperRemark4.SaveMRUItems();
        }
        #endregion

        #region Delegate
        /// <summary>
        /// Subscribes the form and a few shared static handlers to the document's events, so the
        /// document can ask the UI for confirmations, grid update bracketing, undo pausing and
        /// serial number entry. Calling it twice without UnlinkDelegate in between would attach
        /// every handler twice and show each prompt twice.
        /// </summary>
        private void InitDelegate()
        {
            myCashPurchase.GridBeginUpdateEvent += new BeginGridUpdateEventHandler(GridBeginUpdate);
            myCashPurchase.GridEndUpdateEvent += new EndGridUpdateEventHandler(GridEndUpdate);
            myCashPurchase.ReloadInquiryUserControlEvent += new ReloadInquiryUserControlEventHandler(ReloadInquiryUserControl);

            myCashPurchase.InvalidAccountNoEvent += new InvalidAccountNoEventHandler(InvalidAccountNo);
            myCashPurchase.ConfirmChangeEvent += new ConfirmChangeEventHandler(ConfirmChange);
            myCashPurchase.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(FormViolateCreditLimit.DefaultCreditLimitControlEvent);
            myCashPurchase.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(FormViolateOverdueLimit.DefaultOverdueLimitControlEvent);
            myCashPurchase.ErrorOccurDuringTransferEvent += new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            myCashPurchase.ConfimUpdatePriceBookRulesEvent += new ConfimUpdatePriceBookRulesEventHandler(ConfirmUpdateDetailByPriceBook);
            myCashPurchase.ConfirmOverTransferedQtyEvent += new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            myCashPurchase.ConfirmOverPaymentEvent += new ConfirmOverPaymentEventHandler(ConfirmOverPayment);
            myCashPurchase.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myCashPurchase.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myCashPurchase_ShowSerialNumberEntryFormEvent);
            myCashPurchase.ConfirmNotSameMainAddressEvent += new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            myCashPurchase.ConfirmInactiveItemCodeEvent += new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            myCashPurchase.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            // The tax-change confirmation is attached to Command only when no handler is present
            // yet, so repeated calls do not stack it. UnlinkDelegate never detaches it.
            if (!myCashPurchase.Command.IsConfirmChangeTaxTransFormEventExist())
                myCashPurchase.Command.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
            myCashPurchase.PauseUndoEvent += new CYDETOR.Application.PauseUndoDelegate(PauseUndo);
            myCashPurchase.ResumeUndoEvent += new ResumeUndo2Delegate(ResumeUndo);
            myCashPurchase.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myCashPurchase.GeneralConfirmationEvent += new GeneralConfirmationEventHandler(Confirmation);
        }

        /// <summary>
        /// Detaches the handlers attached in InitDelegate. A newly constructed delegate removes the
        /// earlier subscription because delegate equality compares target and method, not instance.
        /// </summary>
        private void UnlinkDelegate()
        {
            myCashPurchase.GridBeginUpdateEvent -= new BeginGridUpdateEventHandler(GridBeginUpdate);
            myCashPurchase.GridEndUpdateEvent -= new EndGridUpdateEventHandler(GridEndUpdate);
            myCashPurchase.ReloadInquiryUserControlEvent -= new ReloadInquiryUserControlEventHandler(ReloadInquiryUserControl);

            myCashPurchase.InvalidAccountNoEvent -= new InvalidAccountNoEventHandler(InvalidAccountNo);
            myCashPurchase.ConfirmChangeEvent -= new ConfirmChangeEventHandler(ConfirmChange);
            myCashPurchase.ViolateCreditLimitEvent -= new ViolateCreditLimitEventHandler(FormViolateCreditLimit.DefaultCreditLimitControlEvent);
            myCashPurchase.ViolateOverdueLimitEvent -= new ViolateOverdueLimitEventHandler(FormViolateOverdueLimit.DefaultOverdueLimitControlEvent);
            myCashPurchase.ErrorOccurDuringTransferEvent -= new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            myCashPurchase.ConfimUpdatePriceBookRulesEvent -= new ConfimUpdatePriceBookRulesEventHandler(ConfirmUpdateDetailByPriceBook);
            myCashPurchase.ConfirmOverTransferedQtyEvent -= new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            myCashPurchase.ConfirmOverPaymentEvent -= new ConfirmOverPaymentEventHandler(ConfirmOverPayment);
            myCashPurchase.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myCashPurchase.ConfirmNotSameMainAddressEvent -= new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            myCashPurchase.ConfirmInactiveItemCodeEvent -= new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            myCashPurchase.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            myCashPurchase.PauseUndoEvent -= new CYDETOR.Application.PauseUndoDelegate(PauseUndo);
            myCashPurchase.ResumeUndoEvent -= new ResumeUndo2Delegate(ResumeUndo);
            myCashPurchase.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myCashPurchase.GeneralConfirmationEvent -= new GeneralConfirmationEventHandler(Confirmation);
        }

        /// <summary>
        /// The button is visible only when all four conditions hold. For example, an item with
        /// serial numbers on a document dated before the start date gets no button, even with stock
        /// posting and serial numbers enabled.
        /// </summary>
        private void ToggleSerialNumberButtonVisibility(string itemCode)
        {
            sbtnSerialNo.Visible = myCashPurchase.PostToStock
                && myIsSerialNoEnable
                && InvoicingHelper.HasSerialNo(myDBSetting, itemCode)
                && !myIsBeforeStartDate;
        }

        /// <summary>
        /// The document raises this event while it is still processing. BeginInvoke posts the real
        /// work to the form's message queue, so the dialog opens after the current call stack has
        /// returned.
        /// </summary>
        private void myCashPurchase_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), new object[] { dtlKey });
        }

        
        /// <summary>
        /// Allows only one serial number dialog at a time. If a request arrives while the flag is
        /// set (for example, a queued BeginInvoke processed inside the open modal dialog's message
        /// loop), its key is added once to mySerialNumDtlKeyList and replayed later in arrival
        /// order.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {

            if (myLockSerialNumFormEvent == false)
            {
                myLockSerialNumFormEvent = true;

                // DtlKey is looked up by primary key, first among normal detail rows and then
                // among package detail rows. A key found in neither table shows nothing.
                DataRow row = myCashPurchase.DataTableDetail.Rows.Find(dtlKey);
                if (row == null)
                {
                    row = myCashPurchase.DataTablePackageDetail.Rows.Find(dtlKey);
                   
                }

                if (row != null)
                {
                    // The same args object goes to both the form-level and the document-level
                    // script. Either one can set Handled, and then the built-in dialog is skipped.
                    BeforePromptSerialNumberEntryEventArgs beforePromptArgs = new BeforePromptSerialNumberEntryEventArgs(this, myCashPurchase, dtlKey);
                    myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new System.Type[] { beforePromptArgs.GetType() }, new object[] { beforePromptArgs });
                    myCashPurchase.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new System.Type[] { beforePromptArgs.GetType() }, new object[] { beforePromptArgs });
                    if (!beforePromptArgs.Handled && !myIsBeforeStartDate)
                    {
                        // Rows from any source other than "GR" always get the dialog. A row from
                        // "GR" gets it only when FullTransferOption is blank: for example,
                        // FromDocType "GR" with a non-blank FullTransferOption is skipped.
                        if (string.Compare(row["FromDocType"].ToString(), "GR") != 0 || row["FullTransferOption"].ToString().Trim().Length == 0)
                        {
                            ShowSerialNumberEntryForm(row);
                        }
                    }
                }
                                               
                // Queued keys are drained one per pass, even when the current key had no row. Each
                // next key is posted, not called directly, so every dialog starts on a fresh
                // message.
                if (mySerialNumDtlKeyList.Count > 0)
                {
                    long nextDtlKey = mySerialNumDtlKeyList[0];
                    mySerialNumDtlKeyList.Remove(nextDtlKey);
                    BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), new object[] { nextDtlKey });
                }
                
                // The flag is cleared after the next key is posted. The posted call runs only
                // later, so it finds the flag cleared and is not re-queued.
                myLockSerialNumFormEvent = false;
            }
            else
            {
                // A key that is already waiting is not added again, so repeated requests for the
                // same line open its dialog only once.
                if (!mySerialNumDtlKeyList.Contains(dtlKey))
                {
                    mySerialNumDtlKeyList.Add(dtlKey);
                }
            }
        }

        /// <summary>
        /// Opens the serial number dialog for one detail row. In Add or Edit mode it then writes
        /// the resulting quantity and serial number list back into the row.
        /// </summary>
        private void ShowSerialNumberEntryForm(System.Data.DataRow dr) 
        {
            if (dr == null)
                return;
            // SmallestQty is a decimal and is turned into a whole count with
            // System.Convert.ToInt64, which rounds to the nearest integer with ties to even. For
            // example, 2.5 becomes 2 and 3.5 becomes 4.
            long qty = System.Convert.ToInt64(CYDETOR.Data.Convert.ToDecimal(dr["SmallestQty"]));
            long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
            DBInt64 docDtlKey = CYDETOR.Data.Convert.ToDBInt64(dr["FromDocDtlKey"]);
            string fromDocType = dr["FromDocType"].ToString();
            bool needToUpdateQty = true;
            bool isQtyPositive = true;
            bool isPostToStock = true;
            if (fromDocType == "GR")
            {
                // For a row transferred from a goods received note, looks up whether that source
                // document posts to stock, through the GRDTL line it came from. When the query
                // returns null, isPostToStock stays true.
                object objPostToStock = myDBSetting.ExecuteScalar("Select PostToStock From GR Where DocKey = (Select DocKey From GRDTL Where DtlKey=?)", new object[] { CYDETOR.Data.Convert.ToInt64(dr["FromDocDtlKey"]) });
                if (objPostToStock != null)
                    isPostToStock = CYDETOR.Data.Convert.TextToBoolean(objPostToStock);
            }
            // The transfer variant is used only when the row has a source line key, comes from
            // "GR" and that source posts to stock. Every other row uses the plain entry form,
            // which also gets the batch number and both detail tables.
            if (docDtlKey.HasValue && fromDocType == "GR" && isPostToStock) // Can transfer from GR
            {
                using (FormSerialNumberEntryForTransfer frm = new FormSerialNumberEntryForTransfer(myDBSetting, "CP", myCashPurchase.DocKey, dtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString(), qty, myCashPurchase.DataTableSerialNo, myCashPurchase.Action == Action.View, (long)docDtlKey, Localization.Localizer.GetString(CashPurchaseStringId.SNTransferFromGoodsReceivedNote)))
                {
                    frm.ShowDialog(this);
                    needToUpdateQty = frm.NeedToUpdateQty;
                    isQtyPositive = frm.QtyIsPostive;
                }
            }
            else // Cannot Transfer from GR
            {
                using (FormSerialNumberEntry frm = new FormSerialNumberEntry(myDBSetting, "CP", myCashPurchase.DocKey, dtlKey, myCashPurchase.DataTableSerialNo, dr["BatchNo"].ToString(), dr["ItemCode"].ToString(), dr["Description"].ToString(), qty, myCashPurchase.Action == Action.View, myCashPurchase.DataTableDetail, myCashPurchase.DataTablePackageDetail))
                {
                    frm.ShowDialog(this);
                    needToUpdateQty = frm.NeedToUpdateQty;
                    isQtyPositive = frm.QtyIsPostive;
                }
            }

            // Qty is recalculated only when the document is editable and the dialog reports that
            // the quantity needs updating. Qty and SubQty become the serial number count divided
            // by the row's Rate, then rounded. For example, 12 serial numbers with Rate 6 give 2,
            // or -2 when the dialog reports a non-positive quantity. A Rate of 0 raises
            // DivideByZeroException from the decimal division.
            if ((myCashPurchase.Action == Action.Add || myCashPurchase.Action == Action.Edit) 
                && needToUpdateQty)
            {
                long snCount = myCashPurchase.GetSerialNumberCount(dtlKey);
                                
                if (!isQtyPositive)
                    snCount = -snCount;
                decimal rate = CYDETOR.Data.Convert.ToDecimal(dr["Rate"]);
                dr["Qty"] = myDecimalSetting.RoundQuantity(snCount / rate);
                dr["SubQty"] = myDecimalSetting.RoundQuantity(snCount / rate);
            }

            // The SerialNoList memo is rebuilt on every edit, even when the quantity was left
            // unchanged.
            if (myCashPurchase.Action == Action.Add || myCashPurchase.Action == Action.Edit)
            {
                dr["SerialNoList"] = SerialNumberHelper.GenerateSNMemoString(myCashPurchase.DataTableSerialNo, dtlKey);
            }
        }

        /// <summary>
        /// Backs GeneralConfirmationEvent: shows the message text from the document as a
        /// confirmation and returns the user's answer.
        /// </summary>
        private bool Confirmation(string msg)
        {
            return AppMessage.ShowConfirmMessage(msg);
        }
                
        private bool ConfirmNotSameMainAddress() 
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_CashPurchaseAddressNotSame));
        }

        /// <summary>
        /// The list supplied by the document is inserted into the localized message, so the user
        /// sees which inactive item codes are involved.
        /// </summary>
        private bool ConfirmInactiveItemCode(string list)
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_InactiveItemCode, list));
        }

        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_ApplyDefaultTaxLogic));
        }

        private bool ConfirmUpdateDetailByPriceBook()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_UpdateUnitPriceAndDiscount));
        }

        /// <summary>
        /// Asks whether an existing line may be changed after the document has been transferred. It
        /// returns true without a prompt when warnings are switched off, the row is new, or the
        /// field is UOM or Qty. When the user ticks "do not show again", isShowChangeWarning is
        /// passed back as false through the ref parameter, so later calls return true at once.
        /// </summary>
        private bool ConfirmChange(DataRow row, ref bool isShowChangeWarning, string fieldName)
        {
            if (!isShowChangeWarning)
                return true;

            if (row.RowState == DataRowState.Added)
                return true;

            if (fieldName == "UOM" || fieldName == "Qty")
                return true;

            bool isConfirmOK = false;
            if (myCashPurchase.MasterRow["ToDocType"] == DBNull.Value && myCashPurchase.MasterRow["ToDocKey"] == DBNull.Value)
            {
                // When the document was not transferred onward, the prompt appears only if this
                // line was partially transferred. Otherwise the change is allowed without asking.
                if (DocumentTransferHelper.IsCPPartialTransfered(myDBSetting, CYDETOR.Data.Convert.ToInt64(row["DtlKey"])))
                {
                    using (FormConfirmModify frm = new FormConfirmModify(Localizer.GetString(InvoicingStringId.ConfirmMessage_ItemTransferred)))
                    {
                        DialogResult res = frm.ShowDialog();
                        isShowChangeWarning = !frm.IsNoShowThisMessageAgain;
                        // Only an explicit Yes allows the change. No, or closing the dialog,
                        // returns false.
                        isConfirmOK = (res == DialogResult.Yes);
                    }
                }
                else
                    return true;
            }
            else
            {
                string docType = DocumentType.DocTypeToString(myCashPurchase.MasterRow["ToDocType"].ToString());
                using (FormConfirmModify frm = new FormConfirmModify(Localizer.GetString(InvoicingStringId.ConfirmMessage_DebitNoteIssued, docType)))
                {
                    DialogResult res = frm.ShowDialog();
                    isShowChangeWarning = !frm.IsNoShowThisMessageAgain;
                    isConfirmOK = (res == DialogResult.Yes);
                }
            }

            return isConfirmOK;
        }

        private bool ConfirmOverPayment()
        {
            // Unlike the other prompts, this one passes the form as owner of the message box.
            return AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashPurchaseStringId.ConfirmMessage_PaymentAmountLargerThanTotalAmount));
        }

        /// <summary>
        /// The creditor can be changed only while the document has no payment and no current detail
        /// row came from another document. CurrentRows leaves out deleted rows, so deleting every
        /// transferred line makes the change possible again.
        /// </summary>
        private bool CanChangeCreditor()
        {
            if (myCashPurchase.HasPayment())
                return false;

            if (myCashPurchase.DataTableDetail.Select("FromDocType IS NOT NULL", "", DataViewRowState.CurrentRows).Length != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Adjusts grid columns, package grid columns, footer panels and feature buttons for the
        /// licensed modules, the user's rights and the tax setting. Column changes are made only
        /// when the registry timestamps say the saved layouts are out of date. Buttons, panels and
        /// flags are set on every call.
        /// </summary>
        private void SetModuleFeatureAndControlAccessRight(ModuleController controller)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);


            // Cost figures may be seen in the Express edition, when POS stock is enabled but
            // Purchase is not, or when the user has the SYS_BHV_VIEW_COST access right.
            bool hasShowCostPermission = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has || ((CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable) || myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"));
            
            
            bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

            long lastModuleUpdate = registry.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.ModuleLastUpdate());
            // Module-driven column changes are made when the module timestamp is newer than the
            // saved layout, or when both are 0. For example, module 500 and layout 400 means
            // update. Module 0 and layout 400 means keep the user's layout.
            bool gridLayoutUpdateRequired = lastModuleUpdate > myGridLayout.LastUpdate || (lastModuleUpdate == 0 && myGridLayout.LastUpdate == 0);
            bool packageGridUpdateRequired = lastModuleUpdate > myPackageGridLayout.LastUpdate || (lastModuleUpdate == 0 && myPackageGridLayout.LastUpdate == 0);

            if (gridLayoutUpdateRequired)
            {
                // A VisibleIndex of -1 hides a column. When a module is enabled, its column goes
                // back to the position stored in the matching field.
                colForConsignment.VisibleIndex = controller.Consignment.Enable ? myColConsignmentVisibleIndex : -1;
                colForConsignment.OptionsColumn.ShowInCustomizationForm = controller.Consignment.Enable;
                colLocation.VisibleIndex = controller.MultiLocationStock.Enable ? myColLocationVisibleIndex : -1;
                colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;
                colProjNo.VisibleIndex = controller.Project.Enable ? myColProjNoVisibleIndex : -1;
                colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
                colDeptNo.VisibleIndex = controller.Department.Enable ? myColDeptNoVisibleIndex : -1;
                colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

                // Some columns are only hidden when their module is off and are never made visible
                // here, so the user's own choice stands while the module is on.
                if (!controller.FOC.Enable && colFOCQty.Visible)
                    colFOCQty.Visible = false;
                colFOCQty.OptionsColumn.ShowInCustomizationForm = controller.FOC.Enable;

                colBatchNo.VisibleIndex = controller.BatchNo.Enable ? myColBatchNoVisibleIndex : -1;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;

                if (!controller.SerialNo.Enable && colSerialNoList.Visible)
                    colSerialNoList.Visible = false;
                colSerialNoList.OptionsColumn.ShowInCustomizationForm = controller.SerialNo.Enable;                

                // The Express edition shows the UserUOM column at position 4 with the caption
                // "UOM" instead of the UOM column, and removes the UOM column from the
                // customization form.
                if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
                {
                    colUserUOM.VisibleIndex = 4;
                    colUserUOM.Caption = "UOM";
                    colUOM.VisibleIndex = -1;
                    colUOM.OptionsColumn.ShowInCustomizationForm = false;
                }


            }

            if (packageGridUpdateRequired)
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

            // The same timestamp rule, this time driven by changes to access rights, decides
            // whether the cost columns are reapplied.
            long lastAccessRightUpdate = registry.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.AccessRightLastUpdate());
            bool gridUpdateRequired_AccessRight = lastAccessRightUpdate > myGridLayout.LastUpdate || (lastAccessRightUpdate == 0 && myGridLayout.LastUpdate == 0);
            bool packageGridUpdateRequired_AccessRight = lastAccessRightUpdate > myPackageGridLayout.LastUpdate || (lastAccessRightUpdate == 0 && myPackageGridLayout.LastUpdate == 0);
         
            if (gridUpdateRequired_AccessRight)
            {
                // Price, discount, subtotal and amount columns follow the cost permission
                // directly. Their companion columns are only hidden here, never made visible.
                colUnitPrice.Visible = hasShowCostPermission;
                if (!hasShowCostPermission && colSmallestUnitPrice.Visible)
                    colSmallestUnitPrice.Visible = false;
                colDiscount.Visible = hasShowCostPermission;
                if (!hasShowCostPermission && colDiscountAmt.Visible)
                    colDiscountAmt.Visible = false;
                colSubTotal.Visible = hasShowCostPermission;
                if (!hasShowCostPermission && colSubTotalExTax.Visible)
                    colSubTotalExTax.Visible = false;
                colCNAmt.Visible = hasShowCostPermission;
            

                
                colUnitPrice.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission;
                colSmallestUnitPrice.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission;
                colDiscount.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission;
                colDiscountAmt.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission;
                colSubTotal.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission;
                colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission;
                colCNAmt.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission;
            }

            if (packageGridUpdateRequired_AccessRight)
            {
                colDetailUnitPrice.Visible = hasShowCostPermission;
                colDetailUnitPrice.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission;
                colDetailCNAmt.Visible = hasShowCostPermission;
                colDetailCNAmt.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission;
            }

            
            
            
            // Tax columns depend on both the tax setting and the cost permission, so they are
            // reapplied when either the module check or the access-right check calls for it.
            if (gridLayoutUpdateRequired || gridUpdateRequired_AccessRight)
            {
                colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable & hasShowCostPermission;
                if (!hasShowCostPermission && colLocalSubTotal.Visible)
                    colLocalSubTotal.Visible = false;

                colTaxType.Visible = useTaxType;
                colTaxRate.Visible = useTaxType;
                colTax.Visible = hasShowCostPermission && useTaxType;
                colSubTotalExTax.Visible = hasShowCostPermission && useTaxType;
                colSubTotalWithTax.Visible = hasShowCostPermission && useTaxType;
                // Taxable amount and tax adjustment are hidden only when both cost permission and
                // tax type are off. They stay out of the customization form unless both are on.
                if (hasShowCostPermission == false && useTaxType == false && colTaxableAmt.Visible)
                    colTaxableAmt.Visible = false;
                if (hasShowCostPermission == false && useTaxType == false && colTaxAdjustment.Visible)
                    colTaxAdjustment.Visible = false;
                if (!useTaxType && colTaxPermitNo.Visible)
                    colTaxPermitNo.Visible = false;
                // Local tax columns are hidden only when cost permission, tax type and
                // multi-currency are all off.
                if (hasShowCostPermission == false && !useTaxType && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false && colLocalTax.Visible)
                    colLocalTax.Visible = false;
                if (hasShowCostPermission == false && useTaxType == false && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false && colLocalTaxAdjustment.Visible)
                    colLocalTaxAdjustment.Visible = false;
                
                colTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTax.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType;
                colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType;
                colSubTotalWithTax.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType;
                colTaxableAmt.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType;
                colTaxAdjustment.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType;
                colTaxPermitNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
                colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;

            
                // The adjusted layout is saved as the new default only after all column changes,
                // including the landed cost toggle, so the default includes them.
                ToggleLandedCost();

                if (myGridLayout != null)
                    myGridLayout.SaveDefaultLayoutAndCaption();
            }

            if (packageGridUpdateRequired || packageGridUpdateRequired_AccessRight)
            {
                colDetailTaxType.Visible = useTaxType;
                colDetailTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colDetailTaxRate.Visible = useTaxType;
                colDetailTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colDetailTax.Visible = hasShowCostPermission && useTaxType;
                colDetailTax.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType;
                colDetailTaxableAmt.Visible = hasShowCostPermission && useTaxType;
                colDetailTaxableAmt.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType;
                colDetailTaxAdjustment.Visible = hasShowCostPermission && useTaxType;
                colDetailTaxAdjustment.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType;
                if (!useTaxType && colDetailTaxPermitNo.Visible)
                    colDetailTaxPermitNo.Visible = false;
                colDetailTaxPermitNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
                if (hasShowCostPermission == false && useTaxType == false && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false && colDetailLocalTax.Visible)
                    colDetailLocalTax.Visible = false;
                colDetailLocalTax.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
                if (hasShowCostPermission == false && useTaxType == false && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false && colDetailLocalTaxAdjustment.Visible)
                    colDetailLocalTaxAdjustment.Visible = false;
                colDetailLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = hasShowCostPermission && useTaxType && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;

                
                ToggleLandedCost();

                if (myPackageGridLayout != null)
                    myPackageGridLayout.SaveDefaultLayoutAndCaption();


                // Resetting OptionsView restores the package view's default display options, and
                // the group panel is then switched off again.
                gvPackageDetail.OptionsView.Reset();
                gvPackageDetail.OptionsView.ShowGroupPanel = false;
            }

            // The package detail level is attached when the ItemPackage module is enabled or the
            // document already has package rows, so existing packages can still be expanded when
            // the module is off.
            if (controller.ItemPackage.Enable || (myCashPurchase != null && myCashPurchase.DataTablePackageDetail.Rows.Count > 0))
            {
                gridControlDetail.LevelTree.Nodes.Clear();
                gridControlDetail.LevelTree.Nodes.Add("PackageDetailRelationship", gvPackageDetail);
                gvDetail.OptionsView.ShowDetailButtons = true;
            }
            else
            {
                gridControlDetail.LevelTree.Nodes.Clear();
                gvDetail.OptionsView.ShowDetailButtons = false;
            }

            sbtnItemPackage.Visible = controller.ItemPackage.Enable;
            myIsItemPackageEnable = controller.ItemPackage.Enable;

            scanBarcodeControl1.EnableItemPackage = controller.ItemPackage.Enable;
            
            // Footer totals follow the cost permission. The tax footer also needs tax type, and
            // the local net total also needs multi-currency.
            panelTotal.Visible = hasShowCostPermission;
            panelFooter4_Tax.Visible = hasShowCostPermission && useTaxType;
            panelNetTotal.Visible = (hasShowCostPermission);
            panelLocalNetTotal.Visible = (hasShowCostPermission) && controller.MultiCurrency.Enable;
            // Outstanding is hidden while a new document is being added, and also when
            // myCashPurchase is not yet set.
            lblOutstanding.Visible = (hasShowCostPermission) && myCashPurchase != null && myCashPurchase.Action != Action.Add;
            edtOutstanding.Visible = (hasShowCostPermission) && myCashPurchase != null && myCashPurchase.Action != Action.Add;

            lblPurchaseLocation.Visible = controller.MultiLocationStock.Enable;
            lookUpEdit_PurchaseLocation.Visible = controller.MultiLocationStock.Enable;

            // myIsSerialNoEnable must be set before the focused-row refresh below, because the
            // serial number button's visibility reads it.
            myIsSerialNoEnable = controller.SerialNo.Enable;

            // Re-runs the focused-row handler with an unchanged row handle, so controls that
            // depend on the current line reflect the new module settings. It is skipped when no
            // data row has focus.
            if (gvDetail.FocusedRowHandle >= 0)
            {
                gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            ToTaxCurrencyRateAdjustment();
            FooterAdjustment();

            ShowDocNoFormatLookupEdit();
        }

        /// <summary>
        /// Loads the remark definitions for document type "CP". myRemarkNameEntity must be set
        /// before InitMRUHelper or SaveMRUHelper runs.
        /// </summary>
        private void InitRemark()
        {
            myRemarkName = RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("CP");
        }
        #endregion
    }
}

/*
 * Handles serial-number entry for cash-sale detail rows, a set of yes/no confirmation prompts,
 * batched grid repainting, pausing of undo capture, and binding of the master record's columns to
 * the form's editors. Serial-number requests from the cash-sale object are posted to the UI
 * message queue with BeginInvoke. A lock flag plus a pending-key list makes them open one dialog
 * at a time. After the dialog closes, in add or modify mode the row's quantity and serial-number
 * memo are rewritten from the serial-number table. GridBeginUpdate and GridEndUpdate share a stack
 * and must be called in pairs, and PauseUndo and ResumeUndo likewise bracket bulk edits and switch
 * auto-save off and back on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;

using AggregateException = System.AggregateException;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SerialNumber2;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Opens the serial-number dialog for one detail or package-detail row, then writes the
        /// resulting count back into the row's Qty, SubQty and SerialNoList.
        /// ShowSerialNumberEntryFormEvent is what normally reaches this method.
        /// </summary>
        private void ShowSerialNumberEntryForm(DataRow dr)
        {
            if (dr == null)
                return;

            long dtlKey = Convert.ToInt64(dr["DtlKey"]);
            // SmallestQty is read as a decimal and converted to long, which rounds to the nearest
            // whole number with ties to even, so 2.5 gives 2 and 3.5 gives 4.
            long qty = System.Convert.ToInt64(CYDETOR.Data.Convert.ToDecimal(dr["SmallestQty"]));

            // FromDocDtlKey may be null in the row, in which case the DBInt64 has no value and the
            // transfer dialog below is never chosen.
            CYDETOR.Data.DBInt64 fromDocDtlKey = CYDETOR.Data.Convert.ToDBInt64(dr["FromDocDtlKey"]);
            string fromDocType = dr["FromDocType"].ToString();
            // Both flags are overwritten by whichever dialog runs, because one of the two branches
            // below always executes.
            bool needToUpdateQty = true;
            bool qtyIsPostive = true;

            // S/N 转自 DO 后已是库存，不可 Edit
            bool postToStock = true;
            // The PostToStock flag is read from the delivery order's header, found through the
            // DODTL row whose key is FromDocDtlKey. If the query returns null, postToStock stays
            // true.
            if (fromDocType == "DO")
            {
                object o = myDBSetting.ExecuteScalar("Select PostToStock From DO Where DocKey = (Select DocKey From DODTL Where DtlKey=?)", CYDETOR.Data.Convert.ToInt64(dr["FromDocDtlKey"]));
                if (o != null)
                {
                    postToStock = CYDETOR.Data.Convert.TextToBoolean(o);
                }
            }

            // The ordinary entry dialog is used when the row has no source key, did not come from
            // a DO, or came from a DO that was not posted to stock. Otherwise the transfer dialog
            // is used, which is tied to the DO detail key.
            if (!fromDocDtlKey.HasValue || fromDocType != "DO" || !postToStock)
            {
                // When the cash sale is in View mode the dialog is opened read-only. Location,
                // batch number and both detail tables are passed along with the shared
                // serial-number table.
                using (FormSerialNumberEntry f = new FormSerialNumberEntry(myDBSetting, "CS", myCashSale.DocKey, dtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString(), qty, myCashSale.DataTableSerialNo, myCashSale.Action == Action.View, dr["Location"].ToString(), dr["BatchNo"].ToString(), myCashSale.DataTableDetail, myCashSale.DataTablePackageDetail))
                {
                    f.ShowDialog(this);
                    needToUpdateQty = f.NeedToUpdateQty;
                    qtyIsPostive = f.QtyIsPostive;
                }
            }
            else
            {
                // fromDocDtlKey.Value is only reached here when HasValue is true, since the else
                // branch needs a source key, a DO source and a stock-posted DO.
                using (FormSerialNumberEntryForTransfer f = new FormSerialNumberEntryForTransfer(myDBSetting, "CS", myCashSale.DocKey, dtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString(), qty, myCashSale.DataTableSerialNo, myCashSale.Action == Action.View, fromDocDtlKey.Value, Localizer.GetString(CashSaleStringId.SNTransferFromDeliveryOrder)))
                {
                    f.ShowDialog(this);
                    needToUpdateQty = f.NeedToUpdateQty;
                    qtyIsPostive = f.QtyIsPostive;
                }
            }

            // In View mode the row is left untouched. Only Add and Modify write the dialog's
            // outcome back.
            if (myCashSale.Action == Action.Add || myCashSale.Action == Action.Modify)
            {
                if (needToUpdateQty)
                {
                    // The quantity comes from how many serial numbers the table now holds for this
                    // detail key. The sign is flipped when the dialog reports a negative quantity,
                    // so 3 serials give -3.
                    long count = myCashSale.GetSerialNumberCount(dtlKey);
                    if (!qtyIsPostive)
                    {
                        count *= -1;
                    }

                    // Rate converts smallest-unit counts into the row's unit. For example, 12
                    // serials at rate 6 give Qty 2. A zero rate makes the decimal division throw
                    // DivideByZeroException.
                    decimal rate = CYDETOR.Data.Convert.ToDecimal(dr["Rate"]);
                    
                    // Qty and SubQty receive the same rounded value.
                    dr["Qty"] = myDecimalSetting.RoundQuantity(Convert.ToDecimal(count) / rate);
                    dr["SubQty"] = myDecimalSetting.RoundQuantity(Convert.ToDecimal(count) / rate);
                }
                // The memo string is regenerated even when the dialog said the quantity need not
                // change, so it always matches the serial-number table after editing.
                dr["SerialNoList"] = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GenerateSNMemoString(myCashSale.DataTableSerialNo, dtlKey);
            }
        }

        /// <summary>
        /// Handles the cash-sale object's request. BeginInvoke posts the call to the form's UI
        /// thread, so the dialog opens after the current event handling has returned rather than
        /// inside it.
        /// </summary>
        private void myCashSale_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKey);
        }

        /// <summary>
        /// Only one serial-number dialog may be in progress. Requests that arrive while
        /// myLockSerialNumFormEvent is set are parked in mySerialNumDtlKeyList and replayed later,
        /// one per pass.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            // allow only one to run at one time
            if (myLockSerialNumFormEvent == false)
            {
                myLockSerialNumFormEvent = true;

                // The key is looked up by primary key in the detail table first, then in the
                // package-detail table. If it is in neither table, no dialog opens, but the queue
                // below is still drained.
                DataRow dr = myCashSale.DataTableDetail.Rows.Find(dtlKey);

                if (dr == null)
                    dr = myCashSale.DataTablePackageDetail.Rows.Find(dtlKey);

                if (dr != null)
                {
                    // The same argument object goes to the form's script and then to the cash-sale
                    // script, so either script can set Handled to stop the built-in dialog.
                    FormPOSCashSaleEntry.BeforePromptSerialNumberEntryEventArgs e = new FormPOSCashSaleEntry.BeforePromptSerialNumberEntryEventArgs(this, myCashSale, dtlKey);
                    myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
                    myCashSale.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });

                    // When myIsBeforeStartDate is true, no dialog is shown at all.
                    if (!e.Handled && myIsBeforeStartDate == false)
                    {
                        // Rows transferred from a DO with a non-blank FullTransferOption skip the
                        // dialog. Rows from any other source, or DO rows with a blank option, get
                        // it.
                        if (String.Compare(dr["FromDocType"].ToString(), "DO") != 0 ||
                            dr["FullTransferOption"].ToString().Trim().Length == 0)
                        {
                            ShowSerialNumberEntryForm(dr);
                        }
                    }
                }

                // Only the first queued key is taken on each pass and posted again with
                // BeginInvoke. Because the posted call runs after this method returns, the lock
                // has already been cleared when it starts.
                if (mySerialNumDtlKeyList.Count > 0)
                {
                    long docDtlKey = mySerialNumDtlKeyList[0];
                    mySerialNumDtlKeyList.Remove(docDtlKey);
                    BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), docDtlKey);
                }

                // The lock must be released here, or every later request would only be queued and
                // never shown.
                myLockSerialNumFormEvent = false;
            }
            else
            {
                // A key already waiting is not added a second time, so repeated requests for one
                // row open a single dialog.
                if (!mySerialNumDtlKeyList.Contains(dtlKey))
                    mySerialNumDtlKeyList.Add(dtlKey);
            }
        }

        /// <summary>
        /// The serial-number button is shown only when the document posts to stock, serial numbers
        /// are enabled, the item has serial numbers, and the document is not before the start date.
        /// The &amp;&amp; chain calls HasSerialNo only when the first two conditions are true.
        /// </summary>
        private void ToggleSerialNumberButtonVisibility(string itemCode)
        {
            sbtnSerialNo.Visible = 
                myCashSale.PostToStock &&
                myIsSerialNoEnable &&
                InvoicingHelper.HasSerialNo(myDBSetting, itemCode) &&
                myIsBeforeStartDate == false;
        }

        /// <summary>
        /// Each Confirm method shows a localized yes/no prompt and returns the user's choice as a
        /// bool.
        /// </summary>
        private bool ConfirmNotSameMainAddress()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(CashSaleStringId.ConfirmMessage_CashSaleAddressNotSame));
        }

        private bool ConfirmNotSameDeliveryAddress()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(CashSaleStringId.ConfirmMessage_DeliveryAddressNotSame));
        }
        /// <summary>
        /// Shows a caller-supplied message as-is, with no localization lookup.
        /// </summary>
        private bool Confirmation(string msg)
        {

            return AppMessage.ShowConfirmMessage(msg);
        }

        /// <summary>
        /// The list of inactive item codes is formatted into the localized message.
        /// </summary>
        private bool ConfirmInactiveItemCode(string list)
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(CashSaleStringId.ConfirmMessage_InactiveItemCode, list));
        }

        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(CashSaleStringId.ConfirmMessage_ApplyDefaultTaxLogic));
        }

        private bool ConfirmUpdateDetailByPriceBook()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(CashSaleStringId.ConfirmMessage_updateItemUnitPriceandDiscountBase));
        }

        /// <summary>
        /// Unlike the other prompts, this one passes the form as the owner of the message box.
        /// </summary>
        private bool ConfirmOverPayment()
        {
            return AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashSaleStringId.ConfirmMessage_PaymentAmountmorethanPOSNetTotalAmount));
        }

        /// <summary>
        /// Starts a batched update on either the detail view of the focused master row or the
        /// master grid. When masterView is false but no detail view exists at relation index 0 for
        /// that row, it falls back to gvDetail.
        /// </summary>
        private void GridBeginUpdate(bool masterView)
        {
            DevExpress.XtraGrid.Views.Grid.GridView v = null;
            if (!masterView)
                v = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as DevExpress.XtraGrid.Views.Grid.GridView;

            if (v == null)
                v = gvDetail;

            v.BeginUpdate();

            // The view is pushed so that GridEndUpdate ends the same view. Nested calls end in
            // reverse order, and each call here needs one matching GridEndUpdate.
            myBeginUpdateGridViewStack.Push(v);
        }

        /// <summary>
        /// Ends the update on the most recently begun view. With an empty stack it does nothing, so
        /// an extra call is harmless.
        /// </summary>
        private void GridEndUpdate()
        {
            if (myBeginUpdateGridViewStack.Count > 0)
            {
                DevExpress.XtraGrid.Views.Grid.GridView v = myBeginUpdateGridViewStack.Pop();

                if (v != null)
                    v.EndUpdate();
            }
        }

        /// <summary>
        /// Stops the master, detail and package-detail undo recorders, skipping any that are null,
        /// and turns auto-save off while a bulk change runs. ResumeUndo reverses this.
        /// </summary>
        private void PauseUndo()
        {
            if (myMasterRecordUndo != null)
                myMasterRecordUndo.PauseCapture();

            if (myDetailRecordUndo != null)
                myDetailRecordUndo.PauseCapture();

            if (myPackageDetailRecordUndo != null)
                myPackageDetailRecordUndo.PauseCapture();

            DisableAutoSave();
        }

        /// <summary>
        /// Restarts each undo recorder. captureChanges saves a snapshot only when the recorder
        /// reports it is no longer paused after ResumeCapture, so no state is saved while capture
        /// stays paused. keepCurrentChanges asks each recorder to keep the current changes.
        /// </summary>
        private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.ResumeCapture();
                if (captureChanges && !myMasterRecordUndo.IsPauseCapture())
                    myMasterRecordUndo.SaveState();
                if (keepCurrentChanges)
                    myMasterRecordUndo.KeepCurrentChanges();
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.ResumeCapture();
                if (captureChanges && !myDetailRecordUndo.IsPauseCapture())
                    myDetailRecordUndo.SaveState();
                if (keepCurrentChanges)
                    myDetailRecordUndo.KeepCurrentChanges();
            }

            if (myPackageDetailRecordUndo != null)
            {
                myPackageDetailRecordUndo.ResumeCapture();
                if (captureChanges && !myPackageDetailRecordUndo.IsPauseCapture())
                    myPackageDetailRecordUndo.SaveState();
                if (keepCurrentChanges)
                    myPackageDetailRecordUndo.KeepCurrentChanges();
            }

            // Auto-save comes back on after the recorders, matching the DisableAutoSave in
            // PauseUndo.
            EnableAutoSave();
        }

#region Master Data Binding
        /// <summary>
        /// Rebinds each master-area editor to its column in the cash sale's master table. Every
        /// control is cleared before it is bound, so the method can run again without hitting the
        /// duplicate-binding exception WinForms throws when the same property is bound twice.
        /// </summary>
        private void MasterDataBinding()
        {
            lookUpEdit_Branch.DataBindings.Clear();
            lookUpEdit_Branch.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "BranchCode"));
            lookUpEditDebtorCode.DataBindings.Clear();
            lookUpEditDebtorCode.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DebtorCode"));
            textEditDebtorName.DataBindings.Clear();
            textEditDebtorName.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DebtorName"));
            textEditInvAddr1.DataBindings.Clear();
            textEditInvAddr1.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "InvAddr1"));
            textEditInvAddr2.DataBindings.Clear();
            textEditInvAddr2.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "InvAddr2"));
            textEditInvAddr3.DataBindings.Clear();
            textEditInvAddr3.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "InvAddr3"));
            textEditInvAddr4.DataBindings.Clear();
            textEditInvAddr4.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "InvAddr4"));

            textEditDocNo.DataBindings.Clear();
            textEditDocNo.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DocNo"));
            textEditTaxDocNo.DataBindings.Clear();
            textEditTaxDocNo.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "TaxDocNo"));
            dateEditDocDate.DataBindings.Clear();
            dateEditDocDate.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DocDate"));

            lookUpEditDisplayTerm.DataBindings.Clear();
            lookUpEditDisplayTerm.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DisplayTerm"));
            lookUpEditAgent.DataBindings.Clear();
            lookUpEditAgent.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "SalesAgent"));

            calcEditTotal.DataBindings.Clear();
            calcEditTotal.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "TotalExTax"));
            textEditFooter1Param.DataBindings.Clear();
            textEditFooter1Param.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer1Param"));
            textEditFooter2Param.DataBindings.Clear();
            textEditFooter2Param.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer2Param"));
            textEditFooter3Param.DataBindings.Clear();
            textEditFooter3Param.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer3Param"));
            calcEditFooter1Amt.DataBindings.Clear();
            calcEditFooter1Amt.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer1Amt"));
            calcEditFooter2Amt.DataBindings.Clear();
            calcEditFooter2Amt.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer2Amt"));
            calcEditFooter3Amt.DataBindings.Clear();
            calcEditFooter3Amt.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer3Amt"));
            calcEditNetTotal.DataBindings.Clear();
            // FinalTotal is bound twice, to textEditFinalTotal and to calcEditFinalTotal.
            calcEditNetTotal.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "NetTotal"));
            textEditFinalTotal.DataBindings.Clear();
            textEditFinalTotal.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "FinalTotal"));
            ckEdtIsRoundAdj.DataBindings.Clear();
            ckEdtIsRoundAdj.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "IsRoundAdj"));
            calcEditRoundAdj.DataBindings.Clear();
            calcEditRoundAdj.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "RoundAdj"));
            calcEditFinalTotal.DataBindings.Clear();
            calcEditFinalTotal.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "FinalTotal"));
            calcEditLocalNetTotal.DataBindings.Clear();
            calcEditLocalNetTotal.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "LocalNetTotal"));
            calcEditCurrencyRate.DataBindings.Clear();
            calcEditCurrencyRate.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "CurrencyRate"));
            calcEditToTaxCurrencyRate.DataBindings.Clear();
            calcEditToTaxCurrencyRate.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "ToTaxCurrencyRate"));
            textEditCurrencyCode.DataBindings.Clear();
            textEditCurrencyCode.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "CurrencyCode"));
            memoEditNote.DataBindings.Clear();
            // The note editor is bound on its Rtf property, so the Note column holds rich-text
            // markup.
            memoEditNote.DataBindings.Add(new Binding("Rtf", myCashSale.DataTableMaster, "Note"));

            mruEditDescription.DataBindings.Clear();
            mruEditDescription.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Description"));
            mruEdit_Ref.DataBindings.Clear();
            mruEdit_Ref.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Ref"));
            textEditRefDocNo.DataBindings.Clear();
            textEditRefDocNo.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "RefDocNo"));
            mruEdit_Remark1.DataBindings.Clear();
            mruEdit_Remark1.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Remark1"));
            mruEdit_Remark2.DataBindings.Clear();
            mruEdit_Remark2.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Remark2"));
            mruEdit_Remark3.DataBindings.Clear();
            mruEdit_Remark3.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Remark3"));
            mruEdit_Remark4.DataBindings.Clear();
            mruEdit_Remark4.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Remark4"));

            textEditAttention.DataBindings.Clear();
            textEditAttention.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Attention"));
            textEditPhone1.DataBindings.Clear();
            textEditPhone1.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Phone1"));
            textEditFax1.DataBindings.Clear();
            textEditFax1.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Fax1"));

            textEditDeliverAddr1.DataBindings.Clear();
            textEditDeliverAddr1.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DeliverAddr1"));
            textEditDeliverAddr2.DataBindings.Clear();
            textEditDeliverAddr2.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DeliverAddr2"));
            textEditDeliverAddr3.DataBindings.Clear();
            textEditDeliverAddr3.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DeliverAddr3"));
            textEditDeliverAddr4.DataBindings.Clear();
            textEditDeliverAddr4.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DeliverAddr4"));
            textEditDeliverContact.DataBindings.Clear();
            textEditDeliverContact.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DeliverContact"));
            textEditDeliverFax1.DataBindings.Clear();
            textEditDeliverFax1.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DeliverFax1"));
            textEditDeliverPhone1.DataBindings.Clear();
            textEditDeliverPhone1.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "DeliverPhone1"));

            textEditSalesExemptionNo.DataBindings.Clear();
            textEditSalesExemptionNo.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "SalesExemptionNo"));
            dateEditSalesExemptionExpiryDate.DataBindings.Clear();
            dateEditSalesExemptionExpiryDate.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "SalesExemptionExpiryDate"));

            lookUpEdit_TaxTypeFooter1.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter1.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer1TaxType"));
            lookUpEdit_TaxTypeFooter2.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter2.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer2TaxType"));
            lookUpEdit_TaxTypeFooter3.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter3.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer3TaxType"));
            textEditFooter1TaxRate.DataBindings.Clear();
            textEditFooter1TaxRate.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer1TaxRate"));
            textEditFooter2TaxRate.DataBindings.Clear();
            textEditFooter2TaxRate.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer2TaxRate"));
            textEditFooter3TaxRate.DataBindings.Clear();
            textEditFooter3TaxRate.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Footer3TaxRate"));
            ckEdtInclusiveTax.DataBindings.Clear();
            ckEdtInclusiveTax.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "InclusiveTax"));
            calcEditTaxableAmt.DataBindings.Clear();
            calcEditTaxableAmt.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "TaxableAmt"));
            calcEditTax.DataBindings.Clear();
            calcEditTax.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Tax"));

            externalLinkBox1.DataBindings.Clear();
            externalLinkBox1.DataBindings.Add(new Binding("Links", myCashSale.DataTableMaster, "ExternalLink"));

            textEdit_TotalBonusPoint.DataBindings.Clear();
            textEdit_TotalBonusPoint.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "TotalBonusPoint"));
            // These four menu check items are copied from the cash-sale properties, not
            // data-bound, so they reflect the values at the time this method runs.
            bChkItmPostToGL.Checked = myCashSale.PostToGL;
            bChkItmPostToStock.Checked = myCashSale.PostToStock;
            bChkItmCalcDiscountOnUnitPrice.Checked = myCashSale.CalcDiscountOnUnitPrice;
            bchkReallocateByProject.Checked = myCashSale.ReallocatePurchaseByProject;

            lkpEdtShipVia.DataBindings.Clear();
            lkpEdtShipVia.DataBindings.Add("EditValue", myCashSale.DataTableMaster, "ShipVia");

            txtEdtShipInfo.DataBindings.Clear();
            txtEdtShipInfo.DataBindings.Add("EditValue", myCashSale.DataTableMaster, "ShipInfo");

            lkpEdtBonusPointAccNo.DataBindings.Clear();
            lkpEdtBonusPointAccNo.DataBindings.Add("EditValue", myCashSale.DataTableMaster, "MemberNo");
            
            lookUpEditCurrency.DataBindings.Clear();
            lookUpEditCurrency.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "CurrencyRate"));
           
            // The item description and unit price editors show the focused detail row. With no
            // focused row they are blanked. A focused handle that yields no DataRow leaves them
            // unchanged.
            if (gvDetail.FocusedRowHandle >= 0)
            {
                DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                if (dr != null)
                {
                    SetItemDescAndUnitPrice(dr["Description"], dr["UnitPrice"]);
                }
            }
            else
            {
                edtItemDescription.EditValue = "";
                edtUnitPrice.EditValue = "";
            }

            lookUpEdit_SalesLocation.DataBindings.Clear();
            lookUpEdit_SalesLocation.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "SalesLocation"));

            edtOutstanding.DataBindings.Clear();
            // Outstanding is optional in the master table. When the column exists its editor is
            // shown only if the instant-info panel is hidden, and otherwise it stays hidden.
            if (myCashSale.DataTableMaster.Columns.Contains("Outstanding"))
            {
                edtOutstanding.DataBindings.Add(new Binding("EditValue", myCashSale.DataTableMaster, "Outstanding"));
                edtOutstanding.Visible = myIsInstantInfoShown == false;
            }
            else
            {
                edtOutstanding.Visible = false;
            }
        }

        /// <summary>
        /// Removes data bindings from every control in the collection and, recursively, from all of
        /// their children. Each element is cast to Control by the foreach.
        /// </summary>
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            foreach (Control c in controls)
            {
                c.DataBindings.Clear();

                if (c.Controls.Count > 0)
                    ClearDataBinding(c.Controls);
            }
        }
#endregion
    }
}

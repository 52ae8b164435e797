/*
 * Code for a DevExpress WinForms entry form for purchase return documents. It builds, unlinks and
 * refreshes the form's lookup editors through shared builders obtained per database setting, and
 * wraps localized yes/no prompts. It also queues serial number dialogs for detail rows and runs
 * the save pipeline of script hooks, validation and printing. The shared state is
 * myPurchaseReturn, myDBSetting, the serial-number lock and queue fields, and
 * myLastSupplyPurchase, which picks the tax type builder. SetupLookupEdit must run before
 * RefreshLookupEdit can refresh the per-form builders, because it creates them and they stay null
 * until then.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Common;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    public partial class FormPurchaseReturnEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Builds every lookup editor from the builder set that
        /// DefaultLookupEditBuilder.GetOrCreate returns for myDBSetting. All builds share one try
        /// block, so an AppException from any builder skips the rest and only shows its message.
        /// The three footer tax type editors and the grid tax type column are all built with the
        /// purchase tax type builder here.
        /// </summary>
        private void SetupLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseReturnDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_UOM, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.BuildLookupEdit(this.lookUpEditAgent.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.BuildLookupEdit(this.lookUpEditCreditorCode.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.BuildLookupEdit(this.lookUpEditDisplayTerm.Properties, myDBSetting);
                // The item code lookup is built only when that input mode is on and the editor has
                // no columns yet, so it is never built twice. UnlinkLookupEdit and
                // RefreshLookupEdit treat a non-zero column count as the sign that it was built.
                if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);
                }
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_Location, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ProjNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_DeptNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_SupplyPurchase, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_TaxType, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter1.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter2.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_TaxTypeFooter3.Properties, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_AccNo, myDBSetting);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.lookUpEdit_PurchaseLocation.Properties, myDBSetting);
                // The branch, batch and currency builders are per-form instances rather than
                // shared ones. They are kept in fields so RefreshLookupEdit can reach them later.
                // The currency builder captures the currency text box value as it stands at setup
                // time.
                myBranchAddressLookupEdit = new BranchAddressLookupEditBuilder("");
                myBranchAddressLookupEdit.BuildLookupEdit(this.lookUpEdit_Branch.Properties, myDBSetting);
                myBatchNoLookupEdit = new ItemBatchForReceiveLookupEditBuilder();
                myBatchNoLookupEdit.BuildLookupEdit(this.repItemLkEdt_BatchNo, myDBSetting);
                myPurchaseCurrencyLookupEditBuilder = new PurchaseCurrencyLookupEditBuilder(this.textEditCurrencyCode.Text);
                myPurchaseCurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrency.Properties, myDBSetting);
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(e.Message);
            }
        }

        /// <summary>
        /// Detaches the handlers that the builders attached. The header editors are null-checked,
        /// which lets this run even when those controls no longer exist. The repository items are
        /// used without a check.
        /// </summary>
        private void UnlinkLookupEdit()
        {
            if (this.luEdtDocNoFormat != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseReturnDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_UOM);
            if (this.lookUpEditAgent != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditAgent.Properties);
            if (this.lookUpEditCreditorCode != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditCreditorCode.Properties);
            if (this.lookUpEditDisplayTerm != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditDisplayTerm.Properties);
            // Mirrors the build condition: the item code handlers are unlinked only when the
            // editor actually has columns, meaning it was built.
            if (repItemLkEdt_ItemCode != null && repItemLkEdt_ItemCode.Columns.Count > 0)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemCode);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_Location);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_DeptNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_SupplyPurchase);

            // The grid tax type column goes through the supply builder when myLastSupplyPurchase
            // is "S" and through the purchase builder otherwise, the same choice RefreshLookupEdit
            // makes.
            if (myLastSupplyPurchase == "S")
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_TaxType);
            else
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_TaxType);

            if (this.lookUpEdit_TaxTypeFooter1 != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter1.Properties);
            if (this.lookUpEdit_TaxTypeFooter2 != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter2.Properties);
            if (this.lookUpEdit_TaxTypeFooter3 != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter3.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_AccNo);
            if (this.lookUpEdit_PurchaseLocation != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_PurchaseLocation.Properties);
        }

        /// <summary>
        /// Reloads the data behind each lookup editor. A DataAccessException is shown with this
        /// form as owner and stops the remaining refreshes.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.Refresh(lookUpEditCreditorCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                // Refreshes the item code lookup only if it was built, using the same column-count
                // test as UnlinkLookupEdit.
                if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count > 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(this.repItemLkEdt_ItemCode);
                }
                // One call refreshes both the grid location column and the header purchase
                // location editor by passing them as an array.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.repItemLkEdt_Location, this.lookUpEdit_PurchaseLocation.Properties });
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(this.repItemLkEdt_ProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repItemLkEdt_DeptNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.Refresh(this.repItemLkEdt_SupplyPurchase);

                if (myLastSupplyPurchase == "S")
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(this.repItemLkEdt_TaxType);
                else
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(this.repItemLkEdt_TaxType);

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.lookUpEdit_TaxTypeFooter1.Properties, this.lookUpEdit_TaxTypeFooter2.Properties, this.lookUpEdit_TaxTypeFooter3.Properties });
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_UOM);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(repItemLkEdt_AccNo);
                // The per-form builders and the command object are refreshed only when they exist,
                // so calling this before SetupLookupEdit just skips them.
                if (myBatchNoLookupEdit != null) myBatchNoLookupEdit.Refresh(this.repItemLkEdt_BatchNo);
                if (myBranchAddressLookupEdit != null) myBranchAddressLookupEdit.Refresh(this.lookUpEdit_Branch.Properties);
                if (myPurchaseCurrencyLookupEditBuilder != null) myPurchaseCurrencyLookupEditBuilder.Refresh(this.lookUpEditCurrency.Properties);
                if (myPurchaseReturnCommand != null) myPurchaseReturnCommand.Refresh();
            }
            catch (DataAccessException e)
            {
                AppMessage.ShowErrorMessage(this, e.Message);
            }
        }

        /// <summary>
        /// These helpers return the result of AppMessage.ShowConfirmMessage, each with its own
        /// localized prompt. The last three fill their text from PurchaseReturnStringId entries,
        /// and the inactive item prompt inserts the given list into its message.
        /// </summary>
        private bool Confirmation(string msg)
        {
            return AppMessage.ShowConfirmMessage(msg);
        }

        private bool ConfirmNotSameMainAddress()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_PurchaseReturnAddressNotSame));
        }

        private bool ConfirmInactiveItemCode(string list)
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_InactiveItemCode, list));
        }

        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_ApplyDefaultTaxLogic));
        }

        private bool ConfirmUpdateDetailByPriceBook()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseReturnStringId.ConfirmMessage_UpdateUnitPriceAndDiscount));
        }

        /// <summary>
        /// Returns false once any current detail row carries a FromDocType, meaning the line was
        /// brought in from another document. For example, three rows where one has FromDocType "PI"
        /// gives false. Rows marked deleted are ignored because only DataViewRowState.CurrentRows
        /// is searched.
        /// </summary>
        private bool CanChangeCreditor()
        {
            if (myPurchaseReturn.DataTableDetail.Select("FromDocType IS NOT NULL", "", DataViewRowState.CurrentRows).Length > 0)
            {
                return false;
            }

            return true;
        }
        #region Serial Number Helpers
        /// <summary>
        /// BeginInvoke posts the request to the form's message queue, so the dialog opens after the
        /// raising code has finished rather than inside it.
        /// </summary>
        private void myPurchaseReturn_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKey);
        }

        /// <summary>
        /// The lock stops a second dialog from opening while one is already shown. Keys that arrive
        /// meanwhile are queued once each, and after a dialog closes the first queued key is posted
        /// again. Example: key 10 is showing and keys 11 and 12 arrive, so the queue becomes [11,
        /// 12]. When 10 closes, 11 is posted and [12] remains.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            if (!myLockSerialNumFormEvent)
            {
                myLockSerialNumFormEvent = true;
                // The key is looked up in the detail table first and then in the package detail
                // table. If neither has it, no dialog is shown but the queue is still drained.
                DataRow dr = myPurchaseReturn.DataTableDetail.Rows.Find(dtlKey);
                if (dr == null)
                {
                    dr = myPurchaseReturn.DataTablePackageDetail.Rows.Find(dtlKey);
                }

                if (dr != null)
                {
                    // The form script runs first, then the document script. Either one can set
                    // Handled to stop the built-in dialog.
                    FormPurchaseReturnEntry.BeforePromptSerialNumberEntryEventArgs e = new FormPurchaseReturnEntry.BeforePromptSerialNumberEntryEventArgs(this, myPurchaseReturn, dtlKey);
                    myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
                    myPurchaseReturn.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
                    if (!e.Handled)
                    {
                        // No dialog opens before the start date, or when the row's
                        // FullTransferOption is non-blank after trimming.
                        if (!myIsBeforeStartDate && dr["FullTransferOption"].ToString().Trim().Length == 0)
                            ShowSerialNumberEntryForm(dr);
                    }
                }

                // The next key is posted through BeginInvoke, so it runs only after the lock is
                // released below and is not queued again.
                if (mySerialNumDtlKeyList.Count > 0)
                {
                    long itemDtlKey = mySerialNumDtlKeyList[0];
                    mySerialNumDtlKeyList.Remove(itemDtlKey);
                    this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), itemDtlKey);
                }
                myLockSerialNumFormEvent = false;
            }
            else
            {
                if (!mySerialNumDtlKeyList.Contains(dtlKey))
                    mySerialNumDtlKeyList.Add(dtlKey);
            }
        }

        private void ShowSerialNumberEntryForm(DataRow dr)
        {
            if (dr == null)
            {
                return;
            }

            // The required serial count is SmallestQty turned into a whole number by
            // System.Convert.ToInt64.
            long reqQty = System.Convert.ToInt64(Convert.ToDecimal(dr["SmallestQty"]));
            long dtlKey = Convert.ToInt64(dr["DtlKey"]);
            DBInt64 fromDocDtlKey = Convert.ToDBInt64(dr["FromDocDtlKey"]);
            string fromDocType = dr["FromDocType"].ToString();
            bool needToUpdateQty = true;
            //Check if PostToStock is true when from Purchase Invoice
            bool postToStock = true;
            // For lines copied from a purchase invoice, the invoice's PostToStock flag is read
            // through its detail key. A null result leaves postToStock true.
            if (fromDocType == "PI")
            {
                object val = myDBSetting.ExecuteScalar(@"Select PostToStock From PI Where DocKey = (Select DocKey From PIDTL Where DtlKey=?)",
                    Convert.ToInt64(dr["FromDocDtlKey"]));
                if (val != null) postToStock = Convert.TextToBoolean(val);
            }

            // The plain entry form is used when the line has no source detail key, did not come
            // from a purchase invoice, or its invoice did not post to stock. Otherwise the
            // transfer form is used, and it is given the invoice detail key.
            if (!fromDocDtlKey.HasValue || fromDocType != "PI" || !postToStock)
            {
                using (FormSerialNumberEntry frmSNEntry = new FormSerialNumberEntry(myDBSetting,
                    "PR",
                    myPurchaseReturn.DocKey,
                    dtlKey,
                    dr["ItemCode"].ToString(),
                    dr["Description"].ToString(),
                    reqQty,
                    myPurchaseReturn.DataTableSerialNo,
                    myPurchaseReturn.Action == Action.View,
                    dr["Location"].ToString(),
                    dr["BatchNo"].ToString(),
                    myPurchaseReturn.DataTableDetail,
                    myPurchaseReturn.DataTablePackageDetail))
                {
                    frmSNEntry.ShowDialog(this);
                    needToUpdateQty = frmSNEntry.NeedToUpdateQty;
                }
            }
            else
            {
                using (FormSerialNumberEntryForTransfer frmSNEntry = new FormSerialNumberEntryForTransfer(myDBSetting,
                    "PR",
                    myPurchaseReturn.DocKey,
                    dtlKey,
                    dr["ItemCode"].ToString(),
                    dr["Description"].ToString(),
                    reqQty,
                    myPurchaseReturn.DataTableSerialNo,
                    myPurchaseReturn.Action == Action.View,
                    (long)fromDocDtlKey,
                    Localizer.GetString(PurchaseReturnStringId.SNTransferFromPurchaseInvoice)))
                {
                    frmSNEntry.ShowDialog(this);
                    needToUpdateQty = frmSNEntry.NeedToUpdateQty;
                }
            }

            // Quantities and the serial number memo are rewritten only for new documents. For
            // example, 12 serial numbers at Rate 6 set Qty and SubQty to RoundQuantity(2).
            if (myPurchaseReturn.Action == Action.New /* a copied return is a new document */)
            {
                if (needToUpdateQty)
                {
                    long serialNumberCount = myPurchaseReturn.GetSerialNumberCount(dtlKey);
                    decimal rate = Convert.ToDecimal(dr["Rate"]);
                    dr["Qty"] = myDecimalSetting.RoundQuantity(serialNumberCount * 1.0M / rate);
                    dr["SubQty"] = myDecimalSetting.RoundQuantity(serialNumberCount * 1.0M / rate);
                }
                // SerialNoList is rebuilt from DataTableSerialNo for this line even when the
                // dialog asked not to update quantities.
                dr["SerialNoList"] = TelroNex.SerialNumber2.SerialNumberHelper.GenerateSNMemoString(myPurchaseReturn.DataTableSerialNo, dtlKey);
            }
        }
        #endregion

        private void ToggleSerialNumberButtonVisibility(string itemCode)
        {
            // The button shows only when the document posts to stock, serial numbers are enabled,
            // the item has serial numbers, and the date is not before the start date.
            sbtnSerialNo.Visible = myPurchaseReturn.PostToStock && myIsSerialNoEnable && InvoicingHelper.HasSerialNo(myDBSetting, itemCode) && !myIsBeforeStartDate;
        }

        /// <summary>
        /// Returns true only after the pipeline finishes without a handled error, including when
        /// nothing was modified. It returns false with no save when there is no document, the form
        /// is in view mode, auto-save is already disabled, or EndDocumentEdit fails.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction)
        {
            if (myPurchaseReturn == null)
                return false;

            if (myPurchaseReturn.Action == Action.View)
                return false;

            if (IsAutoSaveDisabled())
                return false;

            if (!EndDocumentEdit())
                return false;

            // DoEvents lets pending UI messages run before saving. Auto-save is then switched off
            // for the whole save and switched back on in the finally block, even on an early
            // return.
            System.Windows.Forms.Application.DoEvents();
            DisableAutoSave();

            // Before the start date, the serial-number mismatch prompt is detached for this save
            // so it cannot ask, and the finally block attaches it again.
            if (myIsBeforeStartDate)
            {
                myPurchaseReturn.ConfirmSerialNumberQuantityNotMatchEvent -= CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
            }

            try
            {
                // The BeforeSave scripts run on every save attempt, whether or not the document
                // was modified.
                FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myPurchaseReturn);
                myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                myPurchaseReturn.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

                // Checks and saving happen only for a modified document. Each check that fails
                // returns false without saving, after showing its own feedback.
                if (myPurchaseReturn.IsModified())
                {
                    CheckToDeleteLastEmptyItem();

                    if (!CheckFormFields())
                        return false;

                    if (!CheckNoDetailItemAndZeroNetTotal())
                        return false;

                    if (!CheckEmptyItemBatch())
                        return false;

                    if (!ValidateMinMaxSalesPrice())
                        return false;

                    // The tax date prompt applies only to new documents that post to GL, while the
                    // Set Tax Date bar item is visible, no tax date is set, and the document date
                    // falls in a GST processor period.
                    if (myPurchaseReturn.PostToGL && myPurchaseReturn.Action == Action.New && iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                    {
                        if (!myPurchaseReturn.TaxDate.HasValue && GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, (DateTime)myPurchaseReturn.DocDate))
                        {
                            bool needCheck = false;

                            // The prompt is needed only if at least one valid detail row has a
                            // non-empty TaxType. Cancelling it aborts the save.
                            foreach (DataRow dr in myPurchaseReturn.GetValidDetailRows())
                            {
                                if (dr["TaxType"].ToString().Length > 0)
                                {
                                    needCheck = true;
                                    break;
                                }
                            }

                            if (needCheck)
                            {
                                if (!SetTaxDateForm())
                                    return false;
                            }
                        }
                    }

                    myPurchaseReturn.Save();
                    SaveMRUHelper();
                }

                // Print or preview runs for any save action other than DoNothing, even when there
                // was nothing to save.
                if (saveAction != SaveDocumentAction.DoNothing)
                    PrintPreviewAfterSave(saveAction);
            }
            catch (System.Data.DBConcurrencyException)
            {
                // A concurrency conflict is handed to DocumentEditHelper with document type "PR"
                // and this document's key, and the save reports false.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "PR", myPurchaseReturn.DocKey);
                return false;
            }
            catch (AppException ex)
            {
                // An AppException with an empty message fails the save without showing any dialog.
                if (ex.Message.Length > 0)
                    AppMessage.ShowErrorMessage(this, ex.Message);
                return false;
            }
            finally
            {
                if (myIsBeforeStartDate)
                {
                    myPurchaseReturn.ConfirmSerialNumberQuantityNotMatchEvent += CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
                }
                EnableAutoSave();
            }

            return true;
        }

        /// <summary>
        /// Removes the grid's last row, in view order, if it has no item code, an empty description
        /// and a zero SubTotal. This lets a blank trailing line be dropped before validation runs.
        /// </summary>
        private void CheckToDeleteLastEmptyItem()
        {
            if ((gvDetail.RowCount > 0))
            {
                DataRow dr = gvDetail.GetDataRow(gvDetail.RowCount - 1);
                if (dr != null)
                {
                    if ((dr["ItemCode"] == System.DBNull.Value) && (dr["Description"].ToString().Length == 0) && (Convert.ToDecimal(dr["SubTotal"]) == new decimal(0)))
                    {
                        dr.Delete();
                    }
                }
            }
        }
    }
}

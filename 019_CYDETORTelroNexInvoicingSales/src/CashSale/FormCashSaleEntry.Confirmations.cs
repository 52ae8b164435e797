/*
 * Handles serial-number entry for cash sale detail rows, yes/no prompts, nested grid update
 * batching, pausing of undo capture, and the binding of master-table columns to the form's
 * editors. A serial-number request for a detail key comes in through
 * myCashSale_ShowSerialNumberEntryFormEvent and is posted back to the form's message loop.
 * ShowSerialNumberEntryFormEvent then either opens the dialog through ShowSerialNumberEntryForm
 * or, if one is already open, queues the key in mySerialNumDtlKeyList to replay later.
 * GridBeginUpdate and GridEndUpdate share a stack, and PauseUndo and ResumeUndo also switch
 * auto-save off and on, so each needs its partner call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock;
using Convert = CYDETOR.Data.Convert;

// *******************************
// Methods for CashSale UI Control
// *******************************
namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	public partial class FormCashSaleEntry : XtraForm
	{
		/// <summary>
		/// Opens the serial number dialog for one detail or package row. When the document is being
		/// added or updated, it writes the resulting serial count and serial list back into that
		/// row. A null row returns at once and changes nothing.
		/// </summary>
		private void ShowSerialNumberEntryForm(System.Data.DataRow dr)
		{
			if (dr == null)
			{
				return;
			}

			// SmallestQty is converted to a whole number and passed to the dialog as the quantity
			// the serials are entered against.
			long qty = Convert.ToInt64(CYDETOR.Data.Convert.ToDecimal(dr["SmallestQty"]));
			long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
			DBInt64 fromDocDtlKey = CYDETOR.Data.Convert.ToDBInt64(dr["FromDocDtlKey"]);
			string fromDocType = dr["FromDocType"].ToString();
            // These are the defaults when no dialog says otherwise: the quantity is recomputed
            // from the serial count, it is positive, and the source row counts as posting to
            // stock.
            bool needToUpdateQty = true;
            bool qtyIsPositive = true;
            bool postToStock = true;

			//Help identify delivery order
			if ("DO".Equals(fromDocType))
			{
				//get delivery orde post to stock, only pass serial number if dosen't post to stock
				object obj_PostToStock = myDBSetting.ExecuteScalar(@"Select PostToStock From DO Where DocKey = (Select DocKey From DODTL Where DtlKey=?)",
					CYDETOR.Data.Convert.ToInt64(dr["FromDocDtlKey"]));
				// If the lookup returns null, postToStock keeps its default of true.
				if (obj_PostToStock != null)
				{
					postToStock = CYDETOR.Data.Convert.TextToBoolean(obj_PostToStock);
				}
			}

			// The plain entry dialog opens unless the row came from a delivery order, has a source
			// detail key, and that order posts to stock. Only then does the transfer dialog open.
			// For example, FromDocType "DO" with PostToStock false still takes the plain dialog,
			// and so does a DO row whose FromDocDtlKey has no value.
			if (!fromDocDtlKey.HasValue || !"DO".Equals(fromDocType) || !postToStock)

			{
				// The dialog is read-only when the document is in View mode. It is given the
				// serial table, the location and batch, and both the detail and package tables.
				using (SerialNumber2.FormSerialNumberEntry fsdEntry = new SerialNumber2.FormSerialNumberEntry(myDBSetting, "CS", myCashSale.DocKey, dtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString(), qty, myCashSale.DataTableSerialNo,
					myCashSale.Action == Action.View, dr["Location"].ToString(), dr["BatchNo"].ToString(), myCashSale.DataTableDetail, myCashSale.DataTablePackageDetail))
				{
					fsdEntry.ShowDialog(this);
					// The dialog's outcome flags are read inside the using block, before the
					// dialog is disposed.
					needToUpdateQty = fsdEntry.NeedToUpdateQty;
					qtyIsPositive = fsdEntry.QtyIsPostive;
				}
			}
			else
			{
				// On this branch fromDocDtlKey has a value, because rows without one were sent to
				// the plain dialog above. The transfer dialog is tied to that source detail key.
				using (SerialNumber2.FormSerialNumberEntryForTransfer fsdEntry = new SerialNumber2.FormSerialNumberEntryForTransfer(myDBSetting, "CS", myCashSale.DocKey, dtlKey,
					dr["ItemCode"].ToString(), dr["Description"].ToString(), qty, myCashSale.DataTableSerialNo, myCashSale.Action == Action.View, (long)fromDocDtlKey, Localizer.GetString((Enum)CashSaleStringId.SNTransferFromDeliveryOrder)))
				{
					fsdEntry.ShowDialog(this);
					needToUpdateQty = fsdEntry.NeedToUpdateQty;
					qtyIsPositive = fsdEntry.QtyIsPostive;
				}
			}

			// Results are written to the row only in Add or Update. In View mode the dialog opens
			// read-only and the row is left untouched.
			if (myCashSale.Action == CYDETOR.TelroNex.Invoicing.Action.Add || myCashSale.Action == Action.Update)
			{
				if (needToUpdateQty)
				{
					// The new quantity comes from how many serials the serial table now holds for
					// this detail key. It is negated when the dialog reports a negative quantity.
					long snCount = myCashSale.GetSerialNumberCount(dtlKey);
					if (!qtyIsPositive)
					{
						snCount = -snCount;
					}

					// The serial count is divided by the row's Rate, and Qty and SubQty both get
					// the same rounded value. For example, 12 serials with Rate 6 give 2, and with
					// a negative quantity -12 gives -2. A Rate of zero raises
					// DivideByZeroException in the decimal division.
					decimal rate = CYDETOR.Data.Convert.ToDecimal(dr["Rate"]);
					dr["Qty"] = myDecimalSetting.RoundQuantity(snCount / rate);
                    dr["SubQty"] = myDecimalSetting.RoundQuantity(snCount / rate);
				}

				// The serial list memo is rebuilt even when the quantity is not updated, so the
				// row's text follows the serial table for this detail key.
				dr["SerialNoList"] = SerialNumber2.SerialNumberHelper.GenerateSNMemoString(myCashSale.DataTableSerialNo, dtlKey);
			}
		}  

		/// <summary>
		/// BeginInvoke queues the call on the form's message loop. The dialog therefore opens after
		/// the raising code has returned, not in the middle of it.
		/// </summary>
		private void myCashSale_ShowSerialNumberEntryFormEvent(long dtlKey)
		{
			this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKey);
		}
		
		/// <summary>
		/// Shows the dialog for one detail key at a time, guarded by myLockSerialNumFormEvent. A
		/// call that arrives while the flag is set only queues its key, with no duplicates. After
		/// each pass, the first queued key is removed and posted again, so waiting keys are shown
		/// one per pass in the order they arrived.
		/// </summary>
		private void ShowSerialNumberEntryFormEvent(long dtlKey)
		{
			if (!myLockSerialNumFormEvent)
			{
				myLockSerialNumFormEvent = true;

				// The key is looked up among detail rows first, then package detail rows.
				// Rows.Find relies on each table having a primary key, and an unknown key skips
				// the dialog but still drains the queue below.
				System.Data.DataRow dr = myCashSale.DataTableDetail.Rows.Find(dtlKey);
				if (dr == null)
				{
					dr = myCashSale.DataTablePackageDetail.Rows.Find(dtlKey);
				}

				if (dr != null)
				{
					// The form's script object and the document's script object both receive the
					// same args, in that order. Either one can set Handled to suppress the
					// built-in dialog.
					BeforePromptSerialNumberEntryEventArgs e = new BeforePromptSerialNumberEntryEventArgs(this, myCashSale, dtlKey);
					myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
                    myCashSale.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
					
					// No dialog opens when a script handled the prompt or when myIsBeforeStartDate
					// is set.
					if (e.Handled == false && !myIsBeforeStartDate)
					{
                        // Rows from a delivery order with a non-blank FullTransferOption get no
                        // prompt here.
                        if(!(string.Compare(dr["FromDocType"].ToString(), "DO") == 0 && dr["FullTransferOption"].ToString().Trim().Length > 0))
						    ShowSerialNumberEntryForm(dr);
					}
				}
				// Only one queued key is taken per pass. Because BeginInvoke defers the posted
				// call, it runs after the flag below has been cleared, so it is not queued again.
				if (mySerialNumDtlKeyList.Count > 0)
				{
					long rowKey = mySerialNumDtlKeyList[0];
					mySerialNumDtlKeyList.Remove(rowKey);
					this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), rowKey);
				}

				myLockSerialNumFormEvent = false;
			}
			else 
			{
				// A key already waiting is not added twice, so each row is prompted at most once
				// per queue pass.
				if (!mySerialNumDtlKeyList.Contains(dtlKey))
				{
					mySerialNumDtlKeyList.Add(dtlKey);
				}
			}
		}


		/// <summary>
		/// The serial button shows only when the document posts to stock, serial numbers are
		/// enabled, HasSerialNo is true for the item, and myIsBeforeStartDate is false.
		/// </summary>
		private void ToggleSerialNumberButtonVisibility(string itemCode)
		{
			sbtnSerialNo.Visible = myCashSale.PostToStock && this.myIsSerialNoEnable && InvoicingHelper.HasSerialNo(myDBSetting, itemCode) && !myIsBeforeStartDate;
		}

		/// <summary>
		/// Each Confirm method returns the answer from AppMessage.ShowConfirmMessage for a
		/// localized message from CashSaleStringId.
		/// </summary>
		private bool ConfirmNotSameMainAddress()
		{
			return AppMessage.ShowConfirmMessage(Localizer.GetString((Enum)CashSaleStringId.ConfirmMessage_CashSaleAddressNotSame));
		}

		private bool ConfirmNotSameDeliveryAddress()
		{
			return AppMessage.ShowConfirmMessage(Localizer.GetString((Enum)CashSaleStringId.ConfirmMessage_DeliveryAddressNotSame));
		}

		/// <summary>
		/// The list of inactive item codes is inserted into the localized text, which then goes
		/// through Confirmation.
		/// </summary>
		private bool ConfirmInactiveItemCode(string list)
		{
			return this.Confirmation(Localizer.GetString((Enum)CashSaleStringId.ConfirmMessage_InactiveItemCode, (object)list));
		}

		private bool ConfirmApplyDefaultTaxCode()
		{
			return AppMessage.ShowConfirmMessage(Localizer.GetString((Enum)CashSaleStringId.ConfirmMessage_ApplyDefaultTaxLogic));
		}

		/// <summary>
		/// Shows an already-built message, used by ConfirmInactiveItemCode.
		/// </summary>
		private bool Confirmation(string msg)
		{
			return AppMessage.ShowConfirmMessage(msg);
		}

		private bool ConfirmUpdateDetailByPriceBook()
		{
			return AppMessage.ShowConfirmMessage(Localizer.GetString((Enum)CashSaleStringId.ConfirmMessage_updateItemUnitPriceandDiscountBase));
		}

		/// <summary>
		/// Unlike the other prompts here, this overload passes the form as the owner of the
		/// message.
		/// </summary>
		private bool ConfirmOverPayment()
		{
            return AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashSaleStringId.ConfirmMessage_PaymentAmountmorethanCashSaleNetTotalAmount));
      	}

		/// <summary>
		/// When masterView is false, batching starts on the first child view of the focused row. If
		/// that view is not available as a GridView, it falls back to the master gvDetail. The
		/// chosen view is pushed onto the stack so that GridEndUpdate ends the same view.
		/// </summary>
		private void GridBeginUpdate(bool masterView)
		{
			GridView gv = null;
			if (!masterView)
			{
				gv = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
			}
			if (gv == null)
			{
				gv = gvDetail;
			}
			gv.BeginUpdate();
			myBeginUpdateGridViewStack.Push(gv);
		}

		/// <summary>
		/// Ends the most recently begun view first, so nested pairs close in reverse order. A call
		/// with an empty stack does nothing.
		/// </summary>
		private void GridEndUpdate()
		{
			if (myBeginUpdateGridViewStack.Count > 0)
			{
				GridView gv = myBeginUpdateGridViewStack.Pop();
				if (gv != null)
				{
					gv.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Stops capture on each undo tracker that exists and turns auto-save off. ResumeUndo
		/// reverses both.
		/// </summary>
		private void PauseUndo()
		{
			if (myMasterRecordUndo != null)
			{
				myMasterRecordUndo.PauseCapture();
			}
			if (myDetailRecordUndo != null)
			{
				myDetailRecordUndo.PauseCapture();
			}
			if (myPackageDetailRecordUndo != null)
			{
				myPackageDetailRecordUndo.PauseCapture();
			}
			DisableAutoSave();
		}

		/// <summary>
		/// The same steps run for the master, detail and package trackers, skipping null ones.
		/// captureChanges saves a snapshot only if IsPauseCapture reports false right after
		/// ResumeCapture. keepCurrentChanges then calls KeepCurrentChanges. Auto-save is turned
		/// back on at the end.
		/// </summary>
		private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
		{ 
			if (myMasterRecordUndo != null)
			{
				myMasterRecordUndo.ResumeCapture();
				if (captureChanges)
				{
					if (!myMasterRecordUndo.IsPauseCapture())
					{
						myMasterRecordUndo.SaveState();
					}
				}
				if (keepCurrentChanges)
				{
					myMasterRecordUndo.KeepCurrentChanges();
				}
			}
			if (myDetailRecordUndo != null)
			{
				myDetailRecordUndo.ResumeCapture();
				if (captureChanges)
				{
					if (!myDetailRecordUndo.IsPauseCapture())
					{
						myDetailRecordUndo.SaveState();
					}
				}
				if (keepCurrentChanges)
				{
					myDetailRecordUndo.KeepCurrentChanges();
				}
			}
			if (myPackageDetailRecordUndo != null)
			{
				myPackageDetailRecordUndo.ResumeCapture();
				if (captureChanges)
				{
					if (!myPackageDetailRecordUndo.IsPauseCapture())
					{
						myPackageDetailRecordUndo.SaveState();
					}
				}
				if (keepCurrentChanges)
				{
					myPackageDetailRecordUndo.KeepCurrentChanges();
				}
			}
			EnableAutoSave();
		}

		/// <summary>
		/// Binds each master editor to its column in DataTableMaster. Every binding is cleared
		/// before it is added, so a repeat call does not create a second binding to the same
		/// property, which WinForms rejects with an ArgumentException.
		/// </summary>
		private void MasterDataBinding()
		{
			this.lookUpEdit_Branch.DataBindings.Clear();
			this.lookUpEdit_Branch.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "BranchCode"));
			this.lookUpEditDebtorCode.DataBindings.Clear();
			this.lookUpEditDebtorCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DebtorCode"));
			this.textEditDebtorName.DataBindings.Clear();
			this.textEditDebtorName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DebtorName"));
			this.textEditInvAddr1.DataBindings.Clear();
			this.textEditInvAddr1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "InvAddr1"));
			this.textEditInvAddr2.DataBindings.Clear();
			this.textEditInvAddr2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "InvAddr2"));
			this.textEditInvAddr3.DataBindings.Clear();
			this.textEditInvAddr3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "InvAddr3"));
			this.textEditInvAddr4.DataBindings.Clear();
			this.textEditInvAddr4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "InvAddr4"));
			this.textEditDocNo.DataBindings.Clear();
			this.textEditDocNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DocNo"));
			this.textEditTaxDocNo.DataBindings.Clear();
			this.textEditTaxDocNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "TaxDocNo"));
			this.dateEditDocDate.DataBindings.Clear();
			this.dateEditDocDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DocDate"));
			this.lookUpEditDisplayTerm.DataBindings.Clear();
			this.lookUpEditDisplayTerm.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DisplayTerm"));
			this.lookUpEditAgent.DataBindings.Clear();
			this.lookUpEditAgent.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "SalesAgent"));
			this.calcEditTotal.DataBindings.Clear();
			this.calcEditTotal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "TotalExTax"));
			this.textEditFooter1Param.DataBindings.Clear();
			this.textEditFooter1Param.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer1Param"));
			this.textEditFooter2Param.DataBindings.Clear();
			this.textEditFooter2Param.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer2Param"));
			this.textEditFooter3Param.DataBindings.Clear();
			this.textEditFooter3Param.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer3Param"));
			this.calcEditFooter1Amt.DataBindings.Clear();
			this.calcEditFooter1Amt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer1Amt"));
			this.calcEditFooter2Amt.DataBindings.Clear();
			this.calcEditFooter2Amt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer2Amt"));
			this.calcEditFooter3Amt.DataBindings.Clear();
			this.calcEditFooter3Amt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer3Amt"));
			this.calcEditNetTotal.DataBindings.Clear();
			this.calcEditNetTotal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "NetTotal"));
			this.textEditFinalTotal.DataBindings.Clear();
			// FinalTotal is bound to both textEditFinalTotal and calcEditFinalTotal, so both show
			// the same column.
			this.textEditFinalTotal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "FinalTotal"));
			this.ckEdtIsRoundAdj.DataBindings.Clear();
			this.ckEdtIsRoundAdj.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "IsRoundAdj"));
			this.calcEditRoundAdj.DataBindings.Clear();
			this.calcEditRoundAdj.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "RoundAdj"));
			this.calcEditFinalTotal.DataBindings.Clear();
			this.calcEditFinalTotal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "FinalTotal"));
			this.calcEditLocalNetTotal.DataBindings.Clear();
			this.calcEditLocalNetTotal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "LocalNetTotal"));
			this.calcEditCurrencyRate.DataBindings.Clear();
			this.calcEditCurrencyRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "CurrencyRate"));
			this.calcEditToTaxCurrencyRate.DataBindings.Clear();
			this.calcEditToTaxCurrencyRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "ToTaxCurrencyRate"));
			this.textEditCurrencyCode.DataBindings.Clear();
			this.textEditCurrencyCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "CurrencyCode"));
			this.memoEditNote.DataBindings.Clear();
			// Note is bound through Rtf, not EditValue, so the column holds the editor's rich
			// text.
			this.memoEditNote.DataBindings.Add(new System.Windows.Forms.Binding("Rtf", this.myCashSale.DataTableMaster, "Note"));
			this.checkEdit_Transferable.DataBindings.Clear();
			this.checkEdit_Transferable.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Transferable"));
			this.mruEditDescription.DataBindings.Clear();
			this.mruEditDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Description"));
			this.mruEdit_Ref.DataBindings.Clear();
			this.mruEdit_Ref.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Ref"));
			this.textEditRefDocNo.DataBindings.Clear();
			this.textEditRefDocNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "RefDocNo"));
			this.mruEdit_Remark1.DataBindings.Clear();
			this.mruEdit_Remark1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Remark1"));
			this.mruEdit_Remark2.DataBindings.Clear();
			this.mruEdit_Remark2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Remark2"));
			this.mruEdit_Remark3.DataBindings.Clear();
			this.mruEdit_Remark3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Remark3"));
			this.mruEdit_Remark4.DataBindings.Clear();
			this.mruEdit_Remark4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Remark4"));
			this.textEditAttention.DataBindings.Clear();
			this.textEditAttention.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Attention"));
			this.textEditPhone1.DataBindings.Clear();
			this.textEditPhone1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Phone1"));
			this.textEditFax1.DataBindings.Clear();
			this.textEditFax1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Fax1"));
			this.textEditDeliverAddr1.DataBindings.Clear();
			this.textEditDeliverAddr1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DeliverAddr1"));
			this.textEditDeliverAddr2.DataBindings.Clear();
			this.textEditDeliverAddr2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DeliverAddr2"));
			this.textEditDeliverAddr3.DataBindings.Clear();
			this.textEditDeliverAddr3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DeliverAddr3"));
			this.textEditDeliverAddr4.DataBindings.Clear();
			this.textEditDeliverAddr4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DeliverAddr4"));
			this.textEditDeliverContact.DataBindings.Clear();
			this.textEditDeliverContact.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DeliverContact"));
			this.textEditDeliverFax1.DataBindings.Clear();
			this.textEditDeliverFax1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DeliverFax1"));
			this.textEditDeliverPhone1.DataBindings.Clear();
			this.textEditDeliverPhone1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "DeliverPhone1"));
			this.textEditSalesExemptionNo.DataBindings.Clear();
			this.textEditSalesExemptionNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "SalesExemptionNo"));
			this.dateEditSalesExemptionExpiryDate.DataBindings.Clear();
			this.dateEditSalesExemptionExpiryDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "SalesExemptionExpiryDate"));
			this.lookUpEdit_TaxTypeFooter1.DataBindings.Clear();
			this.lookUpEdit_TaxTypeFooter1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer1TaxType"));
			this.lookUpEdit_TaxTypeFooter2.DataBindings.Clear();
			this.lookUpEdit_TaxTypeFooter2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer2TaxType"));
			this.lookUpEdit_TaxTypeFooter3.DataBindings.Clear();
			this.lookUpEdit_TaxTypeFooter3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer3TaxType"));
			this.textEditFooter1TaxRate.DataBindings.Clear();
			this.textEditFooter1TaxRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer1TaxRate"));
			this.textEditFooter2TaxRate.DataBindings.Clear();
			this.textEditFooter2TaxRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer2TaxRate"));
			this.textEditFooter3TaxRate.DataBindings.Clear();
			this.textEditFooter3TaxRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Footer3TaxRate"));
			this.ckEdtInclusiveTax.DataBindings.Clear();
			this.ckEdtInclusiveTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "InclusiveTax"));
			this.calcEditTaxableAmt.DataBindings.Clear();
			this.calcEditTaxableAmt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "TaxableAmt"));
			this.calcEditTax.DataBindings.Clear();
			this.calcEditTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "Tax"));
			this.externalLinkBox1.DataBindings.Clear();
			// ExternalLink is bound to the Links property of the link box.
			this.externalLinkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Links", this.myCashSale.DataTableMaster, "ExternalLink"));
			this.textEdit_TotalBonusPoint.DataBindings.Clear();
			this.textEdit_TotalBonusPoint.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myCashSale.DataTableMaster, "TotalBonusPoint"));

			// These menu check states are copied once from the document object rather than bound.
			// They show its values as they were when this method ran.
			this.bChkItmPostToGL.Checked = myCashSale.PostToGL;
			this.bChkItmPostToStock.Checked = myCashSale.PostToStock;
			this.bChkItmCalcDiscountOnUnitPrice.Checked = myCashSale.CalcDiscountOnUnitPrice;
			this.bchkReallocateByProject.Checked = myCashSale.ReallocatePurchaseByProject;

			lkpEdtShipVia.DataBindings.Clear();
			lkpEdtShipVia.DataBindings.Add("EditValue", myCashSale.DataTableMaster, "ShipVia");

			txtEdtShipInfo.DataBindings.Clear();
			txtEdtShipInfo.DataBindings.Add("EditValue", myCashSale.DataTableMaster, "ShipInfo");
			lkpEdtBonusPointAccNo.DataBindings.Clear();
			lkpEdtBonusPointAccNo.DataBindings.Add("EditValue", myCashSale.DataTableMaster, "MemberNo");

			this.lookUpEditCurrency.DataBindings.Clear();
			// The currency lookup is bound to CurrencyRate, the same column as
			// calcEditCurrencyRate.
			this.lookUpEditCurrency.DataBindings.Add(new Binding("EditValue", this.myCashSale.DataTableMaster, "CurrencyRate"));

            lookUpEdit_SalesLocation.DataBindings.Clear();
            this.lookUpEdit_SalesLocation.DataBindings.Add(new Binding("EditValue", this.myCashSale.DataTableMaster, "SalesLocation"));

            // Outstanding may be missing from the master table. When it is present, it is bound
            // and shown unless myIsInstantInfoShown is set. When it is missing, the editor is
            // hidden. The old binding is cleared first in both cases.
            edtOutstanding.DataBindings.Clear();
            if (myCashSale.DataTableMaster.Columns.Contains("Outstanding"))
            {
                this.edtOutstanding.DataBindings.Add(new Binding("EditValue", this.myCashSale.DataTableMaster, "Outstanding"));
                edtOutstanding.Visible = !myIsInstantInfoShown;
            }
            else
            {
                edtOutstanding.Visible = false;
            }
		}
		/// <summary>
		/// Clears bindings on the given controls and, through recursion, on all their child
		/// controls. Each item is cast to Control in the foreach, so an item of another type raises
		/// InvalidCastException.
		/// </summary>
		private void ClearDataBinding(System.Collections.IEnumerable controls) 
		{
			foreach (Control control in controls) 
			{
				control.DataBindings.Clear();
				if (control.Controls.Count > 0) 
				{
					ClearDataBinding(control.Controls);
				}
			}
		}
	}
}

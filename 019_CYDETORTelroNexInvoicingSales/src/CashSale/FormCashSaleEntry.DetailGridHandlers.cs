/*
 * Handles the cash-sale entry form's toolbar, button, lifecycle and detail-grid events. It copies
 * lines in from other cash sales or out to a new one, and runs delete, edit and cancel/uncancel
 * after access-right checks. It also loads and closes the form, and keeps the detail-grid buttons,
 * column editability, drag start and row height in step with the focused row and cell. The
 * handlers share form fields such as myCashSale, myInFormLoading, myCanDrag and the undo
 * recorders. Delete, cancel and load turn auto-save off around their changes and turn it back on
 * in finally blocks. After copying and on closing, the same named script hooks run first on the
 * form's script object and then on the document's own script object.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Localization;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using System.Data.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	partial class FormCashSaleEntry
	{
		/// <summary>
		/// 复制其他单据
		/// </summary>
		private void bbiCopyFromOtherCashSale_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Commits any pending header or grid edit first; when that returns false the copy is
			// not started.
			if (!EndDocumentEdit()) return;

			// Copying only applies while the document is new or being edited; in View mode the
			// click does nothing.
			if (myCashSale.Action == Action.Edit || myCashSale.Action == Action.New)
			{
				// The search dialog is disposed when the using block ends, so the selected keys
				// are read inside it.
				using (FormCashSaleSearch dlg = new FormCashSaleSearch(myDBSetting, this.myCashSaleCommand))
				{
					dlg.ShowDialog(this);
					// Nothing is copied if the dialog is not confirmed with OK or no documents
					// were picked.
					if (dlg.DialogResult == DialogResult.OK && dlg.SelectedDocKeys.Length != 0)
					{
                        //just in case some body binded the grid control when getting event AfterCopyFromOtherDocument
                        gridControlDetail.DataSource = null;

						// Each selected document is loaded and merged in turn, in the order the
						// dialog returned the keys.
						for ( int x=0; x < dlg.SelectedDocKeys.Length; x++)
						{
							long docKey = dlg.SelectedDocKeys[x];
							// A key whose document cannot be loaded, meaning View returns null, is
							// skipped with no message.
							CashSale sourceCashSale = myCashSale.CashSaleCommand.View(docKey);
							if (sourceCashSale != null)
							{
								// BeginUpdate/EndUpdate in try/finally stops the grid repainting
								// during each import and still ends the update if the import or a
								// script throws.
								gvDetail.BeginUpdate();
								// The second ImportFromDataSet argument is true only for the last
								// selected document: with three keys, x = 0 and x = 1 pass false
								// and x = 2 passes true.
								try
								{
									//force all rows to be added at once to ensure BarcodeRunningNo and LineNumber are correct
									if (x == dlg.SelectedDocKeys.Length - 1)
										myCashSale.ImportFromDataSet(sourceCashSale.DataSet, true);
									else
										myCashSale.ImportFromDataSet(sourceCashSale.DataSet, false);

									// Scripts receive both the target document and the current
									// source, so the hooks run once per copied document, inside
									// the grid update block.
									FormCashSaleEntry.AfterCopyFromOtherDocumentEventArgs eventArgs = new AfterCopyFromOtherDocumentEventArgs(myCashSale, sourceCashSale);
									myScriptObject.RunMethod("AfterCopyFromOtherDocument", new System.Type[] { eventArgs.GetType() },
										new object[] { eventArgs });
									// The document's own script object gets the same hook after
									// the form's script object.
									myCashSale.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new System.Type[] { eventArgs.GetType() },
										new object[] { eventArgs });
								}
								finally
								{
									gvDetail.EndUpdate();
								}
							}
						}

                        // Rebinds the grid to the document's detail view after all imports,
                        // replacing the null data source set before the loop.
                        gridControlDetail.DataSource = myCashSale.DataViewDetail;
					}
				}
			}
		}

        /// <summary>
        /// 复制到新增
        /// </summary>
        private void bbiCopyToNewCashSale_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A failed commit of a pending edit stops the copy before any access check.
            if (!EndDocumentEdit()) return;
            try
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_NEW", true))
                    return;

                //创建单据
                CashSale newCashSale = myCashSale.CashSaleCommand.AddNew();
                // When AddNew returns null no document is imported or opened.
                if (newCashSale != null)
                {
                    // Copies the whole current dataset, header and details, into the new document;
                    // this method does not change the current document.
                    newCashSale.ImportFromDataSet(myCashSale.DataSet, true);

                    // The hooks get the new document as target and the current one as source, in
                    // that argument order.
                    FormCashSaleEntry.AfterCopyToNewDocumentEventArgs eventArgs = new AfterCopyToNewDocumentEventArgs(newCashSale, myCashSale);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new System.Type[] { eventArgs.GetType() },
                        new object[] { eventArgs });
                    myCashSale.ScriptObject.RunMethod("AfterCopyToNewDocument", new System.Type[] { eventArgs.GetType() },
                        new object[] { eventArgs });

                    // The copy opens in its own entry form; this form stays open unchanged.
                    CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormCashSaleCmd.StartEntryForm(newCashSale);
                }
            }
            catch (AppException ex)
            {
                // Only AppException is caught and shown; other exceptions leave this handler.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

		/// <summary>
		/// 按删除键激活
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			// Deleting needs the delete right; the printed-document check below can still stop it.
			if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DELETE", this))
				return;

			//判断是否需要权限
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCashSale.PrintCount > 0)
			{
				// A second right is needed only when the printed-document option is on and
				// PrintCount is above zero; with PrintCount 0 this check is skipped even with the
				// option on.
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.RemindTypeNameDelete))) return;
			}

			if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashSaleStringId.ConfirmMessage_DeleteCashSale, myCashSale.DocNo)))
			{
				// Auto-save stays off while Delete runs and the finally block turns it back on on
				// every path.
				DisableAutoSave();
				try
				{
					myCashSale.Delete();
				}
				catch (System.Data.DBConcurrencyException)
				{
					// A concurrency conflict is passed to the shared helper and the form stays
					// open.
					CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
					return;
				}
                catch (CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions.DeleteARInvoiceException ex)
                {
                    // This catch has no return, so after showing the AR-invoice message the code
                    // goes on to Close like a successful delete.
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                }
				catch (AppException ex)
				{
					// Any other application error keeps the form open.
					AppMessage.ShowErrorMessage(this, ex.Message);
					return;
				}
				finally
				{
					EnableAutoSave();
				}
				// Reached after a successful delete or after the AR-invoice case above.
				Close();
			}
		}

		private void simpleButtonAdvItemSearch_Click(object sender, EventArgs e)
		{
			// Runs ItemSearch through ExecuteWithPauseUndo, as the other row buttons in this file
			// do with their actions.
			ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
		}

        private void FormCashSale_Activated(object sender, EventArgs e)
        {
            // While mySkipExecuteFormActivated is set, activation refreshes nothing.
            if (mySkipExecuteFormActivated)
                return;

            // The GST currency-rate registry setting is read again on every activation that is not
            // skipped.
            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());

            SetUseLookupEditToInputItemCode();
            // Lookup data and the profit-calculator right are refreshed only after the form had
            // been deactivated.
            if (myHasDeactivated)
            {
                RefreshLookupEdit();
                try
                {
                    // If reading the right throws a data-access error, the message is shown and
                    // the button keeps its current Enabled state.
                    this.bbiProfitCalculator.Enabled = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_PROFIT_CALCULATOR");
                }
                catch (CYDETOR.Data.DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }

            // The tax-type and footer setup runs once after myHasClosed is set, and the flag is
            // then cleared.
            if (myHasClosed)
            {
                
                InitTaxType();
                FooterAdjustment();
                myHasClosed = false;
                // BeginInvoke defers focusing until the current activation event has finished.
                this.BeginInvoke(new MethodInvoker(this.FocusFirstControl));
            }

            //判断客户代码是否可以被编辑
            SetDebtorCodeEditable();

            //Tooltip显示如果输入了xxxx 前缀的TaxDocNo
            this.SetTaxDocNoToolTip();
        }

        #region 关闭窗口

        /// <summary>
        /// 设关闭窗口
        /// </summary>
        private void FormCashSale_Closing(object sender, CancelEventArgs e)
        {
            // Without a document there is nothing to confirm, no hook to run and nothing to clean
            // up.
            if (myCashSale == null)
                return;

            // The save prompt appears only when the document is not in View mode, the form is
            // visible and mySaveInKIV is not set.
            if (myCashSale.Action != Action.View && Visible && !mySaveInKIV)
            {
                // If the pending edit cannot be committed, closing is cancelled.
                if (!EndDocumentEdit())
                {
                    e.Cancel = true;
                    return;
                }
                if (myCashSale.IsModified())
                {
                    // Brings the form to the front before the confirmation dialog is shown.
                    this.Activate();

                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);
                    if (result == DialogResult.Yes)
                    {
                        // Answering Yes does not save here: it asks the user to choose a payment
                        // type and keeps the form open.
                        AppMessage.ShowInformationMessage(Localizer.GetString(CashSaleStringId.InfoMessage_SelectPaymentType));
                        e.Cancel = true;
                    }
                    else if (result == DialogResult.No)
                    {
                        // No discards the changes and lets the form close.
                        e.Cancel = false;
                    }
                    else
                    {
                        // Any other answer, such as Cancel, keeps the form open and skips the
                        // hooks.
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Hooks and Cleanup run only when the close goes ahead.
            if (!e.Cancel)
            {
                // The nested FormClosedEventArgs carries the form and the document and is passed
                // to both script objects.
                FormCashSaleEntry.FormClosedEventArgs eventArgs = new FormCashSaleEntry.FormClosedEventArgs(this, myCashSale);
                myScriptObject.RunMethod("OnFormClosed", new System.Type[] { eventArgs.GetType() },
                    new object[] { eventArgs });
                myCashSale.ScriptObject.RunMethod("OnFormClosed", new System.Type[] { eventArgs.GetType() },
                    new object[] { eventArgs });

                // A second FormClosedEventArgs type carries the document, header panel, detail
                // grid and tab control; it goes only to the document script, through the
                // two-parameter OnFormClosed with the form as the first argument.
                CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormClosedEventArgs itemEventArgs = new CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormClosedEventArgs(
                    myCashSale,panelHeader, gridControlDetail, tabControl1);
                myCashSale.ScriptObject.RunMethod("OnFormClosed",
                new System.Type[] { typeof(object), itemEventArgs.GetType() },
                new object[] { this, itemEventArgs});

                // Cleanup runs last, after every hook has seen the document.
                Cleanup();
            }
        }

        #endregion


        /// <summary>
        /// 编辑
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Editing needs the edit right; printed documents may also need the printed-edit right
            // below.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_EDIT", this))
                return;

			//判断是否需要权限
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCashSale.PrintCount > 0)
			{
				// Same rule as for delete: an extra right is needed only with the option on and
				// PrintCount above zero.
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.RemindTypeNameEdit))) return;
			}

            try
            {
                // Edit changes the document's action; the caption, buttons, debtor-code
                // editability and edit mode are then refreshed in that order.
                myCashSale.Edit();
                WindowCaptionAdjustment();
                ButtonAdjustment();
                SetDebtorCodeEditable();
                SwitchToEditMode();

                // Calls the focused-row handler with the same handle as old and new row, so
                // buttons and column editability are recomputed for edit mode.
                gvDetail_FocusedRowChanged(this.gvDetail,new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                // The edit is logged to the activity stream under type "CS" only after the form
                // has switched to edit mode.
                TelroNex.ActivityStream.Activity.Log(myDBSetting, "CS", myCashSale.DocKey, 0L, Localizer.GetString(CashSaleString.EditedCashSales, myUserAuthentication.LoginUserID, myCashSale.DocNo.ToString()), String.Empty);
            }
            catch (AppException ex)
            {
                // If any step throws an AppException, the later refresh steps and the log entry
                // are skipped.
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

		/// <summary>
		/// 插入分类汇总行
		/// </summary>
		private void simpleButtonNewSubTotalRow_Click(object sender, EventArgs e)
		{
			// Runs NewSubTotalRow through ExecuteWithPauseUndo.
			ExecuteWithPauseUndo(new MethodInvoker(NewSubTotalRow));
		}

		/// <summary>
		/// 作废/取消作废 单据
		/// </summary>
		private void btnCancelDoc_Click(object sender, EventArgs e)
		{
            // Cancelling and uncancelling both need the cancel right.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_CANCEL", this))
                return;

			//判断是否需要权限
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCashSale.PrintCount > 0)
			{
				// Printed documents may also need the printed-cancel right, under the same option
				// and PrintCount rule.
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.RemindTypeNameCancel))) return;
			}

			string message;
			// The same button toggles: a cancelled document gets the uncancel confirmation, any
			// other gets the cancel one.
			if (myCashSale.Cancelled)
				message = Localizer.GetString(CashSaleStringId.ConfirmMessage_UncanceledCashSale, myCashSale.DocNo);
			else
				message = Localizer.GetString(CashSaleStringId.ConfirmMessage_CancelCashSale, myCashSale.DocNo);
			if (AppMessage.ShowConfirmMessage(this, message))
			{

                try
                {

                    // The inner try/finally resets IsCancelARPayment and turns auto-save back on
                    // before the outer catch blocks run.
                    DisableAutoSave();
                    try
                    {
                        if (myCashSale.Cancelled)
                        {
                                // Uncancelling first runs the payment screen for the stored
                                // payment mode; when it returns false, the return passes through
                                // the finally block and skips the undo reset and refresh.
                                if (!DoPaymentScreenMode((short)myCashSale.PaymentMode, false))
                                    return;
                            myCashSale.UncancelDocument(myUserAuthentication.LoginUserID);
                            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "CS", myCashSale.DocKey, 0L, Localizer.GetString(CashSaleString.UncancelCashSales, myUserAuthentication.LoginUserID, myCashSale.DocNo.ToString()), string.Empty);
                        }
                        else
                        {
                            // The prompt about the A/R payment appears only when the document
                            // posts to GL and has a payment whose A/R payment is not yet
                            // cancelled.
                            if (myCashSale.PostToGL && myCashSale.CashSalePayment != null && !myCashSale.CashSalePayment.ARPayment.Cancelled)
                            {
                                if (CYDETOR.Application.AppMessage.ShowConfirmMessage("Do you want to cancel A/R Payment document?"))
                                {
                                    myCashSale.IsCancelARPayment = true;
                                    // On Yes, the flag is set and the first payment row is marked
                                    // cancelled before CancelDocument runs; on No the payment is
                                    // left as it is.
                                    myCashSale.CashSalePayment.ARPayment.ARPaymentTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true); 
                                }
                            }

                            // Cancels with the login user ID and then logs the cancel to the
                            // activity stream.
                            myCashSale.CancelDocument(myUserAuthentication.LoginUserID);
                            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "CS", myCashSale.DocKey, 0L, Localizer.GetString(CashSaleString.CancelCashSales, myUserAuthentication.LoginUserID, myCashSale.DocNo.ToString()), string.Empty);
                        }
                    }
                    finally
                    {
                        // Resets the flag on every path, so it never carries over into a later
                        // cancel.
                        myCashSale.IsCancelARPayment = false;
                        EnableAutoSave();
                    }

                    // Undo history for master, detail and package detail is cleared only after a
                    // successful cancel or uncancel.
                    this.myMasterRecordUndo.Reset();
                    this.myDetailRecordUndo.Reset();
                    this.myPackageDetailRecordUndo.Reset();
                }

                catch (System.Data.DBConcurrencyException)
                {
                    // The concurrency helper gets the database setting, document type "CS" and the
                    // document key.
                    CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CS", myCashSale.DocKey);
                    return;
                }
                catch (CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions.ARInvoiceKnockOffOverFlowException)
                {
                    // An over-knocked-off A/R invoice stops the operation and shows the document
                    // number.
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_ARInvoicewasKnockoff, myCashSale.DocNo));
                    return;
                }
                catch (CYDETOR.TelroNex.ARAP.ARInvoice.Exceptions.CancelARInvoiceWithPaymentException)
                {
                    // A cancel blocked by an existing payment shows the same knock-off message.
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_ARInvoicewasKnockoff, myCashSale.DocNo));
                    return;
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }

                // Footer, buttons and caption show the new cancelled state; every error path
                // returns before reaching this.
                this.FooterAdjustment();
                this.ButtonAdjustment();
                this.WindowCaptionAdjustment();
            }
        }

		#region 窗口载入/窗口打开方式

		/// <summary>
		/// 窗口初始载入
		/// </summary>
		private void FormCashSale_Load(object sender, EventArgs e)
		{
			// While myInFormLoading is true, gvDetail_FocusedRowChanged returns at once; the
			// finally block below makes up for that.
			myInFormLoading = true;
			DisableAutoSave();
			try
			{
				//从静态变量获取比待编辑,并且清除静态变量中的引用
				SetCashSale(myPassInCashSale);
				myPassInCashSale = null;

				//回复窗口设定
				LoadLocalSetting();

				// The barcode scanner control needs the database setting before use.
				scanBarcodeControl1.Initialize(myDBSetting);

                InitFormControls();
			
				//表头备注
                SetupRemark();

                // The grid layout helper is created only after InitFormControls has set up the
                // controls.
                myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
                // Stores the current visible positions of the optional columns in fields, read
                // from the grid as it is at this point.
                myColConsignmentVisibleIndex = colForConsignment.VisibleIndex;
                myColLocationVisibleIndex = colLocation.VisibleIndex;
				myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;

                myColBonusPointVisibleIndex = colBonusPoint.VisibleIndex;
                myColIsCalcBonusPointVisibleIndex = colIsCalcBonusPoint.VisibleIndex;

                // The package-detail grid gets its own layout helper under the same form name.
                myPackageGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPackageDetail);

                //Reconnect gridview cloumn edit
                ReconnectGridColumnEdit();

                //Set feature base on module
                SetModuleFeature(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);

                InvoicingHelper.SetColumnNotReadOnly(gvDetail, colItemCode, new string[]{"FromDocType", "FromDockey"}); 
                // The location column is read-only when the form filters by location.
                colLocation.OptionsColumn.ReadOnly = this.myFilterByLocation;

                // Registers SetModuleFeature with this form as owner, so module changes apply the
                // features again.
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(SetModuleFeature, this);

                // Access-right changes reach the form through InvokeAccessRightChanged.
                myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(InvokeAccessRightChanged), this);

                // The debtor-code change handler is attached only here, so value changes made by
                // SetCashSale and control setup above do not fire it.
                myIsFinishLoadForm = true;
				this.lookUpEditDebtorCode.EditValueChanged += new System.EventHandler(this.lookUpEditDebtorCode_EditValueChanged);

                ReloadInquiryUserControl();
                myCashSale.ShowBonusPointControls();

                // Focusing is deferred with BeginInvoke until loading has finished.
                this.BeginInvoke(new MethodInvoker(this.FocusFirstControl));
			}
			finally
			{
				// Auto-save and the loading flag are restored even if loading throws.
				EnableAutoSave();
				myInFormLoading = false;
				//Force the grid to refresh button status when load form
				if (gvDetail.FocusedRowHandle >= 0)
				{
					// Since the focused-row handler was suppressed during loading, it is called
					// once here for the focused row, with a null sender, to set the button states.
					gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
				}
			}
			// The profiler is stopped only after the load steps and the finally block.
			myProfiler.Stop(Localizer.GetString(CashSaleStringId.Code_1stTimeCreateEditWindow));
		}

        /// <summary>
        /// Reconnect gridview cloumn edit
        /// </summary>
        private void ReconnectGridColumnEdit()
        {
            // With the lookup option on, item codes use the lookup editor; otherwise the column
            // editors are cleared and plain cell editing applies.
            if (myUseLookupEditToInputItemCode)
            {
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                colItemCode.ColumnEdit = null;
                colDetailItemCode.ColumnEdit = null;
            }
            // Seven columns share repItemCkEdt_General: main item, transferable, print-out,
            // add-to-subtotal, consignment, bonus-point calculation and detail print-out.
            colMainItem.ColumnEdit = repItemCkEdt_General;
            colLocation.ColumnEdit = repItemLkEdt_Location;
            colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
            colUOM.ColumnEdit = repItemLkEdt_UOM;
            colTaxType.ColumnEdit = this.repItemLkEdt_TaxType;


            colTransferable.ColumnEdit = repItemCkEdt_General;
            colPrintOut.ColumnEdit = repItemCkEdt_General;
            colAddToSubTotal.ColumnEdit = repItemCkEdt_General;
            colBatchNo.ColumnEdit = repItemLkEdt_BatchNo;
            colAccNo.ColumnEdit = repItemLkEdt_AccNo;
            colForConsignment.ColumnEdit = repItemCkEdt_General;
            colIsCalcBonusPoint.ColumnEdit = repItemCkEdt_General;

            // Each colDetail column gets the same repository editor as its counterpart above.
            colDetailTaxType.ColumnEdit = repItemLkEdt_TaxType;
            colDetailFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colDetailBatchNo.ColumnEdit = repItemLkEdt_BatchNo;
            colDetailUOM.ColumnEdit = repItemLkEdt_UOM;
            colDetailPrintOut.ColumnEdit = repItemCkEdt_General;
            colDetailAccNo.ColumnEdit = repItemLkEdt_AccNo;
            colDetailProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDetailDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
        }

        

        #endregion

        #region 按钮 sbtnDTL_Add 行新增

        /// <summary>
        /// 行新增，如果正在编辑数据则恢复焦点可以继续编辑
        /// </summary>
        private void sbtnAddDTL_Click(object sender, EventArgs e)
        {
            // Runs AddNewDetail through ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        #endregion

        #region 按钮 sbtnDelete 行删除
        /// <summary>
        /// 行删除，如果正在编辑数据则恢复焦点可以继续编辑
        /// </summary>
        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            // Runs Delete through ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(new MethodInvoker(Delete));
        }

        #endregion

        #region 按钮 添加折让

        private void simpleButtonInsertDiscountRow_Click(object sender, EventArgs e)
        {
            // Runs InsertDiscountRow through ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(new MethodInvoker(InsertDiscountRow));
        }

        #endregion

        #region gvDetail_FocusedRowChanged 按钮状态调整

        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Skipped during load; FormCashSale_Load calls it once at the end instead.
            if (myInFormLoading)
                return;
            if (myCashSale == null)
                return;
            // If the pending cell edit cannot be ended, the buttons and editability are not
            // updated.
            if (!EndGridEdit())
                return;

            // Batch and UOM choices are filtered for the newly focused row.
            FilterItemBatchAndUOM(gvDetail);

            DataRow dataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (dataRow != null)
            {
                // On discount rows of type D or V the discount button's tooltip reads as edit; on
                // other rows it reads as add.
                string dtlType = dataRow["DtlType"].ToString();
                if (dtlType == "D" ||
                    dtlType == "V")
                {

                    this.sbtnDiscount.ToolTip = Localizer.GetString(CashSaleStringId.ToolTipEditDiscountLine);
                }
                else
                {

                    this.sbtnDiscount.ToolTip = Localizer.GetString(CashSaleStringId.ToolTipAddDiscountLine);
                }
                if (myCashSale.Action == Action.Edit ||
                myCashSale.Action == Action.New)
                {
                    // In New or Edit mode, the total-cost button shows only for type N rows
                    // without stock control and without PackageDocKey. A non-stock N row with an
                    // empty PackageDocKey shows it; the same row with a PackageDocKey hides it. In
                    // View mode the visibility is not changed.
                    if (dataRow["ItemCode"] == System.DBNull.Value ||
                        !InvoicingHelper.IsStockControlItem(myDBSetting, dataRow["ItemCode"].ToString()))
                    {
                        if (dtlType == "N"
                            && dataRow["PackageDocKey"].ToString().Length == 0)
                        {
                            sbtnTotalCost.Visible = true;
                        }
                        else
                        {
                            sbtnTotalCost.Visible = false;
                        }
                    }
                    else
                    {
                        sbtnTotalCost.Visible = false;
                    }
                }
            }
            // Column editability is recomputed for the focused row.
            GridViewHelper.HandleGridColumnEditable(gvDetail, null, myCashSale, SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy);
			// When running tax types is not allowed, both tax-type columns stay locked whatever
			// the helper decided.
			if (!myIsAllowRunTaxType)
			{
				colTaxType.OptionsColumn.AllowEdit = false;
				colDetailTaxType.OptionsColumn.AllowEdit = false;
			}
			ReloadInquiryUserControl();

            // With no focused row, an empty item code is passed, which sets the serial-number
            // button for no item.
            if (dataRow != null)
            {
                ToggleSerialNumberButtonVisibility(dataRow["ItemCode"].ToString());
            }
            else
            {
                ToggleSerialNumberButtonVisibility("");
            }

			#region 根据状态设置按钮可用性
			// Row buttons are enabled only when the grid has rows and the document is not in View
			// mode; an empty grid in Edit mode disables them all.
			bool isClosed = myCashSale.Action == Action.View;
			bool hasItem = gvDetail.RowCount > 0;

			sbtnInsertBefore.Enabled = hasItem && !isClosed;
			sbtnDeleteDTL.Enabled = hasItem && !isClosed;
			sbtnUp.Enabled = hasItem && !isClosed;
			sbtnDown.Enabled = hasItem && !isClosed;
			sbtnLeftIndent.Enabled = hasItem && !isClosed;
			sbtnRightIndent.Enabled = hasItem && !isClosed;
			sbtnFontStyle.Enabled = hasItem && !isClosed;
			sbtnDiscount.Enabled = !isClosed && hasItem;
			sbtnGroupTotal.Enabled = !isClosed && hasItem;
			sbtnSelectAll.Enabled = !isClosed && hasItem;
			#endregion
		}

		/// <summary>
		/// 选中的行发送变更
		/// </summary>

		private void gvDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			if (myCashSale != null)
			{
				bool isClosed = myCashSale.Action == Action.View;
				// Range setting needs at least one selected row and a document that is not in View
				// mode.
				sbtnRangeSet.Enabled = !isClosed && gvDetail.SelectedRowsCount > 0;
			}
		}

		private void gvDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			if (myCashSale == null)
				return;
			// Same filtering and editability steps as on row change, but for the newly focused
			// column.
			FilterItemBatchAndUOM(gvDetail);
			GridViewHelper.HandleGridColumnEditable(gvDetail, e.FocusedColumn, myCashSale, SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy);
			if (!myIsAllowRunTaxType)
			{
				colTaxType.OptionsColumn.AllowEdit = false;
				colDetailTaxType.OptionsColumn.AllowEdit = false;
			}

            //当是负数时可以编辑
            bool isNew = myCashSale.Action == Action.Edit || myCashSale.Action == Action.New;
            // Local total cost can be edited only on a focused row with negative Qty while the
            // document is new or being edited: Qty -2 allows it, Qty 0 or 3 does not.
            if (e.FocusedColumn == colLocalTotalCost)
            {
                DataRow focusedRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                if (focusedRow != null && (CYDETOR.Data.Convert.ToDecimal(focusedRow["Qty"]) < 0) && isNew)
                {
                    e.FocusedColumn.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    e.FocusedColumn.OptionsColumn.AllowEdit = false;
                }
            }
        }

        private void gvDetail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            GridHitInfo gridViewHitInfo = gvDetail.CalcHitInfo(new Point(e.X, e.Y));
            // A drag is armed only when the mouse press lands on a grid row.
            if (gridViewHitInfo.InRow)
            {
                myCanDrag = true;
            }
        }

        private void gvDetail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Moving with the left button held after an armed press starts a drag once any pending
            // edit is committed.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (!EndDocumentEdit())
                    return;
                // With no selected rows the whole document dataset is dragged; otherwise only the
                // selected details are.
                if (gvDetail.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = this.myCashSale.DataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }
                // If building the selected-details dataset yields null, no drag starts.
                if (myLastDragDataSet != null)
                    this.DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
            }
        }

        private void gvDetail_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button disarms the drag.
            myCanDrag = false;
        }

        private void gvDetail_ShownEditor(object sender, EventArgs e)
        {
            // Opening a cell editor disarms the drag, so mouse moves while editing a cell do not
            // start one.
            myCanDrag = false;
        }

        #endregion

		private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			DataRow dataRow = gvDetail.GetDataRow(e.RowHandle);
			// After an item code changes, the serial-number button is updated and an empty Qty
			// gets the default sales quantity, unless that default is null.
			if (e.Column.FieldName == colItemCode.FieldName)
			{
                if (dataRow != null)
                {
                    ToggleSerialNumberButtonVisibility(dataRow["ItemCode"].ToString());

                    if (dataRow["Qty"] == DBNull.Value)
                    {
                        DBDecimal newQty = ((SalesCommonCommand)this.myCashSaleCommand).GetDefaultSalesItemQty();
                        if (newQty != DBNull.Value)
                        {
                            dataRow["Qty"] = CYDETOR.Data.Convert.ToDBObject(newQty);
                        }
                    }
				}
			}

			// A price or quantity change can fill the cost of a non-stock line.
			if (e.Column.FieldName == colUnitPrice.FieldName || e.Column.FieldName == colQty.FieldName)
			{

				if (dataRow != null)
				{
					// IsStockControlItem also runs for an empty item code, which is then handled
					// by the DBNull test below.
					bool isStockControlItem = InvoicingHelper.IsStockControlItem(myDBSetting, dataRow["ItemCode"].ToString());
                    if (dataRow["ItemCode"] == System.DBNull.Value || !isStockControlItem)
                    {
                        // Cost is filled only for rows with positive SubTotal, type N or P, zero
                        // LocalTotalCost and no PackageDocKey. SubTotal 50 with cost 0 fills it;
                        // cost 12 is kept.
                        if (CYDETOR.Data.Convert.ToDecimal(dataRow["SubTotal"]) > 0)
                        {
                            if ((dataRow["DtlType"].ToString()) == "N" ||
                                (dataRow["DtlType"].ToString()) == "P")
                            {
                                if (CYDETOR.Data.Convert.ToDecimal(dataRow["LocalTotalCost"]) == 0 &&
                                    dataRow["PackageDocKey"].ToString().Trim().Length == 0)
                                {
                                    FillTotalCost(dataRow);
                                }
                            }
                        }
                    }
				}
			}
		}

		/// <summary>
		/// 增加行高度
		/// </summary>
		private void gvDetail_CalcRowHeight(object sender, RowHeightEventArgs e)
		{

			// Only rows with a font-style value get a custom height; other rows keep the grid
			// default.
			try
			{
				DataRow detailRow = gvDetail.GetDataRow(e.RowHandle);
				if (detailRow != null)
				{
					if (detailRow[colFontStyle.FieldName].ToString() != string.Empty)
					{
						// Any error while looking up the font style is ignored, leaving the
						// default height; the outer catch only handles AppException.
						try
						{
							FontStyleObject fontStyle = ((InvoicingCommonCommand)myCashSaleCommand).GetFontStyleObject(detailRow[colFontStyle.FieldName].ToString());
							if (fontStyle != null)
							{
								// The appearance copies the row paint appearance and is disposed
								// after measuring the font.
								using (AppearanceObject appStyle = new AppearanceObject(gvDetail.PaintAppearance.Row))
								{
									appStyle.Font = fontStyle.Font;
									// Row height is the styled font height plus 4 pixels: a font
									// height of 13 gives a row height of 17.
									e.RowHeight = appStyle.FontHeight + 4;
								}

							}
						}
						catch
						{
						}
					}
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}
	}
}

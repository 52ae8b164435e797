/*
 * Runs the A/P deposit entry form's commands: drag-and-drop and clipboard import and export,
 * copying from or into other deposits, the edit, cancel, delete and forfeit/refund buttons,
 * OK-button validation and save, and load-time setup. Each command works on the shared myAPDeposit
 * document and myDBSetting. Imports that rewrite the document are wrapped as MethodInvoker
 * delegates and passed to ExecuteWithPauseUndo rather than called directly. Where a button handler
 * checks rights, it checks the user's access right before changing anything. When the
 * printed-document option is on and the deposit has been printed, edit, cancel and delete also
 * need a second right.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
	partial class FormAPDepositEntry
	{
		/// <summary>
		/// Imports the data set held in myDropDocCarrier, which FormAPDepositEntry_DragDrop sets
		/// just before invoking this method.
		/// </summary>
		private void Drop()
		{
			// Both grids are held in BeginUpdate so they are not redrawn row by row during the
			// import; the finally block ends the updates in reverse order even when the import
			// throws.
			this.gridViewPayment.BeginUpdate();
			this.gridViewRefund.BeginUpdate();
			try
			{
				// AcceptWholeDocument decides whether the whole document or only its details are
				// taken from the carried data set.
				myAPDeposit.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
			}
			finally
			{
				this.gridViewRefund.EndUpdate();
				this.gridViewPayment.EndUpdate();
			}
		}

		private void FormAPDepositEntry_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only drops that carry a DocumentCarrier are handled; any other dragged data is
			// ignored.
			if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
			{
				myDropDocCarrier = (CYDETOR.TelroNex.DragDrop.DocumentCarrier)e.Data.GetData(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier));
				// A drop whose data set is the same object as myLastDragDataSet is skipped, so
				// dropping that data set back onto this form imports nothing.
				if (!object.ReferenceEquals(myLastDragDataSet, myDropDocCarrier.CarriedDataSet))
				{
					ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(this.Drop));
				}
			}
		}

		private void barSubItem1_Popup(object sender, System.EventArgs e)
		{
			// Copying selected details needs at least one selected payment row; the paste and KIV
			// items are disabled while the document is only being viewed.
			barItemCopySelectedDetails.Enabled = gridViewPayment.SelectedRowsCount > 0;
			barItemPasteItemDetailOnly.Enabled = (myAPDeposit.Action != APDepositAction.View);
			barItemPasteWholeDocument.Enabled = (myAPDeposit.Action != APDepositAction.View);
			barBtnSaveInKIV.Enabled = (myAPDeposit.Action != APDepositAction.View);
		}

		private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Places the whole deposit on the clipboard as XML, the format PasteFromClipboard
			// reads back.
			CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myAPDeposit.ExportAsXml());
		}

		private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Puts only the selected detail rows on the clipboard, as XML built by
			// GetSelectedDetailsXml.
			CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
		}

		/// <summary>
		/// Shared by both paste commands; wholeDocument is passed straight to ImportFromXml to
		/// choose a full or a detail-only import.
		/// </summary>
		private void PasteFromClipboard(bool wholeDocument)
		{
			System.Windows.Forms.IDataObject iData;
			try
			{
				// Reading the clipboard can throw, for example while another process holds it; the
				// error is shown and nothing is pasted.
				iData = System.Windows.Forms.Clipboard.GetDataObject();
			}
			catch (System.Exception ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ARAPStringId.ErrorMsg_PleaseTryAgain, ex.Message));
				return;
			}
			// Only Unicode text is taken, and it is treated as XML; an empty clipboard or any
			// other format does nothing.
			if (iData != null && iData.GetDataPresent(System.Windows.Forms.DataFormats.UnicodeText))
			{
				string noteXml = (string)iData.GetData(System.Windows.Forms.DataFormats.UnicodeText);
				// Text that is not valid XML is dropped silently through the empty catch; other
				// exceptions from the import are not caught here.
				try
				{
					myAPDeposit.ImportFromXml(noteXml, wholeDocument);
				}
				catch (System.Xml.XmlException)
				{
				}
			}
		}

		/// <summary>
		/// Parameterless wrapper so the whole-document paste fits the MethodInvoker passed to
		/// ExecuteWithPauseUndo.
		/// </summary>
		private void PasteWholeDocument()
		{
			PasteFromClipboard(true);
		}

		private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(this.PasteWholeDocument));
		}

		/// <summary>
		/// Parameterless wrapper for the detail-only paste, for the same MethodInvoker use.
		/// </summary>
		private void PasteItemDetailOnly()
		{
			PasteFromClipboard(false);
		}

		private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(this.PasteItemDetailOnly));
			// Payment details are recalculated only after a detail-only paste, and this runs after
			// ExecuteWithPauseUndo has returned.
			myAPDeposit.CalculatePaymentDetails();
		}

		private void barSubItem2_Popup(object sender, System.EventArgs e)
		{
			// Copy-from is only offered when the document is not in View mode.
			barItemCopyFrom.Enabled = (myAPDeposit.Action != APDepositAction.View);
		}

		private void CopyFrom()
		{
			// Opens the deposit search dialog; only the first selected document key is used.
			using (FormAPDepositSearch form = new FormAPDepositSearch(myAPDeposit.Command, myDBSetting, "Copy from other A/P Deposit", false))
			{
				if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					long docKey = form.SelectedDocKeys[0];
					// Loads the chosen deposit and imports its whole data set (true) into the
					// document on screen.
					APDeposit ar = myAPDeposit.Command.View(docKey);
					myAPDeposit.ImportFromDataSet(ar.APDepositDataSet, true);
				}
			}
		}

		private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ExecuteWithPauseUndo(new System.Windows.Forms.MethodInvoker(this.CopyFrom));
		}

		/// <summary>
		/// Creates a new deposit pre-filled with everything on this form and opens it in its own
		/// entry form; this form's document is left unchanged.
		/// </summary>
		private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			try
			{
				if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_NEW", this))
				{
					return;
				}

				// AddNew may return null, in which case no form is opened; application errors from
				// any step are shown to the user.
				APDeposit ar = myAPDeposit.Command.AddNew();
				if (ar != null)
				{
					ar.ImportFromDataSet(myAPDeposit.APDepositDataSet, true);
					FormAPDepositCmd.StartEntryForm(ar, myDBSetting);
				}
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void AddNewRefund()
		{
			// Commits any pending cell edit in the refund grid before the new row is added.
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewRefund);

			// AddRefundDetail returns a data row, not a grid row handle, so the grid is then
			// searched for the row whose Seq matches.
			var row = myAPDeposit.AddRefundDetail();

			// Once found, the new row becomes the only selected, focused row; if no row matches,
			// focus is left as it was.
			for (int i = 0; i < this.gridViewRefund.RowCount; i++)
			{
				if (CYDETOR.Data.Convert.ToInt32(this.gridViewRefund.GetDataRow(i)["Seq"]) == row.Seq)
				{
					this.gridViewRefund.FocusedRowHandle = i;
					this.gridViewRefund.ClearSelection();
					this.gridViewRefund.SelectRow(i);
					break;
				}
			}

			// Focusing the first visible column puts the cursor at the start of the new row.
			if (this.gridViewRefund.VisibleColumns.Count > 0)
			{
				this.gridViewRefund.FocusedColumn = this.gridViewRefund.VisibleColumns[0];
			}
		}

		private void FormAPDepositEntry_Activated(object sender, System.EventArgs e)
		{
			// After the form has been deactivated, returning to it refreshes the lookup editors;
			// until then, activation only moves focus to the first control.
			if (myHasDeactivated)
			{
				RefreshLookupEdit();
			}
			else
			{
				FocusFirstControl();
			}
		}

		/// <summary>
		/// Puts the document in edit mode and opens the forfeit/refund tab; nothing on screen
		/// changes unless both the access check and Edit succeed.
		/// </summary>
		private void btnForfeitedRefund_Click(object sender, System.EventArgs e)
		{
			if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_FORFEIT_REFUND", this))
			{
				return;
			}

			try
			{
				myAPDeposit.Edit();
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			}

			panelAmount.Visible = true;

			this.IsForfeitedRefundClick = true;

			// An empty forfeited account is filled from the registry's default A/P forfeited
			// account.
			if (myAPDeposit.ForFeitedAccNo == "")
			{
				var defaultAccountCache = CYDETOR.Data.DBRegistry.Create(myDBSetting);
				myAPDeposit.ForFeitedAccNo = defaultAccountCache.GetString(new TelroNex.RegistryID.DefaultAccount.APForfeitedAccountID());
			}

			// An empty refund document number gets the "<<New>>" text, which also passes the
			// refund check in btnOK_Click_1.
			if (myAPDeposit.RefundDocNo == "")
			{
				myAPDeposit.RefundDocNo = "<<New>>";
			}

			if (tabPageRefundForfeited.PageVisible == false)
			{
				tabPageRefundForfeited.PageVisible = true;
			}

			tabControl1.SelectedTabPage = tabPageRefundForfeited;

			// Control state is refreshed before InitFormControls so both see the new edit state
			// and IsForfeitedRefundClick.
			SetControlState();
			InitFormControls();
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_EDIT", this))
			{
				return;
			}

			// The extra printed-edit right is asked for only when the system option is on and
			// PrintCount is above zero.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myAPDeposit.PrintCount > 0)
			{
				if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_EDIT", this, Localization.Localizer.GetString(BaseStringId.Printed, null)))
				{
					return;
				}
			}
			try
			{
				// Edit must succeed before control state, the edit-mode script hook and the
				// activity log run; an AppException skips all three.
				myAPDeposit.Edit();
				SetControlState();
				SwitchToEditMode();
				CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "PS", myAPDeposit.DocKey, 0, Localization.Localizer.GetString(APDepositString.EditedAPDeposit, myAPDeposit.Command.UserAuthentication.LoginUserID, myAPDeposit.DocNo.ToString()), "");
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void SwitchToEditMode()
		{
			// Calls the document script's OnSwitchToEditMode with this form and a FormEventArgs
			// holding the deposit, header panel, grid control and tab control; the Type array
			// states the method's parameter types.
			if (myAPDeposit != null)
			{
				FormEventArgs e = new FormEventArgs(myAPDeposit, this.panelHeader,
					this.myGridControl, this.tabControl1);
				myAPDeposit.ScriptObject.RunMethod("OnSwitchToEditMode", new System.Type[] { typeof(object), e.GetType() },
					new object[] { this, e });
			}
		}

		/// <summary>
		/// Toggles the cancelled state: a cancelled deposit is uncancelled, any other is cancelled,
		/// after the access, printed and reconciliation checks and a confirmation.
		/// </summary>
		private void btnCancelDoc_Click(object sender, System.EventArgs e)
		{
			if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_CANCEL", this))
			{
				return;
			}

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myAPDeposit.PrintCount > 0)
			{
				if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_CANCEL", this, Localization.Localizer.GetString(BaseStringId.PrintedCancel, null)))
				{
					return;
				}
			}
			// Both the payment detail table and the refund table must pass the bank reconciliation
			// check; the flag passed is true when cancelling and false when uncancelling.
			if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myAPDeposit.Cancelled, myAPDeposit.DataTableDetail))
			{
				return;
			}
			if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, !myAPDeposit.Cancelled, myAPDeposit.DataTableRefund))
			{
				return;
			}

			string sCancelMsg;

			if (myAPDeposit.Cancelled)
			{
				sCancelMsg = Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_UncanceledAPDeposit, myAPDeposit.DocNo);
			}
			else
			{
				sCancelMsg = Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_CancelAPDeposit, myAPDeposit.DocNo);
			}

			if (CYDETOR.Application.AppMessage.ShowConfirmMessage(sCancelMsg))
			{
				try
				{
					if (myAPDeposit.Cancelled)
					{
						myAPDeposit.UncancelDocument(myAPDeposit.Command.UserAuthentication.LoginUserID);
						CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "PS", myAPDeposit.DocKey, 0, Localization.Localizer.GetString(APDepositString.UncancelAPDeposit, myAPDeposit.Command.UserAuthentication.LoginUserID, myAPDeposit.DocNo.ToString()), "");
					}
					else
					{
						myAPDeposit.CancelDocument(myAPDeposit.Command.UserAuthentication.LoginUserID);
						CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "PS", myAPDeposit.DocKey, 0, Localization.Localizer.GetString(APDepositString.CancelAPDeposit, myAPDeposit.Command.UserAuthentication.LoginUserID, myAPDeposit.DocNo.ToString()), "");
					}

					SetControlState();
				}
				catch (System.Data.DBConcurrencyException)
				{
					CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "APDeposit", myAPDeposit.DocKey);
				}
				catch (CYDETOR.Application.AppException ex)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}

		/// <summary>
		/// Deletes the deposit after the same style of access, printed and reconciliation checks,
		/// then closes the form; a failure leaves the form open.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_DELETE", this))
			{
				return;
			}

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (myAPDeposit.PrintCount > 0)
				{
					if (!myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_PRINTED_DELETE", this, Localization.Localizer.GetString(BaseStringId.PrintedDelete, null)))
					{
						return;
					}
				}
			}
			// Uses the delete variant of the reconciliation check, once for the payment detail
			// table and once for the refund table.
			if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myAPDeposit.DataTableDetail))
			{
				return;
			}

			if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckDeletePaymentTableReconciliationStatus(myDBSetting, myAPDeposit.DataTableRefund))
			{
				return;
			}

			if (CYDETOR.Application.AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteAPDeposit, myAPDeposit.DocNo)))
			{
				try
				{
					myAPDeposit.Delete();
					CYDETOR.Application.AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARAPStringId.ShowMsg_RecordSuccessfullyDeleted));
					this.Close();
				}
				catch (System.Data.DBConcurrencyException)
				{
					CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
				}
				catch (CYDETOR.Application.AppException ex)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}

		/// <summary>
		/// Validates the deposit and saves it; the first failed check shows its message and returns
		/// without saving.
		/// </summary>
		private void btnOK_Click_1(object sender, System.EventArgs e)
		{
			// Pending grid edits are committed first so the amounts and row checks below read what
			// the user typed.
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewRefund);
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewPayment);

			decimal paymentAmount = 0;
			decimal transferedAmount = 0;
			decimal refundAmount = 0;
			decimal forfeitedAmount = 0;

			// A null amount in the master row counts as zero.
			if (myAPDeposit.DataTableMaster.Rows[0]["PaymentAmt"] != System.DBNull.Value)
			{
				paymentAmount = myAPDeposit.PaymentAmount;
			}

			if (myAPDeposit.DataTableMaster.Rows[0]["TransferedAmt"] != System.DBNull.Value)
			{
				transferedAmount = myAPDeposit.TransferedAmount;
			}

			if (myAPDeposit.DataTableMaster.Rows[0]["RefundAmt"] != System.DBNull.Value)
			{
				refundAmount = myAPDeposit.RefundAmount;
			}

			if (myAPDeposit.DataTableMaster.Rows[0]["ForfeitedAmt"] != System.DBNull.Value)
			{
				forfeitedAmount = myAPDeposit.ForfeitedAmount;
			}

			// Transferred, forfeited and refunded together may equal but not exceed the payment;
			// e.g. payment 1000, transferred 300, forfeited 200, refund 600 gives 1100 > 1000 and
			// is rejected, while refund 500 gives 1000 and passes.
			if ((transferedAmount + forfeitedAmount + refundAmount) > paymentAmount)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ARAPStringId.ErrorMsg_Transferred_Forfeited_RefundAmtCannotGreaterThanDepositAmt));
				return;
			}

			if (myAPDeposit.DepositPaymentMethod == "")
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ARAPStringId.ErrorMsg_DepositPaymentMethodCannotEmpty));
				return;
			}

			// Forfeit details are only required when the forfeited box is ticked.
			if (chkboxForfeited.Checked)
			{
				if ((myAPDeposit.ForfeitedDate == System.DBNull.Value))
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ARAPStringId.ErrorMsg_ForfeitedDateCannotEmpty));
					return;
				}

				if (myAPDeposit.ForFeitedAccNo == "")
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ARAPStringId.ErrorMsg_ForfeitedAccNoCannotEmpty));
					return;
				}
			}

			// Refund date and document number are only required when the refund box is ticked.
			if (chkboxRefund.Checked)
			{
				if ((myAPDeposit.RefundDate == System.DBNull.Value))
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ARAPStringId.ErrorMsg_RefundDateCannotEmpty));
					return;
				}

				if (myAPDeposit.RefundDocNo == "")
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ARAPStringId.ErrorMsg_RefundAccNoCannotEmpty));
					return;
				}
			}

			// Every payment detail row needs both a payment method and an amount.
			foreach (System.Data.DataRow dr in myAPDeposit.DataTableDetail.Rows)
			{
				if (dr["PaymentMethod"] == System.DBNull.Value)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ARAPStringId.ErrorMsg_PaymentMethodCannotEmpty));
					return;
				}

				if (dr["PaymentAmt"] == System.DBNull.Value)
				{
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ARAPStringId.ErrorMsg_PaymentAmountCannotEmpty));
					return;
				}
			}

			if (Save(true, CYDETOR.TelroNex.Document.SaveDocumentAction.Save))
			{
				this.Close();
			}
			else
			{
				// On a failed save DialogResult is reset to None, so a result set by the button
				// cannot close the form.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
			}
		}

		private void chkedtNextRecord_CheckedChanged(object sender, System.EventArgs e)
		{
			// Each change to the keep-after-save box is saved straight away to the user setting
			// file.
			TelroNex.PersistenceUtil.SaveUserSetting(new APDepositKeepAfterSave()
			{
				CheckKeepAfterSave = chkedtNextRecord.Checked
			}, "APDepositCondition.setting");
		}

		private void FormAPDepositEntry_Load(object sender, System.EventArgs e)
		{
			// The visible indexes of the bank rate and bank charge columns are recorded before any
			// other setup step in this handler runs.
			myColToBankRateVisibleIndex = colToBankRate.VisibleIndex;
			myColToBankRate1VisibleIndex = colToBankRate1.VisibleIndex;
			myColBankChargeProjNoVisibleIndex = colBankChargeProjNo.VisibleIndex;
			myColBankChargeDeptNoVisibleIndex = colBankChargeDeptNo.VisibleIndex;
			myColBankChargeProjNo1VisibleIndex = colBankChargeProjNo1.VisibleIndex;
			myColBankChargeDeptNo1VisibleIndex = colBankChargeDeptNo1.VisibleIndex;
			myColBankChargeTaxTypeVisibleIndex = colBankChargeTaxType.VisibleIndex;
			myColBankChargeTaxVisibleIndex = colBankChargeTax.VisibleIndex;
			myColBankChargeTaxRefNoVisibleIndex = colBankChargeTaxRefNo.VisibleIndex;
			myColBankChargeTaxType1VisibleIndex = colBankChargeTaxType1.VisibleIndex;
			myColBankChargeTax1VisibleIndex = colBankChargeTax1.VisibleIndex;
			myColBankChargeTaxRefNo1VisibleIndex = colBankChargeTaxRefNo1.VisibleIndex;
			SetModuleFeature();
			myGridLayout = new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridViewPayment);

			// The delegate is kept in myModuleDelegate and registered with the module controller,
			// which is given InvokeModuleFeature as its listener.
			myModuleDelegate = new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature);
			CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(myModuleDelegate);

			this.Tag = new MyFilterOption();

			// Controls are initialised before their enabled state is set.
			InitFormControls();
			SetControlState();
		}

		/// <summary>
		/// Each lookup editor is built by the matching builder from the DefaultLookupEditBuilder
		/// for this database; the project, department and tax type builders each serve a pair of
		/// bank charge repository items as well as the header editors.
		/// </summary>
		private void SetupLookupEdit()
		{
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder).BuildLookupEdit(leCreditorCode.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).BuildLookupEdit(leProjNo.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).BuildLookupEdit(repositoryItemLookUpEditBankChargeProjNo, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder).BuildLookupEdit(repositoryItemLookUpEditBankChargeProjNo1, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).BuildLookupEdit(leDeptNo.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).BuildLookupEdit(this.repositoryItemLookUpEditBankChargeDeptNo, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder).BuildLookupEdit(this.repositoryItemLookUpEditBankChargeDeptNo1, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder).BuildLookupEdit(leCurrencyCode.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepositPaymentMethodLookupEditBuilder).BuildLookupEdit(lePaymentMethod.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).BuildLookupEdit(leForfeitAcc.Properties, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BankCashPaymentMethodLookupEditBuilder).BuildLookupEdit(this.repositoryItemBankCashLookUpEdit, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).BankCashPaymentMethodLookupEditBuilder).BuildLookupEdit(this.repositoryItemBankCashLookUpEdit2, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder).BuildLookupEdit(this.repositoryItemLookUpEditBankChargeTaxType, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder).BuildLookupEdit(this.repositoryItemLookUpEditBankChargeTaxType1, myDBSetting);
			((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CashPaymentDocNoFormatLookupEditBuilder).BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, myDBSetting);
		}
	}
}

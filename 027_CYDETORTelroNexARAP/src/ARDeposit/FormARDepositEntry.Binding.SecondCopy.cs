/*
 * Binds the deposit-entry form to its deposit object and keeps the screen in step with it.
 * BindingMasterData ties the header editors and the summary amount fields to columns of the master
 * table, and watches the detail table so the window caption can follow the first payment method.
 * InitUndoManager gives the master, detail and refund tables their own undo managers, and each one
 * drives a single undo button. SetControlState switches the form between its view and edit layouts
 * based on the deposit's Action. SetModuleFeature hides or restores currency, project, department
 * and tax fields and grid columns according to module settings. The Load handler runs these steps
 * in order and subscribes to later module changes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ARAP.ARDeposit;
using System.Reflection;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
	public partial class FormARDepositEntry : DevExpress.XtraEditors.XtraForm
	{
		private void BindingMasterData()
		{
			// Runs before any binding is added, so every Add call below starts from the controls'
			// current binding lists; WinForms throws if the same property is bound twice.
			ControlsHelper.ClearDataBinding(this.Controls);

			// Each editor binds its EditValue to one column of the master table, so typing into a
			// field writes straight into the current master row.
			this.txtEdtARDepositNo.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "DocNo");
			this.mruEdtDescription.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "Description");
			this.leDebtorCode.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "DebtorCode");
			this.txtedtDebtorName.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "DebtorName");
			this.txtedtAdd1.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "InvAddr1");
			this.txtedtAdd2.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "InvAddr2");
			this.txtedtAdd3.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "InvAddr3");
			this.txtedtAdd4.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "InvAddr4");
			this.txtedtPhone.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "Phone1");
			this.txtedtFax.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "Fax1");
			this.txtedtAttention.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "Attention");
			this.leProjNo.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "ProjNo");
			this.leDeptNo.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "DeptNo");
			this.leCurrencyCode.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "CurrencyCode");
			this.lePaymentMethod.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "DepositPaymentMethod");
			this.txtedtToHomeRate.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "ToHomeRate");
			this.txtedtToDepositRate.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "ToDepositRate");
			this.txtedtForfeitedAmt.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "ForfeitedAmt");
			this.dtedtForfeitedDate.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "ForfeitedDate");
			this.txtedtRefundDocNo.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "RefundDocNo");
			this.txtedtRefundName.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "RefundName");
			this.txtedtRefundAmt.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "RefundAmt");
			this.dtedtRefundDate.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "RefundDate");
			this.txtedtPaymentAmt.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "PaymentAmt");
			// The note editor binds its rtf property instead of EditValue, so the Note column
			// holds rich-text markup.
			this.memoEdtNote.DataBindings.Add("rtf", myARDeposit.DataTableMaster, "Note");
			this.leForfeitAcc.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "ForfeitedAccNo");
			this.dateEdtDate.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "DocDate");
			// The link box binds its Links property, so the ExternalLink column is read and
			// written through that property.
			this.externalLinkBox1.DataBindings.Add("Links", myARDeposit.DataTableMaster, "ExternalLink");

			// These Text bindings form the read-only amount summary that SetControlState shows
			// only for existing documents. PaymentAmt, RefundAmt and ForfeitedAmt are each bound a
			// second time here, so the summary shows the same values as the editable fields above.
			this.txtDepositAmt.DataBindings.Add("Text", myARDeposit.DataTableMaster, "PaymentAmt");
			this.txtTransferAmt.DataBindings.Add("Text", myARDeposit.DataTableMaster, "TransferedAmt");
			this.txtRefundAmt.DataBindings.Add("Text", myARDeposit.DataTableMaster, "RefundAmt");						
			this.txtForfeitedAmt.DataBindings.Add("Text", myARDeposit.DataTableMaster, "ForfeitedAmt");
			this.txtOutstandingAmt.DataBindings.Add("Text", myARDeposit.DataTableMaster, "Outstanding");
			this.checkEditIsSecurityDeposit.DataBindings.Add("EditValue", myARDeposit.DataTableMaster, "IsSecurityDeposit");

			// SetWindowCaption reads the payment method in the grid's first row, so changes to
			// detail columns have to refresh the caption.
			myARDeposit.DataTableDetail.ColumnChanged += new DataColumnChangeEventHandler(ARDepositDTLTable_ColumnChanged);
		}

		private void ARDepositDTLTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// Only PaymentMethod and Seq trigger a refresh. Seq is watched because it can change
			// which detail row the grid shows first, and that row's method feeds the caption.
			// Other column edits are ignored.
			if (e.Column.ColumnName == "PaymentMethod" || e.Column.ColumnName == "Seq")
			{
				SetWindowCaption();
			}
		}

		private void InitUndoManager()
		{
			// The three tables are taken from the deposit at the moment this runs. If the deposit
			// later swaps in new DataTable instances, these managers must be rebuilt.
			DataTable masterTable = myARDeposit.DataTableMaster;
			DataTable detailTable = myARDeposit.DataTableDetail;
			DataTable refundTable = myARDeposit.DataTableRefund;

			myMasterRecordUndo = new UndoManager(masterTable, true);
			// PaymentAmt and RefundAmt are left out of master-record undo tracking, so edits to
			// those two columns do not appear as undoable master changes.
			myMasterRecordUndo.ExcludeFields.Add("PaymentAmt");
			myMasterRecordUndo.ExcludeFields.Add("RefundAmt");
			// The handler is attached before the state calls below, so any CanUndo change they
			// raise also updates the button. The line after it sets the starting Enabled value
			// directly.
			myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
			
			// The detail and refund managers are built with false and the master with true. The
			// detail manager drives sbtnUndo, and the refund manager drives sbtnUndoRefund.
			myDetailRecordUndo = new UndoManager(detailTable, false);
			myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
			this.sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

			myRefundRecordUndo = new UndoManager(refundTable, false);
			myRefundRecordUndo.CanUndoChanged += new EventHandler(myRefundRecordUndo_CanUndoChanged);
			this.sbtnUndoRefund.Enabled = myRefundRecordUndo.CanUndo;

			// This runs last, once all three managers exist and their buttons are wired. SaveState
			// and KeepCurrentChanges are called on each manager in the same order.
			myMasterRecordUndo.SaveState();
			myMasterRecordUndo.KeepCurrentChanges();
			myDetailRecordUndo.SaveState();
			myDetailRecordUndo.KeepCurrentChanges();
			myRefundRecordUndo.SaveState();
			myRefundRecordUndo.KeepCurrentChanges();
		}

		void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			// Keeps the master undo menu item's Enabled state equal to CanUndo each time the
			// manager reports a change.
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
		}

		void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			this.sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
		}

		void myRefundRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			this.sbtnUndoRefund.Enabled = myRefundRecordUndo.CanUndo;
		}

		private void SetDetailButtonState()
		{
			// In view mode the row-editing buttons stay off. In edit mode they need at least one
			// payment row, since delete, move and insert-before all act on an existing row.
			bool isView = (myARDeposit.Action == ARDepositAction.View);
			bool hasRows = (gridViewPayment.RowCount > 0);
			sbtnDeleteDTL.Enabled = !isView && hasRows;
			sbtnUp.Enabled = !isView && hasRows;
			sbtnDown.Enabled = !isView && hasRows;
			sbtnInsertBefore.Enabled = !isView && hasRows;
		}

		private void SetRefundButtonState()
		{
			// This is the same rule for the refund grid, but only the delete button depends on
			// whether rows exist.
			bool isView = (myARDeposit.Action == ARDepositAction.View);
			bool hasRows = (gridViewRefund.RowCount > 0);
			sbtnDeleteRefund.Enabled = !isView && hasRows;
		}

		private void AdjustBottomButtons()
		{
			// Spacing between each button is 4
			Control[] buttonArray = {sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnDelete, 
                sbtnCancelDoc, sbtnEdit, btnForfeitedRefund, btnPrint, btnPreview};

			// Buttons are laid out right to left, starting from the footer's right edge. For
			// example, with a width of 600 and a visible 75-wide cancel button, startX becomes 600
			// - 75 - 4 = 521, and that button's Left is 521. The next visible button, also 75
			// wide, gets 521 - 79 = 442. Hidden buttons are skipped, so they leave no gap.
			int startX = panelFooter.Width;
			foreach (Control control in buttonArray)
			{
				// Visibility has to be set before this runs. SetControlState toggles which bottom
				// buttons are visible.
				if (control.Visible)
				{
					startX -= control.Width;
					startX -= 4;
					control.Left = startX;
				}
			}
		}

		private void SetControlState()
		{
			bool isView = (myARDeposit.Action == ARDepositAction.View);
			// Every control is first made read-only or writable according to view mode. The lines
			// that follow then override particular controls.
			CYDETOR.Controls.Utils.SetReadOnly(this.Controls, isView);
			// The record navigator is shown only in view mode, so moving between records is not
			// possible while editing.
			navigator.Visible = isView;
			// The document number can be edited only outside view mode, and only when the user
			// holds the AR_DP_EDIT_DOCNO right.
			this.txtEdtARDepositNo.Enabled = (!isView && myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_EDIT_DOCNO"));

			sbtnAddRefund.Enabled = !isView;
			sbtnAddDTL.Enabled = !isView;
			sbtnFindDebtor.Enabled = !isView;
			SetDetailButtonState();
            SetRefundButtonState();

			// Forfeited/Refund User Control
			if (myARDeposit.Action == ARDepositAction.New || (!myARDeposit.HasForfeited && !myARDeposit.HasRefund && !IsForfeitedRefundClick))
			{
				// A new deposit, or one with no forfeit, no refund and no pending forfeit/refund
				// click, keeps the forfeit/refund tab hidden and opens on the main tab. Any other
				// case shows that tab and selects it.
				tabPageRefundForfeited.PageVisible = false;
				tabControl1.SelectedTabPage = tabPageMain;
			}
			else
			{
				tabPageRefundForfeited.PageVisible = true;
				tabControl1.SelectedTabPage = tabPageRefundForfeited;
			}
			// The amount summary bound in BindingMasterData is hidden for new documents.
			panelAmount.Visible = (myARDeposit.Action != ARDepositAction.New);			
			chkboxForfeited.Checked = myARDeposit.HasForfeited;
			chkboxRefund.Checked = myARDeposit.HasRefund;

            // View-mode buttons (preview, print, edit, cancel document, delete, forfeit/refund)
            // and edit-mode save buttons are set as exact opposites, so only one group is ever
            // visible at a time.
            this.btnPreview.Visible = isView;
            this.btnPrint.Visible = isView;
            this.sbtnEdit.Visible = isView;
            this.sbtnCancelDoc.Visible = isView;
            this.sbtnDelete.Visible = isView;  
			this.btnForfeitedRefund.Visible = isView;
            this.sbtnSave.Visible = !isView;
            this.sbtnSavePreview.Visible = !isView;
            this.sbtnSavePrint.Visible = !isView;

			// The same cancel button closes the form in view mode and cancels the edit otherwise,
			// so only its localized label changes here.
			if (isView)
			{
                this.sbtnCancel.Text = Localizer.GetString(ARAPStringId.Code_Close);
			}
			else
			{
                this.sbtnCancel.Text = Localizer.GetString(ARAPStringId.Code_CancelButton);
			}

			// The cancelled label and the cancel-document button's caption both follow the
			// Cancelled flag, so that button acts as cancel or uncancel.
			lblCancelled.Visible = myARDeposit.Cancelled;
			if (myARDeposit.Cancelled)
			{
                this.sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_UncancelDocument);
			}
			else
			{
                this.sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_CancelDocument);
			}

			// Set DocNo Format
			if (myARDeposit.Action == ARDepositAction.New)
			{
				// When first payment method always start with OR
				if (DBRegistry.Create(myDBSetting).GetBoolean(new ReceiptVoucherNoFollowFirstPaymentMethod()))
				{
					// When the registry option is on, the number comes from the first payment
					// method, so the format chooser is hidden.
					lookUpEditDocNoFormat.Visible = false;
				}
				else
				{
					// Otherwise the chooser is shown only to users who pass the AR_DP_EDIT_DOCNO
					// check. Existing documents never show it.
					lookUpEditDocNoFormat.Visible = myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_EDIT_DOCNO", false);
				}
			}
			else
			{
				lookUpEditDocNoFormat.Visible = false;
			}


			// This must come after the format chooser's visibility is set, because
			// SetWindowCaption checks that visibility to decide how to preview the next number.
			SetWindowCaption();
		}

		private void SetWindowCaption()
		{
			// The caption can be requested through the detail ColumnChanged handler, so this guard
			// makes the call do nothing while no deposit is loaded.
			if (myARDeposit == null)
			{
				return;
			}

			string documentType = "";
			// Only New, Edit and View have labels. Any other action leaves documentType empty, and
			// the caption starts with the separator.
			switch (myARDeposit.Action)
			{
				case ARDepositAction.New:
                    documentType = Localizer.GetString(ARAPStringId.Code_NewARDeposit);
					break;
				case ARDepositAction.Edit:
                    documentType = Localizer.GetString(ARAPStringId.Code_EditARDeposit);
					break;
				case ARDepositAction.View:
                    documentType = Localizer.GetString(ARAPStringId.Code_ViewARDeposit);
					break;
			}
			// The "<<New>>" placeholder is compared case-insensitively. While it is present, the
			// caption previews the next possible number rather than showing a document number.
			if (string.Compare(this.txtEdtARDepositNo.Text, "<<New>>", true) == 0)
			{
				if (lookUpEditDocNoFormat.Visible)
				{
					// A visible chooser means the number follows the "OR" document type with the
					// chosen format and the deposit's date.
					string nextDocNo = Document.Document.CreateDocument(myDBSetting).GetDocumentNo("OR", lookUpEditDocNoFormat.Text, myARDeposit.DocDate);
					documentType = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, documentType, nextDocNo);
				}
				else if (gridViewPayment.RowCount > 0)
				{
                    // The first grid row's payment method is used. If the registry option is off
                    // or the method is empty, the "OR" type with the chooser's text is used
                    // instead. With no rows and no chooser, no number is previewed.
                    string strPaymentMethod = gridViewPayment.GetRowCellValue(0, colPaymentMethod).ToString();
					if ((strPaymentMethod.Length > 0) &&  DBRegistry.Create(myDBSetting).GetBoolean(new ReceiptVoucherNoFollowFirstPaymentMethod()))
					{
                        string nextDocNo = Document.Document.CreateDocument(myDBSetting).GetDocumentNo(strPaymentMethod, false, myARDeposit.DocDate);
						documentType = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, documentType, nextDocNo);
					}
					else
					{
						string nextDocNo = Document.Document.CreateDocument(myDBSetting).GetDocumentNo("OR", lookUpEditDocNoFormat.Text, myARDeposit.DocDate);
						documentType = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, documentType, nextDocNo);
					}
				}
			}
			else if (this.txtEdtARDepositNo.Text.Length != 0)
			{
				// For an existing number, such as X, the caption becomes "<type> - [X]". An empty
				// number adds nothing.
				documentType += (" - [" + this.txtEdtARDepositNo.Text + "]");
			}
			// The final caption has the form "<type> - <company> - <product> (Ver:
			// <major.minor>)", and the type part may already include the number or the preview.
			documentType = string.Format("{0} - {1} - {2} (Ver: {3})",
				documentType, myGeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, ProductVersion.GetMajorMinorProductVersion());

			// The helper decides the text actually assigned to the window, given this form.
			this.Text = WinForms.FormHelper.SetUniqueWindowCaption(documentType, this);
		}

		private void InvokeModuleFeature(ModuleController controller)
		{
			// The update is queued with BeginInvoke, so it runs on the form's thread after the
			// current event finishes, whichever thread raised the listener. The controller
			// argument is not used; SetModuleFeature fetches the controller again.
			this.BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		private void SetModuleFeature()
		{
			// Each group below reads its Enable flag from the current controller, so the form can
			// be re-run at any time to match the latest module settings.
			ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

			// To Bank Rate
			if (!controller.MultiCurrency.Enable)
			{
				// A column is hidden by saving its VisibleIndex and then setting it to -1, so the
				// else branch can put it back in its former position.
				myColToBankRateVisibleIndex = colToBankRate.VisibleIndex;
				colToBankRate.VisibleIndex = -1;
				myColToBankRate1VisibleIndex = colToBankRate1.VisibleIndex;
				colToBankRate1.VisibleIndex = -1;
			}
			else
			{
				colToBankRate.VisibleIndex = myColToBankRateVisibleIndex;
				colToBankRate1.VisibleIndex = myColToBankRate1VisibleIndex;
			}

			// Disabled columns are also removed from the customization form, so users cannot bring
			// them back by hand.
			colToBankRate.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;
			colToBankRate1.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;

			// The currency code, home rate and deposit rate fields and their labels are shown only
			// when multi-currency is enabled.
			lblCurrencyCode.Visible = controller.MultiCurrency.Enable;
			this.leCurrencyCode.Visible = controller.MultiCurrency.Enable;
			lblToHomeRate.Visible = controller.MultiCurrency.Enable;
			this.txtedtToHomeRate.Visible = controller.MultiCurrency.Enable;
			lblToDepositRate.Visible = controller.MultiCurrency.Enable;
			this.txtedtToDepositRate.Visible = controller.MultiCurrency.Enable;


			// Project
			lblProjNo.Visible = controller.Project.Enable;
			this.leProjNo.Visible = controller.Project.Enable;

			// Department
			lblDeptNo.Visible = controller.Department.Enable;
			this.leDeptNo.Visible = controller.Department.Enable;

			// Project
			if (!controller.Project.Enable)
			{
				myColBankChargeProjNoVisibleIndex = colBankChargeProjNo.VisibleIndex;
				colBankChargeProjNo.VisibleIndex = -1;

				myColBankChargeProjNo1VisibleIndex = colBankChargeProjNo1.VisibleIndex;
				colBankChargeProjNo1.VisibleIndex = -1;
			}
			else
			{
				colBankChargeProjNo.VisibleIndex = myColBankChargeProjNoVisibleIndex;
				colBankChargeProjNo1.VisibleIndex = myColBankChargeProjNo1VisibleIndex;
			}

			colBankChargeProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
			colBankChargeProjNo1.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;			

			// Department
			if (!controller.Department.Enable)
			{
				myColBankChargeDeptNoVisibleIndex = colBankChargeDeptNo.VisibleIndex;
				colBankChargeDeptNo.VisibleIndex = -1;

				myColBankChargeDeptNo1VisibleIndex = colBankChargeDeptNo1.VisibleIndex;
				colBankChargeDeptNo1.VisibleIndex = -1;
			}
			else
			{
				colBankChargeDeptNo.VisibleIndex = myColBankChargeDeptNoVisibleIndex;
				colBankChargeDeptNo1.VisibleIndex = myColBankChargeDeptNo1VisibleIndex;
			}

			colBankChargeDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
			colBankChargeDeptNo1.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

			// Bank charge tax columns in both grids depend on the UseTaxType registry setting, not
			// on the module controller. They are hidden and restored as a group.
			if (!DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType()))
			{
				myColBankChargeTaxTypeVisibleIndex = colBankChargeTaxType.VisibleIndex;
				myColBankChargeTaxVisibleIndex = colBankChargeTax.VisibleIndex;
				myColBankChargeTaxRefNoVisibleIndex = colBankChargeTaxRefNo.VisibleIndex;
				myColBankChargeTaxType1VisibleIndex = colBankChargeTaxType1.VisibleIndex;
				myColBankChargeTax1VisibleIndex = colBankChargeTax1.VisibleIndex;
				myColBankChargeTaxRefNo1VisibleIndex = colBankChargeTaxRefNo1.VisibleIndex;

				colBankChargeTaxType.VisibleIndex = -1;
				colBankChargeTaxRate.VisibleIndex = -1;
				colBankChargeTax.VisibleIndex = -1;
				colBankChargeTaxRefNo.VisibleIndex = -1;
				colBankChargeTaxType1.VisibleIndex = -1;
				colBankChargeTaxRate1.VisibleIndex = -1;
				colBankChargeTax1.VisibleIndex = -1;
				colBankChargeTaxRefNo1.VisibleIndex = -1;

				colBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = false;
				colBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = false;
				colBankChargeTax.OptionsColumn.ShowInCustomizationForm = false;
				colBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = false;
				colBankChargeTaxType1.OptionsColumn.ShowInCustomizationForm = false;
				colBankChargeTaxRate1.OptionsColumn.ShowInCustomizationForm = false;
				colBankChargeTax1.OptionsColumn.ShowInCustomizationForm = false;
				colBankChargeTaxRefNo1.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				colBankChargeTaxType.VisibleIndex = myColBankChargeTaxTypeVisibleIndex;
				colBankChargeTax.VisibleIndex = myColBankChargeTaxVisibleIndex;
				colBankChargeTaxRefNo.VisibleIndex = myColBankChargeTaxRefNoVisibleIndex;
				colBankChargeTaxType1.VisibleIndex = myColBankChargeTaxType1VisibleIndex;
				colBankChargeTax1.VisibleIndex = myColBankChargeTax1VisibleIndex;
				colBankChargeTaxRefNo1.VisibleIndex = myColBankChargeTaxRefNo1VisibleIndex;

                colBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = true;
                colBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = true;
                colBankChargeTax.OptionsColumn.ShowInCustomizationForm = true;
                colBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = true;
                colBankChargeTaxType1.OptionsColumn.ShowInCustomizationForm = true;
                colBankChargeTaxRate1.OptionsColumn.ShowInCustomizationForm = true;
                colBankChargeTax1.OptionsColumn.ShowInCustomizationForm = true;
                colBankChargeTaxRefNo1.OptionsColumn.ShowInCustomizationForm = true;
			}

			// The grid layout is created in Load after the first call to this method, so it is
			// null on that call. On later calls it saves the current column set as the default
			// layout.
			if (myGridLayout != null)
			{
				myGridLayout.SaveDefaultLayout();
			}
		}

		private void FormARDepositEntry_Load(object sender, EventArgs e)
		{
            // Every position is captured before SetModuleFeature can hide any column, so the
            // indices stored here are the ones the form starts with.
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

			// SetModuleFeature runs before the grid layout is created, so this first pass does not
			// save a default layout.
			SetModuleFeature();
			myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gridViewPayment);
            myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			myMouseDownHelper.Init(gvReverseGSTPayment);
            // The delegate is stored in a field, and module changes then reach the form through
            // InvokeModuleFeature.
            myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

            this.Tag = new MyFilterOption();

			InitFormControls();
			// Form controls are set up first, and then SetControlState applies the view or edit
			// layout and sets the caption.
			SetControlState();
		}
	}
}

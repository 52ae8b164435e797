/*
 * Connects the credit-note edit form to its document object. It binds the master fields and the
 * detail grid, sets up undo tracking, fills the knock-off grid from the debtor's documents, and
 * keeps the unapplied amount display in step with the net total, the refund and the paid amounts.
 * A counter lets callers suspend that recalculation while knock-off rows are filled in bulk.
 * Registry settings for tax type and tax base currency decide which tax columns, panels and the
 * GST payment tab are shown. Key handling maps shortcuts to button clicks, with one set for
 * editing and another for view mode.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN {
	using System;
	using System.Collections;
	using System.IO;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraTab;
	using DevExpress.Utils;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraBars;
	using CYDETOR.TelroNex.XtraUtils;
	using CYDETOR.TelroNex.FormUtils;
	using CYDETOR.TelroNex.UDF;
	using CYDETOR.Application;
	using CYDETOR.Data;
	using CYDETOR.Controls;
	using CYDETOR.Localization;
	using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
	using CYDETOR.TelroNex.GL;
	using DevExpress.XtraReports.UI;
	using DevExpress.XtraGrid.Views.Layout;

	public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Binds each master field of ARCNTable to its editor, then sets up user-defined fields,
		/// the detail grid, both undo managers, the already-applied knock-off rows and the
		/// tax-related visibility. It ends by running the script method OnDataBinding with the
		/// bound controls, so the script sees a fully bound form.
		/// </summary>
		private void BindDataControls() {
			DataTable masterRecordTable = myCN.ARCNTable;
			CYDETOR.Controls.Utils.Bind(lookUpEditDebtorCode, masterRecordTable, "DebtorCode");
			CYDETOR.Controls.Utils.Bind(lookUpEditJournalType, masterRecordTable, "JournalType");
			CYDETOR.Controls.Utils.Bind(lookUpEditCNType, masterRecordTable, "CNType");
			CYDETOR.Controls.Utils.Bind(textEditRef, masterRecordTable, "Ref");
			CYDETOR.Controls.Utils.Bind(labelCurrencyCode, masterRecordTable, "CurrencyCode");
			CYDETOR.Controls.Utils.Bind(textEditCurrencyRate, masterRecordTable, "CurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditToTaxCurrencyRate, masterRecordTable, "ToTaxCurrencyRate");
			CYDETOR.Controls.Utils.Bind(checkEditIsJournal, masterRecordTable, "IsJournal");
			CYDETOR.Controls.Utils.Bind(textEditDescription, masterRecordTable, "Description");
			CYDETOR.Controls.Utils.Bind(textEditDocNo, masterRecordTable, "DocNo");
			CYDETOR.Controls.Utils.Bind(dateEditDocDate, masterRecordTable, "DocDate");
			CYDETOR.Controls.Utils.Bind(textTotal, masterRecordTable, "Total2");
			CYDETOR.Controls.Utils.Bind(textTax, masterRecordTable, "Tax");
			CYDETOR.Controls.Utils.Bind(textNetTotal, masterRecordTable, "NetTotal");
			CYDETOR.Controls.Utils.Bind(textLocalTotal, masterRecordTable, "LocalTotal2");
			CYDETOR.Controls.Utils.Bind(textLocalTax, masterRecordTable, "LocalTax");
			CYDETOR.Controls.Utils.Bind(textLocalNetTotal, masterRecordTable, "LocalNetTotal");
			CYDETOR.Controls.Utils.Bind(textRefundAmt, masterRecordTable, "RefundAmt");
			CYDETOR.Controls.Utils.Bind(externalLinkBox1, masterRecordTable, "ExternalLink");
			CYDETOR.Controls.Utils.Bind(memoEditNote, masterRecordTable, "Note");
            CYDETOR.Controls.Utils.Bind(textEditRefNo2, masterRecordTable, "RefNo2");
            CYDETOR.Controls.Utils.Bind(textEditTaxDocNo, masterRecordTable, "TaxDocNo");
			CYDETOR.Controls.Utils.Bind(textEditOurInvoiceNo, masterRecordTable, "OurInvoiceNo");
			CYDETOR.Controls.Utils.Bind(textEditReason, masterRecordTable, "Reason");
			CYDETOR.Controls.Utils.Bind(ckEdtInclusiveTax, masterRecordTable, "InclusiveTax");
			CYDETOR.Controls.Utils.Bind(textTaxableAmt, masterRecordTable, "TaxableAmt");

			// User-defined fields use the key "ARCN" for the tab control, which is bound to the
			// master table, and "ARCNDTL" for the detail grid.
			UDFUtil udfUtil = new UDFUtil(myDBSetting);
			udfUtil.SetupTabControl(tabControl1, "ARCN", masterRecordTable);
			udfUtil.SetupGrid(gridView1, "ARCNDTL");

			gridControl1.DataSource = myCN.ARCNDTLTable;

			// The master undo manager is built with true, and the detail one below with false.
			// Calculated totals and tax figures are added as excluded fields, and iUndoMaster
			// follows CanUndo through the handler hooked here.
			myMasterRecordUndo = new CYDETOR.Application.UndoManager(masterRecordTable, true);
			myMasterRecordUndo.ExcludeFields.Add("Total");
			myMasterRecordUndo.ExcludeFields.Add("LocalTotal");
			myMasterRecordUndo.ExcludeFields.Add("Total2");
			myMasterRecordUndo.ExcludeFields.Add("LocalTotal2");
			myMasterRecordUndo.ExcludeFields.Add("Tax");
			myMasterRecordUndo.ExcludeFields.Add("LocalTax");
			myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
			myMasterRecordUndo.ExcludeFields.Add("ExTax");
			myMasterRecordUndo.ExcludeFields.Add("LocalExTax");
			myMasterRecordUndo.ExcludeFields.Add("NetTotal");
			myMasterRecordUndo.ExcludeFields.Add("LocalNetTotal");
            myMasterRecordUndo.ExcludeFields.Add("TaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
			myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

			// The detail undo manager excludes the local and tax-currency tax amounts and the
			// subtotal and net amount columns. simpleButtonUndo starts from its CanUndo state.
			myDetailRecordUndo = new UndoManager(myCN.ARCNDTLTable, false);
			myDetailRecordUndo.ExcludeFields.Add("LocalTax");
			myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
			myDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
			myDetailRecordUndo.ExcludeFields.Add("SubTotal");
			myDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
			myDetailRecordUndo.ExcludeFields.Add("NetAmount");
			myDetailRecordUndo.ExcludeFields.Add("LocalNetAmount");
			myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
			simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;

			// These two calls run right after the detail grid is bound and before the late-bound
			// handlers below are hooked.
			myDetailRecordUndo.SaveState();
			myDetailRecordUndo.KeepCurrentChanges();

			SetTaxDocNoToolTip();

			// When the knock-off grid already has a table, each row is matched on DocKey to the
			// first ARCNKnockOffTable row with the same KnockOffDocKey. That row supplies PaidAmt
			// and GainLossDate and sets Select. For example, a grid row with DocKey 501 and a
			// knock-off row with Amount 200 gives PaidAmt 200 and Select true. Recalculation is
			// suspended during the loop, and AcceptChanges makes these loaded values the rows'
			// original state.
			DataTable knockOffTable = (DataTable) gridControl2.DataSource;
			if (knockOffTable != null) {
				DisableUpdateUnappliedAmt();
				foreach (DataRow row in knockOffTable.Rows) {
					DataRow[] rows = myCN.ARCNKnockOffTable.Select("KnockOffDocKey=" + row["DocKey"]);
					if (rows.Length > 0) {
						row["PaidAmt"] = rows[0]["Amount"];
						row["Select"] = true;
						row["GainLossDate"] = rows[0]["GainLossDate"];
					}
				}
				knockOffTable.AcceptChanges();
				EnableUpdateUnappliedAmt();
			}

			// Late bind
			myCN.ARCNTable.ColumnChanged += new DataColumnChangeEventHandler(ARCNTable_ColumnChanged);
			// The tax code confirmations are raised by myCN, which uses the user's answer from the
			// two methods below.
			myCN.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
			myCN.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);
			// Runs once after the NetTotal handler is hooked, so the display starts from the
			// loaded amounts and selections.
			UpdateUnappliedAmt();

			// An empty tax base currency setting falls back to the local currency.
			// SetModuleFeature and SetPanelToTaxCurrency use the same fallback.
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
			string taxCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
			if (taxCurrencyCode.Length == 0) {
				taxCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
			}
			// The GST payment tab is considered only when tax type is on and the tax currency is
			// "MYR". It shows if the document has a GST payment with a non-null journal key, or if
			// there are any reverse GST payment rows. The label and the view-source button appear
			// only in the first case.
			if (useTaxType && taxCurrencyCode == "MYR") {
				tabPageGSTPayment.PageVisible = (myCN.HasGSTPayment && myCN.GSTJEDocKey != DBNull.Value) || myCN.ReverseGSTPaymentTable.Rows.Count > 0;

				if (myCN.HasGSTPayment && myCN.GSTJEDocKey != DBNull.Value) {
					lblGSTPayment.Visible = true;
					sbtnViewGSTPaymentJESource.Visible = true;
				}
				else {
					lblGSTPayment.Visible = false;
					sbtnViewGSTPaymentJESource.Visible = false;
				}
				panelReverseGSTPayment.Visible = myCN.ReverseGSTPaymentTable.Rows.Count > 0;
				gctrReverseGSTPayment.DataSource = myCN.ReverseGSTPaymentTable;
			}
			else {
				tabPageGSTPayment.PageVisible = false;
			}

			// Passes the document, the panel, both grids, the tab control and the form action to
			// the script.
			FormEventArgs eventArgs = new FormEventArgs(myCN, panelControl1, gridControl1,
				gridControl2, tabControl1, myFormAction);
			myCN.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(object), eventArgs.GetType() },
                new object[] { this, eventArgs });
		}

		/// <summary>
		/// Shows the localized prompt; the user's yes or no answer is returned to myCN.
		/// </summary>
		private bool ConfirmApplyDefaultTaxCode() {
			return AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
		}

		/// <summary>
		/// The flag picks one of two prompts: true warns about a capital goods tax code on a normal
		/// account, and false warns about a normal tax code on a capital goods account. Both
		/// prompts are filled with taxCode and accNo. The initial true is always overwritten.
		/// </summary>
		private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode) {
			bool result = true;
			if (isCapitalGoodsTaxCode) {
				result = AppMessage.ShowConfirmMessage(Localizer.GetString(
					ARAPStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount,
					taxCode, accNo));
			}
			else {
				result = AppMessage.ShowConfirmMessage(Localizer.GetString(
					ARAPStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount,
					taxCode, accNo));
			}
			return result;
		}

		/// <summary>
		/// For multi-currency, project and department, a disabled module saves the column's current
		/// VisibleIndex in a field, then hides the column with -1 and removes it from the
		/// customization form. An enabled module restores the saved index. For example, a project
		/// column at index 4 is hidden and later comes back at 4, but only if an earlier disabled
		/// call saved that index.
		/// </summary>
		private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller) {
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

			if (!controller.MultiCurrency.Enable) {
				myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
				gridColumnToAccountRate.VisibleIndex = -1;
				gridColumnToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
			}
			else {
				gridColumnToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
				gridColumnToAccountRate.OptionsColumn.ShowInCustomizationForm = true;
			}

			if (!controller.Project.Enable) {
				myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
				gridColumnProjNo.VisibleIndex = -1;
				gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else {
				gridColumnProjNo.VisibleIndex = myProjNoVisibleIndex;
				gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = true;
			}

			if (!controller.Department.Enable) {
				myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
				gridColumnDeptNo.VisibleIndex = -1;
				gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else {
				gridColumnDeptNo.VisibleIndex = myDeptNoVisibleIndex;
				gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = true;
			}

			// The local tax adjustment column is only ever hidden here, never made visible. It
			// stays offered in customization only when multi-currency and tax type are both on.
			if (!controller.MultiCurrency.Enable || !useTaxType) {
				gridColumnLocalTaxAdjustment.Visible = false;
			}
			gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = (controller.MultiCurrency.Enable & useTaxType);

			string taxCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
			if (taxCurrencyCode.Length == 0) {
				taxCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
			}
			// The bad debt type column needs tax type on and the tax currency "MYR"; otherwise it
			// is hidden and removed from customization.
			if (!useTaxType || taxCurrencyCode != "MYR") {
				gridColumnBadDebtType.Visible = false;
			}
			gridColumnBadDebtType.OptionsColumn.ShowInCustomizationForm = useTaxType && taxCurrencyCode == "MYR";

			SetPanelToTaxCurrency();
		}

		/// <summary>
		/// With no debtor code, the to-tax-currency rate panel is hidden and nothing is looked up.
		/// Otherwise, because &amp;&amp; binds tighter than ||, the panel shows when all three of
		/// "allow different GST rate", tax type and multi-currency are on, or when advanced
		/// currency is on and the tax currency differs from local. The rate editor is enabled only
		/// when the tax currency differs from the debtor's currency.
		/// </summary>
		private void SetPanelToTaxCurrency() {
			string debtorCode = lookUpEditDebtorCode.EditValue.ToString();
			if (debtorCode.Length == 0) {
				panelToTaxCurrencyRate.Visible = false;
				return;
			}

			ARCNDebtorData debtor = ARCNDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myCN.DocDate);

			DBRegistry registry = DBRegistry.Create(myDBSetting);
			string taxCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
			if (taxCurrencyCode.Length == 0) {
				taxCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
			}
			panelToTaxCurrencyRate.Visible = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate())
				&& registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType())
				&& CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable
				|| (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable && taxCurrencyCode != myCN.GeneralSetting.LocalCurrencyCode);
			textEditToTaxCurrencyRate.Enabled = taxCurrencyCode != debtor.CurrencyCode;
			labelTaxCurrency.Text = taxCurrencyCode;
		}

		/// <summary>
		/// Unapplied amount is NetTotal minus RefundAmt minus every PaidAmt in the knock-off grid.
		/// For example, 1000 − 100 − 300 − 700 gives −100, which is shown in red. Nothing happens
		/// while the disable counter is above zero.
		/// </summary>
		private void UpdateUnappliedAmt() {
			if (IsUpdateUnappliedAmtDisable()) {
				return;
			}

			decimal unappliedAmt = myCN.NetTotal - myCN.RefundAmt;
			DataTable knockOffTable = (DataTable) gridControl2.DataSource;
			if (knockOffTable != null) {
				foreach (DataRow row in knockOffTable.Rows) {
					unappliedAmt -= CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]);
				}
			}
			textUnappliedAmt.ForeColor = (unappliedAmt < 0) ? Color.Red : SystemColors.WindowText;
			textUnappliedAmt.Text = myCN.DecimalSetting.FormatCurrency(unappliedAmt);
		}

		/// <summary>
		/// Only changes to NetTotal trigger a recalculation; changes to other master columns are
		/// ignored here.
		/// </summary>
		private void ARCNTable_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
			if (e.Column.ColumnName == "NetTotal") {
				UpdateUnappliedAmt();
			}
		}

		#region UpdateUnappliedAmt (Disable and enable)
		/// <summary>
		/// Disable calls nest, so each one needs a matching Enable before updates resume. An Enable
		/// at zero is ignored, which keeps the counter from going negative.
		/// </summary>
		public void DisableUpdateUnappliedAmt() {
			myDisableUpdateUnappliedAmtCounter++;
		}

		public void EnableUpdateUnappliedAmt() {
			if (myDisableUpdateUnappliedAmtCounter > 0) {
				myDisableUpdateUnappliedAmtCounter--;
			}
		}

		public bool IsUpdateUnappliedAmtDisable() {
			return myDisableUpdateUnappliedAmtCounter > 0;
		}
		#endregion

		/// <summary>
		/// myFormLoading is true only while InitForm runs.
		/// </summary>
		private void FormARCNEdit_Load(object sender, EventArgs e) {
			myFormLoading = true;
			InitForm();
			myFormLoading = false;
		}

		/// <summary>
		/// Lookup lists are refreshed only after the form has been deactivated. myFormDeactivated
		/// is cleared only when all refreshes succeed, so after a DataAccessException the next
		/// activation tries again.
		/// </summary>
		private void FormARCNEdit_Activated(object sender, EventArgs e) {
			if (!myFormDeactivated) {
				return;
			}
			SetTaxDocNoToolTip();

			try {
				DBRegistry registry = DBRegistry.Create(myDBSetting);
				myUseTodayDate = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());

				DefaultLookupEditBuilder defaultLookupEditBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
				defaultLookupEditBuilder.DebtorLookupEditBuilder.Refresh(lookUpEditDebtorCode.Properties);
				
				// The journal type and doc number format lists depend on the IsJournal check box:
				// journal-entry-only lists when checked, credit-note lists otherwise.
				if (checkEditIsJournal.Checked) {
					defaultLookupEditBuilder.JournalTypeForJournalEntryOnlyLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
					defaultLookupEditBuilder.JournalEntryDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
				}
				else {
					defaultLookupEditBuilder.JournalTypeForARCNLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
					defaultLookupEditBuilder.CreditNoteDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
				}

				myCNTypeLookupEdit.Refresh(lookUpEditCNType.Properties);
				// The currency lookups are refreshed only if they have been created.
				if (myPurchaseCurrencyLookupEdit != null) {
					myPurchaseCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
				}
				if (mySalesCurrencyLookupEdit != null) {
					mySalesCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
				}
				defaultLookupEditBuilder.NormalAccountLookupEditBuilder.Refresh(repositoryItemLookUpEditDebitAccNo);
				defaultLookupEditBuilder.ProjectLookupEditBuilder.Refresh(repositoryItemLookUpEditProjNo);
				defaultLookupEditBuilder.DepartmentLookupEditBuilder.Refresh(repositoryItemLookUpEditDeptNo);

				// The tax type list follows myLastSupplyPurchase: the supply list for "S", and the
				// purchase list for any other value.
				if (myLastSupplyPurchase == "S") {
					defaultLookupEditBuilder.TaxTypeSupplyLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);
				}
				else {
					defaultLookupEditBuilder.TaxTypePurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);
				}
				defaultLookupEditBuilder.SupplyPurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditSupplyPurchase);

				myTaxDocNoFormatLookupEditBuilder.Refresh(lookUpEdit_TaxDocNoFormat.Properties);
				myFormDeactivated = false;
			}
			catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void FormARCNEdit_KeyDown(object sender, KeyEventArgs e) {
			// Ctrl+Shift+key selects the first tab whose text starts with the key's name. It then
			// focuses the first control on that tab that has TabStop set. For example,
			// Ctrl+Shift+M picks a tab whose text starts with "M".
			if (e.Control && e.Shift) {
				foreach (XtraTabPage tabPage in tabControl1.TabPages) {
					if (tabPage.Text.StartsWith(e.KeyCode.ToString())) {
						if (tabControl1.SelectedTabPage != tabPage) {
							tabControl1.SelectedTabPage = tabPage;
						}
						Control control = tabPage.GetNextControl(tabPage, true);
						while (!control.TabStop) {
							control = tabPage.GetNextControl(control, true);
						}
						control.Focus();
						e.Handled = true;
						return;
					}
				}
			}

			// Any action other than View gets the editing shortcuts; View gets only edit, delete,
			// print and preview.
			if (myFormAction != ARCNFormAction.View) {
				if (!e.Shift && !e.Control && !e.Alt) {
					if (e.KeyCode == Keys.Insert) {
						simpleButtonAdd.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F3) {
						sbtnSave.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F8) {
						sbtnSavePreview.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F7) {
						sbtnSavePrint.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F12) {
						simpleButtonRangeSet.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F6) {
						// Switch focus
						Control cur = ActiveControl;
						// F6 toggles focus between the header and the tab area. It walks up the
						// parents of the active control; if no XtraTabControl is found, it focuses
						// a control on the selected page, otherwise the debtor lookup.
						while (cur != this && !(cur is XtraTabControl)) {
							cur = cur.Parent;
						}
						if (!(cur is XtraTabControl)) {
							if (tabControl1.SelectedTabPage == tabPageMain) {
								textEditDocNo.Focus();
							}
							else if (tabControl1.SelectedTabPage == tabPageExternalLink) {
								externalLinkBox1.Focus();
							}
							else {
								memoEditNote.Focus();
							}
						}
						else {
							lookUpEditDebtorCode.Focus();
						}
						e.Handled = true;
						return;
					}
				}
				else {
					// These shortcuts need modifiers: Ctrl+Alt+A selects all detail rows,
					// Alt+Shift+Up or Down moves rows, and Ctrl combined with Delete, Insert, Z or
					// F9 clicks the matching button.
					if (e.Control && e.Alt && e.KeyCode == Keys.A) {
						gridView1.SelectAll();
						gridControl1.Focus();
						e.Handled = true;
						return;
					}
					else if (e.Alt && e.Shift && e.KeyCode == Keys.Up) {
						simpleButtonUp.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.Alt && e.Shift && e.KeyCode == Keys.Down) {
						simpleButtonDown.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.Control && e.KeyCode == Keys.Delete) {
						simpleButtonDelete.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.Control && e.KeyCode == Keys.Insert) {
						simpleButtonInsertBefore.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.Control && e.KeyCode == Keys.Z) {
						simpleButtonUndo.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.Control && e.KeyCode == Keys.F9) {
						searchButton.PerformClick();
						e.Handled = true;
						return;
					}
				}
			}
			else {
				// In view mode, F7 and F8 act only while the print and preview buttons are
				// enabled.
				if (e.KeyCode == Keys.F2) {
					sbtnEdit.PerformClick();
					e.Handled = true;
					return;
				}
				else if (e.KeyCode == Keys.Delete) {
					sbtnDelete.PerformClick();
					e.Handled = true;
					return;
				}
				else if (e.KeyCode == Keys.F7 && btnPrint.Enabled) {
                    btnPrint.PerformClick();
					e.Handled = true;
					return;
				}
				else if (e.KeyCode == Keys.F8 && btnPreview.Enabled) {
					btnPreview.PerformClick();
					e.Handled = true;
					return;
				}
			}
		}

		private void FormARCNEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// All closing work, including saving the after-save check box setting, happens only
			// while the form is visible.
			if (this.Visible) {
				FormSettings formSettings = new FormSettings(this);
				formSettings.Add(checkEditAfterSave, "Checked");
				formSettings.Save("FormARCNEdit.setting");

				// A close with no dialog result while Cancel is visible becomes a Cancel click,
				// and the close itself is canceled. Any other result stops the timer and, unless
				// in View mode, deletes the temporary document, showing data errors in a message.
				if (DialogResult == DialogResult.None) {
					if (sbtnCancel.Visible) { // for case when user views CN but not edit it
						sbtnCancel.PerformClick();
						e.Cancel = true;
						DialogResult = DialogResult.None;
					}
				} else {
					timer1.Enabled = false;

					if (myFormAction != ARCNFormAction.View) {
						try {
							DeleteTempDocument();
						}
						catch (DataAccessException ex) {
							AppMessage.ShowErrorMessage(this, ex.Message);
						}
					}
				}
				// OnFormClosed runs for the script only when the close was not canceled.
				if (!e.Cancel) {
					FormClosedEventArgs eventArg = new FormClosedEventArgs(myCN, panelControl1, gridControl1,
						gridControl2, tabControl1, myFormAction);
					myCN.ScriptObject.RunMethod("OnFormClosed",
						new Type[] { typeof(object), eventArg.GetType() }, new Object[] { this, eventArg });
				}
			}
		}

        private void textEditDocNo_EditValueChanged(object sender, EventArgs e) {
            SetWindowCaption();
        }

        private void textEditTaxDocNo_KeyDown(object sender, KeyEventArgs e) {
            // Ctrl+Shift+T opens the tax document finder for the current doc date; on OK, its
            // result replaces the tax doc number text.
            if (e.Shift && e.Control && e.KeyCode == Keys.T) {
                using (FormFindTaxDocument frm = new FormFindTaxDocument(myDBSetting, 
                    CYDETOR.Data.Convert.ToDateTime(this.dateEditDocDate.EditValue))) {
                    if (frm.ShowDialog() == DialogResult.OK) {
                        this.textEditTaxDocNo.Text = frm.FindResult;
                    }
                }
            }
        }

		/// <summary>
		/// For a document that is not cancelled, builds the knock-off table from the debtor's
		/// documents. A cancelled one leaves the grid with no data source.
		/// </summary>
		private void ShowKnockOffDocuments(ARCNDebtorData d) {
			if (!myCN.Cancelled) {
				DataTable knockOffTable = new DataTable("KnockOff");
				knockOffTable.Columns.Add("Type", typeof(string));
				knockOffTable.Columns.Add("DocKey", typeof(long));
				knockOffTable.Columns.Add("DocDate", typeof(DateTime));
				knockOffTable.Columns.Add("DocNo", typeof(string));
				knockOffTable.Columns.Add("OrgAmt", typeof(decimal));
				knockOffTable.Columns.Add("Outstanding", typeof(decimal));
				knockOffTable.Columns.Add("PaidAmt", typeof(decimal));
				knockOffTable.Columns.Add("OrgOutstanding", typeof(decimal));
				knockOffTable.Columns.Add("DueDate", typeof(DateTime));
				knockOffTable.Columns.Add("Select", typeof(bool));
				knockOffTable.Columns.Add("GainLossDate", typeof(DateTime));
				knockOffTable.Columns.Add("BadDebtType", typeof(string));

				// Keeps the first ARCNKnockOffTable row for each KnockOffDocKey, so documents this
				// note already applies are kept below even when their outstanding amount is zero.
				Hashtable hashUnapprovedDocs = new Hashtable();
				foreach (DataRow row in myCN.ARCNKnockOffTable.Rows) {
					long docKey = CYDETOR.Data.Convert.ToInt64(row["KnockOffDocKey"]);
					if (!hashUnapprovedDocs.Contains(docKey)) {
						hashUnapprovedDocs[docKey] = row;
					}
				}

				foreach (DataRow row in d.Documents.Rows) {
					long docKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
					// A document is listed if its outstanding amount is above zero or it is
					// already knocked off. Each new row starts with PaidAmt 0, Select false and no
					// gain/loss date, and OrgOutstanding is a copy of Outstanding.
					if (CYDETOR.Data.Convert.ToDecimal(row["Outstanding"]) > 0 || hashUnapprovedDocs.Contains(docKey)) {
						DataRow newRow = knockOffTable.NewRow();
						newRow[0] = row["Type"];
						newRow[1] = row["DocKey"];
						newRow[2] = row["DocDate"];
						newRow[3] = row["DocNo"];
						newRow[4] = row["NetTotal"];
						newRow[5] = row["Outstanding"];
						newRow[6] = 0;
						newRow[7] = row["Outstanding"];
						newRow[8] = row["DueDate"];
						newRow[9] = false;
						newRow[10] = DBNull.Value;
						newRow[11] = row["BadDebtType"];

						knockOffTable.Rows.Add(newRow);
					}
				}

				// Accepting changes leaves the new rows unchanged before the grid is bound to the
				// table.
				knockOffTable.AcceptChanges();

				gridControl2.DataSource = knockOffTable;
			}
			else {
				gridControl2.DataSource = null;
			}
		}
	}
}

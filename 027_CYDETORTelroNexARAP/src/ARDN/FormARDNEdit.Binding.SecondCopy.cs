/*
 * Binds the debit-note edit form's editors, grid and bad-debt tab to the header and detail tables
 * held by myDN, and sets up separate undo tracking for the header and for the detail rows.
 * BindDataControls also subscribes form methods to myDN's events, so the document object can ask
 * the user to confirm tax-code changes and can pause or resume undo capture while it changes data
 * itself. It ends by running the script method "OnDataBinding", and the Closing handler runs
 * "OnFormClosed" in the same way. Other handlers hide or show grid columns by licensed module,
 * refresh lookup lists after the form is deactivated and reactivated, and map keyboard shortcuts
 * to buttons, with one set of keys for edit mode and another for view mode.
 */
namespace CYDETOR.TelroNex.ARAP.ARDN
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using System.Drawing;
	using DevExpress.XtraEditors;
	using DevExpress.XtraTab;
	using DevExpress.XtraBars;
	using CYDETOR.Application;
	using CYDETOR.Controls;
	using CYDETOR.Data;
	using CYDETOR.Localization;
	using CYDETOR.TelroNex.XtraUtils;

	public partial class FormARDNEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Binds every header editor to a column of the header table, then builds the UDF tabs and
		/// columns, the two undo managers, the bad-debt tab and the event subscriptions, and runs
		/// the data-binding script last.
		/// </summary>
		private void BindDataControls()
		{
			// The header table is shared by every Bind call below, by the UDF tab setup and by the
			// master undo manager.
			DataTable table = myDN.ARDNTable;

			CYDETOR.Controls.Utils.Bind(lookUpEditDebtorCode, table, ARDNTable._DebtorCode);
			CYDETOR.Controls.Utils.Bind(lookUpEditJournalType, table, ARDNTable._JournalType);
			CYDETOR.Controls.Utils.Bind(lookUpEditDNType, table, ARDNTable._DNType);
			CYDETOR.Controls.Utils.Bind(textEditRef, table, ARDNTable._Ref);
			CYDETOR.Controls.Utils.Bind(lookUpEditAgent, table, ARDNTable._SalesAgent);
			CYDETOR.Controls.Utils.Bind(labelCurrencyCode, table, ARDNTable._CurrencyCode);
			CYDETOR.Controls.Utils.Bind(textEditCurrencyRate, table, ARDNTable._CurrencyRate);
			CYDETOR.Controls.Utils.Bind(textEditToTaxCurrencyRate, table, ARDNTable._ToTaxCurrencyRate);
			CYDETOR.Controls.Utils.Bind(textEditDocNo, table, ARDNTable._DocNo);
			CYDETOR.Controls.Utils.Bind(dateEditDocDate, table, ARDNTable._DocDate);
			CYDETOR.Controls.Utils.Bind(lookUpEditDisplayTerm, table, ARDNTable._DisplayTerm);
			CYDETOR.Controls.Utils.Bind(txtDueDate, table, ARDNTable._DueDate);
			// The total editors bind _Total2 and _LocalTotal2, not _Total and _LocalTotal; all
			// four columns are left out of master undo below.
			CYDETOR.Controls.Utils.Bind(txtTotal, table, ARDNTable._Total2);
			CYDETOR.Controls.Utils.Bind(txtTax, table, ARDNTable._Tax);
			CYDETOR.Controls.Utils.Bind(txtNetTotal, table, ARDNTable._NetTotal);
			CYDETOR.Controls.Utils.Bind(txtLocalTotal, table, ARDNTable._LocalTotal2);
			CYDETOR.Controls.Utils.Bind(txtLocalTax, table, ARDNTable._LocalTax);
			CYDETOR.Controls.Utils.Bind(txtLocalNetTotal, table, ARDNTable._LocalNetTotal);
			CYDETOR.Controls.Utils.Bind(textEditDescription, table, ARDNTable._Description);
			CYDETOR.Controls.Utils.Bind(txtOutstanding, table, ARDNTable._Outstanding);
			CYDETOR.Controls.Utils.Bind(externalLinkBox1, table, ARDNTable._ExternalLink);
			CYDETOR.Controls.Utils.Bind(memoEditNote, table, ARDNTable._Note);
			CYDETOR.Controls.Utils.Bind(checkEditIsJournal, table, ARDNTable._IsJournal);
			CYDETOR.Controls.Utils.Bind(textEditRefNo2, table, ARDNTable._RefNo2);
			CYDETOR.Controls.Utils.Bind(textEditTaxDocNo, table, ARDNTable._TaxDocNo);
			CYDETOR.Controls.Utils.Bind(textEditOurInvoiceNo, table, ARDNTable._OurInvoiceNo);
			CYDETOR.Controls.Utils.Bind(textEditReason, table, ARDNTable._Reason);

			CYDETOR.Controls.Utils.Bind(ckEdtInclusiveTax, table, ARDNTable._InclusiveTax);
			CYDETOR.Controls.Utils.Bind(txtTaxableAmt, table, ARDNTable._TaxableAmt);

			// UDF Panel ==========================================================
			TelroNex.UDF.UDFUtil udfUtil = new TelroNex.UDF.UDFUtil(myDBSetting);
			// Header UDFs are set up on tabControl1 under the "ARDN" key against the header table;
			// detail UDFs are set up as gridView1 columns under "ARDNDTL".
			udfUtil.SetupTabControl(tabControl1, "ARDN", table);			// Header
			udfUtil.SetupGrid(gridView1, "ARDNDTL");			// Detail

			// UDF Panel ==========================================================

			gridControl1.DataSource = myDN.ARDNDTLTable;

			//Setup master undo manager

			myMasterRecordUndo = new CYDETOR.Application.UndoManager(table, true);
			// Fields listed here are left out of undo capture: the due date, the outstanding
			// amount, and the totals, tax and taxable amounts in document, local and tax currency.
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._DueDate);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._Total);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._LocalTotal);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._Total2);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._LocalTotal2);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._Tax);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._LocalTax);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._TaxCurrencyTax);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._ExTax);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._LocalExTax);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._NetTotal);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._LocalNetTotal);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._Outstanding);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._TaxableAmt);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._LocalTaxableAmt);
			myMasterRecordUndo.ExcludeFields.Add(ARDNTable._TaxCurrencyTaxableAmt);
			// The event keeps iUndoMaster in step later on; its Enabled value is set once here
			// because the handler only runs when CanUndo changes.
			myMasterRecordUndo.CanUndoChanged += new EventHandler(this.myMasterRecordUndo_CanUndoChanged);
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

			//Setup detail undo manager
			myDetailRecordUndo = new CYDETOR.Application.UndoManager(myDN.ARDNDTLTable, false);
			myDetailRecordUndo.ExcludeFields.Add(ARDNDTLTable._LocalTax);
			myDetailRecordUndo.ExcludeFields.Add(ARDNDTLTable._TaxCurrencyTax);
			myDetailRecordUndo.ExcludeFields.Add(ARDNDTLTable._LocalTaxableAmt);
			myDetailRecordUndo.ExcludeFields.Add(ARDNDTLTable._TaxCurrencyTaxableAmt);
			myDetailRecordUndo.ExcludeFields.Add(ARDNDTLTable._SubTotal);
			myDetailRecordUndo.ExcludeFields.Add(ARDNDTLTable._LocalSubTotal);
			myDetailRecordUndo.ExcludeFields.Add(ARDNDTLTable._NetAmount);
			myDetailRecordUndo.ExcludeFields.Add(ARDNDTLTable._LocalNetAmount);
			myDetailRecordUndo.CanUndoChanged += new EventHandler(this.myDetailRecordUndo_CanUndoChanged);
			// Same pattern as the master: the button follows CanUndoChanged, and its starting
			// state is copied from CanUndo.
			simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
			myDetailRecordUndo.SaveState();

			//When undo, we must keep the current changes because DN total amount is recalculated
			myDetailRecordUndo.KeepCurrentChanges();

			SetTaxDocNoToolTip();

			//Setup bad debt panel
			DBRegistry registry = DBRegistry.Create(myDBSetting);

			// The registry is read again in SetModuleFeature and SetPanelToTaxCurrency; this value
			// only decides the bad-debt tab.
			bool useTaxType = registry.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());

			//The bad debt panel is only available when the tax base currency is MYR
			string taxBaseCurrencyCode = registry.GetString(new TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
			// An empty registry value falls back to the local currency code, so with no tax base
			// currency set and a local currency of "MYR", the bad-debt branch still runs.
			if (taxBaseCurrencyCode.Length == 0) taxBaseCurrencyCode = myDN.GeneralSetting.LocalCurrencyCode;

			if (useTaxType && taxBaseCurrencyCode == "MYR")
			{
                // The tab shows when the document has any bad-debt type other than None, or at
                // least one recovery row; a None document with recovery rows shows the tab with an
                // empty label.
                tabPageBadDebt.PageVisible = myDN.ARBadDebtEntity.BadDebtType != TelroNex.ARAP.ARBadDebt.ARBadDebtType.None ||
					myDN.ARBadDebtRecoveryTable.Rows.Count > 0;

				// The label text is chosen by bad-debt type: BDR, BDWithBDR and BD each have their
				// own message, and any other type clears the label.
				if (myDN.ARBadDebtEntity.BadDebtType == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BDR)
				{
					lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebtRelief);
				}
				else if (myDN.ARBadDebtEntity.BadDebtType == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BDWithBDR)
				{
					lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebtWithBadDebtRelief);
				}
				else if (myDN.ARBadDebtEntity.BadDebtType == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BD)
				{
					lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebt);
				}
				else
				{
					lblBadDebt.Text = string.Empty;
				}

				// The journal-entry source button is shown only for BDR or BD, and only when
				// JEDocKey holds a value rather than DBNull.
				sbtnViewBadDebtJESource.Visible = (myDN.ARBadDebtEntity.BadDebtType == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BDR ||
					myDN.ARBadDebtEntity.BadDebtType == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BD) &&
					myDN.ARBadDebtEntity.JEDocKey != System.DBNull.Value;

				// The credit-note source button is shown for BDWithBDR or BD, so BD can show both
				// buttons and BDWithBDR shows only this one.
				sbtnViewBadDebtARCNSource.Visible = myDN.ARBadDebtEntity.BadDebtType == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BDWithBDR ||
					myDN.ARBadDebtEntity.BadDebtType == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BD;

				//Move the button to the left if there is only a button visible

				if (myDN.ARBadDebtEntity.BadDebtType == TelroNex.ARAP.ARBadDebt.ARBadDebtType.BDWithBDR)
				{
					// For BDWithBDR the credit-note button is the only one, so it is placed from
					// CalcNewX(17); for every other type it is placed from CalcNewX(170).
					sbtnViewBadDebtARCNSource.Location = new Point(CalcNewX(17), sbtnViewBadDebtARCNSource.Location.Y);
				}
				else
				{
					sbtnViewBadDebtARCNSource.Location = new Point(CalcNewX(170), sbtnViewBadDebtARCNSource.Location.Y);
				}

				// The recovery panel shows only when there are rows, but the grid is bound to the
				// recovery table in either case.
				panelBadDebtRecovery.Visible = myDN.ARBadDebtRecoveryTable.Rows.Count > 0;
				gctrBadDebtRecovery.DataSource = myDN.ARBadDebtRecoveryTable;
			}
			else
			{
				tabPageBadDebt.PageVisible = false;
			}

			// These handlers let myDN get a yes or no from the user through this form while it
			// applies tax codes.
			myDN.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(this.ConfirmApplyDefaultTaxCode);
			myDN.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(this.ConfirmApplyCapitalGoodsTaxCode);

			// myDN calls these around its own data changes so that they are not captured by either
			// undo manager.
			myDN.PauseUndoEvent += new CYDETOR.Application.PauseUndoDelegate(this.PauseUndo);
			myDN.ResumeUndoEvent += new CYDETOR.Application.ResumeUndo2Delegate(this.ResumeUndo);

			FormARDNEdit.FormEventArgs e = new FormARDNEdit.FormEventArgs(this, myDN, panelControl1, gridControl1, tabControl1, myFormAction);
			// Runs last, so a script handling OnDataBinding sees bound controls and configured
			// undo managers; the method is looked up by name with an (Object, FormEventArgs)
			// signature.
			myDN.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(Object), e.GetType() }, new Object[] { this, e });
		}

		/// <summary>
		/// Returns the user's answer to the default-tax-logic prompt.
		/// </summary>
		private bool ConfirmApplyDefaultTaxCode()
		{
			return AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
		}

		/// <summary>
		/// When isCapitalGoodsTaxCode is true the prompt is the
		/// capital-goods-code-for-normal-account message, otherwise the reverse one; both put
		/// taxCode before accNo. The initial true is always overwritten.
		/// </summary>
		private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode)
		{
			bool result = true;

			if (isCapitalGoodsTaxCode)
			{
				result = AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
			}
			else
			{
				result = AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));
			}

			return result;
		}

		/// <summary>
		/// The null checks allow myDN to raise PauseUndoEvent before the undo managers exist.
		/// </summary>
		private void PauseUndo()
		{
			if (myMasterRecordUndo != null) myMasterRecordUndo.PauseCapture();

			if (myDetailRecordUndo != null) myDetailRecordUndo.PauseCapture();
		}

		/// <summary>
		/// IsPauseCapture is checked after ResumeCapture, so SaveState is skipped while a manager
		/// still reports paused. The same two flags apply to the master manager first and then to
		/// the detail manager.
		/// </summary>
		private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
		{
			if (myMasterRecordUndo != null)
			{
				myMasterRecordUndo.ResumeCapture();
				if (captureChanges && !myMasterRecordUndo.IsPauseCapture()) myMasterRecordUndo.SaveState();
				if (keepCurrentChanges) myMasterRecordUndo.KeepCurrentChanges();
			}

			if (myDetailRecordUndo != null)
			{
				myDetailRecordUndo.ResumeCapture();
				if (captureChanges && !myDetailRecordUndo.IsPauseCapture()) myDetailRecordUndo.SaveState();
				if (keepCurrentChanges) myDetailRecordUndo.KeepCurrentChanges();
			}
		}

		/// <summary>
		/// For each module that is turned off, the column's current visible index is stored and
		/// then set to -1, and the column is removed from the customization form. When the module
		/// is on, the stored index is put back.
		/// </summary>
		private void SetModuleFeature(TelroNex.Controller.ModuleController controller)
		{
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			bool useTaxType = registry.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());

			if (!controller.MultiCurrency.Enable)
			{
				myToAccountRateVisibleIndex = this.gridColumnToAccountRate.VisibleIndex;
				this.gridColumnToAccountRate.VisibleIndex = -1;
				this.gridColumnToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				this.gridColumnToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
				this.gridColumnToAccountRate.OptionsColumn.ShowInCustomizationForm = true;
			}

			if (!controller.Project.Enable)
			{
				myProjNoVisibleIndex = this.gridColumnProjNo.VisibleIndex;
				this.gridColumnProjNo.VisibleIndex = -1;
				this.gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				this.gridColumnProjNo.VisibleIndex = myProjNoVisibleIndex;
				this.gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = true;
			}

			if (!controller.Department.Enable)
			{
				myDeptNoVisibleIndex = this.gridColumnDeptNo.VisibleIndex;
				this.gridColumnDeptNo.VisibleIndex = -1;
				this.gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				this.gridColumnDeptNo.VisibleIndex = myDeptNoVisibleIndex;
				this.gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = true;
			}

			// The local tax adjustment column needs both multi-currency and tax types. This line
			// only ever hides it; when both are on, only the customization-form flag becomes true,
			// and Visible is left as it is.
			if (!controller.MultiCurrency.Enable || !useTaxType) this.gridColumnLocalTaxAdjustment.Visible = false;
			this.gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable && useTaxType;

			SetPanelToTaxCurrency();
		}

		/// <summary>
		/// An empty debtor code hides the tax-currency rate panel without any database or registry
		/// reads.
		/// </summary>
		private void SetPanelToTaxCurrency()
		{
			string debtorCode = lookUpEditDebtorCode.EditValue.ToString();

			if (debtorCode.Length == 0)
			{
				panelToTaxCurrencyRate.Visible = false;
			}
			else
			{
				// Debtor data is fetched for the document date; only its currency code is used
				// below.
				ARDNDebtorData entity = ARDNDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myDN.DocDate);

				DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
				string taxBaseCurrencyCode = dbRegistry.GetString(new TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
				if (taxBaseCurrencyCode.Length == 0) taxBaseCurrencyCode = myDN.GeneralSetting.LocalCurrencyCode;

				// && binds tighter than ||. Example: AdvancedCurrency on, tax base "SGD", local
				// "MYR" makes the panel visible whatever the GST-rate, tax-type and multi-currency
				// flags are.
				panelToTaxCurrencyRate.Visible =
					(dbRegistry.GetBoolean(new TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()) &&
					dbRegistry.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType()) &&
					TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) ||

					TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable && taxBaseCurrencyCode != myDN.GeneralSetting.LocalCurrencyCode;

				// The rate editor is enabled only when the debtor's currency differs from the tax
				// base currency.
				textEditToTaxCurrencyRate.Enabled = taxBaseCurrencyCode != entity.CurrencyCode;

				labelTaxCurrency.Text = taxBaseCurrencyCode;
			}
		}

		/// <summary>
		/// The flag is true only while InitForm runs; if InitForm throws, it stays true.
		/// </summary>
		private void FormARDNEdit_Load(object sender, System.EventArgs e)
		{
			myFormLoading = true;
			InitForm();
			myFormLoading = false;
		}

		/// <summary>
		/// Refreshes run only after the form has been deactivated. myFormDeactivated is cleared
		/// only after every refresh succeeds, so a DataAccessException leaves it set and the next
		/// activation tries again.
		/// </summary>
		private void FormARDNEdit_Activated(object sender, System.EventArgs e)
		{
			if (!myFormDeactivated) return;

			SetTaxDocNoToolTip();

			try
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(lookUpEditDebtorCode.Properties);

				//For Document Type
				if (checkEditIsJournal.Checked)
				{
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
				}
				else
				{
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForARInvoiceDNLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebitNoteDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
				}
				myDNTypeLookupEdit.Refresh(lookUpEditDNType.Properties);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
				// If both currency builders exist, both refresh the same lookUpEditCurrencyRate
				// properties, the sales one last.
				if (myPurchaseCurrencyLookupEdit != null)
				{
					myPurchaseCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
				}
				if (mySalesCurrencyLookupEdit != null)
				{
					mySalesCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
				}

				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(repositoryItemLookUpEditCreditAccNo);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(this.repositoryItemLookUpEditProjNo);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repositoryItemLookUpEditDeptNo);

				// Only "S" selects the supply tax types; any other value, null included, selects
				// the purchase tax types.
				if (myLastSupplyPurchase == "S")
				{
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTaxType);
				}
				else
				{
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTaxType);
				}

				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.Refresh(this.repositoryItemLookUpEditSupplyPurchase);

				myTaxDocNoFormatLookupEditBuilder.Refresh(lookUpEdit_TaxDocNoFormat.Properties);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTariffCode);

				myFormDeactivated = false;
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void FormARDNEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+Shift+key selects the first tab whose caption starts with the key's name, such
			// as "M" for Keys.M, then focuses its first control that has TabStop set.
			if (e.Control && e.Shift)
			{
				foreach (XtraTabPage tabPage in tabControl1.TabPages)
				{
					if (tabPage.Text.StartsWith(e.KeyCode.ToString()))
					{
						if (tabControl1.SelectedTabPage != tabPage)
						{
							tabControl1.SelectedTabPage = tabPage;
						}
						Control control = tabPage.GetNextControl(tabPage, true);
						while (!control.TabStop)
						{
							control = tabPage.GetNextControl(control, true);
						}
						control.Focus();

						e.Handled = true;
						return;
					}
				}
			}

			// Edit and new modes use the shortcuts in this branch; View mode uses the else branch.
			if (myFormAction != ARDNFormAction.View)
			{
				// This group fires only when no modifier key is held.
				if (e.Shift == false && e.Control == false && e.Alt == false)
				{
					if (e.KeyCode == Keys.Insert)
					{
						simpleButtonAdd.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F3)
					{
						sbtnSave.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F8)
					{
						sbtnSavePreview.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F7)
					{
						sbtnSavePrint.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F12)
					{
						simpleButtonRangeSet.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F6)
					{
						// Walks up from the focused control to find whether it sits inside a tab
						// control. Outside one, F6 jumps to a field on the selected tab; inside
						// one, it jumps back to the debtor code, so F6 moves back and forth
						// between the two.
						Control control = this.ActiveControl;
						while (control != this && !(control is XtraTabControl))
						{
							control = control.Parent;
						}
						if (!(control is XtraTabControl))
						{
							if (tabControl1.SelectedTabPage == this.tabPageMain)
							{
								textEditDocNo.Focus();
							}
							else if (tabControl1.SelectedTabPage == this.tabPageExternalLink)
							{
								externalLinkBox1.Focus();
							}
							else
							{
								memoEditNote.Focus();
							}
						}
						else
						{
							lookUpEditDebtorCode.Focus();
						}
						e.Handled = true;
						return;
					}
				}
				else
				{
					// Ctrl+Alt+A is tested first, so it is not taken by the plain Ctrl tests below
					// it.
					if (e.Control && e.Alt && e.KeyCode == Keys.A)
					{
						gridView1.SelectAll();
						gridControl1.Focus();
						e.Handled = true;
						return;
					}
					else if (e.Alt && e.Shift && e.KeyCode == Keys.Up)
					{
						simpleButtonUp.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.Alt && e.Shift && e.KeyCode == Keys.Down)
					{
						simpleButtonDown.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.Control && e.KeyCode == Keys.Delete)
					{
						simpleButtonDelete.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.Control && e.KeyCode == Keys.Insert)
					{
						simpleButtonInsertBefore.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.Control && e.KeyCode == Keys.Z)
					{
						simpleButtonUndo.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.Control && e.KeyCode == Keys.F9)
					{
						searchButton.PerformClick();
						e.Handled = true;
						return;
					}
				}
			}
			else
			{
				// View-mode keys ignore modifiers, and F7 and F8 act only while the print and
				// preview buttons are enabled.
				if (e.KeyCode == Keys.F2)
				{
					sbtnEdit.PerformClick();
					e.Handled = true;
					return;
				}
				else if (e.KeyCode == Keys.Delete)
				{
					sbtnDelete.PerformClick();
					e.Handled = true;
					return;
				}
				else if (e.KeyCode == Keys.F7 && btnPrint.Enabled)
				{
					btnPrint.PerformClick();
					e.Handled = true; return;
				}
				else if (e.KeyCode == Keys.F8 && btnPreview.Enabled)
				{
					btnPreview.PerformClick();
					e.Handled = true; return;
				}
			}
		}

		/// <summary>
		/// Form settings are saved only when the form is visible. A set DialogResult means a real
		/// close: the timer stops, and the temporary document is deleted unless in View mode. With
		/// DialogResult None and the Cancel button visible, the close is sent through that button
		/// and this close is cancelled. The closed script runs only if the close goes ahead.
		/// </summary>
		private void FormARDNEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only when Form Was Shown
			if (!this.Visible) return;

			//Save configuration
			FormUtils.FormSettings formSettings = new FormUtils.FormSettings(this);
			formSettings.Add(this.checkEditAfterSave, "Checked");
			formSettings.Save("FormARDNEdit.setting");

			if (this.DialogResult != DialogResult.None)
			{
				timer1.Enabled = false;

				if (myFormAction != ARDNFormAction.View)
				{
					try
					{
						DeleteTempDocument();
					}
					catch (DataAccessException ex)
					{
						AppMessage.ShowErrorMessage(this, ex.Message);
					}
				}
			}
			else
			{
				if (sbtnCancel.Visible)
				{
					sbtnCancel.PerformClick();
					e.Cancel = true;
					this.DialogResult = DialogResult.None;
				}
			}

			if (!e.Cancel)
			{
				FormARDNEdit.FormClosedEventArgs eClosed = new FormARDNEdit.FormClosedEventArgs(this, myDN, panelControl1, gridControl1, tabControl1, myFormAction);
				myDN.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(Object), eClosed.GetType() }, new Object[] { this, eClosed });
			}
		}

		private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
		{
			// The window caption follows the document number as it is typed.
			SetWindowCaption();
		}

		private void textEditTaxDocNo_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+Shift+T opens the tax-document finder for the document date; its result
			// replaces the text only when the dialog returns OK.
			if (e.Shift && e.Control && e.KeyCode == Keys.T)
			{
				using (CYDETOR.TelroNex.GL.FormFindTaxDocument findDlg = new CYDETOR.TelroNex.GL.FormFindTaxDocument(myDBSetting, CYDETOR.Data.Convert.ToDateTime(this.dateEditDocDate.EditValue)))
				{
					if (findDlg.ShowDialog() == DialogResult.OK)
					{
						this.textEditTaxDocNo.Text = findDlg.FindResult;
					}
				}
			}
		}
	}
}

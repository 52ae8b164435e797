/*
 * Sets up and runs the AR invoice edit form. It binds the header editors, the user-defined-field
 * tab and the detail grid to myInvoice's tables, and builds separate undo managers for the header
 * and detail rows. It also shows a bad-debt tab under certain registry settings, then hands off to
 * the "OnDataBinding" script. Form events (load, activate, key shortcuts, closing) and editor
 * events (debtor, doc no, tax doc no, doc date) drive the rest. They share form state:
 * myFormLoading is true only during InitForm, so a debtor change during load is not written back
 * into the invoice. myFormDeactivated gates the lookup refresh on activation, and myFormAction
 * picks the shortcut set and whether closing deletes the temp document.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;


#pragma warning disable 612

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
	public partial class FormARInvoiceEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Each header editor is paired with a column name of myInvoice.ARInvoiceTable through
		/// Utils.Bind. The same table then feeds the UDF tab and the master undo manager, so all of
		/// them refer to one row source.
		/// </summary>
		private void BindDataControls()
		{
		    DataTable table = myInvoice.ARInvoiceTable;
            //---------------------------
            CYDETOR.Controls.Utils.Bind(lookUpEditDebtorCode, table, "DebtorCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditJournalType, table, "JournalType");
            CYDETOR.Controls.Utils.Bind(lookUpEditAgent, table, "SalesAgent");
            CYDETOR.Controls.Utils.Bind(labelCurrencyCode, table, "CurrencyCode");
            CYDETOR.Controls.Utils.Bind(textEditCurrencyRate, table, "CurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditToTaxCurrencyRate, table, "ToTaxCurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditDocNo, table, "DocNo");
			CYDETOR.Controls.Utils.Bind(dateEditDocDate, table, "DocDate");
            CYDETOR.Controls.Utils.Bind(lookUpEditDisplayTerm, table, "DisplayTerm");
            CYDETOR.Controls.Utils.Bind(txtDueDate, table, "DueDate");
			// The total editors are bound to "Total2" and "LocalTotal2", not "Total" and
			// "LocalTotal". All four names, along with the tax, net total and outstanding columns,
			// are kept out of master undo below.
			CYDETOR.Controls.Utils.Bind(txtTotal, table, "Total2");
			CYDETOR.Controls.Utils.Bind(txtTax, table, "Tax");
			CYDETOR.Controls.Utils.Bind(txtNetTotal, table, "NetTotal");
			CYDETOR.Controls.Utils.Bind(txtLocalTotal, table, "LocalTotal2");
			CYDETOR.Controls.Utils.Bind(txtLocalTax, table, "LocalTax");
			CYDETOR.Controls.Utils.Bind(txtLocalNetTotal, table, "LocalNetTotal");
			CYDETOR.Controls.Utils.Bind(textEditDescription, table, "Description");
			CYDETOR.Controls.Utils.Bind(txtOutstanding, table, "Outstanding");
            CYDETOR.Controls.Utils.Bind(externalLinkBox1, table, "ExternalLink");
            CYDETOR.Controls.Utils.Bind(memoEditNote, table, "Note");
			CYDETOR.Controls.Utils.Bind(textEditRefNo2, table, "RefNo2");
            //GST
			CYDETOR.Controls.Utils.Bind(textEditTaxDocNo, table, "TaxDocNo");
			CYDETOR.Controls.Utils.Bind(ckEdtInclusiveTax, table, "InclusiveTax");
			CYDETOR.Controls.Utils.Bind(txtTaxableAmt, table, "TaxableAmt");
            //---------------------------

            UDF.UDFUtil udfUtil = new UDFUtil(myDBSetting);
            // UDF fields for "ARInvoice" are placed on tabControl1 against the header table, and
            // UDF columns for "ARInvoiceDTL" are added to gridView1. Only after that is the grid
            // given the detail table as its data source.
            udfUtil.SetupTabControl(tabControl1, "ARInvoice", table);
            udfUtil.SetupGrid(gridView1, "ARInvoiceDTL");
            gridControl1.DataSource = myInvoice.ARInvoiceDTLTable;

            // Header undo is created with true and detail undo with false as the second argument.
            // The excluded header columns are due date, totals, tax, taxable amounts and
            // outstanding, so this manager records no changes to them. Any new column of that kind
            // that should also stay out of undo has to be added to this list.
            myMasterRecordUndo = new CYDETOR.Application.UndoManager(table, true);
            myMasterRecordUndo.ExcludeFields.Add("DueDate");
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
            myMasterRecordUndo.ExcludeFields.Add("Outstanding");
            myMasterRecordUndo.ExcludeFields.Add("TaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            // The handler keeps the toolbar undo item in step with later changes. The next line
            // sets its starting state, because the event only reports changes that happen after
            // subscription.
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            // Detail undo leaves out the local, tax-currency, subtotal and net amount columns of
            // each detail row. Undo is then driven by simpleButtonUndo and the Ctrl+Z shortcut in
            // the key handler.
            myDetailRecordUndo = new CYDETOR.Application.UndoManager(myInvoice.ARInvoiceDTLTable, false);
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
            // These calls run after the CanUndoChanged handler is attached and the button state is
            // read, so any change they raise still reaches simpleButtonUndo.
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();

            SetTaxDocNoToolTip();

            // An empty TaxBaseCurrencyCode setting falls back to the local currency code.
            // SetPanelToTaxCurrency applies the same fallback, so both agree on which currency is
            // the tax base.
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            String taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;
            }

            // The bad-debt tab is worked out only when tax types are in use and the tax base
            // currency code equals "MYR". In every other case the tab is simply hidden.
            if (useTaxType && taxBaseCurrencyCode == "MYR") //Bad Debt Relief Module
            {
                // The tab shows when the invoice has any bad-debt type other than None, or at
                // least one recovery row. For example, with type None and two recovery rows, the
                // tab is visible, the label is empty, both source buttons are hidden and the
                // recovery panel is shown.
                tabPageBadDebt.PageVisible = myInvoice.ARBadDebtEntity.BadDebtType != ARBadDebt.ARBadDebtType.None ||
                                                myInvoice.ARBadDebtRecoveryTable.Rows.Count > 0;

                if (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDR)
                {
                    lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebtRelief);
                }
                else if (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDWithBDR)
                {
                    lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebtWithBadDebtRelief);
                }
                else if (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BD)
                {
                    lblBadDebt.Text = Localizer.GetString(ARAPStringId.ThisInvoiceHasAlreadyDoneBadDebt);
                }
                else
                {
                    lblBadDebt.Text = string.Empty;
                }

                // The journal source button needs type BDR or BD and also a JEDocKey that is not
                // DBNull. So a BD invoice whose key is still DBNull shows only the credit note
                // button.
                sbtnViewBadDebtJESource.Visible = (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDR ||
                                        myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BD) &&
                                        !(myInvoice.ARBadDebtEntity.JEDocKey == DBNull.Value);

                // The credit note source button depends only on the type: BDWithBDR or BD, with no
                // key check.
                sbtnViewBadDebtARCNSource.Visible = (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDWithBDR ||
                                        myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BD);

                // For BDWithBDR the journal button is always hidden, because it needs BDR or BD,
                // so this button moves to CalcNewX(17). For BD both buttons can show, and this one
                // sits at CalcNewX(170).
                if (myInvoice.ARBadDebtEntity.BadDebtType == ARBadDebt.ARBadDebtType.BDWithBDR)
                {
                    sbtnViewBadDebtARCNSource.Location = new System.Drawing.Point(CalcNewX(17), sbtnViewBadDebtARCNSource.Location.Y);
                }
                else
                {
                    sbtnViewBadDebtARCNSource.Location = new System.Drawing.Point(CalcNewX(170), sbtnViewBadDebtARCNSource.Location.Y);
                }
                // The recovery grid always gets its data source, even when the panel stays hidden
                // because there are no recovery rows.
                panelBadDebtRecovery.Visible = myInvoice.ARBadDebtRecoveryTable.Rows.Count > 0;
                gctrBadDebtRecovery.DataSource = myInvoice.ARBadDebtRecoveryTable;

            }
            else
            {
                tabPageBadDebt.PageVisible = false;
            }

            //--------------
            myInvoice.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            // Together with the default tax code subscription just before it, this lets myInvoice
            // ask the user through the two confirm methods below. Each returns the answer of a
            // confirmation dialog.
            myInvoice.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);
			//---------Invoice-------------------
			FormEventArgs e = new FormEventArgs(myInvoice, panelControl1, gridControl1, tabControl1, myFormAction);
			myInvoice.ScriptObject.RunMethod("OnDataBinding", new Type[]{typeof(object), e.GetType()}, new object[]{this, e});
		}

        //----2011-12-12-Apply Default TaxCode
        bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        #region ConfirmApplyCapitalGoodsTaxCode
        /// <summary>
        /// The flag picks which of two messages is shown; both take taxCode then accNo as format
        /// arguments. The starting value of true is always replaced by the dialog result.
        /// </summary>
        bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode)
        {
            bool confirm = true;

            if (isCapitalGoodsTaxCode)
            {
                confirm = AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
            }
            else
            {
                confirm = AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));
            }

            return confirm;
        }
        #endregion

        /// <summary>
        /// Each module column (to-account rate, project, department) follows one pattern. When the
        /// module is disabled, its current VisibleIndex is saved in a field, the column is hidden
        /// with -1 and it is removed from the customization form. When enabled, the saved index is
        /// put back. For example, a project column at index 4 is saved as 4, hidden, and later
        /// restored to 4.
        /// </summary>
        private void SetModuleFeature(ModuleController controller)
		{
            bool useTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            if (!controller.MultiCurrency.Enable)
			{
				myToAccountRateVisibleIndex = gridColumnToAccountRate.VisibleIndex;
				gridColumnToAccountRate.VisibleIndex = -1;
				gridColumnToAccountRate.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				gridColumnToAccountRate.VisibleIndex = myToAccountRateVisibleIndex;
				gridColumnToAccountRate.OptionsColumn.ShowInCustomizationForm = true;
			}
			if (!controller.Project.Enable)
			{
				myProjNoVisibleIndex = gridColumnProjNo.VisibleIndex;
				gridColumnProjNo.VisibleIndex = -1;
				gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				gridColumnProjNo.VisibleIndex = myProjNoVisibleIndex;
				gridColumnProjNo.OptionsColumn.ShowInCustomizationForm = true;
			}
			if (!controller.Department.Enable)
			{
				myDeptNoVisibleIndex = gridColumnDeptNo.VisibleIndex;
				gridColumnDeptNo.VisibleIndex = -1;
				gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				gridColumnDeptNo.VisibleIndex = myDeptNoVisibleIndex;
				gridColumnDeptNo.OptionsColumn.ShowInCustomizationForm = true;
			}
			
			// The local tax adjustment column is only ever hidden here, never made visible.
			// Customization access is granted only when both multi-currency and tax types are on.
			if (!controller.MultiCurrency.Enable || !useTaxType)
			{
				gridColumnLocalTaxAdjustment.Visible = false;
			}
			gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = (controller.MultiCurrency.Enable) & useTaxType;
            // The tax currency panel depends on the same module flags, so it is recalculated
            // whenever module features are applied.
            SetPanelToTaxCurrency();
		}

        /// <summary>
        /// An empty debtor code hides the panel and returns before any database or registry read.
        /// </summary>
        private void SetPanelToTaxCurrency()
        {
            //Setting if tax currency rate panel is visible
            String debtorCode = lookUpEditDebtorCode.EditValue.ToString();
            if (debtorCode.Length == 0)
            {
                panelToTaxCurrencyRate.Visible = false;
                return;
            }
            // Debtor data is looked up by code and by the invoice DocDate. The debtor's currency
            // decides below whether the rate editor can be edited.
            ARInvoiceDebtorData debtor = ARInvoiceDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myInvoice.DocDate);
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            String taxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = myInvoice.GeneralSetting.LocalCurrencyCode;
            }
            // The panel shows in two cases. The first is when different GST currency rates are
            // allowed, tax types are used and multi-currency is enabled. The second is when
            // advanced currency is enabled and the tax base currency differs from local. For
            // example, if the tax base falls back to local, the second case is false, so only the
            // first can show the panel.
            panelToTaxCurrencyRate.Visible =
                (registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()) &&
                registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) &&
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) || 
                (ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable && taxBaseCurrencyCode != myInvoice.GeneralSetting.LocalCurrencyCode);
            //Setting if tax currency rate editor is enabled
            textEditToTaxCurrencyRate.Enabled = (taxBaseCurrencyCode != debtor.CurrencyCode); 
            //Setting Tax currency rate display text

            labelTaxCurrency.Text = taxBaseCurrencyCode;
        }

		/// <summary>
		/// The flag is true only while InitForm runs. This stops
		/// lookUpEditDebtorCode_EditValueChanged from writing DebtorCode back into the invoice when
		/// the loaded value is bound.
		/// </summary>
		private void FormARInvoiceEdit_Load(object sender, EventArgs e)
		{
			myFormLoading = true;
			InitForm();
			myFormLoading = false;
		}

		/// <summary>
		/// Lookups are reloaded only on the first activation after the form was deactivated. The
		/// flag is cleared only when every refresh succeeds, so after a DataAccessException the
		/// next activation tries again. The tax doc no tooltip is refreshed before the try block
		/// either way.
		/// </summary>
		private void FormARInvoiceEdit_Activated(object sender, EventArgs e)
		{
			if (!myFormDeactivated) return;
            SetTaxDocNoToolTip();
			try
			{
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(lookUpEditDebtorCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                // Either currency lookup builder may be absent, and both refresh the same
                // lookUpEditCurrencyRate properties.
                if(myPurchaseCurrencyLookupEdit != null)
                    myPurchaseCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
                if(mySalesCurrencyLookupEdit != null)
                    mySalesCurrencyLookupEdit.Refresh(lookUpEditCurrencyRate.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.Refresh(repositoryItemLookUpEditSalesAccNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repositoryItemLookUpEditProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repositoryItemLookUpEditDeptNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).InvoiceDocNoFormatLookupEditBuilder.Refresh(lookUpEditDocNoFormat.Properties);
                myTaxDocNoFormatLookupEditBuilder.Refresh(lookUpEdit_TaxDocNoFormat.Properties);
				myFormDeactivated = false;
			}
			catch(CYDETOR.Data.DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Ctrl+Shift plus a key selects the first tab whose caption starts with the key name;
		/// Keys.M gives "M", which matches a tab named "Main". It then focuses the first control in
		/// tab order on that page with TabStop set. This check runs before the edit and view
		/// shortcuts, so a match consumes the key.
		/// </summary>
		private void FormARInvoiceEdit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.Shift)
			{
				foreach(DevExpress.XtraTab.XtraTabPage tabPage in tabControl1.TabPages)
				{
					if (tabPage.Text.StartsWith(e.KeyCode.ToString()))
					{
						if (tabControl1.SelectedTabPage != tabPage)
						{
							tabControl1.SelectedTabPage = tabPage;
						}
						Control control = tabPage.GetNextControl(tabPage, true);
						// GetNextControl walks forward in tab order, and the loop skips controls
						// whose TabStop is false.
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
			if (myFormAction != ARInvoiceFormAction.View)
			{
				// With no modifier held, Insert adds a row, F3 saves, F12 runs range set and F6
				// moves focus.
				if (!(e.Shift || e.Control || e.Alt))
				{
					if (e.KeyCode == Keys.Insert)
					{
						simpleButtonAdd.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.KeyCode == Keys.F3)
					{
						sbtnSave.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.KeyCode == Keys.F12)
					{
						simpleButtonRangeSet.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.KeyCode == Keys.F6)
					{
						// The walk climbs parents from the focused control until it reaches the
						// form or a tab control. If it reached the form, focus goes into the
						// selected page: DocNo on the main page, the link box on the external link
						// page, otherwise the note memo. If it reached a tab control, focus jumps
						// to the debtor lookup.
						Control control = this.ActiveControl;
						while (control != this && !(control is DevExpress.XtraTab.XtraTabControl))
						{
							control = control.Parent;                        
						}
						if (!(control is DevExpress.XtraTab.XtraTabControl))
						{
							if (tabControl1.SelectedTabPage == tabPageMain)
							{
								textEditDocNo.Focus();
							}
                            else if (tabControl1.SelectedTabPage == tabPageExternalLink)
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
					// Here at least one modifier is held. Each test checks only the modifiers it
					// names, so Ctrl+Alt+Delete also reaches the Ctrl+Delete action.
					if (e.Control && e.Alt && e.KeyCode == Keys.A)
					{
						gridView1.SelectAll();
						gridControl1.Focus();
						e.Handled = true;
						return;
					}
					if (e.Alt && e.Shift && e.KeyCode == Keys.Up)
					{
						simpleButtonUp.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.Alt && e.Shift && e.KeyCode == Keys.Down)
					{
						simpleButtonDown.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.Control && e.KeyCode == Keys.Delete)
					{
						simpleButtonDelete.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.Control && e.KeyCode == Keys.Insert)
					{
						simpleButtonInsertBefore.PerformClick();
						e.Handled = true;
						return;
					}
					if (e.Control && e.KeyCode == Keys.Z)
					{
						simpleButtonUndo.PerformClick();
						e.Handled = true;
						return;
					}
                    if (e.Control && e.KeyCode == Keys.F9)
                    {
                        searchButton.PerformClick();
                        e.Handled = true;
                        return;
                    }
				}
			}
			else
			{
				// In view mode only F2 (edit) and Delete remain, and neither checks modifiers.
				if (e.KeyCode == Keys.F2)
				{
					sbtnEdit.PerformClick();
					e.Handled = true;
					return;
				}
				if (e.KeyCode == Keys.Delete)
				{
					sbtnDelete.PerformClick();
					e.Handled = true;
				}
			}
		}
        /// <summary>
        /// A hidden form skips all closing work. In view mode the after-save checkbox state is
        /// saved to "FormARInvoiceEdit.setting".
        /// </summary>
        private void FormARInvoiceEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!this.Visible) return;
			if (myFormAction == ARInvoiceFormAction.View)
			{
				CYDETOR.TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
				settings.Add(checkEditAfterSave, "Checked");
				settings.Save("FormARInvoiceEdit.setting");
			}
			// DialogResult None with the cancel button visible routes the close through that
			// button and cancels this close. Setting it back to None keeps a value that click may
			// have assigned from closing the form.
			if (this.DialogResult == DialogResult.None)
			{
				if (sbtnCancel.Visible)
				{
					sbtnCancel.PerformClick();
					e.Cancel = true;
					this.DialogResult = DialogResult.None;
				}            
			}
			else
			{
				// For any other result the timer stops, and outside view mode the temp document is
				// deleted. A DataAccessException is shown, but the close goes ahead.
				timer1.Enabled = false;
				if (myFormAction != ARInvoiceFormAction.View)
				{
					try
					{						
						DeleteTempDocument();
					}
					catch(CYDETOR.Data.DataAccessException ex)
					{
						AppMessage.ShowErrorMessage(this, ex.Message);
					}
				}
			}
			// The "OnFormClosed" script runs only when the close was not cancelled above.
			if (!e.Cancel)
			{
				FormClosedEventArgs ev = new FormClosedEventArgs(myInvoice, panelControl1, gridControl1, tabControl1, myFormAction);
				myInvoice.ScriptObject.RunMethod("OnFormClosed", new Type[]{typeof(object), ev.GetType()}, new object[]{this, ev});
			}
		}

        /// <summary>
        /// The window caption tracks the doc number. It is also refreshed after the doc date is
        /// validated.
        /// </summary>
        private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }
        private void textEditTaxDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+T opens the tax document finder for the date currently in the doc date
            // editor. Only OK writes its result into the field, and the dialog is disposed when
            // the using block ends.
            if (e.Shift && e.Control && e.KeyCode == Keys.T) //Find
            {
                using (CYDETOR.TelroNex.GL.FormFindTaxDocument f = new CYDETOR.TelroNex.GL.FormFindTaxDocument(myDBSetting, CYDETOR.Data.Convert.ToDateTime(dateEditDocDate.EditValue)))
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        textEditTaxDocNo.Text = f.FindResult;
                    }
                }
            }
        }

        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e)
        {
            // The tax currency panel is recalculated first, and for an empty code it is just
            // hidden.
            SetPanelToTaxCurrency();

            String debtorCode = lookUpEditDebtorCode.EditValue.ToString();
            if (debtorCode.Length > 0)
            {
                try
                {
                    ARInvoiceDebtorData debtor = ARInvoiceDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myInvoice.DocDate);
                    
                    // The four address labels take the first four entries of DeliveryAddress. The
                    // currency and local figure panels show only when the debtor's currency
                    // differs from local.
                    labelCompanyName.Text = debtor.CompanyName;
                    labelAddress1.Text = debtor.DeliveryAddress[0];
                    labelAddress2.Text = debtor.DeliveryAddress[1];
                    labelAddress3.Text = debtor.DeliveryAddress[2];
                    labelAddress4.Text = debtor.DeliveryAddress[3];
                    panelCurrency.Visible = debtor.CurrencyCode != myInvoice.GeneralSetting.LocalCurrencyCode;
                    panelLocalFigures.Visible = debtor.CurrencyCode != myInvoice.GeneralSetting.LocalCurrencyCode;
                    if(myPurchaseCurrencyLookupEdit != null)
                        myPurchaseCurrencyLookupEdit.FilterCurrency(debtor.CurrencyCode);
                    if(mySalesCurrencyLookupEdit != null)
                        mySalesCurrencyLookupEdit.FilterCurrency(debtor.CurrencyCode);
                    // During form load the method stops here, after the display is filled, so
                    // loading a saved invoice does not reassign its debtor.
                    if (myFormLoading) return;
                    // The debtor is assigned between DisableApplyCapitalGoodsTaxCode and
                    // EnableApplyCapitalGoodsTaxCode, and that order has to be kept. Any exception
                    // in this block is shown as a message and does not propagate.
                    myInvoice.DisableApplyCapitalGoodsTaxCode();
                    myInvoice.DebtorCode = debtorCode;
                    myInvoice.EnableApplyCapitalGoodsTaxCode();
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
            else
            {
                // A cleared debtor empties the labels, hides both currency panels and filters the
                // currency lookups back to the local currency.
                labelCompanyName.Text = "";
                labelAddress1.Text = "";
                labelAddress2.Text = "";
                labelAddress3.Text = "";
                labelAddress4.Text = "";
                panelCurrency.Visible = false;
                panelLocalFigures.Visible = false;
                if(myPurchaseCurrencyLookupEdit != null)
                    myPurchaseCurrencyLookupEdit.FilterCurrency(myInvoice.GeneralSetting.LocalCurrencyCode);
                if(mySalesCurrencyLookupEdit != null)
                    mySalesCurrencyLookupEdit.FilterCurrency(myInvoice.GeneralSetting.LocalCurrencyCode);
            }
        }
        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            // The past-invoice check comes first, so an invoice that is both past and year-to-date
            // is labelled as past.
            if (myInvoice.IsPastInvoice)
            {
                labelPastInvoice.Text = Localizer.GetString(ARAPStringId.Code_PastInvoice);
                labelPastInvoice.Visible = true;
            }
            else if (myInvoice.IsYTDInvoice)
            {
                labelPastInvoice.Text = Localizer.GetString(ARAPStringId.Code_YTDInvoice);
                labelPastInvoice.Visible = true;
            }
            else
            {
                labelPastInvoice.Visible = false;
            }

            //'2012-09-05-Access right for Change Tax Date
            if (myInvoice != null)
            {
                // The tax type column is editable only when the invoice allows running tax types
                // and the user holds the AllowChangeTaxDate right.
                bool hasAccessRight = myInvoice.UserAuthentication.AccessRight.IsAccessible(Authentication.AccessRightStringId.AllowChangeTaxDate.ToString());
                gridColumnTaxType.OptionsColumn.AllowEdit = myInvoice.IsAllowRunTaxType && hasAccessRight;

                String taxTypeDisplayName = DBRegistry.Create(myDBSetting).GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());
                lblTaxDateDisplay.Visible = myInvoice.TaxDate.HasValue;
                if (myInvoice.TaxDate.HasValue)
                {
                    // The tax date uses invariant culture with day/month/four-digit-year and
                    // slashes, so it looks the same whatever the user's regional settings are.
                    lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myInvoice.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                }
            }
            
            SetWindowCaption();
        }
    }
}
#pragma warning restore 612

/*
 * Connects the credit-note edit form to its document object. It binds header controls and the
 * detail grid to the document's tables, keeps separate undo tracking for header and detail rows,
 * and restores saved knock-off amounts into the grid bound to gridControl2. It subscribes to
 * document events, so the document can ask the user to confirm tax-code choices and can pause and
 * resume undo capture around its own updates. Registry settings and module licences decide which
 * grid columns, tax payment tabs and tax-currency panel are shown. Keyboard shortcuts map to
 * buttons by view or edit mode, and script hooks run after binding and when the form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Controls;
using CYDETOR.Application;
using DevExpress.XtraTab;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using ScriptManager = CYDETOR.TelroNex.Scripting.ScriptManager;
using ScriptException = CYDETOR.TelroNex.Scripting.ScriptException;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
	public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Needs myCN and myDBSetting to be set first. gridControl2 must already have its data
		/// source if knock-off selections are to be restored. The unapplied amount is computed once
		/// near the end, after the event subscriptions are in place.
		/// </summary>
		private void BindDataControls()
		{
			DataTable table = myCN.ARCNTable;

			// Each control binds to one column of the header table. The total boxes use Total2 and
			// LocalTotal2, not Total and LocalTotal.
			CYDETOR.Controls.Utils.Bind(lookUpEditDebtorCode, table, "DebtorCode");
            CYDETOR.Controls.Utils.Bind(lookUpEditJournalType, table, "JournalType");
			CYDETOR.Controls.Utils.Bind(lookUpEditCNType, table, "CNType");
            CYDETOR.Controls.Utils.Bind(textEditRef, table, "Ref");
			CYDETOR.Controls.Utils.Bind(labelCurrencyCode, table, "CurrencyCode");
			CYDETOR.Controls.Utils.Bind(textEditCurrencyRate, table, "CurrencyRate");
            CYDETOR.Controls.Utils.Bind(textEditToTaxCurrencyRate, table, "ToTaxCurrencyRate");
			CYDETOR.Controls.Utils.Bind(checkEditIsJournal, table, "IsJournal");
			CYDETOR.Controls.Utils.Bind(textEditDescription, table, "Description");
			CYDETOR.Controls.Utils.Bind(textEditDocNo, table, "DocNo");
			CYDETOR.Controls.Utils.Bind(dateEditDocDate, table, "DocDate");
			CYDETOR.Controls.Utils.Bind(textTotal, table, "Total2");
			CYDETOR.Controls.Utils.Bind(textTax, table, "Tax");
			CYDETOR.Controls.Utils.Bind(textNetTotal, table, "NetTotal");
			CYDETOR.Controls.Utils.Bind(textLocalTotal, table, "LocalTotal2");
			CYDETOR.Controls.Utils.Bind(textLocalTax, table, "LocalTax");
			CYDETOR.Controls.Utils.Bind(textLocalNetTotal, table, "LocalNetTotal");
			CYDETOR.Controls.Utils.Bind(textRefundAmt, table, "RefundAmt");
			CYDETOR.Controls.Utils.Bind(externalLinkBox1, table, "ExternalLink");
			CYDETOR.Controls.Utils.Bind(memoEditNote, table, "Note");
            CYDETOR.Controls.Utils.Bind(textEditRefNo2, table, "RefNo2");
			CYDETOR.Controls.Utils.Bind(textEditTaxDocNo, table, "TaxDocNo");
			CYDETOR.Controls.Utils.Bind(textEditOurInvoiceNo, table, "OurInvoiceNo");
           	CYDETOR.Controls.Utils.Bind(textEditReason, table, "Reason");
            CYDETOR.Controls.Utils.Bind(ckEdtInclusiveTax, table, "InclusiveTax");
            CYDETOR.Controls.Utils.Bind(textTaxableAmt, table, "TaxableAmt");

			// User-defined fields are added to the tab control for the header table and to the
			// detail grid view before the grid gets its data source.
			CYDETOR.TelroNex.UDF.UDFUtil udf = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
			udf.SetupTabControl(this.tabControl1, "ARCN", table);
			udf.SetupGrid(this.gridView1, "ARCNDTL");
			this.gridControl1.DataSource = myCN.ARCNDTLTable;


			//Master Record Undo
			myMasterRecordUndo = new CYDETOR.Application.UndoManager(table, true);
			// The undo manager leaves these fields out of what it tracks. They are the totals, tax
			// and taxable-amount columns that the document computes from other values.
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

			// The event only fires when CanUndo changes, so the next line sets the starting state
			// of the header undo button.
			myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
			this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;


			//Detail Record Undo
			myDetailRecordUndo = new CYDETOR.Application.UndoManager(myCN.ARCNDTLTable, false);
			// Detail rows likewise leave their derived local, tax-currency, subtotal and net
			// amounts out of undo tracking.
			myDetailRecordUndo.ExcludeFields.Add("LocalTax");			
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            myDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
			myDetailRecordUndo.ExcludeFields.Add("SubTotal");
			myDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
			myDetailRecordUndo.ExcludeFields.Add("NetAmount");
			myDetailRecordUndo.ExcludeFields.Add("LocalNetAmount");
			myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
			this.simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;		
	
			// Records the detail table as loaded and keeps it as the current changes. This is the
			// same pair ResumeUndo calls when asked both to capture and to keep changes.
			myDetailRecordUndo.SaveState();
			myDetailRecordUndo.KeepCurrentChanges();

			// reset tool tip setting
			SetTaxDocNoToolTip();

            // The knock-off grid may have no table yet, and then nothing is restored.
            DataTable dtblKnockOff = (DataTable)this.gridControl2.DataSource;
            if (dtblKnockOff != null)
            {
                // Raises the suspend counter so UpdateUnappliedAmt does nothing while the rows are
                // filled in. The matching EnableUpdateUnappliedAmt below lowers it again.
                DisableUpdateUnappliedAmt();
                foreach (DataRow row in dtblKnockOff.Rows)
                {
                    // Only the first matching knock-off record is used. For example, a grid row
                    // with DocKey 15 and a record with KnockOffDocKey=15 and Amount 200 ends up
                    // with PaidAmt 200 and Select true.
                    DataRow[] rowArrayKnockOff = myCN.ARCNKnockOffTable.Select("KnockOffDocKey=" + row["DocKey"]);
                    if (rowArrayKnockOff.Length > 0)
                    {
                        row["PaidAmt"] = rowArrayKnockOff[0]["Amount"];
                        row["Select"] = true;
                        row["GainLossDate"] = rowArrayKnockOff[0]["GainLossDate"];
                    }
                }
                // Accepting changes makes the restored values the rows' original values, so they
                // do not count as unsaved edits.
                dtblKnockOff.AcceptChanges();
                EnableUpdateUnappliedAmt();
            }

            // Recomputes the unapplied amount whenever the header's NetTotal column changes.
            this.myCN.ARCNTable.ColumnChanged += new DataColumnChangeEventHandler(ARCNTable_ColumnChanged);
            // The document raises these events to ask the user before it applies a tax code. The
            // handler's return value is the user's answer.
            this.myCN.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            this.myCN.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);
            // Lets the document stop both undo managers while it updates rows itself, then resume
            // them.
            this.myCN.PauseUndoEvent += new PauseUndoDelegate(PauseUndo);
            this.myCN.ResumeUndoEvent += new ResumeUndo2Delegate(ResumeUndo);
            // Computes and shows the first unapplied amount after the suspend counter has been
            // lowered again.
            UpdateUnappliedAmt();

            // An empty tax base currency setting falls back to the local currency code.
            DBRegistry reg = DBRegistry.Create(this.myDBSetting);
            bool useTaxType = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            string baseCurrencyCode = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (baseCurrencyCode.Length == 0)
                baseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
            // The GST and SST payment tabs only appear when tax types are in use and the tax base
            // currency is "MYR". A tab is shown when there is a payment with a journal key, or any
            // reverse payment row. The label and view button need the first case.
            if (useTaxType && baseCurrencyCode == "MYR")
            {
                this.tabPageGSTPayment.PageVisible = (this.myCN.HasGSTPayment && this.myCN.GSTJEDocKey != DBNull.Value) || this.myCN.ReverseGSTPaymentTable.Rows.Count > 0;
                if (this.myCN.HasGSTPayment && this.myCN.GSTJEDocKey != DBNull.Value)
                {
                    this.lblGSTPayment.Visible = true;
                    this.sbtnViewGSTPaymentJESource.Visible = true;
                }
                else
                {
                    this.lblGSTPayment.Visible = false;
                    this.sbtnViewGSTPaymentJESource.Visible = false;
                }
                this.panelReverseGSTPayment.Visible = this.myCN.ReverseGSTPaymentTable.Rows.Count > 0;
                this.gctrReverseGSTPayment.DataSource = this.myCN.ReverseGSTPaymentTable;

                this.tabPageSSTPayment.PageVisible = (this.myCN.HasSSTPayment && this.myCN.SSTJEDocKey != DBNull.Value) || this.myCN.ReverseSSTPaymentTable.Rows.Count > 0;
                if (this.myCN.HasSSTPayment && this.myCN.SSTJEDocKey != DBNull.Value)
                {
                    this.lblSSTPayment.Visible = true;
                    this.sbtnViewSSTPaymentJESource.Visible = true;
                }
                else
                {
                    this.lblSSTPayment.Visible = false;
                    this.sbtnViewSSTPaymentJESource.Visible = false;
                }
                this.panelReverseSSTPayment.Visible = this.myCN.ReverseSSTPaymentTable.Rows.Count > 0;
                this.gctrReverseSSTPayment.DataSource = this.myCN.ReverseSSTPaymentTable;
            }
            else
            {
                // Without tax types, or with another base currency, both payment tabs stay hidden.
                this.tabPageGSTPayment.PageVisible = false;
                this.tabPageSSTPayment.PageVisible = false;
            }

            // Runs last so the script's OnDataBinding(object, FormEventArgs) sees a fully bound
            // form, together with its panel, grids, tab control and form action.
            FormEventArgs e2 = new FormEventArgs(myCN, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, this.myFormAction);
            myCN.ScriptObject.RunMethod("OnDataBinding", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });

		}

        /// <summary>
        /// Shows a localized yes/no prompt and returns the user's choice to the document.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        /// <summary>
        /// The message depends on the flag. True warns of a capital goods tax code on a normal
        /// account. False warns of a normal tax code on a capital goods account. Both messages
        /// include taxCode and accNo. The starting value true is replaced in both branches.
        /// </summary>
        private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode)
        {
            bool ok = true;
            if (isCapitalGoodsTaxCode)
            {
                ok = AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
            }
            else
            {
                ok = AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));
            }
            return ok;
        }


		/// <summary>
		/// Each undo manager is checked for null before its capture is paused.
		/// </summary>
		private void PauseUndo()
		{
			if (myMasterRecordUndo != null)
				myMasterRecordUndo.PauseCapture();
			if (myDetailRecordUndo != null)
				myDetailRecordUndo.PauseCapture();
		}

		/// <summary>
		/// State is saved only if capture is active again after ResumeCapture, so a manager that
		/// still reports paused saves nothing. keepCurrentChanges is applied whether or not
		/// captureChanges is set.
		/// </summary>
		private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
		{			
			if (myMasterRecordUndo != null)
			{
				myMasterRecordUndo.ResumeCapture();
				if (captureChanges && !(myMasterRecordUndo.IsPauseCapture()))
					myMasterRecordUndo.SaveState();
				if (keepCurrentChanges)
					myMasterRecordUndo.KeepCurrentChanges();
			}
			if (myDetailRecordUndo != null)
			{
				myDetailRecordUndo.ResumeCapture();
                if (captureChanges && !(myDetailRecordUndo.IsPauseCapture()))
					myDetailRecordUndo.SaveState();
				if (keepCurrentChanges)
					myDetailRecordUndo.KeepCurrentChanges();
			}
		}

		/// <summary>
		/// Hides grid columns for disabled modules and restores them for enabled ones. Before
		/// hiding a column, its VisibleIndex is stored in a field. For example, a column at index 4
		/// stores 4 and gets -1; when the module is enabled again, it goes back to index 4. Hidden
		/// columns are also removed from the customization form so the user cannot show them again.
		/// </summary>
		private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
		{

			DBRegistry reg = DBRegistry.Create(myDBSetting);
			bool useTaxType = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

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

            // When the condition fails, this column's Visible is set to false, but it is never set
            // to true here. Its customization-form entry follows the condition both ways.
            if (!controller.MultiCurrency.Enable || !useTaxType)
			{
				this.gridColumnLocalTaxAdjustment.Visible = false;
			}
            this.gridColumnLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable && useTaxType;

            string baseCurrencyCode = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (baseCurrencyCode.Length == 0)
                baseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
            // The bad debt type column follows the same pattern, but needs tax types and a "MYR"
            // tax base currency.
            if (!useTaxType || baseCurrencyCode != "MYR")
            {
                this.gridColumnBadDebtType.Visible = false;
            }
            this.gridColumnBadDebtType.OptionsColumn.ShowInCustomizationForm = useTaxType && baseCurrencyCode == "MYR";

            // The tax-currency panel is updated last, because it depends on the current debtor.
            SetPanelToTaxCurrency();
		}

        /// <summary>
        /// With an empty debtor code, the panel is hidden and no debtor data is loaded.
        /// </summary>
        private void SetPanelToTaxCurrency()
        {
            string debtorCode = this.lookUpEditDebtorCode.EditValue.ToString();
            if (debtorCode.Length == 0)
            {
                panelToTaxCurrencyRate.Visible = false;
                return;
            }

            // Debtor data is looked up as of the document date. Only its currency code is used
            // here.
            ARCNDebtorData debtorData = ARCNDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myCN.DocDate);
            DBRegistry reg = DBRegistry.Create(this.myDBSetting);
            string baseCurrencyCode = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (baseCurrencyCode.Length == 0)
                baseCurrencyCode = myCN.GeneralSetting.LocalCurrencyCode;
            // && binds tighter than ||. So the panel is visible when different GST rates are
            // allowed, tax types are used and multi-currency is on. It is also visible when
            // advanced currency is on and the tax base currency differs from the local currency.
            panelToTaxCurrencyRate.Visible = 
                reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()) &&
                reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType()) &&
                LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable ||

                LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AdvancedCurrency.Enable &&
                baseCurrencyCode != myCN.GeneralSetting.LocalCurrencyCode;
            // The rate can only be edited when the tax base currency differs from the debtor's
            // currency. For example, a USD debtor with base MYR can edit it; an MYR debtor cannot.
            this.textEditToTaxCurrencyRate.Enabled = (baseCurrencyCode != debtorData.CurrencyCode);
            this.labelTaxCurrency.Text = baseCurrencyCode;
        }

        /// <summary>
        /// Unapplied amount = NetTotal − RefundAmt − the sum of PaidAmt over every knock-off row,
        /// whether selected or not. For example, 1,000 − 100 − (600 + 500) = −200, which is shown
        /// in red. The method returns at once while the suspend counter is above zero.
        /// </summary>
        private void UpdateUnappliedAmt()
        {
            if (IsUpdateUnappliedAmtDisable())
                return;

            decimal unappliedAmt = myCN.NetTotal - myCN.RefundAmt;
            DataTable dtblKnockOff = (DataTable)this.gridControl2.DataSource;
            if (dtblKnockOff != null)
            {
                foreach (DataRow row in dtblKnockOff.Rows)
                {
                    unappliedAmt -= CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]);
                }
            }
            this.textUnappliedAmt.ForeColor = unappliedAmt < 0 ? System.Drawing.Color.Red : System.Drawing.SystemColors.WindowText;
            this.textUnappliedAmt.Text = myCN.DecimalSetting.FormatCurrency(unappliedAmt);
        }

        /// <summary>
        /// Other header columns do not affect the unapplied amount, so they are ignored.
        /// </summary>
        private void ARCNTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "NetTotal")
            {
                UpdateUnappliedAmt();
            }
        }

        /// <summary>
        /// A counter rather than a flag, so nested disable/enable pairs work. Updates resume only
        /// when every disable has been matched.
        /// </summary>
        public void DisableUpdateUnappliedAmt()
        {
            this.myDisableUpdateUnappliedAmtCounter++;
        }

        /// <summary>
        /// Never lets the counter go below zero, so an extra enable call has no effect.
        /// </summary>
        public void EnableUpdateUnappliedAmt()
        {
            if (this.myDisableUpdateUnappliedAmtCounter > 0)
                this.myDisableUpdateUnappliedAmtCounter--;
        }

        public bool IsUpdateUnappliedAmtDisable()
        {
            return this.myDisableUpdateUnappliedAmtCounter > 0;
        }

        /// <summary>
        /// myFormLoading is true only while InitForm runs, so code elsewhere can tell set-up
        /// changes apart from user edits.
        /// </summary>
        private void FormARCNEdit_Load(object sender, EventArgs e)
        {
            this.myFormLoading = true;
            InitForm();
            this.myFormLoading = false;
        }

        /// <summary>
        /// Does nothing unless myFormDeactivated is set. Lookups are then reloaded so data changed
        /// elsewhere shows up. The flag is cleared only when all refreshes succeed, so after a
        /// DataAccessException the next activation tries again.
        /// </summary>
        private void FormARCNEdit_Activated(object sender, EventArgs e)
        {
            if (!this.myFormDeactivated)
                return;

            SetTaxDocNoToolTip();

            try
            {
                CYDETOR.Data.DBRegistry reg = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);
                // Re-reads the knock-off default date setting on each refresh.
                myUseTodayDate = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTodayDateForDefaultKnockOffDate());

                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DebtorLookupEditBuilder.Refresh(this.lookUpEditDebtorCode.Properties);

                // Journal entries and credit notes use different journal type and document number
                // format lookups, chosen by the IsJournal check box.
                if (this.checkEditIsJournal.Checked)
                {
                    CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.Refresh(this.lookUpEditJournalType.Properties);
                    CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.Refresh(this.lookUpEditDocNoFormat.Properties);
                }
                else
                {
                    CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalTypeForARCNLookupEditBuilder.Refresh(this.lookUpEditJournalType.Properties);
                    CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CreditNoteDocNoFormatLookupEditBuilder.Refresh(this.lookUpEditDocNoFormat.Properties);
                }
                this.myCNTypeLookupEdit.Refresh(this.lookUpEditCNType.Properties);
                // Each currency lookup builder is refreshed only if it exists. Both fill the same
                // currency rate editor.
                if (this.myPurchaseCurrencyLookupEdit != null)
                    this.myPurchaseCurrencyLookupEdit.Refresh(this.lookUpEditCurrencyRate.Properties);
                if (this.mySalesCurrencyLookupEdit != null)
                    this.mySalesCurrencyLookupEdit.Refresh(this.lookUpEditCurrencyRate.Properties);
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).NormalAccountLookupEditBuilder.Refresh(this.repositoryItemLookUpEditDebitAccNo);
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.Refresh(this.repositoryItemLookUpEditProjNo);
                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repositoryItemLookUpEditDeptNo);

                // "S" selects the supply tax type list; any other value selects the purchase list.
                if (myLastSupplyPurchase == "S")
                    CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTaxType);
                else
                    CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTaxType);

                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).SupplyPurchaseLookupEditBuilder.Refresh(this.repositoryItemLookUpEditSupplyPurchase);

                myTaxDocNoFormatLookupEditBuilder.Refresh(this.lookUpEdit_TaxDocNoFormat.Properties);

                CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TariffLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTariffCode);

                // The refresh only runs when the setting is on and the button is enabled. It goes
                // through the button, so its normal click handling runs.
                if (reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AutomaticRefreshKnockOffList()))
                    if (this.barButtonItemRefreshKnockOffDetails.Enabled)
                        this.barButtonItemRefreshKnockOffDetails.PerformClick();

                this.myFormDeactivated = false;
            }
            catch (CYDETOR.Data.DataAccessException de)
            {
                AppMessage.ShowErrorMessage(this, de.Message);
            }
        }

        /// <summary>
        /// Ctrl+Shift plus a key selects the first tab whose caption starts with that key's name.
        /// For example, Keys.N gives "N", which matches a tab captioned "Notes". Focus then moves
        /// to that page's first control that is a tab stop.
        /// </summary>
        private void FormARCNEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Shift)
            {
                foreach (DevExpress.XtraTab.XtraTabPage tabPage in tabControl1.TabPages)
                {
                    if (tabPage.Text.StartsWith(e.KeyCode.ToString()))
                    {
                        if (tabControl1.SelectedTabPage != tabPage)
                            tabControl1.SelectedTabPage = tabPage;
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

            // In modes other than View, unmodified keys trigger buttons: Insert adds, F3 saves, F8
            // saves and previews, F7 saves and prints, F12 runs the range set, and F6 moves focus.
            if (this.myFormAction != ARCNFormAction.View)
            {
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        this.simpleButtonAdd.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        this.sbtnSave.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        this.sbtnSavePreview.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        this.sbtnSavePrint.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F12)
                    {
                        this.simpleButtonRangeSet.PerformClick();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        // Walks up the parent chain from the focused control until it reaches the
                        // form or a tab control. Focus inside a tab control jumps to the debtor
                        // code. Focus anywhere else jumps into the selected tab page: the document
                        // number, external link box, or note.
                        Control ctl = this.ActiveControl;
                        while (ctl != this && !(ctl is DevExpress.XtraTab.XtraTabControl))
                            ctl = ctl.Parent;
                        if (!(ctl is DevExpress.XtraTab.XtraTabControl))
                        {
                            if (tabControl1.SelectedTabPage == this.tabPageMain)
                                this.textEditDocNo.Focus();
                            else if (tabControl1.SelectedTabPage == this.tabPageExternalLink)
                                this.externalLinkBox1.Focus();
                            else
                                this.memoEditNote.Focus();
                        }
                        else
                            this.lookUpEditDebtorCode.Focus();
                        e.Handled = true;
                    }
                }
                else
                {
                    // With modifiers, the keys cover grid actions: select all, move rows up or
                    // down, delete, insert before, undo, and search.
                    if (e.Control && e.Alt && e.KeyCode == Keys.A)
                    {
                        this.gridView1.SelectAll();
                        this.gridControl1.Focus();

                        e.Handled = true;
                    }
                    else if (e.Alt && e.Shift && e.KeyCode == Keys.Up)
                    {
                        this.simpleButtonUp.PerformClick();

                        e.Handled = true;
                    }
                    else if (e.Alt && e.Shift && e.KeyCode == Keys.Down)
                    {
                        this.simpleButtonDown.PerformClick();

                        e.Handled = true;
                    }
                    else if (e.Control && e.KeyCode == Keys.Delete)
                    {
                        this.simpleButtonDelete.PerformClick();

                        e.Handled = true;
                    }
                    else if (e.Control && e.KeyCode == Keys.Insert)
                    {
                        this.simpleButtonInsertBefore.PerformClick();

                        e.Handled = true;
                    }
                    else if (e.Control && e.KeyCode == Keys.Z)
                    {
                        this.simpleButtonUndo.PerformClick();

                        e.Handled = true;
                    }
                    else if (e.Control && e.KeyCode == Keys.F9)
                    {
                        this.searchButton.PerformClick();

                        e.Handled = true;
                    }
                }
            }
            else
            {
                // In View mode, F2 edits and Delete deletes. F7 and F8 only act when their button
                // is enabled.
                if (e.KeyCode == Keys.F2)
                {
                    this.sbtnEdit.PerformClick();

                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    this.sbtnDelete.PerformClick();

                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F7 && this.btnPrint.Enabled)
                {
                    this.btnPrint.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.F8 && this.btnPreview.Enabled)
                {
                    this.btnPreview.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Does nothing if the form is not visible. Otherwise the after-save check box state is
        /// saved on every close attempt, including cancelled ones.
        /// </summary>
        private void FormARCNEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!Visible)
                return;

            CYDETOR.TelroNex.FormUtils.FormSettings settings = new CYDETOR.TelroNex.FormUtils.FormSettings(this);
            settings.Add(checkEditAfterSave, "Checked");
            settings.Save("FormARCNEdit.setting");

            // With no dialog result, for example when the window's close box is used, closing goes
            // through the visible Cancel button instead. This close attempt is cancelled and
            // DialogResult is reset to None.
            if (this.DialogResult == DialogResult.None)
            {
                if (sbtnCancel.Visible)
                {
                    sbtnCancel.PerformClick();
                    e.Cancel = true;

                    base.DialogResult = DialogResult.None;
                }
            }
            else
		    {
				// A real close stops the timer. Outside View mode it also deletes the temporary
				// document; a data access error is shown but does not stop the close.
				this.timer1.Enabled = false;

            if (this.myFormAction != ARCNFormAction.View)
			{
				try
				{
					DeleteTempDocument();
				}
                catch (CYDETOR.Data.DataAccessException de)
				{
                    AppMessage.ShowErrorMessage(this, de.Message);
				}
			}
		    }

            // The script's OnFormClosed hook only runs when the close was not cancelled.
            if (!e.Cancel)
            {
                FormClosedEventArgs e2 = new FormClosedEventArgs(myCN, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, this.myFormAction);
                myCN.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });
            }
        }

        /// <summary>
        /// The window caption follows the document number as it is typed.
        /// </summary>
        private void textEditDocNo_EditValueChanged(object sender, EventArgs e)
        {
            SetWindowCaption();
        }
    }
}

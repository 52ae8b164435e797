/*
 * Configures the journal entry form's editors and button states, and keeps them in step with the
 * entry, user rights and enabled modules. The entry's Action decides between a read-only view
 * layout and an editable one: SetControlState applies it, calls SetDetailButtonState, and ends in
 * SetWindowCaption, which first runs UpdateFromAccessRightChanged. Changes to module settings and
 * access rights arrive through listeners and are posted with BeginInvoke to SetModuleFeature and
 * UpdateFromAccessRightChanged. SetModuleFeature keeps the last grid position of each column it
 * hides in a field so it can put the column back. Lookup editors are built, refreshed and unlinked
 * through the builder set that DefaultLookupEditBuilder.GetOrCreate returns for myDBSetting.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.Utils;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.RegistryID.MRU;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.GL.JournalEntry {
    public partial class FormJournalEntry : XtraForm {
        /// <summary>
        /// The header description editor always gets an MRU helper. The two grid MRU editors are
        /// attached only when the EnableJournalEntryGridDescriptionMRU registry flag is on. The
        /// business-name editor also needs colTaxBName to be offered in the customization form.
        /// When the flag is off, both grid MRU bar items are hidden and neither grid helper field
        /// is assigned here.
        /// </summary>
        private void InitMRUHelper() {
            myMRUHelper = MRUHelper.Create(myDBSetting, 3, mruEdtDescription.Properties);
            if (!DBRegistry.Create(myDBSetting).GetBoolean(new EnableJournalEntryGridDescriptionMRU()))
            {
                iEditGridDescriptionMRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                iEditGridBusinessNameMRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            } else {
                myGridDescriptionMRUHelper = MRUHelper.Create(myDBSetting, CYDETOR.TelroNex.Const.MRUConst.JournalEntryGridDescription, repositoryItemMRUEditDescription);
                colDescription.ColumnEdit = repositoryItemMRUEditDescription;
                iEditGridDescriptionMRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                // This reads the ShowInCustomizationForm flag as it stands at the time of the
                // call, so it depends on whatever has already set that flag on colTaxBName.
                if (colTaxBName.OptionsColumn.ShowInCustomizationForm) {
                    myGridBusinessNameMRUHelper = MRUHelper.Create(myDBSetting, CYDETOR.TelroNex.Const.MRUConst.GLGridBusinessName, repositoryItemMRUEditBusinessName);
                    colTaxBName.ColumnEdit = repositoryItemMRUEditBusinessName;
                    iEditGridBusinessNameMRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                } else {
                    iEditGridBusinessNameMRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Builds one undo tracker over the master table and one over the detail table. Each
        /// tracker lists DR/CR total, tax, taxable and net columns in ExcludeFields. The detail
        /// tracker uses a shorter list than the master.
        /// </summary>
        private void InitUndoManager() {
            DataTable dtMaster = myJournalEntry.DataTableMaster;
            DataTable dtDetail = myJournalEntry.DataTableDetail;

            myMasterRecordUndo = new CYDETOR.Application.UndoManager (dtMaster, true);
            myMasterRecordUndo.ExcludeFields.Add("TotalDR");
            myMasterRecordUndo.ExcludeFields.Add("TotalCR");
            myMasterRecordUndo.ExcludeFields.Add("TaxDR");
            myMasterRecordUndo.ExcludeFields.Add("TaxCR");
            myMasterRecordUndo.ExcludeFields.Add("ExTaxDR");
            myMasterRecordUndo.ExcludeFields.Add("ExTaxCR");
            myMasterRecordUndo.ExcludeFields.Add("NetTotalDR");
            myMasterRecordUndo.ExcludeFields.Add("NetTotalCR");
            myMasterRecordUndo.ExcludeFields.Add("LocalTotalDR");
            myMasterRecordUndo.ExcludeFields.Add("LocalTotalCR");
            myMasterRecordUndo.ExcludeFields.Add("LocalTaxDR");
            myMasterRecordUndo.ExcludeFields.Add("LocalTaxCR");
            myMasterRecordUndo.ExcludeFields.Add("LocalTaxableDR");
            myMasterRecordUndo.ExcludeFields.Add("LocalTaxableCR");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxDR");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxCR");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableDR");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableCR");
            myMasterRecordUndo.ExcludeFields.Add("LocalExTaxDR");
            myMasterRecordUndo.ExcludeFields.Add("LocalExTaxCR");
            myMasterRecordUndo.ExcludeFields.Add("LocalNetTotalDR");
            myMasterRecordUndo.ExcludeFields.Add("LocalNetTotalCR");
            myMasterRecordUndo.ExcludeFields.Add("TotalDRExTax");
            myMasterRecordUndo.ExcludeFields.Add("TotalCRExTax");
            myMasterRecordUndo.ExcludeFields.Add("LocalTotalDRExTax");
            myMasterRecordUndo.ExcludeFields.Add("LocalTotalCRExTax");
            // The handler mirrors later CanUndo changes. The assignment on the next line sets the
            // bar item's starting state without waiting for a change notification.
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new CYDETOR.Application.UndoManager (dtDetail, false);
            myDetailRecordUndo.ExcludeFields.Add("TotalDR");
            myDetailRecordUndo.ExcludeFields.Add("TotalCR");
            myDetailRecordUndo.ExcludeFields.Add("LocalTaxDR");
            myDetailRecordUndo.ExcludeFields.Add("LocalTaxCR");
            myDetailRecordUndo.ExcludeFields.Add("LocalTaxableDR");
            myDetailRecordUndo.ExcludeFields.Add("LocalTaxableCR");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxDR");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxCR");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableDR");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableCR");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            // These run only after both handlers are attached, so any CanUndo change they cause
            // still reaches iUndoMaster and sbtnUndo.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();

            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
        }

        /// <summary>
        /// Keeps the master undo bar item enabled exactly when the master tracker reports CanUndo.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e) {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        /// <summary>
        /// Keeps the detail undo button enabled exactly when the detail tracker reports CanUndo.
        /// </summary>
        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e) {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// Enables the buttons that act on existing detail rows only outside View mode and when the
        /// grid has at least one row. For example, an Edit entry with zero rows disables all five.
        /// sbtnAddDTL is not handled here; SetControlState sets it, so rows can still be added to
        /// an empty grid. The non-short-circuit &amp; gives the same result as &amp;&amp; because
        /// both operands are plain bools.
        /// </summary>
        private void SetDetailButtonState() {
            bool isViewMode = myJournalEntry.Action == JournalEntryAction.View;
            bool hasRecord = gridViewJournalEntryDetail.RowCount > 0;

            sbtnDeleteDTL.Enabled = !isViewMode & hasRecord;
            sbtnUp.Enabled = !isViewMode & hasRecord;
            sbtnDown.Enabled = !isViewMode & hasRecord;
            sbtnInsertBefore.Enabled = !isViewMode & hasRecord;
            sbtnSelectAll.Enabled = !isViewMode & hasRecord;
        }        

        /// <summary>
        /// Right-aligns the visible bottom buttons in panel2. Placement runs right to left in array
        /// order, so sbtnCancel sits rightmost. Example: panel width 600 and a visible 75-wide
        /// Cancel give left = 521; a 75-wide Save that is the next visible button gets 442. Hidden
        /// buttons take no space. Positions reflect visibility at the time of the call, so any
        /// later visibility change needs another call.
        /// </summary>
        private void AdjustBottomButtons() {
            Control[] controls = new Control[] {
				sbtnCancel, 
				sbtnSavePrint, 
				sbtnSavePreview, 
				sbtnSave, 
				sbtnDelete, 
				sbtnCancelDoc, 
				sbtnEdit, 
                btnPrint,
                btnPreview
			};
            int left = panel2.Width;

            foreach (Control ctl in controls) {
                if (ctl.Visible) {
                    left -= ctl.Width;
                    left -= 4;
                    ctl.Left = left;
                }
            }
        }

        /// <summary>
        /// Switches the whole form between View mode, where everything is read-only and only
        /// navigation, print, edit, cancel and delete show, and an editable mode that shows the
        /// save variants. The header check items and the caption follow the same mode.
        /// </summary>
        private void SetControlState() {
            bool isViewMode = myJournalEntry.Action == JournalEntryAction.View;
            CYDETOR.Controls.Utils.SetReadOnly(Controls, isViewMode);

            navigator.Visible = isViewMode;
            // Save-and-preview and save-and-print are enabled by access right alone. They are
            // shown only outside View mode (see below).
            sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PRINT");
            sbtnAddDTL.Enabled = !isViewMode;
            // Range setting also needs at least one selected detail row. This state is computed
            // once here, not as the selection changes.
            sbtnRangeSet.Enabled = !isViewMode && gridViewJournalEntryDetail.SelectedRowsCount > 0;
            iSetTaxDate.Enabled= !isViewMode;

            SetDetailButtonState();

            btnPreview.Visible = isViewMode;
            btnPrint.Visible = isViewMode;
            sbtnEdit.Visible = isViewMode;
            sbtnCancelDoc.Visible = isViewMode;
            sbtnDelete.Visible = isViewMode;
            sbtnSave.Visible = !isViewMode;
            sbtnSavePreview.Visible = !isViewMode;
            sbtnSavePrint.Visible = !isViewMode;

            // The same button closes the form in View mode and cancels editing otherwise. Only its
            // text changes here.
            if (isViewMode) {
                sbtnCancel.Text = Localizer.GetString(JournalEntryStringId.Code_Close);
            } else {
                sbtnCancel.Text = Localizer.GetString(JournalEntryStringId.Code_Cancel);
            }

            lblCancelled.Visible = myJournalEntry.Cancelled;
            // The cancel-document button toggles its label, so a cancelled entry offers to
            // uncancel instead.
            if (myJournalEntry.Cancelled) {
                sbtnCancelDoc.Text = Localizer.GetString(JournalEntryStringId.Code_UncancelDocument);
            } else {
                sbtnCancelDoc.Text = Localizer.GetString(JournalEntryStringId.Code_CancelDocument);
            }

            bool allowToChangeDocumentRoundingMethod = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod());

            // Each rounding-method check item is enabled only when it is not the one already
            // checked, the registry allows changing the method, and the form is not in View mode.
            // As a result, the current method can never be clicked again.
            barChkItmWholeDocument_Ver1.Enabled = !barChkItmWholeDocument_Ver1.Checked && allowToChangeDocumentRoundingMethod && !isViewMode;
            barChkItmWholeDocument_Ver2.Enabled = !barChkItmWholeDocument_Ver2.Checked && allowToChangeDocumentRoundingMethod && !isViewMode;
            barChkItmWholeDocument_Ver3.Enabled = !barChkItmWholeDocument_Ver3.Checked && allowToChangeDocumentRoundingMethod && !isViewMode;
            barChkItmLineByLine_Ver1.Enabled = !barChkItmLineByLine_Ver1.Checked && allowToChangeDocumentRoundingMethod && !isViewMode;
            barChkItmLineByLine_Ver2.Enabled = !barChkItmLineByLine_Ver2.Checked && allowToChangeDocumentRoundingMethod && !isViewMode;
            
            // Called last so the caption and the doc-no editors reflect the Action just applied.
            SetWindowCaption();
        }

        /// <summary>
        /// Registered as an access-right listener in Load. BeginInvoke queues the update on the
        /// form's UI thread, so it runs after the notifying call has returned, not inside it.
        /// </summary>
        private void InvokeAccessRightChanged() {
            this.BeginInvoke(new MethodInvoker(this.UpdateFromAccessRightChanged));
        }

        /// <summary>
        /// Returns early until an entry is loaded. The doc-no format picker shows only for an
        /// unsaved entry (DocNo "&lt;&lt;New&gt;&gt;") when the user holds
        /// GL_JE_CHANGE_DOCNO_FORMAT. Editing the doc number depends only on GL_JE_EDIT_DOCNO,
        /// whatever the mode.
        /// </summary>
        private void UpdateFromAccessRightChanged() {
            if (myJournalEntry == null)
                return;

            luEdtDocNoFormat.Visible = myJournalEntry.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("GL_JE_CHANGE_DOCNO_FORMAT");
            txtEdtDocNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("GL_JE_EDIT_DOCNO");            
        }

        /// <summary>
        /// Builds the caption from three parts: a mode prefix (View, Edit, otherwise New), a
        /// document part, and a suffix with the company name, product name and major/minor version.
        /// Example: Edit mode with DocNo "JE-0001" gives "&lt;Edit text&gt; - [JE-0001] -
        /// &lt;company&gt; - &lt;product&gt; (Ver: &lt;major.minor&gt;)".
        /// FormHelper.SetUniqueWindowCaption then makes the result the form's Text.
        /// </summary>
        private void SetWindowCaption() {
            if (myJournalEntry == null)
                return;

            UpdateFromAccessRightChanged();

            string caption;

            if (myJournalEntry.DocNo == "<<New>>") {
                // An unsaved entry shows the next number the "JE" series would produce for the
                // chosen format and DocDate. A change to either value shows up only after the
                // caption is rebuilt.
                Document.Document document = Document.Document.CreateDocument(myDBSetting);
                caption = Localizer.GetString(JournalEntryStringId.Code_NextPossibleNo, document.GetDocumentNo("JE", luEdtDocNoFormat.Text, myJournalEntry.DocDate));
            } else {
                caption = string.Format(" - [{0}]", myJournalEntry.DocNo);
            }
            if (myJournalEntry.Action == JournalEntryAction.View) {
                caption = Localizer.GetString(JournalEntryStringId.Code_ViewJournalEntry) + caption;
            } else if (myJournalEntry.Action == JournalEntryAction.Edit) {
                caption = Localizer.GetString(JournalEntryStringId.Code_EditJournalEntry) + caption;
            } else {
                caption = Localizer.GetString(JournalEntryStringId.Code_NewJournalEntry) + caption;
            }
            caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myGeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            Text = FormHelper.SetUniqueWindowCaption(caption, this);
            luEdtDocNoFormat.Visible = myJournalEntry.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("GL_JE_CHANGE_DOCNO_FORMAT");
        }

        /// <summary>
        /// The controller argument is not used. SetModuleFeature looks the controller up again on
        /// the UI thread.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller) {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeature));
        }

        /// <summary>
        /// Hides or restores grid columns and total fields as the Project, Department and
        /// Multi-Currency modules are enabled. Before hiding a column, it stores the column's
        /// VisibleIndex if the column is showing; on enabling, it writes that stored index back.
        /// Example: ProjNo at index 4 with Project turned off stores 4 and sets -1; turning Project
        /// on sets 4 again. If the column was already hidden, the stored value is left as it was.
        /// </summary>
        private void SetModuleFeature() {
            ModuleController controller = ModuleControl.GetOrCreate (myDBSetting).ModuleController;
            bool useTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new UseTaxType());
            if (!controller.Project.Enable) {
                if (colProjNo.VisibleIndex >= 0)
                    myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                colProjNo.VisibleIndex = -1;
            } else {
                colProjNo.VisibleIndex = myColProjNoVisibleIndex;
            }
            colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

            if (!controller.Department.Enable) {
                if (colDeptNo.VisibleIndex >= 0)
                    myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                colDeptNo.VisibleIndex = -1;
            } else {
                colDeptNo.VisibleIndex = myColDeptNoVisibleIndex;
            }
            colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

            if (!controller.MultiCurrency.Enable) {
                if (colToAccountRate.VisibleIndex >= 0)
                    myColToAccountRateVisibleIndex = colToAccountRate.VisibleIndex;
                colToAccountRate.VisibleIndex = -1;
            } else {
                colToAccountRate.VisibleIndex = myColToAccountRateVisibleIndex;
            }
            colToAccountRate.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;

            // Local tax adjustment needs both Multi-Currency and the UseTaxType registry flag.
            // This only hides the column. When both are on, visibility is left to the user through
            // the customization form.
            if (!controller.MultiCurrency.Enable || !useTaxType )
            {
                colLocalTaxAdjustment.Visible = false;
            }
            colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable && useTaxType;

            // All local-currency total labels and editors follow the Multi-Currency module alone.
            panelCurrency.Visible = controller.MultiCurrency.Enable;
            lblLocalTaxable.Visible = controller.MultiCurrency.Enable;
            lblLocal.Visible = controller.MultiCurrency.Enable;
            lblLocalDebit.Visible = controller.MultiCurrency.Enable;
            lblLocalCredit.Visible = controller.MultiCurrency.Enable;
            lblLocalTotal.Visible = controller.MultiCurrency.Enable;
            lblLocalNetTotal.Visible = controller.MultiCurrency.Enable;
            lblLocalTax.Visible = controller.MultiCurrency.Enable; 

            textEdtLocalTotalDR.Visible = controller.MultiCurrency.Enable; 
            textEdtLocalTotalCR.Visible = controller.MultiCurrency.Enable; 
            textEdtLocalNetTotalDR.Visible = controller.MultiCurrency.Enable; 
            textEdtLocalNetTotalCR.Visible = controller.MultiCurrency.Enable;
            textEdtLocalTaxableDR.Visible = controller.MultiCurrency.Enable;
            textEdtLocalTaxableCR.Visible = controller.MultiCurrency.Enable; 
            textEdtLocalTaxDR.Visible = controller.MultiCurrency.Enable;
            textEdtLocalTaxCR.Visible = controller.MultiCurrency.Enable;

            // Load calls this method before it assigns myGridLayout. Later calls store the
            // adjusted columns as the default layout.
            if (myGridLayout != null) {
                myGridLayout.SaveDefaultLayout();
            }
        }

        /// <summary>
        /// Binds each header lookup and grid repository editor to its builder from the shared set.
        /// The tax-type editor starts with the supply builder. The sales-currency builder is
        /// created per form and takes lookUpEdtCurrencyCode.Text as it stands at this point.
        /// </summary>
        private void SetupLookupEdit() {
            DefaultLookupEditBuilder.GetOrCreate (myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.BuildLookupEdit (lookUpEditJournalType.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate (myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit (lookUpEdtCurrencyCode.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate (myDBSetting).JournalEntryAccountLookupEditBuilder.BuildLookupEdit (repositoryItemLookUpEditAccNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate (myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate (myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate (myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditDept, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSupplyPurchase, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditSalesAgent, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTariffCode, myDBSetting);

            mySalesCurrencyLookupEditBuilder = new SalesCurrencyLookupEditBuilder (lookUpEdtCurrencyCode.Text); 
            mySalesCurrencyLookupEditBuilder.BuildLookupEdit(luEdtCurrencyRate.Properties, myDBSetting);
        }

        /// <summary>
        /// Detaches the handlers attached by the builders. Form-level editors are null-checked
        /// first. The tax-type editor is unlinked through the builder that matches
        /// myLastSupplyPurchase: "S" selects supply and "P" selects purchase. For any other value,
        /// no tax-type handlers are unlinked.
        /// </summary>
        private void UnlinkLookupEditEventHandlers() {
            if (lookUpEditJournalType != null)
                DefaultLookupEditBuilder.GetOrCreate (myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.UnlinkEventHandlers(lookUpEditJournalType.Properties);
            if (lookUpEdtCurrencyCode != null)
                DefaultLookupEditBuilder.GetOrCreate (myDBSetting).CurrencyLookupEditBuilder.UnlinkEventHandlers(lookUpEdtCurrencyCode.Properties);
            DefaultLookupEditBuilder.GetOrCreate (myDBSetting).JournalEntryAccountLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditAccNo);
            DefaultLookupEditBuilder.GetOrCreate (myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditProjNo);
            DefaultLookupEditBuilder.GetOrCreate (myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditDept);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditSupplyPurchase);
            if (luEdtDocNoFormat != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditSalesAgent);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTariffCode);

            if (mySalesCurrencyLookupEditBuilder != null && luEdtCurrencyRate != null)
                mySalesCurrencyLookupEditBuilder.UnlinkEventHandlers(luEdtCurrencyRate.Properties);

            if (myLastSupplyPurchase == "S") {
                DefaultLookupEditBuilder.GetOrCreate (myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);
            } else if (myLastSupplyPurchase == "P") {
                DefaultLookupEditBuilder.GetOrCreate (myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);
            }
        }

        /// <summary>
        /// Reloads the lookup data. The tax type uses the supply builder when myLastSupplyPurchase
        /// is "" or "S" and the purchase builder for any other value. A DataAccessException is
        /// shown as an error message, and the refreshes after the failing one are skipped. Other
        /// exceptions propagate.
        /// </summary>
        private void RefreshLookupEdit() {
            try {
                DefaultLookupEditBuilder.GetOrCreate (myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.Refresh (lookUpEditJournalType.Properties);
                DefaultLookupEditBuilder.GetOrCreate (myDBSetting).CurrencyLookupEditBuilder.Refresh (lookUpEdtCurrencyCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate (myDBSetting).JournalEntryAccountLookupEditBuilder.Refresh (repositoryItemLookUpEditAccNo);

                if (myLastSupplyPurchase == "" || myLastSupplyPurchase == "S") {
                    DefaultLookupEditBuilder.GetOrCreate (myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh (repositoryItemLookUpEditTaxType);
                } else {
                    DefaultLookupEditBuilder.GetOrCreate (myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh (repositoryItemLookUpEditTaxType);
                }
                
                DefaultLookupEditBuilder.GetOrCreate (myDBSetting).ProjectLookupEditBuilder.Refresh(repositoryItemLookUpEditProjNo);
                DefaultLookupEditBuilder.GetOrCreate (myDBSetting).DepartmentLookupEditBuilder.Refresh(repositoryItemLookUpEditDept);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplyPurchaseLookupEditBuilder.Refresh(repositoryItemLookUpEditSupplyPurchase);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(repositoryItemLookUpEditSalesAgent);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TariffLookupEditBuilder.Refresh(repositoryItemLookUpEditTariffCode);

                if (mySalesCurrencyLookupEditBuilder != null)
                    mySalesCurrencyLookupEditBuilder.Refresh (luEdtCurrencyRate.Properties);
            } catch (DataAccessException ex) {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }       
    }
}

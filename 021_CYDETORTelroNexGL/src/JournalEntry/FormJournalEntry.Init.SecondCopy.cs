/*
 * Sets up the journal entry form's helpers and reconciles its controls with the current action,
 * access rights, registry settings and enabled modules. FormJournalEntry_Load drives the main
 * sequence: it reads tax types, records column positions, applies module features, creates the
 * grid layout, registers listeners and then sets control state. Module and access-right listeners
 * post their updates through BeginInvoke, so they run later on the form's UI thread. Lookup
 * editors are built, refreshed and unlinked through shared builders from DefaultLookupEditBuilder,
 * plus one currency-rate builder that the form creates for itself.
 */
#region Using Directives
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.MRU;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;
#endregion

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Initialization & Distrubution

        #region InitMRUHelper
        /// <summary>
        /// Builds the most-recently-used helpers for the description box and, when the registry
        /// allows, for the grid's Description and business name columns. The matching bar items are
        /// shown or hidden to match which helpers exist.
        /// </summary>
        private void InitMRUHelper()
        {
            // The header description helper is always created, whatever the registry setting.
            this.myMRUHelper = MRUHelper.Create(this.myDBSetting, MRUType.JournalEntryTxtDescription, this.mruEdtDescription.Properties);

            // Only when this registry flag is true is the grid Description column switched to the
            // MRU repository item. Otherwise the column keeps whatever editor it already had.
            if (DBRegistry.Create(this.myDBSetting).GetBoolean(new EnableJournalEntryGridDescriptionMRU()) == true)
            {
                this.myGridDescriptionMRUHelper = MRUHelper.Create(this.myDBSetting, MRUType.JournalEntryDescription, this.repositoryItemMRUEditDescription);
                this.colDescription.ColumnEdit = this.repositoryItemMRUEditDescription;
                this.iEditGridDescriptionMRU.Visibility = BarItemVisibility.Always;

                // This reads the business name column's current ShowInCustomizationForm flag, so
                // its value at the time of this call decides whether the business name MRU is set
                // up.
                if (this.colTaxBName.OptionsColumn.ShowInCustomizationForm == true)
                {
                    this.myGridBusinessNameMRUHelper = MRUHelper.Create(this.myDBSetting, MRUType.JournalEntryTaxBName, this.repositoryItemMRUEditBusinessName);
                    this.colTaxBName.ColumnEdit = this.repositoryItemMRUEditBusinessName;
                    this.iEditGridBusinessNameMRU.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    this.iEditGridBusinessNameMRU.Visibility = BarItemVisibility.Never;
                }
            }
            else
            {
                // With grid MRU disabled, both bar items are hidden, even if the business name
                // column is customizable.
                this.iEditGridDescriptionMRU.Visibility = BarItemVisibility.Never;
                this.iEditGridBusinessNameMRU.Visibility = BarItemVisibility.Never;
            }
        }
        #endregion

        #region InitUndoManager
        /// <summary>
        /// Creates one undo manager over the master table and one over the detail table, and links
        /// each to its own undo control. Both start from the data present when this runs.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable dtMaster = this.myJournalEntry.DataTableMaster;
            DataTable dtDetail = this.myJournalEntry.DataTableDetail;

            // The fields added to ExcludeFields here are the master's total, tax, net,
            // local-currency and tax-currency amount columns, in both DR and CR form.
            this.myMasterRecordUndo = new UndoManager(dtMaster, true);
            this.myMasterRecordUndo.ExcludeFields.Add("TotalDR");
            this.myMasterRecordUndo.ExcludeFields.Add("TotalCR");
            this.myMasterRecordUndo.ExcludeFields.Add("TaxDR");
            this.myMasterRecordUndo.ExcludeFields.Add("TaxCR");
            this.myMasterRecordUndo.ExcludeFields.Add("ExTaxDR");
            this.myMasterRecordUndo.ExcludeFields.Add("ExTaxCR");
            this.myMasterRecordUndo.ExcludeFields.Add("NetTotalDR");
            this.myMasterRecordUndo.ExcludeFields.Add("NetTotalCR");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalTotalDR");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalTotalCR");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalTaxDR");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalTaxCR");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalTaxableDR");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalTaxableCR");
            this.myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxDR");
            this.myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxCR");
            this.myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableDR");
            this.myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableCR");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalExTaxDR");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalExTaxCR");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalNetTotalDR");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalNetTotalCR");
            this.myMasterRecordUndo.ExcludeFields.Add("TotalDRExTax");
            this.myMasterRecordUndo.ExcludeFields.Add("TotalCRExTax");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalTotalDRExTax");
            this.myMasterRecordUndo.ExcludeFields.Add("LocalTotalCRExTax");
            // The event handler keeps iUndoMaster in step with later changes in CanUndo. The next
            // line sets the starting state directly.
            this.myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            // Setting Enabled directly covers the state at creation, since the handler only
            // follows changes after this point.
            this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;            

            // The detail manager excludes a shorter list than the master; it has no Tax, ExTax or
            // NetTotal fields.
            this.myDetailRecordUndo = new UndoManager(dtDetail, false);
            this.myDetailRecordUndo.ExcludeFields.Add("TotalDR");
            this.myDetailRecordUndo.ExcludeFields.Add("TotalCR");
            this.myDetailRecordUndo.ExcludeFields.Add("LocalTaxDR");
            this.myDetailRecordUndo.ExcludeFields.Add("LocalTaxCR");
            this.myDetailRecordUndo.ExcludeFields.Add("LocalTaxableDR");
            this.myDetailRecordUndo.ExcludeFields.Add("LocalTaxableCR");
            this.myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxDR");
            this.myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxCR");
            this.myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableDR");
            this.myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableCR");
            this.myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            this.sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo;

            //
            // save and keep current state
            //
            this.myMasterRecordUndo.SaveState();
            // SaveState followed by KeepCurrentChanges on each manager is done after the
            // ExcludeFields lists and handlers are in place. This makes the data loaded at init
            // time the starting state for both managers.
            this.myMasterRecordUndo.KeepCurrentChanges();

            this.myDetailRecordUndo.SaveState();
            this.myDetailRecordUndo.KeepCurrentChanges();
        }

        /// <summary>
        /// Mirrors CanUndo onto the master undo bar item each time the master manager reports a
        /// change.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
        }

        /// <summary>
        /// Mirrors CanUndo onto the detail undo button each time the detail manager reports a
        /// change.
        /// </summary>
        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            this.sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo;
        }
        #endregion

        #region Control Setting
        /// <summary>
        /// Detail row buttons are enabled only when the entry is not in View mode and the grid has
        /// at least one row. For example, a new entry with zero detail rows gets all five disabled.
        /// sbtnAddDTL is handled in SetControlState because it does not need existing rows.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool isViewMode = (this.myJournalEntry.Action == JournalEntryAction.View);
            // RowCount is read from the view at call time, so this must be called again after rows
            // are added or deleted.
            bool hasDetails = this.gridViewJournalEntryDetail.RowCount > 0;
            this.sbtnDeleteDTL.Enabled = (isViewMode == false) && hasDetails;
            this.sbtnUp.Enabled = (isViewMode == false) && hasDetails;
            this.sbtnDown.Enabled = (isViewMode == false) && hasDetails;
            this.sbtnInsertBefore.Enabled = (isViewMode == false) && hasDetails;
            this.sbtnSelectAll.Enabled = (isViewMode == false) && hasDetails;
        }

        /// <summary>
        /// Lays out the visible bottom buttons right to left from panel2's right edge, in array
        /// order, with a 4-pixel gap after each.
        /// </summary>
        private void AdjustBottomButtons()
        {
            System.Windows.Forms.Control[] buttons = new System.Windows.Forms.Control[]
            {
                this.sbtnCancel,
                this.sbtnSavePrint,
                this.sbtnSavePreview,
                this.sbtnSave,
                this.sbtnDelete,
                this.sbtnCancelDoc,
                this.sbtnEdit,
                this.btnPrint,
                this.btnPreview
            };

            // Worked example: panel2 is 800 wide and Cancel (75 wide) is visible, so Cancel goes
            // at 800-75-4=721. A visible Save of width 75 then goes at 721-79=642.
            int left = this.panel2.Width;
            foreach (System.Windows.Forms.Control button in buttons)
            {
                // Hidden buttons are skipped without reserving space, so the visible ones close up
                // with no gaps.
                if (button.Visible == true)
                {
                    left -= button.Width;
                    left -= 4;
                    button.Left = left;
                }
            }
        }

        /// <summary>
        /// Switches the whole form between View (read-only) and the editable actions. It does this
        /// through read-only flags, button visibility, button captions and rounding-method menu
        /// items, and finishes by refreshing the window caption.
        /// </summary>
        private void SetControlState()
        {
            bool isReadOnly = (this.myJournalEntry.Action == JournalEntryAction.View);
            // SetReadOnly is applied to every control first, so the individual Enabled and Visible
            // settings below override it for those controls.
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, isReadOnly);

            this.navigator.Visible = isReadOnly;
            // The save-and-preview and save-and-print buttons depend on access rights as well as
            // mode; their visibility is set separately below.
            this.sbtnSavePreview.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PREVIEW");
            this.sbtnSavePrint.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PRINT");
            this.sbtnAddDTL.Enabled = (isReadOnly == false);
            this.sbtnRangeSet.Enabled = ((isReadOnly == false) && (this.gridViewJournalEntryDetail.SelectedRowsCount > 0));
            this.iSetTaxDate.Enabled = (isReadOnly == false);
            this.SetDetailButtonState();

            // In View mode only preview, print, edit, cancel-document and delete are shown. In the
            // other actions these are hidden and the three save buttons are shown instead.
            this.btnPreview.Visible = isReadOnly;
            this.btnPrint.Visible = isReadOnly;
            this.sbtnEdit.Visible = isReadOnly;
            this.sbtnCancelDoc.Visible = isReadOnly;
            this.sbtnDelete.Visible = isReadOnly;

            this.sbtnSave.Visible = (isReadOnly == false);
            this.sbtnSavePreview.Visible = (isReadOnly == false);
            this.sbtnSavePrint.Visible = (isReadOnly == false);

            // The same button closes the form in View mode and cancels editing otherwise, so only
            // its caption changes.
            if (isReadOnly == true)
            {
                this.sbtnCancel.Text = Localizer.GetString(JournalEntryStringId.Code_Close);
            }
            else
            {
                this.sbtnCancel.Text = Localizer.GetString(JournalEntryStringId.Code_Cancel);
            }

            // Both the cancelled label and the cancel-document caption follow the entry's
            // Cancelled flag, so the same button serves to cancel or uncancel.
            this.lblCancelled.Visible = this.myJournalEntry.Cancelled;
            if (this.myJournalEntry.Cancelled == true)
            {
                this.sbtnCancelDoc.Text = Localizer.GetString(JournalEntryStringId.Code_UncancelDocument);
            }
            else
            {
                this.sbtnCancelDoc.Text = Localizer.GetString(JournalEntryStringId.Code_CancelDocument);
            }

            // The rounding-method menu items can only be used when the registry allows changing
            // the rounding method and the entry is editable.
            bool registryCheck = DBRegistry.Create(this.myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod());
            // An item that is already checked is disabled, so only the currently unchecked methods
            // can be picked.
            this.barChkItmWholeDocument_Ver1.Enabled = ((this.barChkItmWholeDocument_Ver1.Checked == false) && registryCheck == true) && (isReadOnly == false);
            this.barChkItmWholeDocument_Ver2.Enabled = ((this.barChkItmWholeDocument_Ver2.Checked == false) && registryCheck == true) && (isReadOnly == false);
            this.barChkItmWholeDocument_Ver3.Enabled = ((this.barChkItmWholeDocument_Ver3.Checked == false) && registryCheck == true) && (isReadOnly == false);

            this.barChkItmLineByLine_Ver1.Enabled = ((this.barChkItmLineByLine_Ver1.Checked == false) && registryCheck == true) && (isReadOnly == false);
            this.barChkItmLineByLine_Ver2.Enabled = ((this.barChkItmLineByLine_Ver2.Checked == false) && registryCheck == true) && (isReadOnly == false);

            // The caption is refreshed last because it depends on the action and document number
            // checked above.
            this.SetWindowCaption();
        }

        /// <summary>
        /// BeginInvoke queues the update onto the form's UI thread and returns at once, instead of
        /// running it inside the access-right listener call.
        /// </summary>
        private void InvokeAccessRightChanged()
        {
            this.BeginInvoke(new MethodInvoker(this.UpdateFromAccessRightChanged));
        }

        /// <summary>
        /// Re-applies the two access-right-dependent document number controls. It does nothing when
        /// no journal entry is loaded yet.
        /// </summary>
        private void UpdateFromAccessRightChanged()
        {
            // The listener can fire while myJournalEntry is still null, for example before a
            // document is attached, so this guard avoids a null dereference.
            if (this.myJournalEntry == null)
                return;

            // The document number format picker is shown only for an unsaved entry (DocNo
            // "<<New>>") and only with the right to change the format.
            this.luEdtDocNoFormat.Visible = ((string)this.myJournalEntry.DocNo == "<<New>>") && myUserAuthentication.AccessRight.IsAccessible("GL_JE_CHANGE_DOCNO_FORMAT");
            this.txtEdtDocNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("GL_JE_EDIT_DOCNO");
        }

        /// <summary>
        /// Builds the window title from the action, the document number or next possible number,
        /// the company name and the product name and version. It also re-applies the access-right
        /// controls.
        /// </summary>
        private void SetWindowCaption()
        {
            if (this.myJournalEntry == null)
                return;

            this.UpdateFromAccessRightChanged();

            string docID = (string)this.myJournalEntry.DocNo;
            // For a new entry there is no number yet, so the next possible number is computed from
            // the selected format text and the document date.
            if (docID == "<<New>>")
            {
                Document.Document document = Document.Document.CreateDocument(this.myDBSetting);
                // The format text is read from luEdtDocNoFormat, so the preview number changes
                // whenever the selected format or DocDate changes and this method is called again.
                docID = Localizer.GetString(JournalEntryStringId.Code_NextPossibleNo, document.GetDocumentNo("JE", this.luEdtDocNoFormat.Text, (DateTime)this.myJournalEntry.DocDate));
            }
            else
            {
                // An existing number is shown in brackets; for example, a DocNo of JE-0001 gives "
                // - [JE-0001]".
                docID = string.Format(" - [{0}]", docID);
            }

            string windowText;
            if (this.myJournalEntry.Action == JournalEntryAction.View)
            {
                windowText = Localizer.GetString(JournalEntryStringId.Code_ViewJournalEntry) + docID;
            }
            else if (this.myJournalEntry.Action == JournalEntryAction.Edit)
            {
                windowText = Localizer.GetString(JournalEntryStringId.Code_EditJournalEntry) + docID;
            }
            else
            {
                windowText = Localizer.GetString(JournalEntryStringId.Code_NewJournalEntry) + docID;
            }

            // The final text has the form "title+number - company - product (Ver: major.minor)".
            windowText = string.Format("{0} - {1} - {2} (Ver: {3})", windowText, this.myGeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, ProductVersion.GetMajorMinorProductVersion());

            // The caption goes through FormHelper.SetUniqueWindowCaption so this form gets a
            // unique title, for example when more than one entry window is open.
            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(windowText, this);
            this.luEdtDocNoFormat.Visible = ((string)this.myJournalEntry.DocNo == "<<New>>") && myUserAuthentication.AccessRight.IsAccessible("GL_JE_CHANGE_DOCNO_FORMAT");
        }

        /// <summary>
        /// The module listener's call is handed to SetModuleFeature through BeginInvoke.
        /// SetModuleFeature reads the controller itself, so the update runs later on the UI thread.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// Shows or hides the project, department and multi-currency columns and fields according
        /// to the enabled modules. It remembers each column's position so re-enabling a module puts
        /// the column back where it was.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;

            bool useTaxType = DBRegistry.Create(this.myDBSetting).GetBoolean(new UseTaxType());

            // Hiding uses VisibleIndex -1. Example: colProjNo sits at index 3; disabling the
            // project module stores 3 and hides it, and re-enabling sets it back to 3.
            if (controller.Project.Enable == false)
            {
                // The index is stored only when the column is currently shown, so a second disable
                // call does not overwrite the saved position with -1.
                if (this.colProjNo.VisibleIndex >= 0)
                    this.myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
                this.colProjNo.VisibleIndex = -1;
            }
            else
            {
                // On enable the saved position is restored even if the column was never hidden,
                // which keeps it at its recorded place.
                this.colProjNo.VisibleIndex = this.myColProjNoVisibleIndex;
            }
            this.colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

            if (controller.Department.Enable == false)
            {
                if (this.colDeptNo.VisibleIndex >= 0)
                    this.myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;
                this.colDeptNo.VisibleIndex = -1;
            }
            else
            {
                this.colDeptNo.VisibleIndex = this.myColDeptNoVisibleIndex;
            }
            this.colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

            if (controller.MultiCurrency.Enable == false)
            {
                if (this.colToAccountRate.VisibleIndex >= 0)
                    this.myColToAccountRateVisibleIndex = this.colToAccountRate.VisibleIndex;
                this.colToAccountRate.VisibleIndex = -1;
            }
            else
            {
                this.colToAccountRate.VisibleIndex = this.myColToAccountRateVisibleIndex;
            }
            this.colToAccountRate.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;

            // The local tax adjustment column needs both the multi-currency module and the
            // UseTaxType registry flag. It is only ever hidden here, never shown again.
            if (controller.MultiCurrency.Enable == false || useTaxType == false)
            {
                this.colLocalTaxAdjustment.Visible = false;
            }
            // Removing the column from the customization form as well stops the user from
            // re-adding it while either condition is off.
            this.colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = (controller.MultiCurrency.Enable && useTaxType);

            // All local-currency labels and totals follow the multi-currency module, so they
            // appear or disappear together.
            this.panelCurrency.Visible = controller.MultiCurrency.Enable;
            this.lblLocalTaxable.Visible = controller.MultiCurrency.Enable;
            this.lblLocal.Visible = controller.MultiCurrency.Enable;
            this.lblLocalDebit.Visible = controller.MultiCurrency.Enable;
            this.lblLocalCredit.Visible = controller.MultiCurrency.Enable;
            this.lblLocalTotal.Visible = controller.MultiCurrency.Enable;
            this.lblLocalNetTotal.Visible = controller.MultiCurrency.Enable;
            this.lblLocalTax.Visible = controller.MultiCurrency.Enable;

            this.textEdtLocalTotalDR.Visible = controller.MultiCurrency.Enable;
            this.textEdtLocalTotalCR.Visible = controller.MultiCurrency.Enable;
            this.textEdtLocalNetTotalDR.Visible = controller.MultiCurrency.Enable;
            this.textEdtLocalNetTotalCR.Visible = controller.MultiCurrency.Enable;
            this.textEdtLocalTaxableDR.Visible = controller.MultiCurrency.Enable;
            this.textEdtLocalTaxableCR.Visible = controller.MultiCurrency.Enable;
            this.textEdtLocalTaxDR.Visible = controller.MultiCurrency.Enable;
            this.textEdtLocalTaxCR.Visible = controller.MultiCurrency.Enable;

            // myGridLayout is still null during the first call from FormJournalEntry_Load, so the
            // default layout is saved only on later calls from the module listener.
            if (this.myGridLayout != null)
            {
                this.myGridLayout.SaveDefaultLayout();
            }
        }

        /// <summary>
        /// Load order matters: column positions are captured before SetModuleFeature can hide
        /// columns, and the grid layout is created after it. Listeners are registered before the
        /// final control setup.
        /// </summary>
        private void FormJournalEntry_Load(object sender, EventArgs e)
        {
            // Tax type setup runs first, ahead of the column and control setup below.
            this.InitTaxType();
            
            //
            // initialize column visible index
            //
            this.myColToAccountRateVisibleIndex = this.colToAccountRate.VisibleIndex;
            this.myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
            this.myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;

            // This first call applies module settings to the columns whose starting positions were
            // just recorded.
            this.SetModuleFeature();

            //
            // Grid Layout to remeber visible column
            //
            this.myGridLayout = new CustomizeGridLayout(this.myDBSetting, this.Name, this.gridViewJournalEntryDetail);

            // The form is passed as the listener's owner along with InvokeModuleFeature, so module
            // changes reach this form through BeginInvoke.
            ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);

            // Access-right changes are routed through InvokeAccessRightChanged, which defers the
            // document number control update to the UI thread.
            this.myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(this.InvokeAccessRightChanged), this);

            // Form controls are initialized before SetControlState so that the state is applied to
            // their final settings.
            this.InitFormControls();                        
            this.SetControlState();            
            SetCurrencyRateReadControl();
        }
        #endregion

        #region SetupLookupEdit & UnlinkLookupEditEventHandler
        /// <summary>
        /// Binds each lookup editor on the form and in the grid to its builder from
        /// DefaultLookupEditBuilder for this database setting. It then creates a separate
        /// currency-rate builder for luEdtCurrencyRate.
        /// </summary>
        private void SetupLookupEdit()
        {
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEdtCurrencyCode.Properties, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalEntryAccountLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditAccNo, this.myDBSetting);
            
            //tax related
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, this.myDBSetting);

            //detail related                        
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditProjNo, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDept, this.myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).SupplyPurchaseLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSupplyPurchase, this.myDBSetting);

            //master related
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, this.myDBSetting);

            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).SalesAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSalesAgent, this.myDBSetting);

            //Currency Rate Control related
            this.mySalesCurrencyLookupEditBuilder = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.SalesCurrencyLookupEditBuilder(this.lookUpEdtCurrencyCode.Text);
            // The currency-rate builder is constructed with the currency code text at the time of
            // this call, and it is a form-owned instance rather than one of the shared builders.
            this.mySalesCurrencyLookupEditBuilder.BuildLookupEdit(this.luEdtCurrencyRate.Properties, this.myDBSetting);
        }

        /// <summary>
        /// Detaches the builders' event handlers from the form's editors. This mirrors
        /// SetupLookupEdit, using null checks on the form-level editors.
        /// </summary>
        private void UnlinkLookupEditEventHandlers()
        {
            // Each form-level editor is checked for null before use, so this can run even if those
            // controls no longer exist.
            if (this.lookUpEditJournalType != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.UnlinkEventHandlers(lookUpEditJournalType.Properties);
            }

            if (this.lookUpEdtCurrencyCode != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CurrencyLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdtCurrencyCode.Properties);
            }
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalEntryAccountLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditAccNo);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditProjNo);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditDept);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).SupplyPurchaseLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditSupplyPurchase);
            
            if (this.luEdtDocNoFormat != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
            }

            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).SalesAgentLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditSalesAgent);

            // The form-owned currency-rate builder exists only after SetupLookupEdit, hence its
            // own null check.
            if (this.mySalesCurrencyLookupEditBuilder != null && this.luEdtCurrencyRate != null)
            {
                this.mySalesCurrencyLookupEditBuilder.UnlinkEventHandlers(this.luEdtCurrencyRate.Properties);
            }

            // The tax type editor is unlinked through the supply or purchase builder according to
            // myLastSupplyPurchase. Any value other than "S" or "P" unlinks neither.
            if (this.myLastSupplyPurchase == "S")
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditTaxType);
            }
            else if (this.myLastSupplyPurchase == "P")
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditTaxType);
            }
        }
        #endregion

        /// <summary>
        /// Reloads the data of every lookup editor through its builder. A DataAccessException is
        /// reported to the user, and the refreshes after the failing one are skipped.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {

                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.Refresh(lookUpEditJournalType.Properties);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CurrencyLookupEditBuilder.Refresh(this.lookUpEdtCurrencyCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalEntryAccountLookupEditBuilder.Refresh(this.repositoryItemLookUpEditAccNo);

                // An empty myLastSupplyPurchase is treated like "S", matching SetupLookupEdit,
                // which builds the tax type editor with the supply builder; any other value uses
                // the purchase builder.
                if (this.myLastSupplyPurchase == "" || this.myLastSupplyPurchase == "S")
                {
                    DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTaxType);
                }
                else
                {
                    DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(this.repositoryItemLookUpEditTaxType);
                }

                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.Refresh(this.repositoryItemLookUpEditProjNo);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repositoryItemLookUpEditDept);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).SupplyPurchaseLookupEditBuilder.Refresh(this.repositoryItemLookUpEditSupplyPurchase);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.Refresh(this.luEdtDocNoFormat.Properties);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).SalesAgentLookupEditBuilder.Refresh(this.repositoryItemLookUpEditSalesAgent);
                if (this.mySalesCurrencyLookupEditBuilder != null)
                {
                    this.mySalesCurrencyLookupEditBuilder.Refresh(this.luEdtCurrencyRate.Properties);
                }
            }
            catch (DataAccessException ex)
            {
                // Only DataAccessException is caught here; the user sees its message and the form
                // stays open.
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        #endregion
    }
}

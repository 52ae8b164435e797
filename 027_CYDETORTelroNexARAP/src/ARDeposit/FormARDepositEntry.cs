/*
 * Binds the columns of a deposit document's master table to the form's editors and summary labels,
 * keeps one undo manager each for the master, detail and refund tables, and switches controls
 * between New, Edit and View modes. The window caption is rebuilt from the current action and
 * document number, and for an unsaved document it shows the next possible number, taken either
 * from the chosen number format or from the first payment row's method. Grid columns for bank
 * rates, project, department and tax are hidden or restored according to licensed modules and a
 * registry flag, using saved visible indexes kept in fields. The Load handler seeds those saved
 * indexes, applies the module settings once, registers a listener that re-applies them later
 * through BeginInvoke, and only then initialises controls and sets their state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    public partial class FormARDepositEntry : XtraForm
    {
        #region --------------- Binding ---------------


        /// <summary>
        /// Each editor is bound to a column of the master table, so it shows and writes that column
        /// of the table's current row; the helper call on all child controls comes before any
        /// binding is added.
        /// </summary>
        private void BindingMasterData()
        {
            ControlsHelper.ClearDataBinding(this.Controls);
            txtEdtARDepositNo.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "DocNo"));
            mruEdtDescription.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "Description"));
            leDebtorCode.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "DebtorCode"));
            txtedtDebtorName.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "DebtorName"));
            txtedtAdd1.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "InvAddr1"));
            txtedtAdd2.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "InvAddr2"));
            txtedtAdd3.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "InvAddr3"));
            txtedtAdd4.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "InvAddr4"));
            txtedtPhone.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "Phone1"));
            txtedtFax.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "Fax1"));
            txtedtAttention.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "Attention"));
            leProjNo.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "ProjNo"));
            leDeptNo.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "DeptNo"));
            leCurrencyCode.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "CurrencyCode"));
            lePaymentMethod.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "DepositPaymentMethod"));
            txtedtToHomeRate.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "ToHomeRate"));
            txtedtToDepositRate.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "ToDepositRate"));
            txtedtForfeitedAmt.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "ForfeitedAmt"));
            dtedtForfeitedDate.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "ForfeitedDate"));
            txtedtRefundDocNo.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "RefundDocNo"));
            txtedtRefundName.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "RefundName"));
            txtedtRefundAmt.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "RefundAmt"));
            dtedtRefundDate.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "RefundDate"));
            txtedtPaymentAmt.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "PaymentAmt"));
            // The note editor is bound through its rtf property rather than EditValue, so the Note
            // column receives the editor's rich-text content, not plain text.
            memoEdtNote.DataBindings.Add(new Binding("rtf", myARDeposit.DataTableMaster, "Note"));
            leForfeitAcc.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "ForfeitedAccNo"));
            dateEdtDate.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "DocDate"));
            externalLinkBox1.DataBindings.Add(new Binding("Links", myARDeposit.DataTableMaster, "ExternalLink"));

            // PaymentAmt, RefundAmt and ForfeitedAmt are bound a second time here to read-only
            // style Text properties, so the summary panel and the editors above follow the same
            // column values of the same row.
            txtDepositAmt.DataBindings.Add(new Binding("Text", myARDeposit.DataTableMaster, "PaymentAmt"));
            txtTransferAmt.DataBindings.Add(new Binding("Text", myARDeposit.DataTableMaster, "TransferedAmt"));
            txtRefundAmt.DataBindings.Add(new Binding("Text", myARDeposit.DataTableMaster, "RefundAmt"));
            txtForfeitedAmt.DataBindings.Add(new Binding("Text", myARDeposit.DataTableMaster, "ForfeitedAmt"));
            txtOutstandingAmt.DataBindings.Add(new Binding("Text", myARDeposit.DataTableMaster, "Outstanding"));

            checkEditIsSecurityDeposit.DataBindings.Add(new Binding("EditValue", myARDeposit.DataTableMaster, "IsSecurityDeposit"));

            // The caption's next-number preview depends on the first payment row's method, so
            // edits to the detail table must be able to refresh the caption.
            myARDeposit.DataTableDetail.ColumnChanged += new DataColumnChangeEventHandler(ARDepositDTLTable_ColumnChanged);

        }

        /// <summary>
        /// Only PaymentMethod and Seq changes refresh the caption; Seq is included because
        /// reordering rows can change which row is first, and with it the method used to preview
        /// the number.
        /// </summary>
        private void ARDepositDTLTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName == "PaymentMethod" || e.Column.ColumnName == "Seq")
            {
                SetWindowCaption();
            }
        }

        #endregion

        #region --------------- Undo --------------------

        /// <summary>
        /// Three independent undo managers are built, one per table, and each drives its own undo
        /// button through its CanUndoChanged handler, so master, payment and refund edits are
        /// undone separately.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable masterRecord = myARDeposit.DataTableMaster;
            DataTable detail = myARDeposit.DataTableDetail;
            DataTable refund = myARDeposit.DataTableRefund;

            myMasterRecordUndo = new CYDETOR.Application.UndoManager(masterRecord, true);
            // Changes to PaymentAmt and RefundAmt are kept out of the master's undo tracking, so
            // undoing the master does not roll back these two amounts.
            myMasterRecordUndo.ExcludeFields.Add("PaymentAmt");
            myMasterRecordUndo.ExcludeFields.Add("RefundAmt");
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            // Each button's Enabled state is set from CanUndo right after subscribing, because the
            // handler only runs when the value later changes.
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new CYDETOR.Application.UndoManager(detail, false);
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            myRefundRecordUndo = new CYDETOR.Application.UndoManager(refund, false);
            myRefundRecordUndo.CanUndoChanged += new EventHandler(myRefundRecordUndo_CanUndoChanged);
            sbtnUndoRefund.Enabled = myRefundRecordUndo.CanUndo;


            // The state of all three tables is captured only after every handler is attached, so
            // any CanUndo change raised by these calls still reaches the buttons.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();

            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();

            myRefundRecordUndo.SaveState();
            myRefundRecordUndo.KeepCurrentChanges();
        }

        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        private void myRefundRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndoRefund.Enabled = myRefundRecordUndo.CanUndo;
        }

        #endregion

        #region --------------- Set ControlState --------------------

        /// <summary>
        /// The delete, move and insert-before buttons act on an existing payment row, so they are
        /// enabled only outside View mode and when the grid has at least one row; for example, in
        /// Edit mode with zero rows all four are disabled. The add button is handled in
        /// SetControlState.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool isViewMode = myARDeposit.Action == ARDepositAction.View;
            bool hasRow = gridViewPayment.RowCount > 0;

            sbtnDeleteDTL.Enabled = (!isViewMode) && hasRow;
            sbtnUp.Enabled = (!isViewMode) && hasRow;
            sbtnDown.Enabled = (!isViewMode) && hasRow;
            sbtnInsertBefore.Enabled = (!isViewMode) && hasRow;
        }

        /// <summary>
        /// Same rule as the payment grid, applied to the refund grid's single row-dependent button.
        /// </summary>
        private void SetRefundButtonState()
        {
            bool isViewMode = myARDeposit.Action == ARDepositAction.View;
            bool hasRow = gridViewRefund.RowCount > 0;

            sbtnDeleteRefund.Enabled = (!isViewMode) && hasRow;
        }

        /// <summary>
        /// Lays out footer buttons from right to left in array order, with a 4-pixel gap before
        /// each. For example, with a panel 800 wide and a visible cancel button 75 wide, right
        /// becomes 800 - 75 - 4 = 721 and the button's Left is 721; a next visible button 90 wide
        /// gets Left 721 - 94 = 627. Hidden buttons take no space, so the visible ones close up.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] buttons = new Control[] {sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnDelete,
                sbtnCancelDoc, sbtnEdit, btnForfeitedRefund, btnPrint, btnPreview};
            int right = panelFooter.Width;

            foreach (Control c in buttons)
            {
                if (c.Visible)
                {
                    right -= c.Width;
                    right -= 4;
                    c.Left = right;
                }
            }
        }

        /// <summary>
        /// Applies the read-only state to all controls first and then overrides individual
        /// controls, so any control given its own rule below must come after the SetReadOnly call
        /// or it would be reset.
        /// </summary>
        private void SetControlState()
        {
            bool isViewMode = myARDeposit.Action == ARDepositAction.View;
            CYDETOR.Controls.Utils.SetReadOnly(Controls, isViewMode);
            navigator.Visible = isViewMode;

            // The document number editor is enabled only outside View mode and when the user holds
            // the AR_DP_EDIT_DOCNO access right.
            txtEdtARDepositNo.Enabled = (!isViewMode && myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_EDIT_DOCNO"));
            sbtnAddRefund.Enabled = (!isViewMode);
            sbtnAddDTL.Enabled = (!isViewMode);
            sbtnFindDebtor.Enabled = (!isViewMode);
            SetDetailButtonState();
            SetRefundButtonState();
            // The refund and forfeit tab stays hidden for a new document, and also for an existing
            // one that has neither a forfeit nor a refund unless the forfeit/refund button flag is
            // set; for example, an edited document with no refund, no forfeit and the flag false
            // shows only the main tab.
            if ((myARDeposit.Action == ARDepositAction.New) ||
                (!myARDeposit.HasForfeited && !myARDeposit.HasRefund && !this.IsForfeitedRefundClick))
            {
                tabPageRefundForfeited.PageVisible = false;
                tabControl1.SelectedTabPage = tabPageMain;
            }
            else
            {
                tabPageRefundForfeited.PageVisible = true;
                tabControl1.SelectedTabPage = tabPageRefundForfeited;
            }
            // The amount summary panel only makes sense once the document exists, so it is hidden
            // in New mode.
            panelAmount.Visible = myARDeposit.Action != ARDepositAction.New;
            chkboxForfeited.Checked = myARDeposit.HasForfeited;
            chkboxRefund.Checked = myARDeposit.HasRefund;

            // View mode shows the preview, print, edit, cancel-document, delete and forfeit/refund
            // buttons, while the three save buttons appear only in New or Edit mode, so the two
            // sets are never visible together.
            btnPreview.Visible = isViewMode;
            btnPrint.Visible = isViewMode;
            sbtnEdit.Visible = isViewMode;
            sbtnCancelDoc.Visible = isViewMode;
            sbtnDelete.Visible = isViewMode;
            btnForfeitedRefund.Visible = isViewMode;
            sbtnSave.Visible = !isViewMode;
            sbtnSavePreview.Visible = !isViewMode;
            sbtnSavePrint.Visible = !isViewMode;

            // In View mode there is nothing to discard, so the same button reads Close instead of
            // Cancel.
            if (isViewMode)
            {
                sbtnCancel.Text = Localizer.GetString(ARAPStringId.Code_Close);
            }
            else
            {
                sbtnCancel.Text = Localizer.GetString(ARAPStringId.Code_CancelButton);
            }
            lblCancelled.Visible = myARDeposit.Cancelled;
            // The cancel-document button toggles: a cancelled document offers to uncancel it, any
            // other offers to cancel it.
            if (myARDeposit.Cancelled)
            {
                sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_UncancelDocument);
            }
            else
            {
                sbtnCancelDoc.Text = Localizer.GetString(ARAPStringId.Code_CancelDocument);
            }

            // The number format lookup is shown only for a new document, and not at all when the
            // registry says the voucher number follows the first payment method; otherwise it
            // additionally needs the AR_DP_EDIT_DOCNO access right.
            if (myARDeposit.Action == ARDepositAction.New)
            {
                if (CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.ReceiptVoucherNoFollowFirstPaymentMethod()))
                {
                    lookUpEditDocNoFormat.Visible = false;
                }
                else
                {
                    lookUpEditDocNoFormat.Visible = myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_EDIT_DOCNO", false);
                }
            }
            else
            {
                lookUpEditDocNoFormat.Visible = false;
            }


            // The caption is built last because it reads the action and whether the number format
            // lookup is visible, both settled above.
            SetWindowCaption();
        }

        /// <summary>
        /// Returns early when no document object is assigned. Otherwise it starts from a localized
        /// title for the current action and then adds either a next-number preview or the saved
        /// document number.
        /// </summary>
        private void SetWindowCaption()
        {
            if (myARDeposit == null) return;
            string title = "";
            switch (myARDeposit.Action)
            {
                case ARDepositAction.New:
                    title = Localizer.GetString(ARAPStringId.Code_NewARDeposit);
                    break;
                case ARDepositAction.Edit:
                    title = Localizer.GetString(ARAPStringId.Code_EditARDeposit);
                    break;
                case ARDepositAction.View:
                    title = Localizer.GetString(ARAPStringId.Code_ViewARDeposit);
                    break;
            }
            // The "<<New>>" placeholder, compared without regard to case, marks an unsaved
            // document. With the format lookup visible the preview uses the "OR" type with the
            // chosen format; otherwise, when payment rows exist, it uses the first row's method if
            // non-empty and the registry flag is on, else "OR" with the format text. With no rows
            // and the lookup hidden, no number is added.
            if (string.Compare(txtEdtARDepositNo.Text, "<<New>>", true) == 0)
            {
                if (lookUpEditDocNoFormat.Visible)
                {
                    string nextDocNo = Document.Document.CreateDocument(myDBSetting).GetDocumentNo("OR", lookUpEditDocNoFormat.Text, myARDeposit.DocDate);
                    title = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, title, nextDocNo);
                }
                else if (gridViewPayment.RowCount > 0)
                {
                    // Row handle 0 is the first data row in the grid view's current order, which
                    // is why a Seq change can alter the preview.
                    object objValue = gridViewPayment.GetRowCellValue(0, colPaymentMethod);
                    string paymentMethod = objValue.ToString();
                    if (paymentMethod.Length > 0 &&
                        CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.ReceiptVoucherNoFollowFirstPaymentMethod()))
                    {
                        string nextDocNo = Document.Document.CreateDocument(myDBSetting).GetDocumentNo(paymentMethod, false, myARDeposit.DocDate);
                        title = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, title, nextDocNo);
                    }
                    else
                    {
                        string nextDocNo = Document.Document.CreateDocument(myDBSetting).GetDocumentNo("OR", lookUpEditDocNoFormat.Text, myARDeposit.DocDate);
                        title = Localizer.GetString(ARAPStringId.Code_NextPossibleNo, title, nextDocNo);
                    }
                }
            }
            else if (txtEdtARDepositNo.Text.Length > 0)
            {
                title = title + " - [" + txtEdtARDepositNo.Text.ToString() + "]";
            }
            // The final caption is laid out as "<title> - <company name with remark> - <product
            // name> (Ver: <major.minor>)".
            title = string.Format("{0} - {1} - {2} (Ver: {3})", title, myGeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            // The helper's return value, not the raw title, becomes the window text.
            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(title, this);
        }




        #endregion

        #region -------------- Module Controller -------------

        /// <summary>
        /// Queues SetModuleFeature on the form's UI thread with BeginInvoke and returns at once;
        /// SetModuleFeature reads the module controller again itself instead of using the argument.
        /// </summary>
        private void InvokeModuleFeature(TelroNex.Controller.ModuleController controller)
        {
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// For each feature that is off, a column's current VisibleIndex is stored in its field and
        /// the column is hidden with -1; when the feature is on, the stored index is put back. The
        /// fields must already hold real indexes before a feature is first turned on, which is why
        /// the Load handler seeds them. For example, colToBankRate at index 5 with multi-currency
        /// off gives field 5 and index -1, and turning it on restores 5.
        /// </summary>
        private void SetModuleFeature()
        {
            TelroNex.Controller.ModuleController control = TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            if (!control.MultiCurrency.Enable)
            {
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


            // Besides hiding columns, ShowInCustomizationForm keeps the user from bringing a
            // disabled feature's column back through the grid's customization form.
            colToBankRate.OptionsColumn.ShowInCustomizationForm = control.MultiCurrency.Enable;
            colToBankRate1.OptionsColumn.ShowInCustomizationForm = control.MultiCurrency.Enable;
            lblCurrencyCode.Visible = control.MultiCurrency.Enable;
            leCurrencyCode.Visible = control.MultiCurrency.Enable;
            lblToHomeRate.Visible = control.MultiCurrency.Enable;
            txtedtToHomeRate.Visible = control.MultiCurrency.Enable;
            lblToDepositRate.Visible = control.MultiCurrency.Enable;
            txtedtToDepositRate.Visible = control.MultiCurrency.Enable;


            lblProjNo.Visible = control.Project.Enable;
            leProjNo.Visible = control.Project.Enable;
            lblDeptNo.Visible = control.Department.Enable;
            leDeptNo.Visible = control.Department.Enable;

            if (!control.Project.Enable)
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
            colBankChargeProjNo.OptionsColumn.ShowInCustomizationForm = control.Project.Enable;
            colBankChargeProjNo1.OptionsColumn.ShowInCustomizationForm = control.Project.Enable;
            if (!control.Department.Enable)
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
            colBankChargeDeptNo.OptionsColumn.ShowInCustomizationForm = control.Department.Enable;
            colBankChargeDeptNo1.OptionsColumn.ShowInCustomizationForm = control.Department.Enable;

            // When the registry says tax types are not used, every tax-related bank-charge column
            // in both grids is hidden and removed from the customization form; the rate columns
            // are hidden and shown in the customization form like the others but have no saved
            // index.
            if (!CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseTaxType()))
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
            // The adjusted column set is saved as the default grid layout; during the first call
            // from the Load handler the layout object does not exist yet, so nothing is saved
            // then.
            if (myGridLayout != null)
            {
                myGridLayout.SaveDefaultLayout();
            }
        }



        #endregion

        #region ----------------- Other Events ------------

        /// <summary>
        /// The order of steps matters: column indexes are captured before SetModuleFeature can hide
        /// columns, the grid layout object is created after that first call, and controls are
        /// initialised before SetControlState reads them.
        /// </summary>
        private void FormARDepositEntry_Load(object sender, EventArgs e)
        {
            //initial member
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

            myGridLayout = new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gridViewPayment);

            // The same mouse-down helper instance is attached to both reverse-tax payment grid
            // views.
            myMouseDownHelper = new MouseDownHelper();
            myMouseDownHelper.Init(gvReverseGSTPayment);
            myMouseDownHelper.Init(gvReverseSSTPayment);

            // The delegate is kept in a field, so the instance registered with the module
            // controller stays reachable from the form after this method ends.
            myModuleDelegate = delegate(TelroNex.Controller.ModuleController controller)
            {
                InvokeModuleFeature(controller);
            };
            TelroNex.LicenseControl.ModuleControl md = TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting);
            md.ModuleController.AddListener(myModuleDelegate);

            // The form's Tag carries a new filter option object.
            this.Tag = new MyFilterOption();

            InitFormControls();

            SetControlState();
        }

        #endregion
    }
}

/*
 * Sets up the AP deposit entry form: undo tracking for the header, payment and refund tables,
 * which controls are visible or enabled for a new, edited or viewed document, the window caption,
 * licence-dependent grid columns and fields, field formats and tooltips, and adding or inserting
 * payment rows. SetControlState does most of the work: it applies read-only state, calls
 * SetDetailButtonState and SetRefundButtonState, and ends with SetWindowCaption, so the caption
 * follows the current action and document number. SetModuleFeature runs on the UI thread through
 * InvokeModuleFeature. Before hiding a column it stores the column's position in a field, so a
 * later call can put the column back. The three undo managers keep their buttons' enabled state in
 * step through CanUndoChanged events.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    public partial class FormAPDepositEntry : DevExpress.XtraEditors.XtraForm
    {
        void InitUndoManager()
        {
            // All three tables come from myAPDeposit, so it must be loaded before this runs. Each
            // table gets its own undo manager, and each manager drives its own undo button.
            DataTable master = myAPDeposit.DataTableMaster;
            DataTable detail = myAPDeposit.DataTableDetail;
            DataTable refund = myAPDeposit.DataTableRefund;

            // Init undo manager
            myMasterRecordUndo = new CYDETOR.Application.UndoManager(master, true);
            // PaymentAmt and RefundAmt are listed in the master manager's ExcludeFields, so these
            // two header columns are kept out of its tracking.
            myMasterRecordUndo.ExcludeFields.Add("PaymentAmt");
            myMasterRecordUndo.ExcludeFields.Add("RefundAmt");
            // The handler is attached first, and then the button is seeded from CanUndo. The
            // button therefore starts in the right state, and every later change arrives through
            // the handler.
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new CYDETOR.Application.UndoManager(detail, false);
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            myRefundRecordUndo = new CYDETOR.Application.UndoManager(refund, false);
            myRefundRecordUndo.CanUndoChanged += new EventHandler(myRefundRecordUndo_CanUndoChanged);
            sbtnUndoRefund.Enabled = myRefundRecordUndo.CanUndo;


            // These calls run only after all three managers and their handlers are wired, so any
            // CanUndoChanged event they raise already reaches the matching button.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();

            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();

            myRefundRecordUndo.SaveState();
            myRefundRecordUndo.KeepCurrentChanges();
        }

        /// <summary>
        /// Each handler copies its own manager's CanUndo onto its button: iUndoMaster for the
        /// header, sbtnUndo for payments and sbtnUndoRefund for refunds.
        /// </summary>
        void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }
        void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        void myRefundRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndoRefund.Enabled = myRefundRecordUndo.CanUndo;
        }

        /// <summary>
        /// The payment row buttons need both an editable document and at least one payment row. For
        /// example, Edit with 0 rows disables all four, and View with 3 rows also disables them.
        /// sbtnAddDTL is not set here; SetControlState enables it from the view state alone, so
        /// rows can be added to an empty grid.
        /// </summary>
        void SetDetailButtonState()
        {
            bool isView = myAPDeposit.Action == APDepositAction.View;
            bool isNotEmpty = gridViewPayment.RowCount > 0;

            sbtnDeleteDTL.Enabled = (!isView) && isNotEmpty;
            sbtnUp.Enabled = (!isView) && isNotEmpty;
            sbtnDown.Enabled = (!isView) && isNotEmpty;
            sbtnInsertBefore.Enabled = (!isView) && isNotEmpty;
        }

        /// <summary>
        /// Same rule as the payment buttons, applied to the refund grid: delete needs a non-view
        /// action and at least one refund row.
        /// </summary>
        void SetRefundButtonState()
        {
            bool isView = myAPDeposit.Action == APDepositAction.View;
            bool isNotEmpty = gridViewRefund.RowCount > 0;

            sbtnDeleteRefund.Enabled = (!isView) && isNotEmpty;
        }
        /// <summary>
        /// Places buttons right to left from the footer's right edge, in array order, leaving a
        /// 4-pixel gap before each one. Hidden buttons are skipped and keep their old Left.
        /// Example: footer width 800, with visible sbtnCancel (width 75) and sbtnSave (width 75)
        /// and the two save-and-print buttons hidden: sbtnCancel gets Left 721 and sbtnSave gets
        /// Left 642. Call this after visibility changes, because SetControlState does not
        /// reposition the buttons.
        /// </summary>
        void AdjustBottomButtons()
        {
            Control[] controlsToAdjust = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnDelete, sbtnCancelDoc, sbtnEdit, btnForfeitedRefund, btnPrint, btnPreview, };
            int startPos = panelFooter.Width;
            foreach (Control control in controlsToAdjust)
            {
                if (control.Visible)
                {
                    startPos -= control.Width;
                    startPos -= 4;
                    control.Left = startPos;
                }
            }
        }
        /// <summary>
        /// Applies the read-only state to the form's controls first. The specific Enabled and
        /// Visible settings that follow run afterwards, so they win for those controls.
        /// </summary>
        void SetControlState()
        {
            bool isView = myAPDeposit.Action == APDepositAction.View;
            CYDETOR.Controls.Utils.SetReadOnly(base.Controls, isView);

            navigator.Visible = isView;
            // The document number can be typed in only outside View and only if the user holds the
            // AP_DP_EDIT_DOCNO access right.
            txtEdtAPDepositNo.Enabled = (!isView) && myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_EDIT_DOCNO");
            sbtnAddRefund.Enabled = !isView;
            sbtnAddDTL.Enabled = !isView;
            sbtnFindCreditor.Enabled = !isView;
            SetDetailButtonState();
            SetRefundButtonState();
            // A New document always hides the Refund/Forfeited tab. Otherwise the tab shows if the
            // deposit has a forfeit or refund, or if IsForfeitedRefundClick is set. Example: Edit
            // with neither and the flag false hides the tab and selects the main page; View with
            // HasRefund true shows the tab and selects it.
            if ((myAPDeposit.Action == APDepositAction.New) || ((!myAPDeposit.HasForfeited) && (!myAPDeposit.HasRefund) && (!IsForfeitedRefundClick)))
            {
                // Hide Refund / Forfeited tab
                tabPageRefundForfeited.PageVisible = false;
                tabControl1.SelectedTabPage = tabPageMain;
            }
            else
            {
                // Show Refund / Forfeited tab
                tabPageRefundForfeited.PageVisible = true;
                tabControl1.SelectedTabPage = tabPageRefundForfeited;
            }
            // The amount panel is hidden only while creating a new deposit.
            panelAmount.Visible = myAPDeposit.Action != APDepositAction.New;

            chkboxForfeited.Checked = myAPDeposit.HasForfeited;
            chkboxRefund.Checked = myAPDeposit.HasRefund;

            // View-only actions and the save buttons depend on the same isView flag with opposite
            // values, so exactly one of the two groups is visible at any time.
            btnPreview.Visible = isView;
            btnPrint.Visible = isView;
            sbtnEdit.Visible = isView;
            sbtnCancelDoc.Visible = isView;
            sbtnDelete.Visible = isView;
            btnForfeitedRefund.Visible = isView;

            sbtnSave.Visible = !isView;
            sbtnSavePreview.Visible = !isView;
            sbtnSavePrint.Visible = !isView;

            // The same button reads Close when viewing and Cancel when editing or creating.
            if (isView)
            {
                sbtnCancel.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_Close);

            }
            else
            {
                sbtnCancel.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_CancelButton);
            }

            // The cancelled label and the cancel-document button text both follow Cancelled, so
            // the button offers to uncancel a cancelled document.
            lblCancelled.Visible = myAPDeposit.Cancelled;
            if (myAPDeposit.Cancelled == true)
            {
                sbtnCancelDoc.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_UncancelDocument);
            }
            else
            {
                sbtnCancelDoc.Text = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_CancelDocument);
            }

            // The document number format lookup can show only for New documents. If the
            // PaymentVoucherNoFollowFirstPaymentMethod registry flag is on, the lookup stays
            // hidden and SetWindowCaption takes the number series from the first payment method
            // instead.
            if (myAPDeposit.Action == APDepositAction.New)
            {
                if (DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.PaymentVoucherNoFollowFirstPaymentMethod()))
                {
                    lookUpEditDocNoFormat.Visible = false;
                }
                else
                {
                    lookUpEditDocNoFormat.Visible = myAPDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AP_DP_EDIT_DOCNO", false);
                }
            }
            else
            {
                lookUpEditDocNoFormat.Visible = false;
            }

            // Runs last because SetWindowCaption checks lookUpEditDocNoFormat.Visible, which is
            // set just above.
            SetWindowCaption();
        }

        /// <summary>
        /// Returns without doing anything when no deposit is loaded. Otherwise it builds the
        /// caption from the action, a document number part, the company name, the product name and
        /// the major/minor version.
        /// </summary>
        void SetWindowCaption()
        {
            if (myAPDeposit == null)
            {
                return;
            }

            string caption = "";
            switch (myAPDeposit.Action)
            {
                case APDepositAction.New:
                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NewAPDeposit);
                    break;
                case APDepositAction.Edit:
                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_EditAPDeposit);
                    break;
                case APDepositAction.View:
                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_ViewAPDeposit);
                    break;
            }


            // The "<<New>>" placeholder is compared case-insensitively. For an unsaved document
            // the caption shows the next possible number instead of the placeholder. If the lookup
            // is hidden and the payment grid is empty, no number is added.
            if (string.Compare(txtEdtAPDepositNo.Text, "<<New>>", true) == 0)
            {
                // A visible format lookup means the number comes from the "PV" series in the
                // chosen format.
                if (lookUpEditDocNoFormat.Visible)
                {
                    Document.Document doc = Document.Document.CreateDocument(myDBSetting);
                    string docNo = doc.GetDocumentNo("PV", lookUpEditDocNoFormat.Text, myAPDeposit.DocDate);

                    caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, docNo);
                }
                else
                {
                    if (gridViewPayment.RowCount > 0)
                    {
                        // Reads only the first payment row's method, so the order of the payment
                        // rows decides the number series.
                        string paymentMethod = gridViewPayment.GetRowCellValue(0, colPaymentMethod).ToString();

                        // An empty method or an unset registry flag falls back to the same "PV"
                        // format lookup as above.
                        if (paymentMethod.Length > 0 && DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.PaymentVoucherNoFollowFirstPaymentMethod()))
                        {
                            Document.Document doc = Document.Document.CreateDocument(myDBSetting);
                            string docNo = doc.GetDocumentNo(paymentMethod, true, myAPDeposit.DocDate);

                            caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, docNo);
                        }
                        else
                        {
                            Document.Document doc = Document.Document.CreateDocument(myDBSetting);
                            string docNo = doc.GetDocumentNo("PV", lookUpEditDocNoFormat.Text, myAPDeposit.DocDate);

                            caption = CYDETOR.Localization.Localizer.GetString(ARAPStringId.Code_NextPossibleNo, caption, docNo);
                        }
                    }
                }
            }
            else if (txtEdtAPDepositNo.Text.Length > 0)
            {
                // A saved document shows its number in brackets; for example, number D100 while
                // editing gives the edit caption followed by " - [D100]".
                caption = caption + " - [" + txtEdtAPDepositNo.Text + "]";
            }

            #region Add Custom Title, Remark and version to the caption
            // The pieces are joined with " - ", and the version goes last in "(Ver: …)".
            caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myGeneralSetting.CompanyProfile.CompanyNameWithRemark, CYDETOR.Application.OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            #endregion

            // The caption is passed through FormHelper.SetUniqueWindowCaption with this form
            // before it is assigned to Text.
            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(caption, this);
        }

        /// <summary>
        /// BeginInvoke queues SetModuleFeature and returns at once; it needs the form's window
        /// handle to exist. SetModuleFeature does not use the controller argument and fetches its
        /// own controller.
        /// </summary>
        void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            //by right, this handler gets executed in the event handler thread (not the form thread).
            //we need to make sure this handler gets executed in the form thread only,
            //because we are going to operate on controls
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        void SetModuleFeature()
        {
            // The module controller is read fresh on each call, so a second run reflects the
            // current licence state.
            var controller = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // When a module is off, the column's current VisibleIndex is stored in a field and
            // then set to -1 to hide it. When the module is on, the stored value is restored.
            // Example: colToBankRate at index 5 is stored as 5 and hidden; a later enabled call
            // puts it back at 5. The same pattern repeats for each pair of grid columns below.
            if (!controller.MultiCurrency.Enable)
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

            // Hiding the column from the customization form as well stops users from dragging a
            // column for a disabled module back into view.
            colToBankRate.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;
            colToBankRate1.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;
            lblCurrencyCode.Visible = controller.MultiCurrency.Enable;
            leCurrencyCode.Visible = controller.MultiCurrency.Enable;
            lblToHomeRate.Visible = controller.MultiCurrency.Enable;
            txtedtToHomeRate.Visible = controller.MultiCurrency.Enable;
            lblToDepositRate.Visible = controller.MultiCurrency.Enable;
            txtedtToDepositRate.Visible = controller.MultiCurrency.Enable;

            lblProjNo.Visible = controller.Project.Enable;
            leProjNo.Visible = controller.Project.Enable;

            lblDeptNo.Visible = controller.Department.Enable;
            leDeptNo.Visible = controller.Department.Enable;


            // Project and department columns follow their own module switches in the same way as
            // the multi-currency columns.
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


            // Tax columns in both grids depend on the UseTaxType registry flag rather than on a
            // module licence. The Rate columns are set to -1 here, but their positions are not
            // stored.
            bool hasTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            if (hasTaxType == false)
            {
                this.myColBankChargeTaxTypeVisibleIndex = this.colBankChargeTaxType.VisibleIndex;
                this.myColBankChargeTaxVisibleIndex = this.colBankChargeTax.VisibleIndex;
                this.myColBankChargeTaxRefNoVisibleIndex = this.colBankChargeTaxRefNo.VisibleIndex;

                this.myColBankChargeTaxType1VisibleIndex = this.colBankChargeTaxType1.VisibleIndex;
                this.myColBankChargeTax1VisibleIndex = this.colBankChargeTax1.VisibleIndex;
                this.myColBankChargeTaxRefNo1VisibleIndex = this.colBankChargeTaxRefNo1.VisibleIndex;


                this.colBankChargeTaxType.VisibleIndex = -1;
                this.colBankChargeTaxRate.VisibleIndex = -1;
                this.colBankChargeTax.VisibleIndex = -1;
                this.colBankChargeTaxRefNo.VisibleIndex = -1;

                this.colBankChargeTaxType1.VisibleIndex = -1;
                this.colBankChargeTaxRate1.VisibleIndex = -1;
                this.colBankChargeTax1.VisibleIndex = -1;
                this.colBankChargeTaxRefNo1.VisibleIndex = -1;


                this.colBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = false;
                this.colBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = false;
                this.colBankChargeTax.OptionsColumn.ShowInCustomizationForm = false;
                this.colBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = false;

                this.colBankChargeTaxType1.OptionsColumn.ShowInCustomizationForm = false;
                this.colBankChargeTaxRate1.OptionsColumn.ShowInCustomizationForm = false;
                this.colBankChargeTax1.OptionsColumn.ShowInCustomizationForm = false;
                this.colBankChargeTaxRefNo1.OptionsColumn.ShowInCustomizationForm = false;

            }
            else
            {
                this.colBankChargeTaxType.VisibleIndex = this.myColBankChargeTaxTypeVisibleIndex;
                this.colBankChargeTax.VisibleIndex = this.myColBankChargeTaxVisibleIndex;
                this.colBankChargeTaxRefNo.VisibleIndex = this.myColBankChargeTaxRefNoVisibleIndex;

                this.colBankChargeTaxType1.VisibleIndex = this.myColBankChargeTaxType1VisibleIndex;
                this.colBankChargeTax1.VisibleIndex = this.myColBankChargeTax1VisibleIndex;
                this.colBankChargeTaxRefNo1.VisibleIndex = this.myColBankChargeTaxRefNo1VisibleIndex;


                this.colBankChargeTaxType.OptionsColumn.ShowInCustomizationForm = true;
                this.colBankChargeTaxRate.OptionsColumn.ShowInCustomizationForm = true;
                this.colBankChargeTax.OptionsColumn.ShowInCustomizationForm = true;
                this.colBankChargeTaxRefNo.OptionsColumn.ShowInCustomizationForm = true;

                this.colBankChargeTaxType1.OptionsColumn.ShowInCustomizationForm = true;
                this.colBankChargeTaxRate1.OptionsColumn.ShowInCustomizationForm = true;
                this.colBankChargeTax1.OptionsColumn.ShowInCustomizationForm = true;
                this.colBankChargeTaxRefNo1.OptionsColumn.ShowInCustomizationForm = true;
            }


            // The default layout is saved after the column changes, so it includes the
            // licence-dependent visibility.
            if (myGridLayout != null)
            {
                myGridLayout.SaveDefaultLayout();
            }
        }

        /// <summary>
        /// Each AddField pairs a data field name with a format kind; InitControls then applies
        /// these formats to the form's controls, so it must come after all AddField calls.
        /// </summary>
        void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);
            formControlUtil.AddField("ToDepositRate", "CurrencyRate");
            formControlUtil.AddField("ToHomeRate", "CurrencyRate");
            formControlUtil.AddField("ToBankRate", "CurrencyRate");
            formControlUtil.AddField("PaymentAmt", "Currency");
            formControlUtil.AddField("TransferedAmt", "Currency");
            formControlUtil.AddField("ForfeitedAmt", "Currency");
            formControlUtil.AddField("RefundAmt", "Currency");
            formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.AddField("BankCharge", "Currency");
            formControlUtil.AddField("BankChargeTaxRate", "Percent");
            formControlUtil.AddField("BankChargeTax", "Currency");
            formControlUtil.AddField("FloatDay", "Integer");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("ForfeitedDate", "Date");
            formControlUtil.AddField("RefundDate", "Date");
            formControlUtil.AddField("RCHQDate", "Date");

            formControlUtil.InitControls(this);


            // Tooltips come from localized strings; the refund undo button reuses the payment undo
            // string.
            sbtnAddDTL.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_104_PVItemRecord_AddRecordButton);
            sbtnInsertBefore.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_105_PVItemRecord_InsertRecordButton);
            sbtnDeleteDTL.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_106_PVItemRecord_DelRecordButton);
            sbtnUp.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_107_PVItemRecord_UpRecordButton);
            sbtnDown.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_108_PVItemRecord_DownRecordButton);
            sbtnUndo.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_109_PVItemRecord_UndoRecordButton);
            sbtnUndoRefund.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_109_PVItemRecord_UndoRecordButton);
            sbtnFindCreditor.ToolTip = CYDETOR.Localization.Localizer.GetString(BaseStringId.Code_116_APDocEntry_FindCreditor);


        }

        /// <summary>
        /// Called to put the cursor on the payment method editor.
        /// </summary>
        void FocusFirstControl()
        {
            lePaymentMethod.Focus();
        }

        /// <summary>
        /// Switches to the main tab so the payment grid is visible. UpdateData then commits any
        /// pending cell edit before the new row is added, and the new row is found and selected by
        /// its Seq.
        /// </summary>
        void AddNewDetail()
        {
            if (tabControl1.SelectedTabPage != tabPageMain)
            {
                tabControl1.SelectedTabPage = tabPageMain;
            }

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);
            APDepositDetail newAPDepDetail = myAPDeposit.AddDetail();
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewPayment, newAPDepDetail.Seq);
        }

        /// <summary>
        /// The add runs through ExecuteWithPauseUndo instead of being called directly.
        /// </summary>
        void btnAdd_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

		/// <summary>
		/// Only a non-negative focused row handle, meaning a data row, leads to an insert.
		/// Afterwards focus and selection go back to the same handle, and the focused column moves
		/// to the first visible column when there is one.
		/// </summary>
		void InsertDetailBefore()
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);
			int focusedRowHandle = gridViewPayment.FocusedRowHandle;

			if (focusedRowHandle >= 0)
			{
				myAPDeposit.InsertDetailBefore(focusedRowHandle);
				gridViewPayment.FocusedRowHandle = focusedRowHandle;
				gridViewPayment.ClearSelection();
				gridViewPayment.SelectRow(focusedRowHandle);

				if (gridViewPayment.VisibleColumns.Count > 0)
				{
					gridViewPayment.FocusedColumn = gridViewPayment.VisibleColumns[0];
				}
			}
		}


        /// <summary>
        /// Calls InsertDetailBefore directly; unlike btnAdd_Click, it does not go through
        /// ExecuteWithPauseUndo.
        /// </summary>
        void simpleButton1_Click(object sender, EventArgs e)
        {
            InsertDetailBefore();
        }
    }
}

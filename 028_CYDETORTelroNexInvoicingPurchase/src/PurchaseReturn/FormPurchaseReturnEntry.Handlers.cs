// The purchase return entry's handlers and helpers that its designer half (.Layout.cs) and code behind
// name but no piece of the form holds. Its twin, the purchase invoice entry (which the return is
// made from), has them: they are that entry's, with the return's document, command and texts.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Const;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Settings;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    public partial class FormPurchaseReturnEntry
    {

        /// <summary>
        /// Designer container for the form's components. Dispose releases it only when called with
        /// disposing true and the container was created; the controls themselves are released by
        /// base.Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The return handed to the constructor. It is kept only until FormPurchaseReturn_Load
        /// passes it to SetPurchaseReturn, which binds it. Load then sets this field to null, so
        /// afterwards the form reaches the document only through myPurchaseReturn.
        /// </summary>
        private PurchaseReturn myPassInPurchaseReturn = null;
        /// <summary>
        /// Options given to the constructor (the one-argument constructor passes defaults).
        /// SetPurchaseReturn reads ShowProceedNewPurchaseReturn from it to decide whether the
        /// save-and-new check box is shown for a new return.
        /// </summary>
        private FormPurchaseReturnEditOption myEditOption = null;
        /// <summary>
        /// Timing log for opening the entry. It is started in the constructor and stopped at the
        /// end of FormPurchaseReturn_Load, so it covers construction, binding and the first layout.
        /// Its log path comes from the return's general setting.
        /// </summary>
        private CYDETOR.Misc.Profiler myProfiler = null;
        /// <summary>
        /// Starts false. Dispose sets it after the first call to UnlinkLookupEdit, so later Dispose
        /// calls skip the unlink.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers;
        /// <summary>
        /// True only while FormPurchaseReturn_Load runs. gvDetail_FocusedRowChanged returns at once
        /// while it is set, so the many focus changes raised during binding do no work. Load's
        /// finally block clears it and then runs the handler once for the focused row.
        /// </summary>
        private bool myInFormLoading = false;
        /// <summary>
        /// Saved-layout helpers for the main and package grids, created in FormPurchaseReturn_Load.
        /// SetModuleFeatureAndControlAccessRight compares myGridLayout.LastUpdate with registry
        /// timestamps to decide whether the module and price rules override the saved column
        /// layout.
        /// </summary>
        private CustomizeGridLayout myGridLayout = null;
        private CustomizeGridLayout myPackageGridLayout = null;
        /// <summary>
        /// Default grid positions of the location, project, department and batch columns. Load
        /// overwrites each one with the column's actual VisibleIndex. When a module is off,
        /// SetModuleFeatureAndControlAccessRight hides the column by setting its index to -1, and
        /// it uses the value stored here to put the column back in place when the module is turned
        /// on again.
        /// </summary>
        private int myColLocationVisibleIndex = 2;
        private int myColProjNoVisibleIndex = 5;
        private int myColDeptNoVisibleIndex = 6;
        private int myColBatchNoVisibleIndex = 3;
        /// <summary>
        /// Set only while gvDetail_ValidatingEditor runs. FormPurchaseReturn_Activated returns at
        /// once while it is true, so the activation that follows closing a validation message box
        /// does not refresh lookups while the grid still holds the invalid cell.
        /// </summary>
        private bool mySkipExecuteFormActivated = false;
        /// <summary>
        /// Remark captions and MRU support for document type "PR", filled by InitRemark.
        /// SetupRemark, InitMRUHelper and SaveMRUHelper all dereference myRemarkNameEntity, so
        /// InitRemark must run before any of them.
        /// </summary>
        private CYDETOR.TelroNex.Common.RemarkNameEntity myRemarkNameEntity = null;
        private CYDETOR.TelroNex.Common.RemarkName myRemarkName = null;
        /// <summary>
        /// Sets of field names filled by InitHashTables; only the keys matter and every value is an
        /// empty string. Both CustomDrawCell handlers call ContainsKey on them without a null
        /// check, so InitHashTables must run before the grids paint.
        /// </summary>
        private System.Collections.Hashtable myDisplayColumnsHashTable = null;
        private System.Collections.Hashtable myNoCustomDrawCellColumnsHashTable = null;
        /// <summary>
        /// Running totals for gvDetail_CustomSummaryCalculate, keyed by the summary's field name.
        /// Each field's entry is reset at Start, added to on each Calculate and read at Finalize.
        /// Different summary fields can share the dictionary because their keys differ.
        /// </summary>
        private readonly Dictionary<string, decimal> mySummaryTotals = new Dictionary<string, decimal>();

        /// <summary>
        /// Returns the smallest Left among the controls, or int.MaxValue for an empty array. For
        /// example, Lefts of 120, 96 and 130 give 96. FooterAdjustment uses this to find where the
        /// next column of footer items begins.
        /// </summary>
        private static int MinLeft(Control[] controls)
        {
            int x = int.MaxValue;
            foreach (Control c in controls)
                x = Math.Min(x, c.Left);
            return x;
        }

        /// <summary>
        /// Moves each editor to x and places its label so the label's right edge touches the
        /// editor's left edge. For example, x 200 and a label 60 wide put the label at 140. Y is
        /// set to 0 because each pair sits in its own footer row panel. Index i pairs editors[i]
        /// with labels[i], so labels must be at least as long as editors.
        /// </summary>
        private static void PlaceColumn(Control[] editors, Control[] labels, int x)
        {
            for (int i = 0; i < editors.Length; i++)
            {
                editors[i].Location = new Point(x, 0);
                labels[i].Location = new Point(x - labels[i].Width, 0);
            }
        }

        #region Constructors and Dispose (as the purchase invoice entry's)

        /// <summary>The entry for a return, with default edit options (FormPurchaseReturnCmd.StartEntryForm).</summary>
        public FormPurchaseReturnEntry(PurchaseReturn purchaseReturn)
            : this(purchaseReturn, new FormPurchaseReturnEditOption())
        {
        }

        /// <summary>
        /// Rejects null arguments, starts the profiler, builds the controls and then takes every
        /// setting object from the return's command database setting. The return is not bound here:
        /// it is only stored, and FormPurchaseReturn_Load binds it after the window handle exists.
        /// The form's own script gets OnFormInitialize before the document's script does.
        /// </summary>
        public FormPurchaseReturnEntry(PurchaseReturn purchaseReturn, FormPurchaseReturnEditOption editOption)
        {
            // The checks come before the profiler and the controls are created, so a null argument
            // leaves nothing half built.
            if (purchaseReturn == null) { throw new ArgumentNullException("purchaseReturn"); }
            if (editOption == null) { throw new ArgumentNullException("editOption"); }
            myProfiler = new CYDETOR.Misc.Profiler("Purchase Return", purchaseReturn.GeneralSetting.GetProfilerLogPath());
            myProfiler.Start();
            myEditOption = editOption;

            // InitializeComponent has to run before any line below touches gridControlDetail or
            // other designer fields, which are null until then.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The database setting and registry come from the return's command, so every later
            // GetOrCreate call in the form works on the same database as the document.
            myDBSetting = purchaseReturn.Command.DBSetting;
            myDBReg = purchaseReturn.Command.DBReg;
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "PurchaseReturnEditForm");
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());
            myPassInPurchaseReturn = purchaseReturn;

            // Forces the grid to create its views and columns now. FormPurchaseReturn_Load later
            // reads column VisibleIndex values, and those are not reliable until the grid has been
            // initialised.
            gridControlDetail.ForceInitialize();
            myPurchaseReturnListingReport = PurchaseReturnListingReport.Create(myDBSetting);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Purchase_Return.htm");

            // The same event arguments go first to the form's script object and then to the
            // document's script object, so the document script sees any change the form script
            // made.
            FormInitializeEventArgs args = new FormInitializeEventArgs(this, purchaseReturn);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, args);
            purchaseReturn.ScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, args);
        }

        protected override void Dispose(bool disposing)
        {
            // The lookup handlers are unlinked once, however often Dispose runs.
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEdit();
                myHasUnlinkLookupEditEventHandlers = true;
            }
            // Only the container is released here, and only when disposing is true. The lookup
            // unlink above runs on every path, including finaliser-driven disposal.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void AdjustBottomButtons()
        {
            // Buttons are laid out from the panel's right edge, in this array's order, so the
            // first visible entry ends up rightmost. With the panel 800 wide and every button 75
            // wide, a visible Cancel gets Left 721 and the next visible button gets 642. A hidden
            // button takes no slot, so the remaining buttons close the gap.
            SimpleButton[] aSimpleButton = {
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
            int liLeft = panelBottom.Width;
            foreach (SimpleButton lSimpleButton in aSimpleButton)
            {
                if (lSimpleButton.Visible)
                {
                    liLeft = liLeft - lSimpleButton.Width - 4;
                    lSimpleButton.Left = liLeft;
                }
            }
        }

        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void AutoEnableCurrencyRateControl()
        {
            // The currency rate and currency lookup are editable only when the return's currency
            // differs from the local currency. For a local-currency return both stay disabled,
            // because the rate is fixed. The method does nothing until a return is bound.
            if (myPurchaseReturn == null)

                return;
            
            if ((string)myPurchaseReturn.CurrencyCode != myGeneralSetting.LocalCurrencyCode)
            {
                calcEditCurrencyRate.Enabled = true;
                lookUpEditCurrency.Enabled = true;
            }
            else
            {
                calcEditCurrencyRate.Enabled = false;
                lookUpEditCurrency.Enabled = false;
            }
        }

        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void ButtonAdjustment()
        {
            // Recomputes which editors and buttons the current action allows. In View mode every
            // control is set read-only and the save buttons are swapped for edit, preview and
            // print. In New and Edit modes, line buttons that act on existing rows also need at
            // least one row in gvDetail. The method does nothing until a return is bound.
            if (myPurchaseReturn == null) return;

            bool lbIsView = (myPurchaseReturn.Action == Action.View);
            bool lbIsGridHasData = (gvDetail.RowCount > 0);

            // Setup ReadOnly
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, lbIsView);
            // The document number is editable only outside View mode and only for a user with the
            // INV_PURCHASE_PR_EDIT_DOCNO right.
            textEditDocNo.Enabled = !(
                lbIsView ||
                (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_EDIT_DOCNO"))
            );

            // The post-to-GL and post-to-stock switches also depend on the purchase return system
            // option policy, so a policy can lock them even in Edit mode.
            bChkItmPostToGL.Enabled = !(
                lbIsView ||
                (!SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseReturnSystemOptionPolicy.CanEditPostToGL)
            );

            bChkItmPostToStock.Enabled = !(
                lbIsView ||
                (!SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseReturnSystemOptionPolicy.CanEditPostToStock)
            );

            barBtnItem_ApplyAddress.Enabled = !lbIsView;
            barButtonItem5.Enabled = !lbIsView;
            sbtnAddDTL.Enabled = !lbIsView;
            // Delete, move, discount and group-total buttons act on existing lines, so an empty
            // grid disables them even in Edit mode.
            sbtnDeleteDTL.Enabled = !lbIsView && lbIsGridHasData;
            sbtnUp.Enabled = !lbIsView && lbIsGridHasData;
            sbtnDown.Enabled = !lbIsView && lbIsGridHasData;
            sbtnDiscount.Enabled = !lbIsView && lbIsGridHasData;
            sbtnGroupTotal.Enabled = !lbIsView && lbIsGridHasData; 

            bbiCopyFromOtherPurchaseReturn.Enabled = !lbIsView;
            bbiPastEntry.Enabled = !lbIsView;
            barButtonItem3.Enabled = !lbIsView;

            barButtonItem2.Enabled = !lbIsView;
            sbtnInsertBefore.Enabled = !lbIsView && lbIsGridHasData;
            sbtnItemSearch.Enabled = !lbIsView;
            sbtnItemPackage.Enabled = !lbIsView;
            bChkItmCalcDiscountOnUnitPrice.Enabled = !lbIsView;
            calcEditNetTotal.Enabled = false;
            calcEditTotal.Enabled = false;
            calcEditLocalNetTotal.Enabled = false;
            calcEditTax.Enabled = false;
            calcEditTaxableAmt.Enabled = false;
            calcEditRoundAdj.Enabled = false;
            calcEditFinalTotal.Enabled = false;
            iSetDocDate2.Enabled = !lbIsView;
            iSetTaxDate.Enabled = !lbIsView;
            calcEditToTaxCurrencyRate.Enabled = !lbIsView;

            // The registry is read again on each call, so a change to the rounding option takes
            // effect on the next adjustment.
            Boolean lbAllowRounding = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            // The rounding item that is currently ticked is kept disabled, so the user cannot
            // untick it directly; the other items are enabled only when the registry allows
            // changing the method and the form is not in View mode. For example, with Whole
            // Document Ver2 ticked and changes allowed, Ver2 is disabled and the other four are
            // enabled.
            barChkItmWholeDocument_Ver1.Enabled = (!barChkItmWholeDocument_Ver1.Checked && lbAllowRounding) && (!lbIsView);
            barChkItmWholeDocument_Ver2.Enabled = (!barChkItmWholeDocument_Ver2.Checked && lbAllowRounding) && (!lbIsView);
            barChkItmWholeDocument_Ver3.Enabled = (!barChkItmWholeDocument_Ver3.Checked && lbAllowRounding) && (!lbIsView);
            barChkItmLineByLine_Ver1.Enabled = (!barChkItmLineByLine_Ver1.Checked && lbAllowRounding) && (!lbIsView);
            barChkItmLineByLine_Ver2.Enabled = (!barChkItmLineByLine_Ver2.Checked && lbAllowRounding) && (!lbIsView);

            sbtnLeftIndent.Enabled = !lbIsView && lbIsGridHasData;
            sbtnRightIndent.Enabled = !lbIsView && lbIsGridHasData;
            sbtnFontStyle.Enabled = !lbIsView && lbIsGridHasData;
            sbtnShowInstantInfo.Visible = SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseReturnSystemOptionPolicy.ShowInstantInfo;
            sbtnSelectAll.Enabled = !lbIsView && lbIsGridHasData;
            // Range set also needs a selection: RowCount above zero with no selected rows still
            // leaves it disabled. gvDetail_FocusedRowChanged applies the same rule again when the
            // focus moves.
            sbtnRangeSet.Enabled = !lbIsView && lbIsGridHasData && gvDetail.SelectedRowsCount > 0;

            // Setup Bottom Button
            btnPreview.Visible = lbIsView;
            btnPrint.Visible = lbIsView;
            sbtnEdit.Visible = lbIsView;
            sbtnCancelDoc.Visible = lbIsView;
            sbtnDelete.Visible = lbIsView;
            sbtnSave.Visible = !lbIsView;
            sbtnSavePreview.Visible = !lbIsView;
            sbtnSavePrint.Visible = !lbIsView;

            // The same button closes the window in View mode and abandons the edit otherwise, so
            // only its caption changes.
            if (lbIsView)
            {
                sbtnCancel.Text = Localizer.GetString(PurchaseReturnStringId.Code_Close);
            }
            else
            {
                sbtnCancel.Text = Localizer.GetString(PurchaseReturnStringId.Code_Cancel);
            }

            // The cancelled marker follows the document's flag, and the cancel button's caption
            // switches to uncancel for a cancelled return.
            lblCancelled.Visible = myPurchaseReturn.Cancelled;
            if (myPurchaseReturn.Cancelled)
                sbtnCancelDoc.Text = Localizer.GetString(PurchaseReturnStringId.Code_UncancelDocument);
            else 
                sbtnCancelDoc.Text = Localizer.GetString(PurchaseReturnStringId.Code_CancelDocument);
            // The record navigator is used only for browsing saved returns, so it is shown only in
            // View mode.
            navigator1.Visible = lbIsView;
             
        }

        // from FormPurchaseInvoiceEntry.Event.cs
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            // Clears bindings depth-first: each control's own bindings first, then those of its
            // children. Controls without children end the recursion.
            foreach (Control childControl in controls)
            {
                childControl.DataBindings.Clear();
                if (childControl.Controls.Count > 0)
                {
                    ClearDataBinding(childControl.Controls);
                }
            }
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void FooterAdjustment()
        {
            // Reads the three purchase footer definitions, shows or hides each footer row with its
            // caption, and then lays the footer columns out from right to left. Each column's x
            // position is derived from the leftmost item of the column placed before it. It
            // finishes by recomputing the currency controls' enabled state.
            Footer footer = Footer.CreateFooter(myDBSetting);
            Panel[] panels = { panelFooter1, panelFooter2, panelFooter3 };
            Control[] paramEdits = { textEditFooter1Param, textEditFooter2Param, textEditFooter3Param };
            Control[] captions = { labelCaptionFooter1, labelCaptionFooter2, labelCaptionFooter3 };
            Control[] paramCaptions = { labelParamCaption1, labelParamCaption2, labelParamCaption3 };
            Control[] taxRates = { textEditFooter1TaxRate, textEditFooter2TaxRate, textEditFooter3TaxRate };
            Control[] taxRateLabels = { labelTaxRateFooter1, labelTaxRateFooter2, labelTaxRateFooter3 };
            Control[] taxTypes = { lookUpEdit_TaxTypeFooter1, lookUpEdit_TaxTypeFooter2, lookUpEdit_TaxTypeFooter3 };
            Control[] taxTypeLabels = { labelTaxTypeFooter1, labelTaxTypeFooter2, labelTaxTypeFooter3 };
            for (int i = 0; i < 3; i++)
            {
                // LoadPurchaseFooter takes the footer number starting at 1, while the arrays are
                // indexed from 0. So i 0 loads footer 1 and fills row 0.
                footer.LoadPurchaseFooter(i + 1);
                paramEdits[i].Visible = footer.ParamVisible;
                captions[i].Text = footer.Caption;
                paramCaptions[i].Text = footer.ParamCaption;
                panels[i].Visible = footer.Enable;
            }
            // Heights are adjusted before the horizontal layout, because the visibility of the
            // panels just set decides the footer's total height.
            FooterHeightAdjustment();

            // Each column of the rows starts left of the leftmost item of the column after it.
            int x = MinLeft(paramCaptions) - paramEdits[0].Width;
            // For example, if the leftmost parameter caption is at 400 and the parameter editors
            // are 100 wide, x is 300: the editors go to 300 and the footer captions end at 300.
            // The tax rate column is then placed from the new leftmost caption, and the tax type
            // column from the tax rate labels, each column using one editor's width.
            PlaceColumn(paramEdits, captions, x);
            x = MinLeft(captions) - taxRates[0].Width;
            PlaceColumn(taxRates, taxRateLabels, x);
            x = MinLeft(taxRateLabels) - taxTypes[2].Width;
            PlaceColumn(taxTypes, taxTypeLabels, x);

            AutoEnableCurrencyRateControl();
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void FooterHeightAdjustment()
        {
            // Returns until a return and its command are bound, while the form is hidden, and
            // while the instant-info panel is shown. The first FooterAdjustment call in Load can
            // therefore leave the height unchanged until a later call from a tab change or a
            // round-adjustment change.
            if (myPurchaseReturn == null || myPurchaseReturnCommand == null || !Visible || myIsInstantInfoShown)
                return;

            // Adds up the heights of the visible total and footer panels. For example, with total,
            // footer 1 and net total visible at 24 pixels each, height is 72; a hidden footer adds
            // nothing.
            int height = 0;
            foreach (Control panel in new Control[] { panelTotal, panelFooter1, panelFooter2, panelFooter3, panelFooter4_Tax, panelNetTotal, panelFinalTotal })
            {
                if (panel.Visible)
                    height += panel.Height;
            }

            int rateHeight;
            // The tax currency rate panel is pinned to the bottom of the parent, one pixel above
            // its edge. It is moved before the parent is resized.
            panelToTaxCurrencyRate.Top = panelFooter_Parent.Height - panelToTaxCurrencyRate.Height - 1;
            rateHeight = panelToTaxCurrencyRate.Height;
            // When the rate panel is visible, the parent is at least as tall as that panel. If the
            // rows sum to 20 and the panel is 48, height becomes 48 and the parent 50, after the
            // 2-pixel margin.
            if (panelToTaxCurrencyRate.Visible && height < rateHeight)
                height = rateHeight;
            panelFooter_Parent.Height = height + 2;
        }

        // from FormPurchaseInvoiceEntry.FormAndButtonHandlers.cs
        private void FormPurchaseReturn_Activated(object sender, EventArgs e) {
            // Returns during editor validation (see mySkipExecuteFormActivated). Otherwise it
            // re-reads the registry and item-code input mode, because these can change while the
            // window is in the background, and then refreshes lookups or sets the first focus.
            if (mySkipExecuteFormActivated)
                return;

            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());

            this.SetUseLookupEditToInputItemCode();
            // After the window has been deactivated, coming back refreshes the lookup lists.
            // Before any deactivation, activation only moves focus to the first control.
            if (myHasDeactivated) {
                this.RefreshLookupEdit();
            } else {
                this.FocusFirstControl();
            }

            // While myHasClosed is set, the next activation rebuilds the tax type controls and the
            // footer layout once and then clears the flag.
            if (myHasClosed) {
                InitTaxType();
                FooterAdjustment();
                myHasClosed = false;
            }

            this.SetCreditorCodeEditable();
        }

        // from FormPurchaseInvoiceEntry.FormAndButtonHandlers.cs
        private void FormPurchaseReturn_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Asks about unsaved changes only in New or Edit mode, while the window is visible and
            // not just parked as a kept-in-view draft. A save that fails cancels the close, No
            // closes without saving, and any other answer keeps the window open. The close scripts
            // and Cleanup run only when the close goes ahead.
            if (myPurchaseReturn == null)
                return;

            if (myPurchaseReturn.Action != Action.View && this.Visible && !mySaveInKIV) {
                // Commits the row being edited in the grid first, so IsModified also sees a change
                // still held in the cell editor.
                gridControlDetail.MainView.UpdateCurrentRow();
                if (myPurchaseReturn.IsModified()) {
                    this.Activate();
                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage(this);

                    if (result == DialogResult.Yes) {
                        if (!this.Save(SaveDocumentAction.Undefine)) {
                            e.Cancel = true;
                        }
                    } else if (result == DialogResult.No) {
                        e.Cancel = false;
                    } else {
                        e.Cancel = true;
                    }
                }
            }

            // Cleanup runs only after the close is confirmed. A cancelled close leaves the
            // document, the handlers and the timers in place.
            if (!e.Cancel) {
                FormClosedEventArgs evt = new FormClosedEventArgs(this, myPurchaseReturn);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { evt.GetType() }, new object[] { evt });
                myPurchaseReturn.ScriptObject.RunMethod("OnFormClosed", new Type[] { evt.GetType() }, new object[] { evt });


                this.Cleanup();
            }
        }

        // from FormPurchaseInvoiceEntry.FormAndButtonHandlers.cs
        private void FormPurchaseReturn_KeyDown(object sender, KeyEventArgs e) {
            // Handles keyboard shortcuts. Ctrl+Shift with M, E, N or H switches tabs in every
            // mode. The line and save keys work only outside View mode, and View mode has its own
            // F2, F8 and Delete. Each button shortcut checks Enabled and Visible and goes through
            // PerformClick, so it obeys the same rules as the mouse.
            if (myPurchaseReturn == null)
                return;

            // Ctrl+Shift+M, E, N and H open the main, external link, note and more-header tabs and
            // focus each tab's main editor. They are marked handled so the focused editor does not
            // also receive the keys.
            if (e.Shift && e.Control) {
                if (e.KeyCode == Keys.M) {
                    if (tabControl1.SelectedTabPage != tabPageMain) {
                        tabControl1.SelectedTabPage = tabPageMain;
                    }

                    gridControlDetail.Focus();
                    e.Handled = true;

                } else if (e.KeyCode == Keys.E) {
                    if (tabControl1.SelectedTabPage != tabPageExtLink) {
                        tabControl1.SelectedTabPage = tabPageExtLink;
                    }

                    externalLinkBox1.Focus();
                    e.Handled = true;

                } else if (e.KeyCode == Keys.N) {
                    if (tabControl1.SelectedTabPage != tabPageNote) {
                        tabControl1.SelectedTabPage = tabPageNote;
                    }

                    memoEditNote.Focus();
                    e.Handled = true;

                } else if (e.KeyCode == Keys.H) {
                    if (tabControl1.SelectedTabPage != tabPageMoreHeader) {
                        tabControl1.SelectedTabPage = tabPageMoreHeader;
                    }

                    mruEditDescription.Focus();
                    e.Handled = true;
                }

            } else if (myPurchaseReturn.Action != Action.View) {
                if (!e.Shift && !e.Control && !e.Alt) {
                    // Insert adds a new line at the end, and F3, F8 and F7 press save,
                    // save-and-preview and save-and-print. The save keys go through PerformClick,
                    // so a disabled save-and-preview or save-and-print button makes its key do
                    // nothing.
                    if (e.KeyCode == Keys.Insert) {
                        this.AddNewDetail();
                        e.Handled = true;

                    } else if (e.KeyCode == Keys.F3) {
                        sbtnSave.PerformClick();
                        e.Handled = true;

                    } else if (e.KeyCode == Keys.F8) {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;

                    } else if (e.KeyCode == Keys.F7) {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;

                    } else if (e.KeyCode == Keys.F9 && sbtnItemSearch.Enabled && sbtnItemSearch.Visible) {
                        sbtnItemSearch.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.F12 && sbtnRangeSet.Enabled && sbtnRangeSet.Visible) {
                        sbtnRangeSet.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.F6) {
                        // F6 toggles focus between the header and the open tab. It walks up the
                        // parent chain looking for a tab page. If focus is outside every tab page,
                        // it goes to the current tab's main editor; if it is inside one, it goes
                        // to the creditor code. These branches return without setting Handled.
                        Control control = this.ActiveControl;
                        while (control != null && !(control is DevExpress.XtraTab.XtraTabPage))
                            control = control.Parent;
                        if (control == null) {
                            if (tabControl1.SelectedTabPage == tabPageMain) {
                                if (gridControlDetail.CanFocus) {
                                    gridControlDetail.Focus();
                                    return;
                                }
                            } else if (tabControl1.SelectedTabPage == tabPageExtLink) {
                                if (externalLinkBox1.CanFocus) {
                                    externalLinkBox1.Focus();
                                    return;
                                }
                            } else if (tabControl1.SelectedTabPage == tabPageMoreHeader) {
                                if (mruEditDescription.CanFocus) {
                                    mruEditDescription.Focus();
                                    return;
                                }
                            } else {
                                if (memoEditNote.CanFocus) {
                                    memoEditNote.Focus();
                                    return;
                                }
                            }
                        } else {
                            if (lookUpEditCreditorCode.CanFocus) {
                                lookUpEditCreditorCode.Focus();
                                return;
                            }
                        }
                    }

                } else if (e.Control && e.Alt) {
                    if (e.KeyCode == Keys.A) {
                        // Ctrl+Alt+A selects every grid line and focuses the grid, so a following
                        // range set or delete acts on all lines.
                        gvDetail.SelectAll();
                        gridControlDetail.Focus();
                        e.Handled = true;
                    }

                } else if (e.Alt && e.Shift) {
                    // Alt+Shift with the arrow keys moves a line up or down or changes its indent,
                    // through the same buttons as the toolbar.
                    if (e.KeyCode == Keys.Up) {
                        if (sbtnUp.Enabled && sbtnUp.Visible) {
                            sbtnUp.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.Down) {
                        if (sbtnDown.Enabled && sbtnDown.Visible) {
                            sbtnDown.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.Left) {
                        if (sbtnLeftIndent.Enabled && sbtnLeftIndent.Visible) {
                            sbtnLeftIndent.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.Right) {
                        if (sbtnRightIndent.Enabled && sbtnRightIndent.Visible) {
                            sbtnRightIndent.PerformClick();
                            e.Handled = true;
                        }
                    }

                } else if (e.Control) {
                    if (e.KeyCode == Keys.Delete && sbtnDeleteDTL.Enabled && sbtnDeleteDTL.Visible) {
                        sbtnDeleteDTL.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.Insert) {
                        this.InsertDetailBeforeRow();
                        gridControlDetail.Focus();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.Z && sbtnUndo.Enabled && sbtnUndo.Visible) {
                        sbtnUndo.PerformClick();
                        e.Handled = true;

                    } else if (e.KeyCode == Keys.F) {
                        // Ctrl+F opens the further description editor by calling the button
                        // handler directly with null event arguments; the handler does not read
                        // its arguments.
                        repItemBtnEdt_FurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.D1 && sbtnShowInstantInfo.Visible && sbtnShowInstantInfo.Enabled) {
                        sbtnShowInstantInfo.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.D2 && sbtnFontStyle.Enabled && sbtnFontStyle.Visible) {
                        sbtnFontStyle.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.D4 && sbtnDiscount.Enabled && sbtnDiscount.Visible) {
                        sbtnDiscount.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.D3 && sbtnGroupTotal.Enabled && sbtnGroupTotal.Visible) {
                        sbtnGroupTotal.PerformClick();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.F9) {
                        if (sbtnFindCreditor.Enabled && sbtnFindCreditor.Visible) {
                            sbtnFindCreditor.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.P) {
                        if (sbtnItemPackage.Enabled && sbtnItemPackage.Visible) {
                            sbtnItemPackage.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.S) {
                        if (sbtnSerialNo.Enabled && sbtnSerialNo.Visible) {
                            sbtnSerialNo.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.Left) {
                        // Ctrl+Left and Ctrl+Right collapse or expand the package detail under the
                        // focused line. They need the item package module and a real row handle (0
                        // or more), so group rows are ignored.
                        if (myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0) {
                            gvDetail.CollapseMasterRow(gvDetail.FocusedRowHandle, 0);
                            e.Handled = true;
                        }
                    } else if (e.KeyCode == Keys.Right) {
                        if (myIsItemPackageEnable && gvDetail.FocusedRowHandle >= 0) {
                            gvDetail.ExpandMasterRow(gvDetail.FocusedRowHandle, 0);
                            e.Handled = true;
                        }
                    }
                }
            } else {
                // In View mode only edit (F2), preview (F8) and delete (Delete) are mapped. Each
                // still needs its button to be enabled and visible.
                if (e.KeyCode == Keys.F2 && sbtnEdit.Enabled && sbtnEdit.Visible) {
                    sbtnEdit.PerformClick();
                    e.Handled = true;
                } else if (e.KeyCode == Keys.F8 && btnPreview.Enabled && btnPreview.Visible) {
                    btnPreview.PerformClick();
                    e.Handled = true;
                } else if (e.KeyCode == Keys.Delete && sbtnDelete.Enabled && sbtnDelete.Visible) {
                    sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void FormPurchaseReturn_Load(object sender, EventArgs e)
        {
            // While loading, the focused-row handler returns early; it runs once at the end.
            myInFormLoading = true;
            // Auto-save is turned off for the whole load and turned back on in finally, so a timer
            // tick cannot save a half-bound document. The return is bound first, because
            // everything after it reads myPurchaseReturn.
            DisableAutoSave();
            try
            {
                // Binds the return given to the constructor and drops the extra reference. After
                // this, myPurchaseReturn is the only link from the form to the document.
                SetPurchaseReturn(myPassInPurchaseReturn);
                myPassInPurchaseReturn = null;

                // Local settings are loaded before the controls are formatted. LoadLocalSetting
                // reads the instant-info button's caption to decide whether to restore the footer
                // height.
                LoadLocalSetting();
                scanBarcodeControl1.Initialize(myDBSetting);
                InitFormControls();
                SetupRemark();

                // The column positions are read right after the layout helper is created, from the
                // positions the grid has at that point. SetModuleFeatureAndControlAccessRight
                // restores them when a module it had hidden is enabled again.
                myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
                myPackageGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPackageDetail);

                // The module rules are applied once now. The listeners added below apply them
                // again whenever the module set or the user's access rights change while the
                // window is open.
                SetModuleFeatureAndControlAccessRight(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                InvoicingHelper.SetColumnNotReadOnly(gvDetail, colItemCode, new string[] { "FromDocType", "FromDockey" });
                // When the document is filtered by location, the line location column is
                // read-only, so lines keep the filtered location.
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(SetModuleFeatureAndControlAccessRight), this);
                myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);

                // The creditor handler is attached after the document is bound, so binding the
                // creditor does not fire it.
                myIsFinishLoadForm = true;
                lookUpEditCreditorCode.EditValueChanged += new EventHandler(lookUpEditCreditorCode_EditValueChanged);
                ReloadInquiryUserControl();
                FooterAdjustment();
            }
            finally
            {
                myInFormLoading = false;
                EnableAutoSave();
                // Because the focused-row handler was blocked during loading, it is run here once
                // for the focused row, whether loading ended normally or by an exception. A
                // negative handle, meaning no row, skips it.
                if (gvDetail.FocusedRowHandle >= 0)
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            // Stops the timing started in the constructor and logs it under the localized view
            // caption. An exception during loading leaves this line unreached.
            myProfiler.Stop(Localizer.GetString(PurchaseReturnStringId.Code_ViewPurchaseReturn));
        }

        // from FormPurchaseInvoiceEntry.Init.cs
        private void SaveLocalSetting()
        {
            // Stores the keep-after-save tick, the footer parent's height and whether the window
            // is maximised in FormPREntry.setting. LoadLocalSetting reads the same file back. It
            // runs on every change of the save-and-new tick.
            PurchaseReturnSetting setting = new PurchaseReturnSetting();
            setting.CheckKeepAfterSave = this.chkedtSaveNew.Checked;
            setting.InstantInfoHeight = this.panelFooter_Parent.Height;
            setting.MaximizeWindow = (this.WindowState == FormWindowState.Maximized);

            PersistenceUtil.SaveUserSetting(setting, "FormPREntry.setting");
        }

        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void SaveMRUHelper()
        {
            // The description and reference lists are always saved. Each remark list is saved only
            // if its remark supports MRU and its helper exists, which matches the lists
            // InitMRUHelper created or emptied.
            myMRUHelperDescription.SaveMRUItems();
            myMRUHelperRef.SaveMRUItems();
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) && myMRUHelperRemark1 != null)
            {
                myMRUHelperRemark1.SaveMRUItems();
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) && myMRUHelperRemark2 != null)
            {
                myMRUHelperRemark2.SaveMRUItems();
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) && myMRUHelperRemark3 != null)
            {
                myMRUHelperRemark3.SaveMRUItems();
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) && myMRUHelperRemark4 != null)
            {
                myMRUHelperRemark4.SaveMRUItems();
            }
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void SetModuleFeatureAndControlAccessRight(ModuleController controller)
        {
            // Applies the module and access right rules to the grid columns. Prices show for the
            // express edition, for POS stock without the purchase module, or with the view-cost
            // right. Layout changes are applied only when the module timestamp is newer than the
            // saved layout, or both are zero, so a user's own layout survives until modules
            // change. For example, module 500 against layout 400 applies the rules, and 300
            // against 400 keeps the layout.
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            bool isPriceVisible = controller.ExpressEdition.Has ||
                (controller.POSStock.Enable && !controller.Purchase.Enable) ||
                myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
            bool isTaxTypeVisible = dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            long moduleLastUpdate = dbReg.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.ModuleLastUpdate());
            long accessRightUpdate = dbReg.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.AccessRightLastUpdate());
            bool layoutUpdate = moduleLastUpdate > myGridLayout.LastUpdate || (moduleLastUpdate == 0 && myGridLayout.LastUpdate == 0);
            bool priceVisibleChange = accessRightUpdate > myGridLayout.LastUpdate || (accessRightUpdate == 0 && myGridLayout.LastUpdate == 0);

            if (layoutUpdate)
            {
                // A disabled module hides its column with VisibleIndex -1 and removes it from the
                // customization list; an enabled one goes back to the position captured in Load.
                colLocation.VisibleIndex = controller.MultiLocationStock.Enable ? myColLocationVisibleIndex : -1;
                colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;
                colProjNo.VisibleIndex = controller.Project.Enable ? myColProjNoVisibleIndex : -1;
                colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
                colDeptNo.VisibleIndex = controller.Department.Enable ? myColDeptNoVisibleIndex : -1;
                colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
                colBatchNo.VisibleIndex = controller.BatchNo.Enable ? myColBatchNoVisibleIndex : -1;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;
                // FOC and serial number columns are hidden when their module is off, but are not
                // forced visible when it is on, so the user's own choice stays.
                if (!controller.FOC.Enable && colFOCQty.Visible)
                    colFOCQty.Visible = false;
                colFOCQty.OptionsColumn.ShowInCustomizationForm = controller.FOC.Enable;
                if (!controller.SerialNo.Enable && colSerialNoList.Visible)
                    colSerialNoList.Visible = false;
                colSerialNoList.OptionsColumn.ShowInCustomizationForm = controller.SerialNo.Enable;
                colDetailProjNo.Visible = controller.Project.Enable;
                colDetailDeptNo.Visible = controller.Department.Enable;
                colDetailBatchNo.Visible = controller.BatchNo.Enable;
            }
            // The price columns follow the same rule, but keyed on the access right timestamp.
            // Removing the view-cost right hides prices once the rights change is newer than the
            // saved layout.
            if (priceVisibleChange)
            {
                colUnitPrice.Visible = isPriceVisible;
                colUnitPrice.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                if (!isPriceVisible && colSmallestUnitPrice.Visible)
                    colSmallestUnitPrice.Visible = false;
                colSmallestUnitPrice.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                colDiscount.Visible = isPriceVisible;
                colDiscount.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                if (!isPriceVisible && colDiscountAmt.Visible)
                    colDiscountAmt.Visible = false;
                colDiscountAmt.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                colSubTotal.Visible = isPriceVisible;
                colSubTotal.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
                colDetailUnitPrice.Visible = isPriceVisible;
                colDetailUnitPrice.OptionsColumn.ShowInCustomizationForm = isPriceVisible;
            }
            // Tax columns depend on both rules: they need the tax type registry setting, and the
            // amount columns also need price visibility. They are refreshed when either timestamp
            // triggered an update.
            if (layoutUpdate || priceVisibleChange)
            {
                colTaxType.Visible = isTaxTypeVisible;
                colTaxRate.Visible = isTaxTypeVisible;
                colTax.Visible = isPriceVisible && isTaxTypeVisible;
                colSubTotalExTax.Visible = isPriceVisible && isTaxTypeVisible;
                colSubTotalWithTax.Visible = isPriceVisible && isTaxTypeVisible;
                colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable && isPriceVisible;
                if (!isPriceVisible && colLocalSubTotal.Visible)
                    colLocalSubTotal.Visible = false;
            }
            // Cached for the keyboard and package handlers, which check myIsItemPackageEnable
            // before expanding rows or opening the package editor.
            myIsSerialNoEnable = controller.SerialNo.Enable;
            myIsItemPackageEnable = controller.ItemPackage.Enable;
            sbtnItemPackage.Visible = myIsItemPackageEnable;
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void SetPurchaseReturn(PurchaseReturn purchaseReturn)
        {
            // Binding the same return again, or null, does nothing. A different return first has
            // its handlers unlinked from the previous one, so events from the old document no
            // longer reach this form.
            if (purchaseReturn == null || myPurchaseReturn == purchaseReturn)
                return;

            if (myPurchaseReturn != null)
                UnlinkDelegate();

            // The number format selection is cleared before the new return is bound.
            // SetDocNoFormatName below sets it from the new document.
            this.luEdtDocNoFormat.EditValue = null;
            myPurchaseReturn = purchaseReturn;
            // The command is read by the tax type and font style setup below.
            myPurchaseReturnCommand = myPurchaseReturn.PurchaseReturnCommand;
            // With auto-loading of item details and auto-pricing on, typing an item code on a line
            // fills its description, UOM and price from the item.
            myPurchaseReturn.EnableAutoLoadItemDetail = true;
            myPurchaseReturn.EnableAutoPrice = true;

            // The master fields are bound first, then the grid gets the detail view sorted by Seq,
            // so lines show in document order however they were added.
            MasterDataBinding();
            gridControlDetail.DataSource = myPurchaseReturn.DataViewDetail;
            gvDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            gvPackageDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            // Save-and-new is offered only for a new return, and only if the edit options allow
            // it.
            chkedtSaveNew.Visible = myPurchaseReturn.Action == Action.New && myEditOption.ShowProceedNewPurchaseReturn;
            InitTaxType();

            // User-defined fields of table PRDTL become columns in both the main grid and the
            // package grid, and those of table PR become tab pages.
            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            udfUtil.SetupGrid(gvDetail, "PRDTL");
            udfUtil.SetupGrid(gvPackageDetail, "PRDTL");
            udfUtil.SetupTabControl(tabControl1, "PR", myPurchaseReturn.DataTableMaster);

            // Buttons, lookups, undo and the document event handlers are set up in that order.
            // SetCreditorCodeEditable comes last because it depends on the bound document's state.
            ButtonAdjustment();
            RefreshLookupEdit();
            InitUndoManager();
            InitDelegate();
            SetCreditorCodeEditable();

            // The splitter shows only when the instant-info button offers to show the footer, that
            // is, while the instant-info panel is open.
            splitterControl1.Visible = sbtnShowInstantInfo.Text == Localizer.GetString(PurchaseReturnStringId.Code_ShowFooter);
            // With exactly one line, handle 0 is passed explicitly so that line's editors and
            // buttons are set up. Otherwise the focused handle is used as it is.
            if (gvDetail.DataRowCount == 1)
                gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(0, 0));
            else
                gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));

            mySaveInKIV = false;
            // AutoSaveSeconds is in seconds, the timer in milliseconds.
            timer1.Interval = Math.Max(1, CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds) * 1000;
            // The interval set just above is at least one second: an AutoSaveSeconds of 0 or less
            // gives 1000 ms, and 30 gives 30000 ms.
            timer1.Enabled = true;

            // The filter option is stored in the form's Tag, which lets other code find the
            // document and its grid from the form.
            myFilterOption = new MyFilterOption();
            myFilterOption.Document = myPurchaseReturn;
            myFilterOption.GridView = gvDetail;
            this.Tag = myFilterOption;

            // Indent and font style buttons show only when the command uses font styles in
            // invoicing.
            sbtnLeftIndent.Visible = myPurchaseReturnCommand.UseFontStyleInInvoicing;
            sbtnRightIndent.Visible = myPurchaseReturnCommand.UseFontStyleInInvoicing;
            sbtnFontStyle.Visible = myPurchaseReturnCommand.UseFontStyleInInvoicing;

            // The currency list is filtered to the return's currency, and the branch list to the
            // creditor code currently in the lookup.
            myPurchaseCurrencyLookupEditBuilder.FilterCurrency(myPurchaseReturn.CurrencyCode);
            myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);

            // The save-and-preview and save-and-print buttons follow the user's report rights.
            // ButtonAdjustment only changes their visibility.
            sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_PRINT");

            // Restores the document's number format and caches whether tax type may be run. That
            // cache decides whether the TaxType columns are editable in the focused-row handlers.
            SetDocNoFormatName(myPurchaseReturn.DocNoFormatName);
            myIsAllowRunTaxType = myPurchaseReturn.IsAllowRunTaxType;
            bChkItmCalcDiscountOnUnitPrice.Checked = myPurchaseReturn.CalcDiscountOnUnitPrice;

            FormInitialize();

            if (myPurchaseReturn.DataTableMaster.Rows[0]["ToDocKey"].ToString().Length > 0)
            {
                gvDetail.Appearance.Empty.BackColor = AppConst.FullTransferredItemColor;
                gvDetail.Appearance.Row.BackColor = AppConst.FullTransferredItemColor;
            }
            else
            {
                gvDetail.Appearance.Row.BackColor = Color.Transparent;
                gvDetail.Appearance.Empty.BackColor = Color.White;
            }

            // The inquiry panel and the caption are refreshed for the new document before the
            // data-binding scripts run, so the scripts see the final state.
            ReloadInquiryUserControl();
            WindowCaptionAdjustment();

            FormDataBindingEventArgs args = new FormDataBindingEventArgs(this, myPurchaseReturn);
            myScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
            myPurchaseReturn.ScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private bool SetTaxDateForm()
        {
            // The dialog starts from the document date and the current tax date. On OK it stores
            // the new tax date, refreshes the tax type permission and the date label, and runs the
            // focused-row handler so the TaxType column's editability follows. It returns false
            // when the dialog is cancelled, leaving the document unchanged.
            using (CYDETOR.TelroNex.CommonForms.FormSetTaxDate form = new CYDETOR.TelroNex.CommonForms.FormSetTaxDate(myDBSetting, (DateTime)myPurchaseReturn.DocDate))
            {
                form.TaxDate = myPurchaseReturn.TaxDate;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return false;
                myPurchaseReturn.TaxDate = form.TaxDate;
                myIsAllowRunTaxType = myPurchaseReturn.IsAllowRunTaxType;
                lblTaxDateDisplay.Visible = myPurchaseReturn.TaxDate.HasValue;
                if (myPurchaseReturn.TaxDate.HasValue)
                    lblTaxDateDisplay.Text = Localizer.GetString(PurchaseReturnStringId.Code_TaxDateDisplay, myPurchaseReturnCommand.TaxTypeDisplayName, ((DateTime)myPurchaseReturn.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                return true;
            }
        }

        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void ToTaxCurrencyRateAdjustment()
        {
            // The tax currency rate panel is shown only to users who may see prices, and only
            // while the instant-info panel is closed. It needs either a different tax currency
            // rate with tax type and multi-currency, or advanced currency with a tax base currency
            // other than the local currency. The rate is read-only when the tax base currency
            // equals the document currency.
            if (myPurchaseReturnCommand == null) return;

            bool isMoreThanStandardPOS =

                (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has) ||
                ((CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable &&
                 !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable)) ||
                 myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");

            if (!myIsInstantInfoShown && isMoreThanStandardPOS)
            {
                panelToTaxCurrencyRate.Visible =
                (myAllowDifferentGSTCurrencyRate &&
                myPurchaseReturnCommand.UseTaxType && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) ||
                (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable &&
                  myPurchaseReturnCommand.TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode);

                calcEditToTaxCurrencyRate.Properties.ReadOnly = (myPurchaseReturnCommand.TaxBaseCurrencyCode == (string)myPurchaseReturn.CurrencyCode);
            }
            else
            {
                panelToTaxCurrencyRate.Visible = false;
            }
        }

        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void UnlinkDelegate()
        {
            // Removes the same handlers InitDelegate adds, each built from the same method, so -=
            // finds and removes it. The command-level tax transaction handler is not listed,
            // because InitDelegate adds it to the command only when none is set there.
            myPurchaseReturn.GridBeginUpdateEvent -= new BeginGridUpdateEventHandler(GridBeginUpdate);
            myPurchaseReturn.GridEndUpdateEvent -= new EndGridUpdateEventHandler(GridEndUpdate);
            myPurchaseReturn.ReloadInquiryUserControlEvent -= new ReloadInquiryUserControlEventHandler(ReloadInquiryUserControl);
            myPurchaseReturn.InvalidAccountNoEvent -= new InvalidAccountNoEventHandler(InvalidAccountNo);
            myPurchaseReturn.ViolateCreditLimitEvent -= new ViolateCreditLimitEventHandler(FormViolateCreditLimit.DefaultCreditLimitControlEvent);
            myPurchaseReturn.ViolateOverdueLimitEvent -= new ViolateOverdueLimitEventHandler(FormViolateOverdueLimit.DefaultOverdueLimitControlEvent);
            myPurchaseReturn.ErrorOccurDuringTransferEvent -= new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            myPurchaseReturn.ConfimUpdatePriceBookRulesEvent -= new ConfimUpdatePriceBookRulesEventHandler(ConfirmUpdateDetailByPriceBook);
            myPurchaseReturn.ConfirmOverTransferedQtyEvent -= new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            myPurchaseReturn.ConfirmNotSameMainAddressEvent -= new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            myPurchaseReturn.ConfirmInactiveItemCodeEvent -= new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            myPurchaseReturn.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            myPurchaseReturn.PauseUndoEvent -= new PauseUndoDelegate(PauseUndo);
            myPurchaseReturn.ResumeUndoEvent -= new ResumeUndo2Delegate(ResumeUndo);
            myPurchaseReturn.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myPurchaseReturn.GeneralConfirmationEvent -= new GeneralConfirmationEventHandler(Confirmation);
            myPurchaseReturn.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myPurchaseReturn.ShowSerialNumberEntryFormEvent -= new ShowSerialNumberEntryFormEventHandler(myPurchaseReturn_ShowSerialNumberEntryFormEvent);
        }

        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void WindowCaptionAdjustment()
        {
            // Builds the window caption from the mode, the document number, the company, the
            // product and the version. For a new return still numbered "<<New>>", it shows the
            // next number the chosen format would give for the document date. Any AppException
            // raised while building it is shown as an error, and the old caption stays.
            if (myPurchaseReturn == null) return;
             
            ShowDocNoFormatLookupEdit();

            try
            {
                // Setting New Window Caption
                string lsWindowMode = "";

                if (myPurchaseReturn.Action == CYDETOR.TelroNex.Invoicing.Action.View)
                {
                    lsWindowMode = Localizer.GetString(PurchaseReturnStringId.Code_ViewPurchaseReturn);
                }
                else
                {
                    if (myPurchaseReturn.Action == CYDETOR.TelroNex.Invoicing.Action.Edit)
                    {
                        lsWindowMode = Localizer.GetString(PurchaseReturnStringId.Code_EditPurchaseReturn, myPurchaseReturn.DocNo);
                    }
                    else
                    {
                        lsWindowMode = Localizer.GetString(PurchaseReturnStringId.Code_NewPurchaseReturn);
                        // "<<New>>" means no number has been chosen yet. The numbering service is
                        // asked for the next possible "PR" number in the selected format for the
                        // document date, and a typed number is shown in brackets instead.
                        if ((string)myPurchaseReturn.DocNo == "<<New>>")
                        {
                            CYDETOR.TelroNex.Document.Document lDocument = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                            lsWindowMode = Localizer.GetString(PurchaseReturnStringId.Code_NextPossibleNo, lsWindowMode, lDocument.GetDocumentNo("PR", luEdtDocNoFormat.Text, myPurchaseReturn.DocDate));
                        }
                        else
                        {
                            lsWindowMode = string.Format("{0} - [{1}]", lsWindowMode, myPurchaseReturn.DocNo);
                        }
                    }
                }

                // The mode part is followed by the company name with remark, the product name and
                // the major.minor version. SetUniqueWindowCaption then adjusts the caption against
                // other open windows.
                lsWindowMode = String.Format("{0} - {1} - {2} (Ver: {3})", lsWindowMode, myPurchaseReturn.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
                this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(lsWindowMode, this);
            }
            catch (AppException exc)
            {
                AppMessage.ShowErrorMessage(exc.Message);
            }
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void bChkItmCalcDiscountOnUnitPrice_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Changes raised while the form loads do not overwrite the return's setting.
            if (myIsFinishLoadForm)
                myPurchaseReturn.CalcDiscountOnUnitPrice = bChkItmCalcDiscountOnUnitPrice.Checked;
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void barBtnShowTaxSummary_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The tax summary is built from the master, detail and package detail tables as they
            // stand, including unsaved edits.
            CYDETOR.TelroNex.Tax.FormTaxSummary.ShowTaxSummary(this, myDBSetting, myPurchaseReturn.DataTableMaster, myPurchaseReturn.DataTableDetail, myPurchaseReturn.DataTablePackageDetail, TaxSummaryCallerType.SalesPurchase);
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Handles a tick on one of the five rounding items. Every item's handler is detached
            // first, so unticking the others does not re-enter this method, and finally always
            // reattaches them. It stops if the item was unticked, is unknown, or already matches
            // the method. For example, ticking Whole Document Ver3 (index 2) while the method is
            // Ver1, then confirming, unticks the other four and sets WholeDocument_Ver3.
            BarCheckItem item = (BarCheckItem)e.Item;
            BarCheckItem[] items = { barChkItmWholeDocument_Ver1, barChkItmWholeDocument_Ver2, barChkItmWholeDocument_Ver3, barChkItmLineByLine_Ver1, barChkItmLineByLine_Ver2 };
            DocumentRoundingMethod[] methods = { DocumentRoundingMethod.WholeDocument_Ver1, DocumentRoundingMethod.WholeDocument_Ver2, DocumentRoundingMethod.WholeDocument_Ver3, DocumentRoundingMethod.LineByLine, DocumentRoundingMethod.LineByLine_Ver2 };
            foreach (BarCheckItem i in items)
                i.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            try
            {
                int index = Array.IndexOf(items, item);
                if (!item.Checked || index < 0 || myPurchaseReturn.RoundingMethod == methods[index])
                    return;
                bool allow = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod()) && myPurchaseReturn.Action != Action.View;
                // Choosing the first item warns about increased conversion loss, while any other
                // choice only states that the method changed. Both messages take the method's
                // localized name.
                InvoicingStringId question = index == 0 ? InvoicingStringId.IncreasedConversionLossWarning : InvoicingStringId.RoundingMethodChangedInfo;
                // On confirmation the other items are unticked and enabled only if changes are
                // allowed; the chosen one stays ticked. Declining unticks the chosen item again,
                // leaving the document's method as it was.
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(question, Localizer.GetString(methods[index]))))
                {
                    foreach (BarCheckItem other in items)
                    {
                        if (other == item) continue;
                        other.Checked = false;
                        other.Enabled = allow;
                    }
                    myPurchaseReturn.RoundingMethod = methods[index];
                }
                else
                    item.Checked = false;
            }
            finally
            {
                foreach (BarCheckItem i in items)
                    i.CheckedChanged += new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            }
        }

        // from FormPurchaseInvoiceEntry.Rounding.cs
		private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
		{
			// Before the rounding menu opens, each item's tick is set from the document's current
			// method, so the menu shows the method in use even after it was changed in code.
			barChkItmWholeDocument_Ver1.Checked = myPurchaseReturn.RoundingMethod == DocumentRoundingMethod.WholeDocumentVersion1;
			barChkItmWholeDocument_Ver2.Checked = myPurchaseReturn.RoundingMethod == DocumentRoundingMethod.WholeDocumentVersion2;
			barChkItmWholeDocument_Ver3.Checked = myPurchaseReturn.RoundingMethod == DocumentRoundingMethod.WholeDocumentVersion3;
			barChkItmLineByLine_Ver1.Checked = myPurchaseReturn.RoundingMethod == DocumentRoundingMethod.LineByLineVersion1;
			barChkItmLineByLine_Ver2.Checked = myPurchaseReturn.RoundingMethod == DocumentRoundingMethod.LineByLineVersion2;
		}

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void bbiPastEntry_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Any edit in progress is ended first. Past purchases are listed per creditor and
            // branch, so a return with an empty creditor code is refused, and focus moves to the
            // creditor lookup.
            if (!EndDocumentEdit())
                return;
            // Past purchases are listed per creditor, so one must be chosen first.
            if (!myPurchaseReturn.CreditorCode.HasValue || myPurchaseReturn.CreditorCode == "")
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(PurchaseReturnStringId.InfoMessage_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return;
            }
            using (FormPastSaleEntry form = new FormPastSaleEntry(myDBSetting, false, myPurchaseReturn.CreditorCode, myPurchaseReturn.BranchCode))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    ApplyPastPurchase(form.ResultRows, form.ApplyUnitPrice);
            }
        }

        // from FormPurchaseInvoiceEntry.FormAndButtonHandlers.cs
        private void btnCancel_Click(object sender, EventArgs e) {
            // Closing goes through FormPurchaseReturn_Closing, which asks about unsaved changes
            // before the window actually closes.
            this.Close();
        }

        // from FormPurchaseInvoiceEntry.FormAndButtonHandlers.cs
        private void chkedtSaveNew_CheckedChanged(object sender, EventArgs e) {
            // The keep-after-save tick is saved as soon as it changes, together with the window
            // state and the footer height.
            this.SaveLocalSetting();
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // Ending the edit pushes the new inclusive-tax value into the document, so the totals
            // are recalculated.
            EndDocumentEdit();
        }

        // from FormPurchaseInvoiceEntry.Rounding.cs
		private void ckEdtIsRoundAdj_CheckedChanged(object sender, EventArgs e)
		{
			// The final total row shows only while rounding adjustment is on, and the footer
			// height is recalculated to fit.
			EndDocumentEdit();
			panelFinalTotal.Visible = ckEdtIsRoundAdj.Checked;
			FooterHeightAdjustment();
		}

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void dateEditDocDate_EditValueChanged(object sender, EventArgs e)
        {
            // Only a date strictly before the fiscal year's start counts as before it.
            if (myPurchaseReturnCommand != null && dateEditDocDate.EditValue != null && dateEditDocDate.EditValue != DBNull.Value)
                myIsBeforeStartDate = System.Convert.ToDateTime(dateEditDocDate.EditValue) < myPurchaseReturnCommand.FiscalYear.FiscalYearStartDate;
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void gridControlDetail_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            // Moves keyboard focus to the grid level the user entered and runs that level's
            // focused-row handler, so buttons and column editability follow the main line or the
            // package line.
            if (e.View == null)
                return;
            if (e.View == gvDetail)
            {
                gvDetail.Focus();
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            else
            {
                gvPackageDetail.Focus();
                gridViewPackage_FocusedRowChanged(gvPackageDetail, new FocusedRowChangedEventArgs(gvPackageDetail.FocusedRowHandle, gvPackageDetail.FocusedRowHandle));
            }
        }

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void gridViewPackage_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			// For the display columns listed in myDisplayColumnsHashTable, the cell shows the
			// row's raw stored value instead of the editor's lookup text.
			if (sender == null)
				return;
			if (!(sender is GridView))
				return;

			GridView gridView = sender as GridView;
			if (gridView != null)
			{
				DataRow currentDataRow = gridView.GetDataRow(e.RowHandle);
				if (currentDataRow != null && myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
				{
					e.DisplayText = currentDataRow[e.Column.FieldName].ToString();
				}
			}
		}

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void gridViewPackage_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			// Moving to another column of a package line filters the batch and UOM lists for that
			// line.
			FilterItemBatchAndUOM(sender as GridView);
		}

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void gridViewPackage_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Sets up the package grid for its focused line: batch and UOM filters, column
			// editability from the return policy, and the inquiry panel. Indent, font, discount
			// and group total buttons are disabled, because they work on main lines only.
			if (myPurchaseReturn == null)
				return;

			GridView gridView = sender as GridView;
			if (gridView == null)
				return;

            FilterItemBatchAndUOM(gridView);

			GridViewHelper.HandlePackageGridColumnEditable(gridView, e,
				myPurchaseReturn, SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseReturnSystemOptionPolicy);

			// When tax type may not be run, both the main TaxType column and the package grid's
			// TaxType column are locked.
			if (!myIsAllowRunTaxType)
			{
				colTaxType.OptionsColumn.AllowEdit = false;
				gridView.Columns["TaxType"].OptionsColumn.AllowEdit = false;
			}

			ReloadInquiryUserControl();

			DataRow currentDataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
			if (currentDataRow != null)
			{
				this.ToggleSerialNumberButtonVisibility(currentDataRow["ItemCode"].ToString());
			}
			else
			{
				this.ToggleSerialNumberButtonVisibility("");
			}

			bool isViewMode = (myPurchaseReturn.Action == Action.View);
			bool detailRecordExist = gvDetail.RowCount > 0;
			sbtnInsertBefore.Enabled = detailRecordExist && !isViewMode;
			sbtnDeleteDTL.Enabled = detailRecordExist && !isViewMode;
			sbtnUp.Enabled = detailRecordExist && !isViewMode;
			sbtnDown.Enabled = detailRecordExist && !isViewMode;
			sbtnSelectAll.Enabled = !isViewMode & detailRecordExist;
			sbtnLeftIndent.Enabled = false;
			sbtnRightIndent.Enabled = false;
			sbtnFontStyle.Enabled = false;
			sbtnDiscount.Enabled = false;
			sbtnGroupTotal.Enabled = false;
		}

        // from FormPurchaseInvoiceEntry.FormAndButtonHandlers.cs
        private void gvDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            // Paints a main grid cell. Display columns show the raw value, and lines partly
            // transferred (TransferedQty above 0) get the partial-transfer colour, except the
            // focused cell. A line with TransferedQty 2 is coloured, while one with 0 keeps its
            // normal colour. Columns in the no-custom-draw set stop before the font style drawing.
            DataRow dr = gvDetail.GetDataRow(e.RowHandle);
            if (dr == null)
                return;

            if (myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName)) {
                e.DisplayText = dr[e.Column.FieldName].ToString();
            }

            //partially transferred item color
            if (CYDETOR.Data.Convert.ToDecimal(dr["TransferedQty"]) > 0M) {
                if (gvDetail.FocusedColumn.FieldName != e.Column.FieldName ||
                    gvDetail.FocusedRowHandle != e.RowHandle) {

                    e.Appearance.BackColor = AppConst.PartialTransferredItemColor;
                }
            }

            if (myNoCustomDrawCellColumnsHashTable.ContainsKey(e.Column.FieldName))
                return;

            try {
                if (dr != null) {
                    myPurchaseReturnCommand.DrawFontStyle(dr, false, (decimal)myPurchaseReturn.CurrencyRate, e);
                    // Item code cells of lines without a package key have their detail expand
                    // button area cleared, so only package lines show a button.
                    if (e.Column.FieldName == "ItemCode" && dr["PackageDocKey"].ToString().Trim().Length == 0) {
                        if (gvDetail.OptionsView.ShowDetailButtons) {
                            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo cellInfo = e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo;
                            cellInfo.CellButtonRect = Rectangle.Empty;
                        }
                    }
                }
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void gvDetail_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            // Sums each summary field over the lines, skipping lines whose DtlType is "S". For
            // example, subtotals of 10 and 7 on ordinary lines and 5 on an "S" line give a total
            // of 17. A row without the field adds nothing.
            DevExpress.XtraGrid.GridSummaryItem item = e.Item as DevExpress.XtraGrid.GridSummaryItem;
            if (item == null)
                return;
            string field = item.FieldName;
            if (e.SummaryProcess == CustomSummaryProcess.Start)
                mySummaryTotals[field] = 0;
            else if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                DataRow row = ((GridView)sender).GetDataRow(e.RowHandle);
                if (row != null && row.Table.Columns.Contains(field) && row["DtlType"].ToString() != "S")
                {
                    decimal total;
                    mySummaryTotals.TryGetValue(field, out total);
                    mySummaryTotals[field] = total + CYDETOR.Data.Convert.ToDecimal(row[field]);
                }
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                decimal total;
                mySummaryTotals.TryGetValue(field, out total);
                e.TotalValue = total;
            }
        }

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Does nothing while the form is loading or before a return is bound, and also when
			// the edit in progress cannot be ended. Otherwise it refreshes filters, tooltips,
			// column editability, the inquiry panel and the line buttons for the focused line.
			if (myInFormLoading || myPurchaseReturn == null)
				return;

			if (!EndGridEdit())
				return;

			FilterItemBatchAndUOM(gvDetail);

			DataRow currentDataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
			if (currentDataRow != null)
			{
				string dtlType = currentDataRow["DtlType"].ToString();
				// On a discount line (DtlType D or V) the discount button edits that line; on any
				// other line it adds a discount line.
				if (dtlType == "D" ||
					dtlType == "V")
				{
					sbtnDiscount.ToolTip = Localizer.GetString(PurchaseReturnStringId.ToolTipEditDiscountLine);
				}
				else
				{
					sbtnDiscount.ToolTip = Localizer.GetString(PurchaseReturnStringId.ToolTipAddDiscountLine);
				}
			}

			// Column editability is applied first, then the TaxType lock, so a return that may not
			// run tax type keeps both tax type columns locked whatever the policy allows.
			GridViewHelper.HandleGridColumnEditable(gvDetail, null,
				myPurchaseReturn, SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseReturnSystemOptionPolicy);

			if (!myIsAllowRunTaxType)
			{
				colTaxType.OptionsColumn.AllowEdit = false;
				colDetailTaxType.OptionsColumn.AllowEdit = false;
			}

			ReloadInquiryUserControl();

			if (currentDataRow != null)
			{
				ToggleSerialNumberButtonVisibility(currentDataRow["ItemCode"].ToString());
			}
			else
			{
				ToggleSerialNumberButtonVisibility("");
			}

			bool isViewMode = (myPurchaseReturn.Action == Action.View);
			bool detailRecordExist = gvDetail.RowCount > 0;
            sbtnInsertBefore.Enabled = detailRecordExist && !isViewMode;
            sbtnDeleteDTL.Enabled = detailRecordExist && !isViewMode;
			sbtnUp.Enabled = detailRecordExist && !isViewMode;
			sbtnDown.Enabled = detailRecordExist && !isViewMode;
			sbtnLeftIndent.Enabled = detailRecordExist && !isViewMode;
			sbtnRightIndent.Enabled = detailRecordExist && !isViewMode;
			sbtnFontStyle.Enabled = detailRecordExist && !isViewMode;
			sbtnDiscount.Enabled = !isViewMode & detailRecordExist;
			sbtnGroupTotal.Enabled = !isViewMode & detailRecordExist;
			sbtnSelectAll.Enabled = !isViewMode & detailRecordExist;
			// Range set needs at least one selected line as well as lines in the grid. This is the
			// same rule ButtonAdjustment applies.
			sbtnRangeSet.Enabled = !isViewMode & detailRecordExist & gvDetail.SelectedRowsCount > 0;
		}

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void gvDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			// Null and DBNull values pass without checks. For the Discount column, the text is
			// parsed against a base of 0 only to see whether it is a valid discount expression,
			// and a parse error keeps the cell open with the error text.
			if (sender == null)
				return;

			if (e.Value == null || e.Value == DBNull.Value)
				return;

			GridView gridView = sender as GridView;

			// Handle the case when user input discount at grid, pop out error dialogbox, click OK, 
			// will cause grid to loss focus, and form comes to front - GridView_FocusedChanged event
			// will trigger Filter event, which run query and data to return lesser records cause 
			// Grid cannot find errorous cell - and result in exception
			mySkipExecuteFormActivated = true;
			try
			{
				if (gridView.FocusedColumn.FieldName == "Discount")
				{
					try
					{
						CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
					}
					catch (AppException ex)
					{
						e.ErrorText = ex.Message;
						e.Valid = false;

						return;
					}
				}
				else if (gridView.FocusedColumn.FieldName == "ItemCode")
				{
					// A typed item code that is not a valid active item is replaced by a partial
					// match. No match is an error, one match is filled in directly, and several
					// matches open a chooser, where cancelling is also an error. This check is
					// skipped when item codes are entered through the lookup.
					if (!myUseLookupEditToInputItemCode && e.Value.ToString().Length > 0 && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
					{
						DataTable matchItemCodeDT = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
						if (matchItemCodeDT == null || matchItemCodeDT.Rows.Count == 0)
						{
							e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
							AppMessage.ShowErrorMessage(e.ErrorText);
							e.Valid = false;
						}
						else if (matchItemCodeDT.Rows.Count == 1)
						{
							e.Value = matchItemCodeDT.Rows[0]["ItemCode"].ToString();
						}
						else
						{
							using (FormPartialMatchItemCode dlg = new FormPartialMatchItemCode(myDBSetting, matchItemCodeDT, e.Value.ToString(), true))
							{
								if (dlg.ShowDialog() == DialogResult.OK)
									e.Value = dlg.SelectedItemCode;
								else
								{
									e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
									e.Valid = false;
								}
							}
						}
					}
				}
			}
			finally
			{
				// The flag is cleared in finally, so a message box or an exception still lets
				// later activations run normally.
				mySkipExecuteFormActivated = false;
			}
		}

        // from FormPurchaseInvoiceEntry.Rounding.cs
        private void iSetDocDate2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog result is not used here. SetDocDate2Form already updates the document and
            // its label on OK.
            SetDocDate2Form();
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void iSetTaxDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetTaxDateForm();
        }

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void lookUpEditCurrency_EditValueChanged(object sender, EventArgs e)
		{
			// Validates the lookup first, then queues EndDocumentEdit to run after the current
			// event has finished, so the currency change is committed once the editor has settled.
			lookUpEditCurrency.DoValidate();
			BeginInvoke(new EndDocumentEditMethodInvoker(this.EndDocumentEdit));
		}

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
            // Preview needs the preview right. When printed-document control is on, a return
            // already printed (PrintCount above 0) also needs the printed-preview right. The
            // report carries the print and export rights, the print count table and the email and
            // fax details, and the form and document scripts run BeforePreviewDocument before the
            // preview opens.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_PREVIEW", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                   myPurchaseReturn.PrintCount > 0 &&
                   !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Previewing)))
                return;

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseReturnString.PurchaseReturn, myPurchaseReturn.DocNo), "INV_PURCHASE_PR_DOC_REPORT_PRINT", "INV_PURCHASE_PR_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "PR";
			reportInfo.DocKey = myPurchaseReturn.DocKey;
			reportInfo.UpdatePrintCountTableName = "PR";
			reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myPurchaseReturn.DocKey, "PR", false, myDBSetting);
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

			BeforePreviewDocumentEventArgs docEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
			myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { docEventArgs.GetType() }, new object[] { docEventArgs });
			myPurchaseReturn.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { docEventArgs.GetType() }, new object[] { docEventArgs });

			reportInfo.Tag = docEventArgs;

			ReportTool.PreviewReport(this.btnPreview.ReportType, myPurchaseReturnListingReport.GetReportDataSource(myPurchaseReturn.DocKey), myDBSetting, e.DefaultReport, true, myPurchaseReturnCommand.ReportOption, reportInfo);
		}

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
            // Printing checks the print right and, for an already printed return, the
            // printed-print right. Unlike preview, it sets no email and fax details and runs no
            // script before printing.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_PRINT", this))
                return;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                   myPurchaseReturn.PrintCount > 0 &&
                   !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Printing)))
                return;

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseReturnString.PurchaseReturn, myPurchaseReturn.DocNo), "INV_PURCHASE_PR_DOC_REPORT_PRINT", "INV_PURCHASE_PR_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "PR";
			reportInfo.DocKey = myPurchaseReturn.DocKey;
			reportInfo.UpdatePrintCountTableName = "PR";
			ReportTool.PrintReport(this.btnPrint.ReportType, myPurchaseReturnListingReport.GetReportDataSource(myPurchaseReturn.DocKey), myDBSetting, e.DefaultReport, myPurchaseReturnCommand.ReportOption, reportInfo);
		}

        // from FormPurchaseInvoiceEntry.FormAndButtonHandlers.cs
        private void repItemBtnEdt_FurtherDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // Opens the rich-text editor for the focused line's further description, editable only
            // outside View mode. For a package line, the row is found in the package table by
            // DtlKey; for a main line, the grid's data source index in DataViewDetail is used. A
            // negative index stops without opening anything.
            if (!EndGridEdit())
                return;

            bool allowEdit = myPurchaseReturn.Action != Action.View;

            GridView focusedView = gridControlDetail.FocusedView as GridView;
            if (focusedView == null)
                return;

            if (focusedView.Name == gvPackageDetail.Name && myIsItemPackageEnable) {
                DataRow dr = focusedView.GetDataRow(focusedView.FocusedRowHandle);
                if (dr == null)
                    return;

                int rowIndex = CommonFunction.GetDataSourceRowIndexByDtlKey(myPurchaseReturn.DataTablePackageDetail, CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]));
                if (rowIndex < 0)
                    return;

                using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, myPurchaseReturn.DataTablePackageDetail, rowIndex, "FurtherDescription", "Further Description", allowEdit)) {
                    formRichTextEditor.ShowDialog(this);
                }
            } else {
                int rowIndex = gvDetail.GetDataSourceRowIndex(gvDetail.FocusedRowHandle);
                if (rowIndex < 0)
                    return;

                using (FormRichTextEditor formRichTextEditor = new FormRichTextEditor(myDBSetting, myPurchaseReturn.DataViewDetail, rowIndex, "FurtherDescription", "Further Description", allowEdit)) {
                    formRichTextEditor.ShowDialog(this);
                }
            }
        }

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void sbtnAddDTL_Click(object sender, EventArgs e)
		{
			// The current row is committed before the new line is added. Undo is paused while the
			// line is added, so adding a line is not recorded as separate field changes.
			gridControlDetail.MainView.UpdateCurrentRow();
			ExecuteWithPauseUndo(new MethodInvoker(this.AddNewDetail));
		}

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void sbtnDeleteDTL_Click(object sender, EventArgs e)
		{
			// Deletion runs with undo paused, like the other line operations.
			ExecuteWithPauseUndo(new MethodInvoker(this.Delete));
		}

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void sbtnDown_Click(object sender, EventArgs e)
        {
            if (!EndGridEdit())
                return;
            GridView detailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            // The last row, at either level, does not move down.
            if (detailView != null && detailView.FocusedRowHandle == detailView.DataRowCount - 1)
                return;
            if (gvDetail.FocusedRowHandle == gvDetail.DataRowCount - 1 && detailView == null)
                return;
            ExecuteWithPauseUndo(new MethodInvoker(MoveDownRow));
        }

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void sbtnFindCreditor_Click(object sender, EventArgs e)
		{
			// Setting EditValue fires the creditor lookup's change handler, so picking a creditor
			// here fills the document just as typing the code does. A null or blank result changes
			// nothing.
			string creditorCode = CYDETOR.TelroNex.ARAP.Creditor.FormFindCreditor.ShowFindCreditorDialog(myDBSetting);
			if (creditorCode != null && creditorCode.Trim().Length > 0)
				lookUpEditCreditorCode.EditValue = creditorCode;
		}

        // from FormPurchaseInvoiceEntry.FormAndButtonHandlers.cs
        private void sbtnInsertBefore_Click(object sender, EventArgs e) {
            // Inserts a blank line before the focused one, with undo paused.
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBeforeRow));
        }

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void sbtnPackage_Click(object sender, EventArgs e)
		{
			// Adds the first selected package as lines. A nonzero package quantity from the search
			// becomes the new main line's quantity, and the focused-row handler then refreshes the
			// buttons.
			using (Stock.ItemPackage.FormItemPackageSearch formItemPackageSearch = new CYDETOR.TelroNex.Stock.ItemPackage.FormItemPackageSearch(myDBSetting, false, true))
			{
				if (formItemPackageSearch.ShowDialog() == DialogResult.OK)
				{
						PurchaseReturnDetail addedPurchaseReturnDetail = myPurchaseReturn.AddPackage(formItemPackageSearch.SelectedDocKeys[0]);
						if (formItemPackageSearch.ItemPackageQuantity != 0 && addedPurchaseReturnDetail != null)
						{
							addedPurchaseReturnDetail.Qty = formItemPackageSearch.ItemPackageQuantity;
						}
					gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
				}
			}
		}

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void sbtnUp_Click(object sender, EventArgs e)
		{
			if (!EndGridEdit())
				return;

			GridView detailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
			if (detailView != null && detailView.FocusedRowHandle == 0)
				return;

			if (gvDetail.FocusedRowHandle == 0 && detailView == null)
				return;

			ExecuteWithPauseUndo(new MethodInvoker(this.MoveUpRow));
		
		}

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void scanBarcodeControl1_OnBarCodeInput(object sender, Stock.BarCodeInputEventArgs e)
		{
			// A scanned package code adds the package, focuses its line by Seq and sets the
			// scanned quantity. Otherwise the scan is merged into a line with the same item when
			// automatic merging is on. If it is not merged, a new line is added and only the
			// fields the scan carried are written, in order, starting with the item code, so the
			// values that follow overwrite what the item code filled in.
			if (myPurchaseReturn == null)
				return;

			if (e.ItemPackageCode.HasValue)
			{
				PurchaseReturnDetail addedPurchaseReturnDetail = myPurchaseReturn.AddPackage(e.ItemPackageCode.ToString());
				if (addedPurchaseReturnDetail != null)
				{
					GridViewUtils.SelectRowBySeq(gvDetail, addedPurchaseReturnDetail.Seq);
					DataRow editingDataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
					if (editingDataRow != null)
					{
						if (e.Qty.HasValue)
							editingDataRow["Qty"] = (decimal)e.Qty;
					}
				}
			}
			else
			{
				bool hasMergedItem = false;
				if (myPurchaseReturn.PurchaseReturnCommand.IsAutomaticMergeSameItemCode)
					hasMergedItem = InvoicingHelper.PerformScanBarcodeItemMerge(e, myPurchaseReturn.DataTableDetail);

				if (!hasMergedItem)
				{
					sbtnAddDTL.PerformClick();
					DataRow editingDataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
					if (editingDataRow != null)
					{
						if (e.ItemCode.HasValue)
							editingDataRow["ItemCode"] = e.ItemCode.ToString();
						if (e.UOM.HasValue)
							editingDataRow["UOM"] = e.UOM.ToString();
						if (e.BatchNo.HasValue)
							editingDataRow["BatchNo"] = e.BatchNo.ToString();
						if (e.UnitPrice.HasValue)
							editingDataRow["UnitPrice"] = (decimal)e.UnitPrice;
						if (e.Qty.HasValue)
							editingDataRow["Qty"] = (decimal)e.Qty;
						if (e.Discount.HasValue)
							editingDataRow["Discount"] = e.Discount.ToString();
						if (e.SubTotal.HasValue)
							editingDataRow["SubTotal"] = (decimal)e.SubTotal;
					}
				}
			}
		}

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void simpleButtonInsertDiscountRow_Click(object sender, EventArgs e)
		{
			// Inserts a discount line with undo paused.
			ExecuteWithPauseUndo(new MethodInvoker(this.InsertDiscountRow));
		}

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Returning to the main tab recalculates the footer height, which may have been
            // skipped while the page was hidden.
            if (e.Page != null && e.Page.Name == "tabPageMain")
                FooterHeightAdjustment();
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the numbering format list while it is shown.
            if ((e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4) && luEdtDocNoFormat.Visible)
            {
                luEdtDocNoFormat.ShowPopup();
                luEdtDocNoFormat.Focus();
                e.Handled = true;
            }
        }

        // from FormPurchaseInvoiceEntry.TransferAndPackageHandlers.cs
		private void textEditDocNo_Validated(object sender, EventArgs e)
		{
			// A typed document number changes the caption shown for New and Edit modes.
			WindowCaptionAdjustment();
		}

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void textEditInvAddr1_Validated(object sender, EventArgs e)
        {
            // Once the first address line has been edited by hand, the document records it, so a
            // creditor change need not overwrite the address.
            if (myPurchaseReturn != null)
                myPurchaseReturn.IsInvoiceAddressEditedManually = true;
        }

        // from FormPurchaseInvoiceEntry.Handlers.cs
        private void timer2_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so it fires only once, and then the item search window is
            // disposed and its reference cleared.
            timer2.Stop();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        /// <summary>
        /// The line tax type list follows the focused line's supply/purchase kind ("S" supply):
        /// it is rebuilt only when the kind changes, the previous builder's handlers unlinked
        /// first (as 027's credit and debit note windows do).
        /// </summary>
        private void ChangeTaxTypeLookupEdit()
        {
            // Only the focused line's SupplyPurchase value decides which tax list is built. For
            // example, moving from a line with "P" to one with "S" unlinks the purchase builder's
            // handlers and builds the supply list. Moving between two "S" lines rebuilds nothing.
            DataRow row = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (row == null || !row.Table.Columns.Contains("SupplyPurchase"))
                return;
            string kind = row["SupplyPurchase"].ToString();
            if (kind == myLastSupplyPurchase)
                return;
            DefaultLookupEditBuilder builders = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
            if (myLastSupplyPurchase == "S")
                builders.TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_TaxType);
            else
                builders.TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_TaxType);
            if (kind == "S")
                builders.TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(repItemLkEdt_TaxType, myDBSetting);
            else
                builders.TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repItemLkEdt_TaxType, myDBSetting);
            myLastSupplyPurchase = kind;
        }

        /// <summary>
        /// The last item of the menu that edits the remembered-entry lists. Its caption and list
        /// are in no file of the tree (the entry keeps six lists, each with its own item), so it
        /// does nothing.
        /// </summary>
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        /// <summary>Copies the lines of other purchase returns (picked in the search window) into this one.</summary>
        private void bbiCopyFromOtherPurchaseReturn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only New and Edit returns accept copied lines. Each selected return is loaded and
            // its data set imported, with grid updates suspended, and EndUpdate runs even if an
            // import throws. For example, with three selected returns, only the third import
            // passes true.
            if (!EndDocumentEdit())
                return;
            if (myPurchaseReturn.Action != Action.New && myPurchaseReturn.Action != Action.Edit)
                return;
            using (FormPurchaseReturnSearch form = new FormPurchaseReturnSearch(myDBSetting, myPurchaseReturnCommand))
            {
                if (form.ShowDialog(this) != DialogResult.OK || form.SelectedDocKeys == null)
                    return;
                gvDetail.BeginUpdate();
                try
                {
                    for (int i = 0; i < form.SelectedDocKeys.Length; i++)
                    {
                        PurchaseReturn from = myPurchaseReturnCommand.View(form.SelectedDocKeys[i]);
                        // Lines are recalculated once, with the last document.
                        if (from != null)
                            myPurchaseReturn.ImportFromDataSet(from.DataSet, i == form.SelectedDocKeys.Length - 1);
                    }
                }
                finally
                {
                    gvDetail.EndUpdate();
                }
            }
        }

        /// <summary>Opens a new purchase return made from this one, in its own entry window.</summary>
        private void bbiCopyToNewPurchaseReturn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Needs the new-return right. A new return is created, this return's data set is
            // imported into it with recalculation, and it opens in a separate entry window, while
            // this window stays as it is. An AppException is shown as an error message.
            if (!EndDocumentEdit())
                return;
            try
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_NEW", this))
                    return;
                PurchaseReturn to = myPurchaseReturnCommand.AddNew();
                if (to != null)
                {
                    to.ImportFromDataSet(myPurchaseReturn.DataSet, true);
                    FormPurchaseReturnCmd.StartEntryForm(to);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        // from FormPurchaseInvoiceEntry.Event.cs
        private void MasterDataBinding()
        {
            // Each binding is cleared before it is added, because SetPurchaseReturn can bind a
            // later return to the same controls. Windows Forms rejects a second binding to the
            // same property. The note is bound through Rtf and the external links through Links,
            // and the post and calculation switches below are bar items, set once, not bound.
            lookUpEdit_Branch.DataBindings.Clear();
            lookUpEdit_Branch.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "BranchCode"));
            lookUpEditCreditorCode.DataBindings.Clear();
            lookUpEditCreditorCode.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "CreditorCode"));
            textEditCreditorName.DataBindings.Clear();
            textEditCreditorName.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "CreditorName"));
            textEditInvAddr1.DataBindings.Clear();
            textEditInvAddr1.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "InvAddr1"));
            textEditInvAddr2.DataBindings.Clear();
            textEditInvAddr2.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "InvAddr2"));
            textEditInvAddr3.DataBindings.Clear();
            textEditInvAddr3.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "InvAddr3"));
            textEditInvAddr4.DataBindings.Clear();
            textEditInvAddr4.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "InvAddr4"));
            textEditDocNo.DataBindings.Clear();
            textEditDocNo.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "DocNo"));
            dateEditDocDate.DataBindings.Clear();
            dateEditDocDate.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "DocDate"));
            lookUpEditDisplayTerm.DataBindings.Clear();
            lookUpEditDisplayTerm.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "DisplayTerm"));
            lookUpEditAgent.DataBindings.Clear();
            lookUpEditAgent.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "PurchaseAgent"));
            calcEditTotal.DataBindings.Clear();
            calcEditTotal.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "TotalExTax"));
            textEditFooter1Param.DataBindings.Clear();
            textEditFooter1Param.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer1Param"));
            textEditFooter2Param.DataBindings.Clear();
            textEditFooter2Param.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer2Param"));
            textEditFooter3Param.DataBindings.Clear();
            textEditFooter3Param.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer3Param"));
            calcEditFooter1Amt.DataBindings.Clear();
            calcEditFooter1Amt.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer1Amt"));
            calcEditFooter2Amt.DataBindings.Clear();
            calcEditFooter2Amt.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer2Amt"));
            calcEditFooter3Amt.DataBindings.Clear();
            calcEditFooter3Amt.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer3Amt"));
            calcEditNetTotal.DataBindings.Clear();
            calcEditNetTotal.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "NetTotal"));
            ckEdtIsRoundAdj.DataBindings.Clear();
            ckEdtIsRoundAdj.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "IsRoundAdj"));
            calcEditRoundAdj.DataBindings.Clear();
            calcEditRoundAdj.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "RoundAdj"));
            calcEditFinalTotal.DataBindings.Clear();
            calcEditFinalTotal.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "FinalTotal"));
            calcEditLocalNetTotal.DataBindings.Clear();
            calcEditLocalNetTotal.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "LocalNetTotal"));
            calcEditCurrencyRate.DataBindings.Clear();
            calcEditCurrencyRate.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "CurrencyRate"));
            calcEditToTaxCurrencyRate.DataBindings.Clear();
            calcEditToTaxCurrencyRate.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "ToTaxCurrencyRate"));
            textEditCurrencyCode.DataBindings.Clear();
            textEditCurrencyCode.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "CurrencyCode"));
            memoEditNote.DataBindings.Clear();
            memoEditNote.DataBindings.Add(new Binding("Rtf", myPurchaseReturn.DataTableMaster, "Note"));

            mruEditDescription.DataBindings.Clear();
            mruEditDescription.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Description"));
            mruEdit_Ref.DataBindings.Clear();
            mruEdit_Ref.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Ref"));
            textEditRefDocNo.DataBindings.Clear();
            textEditRefDocNo.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "RefDocNo"));
            mruEdit_Remark1.DataBindings.Clear();
            mruEdit_Remark1.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Remark1"));
            mruEdit_Remark2.DataBindings.Clear();
            mruEdit_Remark2.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Remark2"));
            mruEdit_Remark3.DataBindings.Clear();
            mruEdit_Remark3.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Remark3"));
            mruEdit_Remark4.DataBindings.Clear();
            mruEdit_Remark4.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Remark4"));
            textEditAttention.DataBindings.Clear();
            textEditAttention.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Attention"));
            textEditPhone1.DataBindings.Clear();
            textEditPhone1.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Phone1"));
            textEditFax1.DataBindings.Clear();
            textEditFax1.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Fax1"));
            lookUpEdit_TaxTypeFooter1.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter1.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer1TaxType"));
            lookUpEdit_TaxTypeFooter2.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter2.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer2TaxType"));
            lookUpEdit_TaxTypeFooter3.DataBindings.Clear();
            lookUpEdit_TaxTypeFooter3.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer3TaxType"));
            textEditFooter1TaxRate.DataBindings.Clear();
            textEditFooter1TaxRate.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer1TaxRate"));
            textEditFooter2TaxRate.DataBindings.Clear();
            textEditFooter2TaxRate.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer2TaxRate"));
            textEditFooter3TaxRate.DataBindings.Clear();
            textEditFooter3TaxRate.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Footer3TaxRate"));
            ckEdtInclusiveTax.DataBindings.Clear();
            ckEdtInclusiveTax.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "InclusiveTax"));
            calcEditTaxableAmt.DataBindings.Clear();
            calcEditTaxableAmt.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "TaxableAmt"));
            calcEditTax.DataBindings.Clear();
            calcEditTax.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "Tax"));


            externalLinkBox1.DataBindings.Clear();
            externalLinkBox1.DataBindings.Add(new Binding("Links", myPurchaseReturn.DataTableMaster, "ExternalLink"));

            textEditSupplierInvoiceNo.DataBindings.Clear();
            textEditSupplierInvoiceNo.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "SupplierInvoiceNo"));

            // These check items are not data-bound. They show the document's values at binding
            // time, and other handlers write changes back.
            bChkItmPostToGL.Checked = myPurchaseReturn.PostToGL;
            bChkItmPostToStock.Checked = myPurchaseReturn.PostToStock;
            bChkItmCalcDiscountOnUnitPrice.Checked = myPurchaseReturn.CalcDiscountOnUnitPrice;


            lookUpEditCurrency.DataBindings.Clear();
            lookUpEditCurrency.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "CurrencyRate"));


            lookUpEdit_PurchaseLocation.DataBindings.Clear();
            lookUpEdit_PurchaseLocation.DataBindings.Add(new Binding("EditValue", myPurchaseReturn.DataTableMaster, "PurchaseLocation"));

            

            //Rounding Methond
            barChkItmWholeDocument_Ver1.Checked = myPurchaseReturn.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver1;
            // The rounding ticks are set from the document's method. The barChkItmCalcFormat
            // handler reacts to these changes, and since the value already matches, it returns
            // without asking.
            barChkItmWholeDocument_Ver2.Checked = myPurchaseReturn.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver2;
            barChkItmWholeDocument_Ver3.Checked = myPurchaseReturn.RoundingMethod == DocumentRoundingMethod.WholeDocument_Ver3;
            barChkItmLineByLine_Ver1.Checked = myPurchaseReturn.RoundingMethod == DocumentRoundingMethod.LineByLine;
            barChkItmLineByLine_Ver2.Checked = myPurchaseReturn.RoundingMethod == DocumentRoundingMethod.LineByLine_Ver2;
        }

        // from FormPurchaseInvoiceEntry.Init.cs
        private void InitTaxType()
        {
            // Shows or hides the footer tax type and rate editors according to whether the command
            // uses tax types. When it does and a display name is set, every tax caption in both
            // grids and the footer is rebuilt from that name. The inclusive-tax switch follows the
            // Inclusive access right whatever the setting.
            if (myPurchaseReturnCommand == null)
                return;
            bool useTaxType = myPurchaseReturnCommand.UseTaxType;

            //TaxType
            this.labelTaxTypeFooter1.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter1.Visible = useTaxType;

            this.labelTaxTypeFooter2.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter2.Visible = useTaxType;

            this.labelTaxTypeFooter3.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter3.Visible = useTaxType;

            //TaxRate
            this.labelTaxRateFooter1.Visible = useTaxType;
            this.textEditFooter1TaxRate.Visible = useTaxType;

            this.labelTaxRateFooter2.Visible = useTaxType;
            this.textEditFooter2TaxRate.Visible = useTaxType;

            this.labelTaxRateFooter3.Visible = useTaxType;
            this.textEditFooter3TaxRate.Visible = useTaxType;


            if (useTaxType && myPurchaseReturnCommand.TaxTypeDisplayName.Length > 0)
            {
                string TaxTypeString = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCodeDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);
                
                colTaxType.Caption = TaxTypeString;

                colTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colDetailTaxType.Caption = TaxTypeString;

                colDetailTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colDetailTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colDetailLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colDetailTaxPermitNo.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxPermitNoDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colDetailTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colDetailLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                colTaxPermitNo.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxPermitNoDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                this.labelTax.Text = myPurchaseReturnCommand.TaxTypeDisplayName;

                labelTaxTypeFooter1.Text = TaxTypeString;

                labelTaxTypeFooter2.Text = TaxTypeString;

                labelTaxTypeFooter3.Text = TaxTypeString;

                labelTaxRateFooter1.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                labelTaxRateFooter2.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                labelTaxRateFooter3.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseReturnCommand.TaxTypeDisplayName);

                labelToTaxCurrency.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyCode, myPurchaseReturnCommand.TaxTypeDisplayName);

                labelToTaxCurrencyRate.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyRate, myPurchaseReturnCommand.TaxTypeDisplayName);
            }

            this.ckEdtInclusiveTax.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Inclusive.ToString());

        }

        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void InitDelegate()
        {
            // Connects the document's grid, inquiry, confirmation, undo, numbering and serial
            // number events to this form. Each one has a matching removal in UnlinkDelegate. The
            // command-level tax transaction handler is added only if the command has none, so
            // several open entries do not stack copies of it.
            myPurchaseReturn.GridBeginUpdateEvent += new BeginGridUpdateEventHandler(GridBeginUpdate);
            myPurchaseReturn.GridEndUpdateEvent += new EndGridUpdateEventHandler(GridEndUpdate);
            myPurchaseReturn.ReloadInquiryUserControlEvent += new ReloadInquiryUserControlEventHandler(ReloadInquiryUserControl);
            myPurchaseReturn.InvalidAccountNoEvent += new InvalidAccountNoEventHandler(InvalidAccountNo);
            myPurchaseReturn.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(FormViolateCreditLimit.DefaultCreditLimitControlEvent);
            myPurchaseReturn.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(FormViolateOverdueLimit.DefaultOverdueLimitControlEvent);
            myPurchaseReturn.ErrorOccurDuringTransferEvent += new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            myPurchaseReturn.ConfimUpdatePriceBookRulesEvent += new ConfimUpdatePriceBookRulesEventHandler(ConfirmUpdateDetailByPriceBook);
            myPurchaseReturn.ConfirmOverTransferedQtyEvent += new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            myPurchaseReturn.ConfirmNotSameMainAddressEvent += new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            myPurchaseReturn.ConfirmInactiveItemCodeEvent += new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            myPurchaseReturn.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            if (!myPurchaseReturn.Command.IsConfirmChangeTaxTransFormEventExist())
            {
                myPurchaseReturn.Command.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
            }
            myPurchaseReturn.PauseUndoEvent += new PauseUndoDelegate(PauseUndo);
            myPurchaseReturn.ResumeUndoEvent += new ResumeUndo2Delegate(ResumeUndo);
            myPurchaseReturn.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myPurchaseReturn.GeneralConfirmationEvent += new GeneralConfirmationEventHandler(Confirmation);
            myPurchaseReturn.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myPurchaseReturn.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myPurchaseReturn_ShowSerialNumberEntryFormEvent);
        }

        // from FormPurchaseInvoiceEntry.Init.cs
        private void FormInitialize()
        {
            // Runs the document script's OnFormInitialize with the sender and a second argument
            // set holding the header panel, detail grid and tab control. This differs from the
            // constructor's call, so a script can tell the two apart by their parameter types.
            if (myPurchaseReturn != null)
            {
                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.FormInitializeEventArgs args = new CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn.FormInitializeEventArgs(myPurchaseReturn, this.panelHeader, this.gridControlDetail, this.tabControl1);
                myPurchaseReturn.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(System.Object), args.GetType() }, this, args);
            }
        }

        // from FormPurchaseInvoiceEntry.Init.cs
        private void LoadLocalSetting()
        {
            // A settings file that cannot be read counts as missing, and a missing file leaves the
            // designer defaults. The saved footer height is applied only while the instant-info
            // button offers to show the footer.
            PurchaseReturnSetting setting;
            try
            {
                setting = (PurchaseReturnSetting)PersistenceUtil.LoadUserSetting("FormPREntry.setting");
            }
            catch
            {
                setting = null;
            }

            if (setting != null)
            {
                this.chkedtSaveNew.Checked = setting.CheckKeepAfterSave;

                if (this.sbtnShowInstantInfo.Text == Localizer.GetString(PurchaseReturnStringId.Code_ShowFooter))
                {
                    this.panelFooter_Parent.Height = setting.InstantInfoHeight;
                }

                if (setting.MaximizeWindow)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
        }

        // from FormPurchaseInvoiceEntry.Init.cs
        private void InitFormControls()
        {
            // Links each numeric or date field to a format category: quantity, cost, currency,
            // purchase price, currency rate, percent or date. InitControls then formats every
            // matching editor and grid column at once, so a field added later needs its line here
            // before InitControls. The tooltips below are localized texts.
            FormControlUtil formUtil = new FormControlUtil(myDBSetting);
            formUtil.AddField("Rate", "Quantity");
            formUtil.AddField("LocalCharges", "Cost");
            formUtil.AddField("ForeignCharges", "Cost");
            formUtil.AddField("Duty", "Currency");
            formUtil.AddField("Qty", "Quantity");
            formUtil.AddField("SubQty", "Quantity");
            formUtil.AddField("SmallestQty", "Quantity");
            formUtil.AddField("UnitPrice", "PurchasePrice");
            formUtil.AddField("SmallestUnitPrice", "Cost");
            formUtil.AddField("DiscountAmt", "Currency");
            formUtil.AddField("SubTotal", "Currency");
            formUtil.AddField("LocalSubTotal", "Currency");
            formUtil.AddField("SubTotalExTax", "Currency");
            formUtil.AddField("SubTotalWithTax", "Currency");
            formUtil.AddField("Tax", "Currency");
            formUtil.AddField("ExTax", "Currency");
            formUtil.AddField("LocalTax", "Currency");
            formUtil.AddField("TaxCurrencyTax", "Currency");	
            formUtil.AddField("FOCQty", "Quantity");
            formUtil.AddField("LocalNetTotal", "Currency");
            formUtil.AddField("NetTotal", "Currency");
            formUtil.AddField("Outstanding", "Currency");
            formUtil.AddField("CNAmt", "Currency");
            formUtil.AddField("Footer1Amt", "Currency");
            formUtil.AddField("Footer2Amt", "Currency");
            formUtil.AddField("Footer3Amt", "Currency");
            formUtil.AddField("Footer1Param", "PurchaseFooter1Param");
            formUtil.AddField("Footer2Param", "PurchaseFooter2Param");
            formUtil.AddField("Footer3Param", "PurchaseFooter3Param");
            formUtil.AddField("Total", "Currency");
            formUtil.AddField("TotalExTax", "Currency");
            formUtil.AddField("CurrencyRate", "CurrencyRate");
            formUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");

            formUtil.AddField("DocDate", "Date");
            formUtil.AddField("DeliveryDate", "Date");

            formUtil.AddField("TaxableAmt", "Currency");
            formUtil.AddField("LocalTaxableAmt", "Currency");
            formUtil.AddField("TaxCurrencyTaxableAmt", "Currency");
            formUtil.AddField("TaxAdjustment", "Currency");
            formUtil.AddField("LocalTaxAdjustment", "Currency");

            formUtil.AddField("RoundAdj", "Currency");
            formUtil.AddField("FinalTotal", "Currency");
            formUtil.AddField("ExtraDiscountAmt", "Currency");

            formUtil.AddField("TaxRate", "Percent");
            formUtil.AddField("Footer1TaxRate", "Percent");
            formUtil.AddField("Footer2TaxRate", "Percent");
            formUtil.AddField("Footer3TaxRate", "Percent");

            formUtil.InitControls(this);


            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.ToolTip_AddDetail);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.ToolTip_InsertBefore);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.ToolTip_DeleteDetail);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.ToolTip_MoveUp);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.ToolTip_MoveDown);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.ToolTip_Undo);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.ToolTip_SelectAll);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.ToolTip_RangeSet);
            sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.ToolTip_ItemSearch);
            sbtnItemPackage.ToolTip = Localizer.GetString(BaseStringId.ToolTip_ItemPackage);
            sbtnFindCreditor.ToolTip = Localizer.GetString(BaseStringId.ToolTip_FindCreditor);
            sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.ToolTip_ShowInstantInfo);
            sbtnSave.ToolTip = Localizer.GetString(BaseStringId.ToolTip_Save);
            sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.ToolTip_SavePreview);
            sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.ToolTip_SavePrint);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.ToolTip_Cancel);
            sbtnLeftIndent.ToolTip = Localizer.GetString(BaseStringId.ToolTip_LeftIndent);
            sbtnRightIndent.ToolTip = Localizer.GetString(BaseStringId.ToolTip_RightIndent);
            sbtnFontStyle.ToolTip = Localizer.GetString(BaseStringId.ToolTip_FontStyle);
            sbtnSerialNo.ToolTip = Localizer.GetString(BaseStringId.ToolTip_SerialNo);
            sbtnDiscount.ToolTip = Localizer.GetString(BaseStringId.ToolTip_Discount);
            sbtnGroupTotal.ToolTip = Localizer.GetString(BaseStringId.ToolTip_GroupTotal);
        }

        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void SetupRemark()
        {
            // Uses the remark captions of document type "PR", so InitRemark must already have run.
            labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);

            // The menu items for remarks without MRU support are disabled to match the emptied
            // lists in InitMRUHelper (the return's remark items are 10 to 13).
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false)
            {
                barButtonItem10.Enabled = false;
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false)
            {
                barButtonItem11.Enabled = false;
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false)
            {
                barButtonItem12.Enabled = false;
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false)
            {
                barButtonItem13.Enabled = false;
            }
        }

        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void InitRemark()
        {
            // Loads the remark names of document type "PR". These give the captions and MRU
            // support used by SetupRemark, InitMRUHelper and SaveMRUHelper.
            myRemarkName = RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("PR");
        }

        // from FormPurchaseInvoiceEntry.DelegatesAndConfirmations.cs
        private void InitMRUHelper()
        {
            // Each field uses its own fixed MRU list id: the return's are 350 to 355, between the
            // invoice's (330-335), the cash purchase's (340-345) and the cancelled order's (370-375).
            myMRUHelperDescription = MRUHelper.Create(myDBSetting, 350, mruEditDescription.Properties);
            myMRUHelperRef = MRUHelper.Create(myDBSetting, 351, mruEdit_Ref.Properties);
            myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 352, mruEdit_Remark1.Properties);
            // A remark without MRU support still gets a helper, but its list is emptied, so no
            // earlier entries are offered. SaveMRUHelper then skips saving that list.
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false)
            {
                mruEdit_Remark1.Properties.Items.Clear();
            }
            myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 353, mruEdit_Remark2.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false)
            {
                mruEdit_Remark2.Properties.Items.Clear();
            }
            myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 354, mruEdit_Remark3.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false)
            {
                mruEdit_Remark3.Properties.Items.Clear();
            }
            myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 355, mruEdit_Remark4.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false)
            {
                mruEdit_Remark4.Properties.Items.Clear();
            }
        }

        // from FormPurchaseInvoiceEntry.Init.cs
        private void SetUseLookupEditToInputItemCode()
        {
            // Reads the registry setting each time. In lookup mode the item lookup is built only
            // once (while it has no columns) and attached to both grids' item code columns.
            // Otherwise the columns go back to plain text entry, and ValidatingEditor resolves
            // partial codes.
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
            if (myUseLookupEditToInputItemCode)
            {
                if (repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);
                }
                this.colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                this.colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                this.colItemCode.ColumnEdit = null;
                this.colDetailItemCode.ColumnEdit = null;
            }
        }

        // from FormPurchaseInvoiceEntry.Init.cs
        private void InitHashTables()
        {
            // Rebuilds both name sets from scratch on each call. The display set lists the code
            // columns whose cells show raw stored text, and the other set lists the check-box
            // style columns that skip the font style drawing in gvDetail_CustomDrawCell.
            myDisplayColumnsHashTable = new System.Collections.Hashtable();
            myDisplayColumnsHashTable.Add("ItemCode", "");
            myDisplayColumnsHashTable.Add("UOM", "");
            myDisplayColumnsHashTable.Add("Location", "");
            myDisplayColumnsHashTable.Add("ProjNo", "");
            myDisplayColumnsHashTable.Add("DeptNo", "");
            myDisplayColumnsHashTable.Add("BatchNo", "");

            myNoCustomDrawCellColumnsHashTable = new System.Collections.Hashtable();
            myNoCustomDrawCellColumnsHashTable.Add("FurtherDescription", "");
            myNoCustomDrawCellColumnsHashTable.Add("ForConsignment", "");
            myNoCustomDrawCellColumnsHashTable.Add("Transferable", "");
            myNoCustomDrawCellColumnsHashTable.Add("AddToSubTotal", "");
            myNoCustomDrawCellColumnsHashTable.Add("PrintOut", "");
            myNoCustomDrawCellColumnsHashTable.Add("MainItem", "");
        }

        // from FormPurchaseInvoiceEntry.Rounding.cs
        private bool SetDocDate2Form()
        {
            // The dialog starts from the document date and the current second date. On OK the
            // second date and its label are updated and true is returned; Cancel returns false and
            // leaves the document unchanged.
            using (CYDETOR.TelroNex.CommonForms.FormSetDocDate2 frm = new CYDETOR.TelroNex.CommonForms.FormSetDocDate2(this.myDBSetting, myPurchaseReturn.DocDate))
            {
                frm.DocDate2 = myPurchaseReturn.DocDate2;
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    myPurchaseReturn.DocDate2 = frm.DocDate2;
                    lblDocDate2Display.Visible = myPurchaseReturn.DocDate2.HasValue;
                    if (myPurchaseReturn.DocDate2.HasValue)
                        lblDocDate2Display.Text = Localizer.GetString(PurchaseReturnStringId.Code_DocDate2Display, ((DateTime)myPurchaseReturn.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                    return true;
                }
            }
            return false;
        }
    }
}

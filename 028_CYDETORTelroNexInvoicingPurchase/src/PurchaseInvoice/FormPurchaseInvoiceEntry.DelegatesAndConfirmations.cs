/*
 * Runs the purchase invoice entry screen's state handling: it derives which controls are enabled
 * or visible from the invoice's action, places the bottom buttons, builds the window caption,
 * shows or hides the tax currency rate panel and keeps the description, reference and remark MRU
 * lists. InitDelegate connects the invoice object's events to the handlers and confirmation
 * dialogs here, and UnlinkDelegate removes the same subscriptions. InitRemark must run before
 * SetupRemark, InitMRUHelper and SaveMRUHelper, because all three read myRemarkNameEntity. Serial
 * number requests from the invoice are posted back to the message loop. A lock flag and a key list
 * then open the entry dialogs one at a time, in order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraEditors;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    /// <summary>
    /// Summary description for FormPurchaseInvoiceEntry.
    /// </summary>
    public partial class FormPurchaseInvoiceEntry : DevExpress.XtraEditors.XtraForm
    {
        #region AutoEnableCurrencyRateControl
        /// <summary>
        /// Enables the currency rate and currency lookup together only when the document currency
        /// is not the local currency. For example, a foreign-currency invoice enables both and a
        /// local-currency invoice disables both. With no invoice loaded, nothing changes.
        /// </summary>
        private void AutoEnableCurrencyRateControl()
        {
            if (myPurchaseInvoice == null)

                return;
            
            if ((string)myPurchaseInvoice.CurrencyCode != myGeneralSetting.LocalCurrencyCode)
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
        #endregion

        #region AdjustBottomButtons
        /// <summary>
        /// Right-aligns the visible bottom buttons, walking leftward from the panel's right edge
        /// with a 4-pixel gap. The array order is therefore the right-to-left screen order. Hidden
        /// buttons are skipped and take no space, so this must run after ButtonAdjustment sets
        /// visibility, or the layout keeps gaps for hidden buttons.
        /// </summary>
        private void AdjustBottomButtons()
        {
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
            // Starts at the panel's right edge. For example, with a width of 800 and a visible
            // 75-wide sbtnCancel, Cancel goes to 721, and the next visible 75-wide button goes to
            // 642.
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
        #endregion

        #region ButtonAdjustment
        /// <summary>
        /// Derives every control's enabled, visible and read-only state from two facts: whether the
        /// invoice is being viewed, and whether the detail grid has rows. Call it again after the
        /// action changes or rows are added or removed.
        /// </summary>
        private void ButtonAdjustment()
        {
            if (myPurchaseInvoice == null) return;

            bool lbIsView = (myPurchaseInvoice.Action == Action.View);
            // Buttons that act on existing rows (delete, move, discount, landed cost, indent and
            // similar) also need this to be true, so an empty grid disables them even in edit
            // mode.
            bool lbIsGridHasData = (gvDetail.RowCount > 0);

            // Setup ReadOnly
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, lbIsView);
            // The document number is editable only outside view mode and only for users who hold
            // the INV_PURCHASE_PI_EDIT_DOCNO access right.
            textEditDocNo.Enabled = !(
                lbIsView ||
                (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_EDIT_DOCNO"))
            );

            // The post-to-GL and post-to-stock checks follow the purchase invoice system option
            // policy, and view mode overrides it.
            bChkItmPostToGL.Enabled = !(
                lbIsView ||
                (!SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.CanEditPostToGL)
            );

            bChkItmPostToStock.Enabled = !(
                lbIsView ||
                (!SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.CanEditPostToStock)
            );

            barBtnItem_ApplyAddress.Enabled = !lbIsView;
            barBtnTransferFromRQ.Enabled = !lbIsView;
            barBtnTransferFromPO.Enabled = !lbIsView;
            barBtnTransferFromGR.Enabled = !lbIsView;
            barButtonItem5.Enabled = !lbIsView;
            sbtnAddDTL.Enabled = !lbIsView;
            sbtnDeleteDTL.Enabled = !lbIsView && lbIsGridHasData;
            sbtnUp.Enabled = !lbIsView && lbIsGridHasData;
            sbtnDown.Enabled = !lbIsView && lbIsGridHasData;
            sbtnDiscount.Enabled = !lbIsView && lbIsGridHasData;
            sbtnLandedCost.Enabled = !lbIsView && lbIsGridHasData;
            sbtnGroupTotal.Enabled = !lbIsView && lbIsGridHasData; 

            bbiCopyFromOtherPurchaseInvoice.Enabled = !lbIsView;
            bbiPastEntry.Enabled = !lbIsView;
            barButtonItem3.Enabled = !lbIsView;

            barButtonItem2.Enabled = !lbIsView;
            sbtnInsertBefore.Enabled = !lbIsView && lbIsGridHasData;
            sbtnItemSearch.Enabled = !lbIsView;
            sbtnItemPackage.Enabled = !lbIsView;
            bChkItmCalcDiscountOnUnitPrice.Enabled = !lbIsView;
            // The total and tax amount editors are disabled in every mode because the invoice
            // computes these values rather than taking them from the user.
            calcEditNetTotal.Enabled = false;
            calcEditTotal.Enabled = false;
            calcEditLocalNetTotal.Enabled = false;
            calcEditTax.Enabled = false;
            calcEditTaxableAmt.Enabled = false;
            calcEditRoundAdj.Enabled = false;
            calcEditFinalTotal.Enabled = false;
            edtOutstanding.Enabled = false;
            iSetDocDate2.Enabled = !lbIsView;
            iSetTaxDate.Enabled = !lbIsView;
            calcEditToTaxCurrencyRate.Enabled = !lbIsView;
            barButtonItem17.Enabled = !lbIsView;

            // Each rounding method item is enabled only if it is not the checked one, the registry
            // allows changing the rounding method, and the form is not in view mode. The checked
            // method therefore cannot be clicked again. If the registry flag is false, every item
            // is locked.
            Boolean lbAllowRounding = CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            barChkItmWholeDocument_Ver1.Enabled = (!barChkItmWholeDocument_Ver1.Checked && lbAllowRounding) && (!lbIsView);
            barChkItmWholeDocument_Ver2.Enabled = (!barChkItmWholeDocument_Ver2.Checked && lbAllowRounding) && (!lbIsView);
            barChkItmWholeDocument_Ver3.Enabled = (!barChkItmWholeDocument_Ver3.Checked && lbAllowRounding) && (!lbIsView);
            barChkItmLineByLine_Ver1.Enabled = (!barChkItmLineByLine_Ver1.Checked && lbAllowRounding) && (!lbIsView);
            barChkItmLineByLine_Ver2.Enabled = (!barChkItmLineByLine_Ver2.Checked && lbAllowRounding) && (!lbIsView);

            sbtnLeftIndent.Enabled = !lbIsView && lbIsGridHasData;
            sbtnRightIndent.Enabled = !lbIsView && lbIsGridHasData;
            sbtnFontStyle.Enabled = !lbIsView && lbIsGridHasData;
            // This toggles visibility rather than enabled state, so the instant info button is
            // shown purely by system option, regardless of view or edit mode.
            sbtnShowInstantInfo.Visible = SystemOptionPolicy.GetOrCreate(myDBSetting).PurchaseInvoiceSystemOptionPolicy.ShowInstantInfo;
            sbtnSelectAll.Enabled = !lbIsView && lbIsGridHasData;
            // Range set additionally needs at least one selected grid row.
            sbtnRangeSet.Enabled = !lbIsView && lbIsGridHasData && gvDetail.SelectedRowsCount > 0;

            // Setup Bottom Button
            btnPreview.Visible = lbIsView;
            // View mode shows preview, print, edit, cancel-document and delete. Edit or new mode
            // shows the three save buttons instead. AdjustBottomButtons later lays out whichever
            // set is visible.
            btnPrint.Visible = lbIsView;
            sbtnEdit.Visible = lbIsView;
            sbtnCancelDoc.Visible = lbIsView;
            sbtnDelete.Visible = lbIsView;
            sbtnSave.Visible = !lbIsView;
            sbtnSavePreview.Visible = !lbIsView;
            sbtnSavePrint.Visible = !lbIsView;

            // The same button reads Close in view mode and Cancel while editing.
            if (lbIsView)
            {
                sbtnCancel.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_Close);
            }
            else
            {
                sbtnCancel.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_Cancel);
            }

            // The cancel-document button works as a toggle, so its text follows the invoice's
            // Cancelled flag, and the cancelled label is shown alongside it.
            lblCancelled.Visible = myPurchaseInvoice.Cancelled;
            if (myPurchaseInvoice.Cancelled)
                sbtnCancelDoc.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_UncancelDocument);
            else 
                sbtnCancelDoc.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_CancelDocument);
            // Record navigation is offered only while viewing.
            navigator1.Visible = lbIsView;
             
        }
        #endregion

        #region WindowCaptionAdjustment
        /// <summary>
        /// Builds the window title from the mode text, the company name with remark, the product
        /// name and the major-minor version. FormHelper.SetUniqueWindowCaption then adjusts it
        /// against this form. The document number format lookup is refreshed first, because the
        /// next-number preview below reads its text.
        /// </summary>
        private void WindowCaptionAdjustment()
        {
            if (myPurchaseInvoice == null) return;
             
            ShowDocNoFormatLookupEdit();

            try
            {
                // Setting New Window Caption
                string lsWindowMode = "";

                if (myPurchaseInvoice.Action == CYDETOR.TelroNex.Invoicing.Action.View)
                {
                    lsWindowMode = Localizer.GetString(PurchaseInvoiceStringId.Code_ViewPurchaseInvoice);
                }
                else
                {
                    if (myPurchaseInvoice.Action == CYDETOR.TelroNex.Invoicing.Action.Edit)
                    {
                        lsWindowMode = Localizer.GetString(PurchaseInvoiceStringId.Code_EditPurchaseInvoice, myPurchaseInvoice.DocNo);
                    }
                    else
                    {
                        lsWindowMode = Localizer.GetString(PurchaseInvoiceStringId.Code_NewPurchaseInvoice);
                        // A new invoice still holding the "<<New>>" placeholder shows the next
                        // possible number for document type "PI", using the selected format and
                        // the document date. A typed number is shown in brackets instead; for
                        // example, mode text X and number ABC give "X - [ABC]".
                        if ((string)myPurchaseInvoice.DocNo == "<<New>>")
                        {
                            CYDETOR.TelroNex.Document.Document lDocument = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                            lsWindowMode = Localizer.GetString(PurchaseInvoiceStringId.Code_NextPossibleNo, lsWindowMode, lDocument.GetDocumentNo("PI", luEdtDocNoFormat.Text, myPurchaseInvoice.DocDate));
                        }
                        else
                        {
                            lsWindowMode = string.Format("{0} - [{1}]", lsWindowMode, myPurchaseInvoice.DocNo);
                        }
                    }
                }

                // For example, mode text M, company C, product P and version V give "M - C - P
                // (Ver: V)".
                lsWindowMode = String.Format("{0} - {1} - {2} (Ver: {3})", lsWindowMode, myPurchaseInvoice.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
                this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(lsWindowMode, this);
            }
            catch (AppException exc)
            {
                // An AppException from number generation or caption building is only shown as an
                // error. this.Text is not assigned in that case, so the previous caption stays.
                AppMessage.ShowErrorMessage(exc.Message);
            }
        }
        #endregion

        #region ToTaxCurrencyRateAdjustment
        /// <summary>
        /// Decides whether the to-tax currency rate panel is shown and whether its rate can be
        /// edited. The command object is read here, so this returns early until the command exists.
        /// </summary>
        private void ToTaxCurrencyRateAdjustment()
        {
            if (myPurchaseInvoiceCommand == null) return;

            // True for the express edition, for POS stock licensed without the purchase module, or
            // for users who hold SYS_BHV_VIEW_COST. Otherwise the panel is hidden.
            bool isMoreThanStandardPOS =

                (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has) ||
                ((CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable &&
                 !CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable)) ||
                 myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");

            // While instant info is shown, the panel is hidden regardless of licensing.
            if (!myIsInstantInfoShown && isMoreThanStandardPOS)
            {
                // Visible in two cases: a different GST currency rate is allowed and the command
                // uses tax types under multi-currency, or advanced currency is licensed and the
                // tax base currency is not the local currency.
                panelToTaxCurrencyRate.Visible =
                (myAllowDifferentGSTCurrencyRate &&
                myPurchaseInvoiceCommand.UseTaxType && CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable) ||
                (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable &&
                  myPurchaseInvoiceCommand.TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode);

                // When the tax base currency equals the invoice currency, the rate is shown but
                // read-only.
                calcEditToTaxCurrencyRate.Properties.ReadOnly = (myPurchaseInvoiceCommand.TaxBaseCurrencyCode == (string)myPurchaseInvoice.CurrencyCode);
            }
            else
            {
                panelToTaxCurrencyRate.Visible = false;
            }
        }
        #endregion

        #region MRU Helper
        /// <summary>
        /// Creates one MRU helper per text editor, each bound to its editor's properties under its
        /// own numeric id. Remark helpers are created for all four remarks. For remarks whose
        /// setting does not support MRU, the dropdown items are cleared so no history is offered.
        /// InitRemark must have run first.
        /// </summary>
        private void InitMRUHelper()
        {
            myMRUHelperDescription = MRUHelper.Create(myDBSetting, 330, mruEditDescription.Properties);
            myMRUHelperRef = MRUHelper.Create(myDBSetting, 331, mruEdit_Ref.Properties);
            myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 332, mruEdit_Remark1.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false)
            {
                mruEdit_Remark1.Properties.Items.Clear();
            }
            myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 333, mruEdit_Remark2.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false)
            {
                mruEdit_Remark2.Properties.Items.Clear();
            }
            myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 334, mruEdit_Remark3.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false)
            {
                mruEdit_Remark3.Properties.Items.Clear();
            }
            myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 335, mruEdit_Remark4.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false)
            {
                mruEdit_Remark4.Properties.Items.Clear();
            }
        }

        /// <summary>
        /// Description and reference helpers are saved without a null check, so InitMRUHelper must
        /// have run before this. Each remark helper is saved only when that remark supports MRU and
        /// its helper exists.
        /// </summary>
        private void SaveMRUHelper()
        {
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
        #endregion

        #region Invoice Command Event Handler

        #region Init and Unlink Delegate
        /// <summary>
        /// Subscribes this form's handlers, plus shared static dialogs such as credit limit,
        /// overdue limit, over-transfer and serial mismatch, to the invoice's events. The invoice
        /// raises these events to ask for confirmations or UI updates. myPurchaseInvoice must be
        /// set before calling.
        /// </summary>
        private void InitDelegate()
        {
            myPurchaseInvoice.GridBeginUpdateEvent += new BeginGridUpdateEventHandler(GridBeginUpdate);
            myPurchaseInvoice.GridEndUpdateEvent += new EndGridUpdateEventHandler(GridEndUpdate);
            myPurchaseInvoice.ReloadInquiryUserControlEvent += new ReloadInquiryUserControlEventHandler(ReloadInquiryUserControl);
            myPurchaseInvoice.InvalidAccountNoEvent += new InvalidAccountNoEventHandler(InvalidAccountNo);
            myPurchaseInvoice.ConfirmChangeEvent += new ConfirmChangeEventHandler(ConfirmChange);
            myPurchaseInvoice.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(FormViolateCreditLimit.DefaultCreditLimitControlEvent);
            myPurchaseInvoice.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(FormViolateOverdueLimit.DefaultOverdueLimitControlEvent);
            myPurchaseInvoice.ErrorOccurDuringTransferEvent += new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            myPurchaseInvoice.ConfimUpdatePriceBookRulesEvent += new ConfimUpdatePriceBookRulesEventHandler(ConfirmUpdateDetailByPriceBook);
            myPurchaseInvoice.ConfirmOverTransferedQtyEvent += new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            myPurchaseInvoice.ConfirmOverPaymentEvent += new ConfirmOverPaymentEventHandler(ConfirmOverPayment);
            myPurchaseInvoice.OpenPurchaseInvoicePaymentEvent += new OpenPurchasePaymentWindowDelegate(ShowPaymentScreen);
            myPurchaseInvoice.ConfirmNotSameMainAddressEvent += new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            myPurchaseInvoice.ConfirmInactiveItemCodeEvent += new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            myPurchaseInvoice.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            // The tax transaction confirmation is attached to the Command only when no handler
            // exists yet, so repeated InitDelegate calls attach it at most once through this path.
            if (!myPurchaseInvoice.Command.IsConfirmChangeTaxTransFormEventExist())
            {
                myPurchaseInvoice.Command.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
            }
            myPurchaseInvoice.PauseUndoEvent += new PauseUndoDelegate(PauseUndo);
            myPurchaseInvoice.ResumeUndoEvent += new ResumeUndo2Delegate(ResumeUndo);
            myPurchaseInvoice.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myPurchaseInvoice.GeneralConfirmationEvent += new GeneralConfirmationEventHandler(Confirmation);
            myPurchaseInvoice.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myPurchaseInvoice.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myPurchaseInvoice_ShowSerialNumberEntryFormEvent);
        }

        /// <summary>
        /// Detaches the handlers attached by InitDelegate. Removing a new delegate instance works
        /// because delegates compare equal by target and method. Call this before replacing
        /// myPurchaseInvoice or closing the form; otherwise the old invoice keeps raising events
        /// into this form.
        /// </summary>
        private void UnlinkDelegate()
        {
            myPurchaseInvoice.GridBeginUpdateEvent -= new BeginGridUpdateEventHandler(GridBeginUpdate);
            myPurchaseInvoice.GridEndUpdateEvent -= new EndGridUpdateEventHandler(GridEndUpdate);
            myPurchaseInvoice.ReloadInquiryUserControlEvent -= new ReloadInquiryUserControlEventHandler(ReloadInquiryUserControl);
            myPurchaseInvoice.InvalidAccountNoEvent -= new InvalidAccountNoEventHandler(InvalidAccountNo);
            myPurchaseInvoice.ConfirmChangeEvent -= new ConfirmChangeEventHandler(ConfirmChange);
            myPurchaseInvoice.ViolateCreditLimitEvent -= new ViolateCreditLimitEventHandler(FormViolateCreditLimit.DefaultCreditLimitControlEvent);
            myPurchaseInvoice.ViolateOverdueLimitEvent -= new ViolateOverdueLimitEventHandler(FormViolateOverdueLimit.DefaultOverdueLimitControlEvent);
            myPurchaseInvoice.ErrorOccurDuringTransferEvent -= new ShowMessageEventHandler(DisplayErrorMsgFromTransfer);
            myPurchaseInvoice.ConfimUpdatePriceBookRulesEvent -= new ConfimUpdatePriceBookRulesEventHandler(ConfirmUpdateDetailByPriceBook);
            myPurchaseInvoice.ConfirmOverTransferedQtyEvent -= new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            myPurchaseInvoice.ConfirmOverPaymentEvent -= new ConfirmOverPaymentEventHandler(ConfirmOverPayment);
            myPurchaseInvoice.OpenPurchaseInvoicePaymentEvent -= new OpenPurchasePaymentWindowDelegate(ShowPaymentScreen);
            myPurchaseInvoice.ConfirmNotSameMainAddressEvent -= new ConfirmNotSameAddressEventHandler(ConfirmNotSameMainAddress);
            myPurchaseInvoice.ConfirmInactiveItemCodeEvent -= new ConfirmInactiveItemCodeEventHandler(ConfirmInactiveItemCode);
            myPurchaseInvoice.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
            myPurchaseInvoice.PauseUndoEvent -= new PauseUndoDelegate(PauseUndo);
            myPurchaseInvoice.ResumeUndoEvent -= new ResumeUndo2Delegate(ResumeUndo);
            myPurchaseInvoice.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
            myPurchaseInvoice.GeneralConfirmationEvent -= new GeneralConfirmationEventHandler(Confirmation);
            myPurchaseInvoice.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myPurchaseInvoice.ShowSerialNumberEntryFormEvent -= new ShowSerialNumberEntryFormEventHandler(myPurchaseInvoice_ShowSerialNumberEntryFormEvent);
        }

        #endregion

        #region Init Remark data
        /// <summary>
        /// Loads the remark settings for document type "PI". SetupRemark, InitMRUHelper and
        /// SaveMRUHelper all depend on myRemarkNameEntity being set here.
        /// </summary>
        private void InitRemark()
        {
            myRemarkName = RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("PI");
        }
        #endregion

        #region Setup Remark Name
        /// <summary>
        /// Labels the four remark editors with their configured names. Bar items 12 to 15 pair with
        /// remarks 1 to 4, and each is disabled when its remark does not support MRU.
        /// </summary>
        private void SetupRemark()
        {
            labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);

            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false)
            {
                barButtonItem12.Enabled = false;
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false)
            {
                barButtonItem13.Enabled = false;
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false)
            {
                barButtonItem14.Enabled = false;
            }
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false)
            {
                barButtonItem15.Enabled = false;
            }
        }
        #endregion

        #region Serial Number Entry
        /// <summary>
        /// The detail key travels as the argument of the posted call, so the queued handler still
        /// knows which row to open.
        /// </summary>
        private void myPurchaseInvoice_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            // Should use BeginInvoke in order to show form after BE changed grid row.
            this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKey);
        }

        /// <summary>
        /// Opens serial number entry for one detail key at a time. ShowDialog keeps pumping
        /// messages, so new posted requests can arrive while a dialog is open; the lock flag makes
        /// them join mySerialNumDtlKeyList, with duplicates dropped. For example, if keys 11 and 12
        /// arrive while key 10's dialog is open, the list becomes [11, 12]. Key 11 is posted after
        /// 10 finishes, and 12 is posted after 11.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            if (!myLockSerialNumFormEvent)
            {
                myLockSerialNumFormEvent = true;
                // Looks up the key in the detail table first, then in the package detail table,
                // because either can own the row.
                DataRow drDetail = myPurchaseInvoice.DataTableDetail.Rows.Find(dtlKey);

                if (drDetail == null)
                {
                    drDetail = myPurchaseInvoice.DataTablePackageDetail.Rows.Find(dtlKey);
                }

                if (drDetail != null)
                {
                    //for developer to override before prompt serial number entry
                    BeforePromptSerialNumberEntryEventArgs args = new BeforePromptSerialNumberEntryEventArgs(this, myPurchaseInvoice, dtlKey);
                    // Runs the hook on both the form's script object and the invoice's script
                    // object. Either script can set Handled to suppress the dialog.
                    myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { args.GetType() }, new object[] { args });
                    myPurchaseInvoice.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { args.GetType() }, new object[] { args });

                    // Rows transferred from a goods received note with a non-empty full transfer
                    // option get no dialog, and nothing opens before the start date.
                    if (!args.Handled && !this.myIsBeforeStartDate)
                    {
                        if (string.Compare(drDetail["FromDocType"].ToString(), "GR") != 0 ||
                            drDetail["FullTransferOption"].ToString().Trim().Length == 0)
                        {
                            ShowSerialNumberEntryForm(drDetail);
                        }
                    }
                }
                if (mySerialNumDtlKeyList.Count > 0)
                {
                    long lngKey = mySerialNumDtlKeyList[0];

                    // The first queued key is removed, then posted, so the queue is processed in
                    // arrival order.
                    mySerialNumDtlKeyList.Remove(lngKey);

                    this.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), lngKey);

                }
                // The lock is released before the posted call can run, because BeginInvoke only
                // executes once this handler returns to the message loop.
                myLockSerialNumFormEvent = false;
            }
            else
            {
                if (!mySerialNumDtlKeyList.Contains(dtlKey))
                {
                    mySerialNumDtlKeyList.Add(dtlKey);
                }
            }
        }

        /// <summary>
        /// Picks the plain serial number entry form or the transfer form. Afterwards, in new or
        /// edit mode, it writes the quantity and the serial number memo back to the row.
        /// </summary>
        private void ShowSerialNumberEntryForm(DataRow dr)
        {
            if (dr == null) return;
            // System.Convert.ToInt64 on a decimal rounds to the nearest whole number, with halves
            // going to the even number, so a SmallestQty of 2.5 becomes 2.
            long lngSmallestQty = System.Convert.ToInt64(CYDETOR.Data.Convert.ToDecimal(dr["SmallestQty"]));
            long lngDtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
            DBInt64 lngFromDocDtlKey = CYDETOR.Data.Convert.ToDBInt64(dr["FromDocDtlKey"]);
            string strFromDocType = dr["FromDocType"].ToString();
            bool lbNeedToUpdate = true;
            bool lbIsPositive = true;
            bool lbPostToStock = true;
            if (strFromDocType == "GR")
            {
                // Reads PostToStock from the goods received note header that owns the source
                // detail. A null result keeps the default of true.
                object vsPostToStock = myDBSetting.ExecuteScalar(@"Select PostToStock From GR Where DocKey = (Select DocKey From GRDTL Where DtlKey=?)", CYDETOR.Data.Convert.ToInt64(dr["FromDocDtlKey"]));
                if (vsPostToStock != null)
                {
                    lbPostToStock = CYDETOR.Data.Convert.TextToBoolean(vsPostToStock);
                }
            }

            // The transfer form is used only when the row has a source detail key, comes from a
            // goods received note, and that note posted to stock. Every other row gets the plain
            // entry form.
            if (!lngFromDocDtlKey.HasValue || strFromDocType != "GR" || !lbPostToStock)
            {
                using (CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntry frmSerialNoEnty = 
                    new CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntry(myDBSetting, "PI", myPurchaseInvoice.DocKey, 
                                                                          lngDtlKey, myPurchaseInvoice.DataTableSerialNo, 
                                                                          dr["BatchNo"].ToString(), dr["ItemCode"].ToString(), 
                                                                          dr["Description"].ToString(), lngSmallestQty, 
                                                                          myPurchaseInvoice.Action == Action.View, myPurchaseInvoice.DataTableDetail, myPurchaseInvoice.DataTablePackageDetail))
                {
                    frmSerialNoEnty.ShowDialog(this);
                    // The dialog reports whether the quantity should follow the serial count, and
                    // whether that count is positive.
                    lbNeedToUpdate = frmSerialNoEnty.NeedToUpdateQty;
                    lbIsPositive = frmSerialNoEnty.QtyIsPostive;
                }
            }
            else
            {
                using (CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntryForTransfer frmSerialNoEnty =
                    new CYDETOR.TelroNex.SerialNumber2.FormSerialNumberEntryForTransfer(myDBSetting, "PI", myPurchaseInvoice.DocKey,
                                                                          lngDtlKey, dr["ItemCode"].ToString(),
                                                                          dr["Description"].ToString(), lngSmallestQty, myPurchaseInvoice.DataTableSerialNo,
                                                                          myPurchaseInvoice.Action == Action.View, (long)lngFromDocDtlKey, Localizer.GetString(PurchaseInvoiceStringId.SNTransferFromGoodsReceivedNote)
                    ))
                {
                    frmSerialNoEnty.ShowDialog(this);
                    lbNeedToUpdate = frmSerialNoEnty.NeedToUpdateQty;
                    lbIsPositive = frmSerialNoEnty.QtyIsPostive;
                }
            }


            //set the qty = result of serial number entry
            if (myPurchaseInvoice.Action == Action.New || myPurchaseInvoice.Action == Action.Edit)
            {
                // The quantity is the serial number count divided by the row's unit rate, and it
                // is negated when the dialog reports a non-positive direction. For example, 12
                // serial numbers at rate 6 give 2, or -2.
                if (lbNeedToUpdate)
                {
                    long lngSerialNoCount = myPurchaseInvoice.GetSerialNumberCount(lngDtlKey);
                    if (!lbIsPositive)
                    {
                        lngSerialNoCount = -lngSerialNoCount;
                    }
                    Decimal dRate = CYDETOR.Data.Convert.ToDecimal(dr["Rate"]);
                    // SubQty is set to the same rounded value as Qty.
                    dr["Qty"] = myDecimalSetting.RoundQuantity((decimal)lngSerialNoCount / dRate);
                    dr["SubQty"] = myDecimalSetting.RoundQuantity((decimal)lngSerialNoCount / dRate);
                }

                // The memo of serial numbers is regenerated even when the quantity is left
                // unchanged, so the row's list matches the serial table after any edit.
                dr["SerialNoList"] = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GenerateSNMemoString(myPurchaseInvoice.DataTableSerialNo, lngDtlKey);
            }
        }

        /// <summary>
        /// The serial number button is shown only when the invoice posts to stock, serial numbers
        /// are enabled, the item has serial numbers, and the date is not before the start date.
        /// </summary>
        private void ToggleSerialNumberButtonVisibility(String itemCode)
        {
            sbtnSerialNo.Visible = this.myPurchaseInvoice.PostToStock && myIsSerialNoEnable && InvoicingHelper.HasSerialNo(myDBSetting, itemCode) && !this.myIsBeforeStartDate;
        }
        #endregion

        #region General Confirmation
        /// <summary>
        /// Handles GeneralConfirmationEvent. The invoice supplies the message text and receives the
        /// user's yes/no answer.
        /// </summary>
        private Boolean Confirmation(String msg)
        {
            return AppMessage.ShowConfirmMessage(msg);
        }
        #endregion

        #region Confirm Different Main Address
        /// <summary>
        /// Handles ConfirmNotSameMainAddressEvent, returning whether the user accepts an address
        /// that differs from the main address.
        /// </summary>
        private bool ConfirmNotSameMainAddress()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_PurchaseInvoiceAddressNotSame));
        }
        #endregion

        #region Confirm Inactive Item Code
        /// <summary>
        /// The invoice passes the inactive item codes as one string, which is inserted into the
        /// localized message.
        /// </summary>
        private bool ConfirmInactiveItemCode(String list)
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_InactiveItemCode, list));
        }
        #endregion

        #region Confirm Apply Default Tax Code
        /// <summary>
        /// Handles ConfirmApplyDefaultTaxCodeEvent. The answer tells the invoice whether to apply
        /// the default tax code logic.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_ApplyDefaultTaxLogic));
        }
        #endregion

        #region Confirm Update Unit Price And Discount
        /// <summary>
        /// Handles ConfimUpdatePriceBookRulesEvent. A yes lets the invoice update detail unit
        /// prices and discounts from the price book.
        /// </summary>
        private bool ConfirmUpdateDetailByPriceBook()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_UpdateUnitPriceAndDiscount));
        }
        #endregion


        #endregion
    }
}

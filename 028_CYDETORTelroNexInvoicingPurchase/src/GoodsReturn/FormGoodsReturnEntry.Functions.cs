/*
 * Part of the goods return entry form that sets up and adjusts its screen. It lays out the footer,
 * total and currency panels according to access rights and license modules, switches buttons and
 * editors between view and edit states, and builds the window caption. It also subscribes the form
 * to the document's events, fills the MRU lists and remark labels, and opens serial-number dialogs
 * one at a time. Most methods read the shared fields myGoodsReturn, myGoodsReturnCommand and
 * myRemarkNameEntity, so these must be set first. InitRemark must run before SetupRemark,
 * InitMRUHelper and SaveMRUHelper, and each InitDelegate needs a matching UnlinkDelegate on the
 * same document object.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn;
using CYDETOR.TelroNex.WinForms;
using DevExpress.XtraReports.UI;
using CYDETOR.Localization;

using CYDETOR.TelroNex.SerialNumber2;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
    public partial class FormGoodsReturnEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Adjust ui controller

        /// <summary>
        /// Lines up the three footer rows in columns. If the user may view cost or the express
        /// edition is licensed, it loads footer definitions 1 to 3 and places the parameter boxes
        /// and captions to the left of the leftmost parameter caption. Otherwise it hides all three
        /// footers. In both cases it then places the tax rate and tax type columns further left.
        /// Example: parameter captions at X 300, 280 and 310 give 280; with an 80-pixel box the
        /// boxes go to X 200, and a 60-pixel caption goes to X 140.
        /// </summary>
        private void FooterAdjustment()
        {
            int minXPos;

            if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has == true)
            {
                // Footer1
                Footer footer1 = Footer.CreateFooter(myDBSetting);
                // One Footer object is reloaded for each index, so each row's properties must be
                // copied before the next LoadPurchaseFooter call replaces them.
                footer1.LoadPurchaseFooter(1);
                this.textEditFooter1Param.Visible = footer1.ParamVisible;
                this.labelCaptionFooter1.Text = footer1.Caption;
                this.labelParamCaption1.Text = footer1.ParamCaption;
                this.panelFooter1.Visible = footer1.Enable;

                // Footer2
                footer1.LoadPurchaseFooter(2);
                this.textEditFooter2Param.Visible = footer1.ParamVisible;
                this.labelCaptionFooter2.Text = footer1.Caption;
                this.labelParamCaption2.Text = footer1.ParamCaption;
                this.panelFooter2.Visible = footer1.Enable;

                // Footer3
                footer1.LoadPurchaseFooter(3);
                this.textEditFooter3Param.Visible = footer1.ParamVisible;
                this.labelCaptionFooter3.Text = footer1.Caption;
                this.labelParamCaption3.Text = footer1.ParamCaption;
                this.panelFooter3.Visible = footer1.Enable;

                // Visibility is set above because the height calculation counts only visible
                // panels.
                FooterHeightAdjustment();

                // The nested comparisons pick the smallest X of the three parameter captions,
                // which is the left edge the columns are aligned to.
                if (this.labelParamCaption1.Location.X <= this.labelParamCaption2.Location.X)
                {
                    if (this.labelParamCaption1.Location.X <= this.labelParamCaption3.Location.X)
                        minXPos = this.labelParamCaption1.Location.X;
                    else
                        minXPos = this.labelParamCaption3.Location.X;
                }
                else
                {
                    if (this.labelParamCaption2.Location.X <= this.labelParamCaption3.Location.X)
                        minXPos = this.labelParamCaption2.Location.X;
                    else
                        minXPos = this.labelParamCaption3.Location.X;
                }

                // The first box's width is used for all three rows, and Y is 0 inside each
                // control's container.
                minXPos = minXPos - this.textEditFooter1Param.Size.Width;
                this.textEditFooter1Param.Location = new Point(minXPos, 0);
                this.textEditFooter2Param.Location = new Point(minXPos, 0);
                this.textEditFooter3Param.Location = new Point(minXPos, 0);

                this.labelCaptionFooter1.Location = new Point(minXPos - this.labelCaptionFooter1.Size.Width, 0);
                this.labelCaptionFooter2.Location = new Point(minXPos - this.labelCaptionFooter2.Size.Width, 0);
                this.labelCaptionFooter3.Location = new Point(minXPos - this.labelCaptionFooter3.Size.Width, 0);
            }
            else
            {
                // Without cost access or the express edition, no purchase footer is shown, and the
                // panel height is recalculated without them.
                this.panelFooter1.Visible = false;
                this.panelFooter2.Visible = false;
                this.panelFooter3.Visible = false;
                FooterHeightAdjustment();
            }

            // This runs in both branches and aligns the tax rate column to the left of the
            // leftmost footer caption label, using whatever positions those labels have at that
            // moment.
            if (this.labelCaptionFooter1.Location.X <= this.labelCaptionFooter2.Location.X)
            {
                if (this.labelCaptionFooter1.Location.X <= this.labelCaptionFooter3.Location.X)
                    minXPos = this.labelCaptionFooter1.Location.X;
                else
                    minXPos = this.labelCaptionFooter3.Location.X;
            }
            else
            {
                if (this.labelCaptionFooter2.Location.X <= this.labelCaptionFooter3.Location.X)
                    minXPos = this.labelCaptionFooter2.Location.X;
                else
                    minXPos = this.labelCaptionFooter3.Location.X;
            }

            // The footer 1 tax rate box sets the width for all three tax rate boxes, and each tax
            // rate label then sits just left of them.
            minXPos = minXPos - this.textEditFooter1TaxRate.Size.Width;
            this.textEditFooter1TaxRate.Location = new Point(minXPos, 0);
            this.textEditFooter2TaxRate.Location = new Point(minXPos, 0);
            this.textEditFooter3TaxRate.Location = new Point(minXPos, 0);

            this.labelTaxRateFooter1.Location = new Point(minXPos - this.labelTaxRateFooter1.Size.Width, 0);
            this.labelTaxRateFooter2.Location = new Point(minXPos - this.labelTaxRateFooter2.Size.Width, 0);
            this.labelTaxRateFooter3.Location = new Point(minXPos - this.labelTaxRateFooter3.Size.Width, 0);

            if (this.labelTaxRateFooter1.Location.X <= this.labelTaxRateFooter2.Location.X)
            {
                if (this.labelTaxRateFooter1.Location.X <= this.labelTaxRateFooter3.Location.X)
                    minXPos = this.labelTaxRateFooter1.Location.X;
                else
                    minXPos = this.labelTaxRateFooter3.Location.X;
            }
            else
            {
                if (this.labelTaxRateFooter2.Location.X <= this.labelTaxRateFooter3.Location.X)
                    minXPos = this.labelTaxRateFooter2.Location.X;
                else
                    minXPos = this.labelTaxRateFooter3.Location.X;
            }

            // The same leftward step is repeated once more. The tax type column uses the width of
            // the footer 3 lookup and is placed left of the leftmost tax rate label.
            minXPos = minXPos - this.lookUpEdit_TaxTypeFooter3.Size.Width;
            this.lookUpEdit_TaxTypeFooter1.Location = new Point(minXPos, 0);
            this.lookUpEdit_TaxTypeFooter2.Location = new Point(minXPos, 0);
            this.lookUpEdit_TaxTypeFooter3.Location = new Point(minXPos, 0);

            this.labelTaxTypeFooter1.Location = new Point(minXPos - this.labelTaxTypeFooter1.Size.Width, 0);
            this.labelTaxTypeFooter2.Location = new Point(minXPos - this.labelTaxTypeFooter2.Size.Width, 0);
            this.labelTaxTypeFooter3.Location = new Point(minXPos - this.labelTaxTypeFooter3.Size.Width, 0);

            // The currency editors are enabled or disabled again at the end of the layout.
            AutoEnableCurrencyRateControl();
        }

        /// <summary>
        /// Sizes the footer container to the sum of its visible panels. It does nothing until both
        /// the document and its command exist and the form is visible, so early calls leave the
        /// height unchanged. The currency-rate panel is not added to the sum; it only sets a
        /// minimum. Example: total 24 plus footer 1 at 22 gives 46, a visible 60-pixel rate panel
        /// raises that to 60, and the container gets 62.
        /// </summary>
        private void FooterHeightAdjustment()
        {
            if (myGoodsReturn == null)
                return;

            if (myGoodsReturnCommand == null)
                return;

            if (this.Visible == false)
                return;

            int totalHeight = 0;
            if (this.panelTotal.Visible == true) totalHeight += this.panelTotal.Height;
            if (this.panelFooter1.Visible == true) totalHeight += this.panelFooter1.Height;
            if (this.panelFooter2.Visible == true) totalHeight += this.panelFooter2.Height;
            if (this.panelFooter3.Visible == true) totalHeight += this.panelFooter3.Height;
            if (this.panelFooter4_Tax.Visible == true) totalHeight += this.panelFooter4_Tax.Height;
            if (this.panelNetTotal.Visible == true) totalHeight += this.panelNetTotal.Height;
            if (this.panelToTaxCurrencyRate.Visible == true && totalHeight < this.panelToTaxCurrencyRate.Height)
                totalHeight = this.panelToTaxCurrencyRate.Height;

            // Two extra pixels are added on top of the computed height.
            this.panelFooter_Parent.Height = totalHeight + 2;
        }

        /// <summary>
        /// The currency rate and currency lookup can be edited only when the document currency
        /// differs from the local currency. With a null document the current state is left
        /// unchanged.
        /// </summary>
        private void AutoEnableCurrencyRateControl()
        {
            if (myGoodsReturn == null)
                return;

            if (myGoodsReturn.CurrencyCode != myGeneralSetting.LocalCurrencyCode)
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

        /// <summary>
        /// Packs the visible bottom buttons from the panel's right edge toward the left with a
        /// 4-pixel gap, in array order, so Cancel ends up rightmost. Hidden buttons are skipped and
        /// leave no gap. Example: on an 800-pixel panel, a 75-pixel Cancel gets Left 721 and the
        /// next 75-pixel button gets 642. Call this after button visibility changes.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] controls = new Control[]{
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
            int currentWidth = panelBottom.Width;
            foreach (Control control in controls)
            {
                if (control.Visible == true)
                {
                    currentWidth -= control.Width;
                    currentWidth -= 4;
                    control.Left = currentWidth;
                }
            }
        }

        /// <summary>
        /// Applies view or edit state to the whole form. SetReadOnly first covers every control,
        /// and the lines after it override single items, so they must stay after that call. Buttons
        /// that act on detail rows also need at least one grid row.
        /// </summary>
        private void ButtonAdjustment()
        {
            if (myGoodsReturn == null)
                return;

            bool viewMode = myGoodsReturn.Action == Action.View;
            bool DetailIsNull = (gvDetail.RowCount <= 0);

            //Control
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, viewMode);
            textEditDocNo.Enabled = !viewMode && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_EDIT_DOCNO");
            bChkItmPostToStock.Enabled = !viewMode && SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReturnSystemOptionPolicy.CanEditPostToStock;
            barBtnItem_ApplyAddress.Enabled = !viewMode;
            barButtonItem5.Enabled = !viewMode;
            barBtnTransferFromGR.Enabled = !viewMode;
            barButtonItem3.Enabled = !viewMode;
            barButtonItem2.Enabled = !viewMode;
            bChkItmCalcDiscountOnUnitPrice.Enabled = !viewMode;
            // The total, net total, tax and taxable amount editors are disabled in every mode,
            // because they only display results.
            calcEditNetTotal.Enabled = false;
            calcEditTotal.Enabled = false;
            calcEditLocalNetTotal.Enabled = false;
            calcEditTax.Enabled = false;
            calcEditTaxableAmt.Enabled = false;
            calcEditToTaxCurrencyRate.Enabled = !viewMode;

            // This registry flag is read on each call. The rounding option that is already checked
            // is disabled, so only the other methods can be chosen, and only when changes are
            // allowed and the form is not in view mode.
            bool allowChangeWholeDocRoundingMethod = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            barChkItmWholeDocument_Ver1.Enabled = !barChkItmWholeDocument_Ver1.Checked && allowChangeWholeDocRoundingMethod && !viewMode;
            barChkItmWholeDocument_Ver2.Enabled = !barChkItmWholeDocument_Ver2.Checked && allowChangeWholeDocRoundingMethod && !viewMode;
            barChkItmWholeDocument_Ver3.Enabled = !barChkItmWholeDocument_Ver3.Checked && allowChangeWholeDocRoundingMethod && !viewMode;
            barChkItmLineByLine_Ver1.Enabled = !barChkItmLineByLine_Ver1.Checked && allowChangeWholeDocRoundingMethod && !viewMode;
            barChkItmLineByLine_Ver2.Enabled = !barChkItmLineByLine_Ver2.Checked && allowChangeWholeDocRoundingMethod && !viewMode;

            sbtnDeleteDTL.Enabled = (!(viewMode)) && !(DetailIsNull);
            sbtnLeftIndent.Enabled = (!(viewMode)) && !(DetailIsNull);
            sbtnRightIndent.Enabled = (!(viewMode)) && !(DetailIsNull);
            sbtnFontStyle.Enabled = (!(viewMode)) && !(DetailIsNull);

            //Button
            btnPreview.Visible = viewMode;
            btnPrint.Visible = viewMode;
            sbtnEdit.Visible = viewMode;
            sbtnCancelDoc.Visible = viewMode;
            sbtnDelete.Visible = viewMode;

            sbtnSave.Visible = !viewMode;
            sbtnSavePreview.Visible = !viewMode;
            sbtnSavePrint.Visible = !viewMode;

            if (viewMode)
                this.sbtnCancel.Text = Localizer.GetString(GoodsReturnStringId.Code_Close);
            else
                this.sbtnCancel.Text = Localizer.GetString(GoodsReturnStringId.Code_Cancel);

            // A cancelled document shows the cancelled label, and the cancel-document button text
            // switches to uncancel.
            lblCancelled.Visible = myGoodsReturn.Cancelled;
            
            if (myGoodsReturn.Cancelled == true)
            {
                this.sbtnCancelDoc.Text = Localizer.GetString(GoodsReturnStringId.Code_UncancelDocument);
            }
            else
            {
                this.sbtnCancelDoc.Text = Localizer.GetString(GoodsReturnStringId.Code_CancelDocument);
            }

            // The record navigator is shown only in view mode.
            navigator1.Visible = viewMode;
        }

        /// <summary>
        /// Builds the window title from the action, the document number (or a preview of the next
        /// number), the company name and the product name and version. FormHelper then makes the
        /// title unique among windows. An AppException raised while building it is shown as an
        /// error message and not rethrown.
        /// </summary>
        private void WindowCaptionAdjustment()
        {
            if (myGoodsReturn == null)
                return;

            // This runs before the format lookup's Text is read for the next-number preview below.
            ShowDocNoFormatLookupEdit();

            try
            {
                string windowCaption = "";
                if (myGoodsReturn.Action == Action.View)
                {
                    windowCaption = Localizer.GetString(GoodsReturnStringId.Code_ViewGoodsReturn);
                }
                else if (myGoodsReturn.Action == Action.Edit)
                {
                    windowCaption = Localizer.GetString(GoodsReturnStringId.Code_EditGoodsReturn);
                }
                else
                {
                    windowCaption = Localizer.GetString(GoodsReturnStringId.Code_NewGoodsReturn);
                }

                // A document still holding the "<<New>>" placeholder gets a preview of the next
                // number for document type "GT", using the selected format and the document date.
                if (myGoodsReturn.DocNo == "<<New>>")
                {
                    Document.Document docs = Document.Document.CreateDocument(myDBSetting);
                    windowCaption = Localizer.GetString(GoodsReturnStringId.Code_NextPossibleNo, windowCaption, docs.GetDocumentNo("GT", luEdtDocNoFormat.Text, myGoodsReturn.DocDate));
                }
                else
                {
                    windowCaption = string.Format("{0} - [{1}]", windowCaption, myGoodsReturn.DocNo);
                }

                windowCaption = string.Format("{0} - {1} - {2} (Ver: {3})",
                    windowCaption,
                    myGoodsReturn.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
                    CYDETOR.Application.OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
                this.Text = FormHelper.SetUniqueWindowCaption(windowCaption, this);
            }
            catch (CYDETOR.Application.AppException e)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(e.Message);
            }
        }

        /// <summary>
        /// Shows the tax-currency rate panel only when advanced currency is licensed and the user
        /// may view cost or the express edition is licensed. Within that, the panel appears if a
        /// different GST rate is allowed with tax types and multi-currency, or if the tax base
        /// currency differs from the local one. An empty tax base currency is shown as the local
        /// currency, and the rate is read-only when the tax base equals the document currency.
        /// </summary>
        private void ToTaxCurrencyRateAdjustment()
        {
            if (myGoodsReturnCommand == null)
                return;

            bool isStandardEdition = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") ||
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has == true;

            if ((CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable == true) &&
                isStandardEdition)
            {
                this.panelToTaxCurrencyRate.Visible =
                    ((((this.myAllowDifferentGSTCurrencyRate == true) &&
                        (this.myGoodsReturnCommand.UseTaxType == true) &&
                        (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == true))) ||
                    (((CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable == true) &&
                    (this.myGoodsReturnCommand.TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode))));

                this.labelTaxCurrency.Text = this.myGoodsReturnCommand.TaxBaseCurrencyCode.Length == 0 ? myGeneralSetting.LocalCurrencyCode : this.myGoodsReturnCommand.TaxBaseCurrencyCode;
                this.calcEditToTaxCurrencyRate.Properties.ReadOnly =
                    this.myGoodsReturnCommand.TaxBaseCurrencyCode == this.myGoodsReturn.CurrencyCode;
            }
            else
                this.panelToTaxCurrencyRate.Visible = false;
        }
        #endregion

        #region MRU
        /// <summary>
        /// Creates one MRU helper per text field, each under its own numeric id (320 to 325). A
        /// remark helper is created even when that remark doesn't support MRU, but its dropdown
        /// items are cleared. This reads myRemarkNameEntity, so InitRemark must run first.
        /// </summary>
        private void InitMRUHelper()
        {
            myMRUHelperDescription = MRUHelper.Create(myDBSetting, 320, this.mruEditDescription.Properties);
            myMRUHelperRef = MRUHelper.Create(myDBSetting, 321, this.mruEdit_Ref.Properties);

            myMRUHelperRemark1 = MRUHelper.Create(myDBSetting, 322, this.mruEdit_Remark1.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false)
                this.mruEdit_Remark1.Properties.Items.Clear();

            myMRUHelperRemark2 = MRUHelper.Create(myDBSetting, 323, this.mruEdit_Remark2.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false)
                this.mruEdit_Remark2.Properties.Items.Clear();

            myMRUHelperRemark3 = MRUHelper.Create(myDBSetting, 324, this.mruEdit_Remark3.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false)
                this.mruEdit_Remark3.Properties.Items.Clear();

            myMRUHelperRemark4 = MRUHelper.Create(myDBSetting, 325, this.mruEdit_Remark4.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false)
                this.mruEdit_Remark4.Properties.Items.Clear();
        }

        /// <summary>
        /// Stores the MRU entries of each field. Description and reference are saved without a null
        /// check, so InitMRUHelper must have run. A remark is saved only if it supports MRU and its
        /// helper exists.
        /// </summary>
        private void SaveMRUHelper()
        {
            // Save Description & Ref MRU
            myMRUHelperDescription.SaveMRUItems();
            myMRUHelperRef.SaveMRUItems();

            // Save Remark MRU
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == true && myMRUHelperRemark1 != null)
                myMRUHelperRemark1.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == true && myMRUHelperRemark2 != null)
                myMRUHelperRemark2.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == true && myMRUHelperRemark3 != null)
                myMRUHelperRemark3.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == true && myMRUHelperRemark4 != null)
                myMRUHelperRemark4.SaveMRUItems();
        }
        #endregion

        #region Link delegate

        /// <summary>
        /// Subscribes the form's handlers to the document's events, so the document can refresh the
        /// grid, pause undo and ask the user questions. Calling this twice without UnlinkDelegate
        /// subscribes each handler twice. If myGoodsReturn is replaced, the old object must be
        /// unlinked first, or it keeps calling this form.
        /// </summary>
        private void InitDelegate()
        {
            myGoodsReturn.GridBeginUpdateEvent += new BeginGridUpdateEventHandler(this.GridBeginUpdate);
            myGoodsReturn.GridEndUpdateEvent += new EndGridUpdateEventHandler(this.GridEndUpdate);
            myGoodsReturn.ErrorOccurDuringTransferEvent += new ShowMessageEventHandler(this.DisplayErrorMsgFromTransfer);
            myGoodsReturn.ConfimUpdatePriceBookRulesEvent += new ConfimUpdatePriceBookRulesEventHandler(this.ConfirmUpdateDetailByPriceBook);
            myGoodsReturn.ConfirmNotSameMainAddressEvent += new ConfirmNotSameAddressEventHandler(this.ConfirmNotSameMainAddress);
            myGoodsReturn.ConfirmInactiveItemCodeEvent += new ConfirmInactiveItemCodeEventHandler(this.ConfirmInactiveItemCode);
            myGoodsReturn.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(this.ConfirmApplyDefaultTaxCode);
            myGoodsReturn.PauseUndoEvent += new CYDETOR.Application.PauseUndoDelegate(this.PauseUndo);
            myGoodsReturn.ResumeUndoEvent += new CYDETOR.Application.ResumeUndo2Delegate(this.ResumeUndo);
            myGoodsReturn.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(this.SetDocNoFormatName);
            myGoodsReturn.GeneralConfirmationEvent += new GeneralConfirmationEventHandler(this.Confirmation);
            myGoodsReturn.ConfirmOverTransferedQtyEvent += new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            myGoodsReturn.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myGoodsReturn.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(myGoodsReturn_ShowSerialNumberEntryFormEvent);
        }

        /// <summary>
        /// Removes exactly the handlers that InitDelegate adds. A new delegate instance removes the
        /// earlier one because delegates with the same target and method compare equal. Any event
        /// added to InitDelegate needs a matching line here.
        /// </summary>
        private void UnlinkDelegate()
        {
            myGoodsReturn.GridBeginUpdateEvent -= new BeginGridUpdateEventHandler(this.GridBeginUpdate);
            myGoodsReturn.GridEndUpdateEvent -= new EndGridUpdateEventHandler(this.GridEndUpdate);
            myGoodsReturn.ErrorOccurDuringTransferEvent -= new ShowMessageEventHandler(this.DisplayErrorMsgFromTransfer);
            myGoodsReturn.ConfimUpdatePriceBookRulesEvent -= new ConfimUpdatePriceBookRulesEventHandler(this.ConfirmUpdateDetailByPriceBook);
            myGoodsReturn.ConfirmNotSameMainAddressEvent -= new ConfirmNotSameAddressEventHandler(this.ConfirmNotSameMainAddress);
            myGoodsReturn.ConfirmInactiveItemCodeEvent -= new ConfirmInactiveItemCodeEventHandler(this.ConfirmInactiveItemCode);
            myGoodsReturn.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(this.ConfirmApplyDefaultTaxCode);
            myGoodsReturn.PauseUndoEvent -= new CYDETOR.Application.PauseUndoDelegate(this.PauseUndo);
            myGoodsReturn.ResumeUndoEvent -= new CYDETOR.Application.ResumeUndo2Delegate(this.ResumeUndo);
            myGoodsReturn.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(this.SetDocNoFormatName);
            myGoodsReturn.GeneralConfirmationEvent -= new GeneralConfirmationEventHandler(this.Confirmation);
            myGoodsReturn.ConfirmOverTransferedQtyEvent -= new ConfirmOverTransferedQtyEventHandler(CommonFunction.ConfirmOverTransferQtyForm);
            myGoodsReturn.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myGoodsReturn.ShowSerialNumberEntryFormEvent -= new ShowSerialNumberEntryFormEventHandler(myGoodsReturn_ShowSerialNumberEntryFormEvent);
        }
        #endregion

        #region Remark Name
        /// <summary>
        /// Loads the remark names for document type "GT". The labels, MRU setup and MRU saving all
        /// read the entity set here.
        /// </summary>
        private void InitRemark()
        {
            myRemarkName = RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("GT");
        }

        /// <summary>
        /// Puts the configured names on the four remark labels. For each remark without MRU support
        /// it disables its bar button; this method never re-enables them.
        /// </summary>
        private void SetupRemark()
        {
            this.labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            this.labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            this.labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            this.labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);

            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false)
                this.barButtonItem8.Enabled = false;
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false)
                this.barButtonItem9.Enabled = false;
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false)
                this.barButtonItem10.Enabled = false;
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false)
                this.barButtonItem11.Enabled = false;
        }
        #endregion

        #region SerialNumberTab

        /// <summary>
        /// The serial number button is shown only when the document posts to stock, serial numbers
        /// are enabled, the item has serial numbers and the date is not before the start date.
        /// HasSerialNo is checked on each call for the given item.
        /// </summary>
        private void ToggleSerialNumberButtonVisibility(string itemCode)
        {
            this.sbtnSerialNo.Visible = (myGoodsReturn.PostToStock == true &&
                            myIsSerialNoEnable == true &&
                            InvoicingHelper.HasSerialNo(myDBSetting, itemCode) == true && myIsBeforeStartDate == false);
        }

        /// <summary>
        /// BeginInvoke posts the request to the message queue, so the dialog opens only after the
        /// current event, such as a grid focus change, has finished.
        /// </summary>
        void myGoodsReturn_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            // Here we post the serial number event to be fired after grid focus change event.
            BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent),
                dtlKey);
        }

        /// <summary>
        /// The lock flag and pending list stop a second dialog from opening while one is shown.
        /// ShowDialog keeps processing messages, so posted requests can arrive during it; those
        /// keys are queued once each instead.
        /// </summary>
        bool myLockSerialNumFormEvent = false;
        List<long> mySerialNumDtlKeyList = new List<long>();

        /// <summary>
        /// Finds the row by detail key in the detail table, or else in the package detail table. It
        /// then runs the form script and the document script, either of which can set Handled. The
        /// dialog opens only if neither handled it, the date is not before the start date and
        /// FullTransferOption is blank. Afterwards the oldest queued key is posted again. Example:
        /// a request for key 11 that arrives while key 10's dialog is open is queued, then posted
        /// after key 10 closes.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            if (myLockSerialNumFormEvent == false)
            {
                myLockSerialNumFormEvent = true;
                DataRow dr;
                dr = myGoodsReturn.DataTableDetail.Rows.Find(dtlKey);
                if (dr == null)
                {
                    dr = myGoodsReturn.DataTablePackageDetail.Rows.Find(dtlKey);
                }
                if (dr != null)
                {
                    BeforePromptSerialNumberEntryEventArgs e = new BeforePromptSerialNumberEntryEventArgs(this, myGoodsReturn, dtlKey);
                    myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
                    myGoodsReturn.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
                    if (!e.Handled
                        && !myIsBeforeStartDate
                        && dr["FullTransferOption"].ToString().Trim().Length == 0)
                    {
                        ShowSerialNumberEntryForm(dr);
                    }
                }
                if (mySerialNumDtlKeyList.Count > 0)
                {
                    long key = mySerialNumDtlKeyList[0];
                    mySerialNumDtlKeyList.Remove(key);
                    BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent),
                        key);
                }
                // The lock is released after posting the next key. The posted call runs later on
                // the message loop and finds the lock free.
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
        /// Opens the serial entry dialog for one row and writes the result back. Convert.ToInt64
        /// rounds SmallestQty to the nearest whole number, with ties to even, so 2.5 becomes 2.
        /// </summary>
        private void ShowSerialNumberEntryForm(DataRow dr)
        {
            if (dr == null)
                return;

            long qty = System.Convert.ToInt64(CYDETOR.Data.Convert.ToDecimal(dr["SmallestQty"]));
            long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
            DBInt64 fromDtlKey = CYDETOR.Data.Convert.ToDBInt64(dr["FromDocDtlKey"]);
            string fromDocType = dr["FromDocType"].ToString();
            bool isSerialNumberChanged = true;
            bool fromGRPostToStock = true;

            // For a line from a goods received note, the source document's PostToStock is read
            // through the source detail key. If no row is found, the value stays true.
            if (fromDocType == "GR")
            {
                object grPostToStock = myDBSetting.ExecuteScalar("Select PostToStock From GR Where DocKey = (Select DocKey From GRDTL Where DtlKey=?)", CYDETOR.Data.Convert.ToInt64(dr["FromDocDtlKey"]));
                if (grPostToStock != null)
                {
                    fromGRPostToStock = CYDETOR.Data.Convert.TextToBoolean(grPostToStock);
                }
            }

            // The plain entry form is used when there is no source key, the source is not a GR, or
            // the source GR did not post to stock. Otherwise the transfer form is opened with the
            // source detail key.
            if (fromDtlKey.HasValue == false || fromDocType != "GR" || fromGRPostToStock == false)
            {
                using (FormSerialNumberEntry form = new FormSerialNumberEntry(myDBSetting, "GT", this.myGoodsReturn.DocKey,
                        dtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString(), qty,
                        myGoodsReturn.DataTableSerialNo, this.myGoodsReturn.Action == Action.View, dr["Location"].ToString(), dr["BatchNo"].ToString(),
                        myGoodsReturn.DataTableDetail, myGoodsReturn.DataTablePackageDetail)
                )
                {
                    form.ShowDialog(this);
                    isSerialNumberChanged = form.NeedToUpdateQty;
                }
            }
            else
            {
                using (FormSerialNumberEntryForTransfer form = new FormSerialNumberEntryForTransfer(myDBSetting, "GT", this.myGoodsReturn.DocKey,
                        dtlKey, dr["ItemCode"].ToString(), dr["Description"].ToString(), qty,
                        myGoodsReturn.DataTableSerialNo, this.myGoodsReturn.Action == Action.View,
                        (long)fromDtlKey, Localizer.GetString(GoodsReturnStringId.SNTransferFromGoodsReceivedNote))
                )
                {
                    form.ShowDialog(this);
                    isSerialNumberChanged = form.NeedToUpdateQty;
                }
            }

            // Only new or edited documents are written back; in view mode the row is left as it
            // is. Quantity is the serial count divided by Rate. Example: 12 serials with Rate 6
            // give Qty and SubQty of 2. The serial list memo is rebuilt even when the count did
            // not change.
            if (this.myGoodsReturn.Action == Action.New ||
                this.myGoodsReturn.Action == Action.Edit)
            {
                if (isSerialNumberChanged)
                {
                    long serialCount = this.myGoodsReturn.GetSerialNumberCount(dtlKey);
                    decimal rate = CYDETOR.Data.Convert.ToDecimal(dr["Rate"]);
                    dr["Qty"] = myDecimalSetting.RoundQuantity(serialCount / rate);
                    dr["SubQty"] = myDecimalSetting.RoundQuantity(serialCount / rate);
                }
                dr["SerialNoList"] = CYDETOR.TelroNex.SerialNumber2.SerialNumberHelper.GenerateSNMemoString(this.myGoodsReturn.DataTableSerialNo, dtlKey);
            }
        }

        #endregion

        #region Confirmation Box

        /// <summary>
        /// The confirmation handlers return true when the user confirms the message. InitDelegate
        /// subscribes them to the document's matching events.
        /// </summary>
        private bool Confirmation(string msg)
        {
            return CYDETOR.Application.AppMessage.ShowConfirmMessage(msg);
        }

        private bool ConfirmNotSameMainAddress()
        {
            return CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReturnStringId.ConfirmMessage_GoodsReturnAddressNotSame));
        }

        private bool ConfirmInactiveItemCode(string list)
        {
            return CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReturnStringId.ConfirmMessage_InactiveItemCode, list));
        }

        private bool ConfirmApplyDefaultTaxCode()
        {
            return CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(GoodsReturnStringId.ConfirmMessage_ApplyDefaultTaxLogic));
        }
        #endregion
    }
}

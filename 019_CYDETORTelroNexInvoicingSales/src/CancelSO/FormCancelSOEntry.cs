/*
 * Drives the entry form for a Cancel SO document (document type "XS"): it binds and refreshes the
 * shared lookup editors, lays out and enables the footer, buttons and caption to match the
 * document's action, and saves the document after validation. SetupFormInterface runs the layout
 * steps in a fixed order, because the footer height depends on the tax-currency panel's visibility
 * set just before it. Save runs the BeforeSave scripts, trims a trailing blank detail row,
 * validates fields and zero-amount cases, and then saves and optionally prints. Most methods read
 * the shared myCancelSO, myCancelSOCommand and myDBSetting fields, and return early when the
 * document is not loaded.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Controls;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.WinForms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.Utils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.RegistryID.Misc;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
 	public partial class FormCancelSOEntry : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Detaches the handlers that each shared builder attached to this form's editors, so the
        /// builders do not keep calling into a closed form. Standalone editors are null-checked,
        /// but grid repository items are not. The tax-type builder serves the grid column and all
        /// three footer editors, and the location builder serves the grid column and the
        /// sales-location editor.
        /// </summary>
        private void UnlinkLookupEdit()
        {
            // Each builder comes from DefaultLookupEditBuilder.GetOrCreate for the current
            // database setting, which is the same source RefreshLookupEdit uses.
            if (luEdtDocNoFormat != null)
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).CancelSODocNoFormatLookupEditBuilder)
                        .UnlinkEventHandlers(luEdtDocNoFormat.Properties);
            }

            ((LookupEditBuilderEx)DefaultLookupEditBuilder
                .GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder)
                    .UnlinkEventHandlers(repItemLkEdt_UOM);
            if (lookUpEditAgent != null)
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder)
                        .UnlinkEventHandlers(lookUpEditAgent.Properties);
            }

            if (lookUpEditDebtorCode != null)
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).DebtorLookupEditBuilder)
                        .UnlinkEventHandlers(lookUpEditDebtorCode.Properties);
            }

            if (lookUpEditDisplayTerm != null)
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder)
                        .UnlinkEventHandlers(lookUpEditDisplayTerm.Properties);
            }

            ((LookupEditBuilderEx)DefaultLookupEditBuilder
                .GetOrCreate(myDBSetting).LocationLookupEditBuilder)
                    .UnlinkEventHandlers(repItemLkEdt_Location);

            ((LookupEditBuilderEx)DefaultLookupEditBuilder
                .GetOrCreate(myDBSetting).ProjectLookupEditBuilder)
                    .UnlinkEventHandlers(repItemLkEdt_ProjNo);

            ((LookupEditBuilderEx)DefaultLookupEditBuilder
                .GetOrCreate(myDBSetting).DepartmentLookupEditBuilder)
                    .UnlinkEventHandlers(repItemLkEdt_DeptNo);

            ((LookupEditBuilderEx)DefaultLookupEditBuilder
                .GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder)
                    .UnlinkEventHandlers(repItemLkEdt_TaxType);

            // The three footer tax-type editors are unlinked one at a time so that a missing
            // footer editor does not stop the others.
            if (lookUpEdit_TaxTypeFooter1 != null)
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder)
                        .UnlinkEventHandlers(lookUpEdit_TaxTypeFooter1.Properties);
            }

            if (lookUpEdit_TaxTypeFooter2 != null)
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder)
                        .UnlinkEventHandlers(lookUpEdit_TaxTypeFooter2.Properties);
            }

            if (lookUpEdit_TaxTypeFooter3 != null)
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder)
                        .UnlinkEventHandlers(lookUpEdit_TaxTypeFooter3.Properties);
            }

            if (lookUpEdit_SalesLocation != null)
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).LocationLookupEditBuilder)
                        .UnlinkEventHandlers(lookUpEdit_SalesLocation.Properties);
            }
        }

        /// <summary>
        /// Reloads the data of every lookup editor from its builder, then refreshes the command.
        /// Unlike UnlinkLookupEdit, it does not null-check the standalone editors. Only an
        /// AppException is caught; it is shown to the user and the remaining refreshes are skipped.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder)
                        .Refresh(lookUpEditAgent.Properties);

                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).CancelSODocNoFormatLookupEditBuilder)
                        .Refresh(luEdtDocNoFormat.Properties);

                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).DebtorLookupEditBuilder)
                        .Refresh(lookUpEditDebtorCode.Properties);

                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).DisplayTermLookupEditBuilder)
                        .Refresh(lookUpEditDisplayTerm.Properties);

                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).LocationLookupEditBuilder)
                        .Refresh(repItemLkEdt_Location, lookUpEdit_SalesLocation.Properties);

                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).ProjectLookupEditBuilder)
                        .Refresh(repItemLkEdt_ProjNo);

                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).DepartmentLookupEditBuilder)
                        .Refresh(repItemLkEdt_DeptNo);

                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder)
                        .Refresh(repItemLkEdt_TaxType, lookUpEdit_TaxTypeFooter1.Properties
                            , lookUpEdit_TaxTypeFooter2.Properties
                            , lookUpEdit_TaxTypeFooter3.Properties);

                ((LookupEditBuilderEx)DefaultLookupEditBuilder
                    .GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder)
                        .Refresh(repItemLkEdt_UOM);

                // The branch-address builder and the two currency builders are form fields that
                // may be unset, so each is refreshed only if present. If both currency builders
                // exist, both refresh the same currency editor, and the sales one runs last.
                if (myBranchAddressLookupEdit != null)
                {
                    ((LookupEditBuilderEx)this.myBranchAddressLookupEdit)
                        .Refresh(lookUpEdit_Branch.Properties);
                }

                if (myPurchaseCurrencyLookupEditBuilder != null)
                {
                    ((LookupEditBuilderEx)this.myPurchaseCurrencyLookupEditBuilder)
                        .Refresh(lookUpEditCurrency.Properties);
                }

                if (mySalesCurrencyLookupEditBuilder != null)
                {
                    ((LookupEditBuilderEx)this.mySalesCurrencyLookupEditBuilder)
                        .Refresh(lookUpEditCurrency.Properties);
                }

                if (this.myCancelSOCommand != null)
                {
                    // Runs last, after every editor list has been reloaded.
                    this.myCancelSOCommand.Refresh();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// The order matters. ToTaxCurrencyRateAdjustment sets the tax-currency panel's visibility,
        /// and FooterAdjustment reads that visibility when it sizes the footer. ButtonAdjustment
        /// then applies read-only state, and WindowCaptionAdjustment builds the title last.
        /// </summary>
        private void SetupFormInterface()
        {
            ToTaxCurrencyRateAdjustment();
            FooterAdjustment();
            ButtonAdjustment();
            WindowCaptionAdjustment();
        }

        /// <summary>
        /// Reads the three sales-footer settings and then right-aligns the footer editors into
        /// shared columns, working leftwards from the parameter captions. The first column holds
        /// the parameter editors, the second the tax-rate editors, and the third the tax-type
        /// editors. Each column's X is the leftmost left edge of the column to its right, minus the
        /// width of one editor.
        /// </summary>
        private void FooterAdjustment()
        {
            //Footer1
            Footer footer = Footer.CreateFooter(this.myDBSetting);
            // A single Footer object is reused for slots 1 to 3, so each slot's values must be
            // copied into the controls before the next LoadSalesFooter call.
            footer.LoadSalesFooter(1);

            this.textEditFooter1Param.Visible = footer.ParamVisible;
            this.labelCaptionFooter1.Text = footer.Caption;
            this.labelParamCaption1.Text = footer.ParamCaption;
            this.panelFooter1.Visible = footer.Enable;

            //Footer2
            footer.LoadSalesFooter(2);
            this.textEditFooter2Param.Visible = footer.ParamVisible;
            labelCaptionFooter2.Text = footer.Caption;
            this.labelParamCaption2.Text = footer.ParamCaption;
            this.panelFooter2.Visible = footer.Enable;

            //Footer3
            footer.LoadSalesFooter(3);
            this.textEditFooter3Param.Visible = footer.ParamVisible;
            labelCaptionFooter3.Text = footer.Caption;
            this.labelParamCaption3.Text = footer.ParamCaption;
            this.panelFooter3.Visible = footer.Enable;


            // Runs after the panel visibilities are set, because the height sums only the visible
            // panels.
            this.FooterHeightAdjustment();

            // Example: parameter captions at X 400, 380 and 420 give a minimum of 380. With an
            // 80-pixel parameter editor, the editors go to 300, and a 60-pixel caption label goes
            // to 240.
            int positionX = 0;

            if (labelParamCaption1.Location.X <= labelParamCaption2.Location.X &&
                labelParamCaption1.Location.X <= labelParamCaption3.Location.X)
            {
                positionX = labelParamCaption1.Location.X;
            }
            else if (labelParamCaption2.Location.X <= labelParamCaption3.Location.X)
            {
                positionX = labelParamCaption2.Location.X;
            }
            else
            {
                positionX = labelParamCaption3.Location.X;
            }

            // The width of footer 1's editor is used for all three rows, which assumes the editors
            // share one width.
            positionX -= textEditFooter1Param.Size.Width;

            textEditFooter1Param.Location = new Point(positionX, 0);
            textEditFooter2Param.Location = new Point(positionX, 0);
            textEditFooter3Param.Location = new Point(positionX, 0);

            labelCaptionFooter1.Location = new Point(positionX - labelCaptionFooter1.Size.Width, 0);
            labelCaptionFooter2.Location = new Point(positionX - labelCaptionFooter2.Size.Width, 0);
            labelCaptionFooter3.Location = new Point(positionX - labelCaptionFooter3.Size.Width, 0);

            // The next column starts left of whichever caption label extends furthest left, so
            // that no label is overlapped.
            if (labelCaptionFooter1.Location.X <= labelCaptionFooter2.Location.X &&
                labelCaptionFooter1.Location.X <= labelCaptionFooter3.Location.X)
            {
                positionX = labelCaptionFooter1.Location.X;
            }
            else if (labelCaptionFooter2.Location.X <= labelCaptionFooter3.Location.X)
            {
                positionX = labelCaptionFooter2.Location.X;
            }
            else
            {
                positionX = labelCaptionFooter3.Location.X;
            }

            positionX -= textEditFooter1TaxRate.Size.Width;

            this.textEditFooter1TaxRate.Location = new Point(positionX, 0);
            this.textEditFooter2TaxRate.Location = new Point(positionX, 0);
            this.textEditFooter3TaxRate.Location = new Point(positionX, 0);

            this.labelTaxRateFooter1.Location = new Point(positionX - labelTaxRateFooter1.Size.Width, 0);
            this.labelTaxRateFooter2.Location = new Point(positionX - labelTaxRateFooter2.Size.Width, 0);
            this.labelTaxRateFooter3.Location = new Point(positionX - labelTaxRateFooter3.Size.Width, 0);

            if (labelTaxRateFooter1.Location.X <= labelTaxRateFooter2.Location.X &&
                labelTaxRateFooter1.Location.X <= labelTaxRateFooter3.Location.X)
            {
                positionX = labelTaxRateFooter1.Location.X;
            }
            else if (labelTaxRateFooter2.Location.X <= labelTaxRateFooter3.Location.X)
            {
                positionX = labelTaxRateFooter2.Location.X;
            }
            else
            {
                positionX = labelTaxRateFooter3.Location.X;
            }

            // The tax-type column uses footer 3's editor width for all three rows.
            positionX -= lookUpEdit_TaxTypeFooter3.Size.Width;

            this.lookUpEdit_TaxTypeFooter1.Location = new Point(positionX, 0);
            this.lookUpEdit_TaxTypeFooter2.Location = new Point(positionX, 0);
            this.lookUpEdit_TaxTypeFooter3.Location = new Point(positionX, 0);
            this.labelTaxTypeFooter1.Location = new Point(positionX - labelTaxTypeFooter1.Size.Width, 0);
            this.labelTaxTypeFooter2.Location = new Point(positionX - labelTaxTypeFooter2.Size.Width, 0);
            this.labelTaxTypeFooter3.Location = new Point(positionX - labelTaxTypeFooter3.Size.Width, 0);

            // Called last, so the currency-rate controls reflect the loaded document's currency.
            AutoEnableCurrencyRateControl();
        }

        /// <summary>
        /// Sizes the parent footer panel to fit its visible sub-panels, plus 2 pixels. It does
        /// nothing until the document and command exist and the form is visible. Example: total 30
        /// + footer1 25 + net total 30 = 85. A visible tax-currency panel of 100 raises that to
        /// 100, so the parent becomes 102.
        /// </summary>
        private void FooterHeightAdjustment()
        {
            if (this.myCancelSO == null) return;
            if (this.myCancelSOCommand == null) return;
            if (!base.Visible) return;

            int height = 0;

            if (this.panelTotal.Visible)
                height += this.panelTotal.Height;

            if (this.panelFooter1.Visible)
                height += this.panelFooter1.Height;

            if (this.panelFooter2.Visible)
                height += this.panelFooter2.Height;

            if (this.panelFooter3.Visible)
                height += this.panelFooter3.Height;

            if (this.panelFooter4_Tax.Visible)
                height += this.panelFooter4_Tax.Height;

            if (this.panelNetTotal.Visible)
                height += this.panelNetTotal.Height;

            // The tax-currency panel sits beside the other panels rather than stacking with them,
            // so its height acts as a minimum instead of being added.
            if (this.panelToTaxCurrencyRate.Visible && height < this.panelToTaxCurrencyRate.Height)
                height = this.panelToTaxCurrencyRate.Height;

            this.panelFooter_Parent.Height = height + 2;
        }

        /// <summary>
        /// The currency rate and currency editor can only be changed when the document currency
        /// differs from the local currency; a local-currency document keeps them disabled.
        /// </summary>
        private void AutoEnableCurrencyRateControl()
        {
            if (this.myCancelSO == null) return;

            if ((string)myCancelSO.CurrencyCode != myCancelSO.GeneralSetting.LocalCurrencyCode)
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
        /// Places the visible buttons from the panel's right edge leftwards, in array order, with a
        /// 4-pixel gap, and skips hidden buttons. Example: panel width 800 with a 75-pixel Cancel
        /// button puts Cancel at 721. A 75-pixel Save button then goes to 642.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] controls = new Control[] 
            { 
                sbtnCancel,
                sbtnSavePrint,
                sbtnSavePreview,
                sbtnSave,
                sbtnDelete, 
                sbtnCancelDoc, 
                sbtnEdit, 
                btnPrint,
                btnPreview };

            int width = this.panelBottom.Width;

            foreach (Control c in controls)
            {
                if (c.Visible)
                {
                    width -= c.Width;
                    width -= 4;
                    c.Left = width;
                }
            }
        }

        /// <summary>
        /// Sets which controls are editable and which buttons are shown, based on whether the
        /// document is in View mode. The generic read-only pass runs first, and the lines after it
        /// override individual controls, so any new override must come after that call.
        /// </summary>
        private void ButtonAdjustment()
        {
            if (this.myCancelSO == null) return;

            //Set readonly
            bool setReadOnly = myCancelSO.Action == Action.View;
            bool detailAvailable = this.gvDetail.RowCount > 0;

            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, setReadOnly);

            // The document number is editable only when not viewing and when the user holds the
            // INV_SALES_XS_EDIT_DOCNO access right.
            this.textEditDocNo.Enabled = !setReadOnly && 
                this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_EDIT_DOCNO");
            
            this.barBtnItem_ApplyAddress.Enabled = !setReadOnly;
            this.barButtonItem5.Enabled = !setReadOnly;
            this.barButtonItem3.Enabled = !setReadOnly;
            this.barButtonItem2.Enabled = !setReadOnly;

            // Total, tax and net-total fields are always disabled, whatever the mode.
            this.calcEditNetTotal.Enabled = false;
            this.calcEditTotal.Enabled = false;
            this.calcEditLocalNetTotal.Enabled = false;
            this.calcEditTax.Enabled = false;
            this.calcEditTaxableAmt.Enabled = false;

            this.bChkItmCalcDiscountOnUnitPrice.Enabled = !setReadOnly;
            this.calcEditToTaxCurrencyRate.Enabled = !setReadOnly;

            // The rounding-method check items are enabled only when the registry allows changing
            // the method and the form is editable. The item that is already checked stays
            // disabled, so only a different method can be picked.
            bool allowChangeDocRoundingMethod = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod());

            this.barChkItmWholeDocument_Ver1.Enabled = !this.barChkItmWholeDocument_Ver1.Checked
                && allowChangeDocRoundingMethod && !setReadOnly;
            this.barChkItmWholeDocument_Ver2.Enabled = !this.barChkItmWholeDocument_Ver2.Checked
                && allowChangeDocRoundingMethod && !setReadOnly;
            this.barChkItmWholeDocument_Ver3.Enabled = !this.barChkItmWholeDocument_Ver3.Checked
                && allowChangeDocRoundingMethod && !setReadOnly;

            this.barChkItmLineByLine_Ver1.Enabled = !this.barChkItmLineByLine_Ver1.Checked
                && allowChangeDocRoundingMethod && !setReadOnly;
            this.barChkItmLineByLine_Ver2.Enabled = !this.barChkItmLineByLine_Ver2.Checked
                && allowChangeDocRoundingMethod && !setReadOnly;
            
            // Detail-row tools also need at least one detail row, because they act on the grid's
            // rows.
            this.sbtnDeleteDTL.Enabled = !setReadOnly && detailAvailable;
            this.sbtnLeftIndent.Enabled = !setReadOnly && detailAvailable;
            this.sbtnRightIndent.Enabled = !setReadOnly && detailAvailable;
            this.sbtnFontStyle.Enabled = !setReadOnly && detailAvailable;

            //Buttons Visible
            btnPreview.Visible = setReadOnly;
            btnPrint.Visible = setReadOnly;
            sbtnEdit.Visible = setReadOnly;
            sbtnCancelDoc.Visible = setReadOnly;
            sbtnDelete.Visible = setReadOnly;
            sbtnSave.Visible = !setReadOnly;
            sbtnSavePreview.Visible = !setReadOnly;
            sbtnSavePrint.Visible = !setReadOnly;

            //Button text
            if (setReadOnly)
            {
                // In View mode the Cancel button closes the form, so its caption changes to match.
                sbtnCancel.Text = Localizer.GetString(CancelSOStringId.Code_Close);
            }
            else
            {
                sbtnCancel.Text = Localizer.GetString(CancelSOStringId.Code_Cancel);
            }

            ((RepositoryItem)this.chkedtSaveNew.Properties).ReadOnly = false;

            // In Edit mode the debtor code is explicitly left writable.
            if (myCancelSO.Action == Action.Edit)
            {
                ((RepositoryItem)this.lookUpEditDebtorCode.Properties).ReadOnly = false;
            }

            //Cancelled
            this.lblCancelled.Visible = myCancelSO.Cancelled;
            // The same button toggles cancellation, so its caption follows the document's current
            // Cancelled flag.
            if (myCancelSO.Cancelled)
                this.sbtnCancelDoc.Text = Localizer.GetString(CancelSOStringId.Code_UncancelDocument);
            else
                this.sbtnCancelDoc.Text = Localizer.GetString(CancelSOStringId.Code_CancelDocument);

            //Hide Navigator
            this.navigator1.Visible = setReadOnly;

        }

        /// <summary>
        /// Builds the window title from the action, the document number (or a preview of the next
        /// number), the company name, the product name and the version. An AppException is shown to
        /// the user, and the caption is then left as it was.
        /// </summary>
        private void WindowCaptionAdjustment()
        {
            if (this.myCancelSO == null)
            {
                return;
            }

            ShowDocNoFormatLookupEdit();    //docNoFormat

            string caption = "";

            try
            {
                if (this.myCancelSO.Action == Action.View)
                {
                    caption = Localizer.GetString(CancelSOStringId.Code_ViewCancelSO);
                }
                else if (this.myCancelSO.Action == Action.Edit)
                {
                    caption = Localizer.GetString(CancelSOStringId.Code_EditCancelSO);
                }
                else
                {
                    caption = Localizer.GetString(CancelSOStringId.Code_NewCancelSO);
                }

                // "<<New>>" marks an unsaved number. In that case, the title previews the next
                // "XS" number from the selected format text and the document date.
                if ((string)myCancelSO.DocNo == "<<New>>")
                {
                    CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                    caption = Localizer.GetString(CancelSOStringId.Code_NextPossibleNo, caption
                        , document.GetDocumentNo("XS", luEdtDocNoFormat.Text, (DateTime)myCancelSO.DocDate));
                }
                else
                {
                    caption = string.Format("{0} - [{1}]", caption, this.myCancelSO.DocNo);
                }

                caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myCancelSO.GeneralSetting.CompanyProfile.CompanyNameWithRemark
                    , OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

                // FormHelper.SetUniqueWindowCaption receives the built caption and the form, and
                // its result becomes the title.
                this.Text = FormHelper.SetUniqueWindowCaption(caption, this);
            }
            catch (AppException y)
            {
                AppMessage.ShowErrorMessage(y.Message);
            }
        }

        /// <summary>
        /// Decides whether the to-tax currency-rate panel is shown. This is possible only with
        /// advanced currency enabled, and then under either of two conditions. The first is that
        /// different GST currency rates are allowed, the command uses tax types and multi-currency
        /// is enabled. The second is that the tax base currency differs from the local currency.
        /// </summary>
        private void ToTaxCurrencyRateAdjustment()
        {
            if (this.myCancelSOCommand == null)
            {
                return;
            }

            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable)
            {
                this.panelToTaxCurrencyRate.Visible = (myAllowDifferentGSTCurrencyRate && this.myCancelSOCommand.UseTaxType
                    && ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
                        || (ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable
                            && this.myCancelSOCommand.TaxBaseCurrencyCode != this.myCancelSO.GeneralSetting.LocalCurrencyCode);

                // The rate is read-only when the tax base currency equals the document currency,
                // since no conversion between them is needed.
                this.calcEditToTaxCurrencyRate.Properties.ReadOnly = this.myCancelSOCommand.TaxBaseCurrencyCode == (string)myCancelSO.CurrencyCode;
            }
            else
            {
                this.panelToTaxCurrencyRate.Visible = false;
            }
        }

        /// <summary>
        /// Returns true when the save (or the no-op for an unmodified document) succeeds and any
        /// requested print or preview has run. It returns false on any guard, validation refusal,
        /// concurrency conflict or AppException.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction)
        {
            if (this.myCancelSO == null)
            {
                return false;
            }

            if (myCancelSO.Action == Action.View)
            {
                return false;
            }

            if (this.IsAutoSaveDisabled())
            {
                return false;
            }

            // Pending grid or editor edits are committed first; if that fails, the save does not
            // run.
            if (!this.EndDocumentEdit())
            {
                return false;
            }

            // Lets pending window messages be processed before the save starts.
            System.Windows.Forms.Application.DoEvents();

            //Disable Auto Save
            this.DisableAutoSave();

            // Auto save stays disabled for the whole try block. The finally block re-enables it on
            // every exit, including the early returns after failed validation.
            try
            {
                //BeforeSave
                FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, this.myCancelSO);
                // BeforeSave runs in both the form script and the document script before
                // IsModified is checked, so changes a script makes are included in the save.
                this.myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                this.myCancelSO.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

                // An unmodified document skips validation and saving, but the requested print or
                // preview still runs.
                if (myCancelSO.IsModified())
                {
                    // The trailing blank row is removed before validation, so it is not counted or
                    // checked.
                    CheckToDeleteLastEmptyItem();

                    if (!CheckFormFields())
                        return false;

                    if (!CheckNoDetailItemAndZeroNetTotal())
                        return false;

                    this.myCancelSO.Save();

                    SaveMRUHelper();
                }

                if (saveAction != SaveDocumentAction.None)
                {
                    this.PrintPreviewAfterSave(saveAction);
                }

                return true;
            }
            catch (DBConcurrencyException)
            {
                // The conflict is handled by the shared helper, using the "XS" type and the
                // document key.
                DocumentEditHelper.HandleDBConcurrencyException(this.myDBSetting, "XS", this.myCancelSO.DocKey);

                return false;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);

                return false;
            }
            finally
            {
                this.EnableAutoSave();
            }
        }

        /// <summary>
        /// Deletes the last grid row only when it has no item code, an empty description and a zero
        /// subtotal. Earlier rows are never touched.
        /// </summary>
        private void CheckToDeleteLastEmptyItem()
        {
            if (gvDetail.RowCount > 0)
            {
                DataRow lastRow = gvDetail.GetDataRow(gvDetail.RowCount - 1);

                if (lastRow != null && lastRow["ItemCode"] == DBNull.Value
                    && lastRow["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(lastRow["SubTotal"]) == 0.0M)
                {
                    lastRow.Delete();
                }
            }
        }

        /// <summary>
        /// Checks debtor code, debtor name, document number, display term, currency rate and
        /// required user-defined fields, in that order. It stops at the first failure, shows a
        /// message and focuses the offending field.
        /// </summary>
        private bool CheckFormFields()
        {
            if (lookUpEditDebtorCode.EditValue == DBNull.Value || lookUpEditDebtorCode.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(CancelSOStringId.InfoMessage_DebtorCode));
                lookUpEditDebtorCode.Focus();
                return false;
            }

            if (textEditDebtorName.EditValue == DBNull.Value || textEditDebtorName.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(CancelSOStringId.InfoMessage_DebtorName));
                textEditDebtorName.Focus();
                return false;
            }

            if (textEditDocNo.EditValue == DBNull.Value || textEditDocNo.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(CancelSOStringId.InfoMessage_CancelSONo));
                textEditDocNo.Focus();
                return false;
            }

            if (lookUpEditDisplayTerm.EditValue == DBNull.Value || lookUpEditDisplayTerm.Text == string.Empty)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelSOStringId.InfoMessage_DisplayTerm));
                lookUpEditDisplayTerm.Focus();
                return false;
            }

            // A zero rate on a local-currency document is silently corrected to 1. For a foreign
            // currency, the user must enter the rate.
            if ((decimal)myCancelSO.CurrencyRate == 0.0M)
            {
                if ((string)myCancelSO.CurrencyCode == myCancelSO.GeneralSetting.LocalCurrencyCode)
                {
                    myCancelSO.CurrencyRate = (DBDecimal)1.0M;
                }
                else
                {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelSOStringId.InfoMessage_CurrencyRate));
                    calcEditCurrencyRate.Focus();
                    return false;
                }
            }

            // Validates the required user-defined fields for the master ("XS") and detail
            // ("XSDTL") tables over the valid detail rows. FormHelper shows any message itself.
            if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(this.myDBSetting, this.myCancelSO.DataTableMaster, this.myCancelSO.DataTableDetail
                , "XS", "XSDTL", this.tabControl1, this.myCancelSO.GetValidDetailRows(), this.gvDetail))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks for confirmation when there are no detail rows, and when the net total is zero,
        /// each only if its checking flag is enabled. Declining either prompt aborts the save. Both
        /// prompts can appear in turn.
        /// </summary>
        private bool CheckNoDetailItemAndZeroNetTotal()
        {
            if (myCancelSO.DetailCount < 1 && myCancelSO.EnableNoDetailItemChecking)
            {
                if (!AppMessage.ShowConfirmMessage(this
                    , Localizer.GetString(CancelSOStringId.Code_Confirm)
                    , Localizer.GetString(CancelSOStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
                {
                    return false;
                }
            }

            if ((decimal)myCancelSO.NetTotal == 0.0M && myCancelSO.WarnZeroNetTotal && myCancelSO.EnableZeroNetTotalChecking)
            {
                if (!AppMessage.ShowConfirmMessage(this
                    , Localizer.GetString(CancelSOStringId.Code_Confirm)
                    , Localizer.GetString(CancelSOStringId.ConfirmMessage_ZeroAmount)))
                {
                    return false;
                }
            }

            return true;
        }
	}
}

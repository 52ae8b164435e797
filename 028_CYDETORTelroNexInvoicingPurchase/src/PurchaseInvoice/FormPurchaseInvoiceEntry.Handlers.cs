// The purchase invoice entry's handlers and helpers that its designer half and code behind name
// but no piece of the form holds: written from the sibling entries of the tree (the goods received
// note's load and document binding, the cash sale's footer layout, tax date and summary handlers),
// with the purchase invoice's own controls and fields.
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
using CYDETOR.TelroNex.Const;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    public partial class FormPurchaseInvoiceEntry
    {
        #region Load and document binding

        private void FormPurchaseInvoice_Load(object sender, EventArgs e)
        {
            // While loading, the focused-row handler returns early; it runs once at the end.
            myInFormLoading = true;
            // Auto-save stays off for the whole load and is turned back on in finally, even when a
            // step throws.
            DisableAutoSave();
            try
            {
                // The pass-in invoice is bound first and the field is then cleared, so this
                // reference is used only once.
                SetPurchaseInvoice(myPassInPurchaseInvoice);
                myPassInPurchaseInvoice = null;

                LoadLocalSetting();
                scanBarcodeControl1.Initialize(myDBSetting);
                InitFormControls();
                SetupRemark();

                // The grid layout must exist before SetModuleFeatureAndControlAccessRight runs at
                // 391, because that method compares the layout's LastUpdate with the registry
                // timestamps.
                myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
                // These positions are recorded once here; SetModuleFeatureAndControlAccessRight
                // puts location, project, department and batch columns back at them when their
                // module is enabled, and a hidden column reads -1.
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
                myLocalChargesVisibleIndex = colLocalCharges.VisibleIndex;
                myForeignChargesVisibleIndex = colForeignCharges.VisibleIndex;
                myDutyVisibleIndex = colDuty.VisibleIndex;
                myColConsignmentVisibleIndex = colForConsignment.VisibleIndex;
                myPackageGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPackageDetail);

                SetModuleFeatureAndControlAccessRight(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                InvoicingHelper.SetColumnNotReadOnly(gvDetail, colItemCode, new string[] { "FromDocType", "FromDockey" });
                // With location filtering on, the user cannot edit the location column.
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
                // Later module or access-right changes re-run the column rules and the
                // access-right handler through these listeners, which are given this form.
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(SetModuleFeatureAndControlAccessRight), this);
                myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);

                // The creditor handler is attached after the document is bound, so binding the
                // creditor does not fire it.
                myIsFinishLoadForm = true;
                lookUpEditCreditorCode.EditValueChanged += new EventHandler(lookUpEditCreditorCode_EditValueChanged);
                ReloadInquiryUserControl();
                ToggleLandedCost();
                FooterAdjustment();
            }
            finally
            {
                myInFormLoading = false;
                EnableAutoSave();
                // The focused-row handler, which returns early during load, runs once now for the
                // current row; with no rows (a negative handle) it is not called.
                if (gvDetail.FocusedRowHandle >= 0)
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            // This is reached only when loading did not throw.
            myProfiler.Stop(Localizer.GetString(PurchaseInvoiceStringId.Code_FirstTimeCreateEditWindow));
        }

        /// <summary>
        /// Binds the window to another invoice (first load, navigation, save-and-new). The same
        /// instance again changes nothing, so its events are never subscribed twice.
        /// </summary>
        private void SetPurchaseInvoice(PurchaseInvoice purchaseInvoice)
        {
            // A null invoice is ignored and the current binding stays.
            if (purchaseInvoice == null || myPurchaseInvoice == purchaseInvoice)
                return;

            // The previous invoice's handlers are unlinked before the new invoice replaces it;
            // InitDelegate below runs for the new one.
            if (myPurchaseInvoice != null)
                UnlinkDelegate();

            // The number format choice is cleared here and set again from the new invoice by
            // SetDocNoFormatName further down.
            this.luEdtDocNoFormat.EditValue = null;
            myPurchaseInvoice = purchaseInvoice;
            // The command is read by the tax type and font style setup below.
            myPurchaseInvoiceCommand = myPurchaseInvoice.PurchaseInvoiceCommand;
            myPurchaseInvoice.EnableAutoLoadItemDetail = true;
            myPurchaseInvoice.EnableAutoPrice = true;

            MasterDataBinding();
            gridControlDetail.DataSource = myPurchaseInvoice.DataViewDetail;
            // Both the detail and package grids show rows in Seq order.
            gvDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            gvPackageDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

            // Save-and-new is offered only for a new invoice, and only when the edit option allows
            // it.
            chkedtSaveNew.Visible = myPurchaseInvoice.Action == Action.New && myEditOption.ShowProceedNewPurchaseInvoice;
            InitTaxType();

            CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
            udfUtil.SetupGrid(gvDetail, "PIDTL");
            udfUtil.SetupGrid(gvPackageDetail, "PIDTL");
            udfUtil.SetupTabControl(tabControl1, "PI", myPurchaseInvoice.DataTableMaster);

            ButtonAdjustment();
            RefreshLookupEdit();
            InitUndoManager();
            InitDelegate();
            SetCreditorCodeEditable();

            splitterControl1.Visible = sbtnShowInstantInfo.Text == Localizer.GetString(PurchaseInvoiceStringId.Code_ShowFooter);
            // With exactly one row, handle 0 is passed explicitly; otherwise the focused handle is
            // passed as both the old and the new row.
            if (gvDetail.DataRowCount == 1)
                gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(0, 0));
            else
                gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));

            mySaveInKIV = false;
            // AutoSaveSeconds is in seconds, the timer in milliseconds.
            timer1.Interval = Math.Max(1, CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds) * 1000;
            // The interval is set before the timer starts; a setting of 0 or below still gives
            // 1000 ms, and 30 gives 30000 ms.
            timer1.Enabled = true;

            // The filter option ties this invoice to the detail grid and is kept in the form's
            // Tag.
            myFilterOption = new MyFilterOption();
            myFilterOption.Document = myPurchaseInvoice;
            myFilterOption.GridView = gvDetail;
            this.Tag = myFilterOption;

            sbtnLeftIndent.Visible = myPurchaseInvoiceCommand.UseFontStyleInInvoicing;
            sbtnRightIndent.Visible = myPurchaseInvoiceCommand.UseFontStyleInInvoicing;
            sbtnFontStyle.Visible = myPurchaseInvoiceCommand.UseFontStyleInInvoicing;

            // The currency lookup is narrowed to the invoice's currency, and the branch lookup to
            // the creditor currently shown.
            myPurchaseCurrencyLookupEditBuilder.FilterCurrency(myPurchaseInvoice.CurrencyCode);
            myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);

            // Save-and-preview and save-and-print each follow their own document report right.
            sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_PREVIEW");
            sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_PRINT");

            SetDocNoFormatName(myPurchaseInvoice.DocNoFormatName);
            myIsAllowRunTaxType = myPurchaseInvoice.IsAllowRunTaxType;
            bChkItmCalcDiscountOnUnitPrice.Checked = myPurchaseInvoice.CalcDiscountOnUnitPrice;

            FormInitialize();

            if (myPurchaseInvoice.DataTableMaster.Rows[0]["ToDocKey"].ToString().Length > 0)
            {
                gvDetail.Appearance.Empty.BackColor = AppConst.FullTransferredItemColor;
                gvDetail.Appearance.Row.BackColor = AppConst.FullTransferredItemColor;
            }
            else
            {
                gvDetail.Appearance.Row.BackColor = Color.Transparent;
                gvDetail.Appearance.Empty.BackColor = Color.White;
            }

            ReloadInquiryUserControl();
            WindowCaptionAdjustment();

            // The form's script and the invoice's own script both receive OnDataBinding with the
            // same arguments, the form's script first.
            FormDataBindingEventArgs args = new FormDataBindingEventArgs(this, myPurchaseInvoice);
            myScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
            myPurchaseInvoice.ScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Columns follow the modules (location, project, department, batch, FOC, serial number)
        /// and the view-cost right (prices), when the saved layout is older than the last module
        /// or access-right change; otherwise the user's own choices stay.
        /// </summary>
        private void SetModuleFeatureAndControlAccessRight(ModuleController controller)
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            // Prices are visible in the express edition, when POS stock is on without the purchase
            // module, or with the view-cost right.
            bool isPriceVisible = controller.ExpressEdition.Has ||
                (controller.POSStock.Enable && !controller.Purchase.Enable) ||
                myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
            bool isTaxTypeVisible = dbReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            long moduleLastUpdate = dbReg.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.ModuleLastUpdate());
            long accessRightUpdate = dbReg.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.AccessRightLastUpdate());
            // Module rules are reapplied when the registry timestamp is newer than the saved
            // layout, or when both are 0. For example, registry 5 and layout 3 reapply the rules,
            // while registry 3 and layout 5 keep the user's layout.
            bool layoutUpdate = moduleLastUpdate > myGridLayout.LastUpdate || (moduleLastUpdate == 0 && myGridLayout.LastUpdate == 0);
            // The price rules use the same test against the access-right timestamp.
            bool priceVisibleChange = accessRightUpdate > myGridLayout.LastUpdate || (accessRightUpdate == 0 && myGridLayout.LastUpdate == 0);

            if (layoutUpdate)
            {
                // A disabled module hides its column (VisibleIndex -1) and removes it from the
                // customization list; an enabled one returns it to the position recorded at load.
                colLocation.VisibleIndex = controller.MultiLocationStock.Enable ? myColLocationVisibleIndex : -1;
                colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;
                colProjNo.VisibleIndex = controller.Project.Enable ? myColProjNoVisibleIndex : -1;
                colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;
                colDeptNo.VisibleIndex = controller.Department.Enable ? myColDeptNoVisibleIndex : -1;
                colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;
                colBatchNo.VisibleIndex = controller.BatchNo.Enable ? myColBatchNoVisibleIndex : -1;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;
                // FOC and serial number columns are only forced hidden when their module is off,
                // so a user who hid them while the module is on keeps that choice.
                if (!controller.FOC.Enable && colFOCQty.Visible)
                    colFOCQty.Visible = false;
                colFOCQty.OptionsColumn.ShowInCustomizationForm = controller.FOC.Enable;
                if (!controller.SerialNo.Enable && colSerialNoList.Visible)
                    colSerialNoList.Visible = false;
                colSerialNoList.OptionsColumn.ShowInCustomizationForm = controller.SerialNo.Enable;
                // The detail panel's project, department and batch columns simply follow their
                // modules.
                colDetailProjNo.Visible = controller.Project.Enable;
                colDetailDeptNo.Visible = controller.Department.Enable;
                colDetailBatchNo.Visible = controller.BatchNo.Enable;
            }
            if (priceVisibleChange)
            {
                // Unit price, discount, subtotal and detail unit price follow price visibility;
                // smallest unit price and discount amount are only forced hidden.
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
            if (layoutUpdate || priceVisibleChange)
            {
                // Tax type and rate columns need tax types on; the tax amount and the subtotal
                // columns with and without tax also need prices visible.
                colTaxType.Visible = isTaxTypeVisible;
                colTaxRate.Visible = isTaxTypeVisible;
                colTax.Visible = isPriceVisible && isTaxTypeVisible;
                colSubTotalExTax.Visible = isPriceVisible && isTaxTypeVisible;
                colSubTotalWithTax.Visible = isPriceVisible && isTaxTypeVisible;
                // The local subtotal can be picked only with multi-currency and visible prices,
                // and it is hidden when prices are not visible.
                colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable && isPriceVisible;
                if (!isPriceVisible && colLocalSubTotal.Visible)
                    colLocalSubTotal.Visible = false;
            }
            // These flags, the package button and the landed cost toggle update on every call,
            // whatever the timestamps say.
            myIsSerialNoEnable = controller.SerialNo.Enable;
            myIsItemPackageEnable = controller.ItemPackage.Enable;
            sbtnItemPackage.Visible = myIsItemPackageEnable;
            ToggleLandedCost();
        }

        #endregion

        #region Footer

        /// <summary>
        /// Shows the three purchase footer rows as the footer settings say, lines their editors up
        /// from the right and fits the footer's height.
        /// </summary>
        private void FooterAdjustment()
        {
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
                // One footer object is reloaded for rows 1 to 3, so each row's settings are read
                // before the next load replaces them.
                footer.LoadPurchaseFooter(i + 1);
                paramEdits[i].Visible = footer.ParamVisible;
                captions[i].Text = footer.Caption;
                paramCaptions[i].Text = footer.ParamCaption;
                panels[i].Visible = footer.Enable;
            }
            // The height is fitted after the panels' visibility is set, because it adds up only
            // the visible panels.
            FooterHeightAdjustment();

            // Each column of the rows starts left of the leftmost item of the column after it.
            int x = MinLeft(paramCaptions) - paramEdits[0].Width;
            // For example, if the leftmost parameter caption starts at 300 and the parameter
            // editor is 80 wide, every parameter editor goes to x 220 and each caption label ends
            // at 220.
            PlaceColumn(paramEdits, captions, x);
            x = MinLeft(captions) - taxRates[0].Width;
            PlaceColumn(taxRates, taxRateLabels, x);
            x = MinLeft(taxRateLabels) - taxTypes[2].Width;
            PlaceColumn(taxTypes, taxTypeLabels, x);

            // Currency rate controls are updated once the layout is done.
            AutoEnableCurrencyRateControl();
        }

        /// <summary>
        /// An empty array gives int.MaxValue.
        /// </summary>
        private static int MinLeft(Control[] controls)
        {
            int x = int.MaxValue;
            foreach (Control c in controls)
                x = Math.Min(x, c.Left);
            return x;
        }

        /// <summary>
        /// Each editor goes to x at y 0, and its label is placed so that it ends exactly at x.
        /// </summary>
        private static void PlaceColumn(Control[] editors, Control[] labels, int x)
        {
            for (int i = 0; i < editors.Length; i++)
            {
                editors[i].Location = new Point(x, 0);
                labels[i].Location = new Point(x - labels[i].Width, 0);
            }
        }

        /// <summary>
        /// The footer is as high as its visible rows (and never lower than the tax currency rate
        /// block while that shows); nothing changes until a document is shown without the instant
        /// info panel.
        /// </summary>
        private void FooterHeightAdjustment()
        {
            if (myPurchaseInvoice == null || myPurchaseInvoiceCommand == null || !Visible || myIsInstantInfoShown)
                return;

            // For example, total, footer 1 and net total panels of 24 each give 72; if the rate
            // block needs 90 and is visible, 90 is used, and the parent becomes 92.
            int height = 0;
            foreach (Control panel in new Control[] { panelTotal, panelFooter1, panelFooter2, panelFooter3, panelFooter4_Tax, panelNetTotal, panelFinalTotal })
            {
                if (panel.Visible)
                    height += panel.Height;
            }

            int rateHeight;
            if (edtOutstanding.Visible)
            {
                // With the outstanding editor shown, the rate block sits above it, 3 pixels from
                // the bottom, and needs both heights plus 2.
                panelToTaxCurrencyRate.Top = panelFooter_Parent.Height - edtOutstanding.Height - panelToTaxCurrencyRate.Height - 3;
                rateHeight = panelToTaxCurrencyRate.Height + edtOutstanding.Height + 2;
            }
            else
            {
                panelToTaxCurrencyRate.Top = panelFooter_Parent.Height - panelToTaxCurrencyRate.Height - 1;
                rateHeight = panelToTaxCurrencyRate.Height;
            }
            // The rate block's height sets the minimum only while it is visible.
            if (panelToTaxCurrencyRate.Visible && height < rateHeight)
                height = rateHeight;
            panelFooter_Parent.Height = height + 2;
        }

        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Returning to the main page fits the footer again.
            if (e.Page != null && e.Page.Name == "tabPageMain")
                FooterHeightAdjustment();
        }

        #endregion

        #region Header editors

        private void textEditInvAddr1_Validated(object sender, EventArgs e)
        {
            // Once the first invoice address line is validated, the address counts as manually
            // edited.
            if (myPurchaseInvoice != null)
                myPurchaseInvoice.IsInvoiceAddressEditedManually = true;
        }

        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 opens the numbering format list while it is shown.
            if ((e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4) && luEdtDocNoFormat.Visible)
            {
                luEdtDocNoFormat.ShowPopup();
                luEdtDocNoFormat.Focus();
                // Marking the key handled keeps it from reaching the document number editor.
                e.Handled = true;
            }
        }

        /// <summary>
        /// A cleared date leaves the earlier before-start flag as it was.
        /// </summary>
        private void dateEditDocDate_EditValueChanged(object sender, EventArgs e)
        {
            // Only a date strictly before the fiscal year's start counts as before it.
            if (myPurchaseInvoiceCommand != null && dateEditDocDate.EditValue != null && dateEditDocDate.EditValue != DBNull.Value)
                myIsBeforeStartDate = System.Convert.ToDateTime(dateEditDocDate.EditValue) < myPurchaseInvoiceCommand.FiscalYear.FiscalYearStartDate;
        }

        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling inclusive tax commits the pending document edit.
            EndDocumentEdit();
        }

        private void iSetTaxDate_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetTaxDateForm();
        }

        /// <summary>
        /// True only when a tax date was confirmed; the label then shows it and the row controls
        /// are refreshed, since the tax type permission follows the tax date.
        /// </summary>
        private bool SetTaxDateForm()
        {
            // The dialog starts from the document date and the current tax date; DocDate is cast
            // to DateTime, so it must hold a value.
            using (CYDETOR.TelroNex.CommonForms.FormSetTaxDate form = new CYDETOR.TelroNex.CommonForms.FormSetTaxDate(myDBSetting, (DateTime)myPurchaseInvoice.DocDate))
            {
                form.TaxDate = myPurchaseInvoice.TaxDate;
                if (form.ShowDialog(this) != DialogResult.OK)
                    return false;
                myPurchaseInvoice.TaxDate = form.TaxDate;
                // The tax type permission is read again from the invoice after the new tax date is
                // set.
                myIsAllowRunTaxType = myPurchaseInvoice.IsAllowRunTaxType;
                lblTaxDateDisplay.Visible = myPurchaseInvoice.TaxDate.HasValue;
                if (myPurchaseInvoice.TaxDate.HasValue)
                    lblTaxDateDisplay.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_TaxDateDisplay, myPurchaseInvoiceCommand.TaxTypeDisplayName, ((DateTime)myPurchaseInvoice.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                return true;
            }
        }

        #endregion

        #region Menu items

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The invoice's tab-delimited export goes to the clipboard as plain text.
            DataObject dataObj = new DataObject(DataFormats.Text, myPurchaseInvoice.ExportAsTabDelimiterText());
            ClipboardHelper.SetDataObject(dataObj);
            AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.SavedAsTabDelimited));
        }

        /// <summary>
        /// One of the five rounding method items was checked: after the user confirms, the invoice
        /// takes that method and the other items are cleared (enabled only where the registry lets
        /// the method change and the invoice is not viewed).
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            BarCheckItem item = (BarCheckItem)e.Item;
            BarCheckItem[] items = { barChkItmWholeDocument_Ver1, barChkItmWholeDocument_Ver2, barChkItmWholeDocument_Ver3, barChkItmLineByLine_Ver1, barChkItmLineByLine_Ver2 };
            DocumentRoundingMethod[] methods = { DocumentRoundingMethod.WholeDocument_Ver1, DocumentRoundingMethod.WholeDocument_Ver2, DocumentRoundingMethod.WholeDocument_Ver3, DocumentRoundingMethod.LineByLine, DocumentRoundingMethod.LineByLine_Ver2 };
            // All five handlers are detached so that changing Checked below does not re-enter this
            // method; finally reattaches them, even after the early return.
            foreach (BarCheckItem i in items)
                i.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            try
            {
                int index = Array.IndexOf(items, item);
                // Nothing happens on an uncheck, on an item outside the list, or on the method
                // already in use.
                if (!item.Checked || index < 0 || myPurchaseInvoice.RoundingMethod == methods[index])
                    return;
                bool allow = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod()) && myPurchaseInvoice.Action != Action.View;
                // Choosing WholeDocument_Ver1 asks with the conversion-loss warning, the other
                // methods with the change notice; the method's localized name fills the message.
                InvoicingStringId question = index == 0 ? InvoicingStringId.IncreasedConversionLossWarning : InvoicingStringId.RoundingMethodChangedInfo;
                // If the user declines, the clicked item is unchecked and the rounding method
                // stays as it was.
                if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(question, Localizer.GetString(methods[index]))))
                {
                    foreach (BarCheckItem other in items)
                    {
                        if (other == item) continue;
                        other.Checked = false;
                        // The other items are enabled only if the registry allows the change and
                        // the invoice is not in view mode.
                        other.Enabled = allow;
                    }
                    myPurchaseInvoice.RoundingMethod = methods[index];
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

        private void bChkItmCalcDiscountOnUnitPrice_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Changes raised while the form loads do not overwrite the invoice's setting.
            if (myIsFinishLoadForm)
                myPurchaseInvoice.CalcDiscountOnUnitPrice = bChkItmCalcDiscountOnUnitPrice.Checked;
        }

        private void bbiPastEntry_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pending edits must be committed first, and a failed commit stops here.
            if (!EndDocumentEdit())
                return;
            // Past purchases are listed per creditor, so one must be chosen first.
            if (!myPurchaseInvoice.CreditorCode.HasValue || myPurchaseInvoice.CreditorCode == "")
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return;
            }
            // History is looked up for the creditor and branch; on OK the chosen rows are applied,
            // with their unit prices when the window's ApplyUnitPrice is set.
            using (FormPastSaleEntry form = new FormPastSaleEntry(myDBSetting, false, myPurchaseInvoice.CreditorCode, myPurchaseInvoice.BranchCode))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    ApplyPastPurchase(form.ResultRows, form.ApplyUnitPrice);
            }
        }

        private void barBtnShowTaxSummary_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The summary is built from the master, detail and package detail tables together.
            CYDETOR.TelroNex.Tax.FormTaxSummary.ShowTaxSummary(this, myDBSetting, myPurchaseInvoice.DataTableMaster, myPurchaseInvoice.DataTableDetail, myPurchaseInvoice.DataTablePackageDetail, TaxSummaryCallerType.SalesPurchase);
        }

        #endregion

        #region Detail grid

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            // A failed grid commit stops the move.
            if (!EndGridEdit())
                return;
            // This is the first detail view under the focused row when it is expanded, otherwise
            // null.
            GridView detailView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            // The last row, at either level, does not move down.
            if (detailView != null && detailView.FocusedRowHandle == detailView.DataRowCount - 1)
                return;
            // A last top-level row can still move when a detail view is open under it and its
            // focus is not on that view's last row.
            if (gvDetail.FocusedRowHandle == gvDetail.DataRowCount - 1 && detailView == null)
                return;
            // MoveDownRow runs through ExecuteWithPauseUndo.
            ExecuteWithPauseUndo(new MethodInvoker(MoveDownRow));
        }

        private void gridControlDetail_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            // Focusing the master or package view re-runs that view's focused-row handler, so the
            // row controls match it; any view other than gvDetail is treated as the package view.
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

        /// <summary>A one-shot timer: it drops the cached item search window, rebuilt when next asked for.</summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // Stopping first makes each start fire only one tick.
            timer2.Stop();
            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }

        /// <summary>
        /// Running totals are kept by field name and reset at the start of each summary pass.
        /// </summary>
        private readonly Dictionary<string, decimal> mySummaryTotals = new Dictionary<string, decimal>();

        /// <summary>
        /// The detail grid's custom totals leave out subtotal rows (DtlType "S").
        /// </summary>
        private void gvDetail_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            DevExpress.XtraGrid.GridSummaryItem item = e.Item as DevExpress.XtraGrid.GridSummaryItem;
            if (item == null)
                return;
            string field = item.FieldName;
            if (e.SummaryProcess == CustomSummaryProcess.Start)
                mySummaryTotals[field] = 0;
            else if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                DataRow row = ((GridView)sender).GetDataRow(e.RowHandle);
                // Rows without the field, and subtotal rows, are skipped. For example, rows of 100
                // (normal), 100 (S) and 50 give 150.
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
                // A field with no counted rows gives 0, since TryGetValue leaves the total at its
                // default.
                e.TotalValue = total;
            }
        }

        #endregion
    }
}

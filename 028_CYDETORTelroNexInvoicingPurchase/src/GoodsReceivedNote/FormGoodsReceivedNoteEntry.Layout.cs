using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// The goods received note entry's layout and detail-line helpers its other pieces call
    /// (lookups, footer rows and height, buttons, caption, tax currency rate panel, new and
    /// inserted lines). They exist nowhere in the tree for this form; they are written like the
    /// purchase invoice entry's (FormPurchaseInvoiceEntry.DelegatesAndConfirmations/.DetailRows/.Handlers), over this form's own
    /// controls (a goods received note has no GL posting, rounding adjustment or final total).
    /// </summary>
    public partial class FormGoodsReceivedNoteEntry
    {
        /// <summary>Reloads the lookups' lists after changes made elsewhere.</summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder builders = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
                builders.GoodsReceiveDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
                builders.PurchaseAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                builders.CreditorLookupEditBuilder.Refresh(lookUpEditCreditorCode.Properties);
                builders.DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count > 0)
                    builders.ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
                builders.LocationLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { repItemLkEdt_Location, lookUpEdit_PurchaseLocation.Properties });
                builders.ProjectLookupEditBuilder.Refresh(repItemLkEdt_ProjNo);
                builders.DepartmentLookupEditBuilder.Refresh(repItemLkEdt_DeptNo);
                builders.TaxTypePurchaseLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { repItemLkEdt_TaxType, lookUpEdit_TaxTypeFooter1.Properties, lookUpEdit_TaxTypeFooter2.Properties, lookUpEdit_TaxTypeFooter3.Properties });
                builders.ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_UOM);
                builders.ShippingMethodLookupEditBuilder.Refresh(lkpEdtShipVia.Properties);
                if (myBatchNoLookupEdit != null)
                    myBatchNoLookupEdit.Refresh(repItemLkEdt_BatchNo);
                if (myBranchAddressLookupEdit != null)
                    myBranchAddressLookupEdit.Refresh(lookUpEdit_Branch.Properties);
                if (myPurchaseCurrencyLookupEditBuilder != null)
                    myPurchaseCurrencyLookupEditBuilder.Refresh(lookUpEditCurrency.Properties);
                if (myGoodsReceivedNoteCommand != null)
                    myGoodsReceivedNoteCommand.Refresh();
            }
            catch (DataAccessException error)
            {
                AppMessage.ShowErrorMessage(this, error.Message);
            }
        }

        /// <summary>The rate panel is set up before the footer, which sizes itself from it.</summary>
        private void SetupFormInterface()
        {
            ToTaxCurrencyRateAdjustment();
            FooterAdjustment();
            ButtonAdjustment();
            WindowCaptionAdjustment();
        }

        /// <summary>
        /// Footer rows 1 to 3 from the purchase footer settings, then the three columns (parameter
        /// editors, tax rates, tax types) lined up right to left.
        /// </summary>
        private void FooterAdjustment()
        {
            Footer footer = Footer.CreateFooter(myDBSetting);
            Control[][] rows =
            {
                new Control[] { panelFooter1, textEditFooter1Param, labelCaptionFooter1, labelParamCaption1, textEditFooter1TaxRate, labelTaxRateFooter1, lookUpEdit_TaxTypeFooter1, labelTaxTypeFooter1 },
                new Control[] { panelFooter2, textEditFooter2Param, labelCaptionFooter2, labelParamCaption2, textEditFooter2TaxRate, labelTaxRateFooter2, lookUpEdit_TaxTypeFooter2, labelTaxTypeFooter2 },
                new Control[] { panelFooter3, textEditFooter3Param, labelCaptionFooter3, labelParamCaption3, textEditFooter3TaxRate, labelTaxRateFooter3, lookUpEdit_TaxTypeFooter3, labelTaxTypeFooter3 },
            };
            for (int i = 0; i < rows.Length; i++)
            {
                footer.LoadPurchaseFooter(i + 1);
                rows[i][1].Visible = footer.ParamVisible;
                rows[i][2].Text = footer.Caption;
                rows[i][3].Text = footer.ParamCaption;
                rows[i][0].Visible = footer.Enable;
            }
            FooterHeightAdjustment();

            // Each column (editor, its label) ends at the left-most label of the column to its
            // right: parameter and caption, tax rate, tax type.
            int x = Math.Min(labelParamCaption1.Left, Math.Min(labelParamCaption2.Left, labelParamCaption3.Left));
            foreach (int[] column in new int[][] { new int[] { 1, 2 }, new int[] { 4, 5 }, new int[] { 6, 7 } })
            {
                x -= rows[0][column[0]].Width;
                int labelLeft = int.MaxValue;
                foreach (Control[] row in rows)
                {
                    row[column[0]].Location = new Point(x, 0);
                    row[column[1]].Location = new Point(x - row[column[1]].Width, 0);
                    labelLeft = Math.Min(labelLeft, row[column[1]].Left);
                }
                x = labelLeft;
            }
            AutoEnableCurrencyRateControl();
        }

        /// <summary>
        /// The footer is as high as its visible rows (never lower than the tax currency rate panel
        /// while it shows); left as it is until a document shows without the instant info panel.
        /// </summary>
        private void FooterHeightAdjustment()
        {
            if (myGoodsReceivedNote == null || myGoodsReceivedNoteCommand == null || !Visible || myIsInstantInfoShown)
                return;
            int height = 0;
            foreach (Control panel in new Control[] { panelTotal, panelFooter1, panelFooter2, panelFooter3, panelFooter4_Tax, panelNetTotal, panelLocalNetTotal })
                if (panel.Visible)
                    height += panel.Height;

            panelToTaxCurrencyRate.Top = panelFooter_Parent.Height - panelToTaxCurrencyRate.Height - 1;
            if (panelToTaxCurrencyRate.Visible && height < panelToTaxCurrencyRate.Height)
                height = panelToTaxCurrencyRate.Height;
            panelFooter_Parent.Height = height + 2;
        }

        /// <summary>Currency and rate can change only for a note in a foreign currency.</summary>
        private void AutoEnableCurrencyRateControl()
        {
            if (myGoodsReceivedNote == null)
                return;
            bool foreign = (string)myGoodsReceivedNote.CurrencyCode != myGeneralSetting.LocalCurrencyCode;
            calcEditCurrencyRate.Enabled = foreign;
            lookUpEditCurrency.Enabled = foreign;
        }

        /// <summary>The visible bottom buttons laid out right to left, 4 pixels apart.</summary>
        private void AdjustBottomButtons()
        {
            int x = panelBottom.Width;
            foreach (Control button in new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnDelete, sbtnCancelDoc, sbtnEdit, btnPrint, btnPreview })
            {
                if (button.Visible)
                {
                    x = x - button.Width - 4;
                    button.Left = x;
                }
            }
        }

        /// <summary>
        /// Read-only state and buttons for the note's action (view, new, edit): SetReadOnly first,
        /// then the controls' own states.
        /// </summary>
        private void ButtonAdjustment()
        {
            if (myGoodsReceivedNote == null)
                return;
            bool isView = myGoodsReceivedNote.Action == Action.View;
            bool canEdit = !isView;
            bool hasRow = gvDetail.RowCount > 0;

            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, isView);
            textEditDocNo.Enabled = canEdit && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_EDIT_DOCNO");
            bChkItmPostToStock.Enabled = canEdit && SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy.CanEditPostToStock;
            barBtnItem_ApplyAddress.Enabled = canEdit;
            barBtnTransferFromRQ.Enabled = canEdit;
            barBtnTransferFromPO.Enabled = canEdit;
            bbiCopyFromOtherGoodsReceivedNote.Enabled = canEdit;
            bbiPastEntry.Enabled = canEdit;
            bChkItmCalcDiscountOnUnitPrice.Enabled = canEdit;
            calcEditToTaxCurrencyRate.Enabled = canEdit;

            sbtnAddDTL.Enabled = canEdit;
            sbtnItemSearch.Enabled = canEdit;
            sbtnItemPackage.Enabled = canEdit;
            foreach (Control button in new Control[] { sbtnDeleteDTL, sbtnUp, sbtnDown, sbtnDiscount, sbtnLandedCost, sbtnGroupTotal, sbtnInsertBefore, sbtnLeftIndent, sbtnRightIndent, sbtnFontStyle, sbtnSelectAll })
                button.Enabled = canEdit && hasRow;
            sbtnRangeSet.Enabled = canEdit && hasRow && gvDetail.SelectedRowsCount > 0;
            sbtnShowInstantInfo.Visible = SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy.ShowInstantInfo;

            // A rounding option already checked stays disabled, so it cannot be unchecked directly.
            bool allowRounding = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            foreach (DevExpress.XtraBars.BarCheckItem item in new DevExpress.XtraBars.BarCheckItem[] { barChkItmWholeDocument_Ver1, barChkItmWholeDocument_Ver2, barChkItmWholeDocument_Ver3, barChkItmLineByLine_Ver1, barChkItmLineByLine_Ver2 })
                item.Enabled = !item.Checked && allowRounding && canEdit;

            // Totals are computed, so they are never edited.
            foreach (Control total in new Control[] { calcEditNetTotal, calcEditTotal, calcEditLocalNetTotal, calcEditTaxableAmt, calcEditTax })
                total.Enabled = false;

            btnPreview.Visible = isView;
            btnPrint.Visible = isView;
            sbtnEdit.Visible = isView;
            sbtnCancelDoc.Visible = isView;
            sbtnDelete.Visible = isView;
            sbtnSave.Visible = canEdit;
            sbtnSavePreview.Visible = canEdit;
            sbtnSavePrint.Visible = canEdit;
            sbtnCancel.Text = Localizer.GetString(isView ? GoodsReceivedNoteStringId.Code_Close : GoodsReceivedNoteStringId.Code_Cancel);
            lblCancelled.Visible = myGoodsReceivedNote.Cancelled;
            sbtnCancelDoc.Text = Localizer.GetString(myGoodsReceivedNote.Cancelled ? GoodsReceivedNoteStringId.Code_UncancelDocument : GoodsReceivedNoteStringId.Code_CancelDocument);
            navigator1.Visible = isView;
        }

        /// <summary>"New/Edit/View Goods Received Note - [No.] - company - product (Ver: x.y)".</summary>
        private void WindowCaptionAdjustment()
        {
            if (myGoodsReceivedNote == null)
                return;
            ShowDocNoFormatLookupEdit();
            try
            {
                string caption;
                if (myGoodsReceivedNote.Action == Action.View)
                    caption = Localizer.GetString(GoodsReceivedNoteStringId.Code_ViewGoodsReceivedNote);
                else if (myGoodsReceivedNote.Action == Action.Edit)
                    caption = Localizer.GetString(GoodsReceivedNoteStringId.Code_EditGoodsReceivedNote, myGoodsReceivedNote.DocNo);
                else
                {
                    caption = Localizer.GetString(GoodsReceivedNoteStringId.Code_NewGoodsReceivedNote);
                    if ((string)myGoodsReceivedNote.DocNo == "<<New>>")
                    {
                        // The next number of the chosen format and date; it is not reserved.
                        CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                        caption = Localizer.GetString(GoodsReceivedNoteStringId.Code_NextPossibleNo, caption, doc.GetDocumentNo("GR", luEdtDocNoFormat.Text, myGoodsReceivedNote.DocDate));
                    }
                    else
                        caption = string.Format("{0} - [{1}]", caption, myGoodsReceivedNote.DocNo);
                }
                caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myGoodsReceivedNote.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
                    OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
                Text = FormHelper.SetUniqueWindowCaption(caption, this);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// The tax currency rate panel shows when a different GST rate is allowed with
        /// multi-currency and tax types, or with advanced currency when the tax base currency is not
        /// the local one; never while instant info is shown.
        /// </summary>
        private void ToTaxCurrencyRateAdjustment()
        {
            if (myGoodsReceivedNoteCommand == null)
                return;
            if (myIsInstantInfoShown)
            {
                panelToTaxCurrencyRate.Visible = false;
                return;
            }
            var modules = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            panelToTaxCurrencyRate.Visible =
                (myAllowDifferentGSTCurrencyRate && myGoodsReceivedNoteCommand.UseTaxType && modules.MultiCurrency.Enable) ||
                (modules.AdvancedCurrency.Enable && myGoodsReceivedNoteCommand.TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode);
            if (myGoodsReceivedNote != null)
                calcEditToTaxCurrencyRate.Properties.ReadOnly = myGoodsReceivedNoteCommand.TaxBaseCurrencyCode == (string)myGoodsReceivedNote.CurrencyCode;
        }

        /// <summary>
        /// A new line at the end, or in the focused package's lines when a package line is focused.
        /// </summary>
        private void AddNewDetail()
        {
            if (tabControl1.SelectedTabPageIndex != 0)
                tabControl1.SelectedTabPageIndex = 0;
            if (!EndGridEdit())
                return;
            if (!gridControlDetail.IsFocused)
                gridControlDetail.Focus();

            DataRow focused = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (focused != null && myIsItemPackageEnable && focused["PackageDocKey"].ToString().Trim().Length > 0)
            {
                GridView packageView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
                if (packageView != null && packageView.FocusedRowHandle >= 0)
                {
                    InvoicingPackageDetailRecord packageRecord = myGoodsReceivedNote.AddPackageDetail(CYDETOR.Data.Convert.ToInt64(focused["DtlKey"]));
                    GridViewUtils.SelectRowBySeq(gvPackageDetail, packageRecord.Seq);
                    return;
                }
            }
            GoodsReceivedNoteDetail detail = myGoodsReceivedNote.AddDetail();
            if (detail != null)
                GridViewUtils.SelectRowBySeq(gvDetail, detail.Seq);
        }

        /// <summary>A new line before the focused one (or before the focused package line).</summary>
        private void InsertDetailBeforeRow()
        {
            if (!EndGridEdit())
                return;
            int rowHandle = gvDetail.FocusedRowHandle;
            DataRow focused = gvDetail.GetDataRow(rowHandle);
            if (focused != null && myIsItemPackageEnable && focused["PackageDocKey"].ToString().Trim().Length > 0)
            {
                GridView packageView = gvDetail.GetDetailView(rowHandle, 0) as GridView;
                if (packageView != null)
                {
                    rowHandle = packageView.FocusedRowHandle;
                    myGoodsReceivedNote.InsertPackageDetailBefore(CYDETOR.Data.Convert.ToInt64(focused["DtlKey"]), rowHandle);
                    SelectInsertedRow(packageView, rowHandle);
                    return;
                }
            }
            // Negative handles (new-item or group rows) are not data rows.
            if (rowHandle < 0)
                return;
            myGoodsReceivedNote.InsertDetailBefore(rowHandle);
            SelectInsertedRow(gvDetail, rowHandle);
        }

        private static void SelectInsertedRow(GridView view, int rowHandle)
        {
            view.FocusedRowHandle = rowHandle;
            view.ClearSelection();
            view.SelectRow(rowHandle);
            if (view.VisibleColumns.Count > 0)
                view.FocusedColumn = view.VisibleColumns[0];
        }
    }
}

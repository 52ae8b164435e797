/*
 * Lays out the cash purchase entry form and adds detail lines to it. SetupFormInterface runs the
 * layout steps in a fixed order: rate panel, footer rows and columns, read-only state and buttons,
 * then the window caption. The layout steps share the form's state (the document, its command and
 * the instant info flag), and several of them return early while the document is null.
 * AddNewDetail and InsertDetailBeforeRow send a new line either into a focused package's lines or,
 * after the BeforeAddDetail scripts, into the document's own lines, and then put the grid's focus
 * on it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// The cash purchase entry's layout and detail-line helpers its other pieces call (footer rows
    /// and heights, buttons, caption, tax currency rate panel, lookups, new and inserted lines).
    /// They exist nowhere in the tree for this form; they are written like 019's cash sale entry's
    /// (FormCashSaleEntry.Interface/.DetailRows), over this form's own controls, footer (purchase) and settings.
    /// </summary>
    public partial class FormCashPurchaseEntry
    {
        /// <summary>Reloads the lookups' lists after changes made elsewhere.</summary>
        private void RefreshLookupEdit()
        {
            try
            {
                // The builders are fetched for this form's database setting. Each Refresh reloads
                // the list behind the editors it is given, and the location and tax type builders
                // take several editors so the grid and header editors are refreshed together.
                DefaultLookupEditBuilder builders = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
                builders.PurchaseAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                builders.CashPurchaseDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
                builders.CreditorLookupEditBuilder.Refresh(lookUpEditCreditorCode.Properties);
                builders.DisplayTermLookupEditBuilder.Refresh(lookUpEditDisplayTerm.Properties);
                // The item lookup is refreshed only when item codes are entered through a lookup
                // and its columns are already built.
                if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count > 0)
                    builders.ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
                builders.LocationLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { repItemLkEdt_Location, lookUpEdit_PurchaseLocation.Properties });
                builders.ProjectLookupEditBuilder.Refresh(repItemLkEdt_ProjNo);
                builders.DepartmentLookupEditBuilder.Refresh(repItemLkEdt_DeptNo);
                builders.TaxTypePurchaseLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { repItemLkEdt_TaxType, lookUpEdit_TaxTypeFooter1.Properties, lookUpEdit_TaxTypeFooter2.Properties, lookUpEdit_TaxTypeFooter3.Properties });
                builders.ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_UOM);
                builders.NormalAccountLookupEditBuilder.Refresh(repItemLkEdt_AccNo);
                builders.ShippingMethodLookupEditBuilder.Refresh(lkpEdtShipVia.Properties);
                // The batch number, branch address and currency builders are optional and are
                // skipped while null.
                if (myBatchNoLookupEdit != null)
                    myBatchNoLookupEdit.Refresh(repItemLkEdt_BatchNo);
                if (myBranchAddressLookupEdit != null)
                    myBranchAddressLookupEdit.Refresh(lookUpEdit_Branch.Properties);
                if (myPurchaseCurrencyLookupEditBuilder != null)
                    myPurchaseCurrencyLookupEditBuilder.Refresh(lookUpEditCurrency.Properties);
                // The command is refreshed after all the lookups, when one is attached.
                if (myCashPurchaseCommand != null)
                    myCashPurchaseCommand.Refresh();
            }
            catch (DataAccessException error)
            {
                // A data access failure stops the refreshes still left and is shown as an error
                // over this form.
                AppMessage.ShowErrorMessage(this, error.Message);
            }
        }

        /// <summary>The rate panel is set up before the footer, which sizes itself from it.</summary>
        private void SetupFormInterface()
        {
            ToTaxCurrencyRateAdjustment();
            FooterAdjustment();
            ButtonAdjustment();
            // The caption step also shows or hides the document number format lookup.
            WindowCaptionAdjustment();
        }

        /// <summary>
        /// Footer rows 1 to 3 from the purchase footer settings, then the three columns (parameter
        /// editors, tax rates, tax types) lined up right to left.
        /// </summary>
        private void FooterAdjustment()
        {
            // One Footer object is reloaded for each row, so its properties must be read before
            // the next LoadPurchaseFooter call.
            Footer footer = Footer.CreateFooter(myDBSetting);
            // Every row holds the same eight controls in the same order: panel, parameter editor,
            // caption label, parameter caption label, tax rate editor, its label, tax type lookup,
            // its label. The indexes below depend on this order.
            Control[][] rows =
            {
                new Control[] { panelFooter1, textEditFooter1Param, labelCaptionFooter1, labelParamCaption1, textEditFooter1TaxRate, labelTaxRateFooter1, lookUpEdit_TaxTypeFooter1, labelTaxTypeFooter1 },
                new Control[] { panelFooter2, textEditFooter2Param, labelCaptionFooter2, labelParamCaption2, textEditFooter2TaxRate, labelTaxRateFooter2, lookUpEdit_TaxTypeFooter2, labelTaxTypeFooter2 },
                new Control[] { panelFooter3, textEditFooter3Param, labelCaptionFooter3, labelParamCaption3, textEditFooter3TaxRate, labelTaxRateFooter3, lookUpEdit_TaxTypeFooter3, labelTaxTypeFooter3 },
            };
            for (int i = 0; i < rows.Length; i++)
            {
                footer.LoadPurchaseFooter(i + 1);
                // ParamVisible hides only the parameter editor, while a disabled footer hides the
                // row's whole panel.
                rows[i][1].Visible = footer.ParamVisible;
                rows[i][2].Text = footer.Caption;
                rows[i][3].Text = footer.ParamCaption;
                rows[i][0].Visible = footer.Enable;
            }
            // The height is worked out after the panels' visibility changes, because it counts
            // only visible panels.
            FooterHeightAdjustment();

            // Each column (editor, its label) ends at the left-most label of the column to its
            // right: parameter and caption, tax rate, tax type.
            int x = Math.Min(labelParamCaption1.Left, Math.Min(labelParamCaption2.Left, labelParamCaption3.Left));
            // Each pair gives the index of an editor and of its label within the row arrays.
            foreach (int[] column in new int[][] { new int[] { 1, 2 }, new int[] { 4, 5 }, new int[] { 6, 7 } })
            {
                // Every row's editor goes to the same x, using the first row's editor width. For
                // example, with labels starting at 500 and an editor 80 wide, the editors go to
                // 420.
                x -= rows[0][column[0]].Width;
                int labelLeft = int.MaxValue;
                foreach (Control[] row in rows)
                {
                    row[column[0]].Location = new Point(x, 0);
                    // The label sits just left of its editor and ends where the editor begins.
                    row[column[1]].Location = new Point(x - row[column[1]].Width, 0);
                    labelLeft = Math.Min(labelLeft, row[column[1]].Left);
                }
                // The next column ends at the left-most of this column's labels, so a wider label
                // in any row still clears it.
                x = labelLeft;
            }
            // After the layout, the currency and rate editors are matched to the document's
            // currency.
            AutoEnableCurrencyRateControl();
        }

        /// <summary>
        /// The footer's height from its visible rows; left as it is until a document and command are
        /// there, the form shows and the instant info panel is not shown.
        /// </summary>
        private void FooterHeightAdjustment()
        {
            if (myCashPurchase == null || myCashPurchaseCommand == null || !Visible || myIsInstantInfoShown)
                return;
            int height = 0;
            // Only visible panels count. For example, total and net total panels of 24 each, with
            // the rest hidden, give 48.
            foreach (Control panel in new Control[] { panelTotal, panelFooter1, panelFooter2, panelFooter3, panelFooter4_Tax, panelNetTotal, panelLocalNetTotal, panelFinalTotal })
                if (panel.Visible)
                    height += panel.Height;

            int rateHeight;
            if (edtOutstanding.Visible)
            {
                // With the outstanding editor shown, the rate panel sits just above it at the
                // bottom of the footer parent, with a 3-pixel gap.
                panelToTaxCurrencyRate.Top = panelFooter_Parent.Height - edtOutstanding.Height - panelToTaxCurrencyRate.Height - 3;
                rateHeight = panelToTaxCurrencyRate.Height + edtOutstanding.Height + 2;
            }
            else
            {
                panelToTaxCurrencyRate.Top = panelFooter_Parent.Height - panelToTaxCurrencyRate.Height - 1;
                rateHeight = panelToTaxCurrencyRate.Height;
            }
            // While the rate panel is visible, the footer is not smaller than the rate area. For
            // example, panels summing 48 against a 60-high rate area give 60, and 62 after the
            // 2-pixel margin.
            if (panelToTaxCurrencyRate.Visible && height < rateHeight)
                height = rateHeight;
            panelFooter_Parent.Height = height + 2;
        }

        /// <summary>Currency and rate can change only for a document in a foreign currency.</summary>
        private void AutoEnableCurrencyRateControl()
        {
            if (myCashPurchase == null)
                return;
            // A document in the local currency disables both editors; any other currency code
            // enables them.
            bool foreign = myCashPurchase.CurrencyCode != myCashPurchase.GeneralSetting.LocalCurrencyCode;
            calcEditCurrencyRate.Enabled = foreign;
            lookUpEditCurrency.Enabled = foreign;
        }

        /// <summary>The visible bottom buttons laid out right to left, 4 pixels apart.</summary>
        private void AdjustBottomButtons()
        {
            // Counting starts at the panel's right edge, and hidden buttons take no space. For
            // example, a width of 600 with an 80-wide Cancel puts Cancel at 516.
            int x = panelBottom.Width;
            // The array order is the right-to-left order, so the first visible entry ends up
            // right-most.
            foreach (Control button in new Control[] { sbtnCancel, sbtnCredit, sbtnMulti, sbtnCreditCard, sbtnCash, sbtnDelete, sbtnCancelDoc, sbtnEdit })
            {
                if (button.Visible)
                {
                    x = x - button.Width - 4;
                    button.Left = x;
                }
            }
        }

        /// <summary>Read-only state and buttons for the document's action (view, new, edit).</summary>
        private void ButtonAdjustment()
        {
            if (myCashPurchase == null)
                return;
            bool isView = myCashPurchase.Action == Action.View;
            bool canEdit = !isView;
            // Buttons that act on existing lines need at least one row.
            bool hasRow = gvDetail.RowCount > 0;
            SystemOptionPolicyInvoicing policy = SystemOptionPolicy.GetOrCreate(myDBSetting).CashPurchaseSystemOptionPolicy;

            // The form's controls are set read-only in view mode first, and the Enabled settings
            // below then adjust single controls.
            CYDETOR.Controls.Utils.SetReadOnly(base.Controls, isView);
            // Changing the document number also needs the user's access right for it.
            textEditDocNo.Enabled = canEdit && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_EDIT_DOCNO");
            // The post-to-GL and post-to-stock toggles can be changed only when the cash purchase
            // option policy allows it.
            bChkItmPostToGL.Enabled = canEdit && policy.CanEditPostToGL;
            bChkItmPostToStock.Enabled = canEdit && policy.CanEditPostToStock;
            barBtnItem_ApplyAddress.Enabled = canEdit;
            barBtnTransferFromRQ.Enabled = canEdit;
            barBtnTransferFromPO.Enabled = canEdit;
            barBtnTransferFromGR.Enabled = canEdit;
            bbiCopyFromOtherCashPurchase.Enabled = canEdit;
            bbiPastEntry.Enabled = canEdit;
            bChkItmCalcDiscountOnUnitPrice.Enabled = canEdit;
            iSetTaxDate.Enabled = canEdit;
            iSetDocDate2.Enabled = canEdit;
            calcEditToTaxCurrencyRate.Enabled = canEdit;

            sbtnAddDTL.Enabled = canEdit;
            sbtnItemSearch.Enabled = canEdit;
            sbtnItemPackage.Enabled = canEdit;
            sbtnLandedCost.Enabled = canEdit;
            foreach (Control button in new Control[] { sbtnDeleteDTL, sbtnUp, sbtnDown, sbtnDiscount, sbtnGroupTotal, sbtnInsertBefore, sbtnLeftIndent, sbtnRightIndent, sbtnFontStyle, sbtnSelectAll })
                button.Enabled = canEdit && hasRow;
            // Range set also needs a selection, not just a row.
            sbtnRangeSet.Enabled = canEdit && hasRow && gvDetail.SelectedRowsCount > 0;
            sbtnShowInstantInfo.Visible = policy.ShowInstantInfo;

            bool allowChangeRounding = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
            // The rounding method already checked is disabled; the others are enabled only when
            // the registry option is on and the document can be edited.
            foreach (DevExpress.XtraBars.BarCheckItem item in new DevExpress.XtraBars.BarCheckItem[] { barChkItmWholeDocument_Ver1, barChkItmWholeDocument_Ver2, barChkItmWholeDocument_Ver3, barChkItmLineByLine_Ver1, barChkItmLineByLine_Ver2 })
                item.Enabled = !item.Checked && allowChangeRounding && canEdit;

            // The totals and the outstanding amount are disabled in every action.
            foreach (Control total in new Control[] { calcEditNetTotal, calcEditTotal, calcEditLocalNetTotal, calcEditTaxableAmt, calcEditTax, calcEditRoundAdj, calcEditFinalTotal, edtOutstanding })
                total.Enabled = false;

            // View mode offers edit, cancel-document and delete. New and edit offer the payment
            // buttons, and credit only when the command allows credit purchase.
            sbtnEdit.Visible = isView;
            sbtnCancelDoc.Visible = isView;
            sbtnDelete.Visible = isView;
            sbtnCash.Visible = canEdit;
            sbtnCreditCard.Visible = canEdit;
            sbtnMulti.Visible = canEdit;
            sbtnCredit.Visible = canEdit && myCashPurchaseCommand.AllowCreditPurchase;
            sbtnCancel.Text = Localizer.GetString(isView ? CashPurchaseStringId.Code_Close : CashPurchaseStringId.Code_Cancel);
            lblCancelled.Visible = myCashPurchase.Cancelled;
            // The same button cancels or uncancels, depending on the document's state.
            sbtnCancelDoc.Text = Localizer.GetString(myCashPurchase.Cancelled ? CashPurchaseStringId.Code_UncancelDocument : CashPurchaseStringId.Code_CancelDocument);
            navigator1.Visible = isView;
        }

        /// <summary>"New/Edit/View Cash Purchase - [No.] - company - product (Ver: x.y)".</summary>
        private void WindowCaptionAdjustment()
        {
            if (myCashPurchase == null)
                return;
            // The document number format lookup is settled before its text is used for the next
            // number below.
            ShowDocNoFormatLookupEdit();
            try
            {
                string caption;
                if (myCashPurchase.Action == Action.View)
                    caption = Localizer.GetString(CashPurchaseStringId.Code_ViewCashPurchase);
                else if (myCashPurchase.Action == Action.Edit)
                    caption = Localizer.GetString(CashPurchaseStringId.Code_EditCashPurchase);
                else
                    caption = Localizer.GetString(CashPurchaseStringId.Code_NewCashPurchase);

                // An unsaved document carries the placeholder number, so the caption shows the
                // next possible CP number instead.
                if ((string)myCashPurchase.DocNo == "<<New>>")
                {
                    // The next number of the chosen format and date; it is not reserved.
                    CYDETOR.TelroNex.Document.Document doc = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
                    caption = Localizer.GetString(CashPurchaseStringId.Code_NextPossibleNo, caption, doc.GetDocumentNo("CP", luEdtDocNoFormat.Text, myCashPurchase.DocDate));
                }
                else
                    caption = string.Format("{0} - [{1}]", caption, myCashPurchase.DocNo);
                caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myCashPurchase.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
                    OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
                Text = FormHelper.SetUniqueWindowCaption(caption, this);
            }
            catch (AppException ex)
            {
                // A failure here only skips the caption change, and the previous title stays.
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
            if (myCashPurchaseCommand == null)
                return;
            // Instant info hides the panel whatever the options are.
            if (myIsInstantInfoShown)
            {
                panelToTaxCurrencyRate.Visible = false;
                return;
            }
            var modules = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            panelToTaxCurrencyRate.Visible =
                (myAllowDifferentGSTCurrencyRate && myCashPurchaseCommand.UseTaxType && modules.MultiCurrency.Enable) ||
                (modules.AdvancedCurrency.Enable && myCashPurchaseCommand.TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode);
            // The rate is read-only when the tax base currency equals the document's currency, and
            // editable otherwise.
            if (myCashPurchase != null)
                calcEditToTaxCurrencyRate.Properties.ReadOnly = myCashPurchaseCommand.TaxBaseCurrencyCode == myCashPurchase.CurrencyCode;
        }

        /// <summary>
        /// A new line at the end, or in the focused package's lines when a package line is focused;
        /// the form's and the document's BeforeAddDetail scripts can cancel it.
        /// </summary>
        private void AddNewDetail()
        {
            // Switches to the first tab before the grid gets focus.
            if (tabControl1.SelectedTabPageIndex != 0)
                tabControl1.SelectedTabPageIndex = 0;
            // When EndGridEdit reports failure, no line is added.
            if (!EndGridEdit())
                return;
            if (!gridControlDetail.IsFocused)
                gridControlDetail.Focus();

            DataRow focused = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            // A line with a non-blank PackageDocKey is a package, and its level-0 detail view
            // holds the package's own lines.
            if (focused != null && myIsItemPackageEnable && focused["PackageDocKey"].ToString().Trim().Length > 0)
            {
                GridView packageView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
                // A package line goes in only when a row inside the package view is focused;
                // otherwise a normal line is added.
                if (packageView != null && packageView.FocusedRowHandle >= 0)
                {
                    // Package lines skip the BeforeAddDetail scripts and are selected by their Seq
                    // in the package grid.
                    InvoicingPackageDetailRecord packageRecord = myCashPurchase.AddPackageDetail(CYDETOR.Data.Convert.ToInt64(focused["DtlKey"]));
                    GridViewUtils.SelectRowBySeq(gvPackageDetail, packageRecord.Seq);
                    return;
                }
            }
            FormBeforeAddDetailEventArgs e = new FormBeforeAddDetailEventArgs(this, myCashPurchase);
            // Both scripts get the same args, so either one can set Cancel. The document's script
            // runs second and sees the form script's choice.
            myScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
            myCashPurchase.ScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
            if (!e.Cancel)
            {
                CashPurchaseDetail detail = myCashPurchase.AddDetail();
                // AddDetail may return null, and then nothing is selected.
                if (detail != null)
                    GridViewUtils.SelectRowBySeq(gvDetail, detail.Seq);
            }
        }

        /// <summary>A new line before the focused one (or before the focused package line).</summary>
        private void InsertDetailBeforeRow()
        {
            if (!EndGridEdit())
                return;
            // The row handle also serves as the insert position in the document's lines.
            int rowHandle = gvDetail.FocusedRowHandle;
            DataRow focused = gvDetail.GetDataRow(rowHandle);
            if (focused != null && myIsItemPackageEnable && focused["PackageDocKey"].ToString().Trim().Length > 0)
            {
                GridView packageView = gvDetail.GetDetailView(rowHandle, 0) as GridView;
                if (packageView != null)
                {
                    // Inside a package, the package view's focused handle becomes the position.
                    rowHandle = packageView.FocusedRowHandle;
                    myCashPurchase.InsertPackageDetailBefore(CYDETOR.Data.Convert.ToInt64(focused["DtlKey"]), rowHandle);
                    SelectInsertedRow(packageView, rowHandle);
                    return;
                }
            }
            // With no focused data row (a negative handle), nothing is inserted.
            if (rowHandle < 0)
                return;
            FormBeforeAddDetailEventArgs e = new FormBeforeAddDetailEventArgs(this, myCashPurchase);
            myScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
            myCashPurchase.ScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
            if (!e.Cancel)
            {
                myCashPurchase.InsertDetailBefore(rowHandle);
                // The new line takes the old handle, so selecting that handle selects the new
                // line, and the old one moves down.
                SelectInsertedRow(gvDetail, rowHandle);
            }
        }

        private static void SelectInsertedRow(GridView view, int rowHandle)
        {
            // Focus, a single-row selection and the first visible column put the cursor on the new
            // line, ready for input.
            view.FocusedRowHandle = rowHandle;
            view.ClearSelection();
            view.SelectRow(rowHandle);
            if (view.VisibleColumns.Count > 0)
                view.FocusedColumn = view.VisibleColumns[0];
        }
    }
}

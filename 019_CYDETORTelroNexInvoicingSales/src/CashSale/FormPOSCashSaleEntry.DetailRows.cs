/*
 * Handles the detail grid and document state of the cash sale entry form. It enables, shows and
 * labels buttons by view mode and row count, builds the window caption, and shows or hides the tax
 * currency rate panel. It adds, inserts, discounts and subtotals detail rows, and checks a
 * document before saving. The methods share myCashSale, gvDetail and myDBSetting. Each method that
 * changes rows first calls EndGridEdit and stops when it returns false. New item rows run the
 * BeforeAddDetail script hooks before the row is added.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Derives every control state from two values: whether the document is in view mode, and
        /// whether the detail grid has any rows. The result only reflects the moment of the call,
        /// so it has to run again after either value changes.
        /// </summary>
        private void ButtonAdjustment()
        {
            // With no document loaded, nothing is changed and the controls keep their previous
            // state.
            if (myCashSale == null)
                return;

            bool isViewMode = (myCashSale.Action == Action.View);
            // When the grid is empty, all row-dependent buttons are disabled even in edit mode:
            // delete, up/down, discount, group total, insert before, indent, font style, select
            // all and range set.
            bool isDetailCountLargerThanZero = (gvDetail.RowCount > 0);

            //Control section
            CYDETOR.Controls.Utils.SetReadOnly(base.Controls, isViewMode);

            //Property section
            textEditDocNo.Enabled = isViewMode ? false : myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_EDIT_DOCNO");
            textEdit_TotalBonusPoint.Properties.ReadOnly = true;

            //Button section
            bChkItmPostToGL.Enabled = (!isViewMode) && (SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy.CanEditPostToGL);
            bChkItmPostToStock.Enabled = (!isViewMode) && (SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy.CanEditPostToStock);
            bchkReallocateByProject.Enabled = (!isViewMode);
            bbiApplyAddress.Enabled = !isViewMode;
            bbiTransferFromQuotation.Enabled = (!isViewMode);
            barButtonItem5.Enabled = (!isViewMode);
            bbiTransferFromSalesOrder.Enabled = (!isViewMode);
            bbiTransferFromDeliveryOrder.Enabled = (!isViewMode);
            sbtnAddDTL.Enabled = !isViewMode;
            // The non-short-circuit & gives the same result as && here, because both operands are
            // plain bools.
            sbtnDeleteDTL.Enabled = !isViewMode & isDetailCountLargerThanZero;
            sbtnUp.Enabled = !isViewMode & isDetailCountLargerThanZero;
            sbtnDown.Enabled = !isViewMode & isDetailCountLargerThanZero;
            sbtnDiscount.Enabled = !isViewMode & isDetailCountLargerThanZero;
            sbtnGroupTotal.Enabled = !isViewMode & isDetailCountLargerThanZero;
            bbiCopyFromOtherCashSale.Enabled = !isViewMode;
            barButtonItem3.Enabled = !isViewMode;
            barButtonItem2.Enabled = !isViewMode;
            sbtnInsertBefore.Enabled = !isViewMode & isDetailCountLargerThanZero;
            sbtnItemSearch.Enabled = !isViewMode;
            sbtnItemPackage.Enabled = !isViewMode;
            bChkItmCalcDiscountOnUnitPrice.Enabled = !isViewMode;

            //ReadOnly calculation controls
            calcEditNetTotal.Enabled = false;
            calcEditTotal.Enabled = false;
            calcEditLocalNetTotal.Enabled = false;
            calcEditTax.Enabled = false;
            calcEditTaxableAmt.Enabled = false;
            calcEditRoundAdj.Enabled = false;
            calcEditFinalTotal.Enabled = false;
            edtOutstanding.Enabled = false;

            //Tax Control Button
            iSetTaxDate.Enabled = !isViewMode;
            calcEditToTaxCurrencyRate.Enabled = !isViewMode;

            bbiRefreshAccNo.Enabled = (!isViewMode);

            bbiPastEntry.Enabled = (!isViewMode);
			// A checked rounding item is disabled, so the method in force cannot be picked again.
			// Example: with Ver2 checked, the registry flag true and edit mode, Ver2 is disabled
			// and the other four are enabled. With the flag false, all five are disabled.
			bool allowChangeRoundingMethod = (CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.AllowChangeDocumentRoundingMethod()));
			barChkItmWholeDocument_Ver1.Enabled = (!barChkItmWholeDocument_Ver1.Checked )&& allowChangeRoundingMethod && (!isViewMode);
			barChkItmWholeDocument_Ver2.Enabled = (!barChkItmWholeDocument_Ver2.Checked )&& allowChangeRoundingMethod && (!isViewMode);
			barChkItmWholeDocument_Ver3.Enabled = (!barChkItmWholeDocument_Ver3.Checked )&& allowChangeRoundingMethod && (!isViewMode);
			barChkItmLineByLine_Ver1.Enabled = (!barChkItmLineByLine_Ver1.Checked )&& allowChangeRoundingMethod && (!isViewMode);
			barChkItmLineByLine_Ver2.Enabled = (!barChkItmLineByLine_Ver2.Checked )&& allowChangeRoundingMethod && (!isViewMode);
			//----RichTextBox Buttons
            sbtnLeftIndent.Enabled = !isViewMode & isDetailCountLargerThanZero;
            sbtnRightIndent.Enabled = !isViewMode & isDetailCountLargerThanZero;
            sbtnFontStyle.Enabled = !isViewMode & isDetailCountLargerThanZero;
            // Visibility of the instant info button comes only from the system option policy, not
            // from the mode.
            sbtnShowInstantInfo.Visible = SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy.ShowInstantInfo;
            sbtnSelectAll.Enabled = !isViewMode && isDetailCountLargerThanZero;
            // Range set also needs at least one selected row, not just a non-empty grid.
            sbtnRangeSet.Enabled = !isViewMode && isDetailCountLargerThanZero && gvDetail.SelectedRowsCount > 0;
            //Edit Cancel Delete Close
            sbtnEdit.Visible = (isViewMode);
            sbtnCancelDoc.Visible = (isViewMode);
            sbtnDelete.Visible = (isViewMode);
            
            //Cash Credit Card Close
            sbtnCash.Visible = (!isViewMode);
            sbtnCreditCard.Visible = (!isViewMode);
            sbtnMultiPayment.Visible = (!isViewMode);
            sbtnCreditSale.Visible = (!isViewMode);

            // The same button reads Close in view mode and Cancel otherwise.
            if (isViewMode)
                sbtnCancel.Text = Localizer.GetString(CashSaleStringId.Code_Close);
            else
                sbtnCancel.Text = Localizer.GetString(CashSaleStringId.Code_Cancel);

            // The cancelled label and the cancel-document button text both follow the Cancelled
            // flag, so the button toggles between cancel and uncancel.
            lblCancelled.Visible = myCashSale.Cancelled;
            if (myCashSale.Cancelled)
                sbtnCancelDoc.Text = Localizer.GetString(CashSaleStringId.Code_UncancelDocument);
            else
                sbtnCancelDoc.Text = Localizer.GetString(CashSaleStringId.Code_CancelDocument);

            navigator1.Visible = (isViewMode);
        }

        /// <summary>
        /// Composes the caption from the action title, the document number or a preview of the next
        /// number, the company name, product name and major/minor version. SetUniqueWindowCaption
        /// then produces the final text assigned to the form.
        /// </summary>
        private void WindowCaptionAdjustment()
        {
            if (myCashSale == null)
                return;
            // These two calls run before the caption is built, on every call.
            ShowDocNoFormatLookupEdit();
            ShowTaxDocumentFormatHandle();

            string title = "";

            try
            {
                if (myCashSale.Action == Action.View)
                    title = Localizer.GetString(CashSaleStringId.Code_ViewCashSale);
                else if (myCashSale.Action == Action.Edit)
                    title = Localizer.GetString(CashSaleStringId.Code_EditCashSale);
                else
                    title = Localizer.GetString(CashSaleStringId.Code_NewCashSale);


                // For the new-document placeholder, the number comes from Document.GetDocumentNo
                // for "CS", using the selected format text and the document date. It is then
                // wrapped in the localized next-possible-number string together with the action
                // title.
                if ((string)myCashSale.DocNo == "<<New>>")
                {
                    TelroNex.Document.Document Document = TelroNex.Document.Document.CreateDocument(myDBSetting);
                    title = Localizer.GetString(CashSaleStringId.Code_NextPossibleNo, title, Document.GetDocumentNo("CS", luEdtDocNoFormat.Text, myCashSale.DocDate));

                }
                else
                {
                    title = string.Format("{0} - [{1}]", title, myCashSale.DocNo);
                }
                title = string.Format("{0} - {1} - {2} (Ver: {3})", title, myCashSale.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
                    CYDETOR.Application.OEM.GetCurrentOEM().ProductName,
                    CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
                this.Text = TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(title, this);
            }
            catch (CYDETOR.Application.AppException ex)
            {
                // Only AppException is caught. In that case the error is shown and this.Text keeps
                // its previous value; other exception types propagate.
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, the panel shows when (different GST rate
        /// allowed AND UseTaxType AND MultiCurrency licensed) OR (AdvancedCurrency licensed AND tax
        /// base currency differs from local currency).
        /// </summary>
        private void ToTaxCurrencyRateAdjustment()
        {
            if (myCashSaleCommand == null)
                return;

            // While instant info is shown, the panel is always hidden and the read-only state of
            // the rate editor is left untouched.
            if (!myIsInstantInfoShown)
            {
                panelToTaxCurrencyRate.Visible =
                    this.myAllowDifferentGSTCurrencyRate &&
                    myCashSaleCommand.UseTaxType &&
                    LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable ||
                    (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedCurrency.Enable &&
                    myCashSaleCommand.TaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode);

                // The rate is read-only when the tax base currency equals the document currency.
                calcEditToTaxCurrencyRate.Properties.ReadOnly = (myCashSaleCommand.TaxBaseCurrencyCode == myCashSale.CurrencyCode);
            }
            else
                panelToTaxCurrencyRate.Visible = false;
        }

		/// <summary>
		/// Adds one row at the end of the detail list, or of the focused package's child list, and
		/// selects it by Seq.
		/// </summary>
		private void AddNewDetail()
		{
			#region tabOrder to first row if not from the first row
			// The detail grid sits on the first tab, so the tab is switched before focusing it.
			if(tabControl1.SelectedTabPageIndex != 0)
				tabControl1.SelectedTabPageIndex = 0;
			#endregion

			if (!EndGridEdit())
				return;
			if (!gridControlDetail.IsFocused)
				gridControlDetail.Focus();
		    DataRow row = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
		    // A focused row with a non-blank PackageDocKey is a package parent. This branch
		    // applies only when item packages are enabled.
		    if (row != null && row["PackageDocKey"].ToString().Trim().Length > 0 && myIsItemPackageEnable)
			    {
				    // GetDetailView returns null when the row's first child view has not been
				    // created, for example when it is collapsed. In that case control falls
				    // through to the normal add.
				    GridView gvChild = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
				    if (gvChild != null && gvChild.FocusedRowHandle >= 0)
				    {
				        InvoicingPackageDetailRecord Rec = myCashSale.AddPackageDetail(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]));

				        // The new package row is selected in gvPackageDetail by the Seq returned
				        // from AddPackageDetail.
				        TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gvPackageDetail, Rec.Seq);
				        return;
				    }
			    }

            FormBeforeAddDetailEventArgs evt = new FormBeforeAddDetailEventArgs(this,myCashSale);
            // Both the form script and the document script receive the same event arguments. The
            // second runs even if the first set Cancel, and Cancel is checked only after both.
            myScriptObject.RunMethod("BeforeAddDetail", new System.Type[] { evt.GetType() }, new object[] { evt });
            myCashSale.ScriptObject.RunMethod("BeforeAddDetail", new System.Type[] { evt.GetType() }, new object[] { evt });
            if (evt.Cancel)
                return;

			CashSaleDetail Rec1 = myCashSale.AddDetail();
			// AddDetail may return null, in which case no selection change is made.
			if (Rec1 != null)
				CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gvDetail,Rec1.Seq);
		}

		/// <summary>
		/// Acts by the focused row's DtlType. "D" reopens a percent discount for editing, "V"
		/// reopens a value discount, and any other type adds a new discount row.
		/// </summary>
		private void InsertDiscountRow()
		{
			if (!EndGridEdit())
				return;
		    System.Data.DataRow row = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
		    if (row != null)
			{
				using (FormDiscount f = new FormDiscount(myDBSetting))
				{
					// f.ByPercent and f.DiscountValue will be initialized here.
					if (row["DtlType"].ToString() == "D")
					{
						// Percent discounts are prefilled from CalcByPercent and, once confirmed,
						// rounded with RoundPercent.
						f.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(row["CalcByPercent"]);
						f.textEditDiscountDescription.Text = row["Description"].ToString();
						f.ByPercent = true;
						f.Text = Localizer.GetString(CashSaleStringId.RetrieveDiscount);
						if (f.ShowDialog(this) == DialogResult.OK)
						{
							decimal DiscValue = myDecimalSetting.RoundPercent(f.DiscountValue);
							string Description = System.Convert.ToString(f.DiscountDescription);
							myCashSale.EditDiscount(row , Description, DiscValue, f.ByPercent);
						}
					}
					else if (row["DtlType"].ToString() == "V")
					{
						// The value is shown as the negated SubTotal, so a SubTotal of -10 appears
						// as 10. The confirmed value is rounded with RoundCurrency.
						f.calcEditDiscountPercent.Value = -CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);
						f.textEditDiscountDescription.Text = row["Description"].ToString();
						f.ByPercent = false;
						f.Text = Localizer.GetString(CashSaleStringId.RetrieveDiscount);
						if (f.ShowDialog(this) == DialogResult.OK)
						{
							decimal DiscValue = myDecimalSetting.RoundCurrency(f.DiscountValue);
							string Description = System.Convert.ToString(f.DiscountDescription);
							myCashSale.EditDiscount(row , Description, DiscValue, f.ByPercent);
						}
					}
					else
					{
						// For a non-discount row only the percent field is prefilled; the
						// description starts as the dialog's default.
						f.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(row["CalcByPercent"]);
						if (f.ShowDialog(this) == DialogResult.OK)
						{
							// The new row goes after an anchor: the focused row, or the highest
							// selected handle when rows are selected. Example: selected handles 5,
							// 2, 3 sort to 2, 3, 5, giving anchor 5.
							int anchorRow = gvDetail.FocusedRowHandle;
							if (gvDetail.SelectedRowsCount > 0)
							{
								ArrayList arrByRowHandle = new ArrayList(gvDetail.GetSelectedRows());
								arrByRowHandle.Sort();
								anchorRow = (int)arrByRowHandle[arrByRowHandle.Count - 1];
							}

							decimal DiscValue = CYDETOR.Data.Convert.ToDecimal(f.DiscountValue);

							string Description = System.Convert.ToString(f.DiscountDescription);
							if (f.ByPercent)
								myCashSale.AddDiscountDetail(Description, myDecimalSetting.RoundPercent(DiscValue), row["TaxType"].ToString(), anchorRow);
							else
								myCashSale.AddValueDiscountDetail(Description, myDecimalSetting.RoundCurrency(DiscValue), row["TaxType"].ToString(), anchorRow);
						}
					}
				}
			}
		}

		/// <summary>
		/// Adds a subtotal row after the same anchor rule as discounts. The last selected handle
		/// wins; otherwise the focused row is used.
		/// </summary>
		private void NewSubTotalRow()
		{
			if (!EndGridEdit())
				return;
			// BeginUpdate is reached only after EndGridEdit succeeds, and EndUpdate repaints the
			// grid once after the row is added.
			gvDetail.BeginUpdate();
			int anchorRow = gvDetail.FocusedRowHandle;
			if (gvDetail.SelectedRowsCount > 0)
			{
				ArrayList arrByRowHandle = new ArrayList(gvDetail.GetSelectedRows());
				arrByRowHandle.Sort();
				anchorRow = (int)arrByRowHandle[arrByRowHandle.Count - 1];
			}

			myCashSale.AddSubTotalDetail(anchorRow);
			gvDetail.EndUpdate();
		}

		/// <summary>
		/// Inserts a blank row before the focused row. Inside an expanded package the row is
		/// inserted before the focused child row instead.
		/// </summary>
		private void InsertDetailBeforeRow()
		{
			if (!EndGridEdit())
				return;
			int rowHandle = gvDetail.FocusedRowHandle;
		    System.Data.DataRow row = gvDetail.GetDataRow(rowHandle);
            if (row != null && row["PackageDocKey"].ToString().Trim().Length > 0 && myIsItemPackageEnable)
            {
                GridView gvChild = gvDetail.GetDetailView(rowHandle, 0) as GridView;
                if (gvChild != null)
                {
                    rowHandle = gvChild.FocusedRowHandle;
                    // DataRow column lookup falls back to a case-insensitive match, so "dtlKey"
                    // reads the DtlKey column. The package path does not run the BeforeAddDetail
                    // scripts.
                    myCashSale.InsertPackageDetailBefore(CYDETOR.Data.Convert.ToInt64(row["dtlKey"]), rowHandle);

                    // The same handle is refocused and selected after the insert, with the first
                    // visible column focused so typing starts at the new row's first cell.
                    gvChild.FocusedRowHandle = rowHandle;
                    gvChild.ClearSelection();
                    gvChild.SelectRow(rowHandle);
                    if (gvChild.VisibleColumns.Count > 0)
                        gvChild.FocusedColumn = gvChild.VisibleColumns[0];
                    return;
                }
            }
            // Negative handles, such as the invalid handle when no row is focused, skip the
            // insert.
            if (rowHandle >= 0)
            {
                FormBeforeAddDetailEventArgs evt = new FormBeforeAddDetailEventArgs(this, myCashSale);
                myScriptObject.RunMethod("BeforeAddDetail", new System.Type[] { evt.GetType() }, new object[] { evt });
                myCashSale.ScriptObject.RunMethod("BeforeAddDetail", new System.Type[] { evt.GetType() }, new object[] { evt });
                if (evt.Cancel)
                    return;

				myCashSale.InsertDetailBefore(rowHandle);
				gvDetail.FocusedRowHandle = rowHandle;
				gvDetail.ClearSelection();
				gvDetail.SelectRow(rowHandle);
				if(gvDetail.VisibleColumns.Count > 0)
					gvDetail.FocusedColumn = gvDetail.VisibleColumns[0];
			}
		}

        /// <summary>
        /// Runs ordered checks and returns false at the first failure, usually after a message and
        /// focusing the relevant control. Confirmation prompts let the user accept and go on. As a
        /// side effect, a zero currency rate becomes 1 when the currency is local.
        /// </summary>
        private bool VerifyBeforeSave()
        {
            if (myCashSale.DebtorCode.ToString().Length == 0)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_DebtorCode));
                lookUpEditDebtorCode.Focus();
                return false;
            }

            if (myCashSale.DocNo.ToString().Length == 0)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_CashSaleNo));
                textEditDocNo.Focus();
                return false;
            }

            if (myCashSale.DisplayTerm.ToString().Length == 0)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_DisplayTerm));
                lookUpEditDisplayTerm.Focus();
                return false;
            }

            // Example: with the local currency and a rate of 0, the rate is set to 1 and checks
            // continue. With a foreign currency and a rate of 0, the message is shown instead.
            if (myCashSale.CurrencyRate == 0)
            {
                if (myCashSale.CurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    myCashSale.CurrencyRate = 1;
                else
                {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_CurrencyRate));
                    calcEditCurrencyRate.Focus();
                    return false;
                }
            }

            // Required user-defined fields are validated on the master row and on the valid detail
            // rows, with the tab control and grid passed in to locate the field.
            if (!TelroNex.WinForms.FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myCashSale.DataTableMaster, myCashSale.DataTableDetail, "CS", "CSDTL", tabControl1, myCashSale.GetValidDetailRows(), gvDetail))
                return false;

            // An empty document is blocked only when no-detail checking is enabled and the user
            // declines the confirmation.
            if (myCashSale.DetailCount < 1 && myCashSale.EnableNoDetailItemChecking && !AppMessage.ShowConfirmMessage(this,
                Localizer.GetString(CashSaleStringId.Code_Confirm),
                Localizer.GetString(CashSaleStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
            {
                return false;
            }

            // A zero net total prompts only when both the warn flag and the checking flag are on.
            if ((myCashSale.NetTotal == 0) && myCashSale.WarnZeroNetTotal && myCashSale.EnableZeroNetTotalChecking) 
			{
                if (!AppMessage.ShowConfirmMessage(this,Localizer.GetString(CashSaleStringId.Code_Confirm),
                    Localizer.GetString(CashSaleStringId.ConfirmMessage_ZeroAmount)))
                {
                    return false;
                }
            }
		
			System.Data.DataTable dtDetail = myCashSale.DataTableDetail;

			// Both batch checks run against the full detail table, before any DO filtering.
			if (!TelroNex.Stock.ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, dtDetail))
				return false;

			if (!TelroNex.Stock.ItemBatchHelper.CheckInvalidItemBatchLastSaleDate(myDBSetting, dtDetail, myCashSale.DocDate))
				return false;

            // Check unqiue tax document number (if enabled)
            if (myEnableTaxDocumentNumber && myCashSale.Action == Action.Edit)
            {
                // When editing, the original and current TaxDocNo versions of the master row are
                // compared. A change requires confirmation.
                if (myCashSale.MasterRow["TaxDocNo", System.Data.DataRowVersion.Original].ToString() != myCashSale.MasterRow["TaxDocNo"].ToString())
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashSaleStringId.ConfirmMessage_ChangeTaxDocumentNo)))
                        return false;
                }
            } 

			// A fresh ItemController is created on each call and is used by both the backorder and
			// the min/max price checks.
			myItemController = ItemController.Create(myDBSetting);

			// === Check Backorder ===
			bool checkItemPackageBackOrder = myDBReg.GetBoolean(new RegistryID.Misc.CheckBackOrderInItemPackage());
			// The backorder check runs only when the document posts to stock. It works on a copy
			// of the details, so the extra DOIsPostToStock column never reaches the document's own
			// table.
			if (myCashSale.PostToStock)
			{
                System.Data.DataTable dtDetails = dtDetail.Copy();
				// Remove detail transferred from DO which "Post To Stock"
				dtDetails.Columns.Add("DOIsPostToStock", typeof(bool));
                // Clone copies only the schema, including the added column, so dtNoDODetail starts
                // empty.
                System.Data.DataTable dtNoDODetail = dtDetails.Clone();
                System.Data.DataRow[] drFromDO = dtDetails.Select("FromDocType='DO'");
				string doNo = "";
				object doIsPostToStock = null;

				// A query runs only when OurDONo differs from the last successfully looked-up
				// number. Example: consecutive rows from DO A, A, B cost two queries. A null
				// result leaves the flag unset and the cached number unchanged.
				foreach (System.Data.DataRow dr in drFromDO)
				{
					if (dr["OurDONo"].ToString() != doNo)
					{
						object obj = myDBSetting.ExecuteScalar("SELECT PostToStock FROM DO WHERE DocNo=?", dr["OurDONo"]);
						if (obj != null)
						{
							doNo = dr["OurDONo"].ToString();
							dr["DOIsPostToStock"] = CYDETOR.Data.Convert.TextToBoolean(obj);
							doIsPostToStock = obj;
						}
					}
					else
					{
						if (doIsPostToStock != null)
							dr["DOIsPostToStock"] = CYDETOR.Data.Convert.TextToBoolean(doIsPostToStock);
					}
				}

				// * Import Detail Only
				System.Data.DataRow[] drDetail = dtDetails.Select("", "Seq");
				// Groups package child rows by ParentDtlKey, so each parent's children can be
				// imported directly after that parent.
				System.Collections.Hashtable csPackageDetailHash = new System.Collections.Hashtable();
				
				if (checkItemPackageBackOrder)
				{
					foreach (System.Data.DataRow drPackageDetail in myCashSale.DataTablePackageDetail.Rows)
					{
						long parentKey = CYDETOR.Data.Convert.ToInt64(drPackageDetail["ParentDtlKey"]);
						if (!csPackageDetailHash.Contains(parentKey))
						{
							List<System.Data.DataRow> l = new List<System.Data.DataRow>();
							l.Add(drPackageDetail);
							csPackageDetailHash[parentKey] = l;
						}
						else
						{
							List<System.Data.DataRow> l = (List<System.Data.DataRow>)csPackageDetailHash[parentKey];
							l.Add(drPackageDetail);
							csPackageDetailHash[parentKey] = l;
						}
					}

					// Needs to be sequential as drDetail, if not package items will not get ImportRow.
					// As we loop on drDetail, we will call ImportRow if there is any package items under the parent.
					// This will also avoid using sorting dictionary
				}

				// Rows are imported in Seq order, skipping rows from a DO that already posted to
				// stock. Each kept package parent is followed by its child rows when package
				// backorder checking is on.
				foreach (System.Data.DataRow dr in drDetail)
				{
					if (!(dr["FromDocType"].ToString() == "DO" && CYDETOR.Data.Convert.ToBoolean(dr["DOIsPostToStock"])))
					{
						dtNoDODetail.ImportRow(dr);

						if (checkItemPackageBackOrder && dr["PackageDocKey"] != System.DBNull.Value)
						{
							long tmpDtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
							if (csPackageDetailHash.Contains(tmpDtlKey))
							{
								foreach (System.Data.DataRow drPackageDetailRow in (List<System.Data.DataRow>)csPackageDetailHash[tmpDtlKey])
								{
									dtNoDODetail.ImportRow(drPackageDetailRow);
								}
							}
						}
					}
				}

				// Remove inserted row from Full Transferred (Transferredinfo will be insert in return data set method)
                foreach (System.Data.DataRow dr in myCashSale.FullTransferredTable.Select("DocType='DO'", "", System.Data.DataViewRowState.CurrentRows))
				{
					// For each current DO entry in the full-transferred table, matching rows with
					// a FullTransferOption whose DO posted to stock are removed. Delete on a
					// freshly imported (Added) row detaches it; otherwise AcceptChanges completes
					// the removal.
					System.Data.DataRow[] tmpDrDtls = dtNoDODetail.Select(string.Format("DocKey = {0} And FullTransferOption is not null", CYDETOR.Data.Convert.ToInt64(dr["ToDocKey"])));
					if (tmpDrDtls.Length > 0)
					{
						foreach (System.Data.DataRow tmpDrDtl in tmpDrDtls)
						{
							if (CYDETOR.Data.Convert.ToBoolean(tmpDrDtl["DOIsPostToStock"]))
							{
								tmpDrDtl.Delete();
								if (tmpDrDtl.RowState != System.Data.DataRowState.Detached)
									tmpDrDtl.AcceptChanges();
							}
						}
					}
				}

				// With AdvancedMultiUOM licensed, UOM conversion is applied to the filtered table
				// before quantities are validated.
				if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable)
					TelroNex.Stock.StockUOMConversion.UOMConversionHelper
						.Create(myDBSetting, "CS", luEdtDocNoFormat.Text, myCashSale.DocDate)
						.ApplyUOMConversion(dtNoDODetail, myCashSale.DocKey, myCashSale.DocNo);

				// Validate items quantity
				if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_BKORDER", false))
				{
					// The quantity check runs only for users with INV_SALES_CS_BKORDER. The
					// OnValidateItemQty script can set Handled to skip the built-in backorder
					// check.
					CashSaleValidateItemQtyEventArgs evt = new CashSaleValidateItemQtyEventArgs(myCashSale);
					myCashSale.ScriptObject.RunMethod("OnValidateItemQty", new System.Type[] { evt.GetType() }, new object[] { evt });
					if (!evt.Handled)
					{
						if (!myItemController.ValidateBackorderQuantity(myCashSale.DataTableMaster, dtNoDODetail, "OS"))
							return false;
					}
				}
			}
			
			// Min/Max Sales Price Validation
			CashSaleValidateMinMaxSalesPriceEventArgs e = new CashSaleValidateMinMaxSalesPriceEventArgs(myCashSale);
			// The min/max price check runs whether or not the document posts to stock, on the full
			// detail table. The script sets ShowMinPrice and ShowMaxPrice on the event arguments,
			// and these are passed to the validation.
			myCashSale.ScriptObject.RunMethod("OnValidateMinMaxSalesPrice",
				new System.Type[] { e.GetType() }, new object[] { e });
			if (!myItemController.ValidateMinMaxSalesPrice(myCashSale.DataTableDetail, 
				myCashSale.CurrencyRate, myCashSale.DocDate, myCashSale.InclusiveTax, true, e.ShowMinPrice, e.ShowMaxPrice))
			{
				return false;
			}

			// Reached only when every check passed or was confirmed by the user.
			return true;
		}	
	}
}

/*
 * Event handlers for the point-of-sale cash sale entry form. They cover loading, toolbar toggles,
 * navigation, printing, payment and barcode input, and all of them work on the document held in
 * myCashSale. Load builds the form while auto-save is off and myInFormLoading is true.
 * myIsFinishLoadForm is set only after setup, so the toggle handlers ignore check changes raised
 * during loading. The four payment buttons share DoPaymentScreenMode: it verifies the document,
 * prepares or reuses the linked SalesPayment, runs the chosen payment dialog and saves. It then
 * either closes the form or starts a new cash sale. Scanned barcodes either add an item package or
 * fill in a detail row.
 */
using System;
using System.Drawing;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock.ItemPackage;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
	{
		#region Form Event

		/// <summary>
		/// Setup order matters: the document is bound first, then local settings, controls and grid
		/// layouts, and the listeners and the debtor handler are attached last.
		/// </summary>
		private void FormCashSale_Load(object sender, EventArgs e) {
            // Stays true for the whole load, because the finally block resets it even when setup
            // throws.
            myInFormLoading = true;

            // Auto-save stays off while the form is half built, so timer1_Tick cannot save a
            // temporary document from partial state; the finally block turns it back on.
            DisableAutoSave();
            try
            {
                SetCashSale(myPassInCashSale);
                // The passed-in document is dropped once it is bound, so this field only serves
                // the first load.
                myPassInCashSale = null;
                LoadLocalSetting();

                scanBarcodeControl1.Initialize(myDBSetting);
                InitFormControls();

                SetupRemark();
                
				myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
				
                // Records where each of these columns stands after the controls are set up and the
                // detail layout is restored.
                myColConsignmentVisibleIndex = colForConsignment.VisibleIndex;
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;

                myColBonusPointVisibleIndex = colBonusPoint.VisibleIndex;
                myColIsCalcBonusPointVisibleIndex = colIsCalcBonusPoint.VisibleIndex;

                myPackageGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPackageDetail);

				// Editors are attached after the layouts are built, and SetModuleFeature then runs
				// once with the current module controller.
				ReconnectGridColumnEdit();
                SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);

                InvoicingHelper.SetColumnNotReadOnly(gvDetail, colItemCode, new string[] {"FromDocType", "FromDockey"});

                // When documents are filtered by location, users cannot change the location per
                // row.
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
                // Both listeners are registered with this form as owner. Later module or
                // access-right changes call SetModuleFeature or InvokeAccessRightChanged again.
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(SetModuleFeature), this);
                myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);

                // From here on, toolbar toggles such as Post To GL write their state back into the
                // document.
                myIsFinishLoadForm = true;

                // Hooked only after SetCashSale has bound the document, so the debtor value set
                // during loading does not raise this handler.
                lookUpEditDebtorCode.EditValueChanged += new EventHandler(lookUpEditDebtorCode_EditValueChanged);
                ReloadInquiryUserControl();
                myCashSale.ShowBonusPointControls();
                // Focus is posted to the message queue and taken only after the load handler
                // returns.
                this.BeginInvoke(new MethodInvoker(FocusFirstControl));
            }
            finally
            {
                EnableAutoSave();
                myInFormLoading = false;
                // Replays the focus change for the current row with equal old and new handles so
                // row-dependent buttons and columns refresh once loading ends. A negative handle
                // means no data row is focused, and the call is skipped.
                if (gvDetail.FocusedRowHandle >= 0) {
                    gvDetail_FocusedRowChanged(null, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }
            }

			// Sits outside the finally block, so the profiler is stopped only when loading
			// succeeds.
			myProfiler.Stop(Localizer.GetString(CashSaleStringId.Code_1stTimeCreateEditWindow));
        }

        /// <summary>
        /// Binds the repository editors to the columns of both the detail grid and the package
        /// detail grid; both grids share the same editor instances.
        /// </summary>
        private void ReconnectGridColumnEdit() {
            if(this.myUseLookupEditToInputItemCode) {
                // With the lookup option off, the item code columns get no custom editor and fall
                // back to the grid's default text editing.
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            } else {
                colItemCode.ColumnEdit = null;
                colDetailItemCode.ColumnEdit = null;
            }
            
            colMainItem.ColumnEdit = repItemCkEdt_General;
            colLocation.ColumnEdit = repItemLkEdt_Location;
            colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
			colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
			colDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
            colUOM.ColumnEdit = repItemLkEdt_UOM;
            colTaxType.ColumnEdit = repItemLkEdt_TaxType;
            colTransferable.ColumnEdit = repItemCkEdt_General;
            colPrintOut.ColumnEdit = repItemCkEdt_General;
            colAddToSubTotal.ColumnEdit = repItemCkEdt_General;
            colBatchNo.ColumnEdit = repItemLkEdt_BatchNo;
            colAccNo.ColumnEdit = repItemLkEdt_AccNo;
            colForConsignment.ColumnEdit = repItemCkEdt_General;
            colIsCalcBonusPoint.ColumnEdit = repItemCkEdt_General;

			colDetailTaxType.ColumnEdit = repItemLkEdt_TaxType;
			colDetailFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colDetailBatchNo.ColumnEdit = repItemLkEdt_BatchNo;
            colDetailUOM.ColumnEdit = repItemLkEdt_UOM;
            colDetailPrintOut.ColumnEdit = repItemCkEdt_General;
            colDetailAccNo.ColumnEdit = repItemLkEdt_AccNo;
			colDetailProjNo.ColumnEdit = repItemLkEdt_ProjNo;
			colDetailDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
        }
        
		/// <summary>
		/// Ignored until loading finishes, so setting the check box from the loaded document does
		/// not write back into it.
		/// </summary>
		private void bChkItmPostToGL_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!myIsFinishLoadForm) {
                return;
            }

            myCashSale.PostToGL = bChkItmPostToGL.Checked;
        }

        /// <summary>
        /// Unlike Post To GL, the focused-row refresh below runs even during loading, so row
        /// editability follows the stock posting flag.
        /// </summary>
        private void bChkItmPostToStock_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (myIsFinishLoadForm) {
                myCashSale.PostToStock = bChkItmPostToStock.Checked;
            }

			gvDetail_FocusedRowChanged(this.gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
        }

        /// <summary>
        /// The project selection dialog opens only when the option is switched on. It edits the
        /// ReallocatePurchaseByProjectNo column of the master table directly.
        /// </summary>
        private void bchkReallocateByProject_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            if (!myIsFinishLoadForm) {
                return;
            }

            myCashSale.ReallocatePurchaseByProject = bchkReallocateByProject.Checked;

			if ( myCashSale.ReallocatePurchaseByProject ) {
				using (FormSelectReallocatePurchaseByProjectNo frm = new FormSelectReallocatePurchaseByProjectNo(myDBSetting, myCashSale.DataTableMaster, "ReallocatePurchaseByProjectNo")) {
					frm.ShowDialog(this);
				}
			}
            
        }

        /// <summary>
        /// Sets the flag only when the popup closes with an accepted value; a cancelled popup
        /// leaves it unchanged.
        /// </summary>
        private void repositoryItemLookUpEdit_ItemCode_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e) {
            if (e.AcceptValue) {
                myIsGetItemData = true;
            }
        }

        private void bbiRefreshAccNo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            myCashSale.RefreshAccNo();
        }
		
		/// <summary>
		/// Pending edits are committed first. If committing fails, no profit figures are computed
		/// from a half-edited row.
		/// </summary>
		private void bbiProfitCalculator_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (!EndDocumentEdit()) {
				return;
			}

			try {
				// Uses document type "CS" and the document date and currency rate, with the rate
				// cast to decimal for the calculator.
				SalesProfitCalculator profitCalculator = new SalesProfitCalculator(myCashSale.DataTableMaster, myCashSale.DataTableDetail, myCashSale.DataTablePackageDetail, myDBSetting, "CS", myCashSale.DocDate.Value, (decimal)myCashSale.CurrencyRate);

				using (FormProfitCalculator frm = new FormProfitCalculator(myDBSetting, profitCalculator.DetailTable, profitCalculator.PackageDetailTable, this.myCashSale.DocDate.Value)) {
					frm.ShowDialog();
				}
			} catch (CYDETOR.Application.AppException ex) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}

        private void splitterControl1_SplitterMoved(object sender, SplitterEventArgs e) {
            SaveLocalSetting();
        }

        /// <summary>
        /// Runs when the form is shown and when it is hidden. Hiding only marks the form as closed.
        /// </summary>
        private void FormCashSale_VisibleChanged(object sender, EventArgs e) {
            if (this.Visible) {
                if (this.WindowState == FormWindowState.Normal) {
                    // Centres a normal-state window in the primary screen's working area. For
                    // example, a 1920x1040 area and a 1000x600 form give (460, 220).
                    this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);

                }

                ToTaxCurrencyRateAdjustment();
                AdjustBottomButtons();
                FooterHeightAdjustment();
				FormShowEventArgs eSC = new FormShowEventArgs(this, myCashSale);
				// The OnFormShow hook runs on the form's script object first, then on the
				// document's own script object.
				myScriptObject.RunMethod("OnFormShow", new Type[] { eSC.GetType() }, new object[] { eSC });
				myCashSale.ScriptObject.RunMethod("OnFormShow", new Type[] { eSC.GetType() }, new object[] { eSC });
            } else {
                myHasClosed = true;
            }
        }

        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            // The form closes only when the K.I.V. save reports success.
            if (SaveToKIVFolder("K.I.V.")) {
                this.Close();
            }
        }

        private void timer1_Tick(object sender, EventArgs e) {
            // Auto-saves only while the form is visible, the document is editable, the global
            // setting allows it and the form has not paused auto-save.
            if (this.Visible && myCashSale.Action != Action.View && TempDocumentSetting.Default.EnableAutoSave && !this.IsAutoSaveDisabled()) {
                //auto save
                try {
                    SaveTempDocument("Auto-save");
                } catch (Exception ex) {
                    // Failures are logged and swallowed, so a broken auto-save never interrupts
                    // the user or stops later ticks.
                    CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                    //ignore for auto-save temp document.
                }
            }
        }

        private void navigator1_ButtonClick(object sender, NavigatorButtonClickEventArgs e) {
            CashSale cashSale = null;

            if (e.ButtonType == NavigatorButtonType.First) {
                cashSale = myCashSaleCommand.ViewFirst();
            }
            else if (e.ButtonType == NavigatorButtonType.Previous) {
                cashSale = myCashSaleCommand.ViewPrev(myCashSale.DocNo);
            }
            else if (e.ButtonType == NavigatorButtonType.Next) {
                cashSale = myCashSaleCommand.ViewNext(myCashSale.DocNo);
            }
            else if (e.ButtonType == NavigatorButtonType.Last) {
                cashSale = myCashSaleCommand.ViewLast();
            }

            // A null result, for example no previous record, keeps the current document on screen.
            if (cashSale != null) {
                SetCashSale(cashSale);
            }
        }

        private void sbtnSerialNo_Click(object sender, EventArgs e) {
            if (gvDetail.FocusedRowHandle < 0) {
                return;
            }
            
            // If the focused master row has an expanded child view (relation index 0), the focused
            // package line in that view is used. Otherwise the master row is used.
            DevExpress.XtraGrid.Views.Grid.GridView viewDetail = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as DevExpress.XtraGrid.Views.Grid.GridView;
            DataRow currentRow = null;
            if (viewDetail != null) {
                currentRow = viewDetail.GetDataRow(viewDetail.FocusedRowHandle);
            } else {
                currentRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }
            
            if (currentRow == null) {
                return;
            }

            ShowSerialNumberEntryForm(currentRow);
        }

        private void sbtnPackage_Click(object sender, EventArgs e) {
            using (FormItemPackageSearch frm = new FormItemPackageSearch(myDBSetting, false, true)) {
                if (frm.ShowDialog() == DialogResult.OK) {
                    // Only the first selected package is added.
                    CashSaleDetail detail = myCashSale.AddPackage(frm.SelectedDocKeys[0]);

                    // A quantity of 0 from the dialog means none was entered, so the detail keeps
                    // the quantity AddPackage gave it.
                    if (frm.ItemPackageQuantity != 0 && detail != null) {
                        detail.Qty = frm.ItemPackageQuantity;
                    }

                    gvDetail_FocusedRowChanged(this.gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
                }
            }
        }

        private void gridViewPackage_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            if (myCashSale == null) {
                return;
            }

            DevExpress.XtraGrid.Views.Grid.GridView thisGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (thisGridView == null) {
                return;
            }

            this.FilterItemBatchAndUOM(thisGridView);

            // Editability of the package row's columns is decided by the shared helper using the
            // cash sale system option policy.
            GridViewHelper.HandlePackageGridColumnEditable(thisGridView, e, myCashSale, SystemOptionPolicy.GetOrCreate(myDBSetting).CashSaleSystemOptionPolicy);

            // Tax type stays locked in both the master column and this package view when tax type
            // editing is not allowed.
            if (!myIsAllowRunTaxType) {
                this.colTaxType.OptionsColumn.AllowEdit = false;
                thisGridView.Columns["TaxType"].OptionsColumn.AllowEdit = false;
            }

            ReloadInquiryUserControl();

            DataRow dr = thisGridView.GetDataRow(thisGridView.FocusedRowHandle);
            if (dr != null) {
                // The serial number button follows the item code of the focused package row, or is
                // hidden using an empty code when no row is focused.
                this.ToggleSerialNumberButtonVisibility(dr["ItemCode"].ToString());
            } else {
                this.ToggleSerialNumberButtonVisibility("");
            }

            //toolbar buttons enable/disable on package row focus change
            bool bIsView = myCashSale.Action == Action.View;
            // The row count is taken from the master grid, not the package view. Indent, font,
            // discount and group total buttons are always disabled while a package row has focus.
            bool boolRowCount = gvDetail.RowCount > 0;
            sbtnInsertBefore.Enabled = boolRowCount && !bIsView;
            sbtnDeleteDTL.Enabled = boolRowCount && !bIsView;
            sbtnUp.Enabled = boolRowCount && !bIsView;
            sbtnDown.Enabled = boolRowCount && !bIsView;
            sbtnSelectAll.Enabled = !bIsView & boolRowCount;
            sbtnLeftIndent.Enabled = false;
            sbtnRightIndent.Enabled = false;
            sbtnFontStyle.Enabled = false;
            sbtnDiscount.Enabled = false;
            sbtnGroupTotal.Enabled = false;
        }

        private void gridViewPackage_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
            DevExpress.XtraGrid.Views.Grid.GridView thisGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            this.FilterItemBatchAndUOM(thisGridView);
        }

        private void sbtnFindDebtor_Click(object sender, EventArgs e) {
            string findDebtorCode = CYDETOR.TelroNex.ARAP.Debtor.FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
            // A cancelled or blank search leaves the current debtor unchanged.
            if (findDebtorCode != null && findDebtorCode.Trim().Length > 0) {
                lookUpEditDebtorCode.EditValue = findDebtorCode;
            }
        }

		private void previewButton1_Preview(object sender, PrintEventArgs e) {
			// Preview needs the basic preview right. When printed-document rights are enabled and
			// the document has been printed before, a second right is also checked.
			if (!(myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PREVIEW", this))) return;

			if ((SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && (myCashSale.PrintCount > 0)) && (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Preview)))) return;

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, myCashSale.DocNo), "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "CS";
			reportInfo.DocKey = myCashSale.DocKey;
			reportInfo.UpdatePrintCountTableName = "CS";
			reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCashSale.DocKey, "CS", true, myDBSetting);
			// Print and export attempts made from the preview window are routed through
			// CheckBeforePrint and CheckBeforeExport.
			reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
			reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

			BeforePreviewDocumentEventArgs eSC = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
			// Scripts can inspect or adjust the e-mail and fax info before previewing. The event
			// args are kept in the report's Tag.
			myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eSC.GetType() }, new object[] { eSC });
			myCashSale.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eSC.GetType() }, new object[] { eSC });
			reportInfo.Tag = eSC;

			ReportTool.PreviewReport(previewButton1.ReportType, myCaseSalesListingCommand.GetReportDataSource(myCashSale.DocKey), myDBSetting, e.DefaultReport, true, myCashSaleCommand.ReportOption, reportInfo);
		}

		/// <summary>
		/// Same access checks as preview, but prints directly, without the script hooks or
		/// before-print and before-export checks.
		/// </summary>
		private void printButton1_Print(object sender, PrintEventArgs e) {
			if (!(myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PRINT", this))) return;

			if ((SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && (myCashSale.PrintCount > 0)) && (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Print)))) return;

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, myCashSale.DocNo), "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "CS";
			reportInfo.DocKey = myCashSale.DocKey;
			reportInfo.UpdatePrintCountTableName = "CS";
			reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCashSale.DocKey, "CS", true, myDBSetting);

			ReportTool.PrintReport(printButton1.ReportType, myCaseSalesListingCommand.GetReportDataSource(myCashSale.DocKey), myDBSetting, e.DefaultReport, myCashSaleCommand.ReportOption, reportInfo);
		}

        private void bbiShowSelectedPriceBookRule_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            ShowSelectedPriceBookRule();
        }

        private void lookUpEditCurrency_EditValueChanged(object sender, EventArgs e) {
            lookUpEditCurrency.DoValidate();
            // Validates the new currency immediately, but defers ending the document edit until
            // the current event finishes.
            this.BeginInvoke(new EndDocumentEditMethodInvoker(this.EndDocumentEdit));
        }

        private void textEditDocNo_Validated(object sender, EventArgs e) {
            WindowCaptionAdjustment();
        }

        private void textEditTaxDocNo_KeyDown(object sender, KeyEventArgs e) {
            // Ctrl+Shift+T opens the tax document finder for the document date and copies the
            // chosen number into the field.
            if (e.Shift && e.Control && e.KeyCode == Keys.T) {
                using (GL.FormFindTaxDocument frm = new CYDETOR.TelroNex.GL.FormFindTaxDocument(myDBSetting, CYDETOR.Data.Convert.ToDateTime(dateEditDocDate.EditValue))) {
                    if (frm.ShowDialog() == DialogResult.OK) {
                        textEditTaxDocNo.Text = frm.FindResult;
                    }
                }
            }
        }

        private void gridViewPackage_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
            if (sender == null) {
                return;
            }

            if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView)) {
                return;
            }

            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (gridView != null) {
                DataRow row = gridView.GetDataRow(e.RowHandle);
                if (row != null) {
                    // Fields listed in myDisplayColumnsHashTable show the raw ToString of the
                    // stored value instead of the editor's formatted text.
                    if (myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName)) {
                        e.DisplayText = row[e.Column.FieldName].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Payment modes are passed as codes: 1 cash, 2 credit card, 3 multi-payment, 4 credit
        /// sale.
        /// </summary>
        private void sbtnCash_Click(object sender, EventArgs e) {
			DoPaymentScreenMode(1, myCashSale.Cancelled);
		}

        private void sbtnCreditCard_Click(object sender, EventArgs e) {
			DoPaymentScreenMode(2, myCashSale.Cancelled);
        }

        private void sbtnMulti_Click(object sender, EventArgs e) {
			DoPaymentScreenMode(3, myCashSale.Cancelled);
        }

        private void sbtnCredit_Click(object sender, EventArgs e) {
            DoPaymentScreenMode(4, myCashSale.Cancelled);
		}

		/// <summary>
		/// Returns false when verification fails. Otherwise it returns whether the payment step
		/// allowed creation, and it saves only in that case.
		/// </summary>
		private bool DoPaymentScreenMode(int paymentMode, bool isDocCancelled) {
			if (!VerifyBeforeSave()) {
				return false;
			}

			bool isCreate = true;
			bool openDrawer = false;
			decimal cashAmt = 0;
			// Reuses the payment already linked to this sale if one exists. A new payment is
			// created only when none is stored and the in-memory payment has no detail rows;
			// otherwise the in-memory one is kept.
			SalesPayment cashSalesPayment = SalesPayment.Get(myCashSale.ReferPaymentDocKey, myDBSetting);
			if (((cashSalesPayment == null) && (myCashSale.CashSalePayment.PaymentDTLTable.Rows.Count == 0))) {
				myCashSale.CashSalePayment = SalesPayment.Create(myCashSale.ReferPaymentDocKey, myCashSale.DocKey, "CS", myDBSetting);
				// Multi-payment takes the document date only when its payment is created. Other
				// modes overwrite the payment date on every call.
				if (paymentMode == 3) {
					myCashSale.CashSalePayment.DocDate = myCashSale.DocDate.Value;
				}
			} else if (cashSalesPayment != null) {
				myCashSale.CashSalePayment = cashSalesPayment;
			}

			if (paymentMode != 3) {
				myCashSale.CashSalePayment.DocDate = myCashSale.DocDate.Value;
			}

			// Debtor, currency and note are copied from the sale each time, so the payment matches
			// later header edits.
			myCashSale.CashSalePayment.DebtorCode = myCashSale.DebtorCode;
			myCashSale.CashSalePayment.CurrencyCode = myCashSale.CurrencyCode;
			myCashSale.CashSalePayment.Note = myCashSale.Note;

			// For a cancelled document no dialog is shown, and isCreate stays true, so the
			// document is still saved.
			if (!isDocCancelled) {

				BeforePromptPaymentScreenEventArgs paymentScreenEvent = new BeforePromptPaymentScreenEventArgs(myCashSale);
				myCashSale.ScriptObject.RunMethod("BeforePromptPaymentScreen", new Type[] { paymentScreenEvent.GetType() }, new object[] { paymentScreenEvent });

				// An editable document always shows the dialog. A viewed one shows it only if the
				// paid amount differs from NetTotal: NetTotal 100 with PaymentAmt 100 skips it, 90
				// shows it.
				if ((myCashSale.Action != Action.View) || (((myCashSale.Action == Action.View) && (myCashSale.CashSalePayment.PaymentAmt != myCashSale.NetTotal)))) {
					if (paymentMode == 1) {
						isCreate = DoCashPayment(out openDrawer, out cashAmt);
					} else if (paymentMode == 2) {
						isCreate = DoCreditCardPayment(out openDrawer);
					} else if (paymentMode == 3) {
						isCreate = DoMutliPayment();
					} else if (paymentMode == 4) {
						isCreate = DoCreditSales();					
					}
				}
			}
			
			// The sale is linked to the payment only once, the first time a positive amount is
			// recorded.
			if (myCashSale.CashSalePayment.PaymentAmt > 0 && myCashSale.ReferPaymentDocKey == 0) {
				myCashSale.ReferPaymentDocKey = myCashSale.CashSalePayment.DocKey;
			}
			
			if (isCreate) {

				// Only cash mode returns an amount through cashAmt, so the other modes set the
				// change field to 0.
				textEditChanges.EditValue = cashAmt;

				if (Save(Document.SaveDocumentAction.SaveAndClose, openDrawer)) {
					try {
						// After a successful save, a new cash sale is started only when Save New
						// is both checked and visible; otherwise the form closes.
						if (this.chkedtSaveNew.Checked && this.chkedtSaveNew.Visible) {
							CashSale cashSale = myCashSaleCommand.AddNew();
							if (cashSale != null) {
								SetCashSale(cashSale);
								FocusFirstControl();
							}
						}
						else {
							this.Close();
						}
					} catch (CYDETOR.Application.AppException ex) {
						CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
					}
				}
				else {
					// A failed save clears DialogResult so the form stays open for correction.
					this.DialogResult = DialogResult.None;
				}
			}

			return isCreate;
		}

		private void bbiOpenDrawer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			// Opening the drawer needs the access right and then a fresh password check for the
			// same right.
			if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_OPEN_DRAWER", true)) {
				using (FormVerifyCurrentPassword frm = new FormVerifyCurrentPassword(UserAuthentication.GetOrCreate(myDBSetting), "INV_SALES_CS_OPEN_DRAWER", "Open Cash Drawer")) {
					if (frm.ShowDialog(this) == DialogResult.OK) {
						CommonFunction.OpenCashDrawer(myCashSaleOption);
					}
				}
			}
		}

		private void bbiOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			using (FormCashOption frm = new FormCashOption(myCashSaleOption, true)) {
				if (frm.ShowDialog() == DialogResult.OK) {
					myCashSaleOption = frm.Option;
					// The chosen options are kept in memory and also stored under the key
					// "FormCSEntry.Option".
					PersistenceUtil.SaveCriteriaData(myDBSetting, myCashSaleOption, "FormCSEntry.Option");
				}
			}
		}

		#endregion

		#region Scan Barcode

		private void scanBarcodeControl1_OnBarCodeInput(object sender, CYDETOR.TelroNex.Stock.BarCodeInputEventArgs e) {
			if (this.myCashSale == null) {
				return;
			}

			// A scanned package code adds the package and overrides its quantity only when the
			// scan carries one; item fields are not processed for packages.
			if (e.ItemPackageCode.HasValue) {
				CashSaleDetail detail = this.myCashSale.AddPackage(e.ItemPackageCode.ToString());

				if (detail != null) {
					GridViewUtils.SelectRowBySeq(this.gvDetail, detail.Seq);
					DataRow currentRow = this.gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
					if (currentRow != null) {
						if (e.Qty.HasValue) {
							currentRow["Qty"] = (decimal)e.Qty;
						}
					}
				}

				return;
			}

			bool isMergeSameItem = false;
			// When automatic merging is on, the helper may add the scan to an existing line of the
			// same item. In that case no new row is added.
			if (((InvoicingCommonCommand)myCashSale.CashSaleCommand).IsAutomaticMergeSameItemCode) {
				isMergeSameItem = InvoicingHelper.PerformScanBarcodeItemMerge(e, myCashSale.DataTableDetail);
			}

			if (!isMergeSameItem) {
				// Simulates the add-detail button, then fills whichever row is focused after the
				// click.
				this.sbtnAddDTL.PerformClick();
				DataRow dr = this.gvDetail.GetDataRow(this.gvDetail.FocusedRowHandle);
				if (dr != null) {
					// Each field is written only when the scan supplies it, so the row keeps
					// whatever value it already had for the others.
					if (e.ItemCode.HasValue) {
						dr["ItemCode"] = e.ItemCode.ToString();
					}

					if (e.UOM.HasValue) {
						dr["UOM"] = e.UOM.ToString();
					}

					if (e.BatchNo.HasValue) {
						dr["BatchNo"] = e.BatchNo.ToString();
					}

					if (e.UnitPrice.HasValue) {
						dr["UnitPrice"] = (decimal)e.UnitPrice;
					}

					if (e.Qty.HasValue) {
						dr["Qty"] = (decimal)e.Qty;
					}

					if (e.Discount.HasValue) {
						// Discount is stored as text, while price, quantity and subtotal are
						// written as decimals.
						dr["Discount"] = e.Discount.ToString();
					}

					if (e.SubTotal.HasValue) {
						dr["SubTotal"] = (decimal)e.SubTotal;
					}

					// Passes the row's current description and unit price after all scanned values
					// are written.
					this.SetItemDescAndUnitPrice(dr["Description"], dr["UnitPrice"]);
				}
			}
		}

		#endregion

    }
}

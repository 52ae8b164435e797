/*
 * Binds a cash book document to this entry form and keeps the form's controls, captions and undo
 * history in step with it. SetCashBook is the entry point. It swaps in the document, hooks its
 * detail and payment tables, binds the grids, and switches labels, lookups, report types and
 * tax-type editors between payment and receipt. It then calls SetControlState, InitUndoManager and
 * InitDelegate before the script hooks run. SetControlState derives enabling and visibility from
 * whether the document is in view mode, and ends by refreshing the caption through
 * SetWindowCaption, which re-applies the access-right checks of UpdateFromAccessRightChanged.
 */
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Data;

namespace CYDETOR.TelroNex.GL.CashBook
{
  public partial class FormCashBookEntry
  {
    /// <summary>
    /// Rebinds every part of the form to newCashBook. Order matters: the document must be assigned
    /// before SetControlState, the undo managers and the script hooks read it, and the hooks run
    /// last so scripts see a fully prepared form.
    /// </summary>
    private void SetCashBook(CashBook newCashBook)
    {
      // Passing the current document again returns here, before any handler is attached a second
      // time or any editor is rebuilt.
      if (this.myCashBook == newCashBook)
        return;
      // The POS posting key is looked up with "OR" for receipts and "PV" otherwise. A key above
      // zero later makes the view-source button visible.
      this.myPosPostingDocKey = TelroNex.POSHelper.GetPosPostingDocumentKey(this.myDBSetting, newCashBook.DocType == CashBookType.CashReceipt ? "OR" : "PV", newCashBook.DocKey);
      DBRegistry dbRegistry = DBRegistry.Create(this.myDBSetting);
      this.luEdtDocNoFormat.EditValue = null;
      this.labelBankBalance.Visible = false;
      this.myCashBook = newCashBook;
      // Edits to any detail column now reach DataTableDetail_ColumnChanged for this document.
      this.myCashBook.DataTableDetail.ColumnChanged += new DataColumnChangeEventHandler(this.DataTableDetail_ColumnChanged);
      this.BindingMasterData();
      this.myPaymentGridControl.DataSource = (object) this.myCashBook.DataTablePayment;
      // All three grids sort by Seq ascending, so rows appear in their stored sequence rather than
      // in insertion order.
      this.gridViewPayment.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
      this.myGridControl.DataSource = (object) this.myCashBook.DataTableDetail;
      this.gridViewCashBookDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
      this.gridViewCashBookIGDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
      // The "proceed with new" checkbox appears only when creating a new document and the edit
      // option asks for it.
      this.chkedtNextRecord.Visible = this.myCashBook.Action == CashBookAction.New && this.myEditOption.ShowProceedNewCashBookEntry;
      this.viewSourceButton.Visible = this.myPosPostingDocKey > 0L;
      this.myIsCashPayment = this.myCashBook.DocType == CashBookType.CashPayment;
      // A payment gets a red label, MRU list 1 and "Payment Voucher" reports, and auto IG follows
      // the UseTaxType registry flag. A receipt gets blue, list 2, "Official Receipt", and auto IG
      // is always off.
      if (this.myCashBook.DocType == CashBookType.CashPayment)
      {
        this.lblPayment.Text = Localizer.GetString((Enum) CashBookStringId.Code_PaymentVoucher);
        this.lblPayment.ForeColor = System.Drawing.Color.Red;
        this.lblDescription.Text = Localizer.GetString((Enum) CashBookStringId.Code_PayTo);
        this.myMRUHelper = MRUHelper.Create(this.myDBSetting, 1, this.mruEditDealWith.Properties);
        this.chkedtNextRecord.Text = Localizer.GetString((Enum) CashBookStringId.Code_ProceedWithNewPaymentVoucher);
        this.btnPreview.ReportType = "Payment Voucher";
        this.btnPreview.SetDBSetting(this.myDBSetting);
        this.btnPrint.ReportType = "Payment Voucher";
        this.btnPrint.SetDBSetting(this.myDBSetting);
        this.enableAutoIG = dbRegistry.GetBoolean((IRegistryID) new TelroNex.RegistryID.Misc.UseTaxType());
      }
      else
      {
        this.lblPayment.Text = Localizer.GetString((Enum) CashBookStringId.Code_ReceiptVoucher);
        this.lblPayment.ForeColor = System.Drawing.Color.Blue;
        this.lblDescription.Text = Localizer.GetString((Enum) CashBookStringId.Code_ReceiveFrom);
        this.myMRUHelper = MRUHelper.Create(this.myDBSetting, 2, this.mruEditDealWith.Properties);
        this.chkedtNextRecord.Text = Localizer.GetString((Enum) CashBookStringId.Code_ProceedWithNewReceiptVoucher);
        this.btnPreview.ReportType = "Official Receipt";
        this.btnPreview.SetDBSetting(this.myDBSetting);
        this.btnPrint.ReportType = "Official Receipt";
        this.btnPrint.SetDBSetting(this.myDBSetting);
        this.enableAutoIG = false;
      }
      this.sbtnIGFromAPInvoice.Visible = this.enableAutoIG;
      // The party editor starts right after its label, and its right edge sits at 370 pixels
      // scaled by DPI. At 96 the edge is 370, so a left of 150 gives width 220. At 120 the edge is
      // 462.5, which Math.Round's default to-even rounding makes 462.
      this.mruEditDealWith.Left = this.lblDescription.Left + this.lblDescription.Width;
      this.mruEditDealWith.Width = CYDETOR.Data.Convert.ToInt32((object) Math.Round((double) ((float) this.AutoScaleDimensions.Width / 96f * 370f))) - this.mruEditDealWith.Left;
      // These run only after the new document and grids are bound, so state, undo snapshots and
      // delegates all use the new tables.
      this.SetControlState();
      this.InitUndoManager();
      this.InitDelegate();
      // myLastSupplyPurchase records which tax-type builder is attached to the shared repository
      // item: "S" for supply (receipts) and "P" for purchase (payments). Switching kinds first
      // unlinks the other builder's handlers, so only one set stays attached. Repeating the same
      // kind rebuilds nothing.
      if (this.myCashBook.DocType == CashBookType.CashReceipt)
      {
        this.mySalesCurrencyRateLookupEditBuilder.BuildLookupEdit(this.luEdtCurrencyRate.Properties, this.myDBSetting);
        if (this.myLastSupplyPurchase != "S")
        {
          if (this.myLastSupplyPurchase == "P")
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditTaxType);
          DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, this.myDBSetting);
          this.myLastSupplyPurchase = "S";
        }
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CashReceiptDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, this.myDBSetting);
        CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, (System.Windows.Forms.Control) this, "Cash_Book_Entry.htm#gl016");
      }
      else
      {
        this.myPurchaseCurrencyRateLookupEditBuilder.BuildLookupEdit(this.luEdtCurrencyRate.Properties, this.myDBSetting);
        if (this.myLastSupplyPurchase != "P")
        {
          if (this.myLastSupplyPurchase == "S")
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditTaxType);
          DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, this.myDBSetting);
          this.myLastSupplyPurchase = "P";
        }
        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CashPaymentDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, this.myDBSetting);
        CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.helpProvider, (System.Windows.Forms.Control) this, "Cash_Book_Entry.htm#gl017");
      }
      this.RefreshLookupEdit();
      this.ControlCurrencyRateLookupEdit();
      this.myCashBook.DataTablePayment.ColumnChanged += new DataColumnChangeEventHandler(this.DataTablePayment_ColumnChanged);
      // A new document with no payment rows gets one blank payment. The shadow table is then
      // recreated from the data set, which now includes that row.
      if (this.myCashBook.Action == CashBookAction.New && this.myCashBook.PaymentCount == 0)
      {
        this.AddNewPayment();
        this.myCashBook.Command.RecreateShadowTable(this.myCashBook.myDataSet);
      }
      // RCHQ columns are forced on when any payment row has IsRCHQ = 'T'; otherwise the user's
      // saved preference applies.
      DataRow[] dataRowArray = this.myCashBook.DataTablePayment.Select("IsRCHQ = 'T'");
      if (dataRowArray == null || dataRowArray.Length == 0)
        this.barShowRCHQCols.Checked = this.myShowRCHQCols;
      else
        this.barShowRCHQCols.Checked = true;
      this.ShowRCHQCols(this.barShowRCHQCols.Checked);
      // Likewise, the PaymentBy column is forced visible when any row has a non-empty PaymentBy,
      // else it follows myShowPaymentBy.
      dataRowArray = this.myCashBook.DataTablePayment.Select("PaymentBy <> ''");
      if (dataRowArray == null || dataRowArray.Length == 0)
        this.gridColumnPaymentBy.Visible = this.myShowPaymentBy;
      else
        this.gridColumnPaymentBy.Visible = true;
      // User-defined fields are added to the detail grid under "CBDTL" and to the tab control
      // under "CB", bound to the master table.
      UDFUtil udfUtil = new UDFUtil(this.myDBSetting);
      udfUtil.SetupGrid(this.gridViewCashBookDetail, "CBDTL");
      udfUtil.SetupTabControl(this.tabControl1, "CB", (object) this.myCashBook.DataTableMaster);
      this.mySaveInKIV = false;
      // AutoSaveSeconds is converted to the timer's milliseconds, so 30 seconds gives an interval
      // of 30000.
      this.timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
      this.timer1.Enabled = true;
      // The filter option wraps the document and is kept in Tag, so code holding only the form can
      // reach the document.
      this.myFilterOption = new FormCashBookEntry.MyFilterOption()
      {
        Document = (Document.Document) this.myCashBook
      };
      this.Tag = (object) this.myFilterOption;
      this.myLastDocDate = (DateTime) this.myCashBook.DocDate;
      this.labelTaxCurrency.Text = this.myCashBook.Command.myTaxBaseCurrencyCode;
      // && binds tighter than ||, so the panel shows when (different GST rate allowed, tax types
      // used and multi-currency licensed) or (advanced currency licensed and the tax base currency
      // differs from the local currency).
      this.panelToTaxCurrency.Visible = dbRegistry.GetBoolean((IRegistryID) new TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate()) && dbRegistry.GetBoolean((IRegistryID) new TelroNex.RegistryID.Misc.UseTaxType()) && LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiCurrency.Enable || LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AdvancedCurrency.Enable && this.myCashBook.Command.myTaxBaseCurrencyCode != this.myCashBook.Command.LocalCurrencyCode;
      this.SetCurrencyRateReadControl();
      string taxTypeDisplayName = dbRegistry.GetString((IRegistryID) new TelroNex.RegistryID.Misc.TaxTypeDisplayName());
      this.lblTaxDateDisplay.Visible = this.myCashBook.TaxDate.HasValue;
      // The tax date uses dd/MM/yyyy with the invariant culture, so it reads the same under any
      // user locale.
      if (this.myCashBook.TaxDate.HasValue)
        this.lblTaxDateDisplay.Text = Localizer.GetString((Enum) CashBookStringId.Code_TaxDateDisplay, (object) taxTypeDisplayName, (object) this.myCashBook.TaxDate.Value.ToString("dd/MM/yyyy", (System.IFormatProvider) System.Globalization.CultureInfo.InvariantCulture));
      // Each access right below controls which tax columns may be edited.
      bool useTaxTypeAsRunNo = this.myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CashBook_RunNoModify_TaxType.ToString());
      bool allowInclusiveTaxModify = this.myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CashBook_TaxInclusiveModify.ToString());
      bool useTaxTypeTaxRate = this.myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CashBook_TaxTypeTaxRateModify.ToString());
      bool allowTaxAdjustment = this.myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.CashBook_TaxAdjustment.ToString());
      this.colTaxAdjustment.OptionsColumn.AllowEdit = allowTaxAdjustment;
      this.colLocalTaxAdjustment.OptionsColumn.AllowEdit = allowTaxAdjustment;
      this.colIGTaxAdjustment.OptionsColumn.AllowEdit = allowTaxAdjustment;
      this.colIGLocalTaxAdjustment.OptionsColumn.AllowEdit = allowTaxAdjustment;
      // The chained assignment gives all three tax-rate columns the same right.
      this.gridColumnBankChargeTaxRate.OptionsColumn.AllowEdit = this.colTaxRate.OptionsColumn.AllowEdit = this.colIGTaxRate.OptionsColumn.AllowEdit = useTaxTypeTaxRate;
      this.ckEdtInclusiveTax.Enabled = this.colInclusiveTax.OptionsColumn.AllowEdit = allowInclusiveTaxModify;
      // Tax-type columns are editable only when both the document allows running tax types and the
      // user holds the run-number right. The non-short-circuit & evaluates both operands.
      this.gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = this.colTaxType.OptionsColumn.AllowEdit = this.colIGTaxType.OptionsColumn.AllowEdit = this.myCashBook.IsAllowRunTaxType & useTaxTypeAsRunNo;
      this.sbtnIGFromAPInvoice.Enabled = this.myCashBook.Action != CashBookAction.View && this.myCashBook.IsAllowRunTaxType;
      // The set-tax-date menu item exists only when the tax base currency code is "MYR"; for any
      // other code it is hidden.
      this.iSetTaxDate.Visibility = !(this.myCashBook.Command.TaxBaseCurrencyCode == "MYR") ? BarItemVisibility.Never : BarItemVisibility.Always;
      this.myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
      this.myMouseDownHelper.Init(this.gridViewPayment);
      this.myMouseDownHelper.Init(this.gridViewCashBookIGDetail);
      // Script hooks run only after the form is complete. OnDataBinding runs first on the form's
      // script object, then on the document's, with the same event args.
      this.FormInitialize();
      FormCashBookEntry.FormDataBindingEventArgs e = new FormCashBookEntry.FormDataBindingEventArgs(this, this.myCashBook);
      this.myScriptObject.RunMethod("OnDataBinding", new Type[1]
      {
        e.GetType()
      }, new object[1]{ (object) e });
      this.myCashBook.ScriptObject.RunMethod("OnDataBinding", new Type[1]
      {
        e.GetType()
      }, new object[1]{ (object) e });
    }

    /// <summary>
    /// Hands the header panel, detail grid and tab control to the document's OnFormInitialize
    /// script, with the form as sender. Does nothing when no document is bound.
    /// </summary>
    private void FormInitialize()
    {
      if (this.myCashBook == null)
        return;
      FormInitializeEventArgs e = new FormInitializeEventArgs(this.myCashBook, (System.Windows.Forms.Control) this.panelHeader, (DevExpress.XtraGrid.GridControl) this.myGridControl, (System.Windows.Forms.Control) this.tabControl1);
      this.myCashBook.ScriptObject.RunMethod("OnFormInitialize", new Type[2]
      {
        typeof (object),
        e.GetType()
      }, new object[2]{ (object) this, (object) e });
    }

    /// <summary>
    /// Only PaymentMethod or Seq changes refresh the caption, because SetWindowCaption may base the
    /// next possible number on the first payment row's method.
    /// </summary>
    private void DataTablePayment_ColumnChanged(object sender, DataColumnChangeEventArgs e)
    {
      if (!(e.Column.ColumnName == "PaymentMethod") && !(e.Column.ColumnName == "Seq"))
        return;
      this.SetWindowCaption();
    }

    /// <summary>
    /// This handler and the two below keep each undo button's Enabled in step with its manager's
    /// CanUndo.
    /// </summary>
    private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
    {
      this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
    }

    private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
    {
      this.sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo;
    }

    private void myPaymentDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
    {
      this.sbtnPaymentUndo.Enabled = this.myPaymentDetailRecordUndo.CanUndo;
    }

    /// <summary>
    /// The header description MRU always uses list 4. The grid description MRU (list 50) is
    /// attached only when the registry enables it, and the business-name MRU (list 52) only when
    /// colTaxBName is also offered in the customization form. The matching menu items are shown or
    /// hidden to match.
    /// </summary>
    private void InitMRUHelper()
    {
      this.myDescriptionMRUHelper = MRUHelper.Create(this.myDBSetting, (byte) 4, this.mruEditDescription.Properties);
      if (DBRegistry.Create(this.myDBSetting).GetBoolean((IRegistryID) new TelroNex.RegistryID.MRU.EnableCashBookEntryGridDescriptionMRU()))
      {
        this.myGridDescriptionMRUHelper = MRUHelper.Create(this.myDBSetting, (byte) 50, this.repositoryItemMRUEditDescription);
        this.colDescription.ColumnEdit = (DevExpress.XtraEditors.Repository.RepositoryItem) this.repositoryItemMRUEditDescription;
        this.iEditGridDescriptionMRU.Visibility = BarItemVisibility.Always;
        if (this.colTaxBName.OptionsColumn.ShowInCustomizationForm)
        {
          this.myGridBusinessNameMRUHelper = MRUHelper.Create(this.myDBSetting, (byte) 52, this.repositoryItemMRUEditBusinessName);
          this.colTaxBName.ColumnEdit = (DevExpress.XtraEditors.Repository.RepositoryItem) this.repositoryItemMRUEditBusinessName;
          this.iEditGridBusinessNameMRU.Visibility = BarItemVisibility.Always;
        }
        else
          this.iEditGridBusinessNameMRU.Visibility = BarItemVisibility.Never;
      }
      else
      {
        this.iEditGridDescriptionMRU.Visibility = BarItemVisibility.Never;
        this.iEditGridBusinessNameMRU.Visibility = BarItemVisibility.Never;
      }
    }

    /// <summary>
    /// Builds one undo manager per table: master, detail and payment. Each CanUndoChanged handler
    /// is wired and each button is set from its manager's current CanUndo.
    /// </summary>
    private void InitUndoManager()
    {
      System.Data.DataTable dataTableMaster = this.myCashBook.DataTableMaster;
      System.Data.DataTable dataTableDetail = this.myCashBook.DataTableDetail;
      System.Data.DataTable dataTablePayment = this.myCashBook.DataTablePayment;
      this.myMasterRecordUndo = new CYDETOR.Application.UndoManager(dataTableMaster, true);
      // Computed totals, tax and taxable amounts are added to the master's ExcludeFields; the
      // detail manager excludes its derived amounts the same way.
      this.myMasterRecordUndo.ExcludeFields.Add((object) "TotalPayment");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "Total");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "LocalTotal");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "Tax");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "LocalTax");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "TaxCurrencyTax");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "NetTotal");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "LocalNetTotal");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "TotalExTax");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "LocalTotalExTax");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "TaxableAmt");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "LocalTaxableAmt");
      this.myMasterRecordUndo.ExcludeFields.Add((object) "TaxCurrencyTaxableAmt");
      this.myMasterRecordUndo.CanUndoChanged += new EventHandler(this.myMasterRecordUndo_CanUndoChanged);
      this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
      this.myDetailRecordUndo = new CYDETOR.Application.UndoManager(dataTableDetail, false);
      this.myDetailRecordUndo.ExcludeFields.Add((object) "AmountExTax");
      this.myDetailRecordUndo.ExcludeFields.Add((object) "AmountWithTax");
      this.myDetailRecordUndo.ExcludeFields.Add((object) "LocalAmount");
      this.myDetailRecordUndo.CanUndoChanged += new EventHandler(this.myDetailRecordUndo_CanUndoChanged);
      this.sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo;
      this.myPaymentDetailRecordUndo = new CYDETOR.Application.UndoManager(dataTablePayment, false);
      this.myPaymentDetailRecordUndo.CanUndoChanged += new EventHandler(this.myPaymentDetailRecordUndo_CanUndoChanged);
      this.sbtnPaymentUndo.Enabled = this.myPaymentDetailRecordUndo.CanUndo;
      // SaveState and KeepCurrentChanges run last, after every manager is wired, so each starts
      // from the document exactly as it was just bound.
      this.myMasterRecordUndo.SaveState();
      this.myMasterRecordUndo.KeepCurrentChanges();
      this.myDetailRecordUndo.SaveState();
      this.myDetailRecordUndo.KeepCurrentChanges();
      this.myPaymentDetailRecordUndo.SaveState();
      this.myPaymentDetailRecordUndo.KeepCurrentChanges();
    }

    /// <summary>
    /// Delete, move, insert-before and select-all need edit mode and at least one detail row. An
    /// empty grid in edit mode disables all five.
    /// </summary>
    private void SetDetailButtonState()
    {
      bool isViewMode = this.myCashBook.Action == CashBookAction.View;
      bool hasDetailRows = this.gridViewCashBookDetail.RowCount > 0;
      this.sbtnDeleteDTL.Enabled = !isViewMode && hasDetailRows;
      this.sbtnUp.Enabled = !isViewMode && hasDetailRows;
      this.sbtnDown.Enabled = !isViewMode && hasDetailRows;
      this.sbtnInsertBefore.Enabled = !isViewMode && hasDetailRows;
      this.sbtnSelectAll.Enabled = !isViewMode && hasDetailRows;
    }

    /// <summary>
    /// Lays out the bottom buttons from right to left in array order, starting at panel2's width
    /// with a 4-pixel gap. Hidden buttons are skipped, so no gap is left. With width 800 and two
    /// visible 75-pixel buttons, the lefts are 721 and then 642.
    /// </summary>
    private void AdjustBottomButtons()
    {
      System.Windows.Forms.Control[] controlArray = new System.Windows.Forms.Control[9]
      {
        this.sbtnCancel,
        this.sbtnSavePrint,
        this.sbtnSavePreview,
        this.sbtnSave,
        this.sbtnDelete,
        this.sbtnCancelDoc,
        this.sbtnEdit,
        (System.Windows.Forms.Control) this.btnPrint,
        (System.Windows.Forms.Control) this.btnPreview
      };
      int right = this.panel2.Width;
      foreach (System.Windows.Forms.Control control in controlArray)
      {
        if (control.Visible)
        {
          right -= control.Width;
          right -= 4;
          control.Left = right;
        }
      }
    }

    /// <summary>
    /// Derives read-only state, button enabling and visibility from view mode. It ends with the
    /// caption and RCHQ amount column refresh.
    /// </summary>
    private void SetControlState()
    {
      bool isViewMode = this.myCashBook.Action == CashBookAction.View;
      Utils.SetReadOnly((System.Collections.IEnumerable) this.Controls, isViewMode);
      // The IG detail grid's ReadOnly is set on its view as well as through the general control
      // pass.
      this.gridViewCashBookIGDetail.OptionsBehavior.ReadOnly = isViewMode;
      this.navigator.Visible = isViewMode;
      this.sbtnSavePreview.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PREVIEW");
      this.sbtnSavePrint.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_DOC_REPORT_PRINT");
      this.sbtnAddDTL.Enabled = !isViewMode;
      this.sbtnRangeSet.Enabled = !isViewMode && this.gridViewCashBookDetail.SelectedRowsCount > 0;
      this.sbtnIGFromAPInvoice.Enabled = !isViewMode && this.myCashBook.IsAllowRunTaxType;
      this.iSetTaxDate.Enabled = !isViewMode;
      this.SetDetailButtonState();
      bool hasPaymentRows = this.gridViewPayment.RowCount > 0;
      this.sbtnAddPayment.Enabled = !isViewMode;
      this.sbtnDeletePayment.Enabled = !isViewMode && hasPaymentRows;
      // View mode shows preview, print, edit, cancel-document and delete. New and edit show the
      // three save buttons instead, and the Cancel button is relabelled Close.
      this.btnPreview.Visible = isViewMode;
      this.btnPrint.Visible = isViewMode;
      this.sbtnEdit.Visible = isViewMode;
      this.sbtnCancelDoc.Visible = isViewMode;
      this.sbtnDelete.Visible = isViewMode;
      this.sbtnSave.Visible = !isViewMode;
      this.sbtnSavePreview.Visible = !isViewMode;
      this.sbtnSavePrint.Visible = !isViewMode;
      if (isViewMode)
        this.sbtnCancel.Text = Localizer.GetString((Enum) CashBookStringId.Code_Close);
      else
        this.sbtnCancel.Text = Localizer.GetString((Enum) CashBookStringId.Code_Cancel);
      this.lblCancelled.Visible = this.myCashBook.Cancelled;
      // A cancelled document shows the cancelled label and offers "uncancel" instead of "cancel".
      if (this.myCashBook.Cancelled)
        this.sbtnCancelDoc.Text = Localizer.GetString((Enum) CashBookStringId.Code_UncancelDocument);
      else
        this.sbtnCancelDoc.Text = Localizer.GetString((Enum) CashBookStringId.Code_CancelDocument);
      bool allowChangeRounding = DBRegistry.Create(this.myDBSetting).GetBoolean((IRegistryID) new TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod());
      // Each rounding-method item is enabled only when the registry allows changing rounding, the
      // form is not in view mode, and the item is not the one already checked.
      this.barChkItmWholeDocument_Ver1.Enabled = !this.barChkItmWholeDocument_Ver1.Checked & allowChangeRounding & !isViewMode;
      this.barChkItmWholeDocument_Ver2.Enabled = !this.barChkItmWholeDocument_Ver2.Checked & allowChangeRounding & !isViewMode;
      this.barChkItmWholeDocument_Ver3.Enabled = !this.barChkItmWholeDocument_Ver3.Checked & allowChangeRounding & !isViewMode;
      this.barChkItmLineByLine_Ver1.Enabled = !this.barChkItmLineByLine_Ver1.Checked & allowChangeRounding & !isViewMode;
      this.barChkItmLineByLine_Ver2.Enabled = !this.barChkItmLineByLine_Ver2.Checked & allowChangeRounding & !isViewMode;
      this.SetWindowCaption();
      this.TurnRCHQAmountColumnVisibility();
    }

    /// <summary>
    /// Posts UpdateFromAccessRightChanged through BeginInvoke, so it runs later on the form's own
    /// thread.
    /// </summary>
    private void InvokeAccessRightChanged()
    {
      this.BeginInvoke((Delegate) new System.Windows.Forms.MethodInvoker(this.UpdateFromAccessRightChanged));
    }

    /// <summary>
    /// The document number format picker is visible only for an unsaved "&lt;&lt;New&gt;&gt;"
    /// document, with the format-change right, and when the format does not follow the payment
    /// method. Editing the number itself needs GL_CB_EDIT_DOCNO.
    /// </summary>
    private void UpdateFromAccessRightChanged()
    {
      if (this.myCashBook == null)
        return;
      this.luEdtDocNoFormat.Visible = (string) this.myCashBook.DocNo == "<<New>>" && this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_CHANGE_DOCNO_FORMAT") && !this.myCashBook.IsDocNoFormatFollowPaymentMethod;
      this.txtEdtDocNo.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_EDIT_DOCNO");
    }

    /// <summary>
    /// Builds the title as action, document type and number. An unsaved document shows a preview of
    /// its next possible number, and a saved one shows " - [DocNo]". Company, product and version
    /// follow, and FormHelper makes the caption unique among windows.
    /// </summary>
    private void SetWindowCaption()
    {
      if (this.myCashBook == null)
        return;
      string caption = "";
      this.UpdateFromAccessRightChanged();
      string docTypeName;
      if (string.Compare((string) this.myCashBook.DocNo, "<<New>>") == 0)
      {
        CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(this.myDBSetting);
        // When numbering follows the payment method, the first payment row's method drives the
        // preview. If there are no rows or the method is empty, the preview falls back to "PV" or
        // "OR" with the selected format text.
        if (this.myCashBook.IsDocNoFormatFollowPaymentMethod && this.gridViewPayment.RowCount > 0)
        {
          string paymentMethod = this.gridViewPayment.GetRowCellValue(0, (DevExpress.XtraGrid.Columns.GridColumn) this.gridColumnPaymentMethod).ToString();
          if (paymentMethod.Length > 0)
          {
            string documentNo = document.GetDocumentNo(paymentMethod, this.myCashBook.DocType == CashBookType.CashPayment, (DateTime) this.myCashBook.DocDate);
            caption = Localizer.GetString((Enum) CashBookStringId.Code_NextPossibleNo, (object) documentNo);
          }
        }
        if (caption.Length == 0)
          caption = this.myCashBook.DocType != CashBookType.CashReceipt ? Localizer.GetString((Enum) CashBookStringId.Code_NextPossibleNo, (object) document.GetDocumentNo("PV", this.luEdtDocNoFormat.Text, (DateTime) this.myCashBook.DocDate)) : Localizer.GetString((Enum) CashBookStringId.Code_NextPossibleNo, (object) document.GetDocumentNo("OR", this.luEdtDocNoFormat.Text, (DateTime) this.myCashBook.DocDate));
      }
      else
        caption = string.Format(" - [{0}]", this.myCashBook.DocNo);
      if (this.myCashBook.DocType == CashBookType.CashPayment)
        docTypeName = Localizer.GetString((Enum) CashBookStringId.Code_PaymentVoucher);
      else
        docTypeName = Localizer.GetString((Enum) CashBookStringId.Code_ReceiptVoucher);
      // Any action other than View or Edit is captioned as New.
      if (this.myCashBook.Action == CashBookAction.View)
        caption = Localizer.GetString((Enum) CashBookStringId.Code_View) + docTypeName + caption;
      else
        caption = !(this.myCashBook.Action == CashBookAction.Edit) ? Localizer.GetString((Enum) CashBookStringId.Code_New) + docTypeName + caption : Localizer.GetString((Enum) CashBookStringId.Code_Edit) + docTypeName + caption;
      string windowText = string.Format("{0} - {1} - {2} (Ver: {3})", (object) caption, (object) this.myGeneralSetting.CompanyProfile.CompanyNameWithRemark, (object) CYDETOR.Application.OEM.GetCurrentOEM().ProductName, (object) CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
      this.Text = FormHelper.SetUniqueWindowCaption(windowText, (System.Windows.Forms.Form) this);
      this.luEdtDocNoFormat.Visible = (string) this.myCashBook.DocNo == "<<New>>" && this.myUserAuthentication.AccessRight.IsAccessible("GL_CB_CHANGE_DOCNO_FORMAT") && !this.myCashBook.IsDocNoFormatFollowPaymentMethod;
    }

    /// <summary>
    /// Posts SetModuleFeature through BeginInvoke, so it runs on the form's thread after the
    /// current message is handled.
    /// </summary>
    private void InvokeModuleFeature(ModuleController controller)
    {
      this.BeginInvoke((Delegate) new System.Windows.Forms.MethodInvoker(this.SetModuleFeature));
    }
  }
}

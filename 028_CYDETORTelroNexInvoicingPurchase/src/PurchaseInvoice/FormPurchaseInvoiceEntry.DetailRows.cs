/*
 * Keeps the purchase invoice entry form's lookup editors and detail-grid rows in step with the
 * invoice object. UnlinkLookupEdit and RefreshLookupEdit work on shared builders obtained from
 * DefaultLookupEditBuilder.GetOrCreate(myDBSetting): one detaches their event handlers from header
 * editors and grid repository items, and the other reloads their data, reporting a
 * DataAccessException in a message box. The row commands (add, insert before, discount and
 * subtotal) first commit any pending grid edit through EndGridEdit and stop if that fails. They
 * then hand the row change to myPurchaseInvoice and set focus again in gvDetail or the nested
 * package view. Add and insert first run BeforeAddDetail in the form's script and then in the
 * invoice's script, and either can cancel. When item packages are enabled and the focused row has
 * a non-blank PackageDocKey, add and insert can work on the package's nested rows instead of the
 * main rows.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    using CYDETOR;
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public partial class FormPurchaseInvoiceEntry : XtraForm
    {
        /// <summary>
        /// Together with a non-empty column set on repItemLkEdt_ItemCode, this flag decides whether
        /// RefreshLookupEdit reloads the item-code lookup.
        /// </summary>
        private bool myUseLookupEditToInputItemCode;
        /// <summary>
        /// Passed to DefaultLookupEditBuilder.GetOrCreate on every call here, so all shared
        /// builders used by this form come from the same database setting.
        /// </summary>
        private DBSetting myDBSetting;
        private PurchaseInvoiceCommand myPurchaseInvoiceCommand;
        private PurchaseInvoice myPurchaseInvoice;
        /// <summary>
        /// This builder and the two that follow belong to the form rather than to
        /// DefaultLookupEditBuilder, and RefreshLookupEdit skips each one that is null.
        /// </summary>
        private BranchAddressLookupEditBuilder myBranchAddressLookupEdit;
        private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEditBuilder;
        private ItemBatchForReceiveLookupEditBuilder myBatchNoLookupEdit;
        /// <summary>
        /// When false, rows with a PackageDocKey are handled like ordinary rows by AddNewDetail and
        /// InsertDetailBeforeRow.
        /// </summary>
        private bool myIsItemPackageEnable;
        /// <summary>
        /// The form-level script, which runs BeforeAddDetail before the invoice's own ScriptObject
        /// does.
        /// </summary>
        private ScriptObject myScriptObject;
        /// <summary>
        /// Gives the rounding for discount input: RoundPercent for percentage discounts and
        /// RoundCurrency for value discounts.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// Header editors are null-checked before unlinking, but the grid repository items for UOM,
        /// location, project, department, tax type and account are passed straight to their
        /// builders.
        /// </summary>
        private void UnlinkLookupEdit()
        {
            if (this.luEdtDocNoFormat != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PurchaseInvoiceDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
            }
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_UOM);
            if (this.lookUpEditAgent != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PurchaseAgentLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditAgent.Properties);
            }
            if (this.lookUpEditCreditorCode != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CreditorLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditCreditorCode.Properties);
            }
            if (this.lookUpEditDisplayTerm != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DisplayTermLookupEditBuilder.UnlinkEventHandlers(this.lookUpEditDisplayTerm.Properties);
            }
            // The item-code repository item is only unlinked when it exists and has lookup
            // columns, so a grid that uses another item-code editor is left alone.
            if ((this.repItemLkEdt_ItemCode != null) && (this.repItemLkEdt_ItemCode.Columns.Count > 0))
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemCode);
            }
            // One location builder serves both the grid column here and the header purchase
            // location editor further down, and one tax type builder serves the grid column and
            // the three footer editors.
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_Location);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_DeptNo);
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_TaxType);
            if (this.lookUpEdit_TaxTypeFooter1 != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter1.Properties);
            }
            if (this.lookUpEdit_TaxTypeFooter2 != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter2.Properties);
            }
            if (this.lookUpEdit_TaxTypeFooter3 != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_TaxTypeFooter3.Properties);
            }
            DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).NormalAccountLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_AccNo);
            if (this.lkpEdtShipVia != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ShippingMethodLookupEditBuilder.UnlinkEventHandlers(this.lkpEdtShipVia.Properties);
            }
            if (this.lookUpEdit_PurchaseLocation != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(this.lookUpEdit_PurchaseLocation.Properties);
            }
        }

        /// <summary>
        /// The refreshes run in sequence inside one try block, so a DataAccessException from any
        /// builder stops the remaining refreshes and shows its message with this form as owner.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PurchaseInvoiceDocNoFormatLookupEditBuilder.Refresh(this.luEdtDocNoFormat.Properties);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).PurchaseAgentLookupEditBuilder.Refresh(this.lookUpEditAgent.Properties);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CreditorLookupEditBuilder.Refresh(this.lookUpEditCreditorCode.Properties);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DisplayTermLookupEditBuilder.Refresh(this.lookUpEditDisplayTerm.Properties);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).NormalAccountLookupEditBuilder.Refresh(this.repItemLkEdt_AccNo);
                // The item lookup is reloaded only when item codes are entered through a lookup
                // editor whose columns have been built.
                if (this.myUseLookupEditToInputItemCode && (this.repItemLkEdt_ItemCode.Columns.Count > 0))
                {
                    DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemLookupEditBuilder.Refresh(this.repItemLkEdt_ItemCode);
                }
                // The array overload reloads several editors from one builder call: here the grid
                // location column and the header purchase location.
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.repItemLkEdt_Location, this.lookUpEdit_PurchaseLocation.Properties });
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.Refresh(this.repItemLkEdt_ProjNo);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.Refresh(this.repItemLkEdt_DeptNo);
                // The same array pattern reloads the grid tax type column together with the three
                // footer tax type editors.
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.Refresh(new RepositoryItemLookUpEdit[] { this.repItemLkEdt_TaxType, this.lookUpEdit_TaxTypeFooter1.Properties, this.lookUpEdit_TaxTypeFooter2.Properties, this.lookUpEdit_TaxTypeFooter3.Properties });
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemUOMLookupEditBuilder.Refresh(this.repItemLkEdt_UOM);
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ShippingMethodLookupEditBuilder.Refresh(this.lkpEdtShipVia.Properties);
                if (this.myBatchNoLookupEdit != null)
                {
                    this.myBatchNoLookupEdit.Refresh(this.repItemLkEdt_BatchNo);
                }
                if (this.myBranchAddressLookupEdit != null)
                {
                    this.myBranchAddressLookupEdit.Refresh(this.lookUpEdit_Branch.Properties);
                }
                if (this.myPurchaseCurrencyLookupEditBuilder != null)
                {
                    this.myPurchaseCurrencyLookupEditBuilder.Refresh(this.lookUpEditCurrency.Properties);
                }
                // The command object is refreshed last, after all lookup data has been reloaded.
                if (this.myPurchaseInvoiceCommand != null)
                {
                    this.myPurchaseInvoiceCommand.Refresh();
                }
            }
            catch (DataAccessException exception)
            {
                AppMessage.ShowErrorMessage(this, exception.Message);
            }
        }

        /// <summary>
        /// Adds a row at the end of the main grid, or of the focused package's nested rows, and
        /// selects it by its Seq value.
        /// </summary>
        private void AddNewDetail()
        {
            // Tab page 0 is selected before anything else, whatever page the user was on.
            if (this.tabControl1.SelectedTabPageIndex != 0)
            {
                this.tabControl1.SelectedTabPageIndex = 0;
            }
            // A false result means the pending cell edit could not be committed, and nothing is
            // added.
            if (this.EndGridEdit())
            {
                if (!this.gridControlDetail.IsFocused)
                {
                    this.gridControlDetail.Focus();
                }
                DataRow dataRow = this.gvDetail.GetDataRow(this.gvDetail.FocusedRowHandle);
                // The package path needs a focused row, a PackageDocKey that is not blank after
                // trimming, and packages enabled; a key of "  " trims to length 0 and takes the
                // ordinary path.
                if (((dataRow != null) && (dataRow["PackageDocKey"].ToString().Trim().Length > 0)) && this.myIsItemPackageEnable)
                {
                    GridView detailView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
                    // The nested view must exist and have a real focused row (handle 0 or more);
                    // otherwise control falls through to adding an ordinary detail row.
                    if ((detailView != null) && (detailView.FocusedRowHandle >= 0))
                    {
                        // The package line is added under the parent's DtlKey, and its Seq is then
                        // used to select it in gvPackageDetail rather than in the detailView
                        // fetched above.
                        InvoicingPackageDetailRecord record = this.myPurchaseInvoice.AddPackageDetail(CYDETOR.Data.Convert.ToInt64(dataRow["DtlKey"]));
                        GridViewUtils.SelectRowBySeq(this.gvPackageDetail, record.Seq);
                        return;
                    }
                }
                // Both scripts receive the same args object, so the invoice script sees, and may
                // change, a Cancel set by the form script; only the value after both runs is
                // checked.
                FormBeforeAddDetailEventArgs e = new FormBeforeAddDetailEventArgs(this, this.myPurchaseInvoice);
                this.myScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
                this.myPurchaseInvoice.ScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
                if (!e.Cancel)
                {
                    // AddDetail can return null, and in that case the selection is left unchanged.
                    PurchaseInvoiceDetail newDetail = this.myPurchaseInvoice.AddDetail();
                    if (newDetail != null)
                    {
                        GridViewUtils.SelectRowBySeq(this.gvDetail, newDetail.Seq);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a row ahead of the focused one; unlike AddNewDetail it does not switch tabs or
        /// focus the grid first.
        /// </summary>
        private void InsertDetailBeforeRow()
        {
            if (this.EndGridEdit())
            {
                // For the package path this handle is replaced by the nested view's focused
                // handle, so the new package line goes before that nested row.
                int focusedRowHandle = this.gvDetail.FocusedRowHandle;
                DataRow dataRow = this.gvDetail.GetDataRow(focusedRowHandle);
                if ((dataRow != null) && (dataRow["PackageDocKey"].ToString().Trim().Length > 0) && this.myIsItemPackageEnable)
                {
                    GridView detailView = this.gvDetail.GetDetailView(focusedRowHandle, 0) as GridView;
                    // Unlike AddNewDetail, this package branch only requires the nested view to
                    // exist, not a non-negative focused handle.
                    if (detailView != null)
                    {
                        focusedRowHandle = detailView.FocusedRowHandle;
                        this.myPurchaseInvoice.InsertPackageDetailBefore(CYDETOR.Data.Convert.ToInt64(dataRow["dtlKey"]), focusedRowHandle);
                        detailView.FocusedRowHandle = focusedRowHandle;
                        detailView.ClearSelection();
                        detailView.SelectRow(focusedRowHandle);
                        if (detailView.VisibleColumns.Count > 0)
                        {
                            detailView.FocusedColumn = detailView.VisibleColumns[0];
                        }
                        return;
                    }
                }
                // A negative handle (no focused row, a group row or the new-item row) leaves
                // nothing inserted.
                if (focusedRowHandle >= 0)
                {
                    FormBeforeAddDetailEventArgs e = new FormBeforeAddDetailEventArgs(this, this.myPurchaseInvoice);
                    this.myScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
                    this.myPurchaseInvoice.ScriptObject.RunMethod("BeforeAddDetail", new Type[] { e.GetType() }, new object[] { e });
                    if (!e.Cancel)
                    {
                        this.myPurchaseInvoice.InsertDetailBefore(focusedRowHandle);
                        // Focus and a single selection go back to the original handle, which after
                        // an insert-before is the position just ahead of the row that was focused;
                        // the first visible column is then focused for typing.
                        this.gvDetail.FocusedRowHandle = focusedRowHandle;
                        this.gvDetail.ClearSelection();
                        this.gvDetail.SelectRow(focusedRowHandle);
                        if (this.gvDetail.VisibleColumns.Count > 0)
                        {
                            this.gvDetail.FocusedColumn = this.gvDetail.VisibleColumns[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Branches on the focused row's DtlType: "D" and "V" rows are existing discounts that are
        /// edited in place, and any other row type leads to a new discount row.
        /// </summary>
        private void InsertDiscountRow()
        {
            if (this.EndGridEdit())
            {
                DataRow dataRow = this.gvDetail.GetDataRow(this.gvDetail.FocusedRowHandle);
                if (dataRow != null)
                {
                    using (FormDiscount discount = new FormDiscount(this.myDBSetting))
                    {
                        // For a percentage discount, the dialog is filled with CalcByPercent and
                        // the description, and the result is rounded as a percent before
                        // EditDiscount.
                        if (dataRow["DtlType"].ToString() == "D")
                        {
                            discount.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(dataRow["CalcByPercent"]);
                            discount.textEditDiscountDescription.Text = dataRow["Description"].ToString();
                            discount.ByPercent = true;
                            discount.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_RetrieveDiscount, new object[0]);
                            if (discount.ShowDialog(this) == DialogResult.OK)
                            {
                                decimal discountValue = this.myDecimalSetting.RoundPercent(discount.DiscountValue);
                                string discountDescription = System.Convert.ToString(discount.DiscountDescription);
                                this.myPurchaseInvoice.EditDiscount(dataRow, discountDescription, discountValue, discount.ByPercent);
                            }
                        }
                        else if (dataRow["DtlType"].ToString() == "V")
                        {
                            // A value discount stores a negative SubTotal, so it is negated for
                            // display: a SubTotal of -50.00 shows as 50.00. The result is rounded
                            // as currency.
                            discount.calcEditDiscountPercent.Value = -CYDETOR.Data.Convert.ToDecimal(dataRow["SubTotal"]);
                            discount.textEditDiscountDescription.Text = dataRow["Description"].ToString();
                            discount.ByPercent = false;
                            discount.Text = Localizer.GetString(PurchaseInvoiceStringId.Code_RetrieveDiscount, new object[0]);
                            if (discount.ShowDialog(this) == DialogResult.OK)
                            {
                                decimal discountValue = this.myDecimalSetting.RoundCurrency(discount.DiscountValue);
                                string discountDescription = System.Convert.ToString(discount.DiscountDescription);
                                this.myPurchaseInvoice.EditDiscount(dataRow, discountDescription, discountValue, discount.ByPercent);
                            }
                        }
                        else
                        {
                            // For other rows only CalcByPercent is filled in; the dialog's
                            // ByPercent choice then decides whether a percentage or a value
                            // discount row is created.
                            discount.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(dataRow["CalcByPercent"]);
                            if (discount.ShowDialog(this) == DialogResult.OK)
                            {
                                int focusedRowHandle = this.gvDetail.FocusedRowHandle;
                                // The new discount goes after the highest selected handle: a
                                // selection of handles 5, 2 and 7 sorts to 2, 5, 7 and gives 7.
                                // With no selection the focused handle is used.
                                if (this.gvDetail.SelectedRowsCount > 0)
                                {
                                    ArrayList selectedRows = new ArrayList(this.gvDetail.GetSelectedRows());
                                    selectedRows.Sort();
                                    focusedRowHandle = (int)selectedRows[selectedRows.Count - 1];
                                }
                                decimal discountValue = CYDETOR.Data.Convert.ToDecimal(discount.DiscountValue);
                                string discountDescription = System.Convert.ToString(discount.DiscountDescription);
                                if (discount.ByPercent)
                                {
                                    // The tax type is taken from the focused row, not from the
                                    // last selected row that sets the position.
                                    this.myPurchaseInvoice.AddDiscountDetail(discountDescription, this.myDecimalSetting.RoundPercent(discountValue), dataRow["TaxType"].ToString(), focusedRowHandle);
                                }
                                else
                                {
                                    this.myPurchaseInvoice.AddValueDiscountDetail(discountDescription, this.myDecimalSetting.RoundCurrency(discountValue), dataRow["TaxType"].ToString(), focusedRowHandle);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a subtotal row at the same position rule as a new discount: the highest selected
        /// handle, or else the focused handle.
        /// </summary>
        private void NewSubTotalRow()
        {
            if (this.EndGridEdit())
            {
                // BeginUpdate holds back repainting during the insert, and the finally block makes
                // sure EndUpdate runs even if AddSubTotalDetail throws, so the grid is not left
                // frozen.
                this.gvDetail.BeginUpdate();
                try
                {
                    int focusedRowHandle = this.gvDetail.FocusedRowHandle;
                    // Example: selected handles 3 and 1 sort to 1, 3, so the subtotal is placed
                    // using handle 3.
                    if (this.gvDetail.SelectedRowsCount > 0)
                    {
                        ArrayList selectedRows = new ArrayList(this.gvDetail.GetSelectedRows());
                        selectedRows.Sort();
                        focusedRowHandle = (int)selectedRows[selectedRows.Count - 1];
                    }
                    this.myPurchaseInvoice.AddSubTotalDetail(focusedRowHandle);
                }
                finally
                {
                    this.gvDetail.EndUpdate();
                }
            }
        }

        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private LookUpEdit lookUpEditCreditorCode;
        private LookUpEdit lookUpEditDisplayTerm;
        private LookUpEdit lookUpEditAgent;
        private GridControl gridControlDetail;
        private LookUpEdit lookUpEdit_TaxTypeFooter2;
        private LookUpEdit lookUpEdit_TaxTypeFooter3;
        private LookUpEdit lookUpEdit_TaxTypeFooter1;
        private LookUpEdit lookUpEdit_Branch;
        private LookUpEdit luEdtDocNoFormat;
        private LookUpEdit lkpEdtShipVia;
        private LookUpEdit lookUpEditCurrency;
        private LookUpEdit lookUpEdit_PurchaseLocation;
        /// <summary>
        /// The main detail view; every handle-based position passed to myPurchaseInvoice comes from
        /// this view's row handles.
        /// </summary>
        private GridView gvDetail;
        private RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private RepositoryItemLookUpEdit repItemLkEdt_DeptNo;
        private RepositoryItemLookUpEdit repItemLkEdt_Location;
        private RepositoryItemLookUpEdit repItemLkEdt_TaxType;
        private RepositoryItemLookUpEdit repItemLkEdt_UOM;
        private RepositoryItemLookUpEdit repItemLkEdt_BatchNo;
        private RepositoryItemLookUpEdit repItemLkEdt_AccNo;
        /// <summary>
        /// The package-line view in which AddNewDetail selects a newly added package line by Seq.
        /// </summary>
        private GridView gvPackageDetail;
    }
}

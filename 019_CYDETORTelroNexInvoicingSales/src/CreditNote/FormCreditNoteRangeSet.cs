/*
 * Lets the user tick credit note detail columns, enter one value for each, and write those values
 * onto every selected grid row. RangeSet is the entry point. It collects the item codes of the
 * selected rows, builds the dialog, seeds the editors from the focused row and shows the dialog.
 * On OK it writes each ticked value into each selected row whose DtlType is N or P, unless that
 * row's column lock blocks the column. The Load handler builds the lookups and enables editors
 * according to modules, registry and access rights. sbtnOK_Click keeps the dialog open until the
 * input passes validation. The static myAllowRunTaxType is shared state: RangeSet assigns it
 * before the dialog exists, and Load reads it later.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
    public partial class FormCreditNoteRangeSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Given by the constructor. Load uses it to build every lookup and to read the registry,
        /// modules and access rights.
        /// </summary>
        DBSetting myDBSetting;
         /// <summary>
         /// Item codes of the rows selected when RangeSet ran. Its only use is to narrow the UOM
         /// lookup in Load.
         /// </summary>
         List<string> myItemCodeList;
        /// <summary>
        /// Supplies the rounding used by the Qty, FOCQty and UnitPrice setters.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        /// <summary>
        /// Static, so RangeSet can set it from the document before the dialog is constructed and
        /// Load can read it afterwards. Every dialog shares it, and the most recent RangeSet call
        /// decides its value.
        /// </summary>
        private static bool myAllowRunTaxType = true;

        /// <summary>
        /// The caller owns noUOMItemCodeList. An item code is appended once for every row whose UOM
        /// could not be changed, so the same code can appear more than once when several rows hold
        /// the same item.
        /// </summary>
        public static void RangeSet(System.Windows.Forms.IWin32Window owner, GridView gridView, CreditNote document,
            List<string> noUOMItemCodeList)
        {
            // With no rows the dialog is never created, and nothing is changed.
            if (gridView.RowCount < 1)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(CreditNoteStringId.InfoMessage_NoItem));
                return;
            }

            // This module controller decides below which dialog fields are seeded from the focused
            // row.
            ModuleController telroNexModule = ModuleControl.GetOrCreate(document.Command.DBSetting).ModuleController;
            var useTaxType = document.Command.DBReg.GetBoolean(new UseTaxType());
            DataRow dataRowItem;
            // Must run before the dialog is constructed, because the dialog's Load handler reads
            // this static field.
            myAllowRunTaxType = document.IsAllowRunTaxType;
            DBSetting dbSetting = document.Command.DBSetting;
            bool allowEditTaxType = document.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Sales_CreditNote_EditTaxType.ToString());
            // This policy is checked only while writing rows. The unit price box stays usable in
            // the dialog, but no unit price is written when the policy is false.
            bool canEditUnitPrice = SystemOptionPolicy.GetOrCreate(document.Command.DBSetting).CreditNoteSystemOptionPolicy.CanEditUnitPrice;
            // Row handles that give no DataRow are skipped, so the list holds only the item codes
            // of real data rows.
            int[] selectedRows = gridView.GetSelectedRows();
            List<string> itemCodeList = new List<string>(selectedRows.Length);
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow dataRow = gridView.GetDataRow(selectedRows[i]);
                if (dataRow != null)
                {
                    itemCodeList.Add(dataRow["ItemCode"].ToString());
                }
            }
            
            // The dialog is disposed when this block ends, whichever result it returned.
            using (FormCreditNoteRangeSet dialog = new FormCreditNoteRangeSet(dbSetting,itemCodeList))
            {
                // Seeding uses only the focused row, not the selection. If the focused row has no
                // DataRow, the editors start empty and no MaxLength is applied.
                DataRow dataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (dataRow != null)
                {
                    dialog.AccNo = dataRow["AccNo"];
                    dialog.ItemCode = dataRow["ItemCode"];
                    dialog.Qty = dataRow["Qty"];
                    dialog.UnitPrice = dataRow["UnitPrice"];
                    dialog.Description = dataRow["Description"];
                    dialog.UOM = dataRow["UOM"];
                    dialog.Discount = dataRow["Discount"];

                    // Fields for modules that are switched off are left unseeded. Load also
                    // disables their editors, so they cannot be ticked.
                    if (telroNexModule.MultiLocationStock.Enable)
                    {
                        dialog.StockLocation = dataRow["Location"];
                    }

                    if (telroNexModule.Project.Enable)
                    {
                        dialog.ProjNo = dataRow["ProjNo"];
                    }

                    if (telroNexModule.Department.Enable)
                    {
                        dialog.DeptNo = dataRow["DeptNo"];
                    }

                    if (telroNexModule.FOC.Enable)
                    {
                        dialog.FOCQty = dataRow["FOCQty"];
                    }

                    if ((useTaxType && myAllowRunTaxType) && allowEditTaxType)
                    {
                        dialog.TaxType = dataRow["TaxType"];
                    }

                    // Copies the detail table's column limits onto the editors, so typed text
                    // cannot be longer than the column accepts.
                    dialog.textEdit_Discount.Properties.MaxLength = document.DataTableDetail.Columns["Discount"].MaxLength;
                    dialog.edtDescription.Properties.MaxLength = document.DataTableDetail.Columns["Description"].MaxLength;
                }

                // Only sets the label text. The rows that are actually written are worked out
                // again after the dialog closes.
                dialog.TotalRowsAffected = gridView.SelectedRowsCount;
                if (dialog.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
                {
                    // Grid redraw and net total recalculation are suspended while many rows
                    // change. The finally block restores both, even when a write throws.
                    gridView.BeginUpdate();
                    document.DisableCalcNetTotal();
                    try
                    {
                        // The selection is read again after the dialog closes. When it is empty,
                        // the focused row is used instead, but only if its handle is 0 or more,
                        // which marks a data row.
                        selectedRows = gridView.GetSelectedRows();
                        if ((selectedRows == null) || (selectedRows.Length == 0))
                        {
                            if (gridView.FocusedRowHandle >= 0)
                            {
                                selectedRows = new int[]{gridView.FocusedRowHandle};                            
                            }
                        }
                        
                        // The five lock entities are fetched once, before the loop, and every row
                        // reuses them.
                        var columnLock = ColumnLock.GetOrCreate(dbSetting);
                        var cnColumnLockEntityNormal = columnLock.GetColumnLockEntity("CN", ColumnLockDetailType.NORMAL);
                        var cnColumnLockEntityDODeliveryOrder = columnLock.GetColumnLockEntity("CN", ColumnLockDetailType.CN_FULL_TRANSFER_DO_DELIVERY_ORDER);
                        var cnColumnLockEntityInvoice = columnLock.GetColumnLockEntity("CN", ColumnLockDetailType.CN_FULL_TRANSFER_INVOICE);
                        var cnColumnLockEntityCashSale = columnLock.GetColumnLockEntity("CN", ColumnLockDetailType.CN_FULL_TRANSFER_CASH_SALE);
                        var cnColumnLockEntityReturnReceipt = columnLock.GetColumnLockEntity("CN", ColumnLockDetailType.CN_FULL_TRANSFER_RETURN_RECEIPT);

                        ColumnLockEntity columnLockEntity = null;
                        
                        StockPrice stockPrice = StockPrice.Create(dbSetting);

                        foreach (int rowHandle in selectedRows)
                        {
                            dataRowItem = gridView.GetDataRow(rowHandle);
                            // Reset for each row, so a lock chosen for the previous row never
                            // applies to this one.
                            columnLockEntity = null;
                            if (dataRowItem != null)
                            {
                                // Rows of any other DtlType are not touched at all. P rows never
                                // receive a lock entity, so every ticked field is written to them.
                                if (dataRowItem["DtlType"].ToString() == "N" ||
                                    dataRowItem["DtlType"].ToString() == "P")
                                {
                                    //only for normal line
                                    if (dataRowItem["DtlType"].ToString() == "N")
                                    {
                                        // When all four source fields are DBNull, the line was
                                        // entered directly and gets the normal lock set.
                                        if (dataRowItem["FullTransferOption"] == DBNull.Value &&
                                            dataRowItem["FromDocType"] == DBNull.Value &&
                                            dataRowItem["FromDocNo"] == DBNull.Value &&
                                            dataRowItem["FromDocDtlKey"] == DBNull.Value)
                                        {
                                            columnLockEntity = cnColumnLockEntityNormal;
                                        }
                                        else if (dataRowItem["FullTransferOption"] != DBNull.Value &&
                                                dataRowItem["FromDocType"] != DBNull.Value)
                                        {
                                            // Example: FullTransferOption "2" with FromDocType set
                                            // selects the invoice lock. "1" selects the delivery
                                            // order lock, and any other value selects the cash
                                            // sale lock.
                                            string fullTransferOption = dataRowItem["FullTransferOption"].ToString();
                                            if (fullTransferOption == "1")
                                            {
                                                columnLockEntity = cnColumnLockEntityDODeliveryOrder;
                                            }
                                            else if (fullTransferOption == "2")
                                            {
                                                columnLockEntity = cnColumnLockEntityInvoice;
                                            }
                                            else
                                            {
                                                columnLockEntity = cnColumnLockEntityCashSale;
                                            }
                                        }
                                        else if (CYDETOR.Data.Convert.ToInt16(dataRowItem["FullTransferOption"]) == 0 &&
                                                 dataRowItem["FromDocType"] != DBNull.Value)
                                        {
                                            columnLockEntity = cnColumnLockEntityReturnReceipt;
                                        }
                                    }                                    

                                    // Each field follows the same rule: it is written only when it
                                    // is ticked and the row's lock entity is null or does not lock
                                    // that column name.
                                    if (dialog.SelectAccNo)  
                                    {
										if (columnLockEntity == null || !columnLockEntity.IsLock("AccNo"))
											dataRowItem["AccNo"] = dialog.AccNo;
                                    }

                                    if (dialog.SelectItemCode)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("ItemCode"))
                                            dataRowItem["ItemCode"] = dialog.ItemCode;
                                    }

                                    if (dialog.SelectDescription)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Description"))
                                            dataRowItem["Description"] = dialog.Description;
                                    }

                                    if (dialog.SelectLocation)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Location"))
                                            dataRowItem["Location"] = dialog.StockLocation;
                                    }

                                    if (dialog.SelectProjNo)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("ProjNo"))
                                            dataRowItem["ProjNo"] = dialog.ProjNo;
                                    }

                                    if (dialog.SelectDeptNo)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("DeptNo"))
                                            dataRowItem["DeptNo"] = dialog.DeptNo;
                                    }

                                    if (dialog.SelectQty)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Qty"))
                                            dataRowItem["Qty"] = dialog.Qty;
                                    }

                                    // Unit price also needs the system option policy. The lock is
                                    // checked before the price book path, so a locked row never
                                    // receives a price book price either.
                                    if (dialog.SelectUnitPrice && (columnLockEntity == null || !columnLockEntity.IsLock("UnitPrice")) && canEditUnitPrice)
                                    {
                                        if (!dialog.SelectPriceBook)
                                        {
                                            dataRowItem["UnitPrice"] = dialog.UnitPrice;
                                        }
                                        else
                                        {
                                            // Reads the row's current ItemCode, UOM and Qty.
                                            // ItemCode and Qty may already have been replaced by
                                            // the writes above, so the new values drive the price.
                                            // UOM is written further down, so the lookup still
                                            // uses the old UOM.
                                            UnitPriceInfo info = stockPrice.GetPriceBookUnitPriceInfo(
                                                (string)document.DebtorCode, dataRowItem["ItemCode"].ToString(),
                                                dataRowItem["UOM"].ToString(),
                                                CYDETOR.Data.Convert.ToDecimal(dataRowItem["Qty"]),
                                                (decimal)document.CurrencyRate, true, true);

                                            // When the price book returns nothing, the row keeps
                                            // its existing unit price.
                                            if (info != null)
                                            {
                                                dataRowItem["UnitPrice"] = CYDETOR.Data.Convert.ToDBObject(info.UnitPrice);
                                            }
                                        }
                                    }

                                    // Unlike unit price, discount does not depend on the
                                    // edit-unit-price policy. With the price book ticked it does a
                                    // second lookup of its own and takes the discount from that
                                    // result.
                                    if (dialog.SelectDiscount)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Discount"))
                                        {
                                            if (!dialog.SelectPriceBook)
                                            {
                                                dataRowItem["Discount"] = dialog.Discount;
                                            }
                                            else
                                            {
                                                UnitPriceInfo info = stockPrice.GetPriceBookUnitPriceInfo(
                                                (string)document.DebtorCode, dataRowItem["ItemCode"].ToString(),
                                                dataRowItem["UOM"].ToString(),
                                                CYDETOR.Data.Convert.ToDecimal(dataRowItem["Qty"]),
                                                (decimal)document.CurrencyRate, true, true);

                                                if (info != null)
                                                {
                                                    dataRowItem["Discount"] = CYDETOR.Data.Convert.ToDBObject(info.Discount);
                                                }
                                            }
                                        }
                                    }
                                                               

                                    if (dialog.SelectFOCQty)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("FOCQty"))
                                            dataRowItem["FOCQty"] = dialog.FOCQty;
                                    }

                                    // Nothing here checks the tax type rules. They apply only
                                    // because Load disables the tax type box when the rule or the
                                    // access right forbids it.
                                    if (dialog.SelectTaxType)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("TaxType"))
                                            dataRowItem["TaxType"] = dialog.TaxType;
                                    }

                                    if (dialog.SelectUOM)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("UOM"))
                                        {
                                            // Rows without an ItemCode are skipped and are not
                                            // reported in noUOMItemCodeList.
                                            if (dataRowItem["ItemCode"] != DBNull.Value)
                                            {
                                                // The UOM is applied only if ItemUOM holds that
                                                // pair. Example: if item A has no UOM BOX, the row
                                                // keeps its old UOM and A is appended to the
                                                // caller's list.
                                                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM ItemUOM WHERE ItemCode=? AND UOM=?",
                                                                            dataRowItem["ItemCode"], dialog.UOM) > 0)
                                                {
                                                    dataRowItem["UOM"] = dialog.UOM;
                                                }
                                                else
                                                {
                                                    noUOMItemCodeList.Add(dataRowItem["ItemCode"].ToString());
                                                }
                                            }
                                        }
                                    }

                                    // Commits this row's changes before the loop moves on to the
                                    // next row.
                                    dataRowItem.EndEdit();
                                }
                            }
                        }
                    }
                    finally
                    {
                        document.EnableCalcNetTotal();
                        gridView.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Everything the dialog needs from the caller is stored here. Lookups are built later, in
        /// Load.
        /// </summary>
        public FormCreditNoteRangeSet(DBSetting dbSetting, List<string> itemCodeList)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            // Fetched here so the value setters can round as soon as RangeSet assigns to them,
            // before the dialog is shown.
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

            myItemCodeList = itemCodeList;
        }

        /// <summary>
        /// These Select properties only mirror the check boxes. RangeSet reads them after the
        /// dialog closes to decide which columns to write.
        /// </summary>
        public bool SelectAccNo
        {
            get { return checkEditAccNo.Checked; }
        }
        public bool SelectItemCode
        {
            get { return chkEdtItemCode.Checked; }
        }

        public bool SelectLocation
        {
            get { return chkEdtLocation.Checked; }
        }

        public bool SelectProjNo
        {
            get { return chkEdtProjNo.Checked; }
        }

        public bool SelectDeptNo
        {
            get { return chkEdtDeptNo.Checked; }
        }

        public bool SelectQty
        {
            get { return chkEdtQty.Checked; }
        }

        public bool SelectUnitPrice
        {
            get { return checkEdit_UnitPrice.Checked; }
        }

        /// <summary>
        /// Changes only the UnitPrice and Discount paths in RangeSet. It replaces the typed values
        /// with price book lookups made for each row.
        /// </summary>
        public bool SelectPriceBook
        {
            get { return chkEditUsePriceBook.Checked; }
        }
 

        public bool SelectDescription
        {
            get { return chkEdtDescription.Checked; }
        }

        public bool SelectUOM
        {
            get { return checkEdit_UOM.Checked; }
        }

        public bool SelectTaxType
        {
            get { return checkEdit_TaxType.Checked; }
        }

        public bool SelectFOCQty
        {
            get { return checkEdit_FOCQty.Checked; }
        }

        public bool SelectDiscount
        {
            get { return checkEdit_Discount.Checked; }
        }

        /// <summary>
        /// The value properties return the editor's EditValue without conversion. DBNull from the
        /// grid row passes through both ways.
        /// </summary>
        public object AccNo
        {
            get { return luAccNo.EditValue; }
            set { luAccNo.EditValue = value; }
        }

        public object ItemCode
        {
            get { return luItemCode.EditValue; }
            set { luItemCode.EditValue = value; }
        }

        public object UOM
        {
            get { return lookUpEdit_UOM.EditValue; }
            set { lookUpEdit_UOM.EditValue = value; }
        }

        public object TaxType
        {
            get { return lookUpEdit_TaxType.EditValue; }
            set { lookUpEdit_TaxType.EditValue = value; }
        }

        public object FOCQty
        {
            get { return textEdit_FOCQty.EditValue; }
            // A DBNull quantity is stored as it is. Any other value is rounded with the quantity
            // precision before it reaches the editor, and the getter returns that rounded value.
            set { if (value != DBNull.Value) textEdit_FOCQty.EditValue = myDecimalSetting.RoundQuantity(value); else textEdit_FOCQty.EditValue = value; }
        }

        public object Discount
        {
            get { return textEdit_Discount.EditValue; }
            set
            {
                textEdit_Discount.EditValue = value;
            }
        }

        public object StockLocation
        {
            get { return luLocation.EditValue; }
            set { luLocation.EditValue = value; }
        }

        public object ProjNo
        {
            get { return luProjNo.EditValue; }
            set { luProjNo.EditValue = value; }
        }

        public object DeptNo
        {
            get { return luDeptNo.EditValue; }
            set { luDeptNo.EditValue = value; }
        }

        public object Qty
        {
            get { return edtQty.EditValue; }
            set { if (value != DBNull.Value) edtQty.EditValue = myDecimalSetting.RoundQuantity(value); else edtQty.EditValue = value; }
        }

        public object UnitPrice
        {
            get
            {
                return edtUnitPrice.EditValue;
            }
            // Rounds with the cost precision rather than the quantity precision, so unit price can
            // keep a different number of decimals than Qty.
            set
            { if (value != DBNull.Value) edtUnitPrice.EditValue = myDecimalSetting.RoundCost(value); else edtUnitPrice.EditValue = value; }
        }

        public object Description
        {
            get { return edtDescription.EditValue; }
            set { edtDescription.EditValue = value; }
        }

        /// <summary>
        /// Write-only. It formats the count into a localized message on the label.
        /// </summary>
        public int TotalRowsAffected
        {
            set { lblAffectedRows.Text = Localizer.GetString(CreditNoteStringId.ErrorMessage_AffectedRows, value.ToString()); }
        }
        /// <summary>
        /// Builds every lookup when the form loads, using the database setting stored by the
        /// constructor.
        /// </summary>
        private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
        {         
            NormalAccountLookupEditBuilder accountLookup = new NormalAccountLookupEditBuilder();
            accountLookup.BuildLookupEdit(luAccNo.Properties, myDBSetting);

            ItemLookupEditBuilder itemLookup = ItemLookupEditBuilder.Create();            
            itemLookup.BuildLookupEdit(luItemCode.Properties, myDBSetting);

            LocationLookupEditBuilder locationLookup = new LocationLookupEditBuilder();
            locationLookup.BuildLookupEdit(luLocation.Properties, myDBSetting);

            ProjectLookupEditBuilder projectLookup = new ProjectLookupEditBuilder();
            projectLookup.BuildLookupEdit(luProjNo.Properties, myDBSetting);

            DepartmentLookupEditBuilder deptLookup = new DepartmentLookupEditBuilder();
            deptLookup.BuildLookupEdit(luDeptNo.Properties, myDBSetting);

            ItemUOMLookupEditBuilder uomLookup = new ItemUOMLookupEditBuilder();
            uomLookup.BuildLookupEdit(lookUpEdit_UOM.Properties, myDBSetting);

            // After this filter the UOM list offers only UOMs that belong to the item codes
            // collected in RangeSet. An empty list comes from a selection with no data rows.
            uomLookup.FilterItemCodeUOMList(myItemCodeList); //To only filter the item uom that only exists in the selected item. 

            TaxTypeLookupEditBuilder taxTypeLookup = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Supply);
            taxTypeLookup.BuildLookupEdit(lookUpEdit_TaxType.Properties, myDBSetting);

            // The registry and access rights are read again here from the database setting rather
            // than from the document. The static myAllowRunTaxType carries the document-specific
            // rule into this check.
            var reg = DBRegistry.Create(myDBSetting);
            ModuleController telroNexModule = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            var useTaxType = reg.GetBoolean(new UseTaxType());
            bool allowEditTaxType = UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRightStringId.Sales_CreditNote_EditTaxType.ToString());


            // Each check box and its editor are enabled or disabled together, using the same
            // module flags RangeSet uses when seeding.
            chkEdtLocation.Enabled = telroNexModule.MultiLocationStock.Enable;
            luLocation.Enabled = telroNexModule.MultiLocationStock.Enable;
            chkEdtProjNo.Enabled = telroNexModule.Project.Enable;
            luProjNo.Enabled = telroNexModule.Project.Enable;
            chkEdtDeptNo.Enabled = telroNexModule.Department.Enable;
            luDeptNo.Enabled = telroNexModule.Department.Enable;
            checkEdit_FOCQty.Enabled = telroNexModule.FOC.Enable;
            textEdit_FOCQty.Enabled = telroNexModule.FOC.Enable;
            //to filter whether taxtype allow to run on this document or global settings
            checkEdit_TaxType.Enabled = (useTaxType && myAllowRunTaxType) && allowEditTaxType;
            lookUpEdit_TaxType.Enabled = (useTaxType && myAllowRunTaxType) && allowEditTaxType;
        }

        #region Check Boxes
        /// <summary>
        /// The designer gives sbtnOK a DialogResult of OK. Setting None first keeps the dialog open
        /// on every early return, and OK is set again only after all checks pass.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            
            // At least one box must be ticked. Otherwise the user is told to tick one, and focus
            // moves to the location box.
            if (!checkEditAccNo.Checked &&  
                !chkEdtItemCode.Checked &&
                !chkEdtLocation.Checked &&
                !chkEdtProjNo.Checked &&
                !chkEdtDeptNo.Checked &&
                !chkEdtQty.Checked &&
                !checkEdit_UnitPrice.Checked &&
                !chkEdtDescription.Checked &&
                !checkEdit_Discount.Checked &&
                !checkEdit_FOCQty.Checked &&
                !checkEdit_TaxType.Checked &&
                !checkEdit_UOM.Checked)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CreditNoteStringId.InfoMessage_TickCheckBoxToUpdate));
                chkEdtLocation.Focus();
                return;
            }

            // The converted value is thrown away. The call only tests that the editor holds
            // something Convert.ToDecimal accepts; a failure shows an error and keeps the dialog
            // open.
            if (chkEdtQty.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtQty.EditValue);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(CreditNoteStringId.ErrorMessage_InvalidQty));
                    edtQty.Focus();
                    return;
                }
            }

            if (checkEdit_FOCQty.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(textEdit_FOCQty.EditValue);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(CreditNoteStringId.ErrorMessage_InvalidQty));
                    textEdit_FOCQty.Focus();
                    return;
                }
            }

            // Discount and description are not validated here. Only the three numeric fields are
            // checked.
            if (this.checkEdit_UnitPrice.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtUnitPrice.EditValue);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(CreditNoteStringId.ErrorMessage_InvalidUnitPrice));
                    edtUnitPrice.Focus();
                    return;
                }
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        #endregion

        /// <summary>
        /// Using the price book disables only the unit price editor. The discount editor and both
        /// check boxes stay usable, even though the price book path ignores the typed discount.
        /// </summary>
        private void chkEditUsePriceBook_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEditUsePriceBook.Checked)
            {
                this.edtUnitPrice.Enabled = false;
            }
            else
            {
                this.edtUnitPrice.Enabled = true;
            }
        }    
    }

}

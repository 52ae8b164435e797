/*
 * Runs a modal dialog that bulk-sets column values on the selected detail rows of a cash sale
 * grid. The static RangeSet entry collects the item codes of the selected rows, pre-fills the form
 * from the focused row, and shows it. After OK, it writes each ticked field into every selected
 * row whose DtlType is "N" or "P". It skips any column locked by the column-lock entity chosen
 * from that row's transfer origin. The static myAllowRunTaxType is set by RangeSet before the
 * dialog opens and read by the form's Load handler, so that assignment must stay ahead of
 * ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	/// <summary>
	/// Each value pairs a tick box with an editor: the box decides whether the field is written,
	/// and the editor supplies the value that every affected row receives.
	/// </summary>
	public class FormCashSaleRangeSet : DevExpress.XtraEditors.XtraForm
	{
        private DevExpress.XtraEditors.CheckEdit checkEdit_Discount;
        private DevExpress.XtraEditors.CheckEdit checkEdit_FOCQty;
        private DevExpress.XtraEditors.CheckEdit checkEdit_TaxType;
        private DevExpress.XtraEditors.CheckEdit checkEdit_UnitPrice;
        private DevExpress.XtraEditors.CheckEdit checkEdit_UOM;
        private DevExpress.XtraEditors.CheckEdit checkEditAccNo;
        /// <summary>
        /// When ticked, unit price and discount are looked up per row in the price book instead of
        /// taken from the editors.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkEditUsePriceBook;
        private DevExpress.XtraEditors.CheckEdit chkEdtDeliveryDate;
         private DevExpress.XtraEditors.CheckEdit chkEdtDeptNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtDescription;
        private DevExpress.XtraEditors.CheckEdit chkEdtEstimatedDeliveryDate;
        private DevExpress.XtraEditors.CheckEdit chkEdtItemCode;
        private DevExpress.XtraEditors.CheckEdit chkEdtLocation;
        private DevExpress.XtraEditors.CheckEdit chkEdtProjNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtQty;
        private DevExpress.XtraEditors.CheckEdit chkEdtYourPODate;
        private DevExpress.XtraEditors.CheckEdit chkEdtYourPONo;
        private DevExpress.XtraEditors.DateEdit dateEdtDeliveryDate;
        private DevExpress.XtraEditors.DateEdit dateEdtYourPODate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_UOM;
        private DevExpress.XtraEditors.LookUpEdit luAccNo;
        private DevExpress.XtraEditors.LookUpEdit luDeptNo;
        private DevExpress.XtraEditors.LookUpEdit luItemCode;
        private DevExpress.XtraEditors.LookUpEdit luLocation;
        private DevExpress.XtraEditors.LookUpEdit luProjNo;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit edtDescription;
        private DevExpress.XtraEditors.TextEdit edtQty;
        private DevExpress.XtraEditors.TextEdit edtUnitPrice;
        private DevExpress.XtraEditors.TextEdit textEdit_Discount;
        private DevExpress.XtraEditors.TextEdit textEdit_EstimatedDeliveryDate;
        private DevExpress.XtraEditors.TextEdit textEdit_FOCQty;
        private DevExpress.XtraEditors.TextEdit txtEditYourPONo;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Shows the localized count of selected rows, set through TotalRowsAffected.
        /// </summary>
        private System.Windows.Forms.Label lblAffectedRows;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// noUOMItemCodeList belongs to the caller and only grows here: it receives the item code
        /// of every updated row whose item has no unit matching the chosen UOM, once per such row,
        /// so an item on several rows appears several times.
        /// </summary>
        public static void RangeSet(System.Windows.Forms.IWin32Window owner, GridView gridView, CashSale document, List<string> noUOMItemCodeList)
        {
            // An empty grid shows an information message and returns before the dialog is built.
            if (gridView.RowCount < 1)
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(CashSaleStringId.InfoMessage_NoItem));
                return;
            }

            // Module switches decide which optional columns are pre-filled from the focused row;
            // disabled modules leave those editors empty.
            ModuleController moduleController = ModuleControl.GetOrCreate(document.Command.DBSetting).ModuleController;

            bool isUseTaxType = document.Command.DBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());
            // Stored in a static field rather than passed in, because the Load handler reads it to
            // enable the tax type controls; this assignment must happen before ShowDialog triggers
            // Load.
            myAllowRunTaxType = document.IsAllowRunTaxType;
            // Picks which price book lookup variant is used when the price book option is ticked.
            bool usePrice2InCashSale = document.Command.DBReg.GetBoolean(new TelroNex.RegistryID.Misc.UsePrice2InCashSale());
            DBSetting dbSetting = document.Command.DBSetting;
            bool authenticationTaxType = document.UserAuthentication.AccessRight.IsAccessible(Authentication.AccessRightStringId.CS_CanChangeTaxRate.ToString());
            // System option checked at apply time; when false, a ticked unit price is never
            // written, even without a column lock.
            bool canEditUnitPrice = SystemOptionPolicy.GetOrCreate(document.Command.DBSetting).CashSaleSystemOptionPolicy.CanEditUnitPrice;

            // Handles with no data row are skipped. The resulting item codes restrict the UOM
            // lookup to units of the selected items.
            int[] selectedRows = gridView.GetSelectedRows();
            List<string> itemCodeList = new List<string>(selectedRows.Length);

            for (int i = 0; i < selectedRows.Length; i++)
            {
                System.Data.DataRow dr = gridView.GetDataRow(selectedRows[i]);
                if (dr != null)
                {
                    itemCodeList.Add(dr["ItemCode"].ToString());
                }
            }

            // The using block keeps the form alive after the dialog closes so its Select and value
            // properties can still be read, then disposes it.
            using (FormCashSaleRangeSet bulkSetUI = new FormCashSaleRangeSet(dbSetting, itemCodeList))
            {
                // The focused row only seeds the editors; if there is no focused data row, editors
                // start empty and the MaxLength limits below are not applied.
                System.Data.DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (row != null)
                {
                    bulkSetUI.AccNo = row["AccNo"];
                    bulkSetUI.ItemCode = row["ItemCode"];
                    bulkSetUI.Qty = row["Qty"];
                    bulkSetUI.UnitPrice = row["UnitPrice"];
                    bulkSetUI.Description = row["Description"];
                    bulkSetUI.UOM = row["UOM"];
                    bulkSetUI.Discount = row["Discount"];
                    bulkSetUI.DeliveryDate = row["DeliveryDate"];
                    bulkSetUI.YourPODate = row["YourPODate"];
                    bulkSetUI.YourPONo = row["YourPONo"];

                    if (moduleController.MultiLocationStock.Enable)
                        bulkSetUI.StockLocation = row["Location"];
                    if (moduleController.Project.Enable)
                        bulkSetUI.ProjNo = row["ProjNo"];
                    if (moduleController.Department.Enable)
                        bulkSetUI.DeptNo = row["DeptNo"];
                    if (moduleController.FOC.Enable)
                        bulkSetUI.FOCQty = row["FOCQty"];
                    // Same three-part condition that Load uses to enable the tax type controls, so
                    // the value is only pre-filled when it can be edited.
                    if ((isUseTaxType && myAllowRunTaxType) && authenticationTaxType)
                        bulkSetUI.TaxType = row["TaxType"];

                    // Copies the detail table's column lengths onto the text editors so entered
                    // text cannot exceed what the column accepts.
                    bulkSetUI.textEdit_Discount.Properties.MaxLength = document.DataTableDetail.Columns["Discount"].MaxLength;
                    bulkSetUI.txtEditYourPONo.Properties.MaxLength = document.DataTableDetail.Columns["YourPONo"].MaxLength;
                    bulkSetUI.textEdit_EstimatedDeliveryDate.Properties.MaxLength = document.DataTableDetail.Columns["EstimatedDeliveryDate"].MaxLength;
                    bulkSetUI.edtDescription.Properties.MaxLength = document.DataTableDetail.Columns["Description"].MaxLength;
                }
                // This is the number of selected rows, which can exceed the rows actually changed,
                // since non N/P rows and locked columns are skipped.
                bulkSetUI.TotalRowsAffected = gridView.SelectedRowsCount;

                // Nothing is written unless the dialog returns OK; Cancel or closing the window
                // leaves the rows untouched.
                if (bulkSetUI.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK)
                {
                    // Grid repaint and net total recalculation are suspended while many cells
                    // change; the finally block restores both even if a write throws.
                    gridView.BeginUpdate();
                    document.DisableCalcNetTotal();

                    try
                    {
                        // Selection is read again after the dialog. With nothing selected it falls
                        // back to the focused row, and a negative focused handle leaves the array
                        // empty, so no row is touched.
                        int[] selectedRowHandles = gridView.GetSelectedRows();
                        if (selectedRowHandles == null || selectedRowHandles.Length == 0)
                        {
                            if (gridView.FocusedRowHandle >= 0)
                                selectedRowHandles = new int[] { gridView.FocusedRowHandle };
                        }

                        // The five lock entities are fetched once before the loop and shared by
                        // all rows instead of being queried per row.
                        ColumnLock columnLock = ColumnLock.GetOrCreate(dbSetting);
                        ColumnLockEntity cashSaleLockEntity = columnLock.GetColumnLockEntity("CS", ColumnLockDetailType.Normal);
                        ColumnLockEntity fromCashSaleLockEntity = columnLock.GetColumnLockEntity("CS", ColumnLockDetailType.FromCashSale);
                        ColumnLockEntity fromInvoiceFullMatchLockEntity = columnLock.GetColumnLockEntity("CS", ColumnLockDetailType.FromInvoiceFullMatch);
                        ColumnLockEntity fromInvoiceUnitMatchLockEntity = columnLock.GetColumnLockEntity("CS", ColumnLockDetailType.FromInvoiceUnitMatch);
                        ColumnLockEntity fromInvoiceIndividualMatchLockEntity = columnLock.GetColumnLockEntity("CS", ColumnLockDetailType.FromInvoiceIndividualMatch);
                        ColumnLockEntity columnLockEntity = null;

                        // Created once and reused for every price book lookup in the loop.
                        StockPrice stockPrice = StockPrice.Create(dbSetting);

                        // Handles are turned into DataRow references before any edit, so rows that
                        // move in a sorted or filtered view while being changed are still the rows
                        // that were selected.
                        List<System.Data.DataRow> dataRows = new List<System.Data.DataRow>();
                        foreach (int rowHandle in selectedRowHandles)
                            dataRows.Add(gridView.GetDataRow(rowHandle));

                        foreach (System.Data.DataRow detailRow in dataRows)
                        {
                            if (detailRow != null)
                            {
                                // Only detail types "N" and "P" are changed; any other row type is
                                // passed over completely.
                                if (detailRow["DtlType"].ToString() == "N" || detailRow["DtlType"].ToString() == "P")
                                {
                                    // Reset per row so a "P" row, or an "N" row matching no branch
                                    // below, gets a null entity, which means no column is locked.
                                    columnLockEntity = null;
                                    if (detailRow["DtlType"].ToString() == "N")
                                    {
                                        // Branches are tried in order. If all four source columns
                                        // are null, the row uses the normal cash sale locks. If
                                        // FullTransferOption and FromDocType are both set, the row
                                        // uses an invoice match lock chosen by FullTransferOption.
                                        // Otherwise the last branch may pick the cash sale
                                        // transfer lock.
                                        if (detailRow["FullTransferOption"] == DBNull.Value && detailRow["FromDocType"] == DBNull.Value && detailRow["FromDocNo"] == DBNull.Value && detailRow["FromDocDtlKey"] == DBNull.Value)
                                        {
                                            columnLockEntity = cashSaleLockEntity;
                                        }
                                        else if (detailRow["FullTransferOption"] != DBNull.Value && detailRow["FromDocType"] != DBNull.Value)
                                        {
                                            // Example: "1" selects the full-match lock, "2" the
                                            // unit-match lock, and any other non-null value, such
                                            // as "0", the individual-match lock.
                                            string fullTransferOption = detailRow["FullTransferOption"].ToString();
                                            if (fullTransferOption == "1")
                                            {
                                                columnLockEntity = fromInvoiceFullMatchLockEntity;
                                            }
                                            else if (fullTransferOption == "2")
                                            {
                                                 columnLockEntity = fromInvoiceUnitMatchLockEntity;
                                            }
                                            else
                                            {
                                                columnLockEntity = fromInvoiceIndividualMatchLockEntity;
                                            }
                                        }
                                        else if (CYDETOR.Data.Convert.ToInt16(detailRow["FullTransferOption"]) == 0 && detailRow["FromDocType"] != DBNull.Value)
                                        {
                                            columnLockEntity = fromCashSaleLockEntity;
                                        }
                                    }

                                    // Every field below follows the same rule: write only when its
                                    // box is ticked and the column is not locked for this row's
                                    // origin; a null entity locks nothing.
                                    if (bulkSetUI.SelectAccNo)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("AccNo"))
                                        {
                                            detailRow["AccNo"] = bulkSetUI.AccNo;
                                        }
                                    }

                                    if (bulkSetUI.SelectItemCode)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("ItemCode"))
                                        {
                                            detailRow["ItemCode"] = bulkSetUI.ItemCode;
                                        }
                                    }

                                    if (bulkSetUI.SelectDescription)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Description"))
                                        {
                                            detailRow["Description"] = bulkSetUI.Description;
                                        }
                                    }

                                    if (bulkSetUI.SelectLocation)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Location"))
                                        {
                                            detailRow["Location"] = bulkSetUI.StockLocation;
                                        }
                                    }

                                    if (bulkSetUI.SelectProjNo)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("ProjNo"))
                                        {
                                            detailRow["ProjNo"] = bulkSetUI.ProjNo;
                                        }
                                    }

                                    if (bulkSetUI.SelectDeptNo)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("DeptNo"))
                                        {
                                            detailRow["DeptNo"] = bulkSetUI.DeptNo;
                                        }
                                    }

                                    if (bulkSetUI.SelectQty)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Qty"))
                                        {
                                            detailRow["Qty"] = bulkSetUI.Qty;
                                        }
                                    }

                                    // Unit price needs three things at once: the box ticked, the
                                    // column unlocked, and the system option allowing unit price
                                    // edits.
                                    if (bulkSetUI.SelectUnitPrice && (columnLockEntity == null || !columnLockEntity.IsLock("UnitPrice")) && canEditUnitPrice)
                                    {
                                        if (!bulkSetUI.SelectPriceBook)
                                        {
                                            detailRow["UnitPrice"] = bulkSetUI.UnitPrice;
                                        }
                                        else
                                        {
                                            // Lookup uses the row's current ItemCode, UOM and Qty.
                                            // A new ItemCode or Qty from this dialog has already
                                            // been written above and so affects the price, while a
                                            // new UOM is written further down and does not.
                                            UnitPriceInfo priceBookUnitPriceInfo;
                                            if (usePrice2InCashSale)
                                            {
                                                // The two boolean arguments are passed as true in
                                                // both variants; only the method differs, chosen by
                                                // the registry flag read at the start.
                                                priceBookUnitPriceInfo = stockPrice.GetPriceBookUnitPriceInfoEx(document.DebtorCode, detailRow["ItemCode"].ToString(),detailRow["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]), document.CurrencyRate, true, true);
                                            }
                                            else
                                            {
                                                priceBookUnitPriceInfo = stockPrice.GetPriceBookUnitPriceInfo(document.DebtorCode, detailRow["ItemCode"].ToString(),detailRow["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]), document.CurrencyRate, true, true);
                                            }

                                            // A null lookup result leaves the existing unit price
                                            // as it was.
                                            if (priceBookUnitPriceInfo != null)
                                            {
                                                detailRow["UnitPrice"] = CYDETOR.Data.Convert.ToDBObject(priceBookUnitPriceInfo.UnitPrice);
                                            }
                                        }
                                    }

                                    // Discount repeats its own price book lookup instead of
                                    // reusing the unit price one; it has its own lock check and
                                    // does not depend on the unit price edit option.
                                    if (bulkSetUI.SelectDiscount)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("Discount"))
                                        {
                                            if (!bulkSetUI.SelectPriceBook)
                                            {
                                                detailRow["Discount"] = bulkSetUI.Discount;
                                            }
                                            else
                                            {
                                                UnitPriceInfo priceBookUnitPriceInfo;
                                                if (usePrice2InCashSale)
                                                {
                                                    priceBookUnitPriceInfo = stockPrice.GetPriceBookUnitPriceInfoEx(document.DebtorCode, detailRow["ItemCode"].ToString(),
                                                        detailRow["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]), document.CurrencyRate, true, true);
                                                }
                                                else
                                                {
                                                    priceBookUnitPriceInfo = stockPrice.GetPriceBookUnitPriceInfo(document.DebtorCode, detailRow["ItemCode"].ToString(),
                                                        detailRow["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(detailRow["Qty"]), document.CurrencyRate, true, true);
                                                }

                                                if (priceBookUnitPriceInfo != null)
                                                {
                                                    // Takes the discount from the same price book result
                                                    // type that supplied the unit price.
                                                    detailRow["Discount"] = CYDETOR.Data.Convert.ToDBObject(priceBookUnitPriceInfo.Discount);
                                                }
                                            }
                                        }
                                    }

                                    if (bulkSetUI.SelectFOCQty)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("FOCQty"))
                                        {
                                            detailRow["FOCQty"] = bulkSetUI.FOCQty;
                                        }
                                    }

                                    if (bulkSetUI.SelectTaxType)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("TaxType"))
                                        {
                                            detailRow["TaxType"] = bulkSetUI.TaxType;
                                        }
                                    }

                                    // A UOM is applied per row only when that item defines it;
                                    // rows with a null ItemCode are skipped silently and no code
                                    // is recorded.
                                    if (bulkSetUI.SelectUOM)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("UOM"))
                                        {
                                            if (detailRow["ItemCode"] != DBNull.Value)
                                            {
                                                // One database round trip per row. The count is cast
                                                // to int, and any count above zero counts as a
                                                // match.
                                                if ((int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM ItemUOM WHERE ItemCode=? AND UOM=?", detailRow["ItemCode"], bulkSetUI.UOM) > 0)
                                                {
                                                    detailRow["UOM"] = bulkSetUI.UOM;
                                                }
                                                else
                                                {
                                                    // Reported back to the caller instead of failing, so
                                                    // the remaining rows and fields still update.
                                                    noUOMItemCodeList.Add(detailRow["ItemCode"].ToString());
                                                }
                                            }
                                        }
                                    }

                                    if (bulkSetUI.SelectYourPODate)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("YourPODate"))
                                        {
                                            detailRow["YourPODate"] = bulkSetUI.YourPODate;
                                        }
                                    }

                                    if (bulkSetUI.SelectYourPONo)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("YourPONo"))
                                        {
                                            detailRow["YourPONo"] = bulkSetUI.YourPONo;
                                        }
                                    }

                                    if (bulkSetUI.SelectDeliveryDate)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("DeliveryDate"))
                                        {
                                            detailRow["DeliveryDate"] = bulkSetUI.DeliveryDate;
                                        }
                                    }

                                    if (bulkSetUI.SelectEstimatedDeliveryDate)
                                    {
                                        if (columnLockEntity == null || !columnLockEntity.IsLock("EstimatedDeliveryDate"))
                                        {
                                            detailRow["EstimatedDeliveryDate"] = bulkSetUI.EstimatedDeliveryDate;
                                        }
                                    }
                                    // Commits the row's pending edits before moving to the next
                                    // row.
                                    detailRow.EndEdit();
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Re-enabled before EndUpdate, so totals can be recalculated once for the
                        // whole batch.
                        document.EnableCalcNetTotal();
                        gridView.EndUpdate();
                    }
                }
            }
        }
        /// <summary>
        /// Saved by the constructor for the Load handler, which builds its lookups from it.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Item codes of the selected rows, used in Load to limit the UOM lookup list.
        /// </summary>
        private List<string> myItemCodeList;
        /// <summary>
        /// Supplies the quantity and cost rounding applied by the Qty, FOCQty and UnitPrice
        /// setters.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        /// <summary>
        /// Static, so it is shared by every instance and holds whatever the most recent RangeSet
        /// call assigned; it starts as true before any call.
        /// </summary>
        private static bool myAllowRunTaxType = true;

        /// <summary>
        /// Designer setup runs first so that the editors exist before any property setter or the
        /// Load handler touches them.
        /// </summary>
        public FormCashSaleRangeSet(CYDETOR.Data.DBSetting dbSetting, List<string> itemCodeList)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myItemCodeList = itemCodeList;
        }

        /// <summary>
        /// These Select properties just report the tick boxes; RangeSet reads them after the dialog
        /// closes to decide which columns to write.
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

        public bool SelectDeliveryDate
        {
            get { return chkEdtDeliveryDate.Checked; }
        }

        public bool SelectEstimatedDeliveryDate
        {
            get { return chkEdtEstimatedDeliveryDate.Checked; }
        }

        public bool SelectYourPONo
        {
            get { return chkEdtYourPONo.Checked; }
        }

        public bool SelectYourPODate
        {
            get { return chkEdtYourPODate.Checked; }
        }

        /// <summary>
        /// Value properties pass straight through to editors unless noted, so the row receives
        /// whatever EditValue holds, including null.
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

        /// <summary>
        /// The getter returns the editor text, so an empty box gives an empty string, not DBNull.
        /// The setter turns DBNull into an empty box.
        /// </summary>
        public object YourPONo
        {
            get { return txtEditYourPONo.Text; }
            set
            {
                if (value != DBNull.Value)
                {
                    txtEditYourPONo.Text = value.ToString();
                }
                else
                {
                    txtEditYourPONo.Text = "";
                }
            }
        }

        /// <summary>
        /// Empty editor text maps to DBNull, so a ticked but blank date clears the column; any text
        /// yields the editor's DateTime.
        /// </summary>
        public object YourPODate
        {
            get
            {
                if (dateEdtYourPODate.Text != "")
                {
                    return dateEdtYourPODate.DateTime;
                }
                else
                    return DBNull.Value;
            }
            // DBNull clears the editor by setting EditValue to null; any other value is converted
            // to a DateTime first.
            set
            {
                if (value != DBNull.Value)
                {
                    dateEdtYourPODate.DateTime = CYDETOR.Data.Convert.ToDateTime(value);
                }
                else
                {
                    dateEdtYourPODate.EditValue = null;
                }
            }
        }
        
        /// <summary>
        /// Same mapping as YourPODate: blank text gives DBNull, otherwise the editor's DateTime.
        /// </summary>
        public object DeliveryDate
        {
            get
            {
                if (dateEdtDeliveryDate.Text != "")
                {
                    return dateEdtDeliveryDate.DateTime;
                }
                else
                    return DBNull.Value;
            }
            set
            {
                if (value != DBNull.Value)
                {
                    dateEdtDeliveryDate.DateTime = CYDETOR.Data.Convert.ToDateTime(value);
                }
                else
                {
                    dateEdtDeliveryDate.EditValue = null;
                }
            }
        }

        /// <summary>
        /// Unlike the two date editors, this is a plain text editor: the getter returns EditValue
        /// unchanged, and null or DBNull is shown as an empty string.
        /// </summary>
        public object EstimatedDeliveryDate
        {
            get { return textEdit_EstimatedDeliveryDate.EditValue; }
            set
            {
                if (value != null && value != DBNull.Value)
                {
                    textEdit_EstimatedDeliveryDate.EditValue = value;
                }
                else
                {
                    textEdit_EstimatedDeliveryDate.EditValue = "";
                }
            }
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

        /// <summary>
        /// Non-DBNull values are rounded with the quantity rounding before display; DBNull is
        /// stored unchanged, so the editor stays blank.
        /// </summary>
        public object FOCQty
        {
            get { return textEdit_FOCQty.EditValue; }
            set
            {
                if (value != DBNull.Value)
                {
                    textEdit_FOCQty.EditValue = myDecimalSetting.RoundQuantity(value);
                }
                else
                    textEdit_FOCQty.EditValue = value;
            }
        }

        /// <summary>
        /// Passed through without rounding, unlike the quantity and price fields.
        /// </summary>
        public object Discount
        {
            get { return textEdit_Discount.EditValue; }
            set { textEdit_Discount.EditValue = value; }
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

        /// <summary>
        /// Same rounding rule as FOCQty: quantity rounding for real values, DBNull kept as is.
        /// </summary>
        public object Qty
        {
            get { return edtQty.EditValue; }
            set
            {
                if (value != DBNull.Value)
                {
                    edtQty.EditValue = myDecimalSetting.RoundQuantity(value);
                }
                else
                    edtQty.EditValue = value;
            }
        }

        /// <summary>
        /// Uses cost rounding rather than quantity rounding; DBNull passes through unchanged.
        /// </summary>
        public object UnitPrice
        {
            get { return edtUnitPrice.EditValue; }
            set
            {
                if (value != DBNull.Value)
                {
                    edtUnitPrice.EditValue = myDecimalSetting.RoundCost(value);
                }
                else
                    edtUnitPrice.EditValue = value;
            }
        }

        public object Description
        {
            get { return edtDescription.EditValue; }
            set { edtDescription.EditValue = value; }
        }


        /// <summary>
        /// Write-only; the number is inserted into a localized message on the label.
        /// </summary>
        public int TotalRowsAffected
        {
            set
            {
                lblAffectedRows.Text = Localizer.GetString(CashSaleStringId.InfoMessage_TotalRowsUpdated, value.ToString());
            }
        }

        /// <summary>
        /// Builds every lookup list from the stored database setting, then enables controls for
        /// modules and rights. It runs on first show, after RangeSet has filled the editors.
        /// </summary>
        private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
        {
            new NormalAccountLookupEditBuilder().BuildLookupEdit(luAccNo.Properties, myDBSetting);

            ItemLookupEditBuilder itemLookupEditBuilder = ItemLookupEditBuilder.Create();
            itemLookupEditBuilder.BuildLookupEdit(luItemCode.Properties, myDBSetting);
            new LocationLookupEditBuilder().BuildLookupEdit(luLocation.Properties, myDBSetting);
            new ProjectLookupEditBuilder().BuildLookupEdit(luProjNo.Properties, myDBSetting);
            new DepartmentLookupEditBuilder().BuildLookupEdit(luDeptNo.Properties, myDBSetting);

            // The UOM lookup is built first and then filtered to the selected item codes, so it
            // lists only units belonging to those items.
            ItemUOMLookupEditBuilder itemUomBuilder = new ItemUOMLookupEditBuilder();
            itemUomBuilder.BuildLookupEdit(lookUpEdit_UOM.Properties, myDBSetting);
            itemUomBuilder.FilterItemCodeUOMList(myItemCodeList);

            // Tax types are built for the supply side.
            new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Supply).BuildLookupEdit(lookUpEdit_TaxType.Properties, myDBSetting);

            DBRegistry reg = DBRegistry.Create(myDBSetting);
            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            bool isUseTaxType = reg.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());
            // Access right is read again here from the database setting's authentication, rather
            // than from the document used in RangeSet.
            bool authenticationTaxType = Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(Authentication.AccessRightStringId.CS_CanChangeTaxRate.ToString());

            // A disabled module disables both the tick box and its editor, so that field cannot be
            // chosen.
            chkEdtLocation.Enabled = moduleController.MultiLocationStock.Enable;
            luLocation.Enabled = moduleController.MultiLocationStock.Enable;
            chkEdtProjNo.Enabled = moduleController.Project.Enable;
            luProjNo.Enabled = moduleController.Project.Enable;
            chkEdtDeptNo.Enabled = moduleController.Department.Enable;
            luDeptNo.Enabled = moduleController.Department.Enable;
            checkEdit_FOCQty.Enabled = moduleController.FOC.Enable;
            textEdit_FOCQty.Enabled = moduleController.FOC.Enable;

            // Requires the registry switch, the static flag set by RangeSet, and the tax rate
            // access right, matching the pre-fill condition.
            checkEdit_TaxType.Enabled = (isUseTaxType && myAllowRunTaxType) && authenticationTaxType;
            lookUpEdit_TaxType.Enabled = (isUseTaxType && myAllowRunTaxType) && authenticationTaxType;
        }

        /// <summary>
        /// The OK button also has DialogResult OK from the designer. The handler first resets it to
        /// None so any failed check keeps the dialog open, and sets OK again only after every check
        /// passes.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.None;

            // At least one of the sixteen value boxes must be ticked; the price book box alone
            // does not count.
            if (!checkEditAccNo.Checked && !chkEdtItemCode.Checked && !chkEdtLocation.Checked && !chkEdtProjNo.Checked && !chkEdtDeptNo.Checked &&
                !chkEdtQty.Checked && !checkEdit_UnitPrice.Checked && !chkEdtDescription.Checked && !checkEdit_Discount.Checked &&
                !checkEdit_FOCQty.Checked && !checkEdit_TaxType.Checked && !checkEdit_UOM.Checked && !chkEdtYourPODate.Checked &&
                !chkEdtYourPONo.Checked && !chkEdtDeliveryDate.Checked && !chkEdtEstimatedDeliveryDate.Checked)
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_TickCheckBoxToUpdate));
                // Focus goes to the location box as a starting point for ticking an option.
                chkEdtLocation.Focus();
                return;
            }

            // Checks only that the ticked quantity converts to decimal; the converted value is
            // discarded and the editor value itself is what gets applied.
            if (chkEdtQty.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtQty.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_InvalidQty));
                    edtQty.Focus();
                    return;
                }
            }

            // Free-of-charge quantity uses the same conversion check and the same invalid-quantity
            // message.
            if (checkEdit_FOCQty.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(textEdit_FOCQty.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_InvalidQty));
                    textEdit_FOCQty.Focus();
                    return;
                }
            }

            // Unit price is checked even when the price book is ticked, although in that case the
            // editor value is not written.
            if (checkEdit_UnitPrice.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtUnitPrice.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_InvalidUnitPrice));
                    edtUnitPrice.Focus();
                    return;
                }
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }


        /// <summary>
        /// With the price book ticked, the unit price comes from the lookup, so the editor is
        /// disabled; unticking enables it again.
        /// </summary>
        private void chkEditUsePriceBook_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEditUsePriceBook.Checked)
                edtUnitPrice.Enabled = false;
            else
                edtUnitPrice.Enabled = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases the designer component container only on explicit disposal, then lets the
            // base form dispose its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashSaleRangeSet));
            this.chkEdtLocation = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.chkEdtProjNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtDeptNo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_UnitPrice = new DevExpress.XtraEditors.CheckEdit();
            this.luLocation = new DevExpress.XtraEditors.LookUpEdit();
            this.luProjNo = new DevExpress.XtraEditors.LookUpEdit();
            this.luDeptNo = new DevExpress.XtraEditors.LookUpEdit();
            this.edtQty = new DevExpress.XtraEditors.TextEdit();
            this.edtUnitPrice = new DevExpress.XtraEditors.TextEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdtItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.luItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEdtDescription = new DevExpress.XtraEditors.CheckEdit();
            this.edtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.checkEdit_UOM = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_FOCQty = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_TaxType = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_Discount = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_Discount = new DevExpress.XtraEditors.TextEdit();
            this.textEdit_FOCQty = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_TaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit_UOM = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEdtYourPODate = new DevExpress.XtraEditors.CheckEdit();
            this.dateEdtYourPODate = new DevExpress.XtraEditors.DateEdit();
            this.chkEdtEstimatedDeliveryDate = new DevExpress.XtraEditors.CheckEdit();
            this.txtEditYourPONo = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtYourPONo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditUsePriceBook = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.dateEdtDeliveryDate = new DevExpress.XtraEditors.DateEdit();
            this.chkEdtDeliveryDate = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_EstimatedDeliveryDate = new DevExpress.XtraEditors.TextEdit();
            this.checkEditAccNo = new DevExpress.XtraEditors.CheckEdit();
            this.luAccNo = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_FOCQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_TaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Discount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Discount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_FOCQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtYourPODate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtYourPODate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtYourPODate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtEstimatedDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditYourPONo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtYourPONo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_EstimatedDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luAccNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEdtLocation
            // 
            resources.ApplyResources(this.chkEdtLocation, "chkEdtLocation");
            this.chkEdtLocation.Name = "chkEdtLocation";
            this.chkEdtLocation.Properties.AccessibleDescription = resources.GetString("chkEdtLocation.Properties.AccessibleDescription");
            this.chkEdtLocation.Properties.AccessibleName = resources.GetString("chkEdtLocation.Properties.AccessibleName");
            this.chkEdtLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtLocation.Properties.AutoHeight")));
            this.chkEdtLocation.Properties.Caption = resources.GetString("chkEdtLocation.Properties.Caption");
            this.chkEdtLocation.Properties.DisplayValueChecked = resources.GetString("chkEdtLocation.Properties.DisplayValueChecked");
            this.chkEdtLocation.Properties.DisplayValueGrayed = resources.GetString("chkEdtLocation.Properties.DisplayValueGrayed");
            this.chkEdtLocation.Properties.DisplayValueUnchecked = resources.GetString("chkEdtLocation.Properties.DisplayValueUnchecked");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // chkEdtProjNo
            // 
            resources.ApplyResources(this.chkEdtProjNo, "chkEdtProjNo");
            this.chkEdtProjNo.Name = "chkEdtProjNo";
            this.chkEdtProjNo.Properties.AccessibleDescription = resources.GetString("chkEdtProjNo.Properties.AccessibleDescription");
            this.chkEdtProjNo.Properties.AccessibleName = resources.GetString("chkEdtProjNo.Properties.AccessibleName");
            this.chkEdtProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtProjNo.Properties.AutoHeight")));
            this.chkEdtProjNo.Properties.Caption = resources.GetString("chkEdtProjNo.Properties.Caption");
            this.chkEdtProjNo.Properties.DisplayValueChecked = resources.GetString("chkEdtProjNo.Properties.DisplayValueChecked");
            this.chkEdtProjNo.Properties.DisplayValueGrayed = resources.GetString("chkEdtProjNo.Properties.DisplayValueGrayed");
            this.chkEdtProjNo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtProjNo.Properties.DisplayValueUnchecked");
            // 
            // chkEdtDeptNo
            // 
            resources.ApplyResources(this.chkEdtDeptNo, "chkEdtDeptNo");
            this.chkEdtDeptNo.Name = "chkEdtDeptNo";
            this.chkEdtDeptNo.Properties.AccessibleDescription = resources.GetString("chkEdtDeptNo.Properties.AccessibleDescription");
            this.chkEdtDeptNo.Properties.AccessibleName = resources.GetString("chkEdtDeptNo.Properties.AccessibleName");
            this.chkEdtDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDeptNo.Properties.AutoHeight")));
            this.chkEdtDeptNo.Properties.Caption = resources.GetString("chkEdtDeptNo.Properties.Caption");
            this.chkEdtDeptNo.Properties.DisplayValueChecked = resources.GetString("chkEdtDeptNo.Properties.DisplayValueChecked");
            this.chkEdtDeptNo.Properties.DisplayValueGrayed = resources.GetString("chkEdtDeptNo.Properties.DisplayValueGrayed");
            this.chkEdtDeptNo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDeptNo.Properties.DisplayValueUnchecked");
            // 
            // chkEdtQty
            // 
            resources.ApplyResources(this.chkEdtQty, "chkEdtQty");
            this.chkEdtQty.Name = "chkEdtQty";
            this.chkEdtQty.Properties.AccessibleDescription = resources.GetString("chkEdtQty.Properties.AccessibleDescription");
            this.chkEdtQty.Properties.AccessibleName = resources.GetString("chkEdtQty.Properties.AccessibleName");
            this.chkEdtQty.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtQty.Properties.AutoHeight")));
            this.chkEdtQty.Properties.Caption = resources.GetString("chkEdtQty.Properties.Caption");
            this.chkEdtQty.Properties.DisplayValueChecked = resources.GetString("chkEdtQty.Properties.DisplayValueChecked");
            this.chkEdtQty.Properties.DisplayValueGrayed = resources.GetString("chkEdtQty.Properties.DisplayValueGrayed");
            this.chkEdtQty.Properties.DisplayValueUnchecked = resources.GetString("chkEdtQty.Properties.DisplayValueUnchecked");
            // 
            // checkEdit_UnitPrice
            // 
            resources.ApplyResources(this.checkEdit_UnitPrice, "checkEdit_UnitPrice");
            this.checkEdit_UnitPrice.Name = "checkEdit_UnitPrice";
            this.checkEdit_UnitPrice.Properties.AccessibleDescription = resources.GetString("checkEdit_UnitPrice.Properties.AccessibleDescription");
            this.checkEdit_UnitPrice.Properties.AccessibleName = resources.GetString("checkEdit_UnitPrice.Properties.AccessibleName");
            this.checkEdit_UnitPrice.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_UnitPrice.Properties.AutoHeight")));
            this.checkEdit_UnitPrice.Properties.Caption = resources.GetString("checkEdit_UnitPrice.Properties.Caption");
            this.checkEdit_UnitPrice.Properties.DisplayValueChecked = resources.GetString("checkEdit_UnitPrice.Properties.DisplayValueChecked");
            this.checkEdit_UnitPrice.Properties.DisplayValueGrayed = resources.GetString("checkEdit_UnitPrice.Properties.DisplayValueGrayed");
            this.checkEdit_UnitPrice.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_UnitPrice.Properties.DisplayValueUnchecked");
            // 
            // luLocation
            // 
            resources.ApplyResources(this.luLocation, "luLocation");
            this.luLocation.Name = "luLocation";
            this.luLocation.Properties.AccessibleDescription = resources.GetString("luLocation.Properties.AccessibleDescription");
            this.luLocation.Properties.AccessibleName = resources.GetString("luLocation.Properties.AccessibleName");
            this.luLocation.Properties.AutoHeight = ((bool)(resources.GetObject("luLocation.Properties.AutoHeight")));
            this.luLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luLocation.Properties.Buttons"))))});
            this.luLocation.Properties.NullValuePrompt = resources.GetString("luLocation.Properties.NullValuePrompt");
            this.luLocation.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luLocation.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luProjNo
            // 
            resources.ApplyResources(this.luProjNo, "luProjNo");
            this.luProjNo.Name = "luProjNo";
            this.luProjNo.Properties.AccessibleDescription = resources.GetString("luProjNo.Properties.AccessibleDescription");
            this.luProjNo.Properties.AccessibleName = resources.GetString("luProjNo.Properties.AccessibleName");
            this.luProjNo.Properties.AutoHeight = ((bool)(resources.GetObject("luProjNo.Properties.AutoHeight")));
            this.luProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luProjNo.Properties.Buttons"))))});
            this.luProjNo.Properties.NullValuePrompt = resources.GetString("luProjNo.Properties.NullValuePrompt");
            this.luProjNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luProjNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // luDeptNo
            // 
            resources.ApplyResources(this.luDeptNo, "luDeptNo");
            this.luDeptNo.Name = "luDeptNo";
            this.luDeptNo.Properties.AccessibleDescription = resources.GetString("luDeptNo.Properties.AccessibleDescription");
            this.luDeptNo.Properties.AccessibleName = resources.GetString("luDeptNo.Properties.AccessibleName");
            this.luDeptNo.Properties.AutoHeight = ((bool)(resources.GetObject("luDeptNo.Properties.AutoHeight")));
            this.luDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDeptNo.Properties.Buttons"))))});
            this.luDeptNo.Properties.NullValuePrompt = resources.GetString("luDeptNo.Properties.NullValuePrompt");
            this.luDeptNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luDeptNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtQty
            // 
            resources.ApplyResources(this.edtQty, "edtQty");
            this.edtQty.Name = "edtQty";
            this.edtQty.Properties.AccessibleDescription = resources.GetString("edtQty.Properties.AccessibleDescription");
            this.edtQty.Properties.AccessibleName = resources.GetString("edtQty.Properties.AccessibleName");
            this.edtQty.Properties.AutoHeight = ((bool)(resources.GetObject("edtQty.Properties.AutoHeight")));
            this.edtQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtQty.Properties.Mask.AutoComplete")));
            this.edtQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtQty.Properties.Mask.BeepOnError")));
            this.edtQty.Properties.Mask.EditMask = resources.GetString("edtQty.Properties.Mask.EditMask");
            this.edtQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtQty.Properties.Mask.IgnoreMaskBlank")));
            this.edtQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtQty.Properties.Mask.MaskType")));
            this.edtQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtQty.Properties.Mask.PlaceHolder")));
            this.edtQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtQty.Properties.Mask.SaveLiteral")));
            this.edtQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtQty.Properties.Mask.ShowPlaceHolders")));
            this.edtQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtQty.Properties.NullValuePrompt = resources.GetString("edtQty.Properties.NullValuePrompt");
            this.edtQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtQty.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // edtUnitPrice
            // 
            resources.ApplyResources(this.edtUnitPrice, "edtUnitPrice");
            this.edtUnitPrice.Name = "edtUnitPrice";
            this.edtUnitPrice.Properties.AccessibleDescription = resources.GetString("edtUnitPrice.Properties.AccessibleDescription");
            this.edtUnitPrice.Properties.AccessibleName = resources.GetString("edtUnitPrice.Properties.AccessibleName");
            this.edtUnitPrice.Properties.AutoHeight = ((bool)(resources.GetObject("edtUnitPrice.Properties.AutoHeight")));
            this.edtUnitPrice.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtUnitPrice.Properties.Mask.AutoComplete")));
            this.edtUnitPrice.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.BeepOnError")));
            this.edtUnitPrice.Properties.Mask.EditMask = resources.GetString("edtUnitPrice.Properties.Mask.EditMask");
            this.edtUnitPrice.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.IgnoreMaskBlank")));
            this.edtUnitPrice.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtUnitPrice.Properties.Mask.MaskType")));
            this.edtUnitPrice.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtUnitPrice.Properties.Mask.PlaceHolder")));
            this.edtUnitPrice.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.SaveLiteral")));
            this.edtUnitPrice.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.ShowPlaceHolders")));
            this.edtUnitPrice.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtUnitPrice.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtUnitPrice.Properties.NullValuePrompt = resources.GetString("edtUnitPrice.Properties.NullValuePrompt");
            this.edtUnitPrice.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtUnitPrice.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // chkEdtItemCode
            // 
            resources.ApplyResources(this.chkEdtItemCode, "chkEdtItemCode");
            this.chkEdtItemCode.Name = "chkEdtItemCode";
            this.chkEdtItemCode.Properties.AccessibleDescription = resources.GetString("chkEdtItemCode.Properties.AccessibleDescription");
            this.chkEdtItemCode.Properties.AccessibleName = resources.GetString("chkEdtItemCode.Properties.AccessibleName");
            this.chkEdtItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtItemCode.Properties.AutoHeight")));
            this.chkEdtItemCode.Properties.Caption = resources.GetString("chkEdtItemCode.Properties.Caption");
            this.chkEdtItemCode.Properties.DisplayValueChecked = resources.GetString("chkEdtItemCode.Properties.DisplayValueChecked");
            this.chkEdtItemCode.Properties.DisplayValueGrayed = resources.GetString("chkEdtItemCode.Properties.DisplayValueGrayed");
            this.chkEdtItemCode.Properties.DisplayValueUnchecked = resources.GetString("chkEdtItemCode.Properties.DisplayValueUnchecked");
            // 
            // luItemCode
            // 
            resources.ApplyResources(this.luItemCode, "luItemCode");
            this.luItemCode.Name = "luItemCode";
            this.luItemCode.Properties.AccessibleDescription = resources.GetString("luItemCode.Properties.AccessibleDescription");
            this.luItemCode.Properties.AccessibleName = resources.GetString("luItemCode.Properties.AccessibleName");
            this.luItemCode.Properties.AutoHeight = ((bool)(resources.GetObject("luItemCode.Properties.AutoHeight")));
            this.luItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luItemCode.Properties.Buttons"))))});
            this.luItemCode.Properties.NullValuePrompt = resources.GetString("luItemCode.Properties.NullValuePrompt");
            this.luItemCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luItemCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtDescription
            // 
            resources.ApplyResources(this.chkEdtDescription, "chkEdtDescription");
            this.chkEdtDescription.Name = "chkEdtDescription";
            this.chkEdtDescription.Properties.AccessibleDescription = resources.GetString("chkEdtDescription.Properties.AccessibleDescription");
            this.chkEdtDescription.Properties.AccessibleName = resources.GetString("chkEdtDescription.Properties.AccessibleName");
            this.chkEdtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDescription.Properties.AutoHeight")));
            this.chkEdtDescription.Properties.Caption = resources.GetString("chkEdtDescription.Properties.Caption");
            this.chkEdtDescription.Properties.DisplayValueChecked = resources.GetString("chkEdtDescription.Properties.DisplayValueChecked");
            this.chkEdtDescription.Properties.DisplayValueGrayed = resources.GetString("chkEdtDescription.Properties.DisplayValueGrayed");
            this.chkEdtDescription.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDescription.Properties.DisplayValueUnchecked");
            // 
            // edtDescription
            // 
            resources.ApplyResources(this.edtDescription, "edtDescription");
            this.edtDescription.Name = "edtDescription";
            this.edtDescription.Properties.AccessibleDescription = resources.GetString("edtDescription.Properties.AccessibleDescription");
            this.edtDescription.Properties.AccessibleName = resources.GetString("edtDescription.Properties.AccessibleName");
            this.edtDescription.Properties.AutoHeight = ((bool)(resources.GetObject("edtDescription.Properties.AutoHeight")));
            this.edtDescription.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("edtDescription.Properties.Mask.AutoComplete")));
            this.edtDescription.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("edtDescription.Properties.Mask.BeepOnError")));
            this.edtDescription.Properties.Mask.EditMask = resources.GetString("edtDescription.Properties.Mask.EditMask");
            this.edtDescription.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtDescription.Properties.Mask.IgnoreMaskBlank")));
            this.edtDescription.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtDescription.Properties.Mask.MaskType")));
            this.edtDescription.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("edtDescription.Properties.Mask.PlaceHolder")));
            this.edtDescription.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("edtDescription.Properties.Mask.SaveLiteral")));
            this.edtDescription.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("edtDescription.Properties.Mask.ShowPlaceHolders")));
            this.edtDescription.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtDescription.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtDescription.Properties.NullValuePrompt = resources.GetString("edtDescription.Properties.NullValuePrompt");
            this.edtDescription.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("edtDescription.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblAffectedRows
            // 
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.BackColor = System.Drawing.Color.Transparent;
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // checkEdit_UOM
            // 
            resources.ApplyResources(this.checkEdit_UOM, "checkEdit_UOM");
            this.checkEdit_UOM.Name = "checkEdit_UOM";
            this.checkEdit_UOM.Properties.AccessibleDescription = resources.GetString("checkEdit_UOM.Properties.AccessibleDescription");
            this.checkEdit_UOM.Properties.AccessibleName = resources.GetString("checkEdit_UOM.Properties.AccessibleName");
            this.checkEdit_UOM.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_UOM.Properties.AutoHeight")));
            this.checkEdit_UOM.Properties.Caption = resources.GetString("checkEdit_UOM.Properties.Caption");
            this.checkEdit_UOM.Properties.DisplayValueChecked = resources.GetString("checkEdit_UOM.Properties.DisplayValueChecked");
            this.checkEdit_UOM.Properties.DisplayValueGrayed = resources.GetString("checkEdit_UOM.Properties.DisplayValueGrayed");
            this.checkEdit_UOM.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_UOM.Properties.DisplayValueUnchecked");
            // 
            // checkEdit_FOCQty
            // 
            resources.ApplyResources(this.checkEdit_FOCQty, "checkEdit_FOCQty");
            this.checkEdit_FOCQty.Name = "checkEdit_FOCQty";
            this.checkEdit_FOCQty.Properties.AccessibleDescription = resources.GetString("checkEdit_FOCQty.Properties.AccessibleDescription");
            this.checkEdit_FOCQty.Properties.AccessibleName = resources.GetString("checkEdit_FOCQty.Properties.AccessibleName");
            this.checkEdit_FOCQty.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_FOCQty.Properties.AutoHeight")));
            this.checkEdit_FOCQty.Properties.Caption = resources.GetString("checkEdit_FOCQty.Properties.Caption");
            this.checkEdit_FOCQty.Properties.DisplayValueChecked = resources.GetString("checkEdit_FOCQty.Properties.DisplayValueChecked");
            this.checkEdit_FOCQty.Properties.DisplayValueGrayed = resources.GetString("checkEdit_FOCQty.Properties.DisplayValueGrayed");
            this.checkEdit_FOCQty.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_FOCQty.Properties.DisplayValueUnchecked");
            // 
            // checkEdit_TaxType
            // 
            resources.ApplyResources(this.checkEdit_TaxType, "checkEdit_TaxType");
            this.checkEdit_TaxType.Name = "checkEdit_TaxType";
            this.checkEdit_TaxType.Properties.AccessibleDescription = resources.GetString("checkEdit_TaxType.Properties.AccessibleDescription");
            this.checkEdit_TaxType.Properties.AccessibleName = resources.GetString("checkEdit_TaxType.Properties.AccessibleName");
            this.checkEdit_TaxType.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_TaxType.Properties.AutoHeight")));
            this.checkEdit_TaxType.Properties.Caption = resources.GetString("checkEdit_TaxType.Properties.Caption");
            this.checkEdit_TaxType.Properties.DisplayValueChecked = resources.GetString("checkEdit_TaxType.Properties.DisplayValueChecked");
            this.checkEdit_TaxType.Properties.DisplayValueGrayed = resources.GetString("checkEdit_TaxType.Properties.DisplayValueGrayed");
            this.checkEdit_TaxType.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_TaxType.Properties.DisplayValueUnchecked");
            // 
            // checkEdit_Discount
            // 
            resources.ApplyResources(this.checkEdit_Discount, "checkEdit_Discount");
            this.checkEdit_Discount.Name = "checkEdit_Discount";
            this.checkEdit_Discount.Properties.AccessibleDescription = resources.GetString("checkEdit_Discount.Properties.AccessibleDescription");
            this.checkEdit_Discount.Properties.AccessibleName = resources.GetString("checkEdit_Discount.Properties.AccessibleName");
            this.checkEdit_Discount.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_Discount.Properties.AutoHeight")));
            this.checkEdit_Discount.Properties.Caption = resources.GetString("checkEdit_Discount.Properties.Caption");
            this.checkEdit_Discount.Properties.DisplayValueChecked = resources.GetString("checkEdit_Discount.Properties.DisplayValueChecked");
            this.checkEdit_Discount.Properties.DisplayValueGrayed = resources.GetString("checkEdit_Discount.Properties.DisplayValueGrayed");
            this.checkEdit_Discount.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_Discount.Properties.DisplayValueUnchecked");
            // 
            // textEdit_Discount
            // 
            resources.ApplyResources(this.textEdit_Discount, "textEdit_Discount");
            this.textEdit_Discount.Name = "textEdit_Discount";
            this.textEdit_Discount.Properties.AccessibleDescription = resources.GetString("textEdit_Discount.Properties.AccessibleDescription");
            this.textEdit_Discount.Properties.AccessibleName = resources.GetString("textEdit_Discount.Properties.AccessibleName");
            this.textEdit_Discount.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_Discount.Properties.AutoHeight")));
            this.textEdit_Discount.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_Discount.Properties.Mask.AutoComplete")));
            this.textEdit_Discount.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.BeepOnError")));
            this.textEdit_Discount.Properties.Mask.EditMask = resources.GetString("textEdit_Discount.Properties.Mask.EditMask");
            this.textEdit_Discount.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_Discount.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_Discount.Properties.Mask.MaskType")));
            this.textEdit_Discount.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_Discount.Properties.Mask.PlaceHolder")));
            this.textEdit_Discount.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.SaveLiteral")));
            this.textEdit_Discount.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_Discount.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_Discount.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_Discount.Properties.NullValuePrompt = resources.GetString("textEdit_Discount.Properties.NullValuePrompt");
            this.textEdit_Discount.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_Discount.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // textEdit_FOCQty
            // 
            resources.ApplyResources(this.textEdit_FOCQty, "textEdit_FOCQty");
            this.textEdit_FOCQty.Name = "textEdit_FOCQty";
            this.textEdit_FOCQty.Properties.AccessibleDescription = resources.GetString("textEdit_FOCQty.Properties.AccessibleDescription");
            this.textEdit_FOCQty.Properties.AccessibleName = resources.GetString("textEdit_FOCQty.Properties.AccessibleName");
            this.textEdit_FOCQty.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.AutoHeight")));
            this.textEdit_FOCQty.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_FOCQty.Properties.Mask.AutoComplete")));
            this.textEdit_FOCQty.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.BeepOnError")));
            this.textEdit_FOCQty.Properties.Mask.EditMask = resources.GetString("textEdit_FOCQty.Properties.Mask.EditMask");
            this.textEdit_FOCQty.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_FOCQty.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_FOCQty.Properties.Mask.MaskType")));
            this.textEdit_FOCQty.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_FOCQty.Properties.Mask.PlaceHolder")));
            this.textEdit_FOCQty.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.SaveLiteral")));
            this.textEdit_FOCQty.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_FOCQty.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_FOCQty.Properties.NullValuePrompt = resources.GetString("textEdit_FOCQty.Properties.NullValuePrompt");
            this.textEdit_FOCQty.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_FOCQty.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lookUpEdit_TaxType
            // 
            resources.ApplyResources(this.lookUpEdit_TaxType, "lookUpEdit_TaxType");
            this.lookUpEdit_TaxType.Name = "lookUpEdit_TaxType";
            this.lookUpEdit_TaxType.Properties.AccessibleDescription = resources.GetString("lookUpEdit_TaxType.Properties.AccessibleDescription");
            this.lookUpEdit_TaxType.Properties.AccessibleName = resources.GetString("lookUpEdit_TaxType.Properties.AccessibleName");
            this.lookUpEdit_TaxType.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_TaxType.Properties.AutoHeight")));
            this.lookUpEdit_TaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxType.Properties.Buttons"))))});
            this.lookUpEdit_TaxType.Properties.NullValuePrompt = resources.GetString("lookUpEdit_TaxType.Properties.NullValuePrompt");
            this.lookUpEdit_TaxType.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_TaxType.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lookUpEdit_UOM
            // 
            resources.ApplyResources(this.lookUpEdit_UOM, "lookUpEdit_UOM");
            this.lookUpEdit_UOM.Name = "lookUpEdit_UOM";
            this.lookUpEdit_UOM.Properties.AccessibleDescription = resources.GetString("lookUpEdit_UOM.Properties.AccessibleDescription");
            this.lookUpEdit_UOM.Properties.AccessibleName = resources.GetString("lookUpEdit_UOM.Properties.AccessibleName");
            this.lookUpEdit_UOM.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_UOM.Properties.AutoHeight")));
            this.lookUpEdit_UOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_UOM.Properties.Buttons"))))});
            this.lookUpEdit_UOM.Properties.NullValuePrompt = resources.GetString("lookUpEdit_UOM.Properties.NullValuePrompt");
            this.lookUpEdit_UOM.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_UOM.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtYourPODate
            // 
            resources.ApplyResources(this.chkEdtYourPODate, "chkEdtYourPODate");
            this.chkEdtYourPODate.Name = "chkEdtYourPODate";
            this.chkEdtYourPODate.Properties.AccessibleDescription = resources.GetString("chkEdtYourPODate.Properties.AccessibleDescription");
            this.chkEdtYourPODate.Properties.AccessibleName = resources.GetString("chkEdtYourPODate.Properties.AccessibleName");
            this.chkEdtYourPODate.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtYourPODate.Properties.AutoHeight")));
            this.chkEdtYourPODate.Properties.Caption = resources.GetString("chkEdtYourPODate.Properties.Caption");
            this.chkEdtYourPODate.Properties.DisplayValueChecked = resources.GetString("chkEdtYourPODate.Properties.DisplayValueChecked");
            this.chkEdtYourPODate.Properties.DisplayValueGrayed = resources.GetString("chkEdtYourPODate.Properties.DisplayValueGrayed");
            this.chkEdtYourPODate.Properties.DisplayValueUnchecked = resources.GetString("chkEdtYourPODate.Properties.DisplayValueUnchecked");
            // 
            // dateEdtYourPODate
            // 
            resources.ApplyResources(this.dateEdtYourPODate, "dateEdtYourPODate");
            this.dateEdtYourPODate.Name = "dateEdtYourPODate";
            this.dateEdtYourPODate.Properties.AccessibleDescription = resources.GetString("dateEdtYourPODate.Properties.AccessibleDescription");
            this.dateEdtYourPODate.Properties.AccessibleName = resources.GetString("dateEdtYourPODate.Properties.AccessibleName");
            this.dateEdtYourPODate.Properties.AutoHeight = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.AutoHeight")));
            this.dateEdtYourPODate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtYourPODate.Properties.Buttons"))))});
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEdtYourPODate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEdtYourPODate.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEdtYourPODate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEdtYourPODate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dateEdtYourPODate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdtYourPODate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtYourPODate.Properties.Mask.AutoComplete")));
            this.dateEdtYourPODate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.Mask.BeepOnError")));
            this.dateEdtYourPODate.Properties.Mask.EditMask = resources.GetString("dateEdtYourPODate.Properties.Mask.EditMask");
            this.dateEdtYourPODate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.Mask.IgnoreMaskBlank")));
            this.dateEdtYourPODate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtYourPODate.Properties.Mask.MaskType")));
            this.dateEdtYourPODate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtYourPODate.Properties.Mask.PlaceHolder")));
            this.dateEdtYourPODate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.Mask.SaveLiteral")));
            this.dateEdtYourPODate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.Mask.ShowPlaceHolders")));
            this.dateEdtYourPODate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtYourPODate.Properties.NullValuePrompt = resources.GetString("dateEdtYourPODate.Properties.NullValuePrompt");
            this.dateEdtYourPODate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtYourPODate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtEstimatedDeliveryDate
            // 
            resources.ApplyResources(this.chkEdtEstimatedDeliveryDate, "chkEdtEstimatedDeliveryDate");
            this.chkEdtEstimatedDeliveryDate.Name = "chkEdtEstimatedDeliveryDate";
            this.chkEdtEstimatedDeliveryDate.Properties.AccessibleDescription = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.AccessibleDescription");
            this.chkEdtEstimatedDeliveryDate.Properties.AccessibleName = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.AccessibleName");
            this.chkEdtEstimatedDeliveryDate.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.AutoHeight")));
            this.chkEdtEstimatedDeliveryDate.Properties.Caption = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.Caption");
            this.chkEdtEstimatedDeliveryDate.Properties.DisplayValueChecked = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.DisplayValueChecked");
            this.chkEdtEstimatedDeliveryDate.Properties.DisplayValueGrayed = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.DisplayValueGrayed");
            this.chkEdtEstimatedDeliveryDate.Properties.DisplayValueUnchecked = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.DisplayValueUnchecked");
            // 
            // txtEditYourPONo
            // 
            resources.ApplyResources(this.txtEditYourPONo, "txtEditYourPONo");
            this.txtEditYourPONo.Name = "txtEditYourPONo";
            this.txtEditYourPONo.Properties.AccessibleDescription = resources.GetString("txtEditYourPONo.Properties.AccessibleDescription");
            this.txtEditYourPONo.Properties.AccessibleName = resources.GetString("txtEditYourPONo.Properties.AccessibleName");
            this.txtEditYourPONo.Properties.AutoHeight = ((bool)(resources.GetObject("txtEditYourPONo.Properties.AutoHeight")));
            this.txtEditYourPONo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtEditYourPONo.Properties.Mask.AutoComplete")));
            this.txtEditYourPONo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtEditYourPONo.Properties.Mask.BeepOnError")));
            this.txtEditYourPONo.Properties.Mask.EditMask = resources.GetString("txtEditYourPONo.Properties.Mask.EditMask");
            this.txtEditYourPONo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtEditYourPONo.Properties.Mask.IgnoreMaskBlank")));
            this.txtEditYourPONo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtEditYourPONo.Properties.Mask.MaskType")));
            this.txtEditYourPONo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtEditYourPONo.Properties.Mask.PlaceHolder")));
            this.txtEditYourPONo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtEditYourPONo.Properties.Mask.SaveLiteral")));
            this.txtEditYourPONo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtEditYourPONo.Properties.Mask.ShowPlaceHolders")));
            this.txtEditYourPONo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtEditYourPONo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtEditYourPONo.Properties.NullValuePrompt = resources.GetString("txtEditYourPONo.Properties.NullValuePrompt");
            this.txtEditYourPONo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtEditYourPONo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtYourPONo
            // 
            resources.ApplyResources(this.chkEdtYourPONo, "chkEdtYourPONo");
            this.chkEdtYourPONo.Name = "chkEdtYourPONo";
            this.chkEdtYourPONo.Properties.AccessibleDescription = resources.GetString("chkEdtYourPONo.Properties.AccessibleDescription");
            this.chkEdtYourPONo.Properties.AccessibleName = resources.GetString("chkEdtYourPONo.Properties.AccessibleName");
            this.chkEdtYourPONo.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtYourPONo.Properties.AutoHeight")));
            this.chkEdtYourPONo.Properties.Caption = resources.GetString("chkEdtYourPONo.Properties.Caption");
            this.chkEdtYourPONo.Properties.DisplayValueChecked = resources.GetString("chkEdtYourPONo.Properties.DisplayValueChecked");
            this.chkEdtYourPONo.Properties.DisplayValueGrayed = resources.GetString("chkEdtYourPONo.Properties.DisplayValueGrayed");
            this.chkEdtYourPONo.Properties.DisplayValueUnchecked = resources.GetString("chkEdtYourPONo.Properties.DisplayValueUnchecked");
            // 
            // chkEditUsePriceBook
            // 
            resources.ApplyResources(this.chkEditUsePriceBook, "chkEditUsePriceBook");
            this.chkEditUsePriceBook.Name = "chkEditUsePriceBook";
            this.chkEditUsePriceBook.Properties.AccessibleDescription = resources.GetString("chkEditUsePriceBook.Properties.AccessibleDescription");
            this.chkEditUsePriceBook.Properties.AccessibleName = resources.GetString("chkEditUsePriceBook.Properties.AccessibleName");
            this.chkEditUsePriceBook.Properties.AutoHeight = ((bool)(resources.GetObject("chkEditUsePriceBook.Properties.AutoHeight")));
            this.chkEditUsePriceBook.Properties.Caption = resources.GetString("chkEditUsePriceBook.Properties.Caption");
            this.chkEditUsePriceBook.Properties.DisplayValueChecked = resources.GetString("chkEditUsePriceBook.Properties.DisplayValueChecked");
            this.chkEditUsePriceBook.Properties.DisplayValueGrayed = resources.GetString("chkEditUsePriceBook.Properties.DisplayValueGrayed");
            this.chkEditUsePriceBook.Properties.DisplayValueUnchecked = resources.GetString("chkEditUsePriceBook.Properties.DisplayValueUnchecked");
            this.chkEditUsePriceBook.CheckedChanged += new System.EventHandler(this.chkEditUsePriceBook_CheckedChanged);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.dateEdtDeliveryDate);
            this.panelControl1.Controls.Add(this.chkEdtDeliveryDate);
            this.panelControl1.Controls.Add(this.luDeptNo);
            this.panelControl1.Controls.Add(this.chkEdtDescription);
            this.panelControl1.Controls.Add(this.edtQty);
            this.panelControl1.Controls.Add(this.chkEditUsePriceBook);
            this.panelControl1.Controls.Add(this.chkEdtEstimatedDeliveryDate);
            this.panelControl1.Controls.Add(this.dateEdtYourPODate);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.textEdit_Discount);
            this.panelControl1.Controls.Add(this.chkEdtYourPONo);
            this.panelControl1.Controls.Add(this.txtEditYourPONo);
            this.panelControl1.Controls.Add(this.lookUpEdit_TaxType);
            this.panelControl1.Controls.Add(this.luProjNo);
            this.panelControl1.Controls.Add(this.lookUpEdit_UOM);
            this.panelControl1.Controls.Add(this.chkEdtItemCode);
            this.panelControl1.Controls.Add(this.luItemCode);
            this.panelControl1.Controls.Add(this.chkEdtLocation);
            this.panelControl1.Controls.Add(this.checkEdit_UnitPrice);
            this.panelControl1.Controls.Add(this.textEdit_FOCQty);
            this.panelControl1.Controls.Add(this.edtDescription);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.edtUnitPrice);
            this.panelControl1.Controls.Add(this.chkEdtProjNo);
            this.panelControl1.Controls.Add(this.chkEdtDeptNo);
            this.panelControl1.Controls.Add(this.checkEdit_UOM);
            this.panelControl1.Controls.Add(this.chkEdtYourPODate);
            this.panelControl1.Controls.Add(this.chkEdtQty);
            this.panelControl1.Controls.Add(this.checkEdit_FOCQty);
            this.panelControl1.Controls.Add(this.luLocation);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.checkEdit_TaxType);
            this.panelControl1.Controls.Add(this.checkEdit_Discount);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.textEdit_EstimatedDeliveryDate);
            this.panelControl1.Controls.Add(this.checkEditAccNo);
            this.panelControl1.Controls.Add(this.luAccNo);
            this.panelControl1.Name = "panelControl1";
            // 
            // dateEdtDeliveryDate
            // 
            resources.ApplyResources(this.dateEdtDeliveryDate, "dateEdtDeliveryDate");
            this.dateEdtDeliveryDate.Name = "dateEdtDeliveryDate";
            this.dateEdtDeliveryDate.Properties.AccessibleDescription = resources.GetString("dateEdtDeliveryDate.Properties.AccessibleDescription");
            this.dateEdtDeliveryDate.Properties.AccessibleName = resources.GetString("dateEdtDeliveryDate.Properties.AccessibleName");
            this.dateEdtDeliveryDate.Properties.AutoHeight = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.AutoHeight")));
            this.dateEdtDeliveryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDeliveryDate.Properties.Buttons"))))});
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEdtDeliveryDate.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEdtDeliveryDate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dateEdtDeliveryDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.dateEdtDeliveryDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.AutoComplete")));
            this.dateEdtDeliveryDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.BeepOnError")));
            this.dateEdtDeliveryDate.Properties.Mask.EditMask = resources.GetString("dateEdtDeliveryDate.Properties.Mask.EditMask");
            this.dateEdtDeliveryDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.IgnoreMaskBlank")));
            this.dateEdtDeliveryDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.MaskType")));
            this.dateEdtDeliveryDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.PlaceHolder")));
            this.dateEdtDeliveryDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.SaveLiteral")));
            this.dateEdtDeliveryDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.ShowPlaceHolders")));
            this.dateEdtDeliveryDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdtDeliveryDate.Properties.NullValuePrompt = resources.GetString("dateEdtDeliveryDate.Properties.NullValuePrompt");
            this.dateEdtDeliveryDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEdtDeliveryDate
            // 
            resources.ApplyResources(this.chkEdtDeliveryDate, "chkEdtDeliveryDate");
            this.chkEdtDeliveryDate.Name = "chkEdtDeliveryDate";
            this.chkEdtDeliveryDate.Properties.AccessibleDescription = resources.GetString("chkEdtDeliveryDate.Properties.AccessibleDescription");
            this.chkEdtDeliveryDate.Properties.AccessibleName = resources.GetString("chkEdtDeliveryDate.Properties.AccessibleName");
            this.chkEdtDeliveryDate.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtDeliveryDate.Properties.AutoHeight")));
            this.chkEdtDeliveryDate.Properties.Caption = resources.GetString("chkEdtDeliveryDate.Properties.Caption");
            this.chkEdtDeliveryDate.Properties.DisplayValueChecked = resources.GetString("chkEdtDeliveryDate.Properties.DisplayValueChecked");
            this.chkEdtDeliveryDate.Properties.DisplayValueGrayed = resources.GetString("chkEdtDeliveryDate.Properties.DisplayValueGrayed");
            this.chkEdtDeliveryDate.Properties.DisplayValueUnchecked = resources.GetString("chkEdtDeliveryDate.Properties.DisplayValueUnchecked");
            // 
            // textEdit_EstimatedDeliveryDate
            // 
            resources.ApplyResources(this.textEdit_EstimatedDeliveryDate, "textEdit_EstimatedDeliveryDate");
            this.textEdit_EstimatedDeliveryDate.Name = "textEdit_EstimatedDeliveryDate";
            this.textEdit_EstimatedDeliveryDate.Properties.AccessibleDescription = resources.GetString("textEdit_EstimatedDeliveryDate.Properties.AccessibleDescription");
            this.textEdit_EstimatedDeliveryDate.Properties.AccessibleName = resources.GetString("textEdit_EstimatedDeliveryDate.Properties.AccessibleName");
            this.textEdit_EstimatedDeliveryDate.Properties.AutoHeight = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.AutoHeight")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.AutoComplete")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.BeepOnError")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.EditMask = resources.GetString("textEdit_EstimatedDeliveryDate.Properties.Mask.EditMask");
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.IgnoreMaskBlank")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.MaskType")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.PlaceHolder")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.SaveLiteral")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.ShowPlaceHolders")));
            this.textEdit_EstimatedDeliveryDate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEdit_EstimatedDeliveryDate.Properties.NullValuePrompt = resources.GetString("textEdit_EstimatedDeliveryDate.Properties.NullValuePrompt");
            this.textEdit_EstimatedDeliveryDate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // checkEditAccNo
            // 
            resources.ApplyResources(this.checkEditAccNo, "checkEditAccNo");
            this.checkEditAccNo.Name = "checkEditAccNo";
            this.checkEditAccNo.Properties.AccessibleDescription = resources.GetString("checkEditAccNo.Properties.AccessibleDescription");
            this.checkEditAccNo.Properties.AccessibleName = resources.GetString("checkEditAccNo.Properties.AccessibleName");
            this.checkEditAccNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAccNo.Properties.AutoHeight")));
            this.checkEditAccNo.Properties.Caption = resources.GetString("checkEditAccNo.Properties.Caption");
            this.checkEditAccNo.Properties.DisplayValueChecked = resources.GetString("checkEditAccNo.Properties.DisplayValueChecked");
            this.checkEditAccNo.Properties.DisplayValueGrayed = resources.GetString("checkEditAccNo.Properties.DisplayValueGrayed");
            this.checkEditAccNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditAccNo.Properties.DisplayValueUnchecked");
            // 
            // luAccNo
            // 
            resources.ApplyResources(this.luAccNo, "luAccNo");
            this.luAccNo.Name = "luAccNo";
            this.luAccNo.Properties.AccessibleDescription = resources.GetString("luAccNo.Properties.AccessibleDescription");
            this.luAccNo.Properties.AccessibleName = resources.GetString("luAccNo.Properties.AccessibleName");
            this.luAccNo.Properties.AutoHeight = ((bool)(resources.GetObject("luAccNo.Properties.AutoHeight")));
            this.luAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luAccNo.Properties.Buttons"))))});
            this.luAccNo.Properties.NullValuePrompt = resources.GetString("luAccNo.Properties.NullValuePrompt");
            this.luAccNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("luAccNo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // FormCashSaleRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCashSaleRangeSet";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormStockDocumentBulkSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_UOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_FOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_TaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Discount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Discount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_FOCQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtYourPODate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtYourPODate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtYourPODate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtEstimatedDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditYourPONo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtYourPONo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_EstimatedDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luAccNo.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
	}
}

/*
 * Bulk edit dialog for quotation detail rows in a DevExpress grid. The static RangeSet entry point
 * first gathers the item codes of the selected rows. It then opens the form with its editors
 * filled from the focused row, and waits for the user to confirm. On OK it writes each ticked
 * field into every selected row whose DtlType is "N" or "P", honouring column locks, package rows,
 * the unit price option and a price book lookup. It also checks that the chosen UOM exists for
 * each item. The Load handler builds the lookups and enables editors from module and tax settings.
 * RangeSet must set the static tax flag before the dialog is shown, because Load reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    public class FormQuotationRangeSet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Static flag shared by the static RangeSet and the instance Load handler. RangeSet
        /// overwrites it from the document on every call before ShowDialog, so Load sees the
        /// current document's value. It starts as true.
        /// </summary>
        static bool myAllowRunTaxType = true;
        /// <summary>
        /// noUOMItemCodeList belongs to the caller and is only appended to. It gets one entry per
        /// row whose chosen UOM is not defined for that row's item, so the same item code can
        /// appear more than once.
        /// </summary>
        public static void RangeSet(IWin32Window owner, GridView gridView, Quotation document, List<string> noUOMItemCodeList)
        {
            // An empty grid shows an information message, and no dialog is created.
            if (gridView.RowCount < 1)
            {
                AppMessage.ShowInformationMessage(Localizer.GetString((QuotationStringId.InfoMessage_NoItem)));
                return;
            }
            var moduleControl = ModuleControl.GetOrCreate(document.Command.DBSetting).ModuleController;
            bool useTaxType = document.Command.DBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            myAllowRunTaxType = document.IsAllowRunTaxType;
            DBSetting dbSetting = document.Command.DBSetting;
            // This access right, the registry UseTaxType flag and the document's tax flag must all
            // be true before tax type is pre-filled. Load uses the same three-way condition to
            // enable the tax editors.
            bool canEditTaxType = document.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Invoicing_Sales_Quotation_Detail_Tax.ToString());
            // When this system option is false, the unit price column is never written, even if
            // the user ticks it in the dialog.
            bool isCanEditUnitPrice = SystemOptionPolicy.GetOrCreate(document.Command.DBSetting).QuotationSystemOptionPolicy.CanEditUnitPrice;
            // Item codes of the selected rows go to the form so that Load can limit the UOM lookup
            // to those items. Handles whose data row is null are skipped.
            int[] rowHandles = gridView.GetSelectedRows();
            List<string> itemCodeList = new List<string>(rowHandles.Length);
            for (int rowIndex = 0; rowIndex < rowHandles.Length; rowIndex++)
            {
                DataRow row = gridView.GetDataRow(rowHandles[rowIndex]);
                if (row != null)
                    itemCodeList.Add(row["ItemCode"].ToString());
            }
            using (FormQuotationRangeSet frm = new FormQuotationRangeSet(dbSetting, itemCodeList))
            {
                // Only the focused row seeds the editors. If it has no data row, the editors start
                // empty and the max lengths below stay at their designer values.
                DataRow firstRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (firstRow != null)
                {
                    frm.ItemCode = firstRow["ItemCode"];
                    // The Qty and UnitPrice setters round non-DBNull values through the decimal
                    // setting before display.
                    frm.Qty = firstRow["Qty"];
                    frm.UnitPrice = firstRow["UnitPrice"];
                    frm.Description = firstRow["Description"];
                    frm.UOM = firstRow["UOM"];
                    frm.Discount = firstRow["Discount"];
                    frm.DeliveryDate = firstRow["DeliveryDate"];
                    frm.EstimatedDeliveryDate = firstRow["EstimatedDeliveryDate"];
                    
                    // Location, project and department are pre-filled only when their module is
                    // enabled, matching the controls that Load enables.
                    if (moduleControl.MultiLocationStock.Enable)
                        frm.StockLocation = firstRow["Location"];

                    if (moduleControl.Project.Enable)
                        frm.ProjNo = firstRow["ProjNo"];

                    if (moduleControl.Department.Enable)
                        frm.DeptNo = firstRow["DeptNo"];

                    if (useTaxType && myAllowRunTaxType && canEditTaxType)
                        frm.TaxType = firstRow["TaxType"];

                    //fill max length
                    frm.textEdit_Discount.Properties.MaxLength = document.DataTableDetail.Columns["Discount"].MaxLength;
                    // The lengths come from the detail table's schema, so typed text cannot exceed
                    // what the column holds.
                    frm.textEdit_EstimatedDeliveryDate.Properties.MaxLength = document.DataTableDetail.Columns["EstimatedDeliveryDate"].MaxLength;
                    frm.edtDescription.Properties.MaxLength = document.DataTableDetail.Columns["Description"].MaxLength;

                }
                // The label shows the number of selected rows. With nothing selected it reads 0,
                // although the focused row may still be updated below.
                frm.TotalRowsAffected = gridView.SelectedRowsCount;
                // The result is OK only after sbtnOK_Click passes its checks. Cancel or closing
                // the window leaves every row unchanged.
                if (frm.ShowDialog(owner) == DialogResult.OK)
                {
                    // Grid repainting and net total recalculation are suspended for the whole
                    // batch. The finally block turns both back on even if a row update throws.
                    gridView.BeginUpdate();
                    document.DisableCalcNetTotal();
                    try
                    {
                        // The selection is read again after the dialog closes. If it is empty, the
                        // focused row is used instead, but only when its handle is non-negative,
                        // meaning a data row.
                        rowHandles = gridView.GetSelectedRows();
                        if (rowHandles == null || rowHandles.Length == 0)
                        {
                            if (gridView.FocusedRowHandle >= 0)
                                rowHandles = new int[] { gridView.FocusedRowHandle };
                        }
                        {
                            // The lock entity for the "QT" document type is fetched once and
                            // applies only to rows whose DtlType is "N".
                            var allItemLock = CYDETOR.TelroNex.Common.ColumnLock.GetOrCreate(dbSetting).GetColumnLockEntity("QT", ColumnLockDetailType.AllItem);
                            CYDETOR.TelroNex.Common.ColumnLockEntity columnLock = null;
                            // One StockPrice instance serves every price book lookup in the loop.
                            StockPrice stockPrice = StockPrice.Create(dbSetting);
                            foreach (int rowHandle in rowHandles)
                            {
                                DataRow row = gridView.GetDataRow(rowHandle);
                                if (row != null)
                                {
                                    // Rows of any other DtlType are left untouched. "P" rows get a
                                    // null lock, so none of the lock checks below can block them.
                                    if (row["DtlType"].ToString() == "N" || row["DtlType"].ToString() == "P")
                                    {
                                        if (row["DtlType"].ToString() == "N")
                                            columnLock = allItemLock;
                                        else
                                            columnLock = null;
                                        // Each field follows the same rule: the tick is set and
                                        // the column is not locked. The write order matters.
                                        // ItemCode and Qty are written before the price book
                                        // lookups, so those lookups use the new values. UOM is
                                        // written after them, so the lookups still see the row's
                                        // old UOM.
                                        if (frm.SelectItemCode)
                                            if (columnLock == null || !columnLock.IsLock("ItemCode"))
                                                row["ItemCode"] = frm.ItemCode;
                                        if (frm.SelectDescription)
                                            if (columnLock == null || !columnLock.IsLock("Description"))
                                                row["Description"] = frm.Description;
                                        if (frm.SelectLocation)
                                            if (columnLock == null || !columnLock.IsLock("Location"))
                                                row["Location"] = frm.StockLocation;
                                        if (frm.SelectProjNo)
                                            if (columnLock == null || !columnLock.IsLock("ProjNo"))
                                                row["ProjNo"] = frm.ProjNo;
                                        if (frm.SelectDeptNo)
                                            if (columnLock == null || !columnLock.IsLock("DeptNo"))
                                                row["DeptNo"] = frm.DeptNo;
                                        if (frm.SelectQty)
                                            if (columnLock == null || !columnLock.IsLock("Qty"))
                                                row["Qty"] = frm.Qty;
                                        // The unit price is written only if it is ticked, the row
                                        // has no PackageDocKey (DBNull), the column is not locked,
                                        // and the system option allows editing.
                                        if (frm.SelectUnitPrice && row["PackageDocKey"] == DBNull.Value && (columnLock == null || !columnLock.IsLock("UnitPrice")) && isCanEditUnitPrice)
                                        {
                                            // Without the price book, the typed price is copied.
                                            // With it, the price comes from the debtor, item, UOM,
                                            // quantity and currency rate, and a null result keeps
                                            // the row's current price. For example, item A at qty
                                            // 10 takes info.UnitPrice for that quantity.
                                            if (!frm.SelectPriceBook)
                                                row["UnitPrice"] = frm.UnitPrice;
                                            else
                                            {
                                                UnitPriceInfo info = stockPrice.GetPriceBookUnitPriceInfo(document.DebtorCode, row["ItemCode"].ToString(), row["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(row["Qty"]), document.CurrencyRate, true, true);
                                                if (info != null)
                                                    row["UnitPrice"] = CYDETOR.Data.Convert.ToDBObject(info.UnitPrice);
                                            }
                                        }
                                        // Discount is not gated by PackageDocKey or the unit price
                                        // option. With the price book ticked it runs its own
                                        // lookup, so a row that updates both price and discount
                                        // makes two lookups.
                                        if (frm.SelectDiscount)
                                            if (columnLock == null || !columnLock.IsLock("Discount"))
                                            {
                                                if (!frm.SelectPriceBook)
                                                    row["Discount"] = frm.Discount;
                                                else
                                                {
                                                    UnitPriceInfo info = stockPrice.GetPriceBookUnitPriceInfo(document.DebtorCode, row["ItemCode"].ToString(), row["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(row["Qty"]), document.CurrencyRate, true, true);
                                                    if (info != null)
                                                        row["Discount"] = CYDETOR.Data.Convert.ToDBObject(info.Discount);
                                                }
                                            }
                                        // Load disables the tax editors unless tax type is usable
                                        // and permitted, so this tick normally stays false in that
                                        // case.
                                        if (frm.SelectTaxType)
                                            if (columnLock == null || !columnLock.IsLock("TaxType"))
                                                row["TaxType"] = frm.TaxType;
                                        if (frm.SelectUOM)
                                            if (columnLock == null || !columnLock.IsLock("UOM"))
                                            {
                                                // Rows with a DBNull item code are skipped without
                                                // being recorded. Otherwise ItemUOM is counted for
                                                // the pair. A count of 0 leaves the UOM unchanged
                                                // and records the item code for the caller.
                                                if (row["ItemCode"] != DBNull.Value)
                                                {
                                                    int count = (int)dbSetting.ExecuteScalar("SELECT COUNT(*) FROM ItemUOM WHERE ItemCode=? AND UOM=?", row["ItemCode"], frm.UOM);
                                                    if (count > 0)
                                                        row["UOM"] = frm.UOM;
                                                    else
                                                        noUOMItemCodeList.Add(row["ItemCode"].ToString());
                                                }
                                            }
                                        // The DeliveryDate getter returns DBNull when the date
                                        // editor is blank, so ticking this box with an empty date
                                        // clears the column.
                                        if (frm.SelectDeliveryDate)
                                            if (columnLock == null || !columnLock.IsLock("DeliveryDate"))
                                                row["DeliveryDate"] = frm.DeliveryDate;
                                        if (frm.SelectEstimatedDeliveryDate)
                                            if (columnLock == null || !columnLock.IsLock("EstimatedDeliveryDate"))
                                                row["EstimatedDeliveryDate"] = frm.EstimatedDeliveryDate;
                                        // EndEdit commits the pending field changes of this row
                                        // before moving to the next.
                                        row.EndEdit();
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Net total calculation is re-enabled before the grid ends its update, so
                        // the final repaint reflects the recalculated totals.
                        document.EnableCalcNetTotal();
                        gridView.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Item codes from the caller's selection, stored by the constructor and used in Load to
        /// filter the UOM lookup.
        /// </summary>
        List<string> myItemCodeList;

        #region member declarations
        IContainer components;
        private DevExpress.XtraEditors.CheckEdit checkEdit_Discount;
        private DevExpress.XtraEditors.CheckEdit checkEdit_TaxType;
        private DevExpress.XtraEditors.CheckEdit checkEdit_UnitPrice;
        private DevExpress.XtraEditors.CheckEdit checkEdit_UOM;
        private DevExpress.XtraEditors.CheckEdit chkEditUsePriceBook;
        private DevExpress.XtraEditors.CheckEdit chkEdtDeliveryDate;
        private DevExpress.XtraEditors.CheckEdit chkEdtDeptNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtDescription;
        private DevExpress.XtraEditors.CheckEdit chkEdtEstimatedDeliveryDate;
        private DevExpress.XtraEditors.CheckEdit chkEdtItemCode;
        private DevExpress.XtraEditors.CheckEdit chkEdtLocation;
        private DevExpress.XtraEditors.CheckEdit chkEdtProjNo;
        private DevExpress.XtraEditors.CheckEdit chkEdtQty;
        private DevExpress.XtraEditors.DateEdit dateEdtDeliveryDate;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_UOM;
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
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAffectedRows;
        #endregion

        // member fields
        DBSetting myDBSetting;
        /// <summary>
        /// Supplies the quantity and cost rounding applied by the Qty and UnitPrice setters.
        /// </summary>
        protected TelroNex.Settings.DecimalSetting myDecimalSetting;

        /// <summary>
        /// The DB setting and item list are stored here but first read in Load, which runs when
        /// ShowDialog displays the form.
        /// </summary>
        public FormQuotationRangeSet(DBSetting dbSetting, List<string> itemCodeList)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            myDBSetting = dbSetting;
            myDecimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myItemCodeList = itemCodeList;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormQuotationRangeSet));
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
            this.checkEdit_TaxType = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_Discount = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_Discount = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEdit_TaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit_UOM = new DevExpress.XtraEditors.LookUpEdit();
            this.chkEditUsePriceBook = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkEdtEstimatedDeliveryDate = new DevExpress.XtraEditors.CheckEdit();
            this.dateEdtDeliveryDate = new DevExpress.XtraEditors.DateEdit();
            this.chkEdtDeliveryDate = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit_EstimatedDeliveryDate = new DevExpress.XtraEditors.TextEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_TaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Discount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Discount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtEstimatedDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_EstimatedDeliveryDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEdtLocation
            // 
            resources.ApplyResources(this.chkEdtLocation, "chkEdtLocation");
            this.chkEdtLocation.Name = "chkEdtLocation";
            this.chkEdtLocation.Properties.AccessibleDescription = ((string)(resources.GetObject("chkEdtLocation.Properties.AccessibleDescription")));
            this.chkEdtLocation.Properties.AccessibleName = ((string)(resources.GetObject("chkEdtLocation.Properties.AccessibleName")));
            this.chkEdtLocation.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtLocation.Properties.Appearance.BackColor")));
            this.chkEdtLocation.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtLocation.Properties.Appearance.GradientMode")));
            this.chkEdtLocation.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtLocation.Properties.Appearance.Image")));
            this.chkEdtLocation.Properties.Appearance.Options.UseBackColor = true;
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
            this.chkEdtProjNo.Properties.AccessibleDescription = ((string)(resources.GetObject("chkEdtProjNo.Properties.AccessibleDescription")));
            this.chkEdtProjNo.Properties.AccessibleName = ((string)(resources.GetObject("chkEdtProjNo.Properties.AccessibleName")));
            this.chkEdtProjNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtProjNo.Properties.Appearance.BackColor")));
            this.chkEdtProjNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtProjNo.Properties.Appearance.GradientMode")));
            this.chkEdtProjNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtProjNo.Properties.Appearance.Image")));
            this.chkEdtProjNo.Properties.Appearance.Options.UseBackColor = true;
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
            this.chkEdtDeptNo.Properties.AccessibleDescription = ((string)(resources.GetObject("chkEdtDeptNo.Properties.AccessibleDescription")));
            this.chkEdtDeptNo.Properties.AccessibleName = ((string)(resources.GetObject("chkEdtDeptNo.Properties.AccessibleName")));
            this.chkEdtDeptNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.BackColor")));
            this.chkEdtDeptNo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.GradientMode")));
            this.chkEdtDeptNo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.Image")));
            this.chkEdtDeptNo.Properties.Appearance.Options.UseBackColor = true;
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
            this.chkEdtQty.Properties.AccessibleDescription = ((string)(resources.GetObject("chkEdtQty.Properties.AccessibleDescription")));
            this.chkEdtQty.Properties.AccessibleName = ((string)(resources.GetObject("chkEdtQty.Properties.AccessibleName")));
            this.chkEdtQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtQty.Properties.Appearance.BackColor")));
            this.chkEdtQty.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtQty.Properties.Appearance.GradientMode")));
            this.chkEdtQty.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtQty.Properties.Appearance.Image")));
            this.chkEdtQty.Properties.Appearance.Options.UseBackColor = true;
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
            this.checkEdit_UnitPrice.Properties.AccessibleDescription = ((string)(resources.GetObject("checkEdit_UnitPrice.Properties.AccessibleDescription")));
            this.checkEdit_UnitPrice.Properties.AccessibleName = ((string)(resources.GetObject("checkEdit_UnitPrice.Properties.AccessibleName")));
            this.checkEdit_UnitPrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_UnitPrice.Properties.Appearance.BackColor")));
            this.checkEdit_UnitPrice.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_UnitPrice.Properties.Appearance.GradientMode")));
            this.checkEdit_UnitPrice.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_UnitPrice.Properties.Appearance.Image")));
            this.checkEdit_UnitPrice.Properties.Appearance.Options.UseBackColor = true;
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
            this.luLocation.Properties.AccessibleDescription = ((string)(resources.GetObject("luLocation.Properties.AccessibleDescription")));
            this.luLocation.Properties.AccessibleName = ((string)(resources.GetObject("luLocation.Properties.AccessibleName")));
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
            this.luProjNo.Properties.AccessibleDescription = ((string)(resources.GetObject("luProjNo.Properties.AccessibleDescription")));
            this.luProjNo.Properties.AccessibleName = ((string)(resources.GetObject("luProjNo.Properties.AccessibleName")));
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
            this.luDeptNo.Properties.AccessibleDescription = ((string)(resources.GetObject("luDeptNo.Properties.AccessibleDescription")));
            this.luDeptNo.Properties.AccessibleName = ((string)(resources.GetObject("luDeptNo.Properties.AccessibleName")));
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
            this.edtQty.Properties.AccessibleDescription = ((string)(resources.GetObject("edtQty.Properties.AccessibleDescription")));
            this.edtQty.Properties.AccessibleName = ((string)(resources.GetObject("edtQty.Properties.AccessibleName")));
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
            this.edtUnitPrice.Properties.AccessibleDescription = ((string)(resources.GetObject("edtUnitPrice.Properties.AccessibleDescription")));
            this.edtUnitPrice.Properties.AccessibleName = ((string)(resources.GetObject("edtUnitPrice.Properties.AccessibleName")));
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
            this.chkEdtItemCode.Properties.AccessibleDescription = ((string)(resources.GetObject("chkEdtItemCode.Properties.AccessibleDescription")));
            this.chkEdtItemCode.Properties.AccessibleName = ((string)(resources.GetObject("chkEdtItemCode.Properties.AccessibleName")));
            this.chkEdtItemCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtItemCode.Properties.Appearance.BackColor")));
            this.chkEdtItemCode.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtItemCode.Properties.Appearance.GradientMode")));
            this.chkEdtItemCode.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtItemCode.Properties.Appearance.Image")));
            this.chkEdtItemCode.Properties.Appearance.Options.UseBackColor = true;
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
            this.luItemCode.Properties.AccessibleDescription = ((string)(resources.GetObject("luItemCode.Properties.AccessibleDescription")));
            this.luItemCode.Properties.AccessibleName = ((string)(resources.GetObject("luItemCode.Properties.AccessibleName")));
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
            this.chkEdtDescription.Properties.AccessibleDescription = ((string)(resources.GetObject("chkEdtDescription.Properties.AccessibleDescription")));
            this.chkEdtDescription.Properties.AccessibleName = ((string)(resources.GetObject("chkEdtDescription.Properties.AccessibleName")));
            this.chkEdtDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDescription.Properties.Appearance.BackColor")));
            this.chkEdtDescription.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtDescription.Properties.Appearance.GradientMode")));
            this.chkEdtDescription.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtDescription.Properties.Appearance.Image")));
            this.chkEdtDescription.Properties.Appearance.Options.UseBackColor = true;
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
            this.edtDescription.Properties.AccessibleDescription = ((string)(resources.GetObject("edtDescription.Properties.AccessibleDescription")));
            this.edtDescription.Properties.AccessibleName = ((string)(resources.GetObject("edtDescription.Properties.AccessibleName")));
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
            this.checkEdit_UOM.Properties.AccessibleDescription = ((string)(resources.GetObject("checkEdit_UOM.Properties.AccessibleDescription")));
            this.checkEdit_UOM.Properties.AccessibleName = ((string)(resources.GetObject("checkEdit_UOM.Properties.AccessibleName")));
            this.checkEdit_UOM.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_UOM.Properties.Appearance.BackColor")));
            this.checkEdit_UOM.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_UOM.Properties.Appearance.GradientMode")));
            this.checkEdit_UOM.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_UOM.Properties.Appearance.Image")));
            this.checkEdit_UOM.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_UOM.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit_UOM.Properties.AutoHeight")));
            this.checkEdit_UOM.Properties.Caption = resources.GetString("checkEdit_UOM.Properties.Caption");
            this.checkEdit_UOM.Properties.DisplayValueChecked = resources.GetString("checkEdit_UOM.Properties.DisplayValueChecked");
            this.checkEdit_UOM.Properties.DisplayValueGrayed = resources.GetString("checkEdit_UOM.Properties.DisplayValueGrayed");
            this.checkEdit_UOM.Properties.DisplayValueUnchecked = resources.GetString("checkEdit_UOM.Properties.DisplayValueUnchecked");
            // 
            // checkEdit_TaxType
            // 
            resources.ApplyResources(this.checkEdit_TaxType, "checkEdit_TaxType");
            this.checkEdit_TaxType.Name = "checkEdit_TaxType";
            this.checkEdit_TaxType.Properties.AccessibleDescription = ((string)(resources.GetObject("checkEdit_TaxType.Properties.AccessibleDescription")));
            this.checkEdit_TaxType.Properties.AccessibleName = ((string)(resources.GetObject("checkEdit_TaxType.Properties.AccessibleName")));
            this.checkEdit_TaxType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_TaxType.Properties.Appearance.BackColor")));
            this.checkEdit_TaxType.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_TaxType.Properties.Appearance.GradientMode")));
            this.checkEdit_TaxType.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_TaxType.Properties.Appearance.Image")));
            this.checkEdit_TaxType.Properties.Appearance.Options.UseBackColor = true;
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
            this.checkEdit_Discount.Properties.AccessibleDescription = ((string)(resources.GetObject("checkEdit_Discount.Properties.AccessibleDescription")));
            this.checkEdit_Discount.Properties.AccessibleName = ((string)(resources.GetObject("checkEdit_Discount.Properties.AccessibleName")));
            this.checkEdit_Discount.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_Discount.Properties.Appearance.BackColor")));
            this.checkEdit_Discount.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("checkEdit_Discount.Properties.Appearance.GradientMode")));
            this.checkEdit_Discount.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("checkEdit_Discount.Properties.Appearance.Image")));
            this.checkEdit_Discount.Properties.Appearance.Options.UseBackColor = true;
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
            this.textEdit_Discount.Properties.AccessibleDescription = ((string)(resources.GetObject("textEdit_Discount.Properties.AccessibleDescription")));
            this.textEdit_Discount.Properties.AccessibleName = ((string)(resources.GetObject("textEdit_Discount.Properties.AccessibleName")));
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
            // lookUpEdit_TaxType
            // 
            resources.ApplyResources(this.lookUpEdit_TaxType, "lookUpEdit_TaxType");
            this.lookUpEdit_TaxType.Name = "lookUpEdit_TaxType";
            this.lookUpEdit_TaxType.Properties.AccessibleDescription = ((string)(resources.GetObject("lookUpEdit_TaxType.Properties.AccessibleDescription")));
            this.lookUpEdit_TaxType.Properties.AccessibleName = ((string)(resources.GetObject("lookUpEdit_TaxType.Properties.AccessibleName")));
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
            this.lookUpEdit_UOM.Properties.AccessibleDescription = ((string)(resources.GetObject("lookUpEdit_UOM.Properties.AccessibleDescription")));
            this.lookUpEdit_UOM.Properties.AccessibleName = ((string)(resources.GetObject("lookUpEdit_UOM.Properties.AccessibleName")));
            this.lookUpEdit_UOM.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEdit_UOM.Properties.AutoHeight")));
            this.lookUpEdit_UOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_UOM.Properties.Buttons"))))});
            this.lookUpEdit_UOM.Properties.NullValuePrompt = resources.GetString("lookUpEdit_UOM.Properties.NullValuePrompt");
            this.lookUpEdit_UOM.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEdit_UOM.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // chkEditUsePriceBook
            // 
            resources.ApplyResources(this.chkEditUsePriceBook, "chkEditUsePriceBook");
            this.chkEditUsePriceBook.Name = "chkEditUsePriceBook";
            this.chkEditUsePriceBook.Properties.AccessibleDescription = ((string)(resources.GetObject("chkEditUsePriceBook.Properties.AccessibleDescription")));
            this.chkEditUsePriceBook.Properties.AccessibleName = ((string)(resources.GetObject("chkEditUsePriceBook.Properties.AccessibleName")));
            this.chkEditUsePriceBook.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEditUsePriceBook.Properties.Appearance.BackColor")));
            this.chkEditUsePriceBook.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEditUsePriceBook.Properties.Appearance.GradientMode")));
            this.chkEditUsePriceBook.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEditUsePriceBook.Properties.Appearance.Image")));
            this.chkEditUsePriceBook.Properties.Appearance.Options.UseBackColor = true;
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
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelControl1.Appearance.GradientMode")));
            this.panelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelControl1.Appearance.Image")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.chkEdtEstimatedDeliveryDate);
            this.panelControl1.Controls.Add(this.dateEdtDeliveryDate);
            this.panelControl1.Controls.Add(this.chkEdtDeliveryDate);
            this.panelControl1.Controls.Add(this.textEdit_EstimatedDeliveryDate);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.chkEdtItemCode);
            this.panelControl1.Controls.Add(this.chkEdtLocation);
            this.panelControl1.Controls.Add(this.chkEdtDescription);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.edtDescription);
            this.panelControl1.Controls.Add(this.chkEdtDeptNo);
            this.panelControl1.Controls.Add(this.checkEdit_TaxType);
            this.panelControl1.Controls.Add(this.checkEdit_UnitPrice);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.checkEdit_UOM);
            this.panelControl1.Controls.Add(this.luProjNo);
            this.panelControl1.Controls.Add(this.checkEdit_Discount);
            this.panelControl1.Controls.Add(this.textEdit_Discount);
            this.panelControl1.Controls.Add(this.lookUpEdit_TaxType);
            this.panelControl1.Controls.Add(this.chkEdtQty);
            this.panelControl1.Controls.Add(this.luDeptNo);
            this.panelControl1.Controls.Add(this.edtQty);
            this.panelControl1.Controls.Add(this.luLocation);
            this.panelControl1.Controls.Add(this.edtUnitPrice);
            this.panelControl1.Controls.Add(this.chkEditUsePriceBook);
            this.panelControl1.Controls.Add(this.chkEdtProjNo);
            this.panelControl1.Controls.Add(this.lookUpEdit_UOM);
            this.panelControl1.Controls.Add(this.luItemCode);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Name = "panelControl1";
            // 
            // chkEdtEstimatedDeliveryDate
            // 
            resources.ApplyResources(this.chkEdtEstimatedDeliveryDate, "chkEdtEstimatedDeliveryDate");
            this.chkEdtEstimatedDeliveryDate.Name = "chkEdtEstimatedDeliveryDate";
            this.chkEdtEstimatedDeliveryDate.Properties.AccessibleDescription = ((string)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.AccessibleDescription")));
            this.chkEdtEstimatedDeliveryDate.Properties.AccessibleName = ((string)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.AccessibleName")));
            this.chkEdtEstimatedDeliveryDate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.Appearance.BackColor")));
            this.chkEdtEstimatedDeliveryDate.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.Appearance.GradientMode")));
            this.chkEdtEstimatedDeliveryDate.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.Appearance.Image")));
            this.chkEdtEstimatedDeliveryDate.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtEstimatedDeliveryDate.Properties.AutoHeight = ((bool)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.AutoHeight")));
            this.chkEdtEstimatedDeliveryDate.Properties.Caption = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.Caption");
            this.chkEdtEstimatedDeliveryDate.Properties.DisplayValueChecked = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.DisplayValueChecked");
            this.chkEdtEstimatedDeliveryDate.Properties.DisplayValueGrayed = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.DisplayValueGrayed");
            this.chkEdtEstimatedDeliveryDate.Properties.DisplayValueUnchecked = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.DisplayValueUnchecked");
            // 
            // dateEdtDeliveryDate
            // 
            resources.ApplyResources(this.dateEdtDeliveryDate, "dateEdtDeliveryDate");
            this.dateEdtDeliveryDate.Name = "dateEdtDeliveryDate";
            this.dateEdtDeliveryDate.Properties.AccessibleDescription = ((string)(resources.GetObject("dateEdtDeliveryDate.Properties.AccessibleDescription")));
            this.dateEdtDeliveryDate.Properties.AccessibleName = ((string)(resources.GetObject("dateEdtDeliveryDate.Properties.AccessibleName")));
            this.dateEdtDeliveryDate.Properties.AutoHeight = ((bool)(resources.GetObject("dateEdtDeliveryDate.Properties.AutoHeight")));
            this.dateEdtDeliveryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDeliveryDate.Properties.Buttons"))))});
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleDescription = ((string)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleDescription")));
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleName = ((string)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.AccessibleName")));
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
            this.dateEdtDeliveryDate.Properties.EditFormat.FormatString = "dd/MM/yyyy";
            this.dateEdtDeliveryDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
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
            this.chkEdtDeliveryDate.Properties.AccessibleDescription = ((string)(resources.GetObject("chkEdtDeliveryDate.Properties.AccessibleDescription")));
            this.chkEdtDeliveryDate.Properties.AccessibleName = ((string)(resources.GetObject("chkEdtDeliveryDate.Properties.AccessibleName")));
            this.chkEdtDeliveryDate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDeliveryDate.Properties.Appearance.BackColor")));
            this.chkEdtDeliveryDate.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkEdtDeliveryDate.Properties.Appearance.GradientMode")));
            this.chkEdtDeliveryDate.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkEdtDeliveryDate.Properties.Appearance.Image")));
            this.chkEdtDeliveryDate.Properties.Appearance.Options.UseBackColor = true;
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
            this.textEdit_EstimatedDeliveryDate.Properties.AccessibleDescription = ((string)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.AccessibleDescription")));
            this.textEdit_EstimatedDeliveryDate.Properties.AccessibleName = ((string)(resources.GetObject("textEdit_EstimatedDeliveryDate.Properties.AccessibleName")));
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
            // FormQuotationRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormQuotationRangeSet";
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
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_TaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Discount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Discount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_UOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtEstimatedDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_EstimatedDeliveryDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The tick-state properties are read by RangeSet after ShowDialog returns. This works
        /// because the form is still alive inside its using block.
        /// </summary>
        public bool SelectItemCode { get { return this.chkEdtItemCode.Checked; } }
        public bool SelectLocation { get { return this.chkEdtLocation.Checked; } }
        public bool SelectProjNo { get { return this.chkEdtProjNo.Checked; } }
        public bool SelectDeptNo { get { return this.chkEdtDeptNo.Checked; } }
        public bool SelectQty { get { return this.chkEdtQty.Checked; } }
        public bool SelectUnitPrice { get { return this.checkEdit_UnitPrice.Checked; } }
        public bool SelectPriceBook { get { return chkEditUsePriceBook.Checked; } }
        public bool SelectDescription { get { return this.chkEdtDescription.Checked; } }
        public bool SelectDeliveryDate { get { return this.chkEdtDeliveryDate.Checked; } }
        public bool SelectEstimatedDeliveryDate { get { return this.chkEdtEstimatedDeliveryDate.Checked; } }

        public object ItemCode
        {
            get { return this.luItemCode.EditValue; }
            set { this.luItemCode.EditValue = value; }
        }

        public bool SelectUOM { get { return this.checkEdit_UOM.Checked; } }
        public bool SelectTaxType { get { return this.checkEdit_TaxType.Checked; } }
        public bool SelectDiscount { get { return this.checkEdit_Discount.Checked; } }

        public object UOM
        {
            get { return this.lookUpEdit_UOM.EditValue; }
            set { this.lookUpEdit_UOM.EditValue = value; }
        }

        public object TaxType
        {
            get { return this.lookUpEdit_TaxType.EditValue; }
            set { this.lookUpEdit_TaxType.EditValue = value; }
        }

        public object Discount
        {
            get { return this.textEdit_Discount.EditValue; }
            set { this.textEdit_Discount.EditValue = value; }
        }

        public object StockLocation
        {
            get { return this.luLocation.EditValue; }
            set { this.luLocation.EditValue = value; }
        }

        public object ProjNo
        {
            get { return this.luProjNo.EditValue; }
            set { this.luProjNo.EditValue = value; }
        }

        public object DeptNo
        {
            get { return this.luDeptNo.EditValue; }
            set { this.luDeptNo.EditValue = value; }
        }

        public object Qty
        {
            get { return this.edtQty.EditValue; }
            set 
            {
                // DBNull is passed through unchanged, and any other value is rounded with
                // RoundQuantity before display.
                if (value != DBNull.Value)
                    this.edtQty.EditValue = myDecimalSetting.RoundQuantity(value);
                else
                    this.edtQty.EditValue = value; 
            }
        }

        public object UnitPrice
        {
            get { return this.edtUnitPrice.EditValue; }
            set 
            {
                // Same pattern as Qty, but rounding uses RoundCost.
                if (value != DBNull.Value)
                    this.edtUnitPrice.EditValue = myDecimalSetting.RoundCost(value);
                else
                    this.edtUnitPrice.EditValue = value; 
            }
        }

        public object DeliveryDate
        {
            get
            {
                // An empty editor text maps to DBNull. Any other text yields the editor's
                // DateTime.
                if (this.dateEdtDeliveryDate.Text != "")
                    return this.dateEdtDeliveryDate.DateTime;
                else
                    return DBNull.Value;
            }
            set 
            {
                // A non-DBNull value is converted to DateTime. DBNull clears the editor by setting
                // its EditValue to null.
                if (value != DBNull.Value)
                    this.dateEdtDeliveryDate.DateTime = CYDETOR.Data.Convert.ToDateTime(value);
                else
                    this.dateEdtDeliveryDate.EditValue = null;
            }
        }

        public object EstimatedDeliveryDate
        {
            get { return this.textEdit_EstimatedDeliveryDate.EditValue; }
            set { this.textEdit_EstimatedDeliveryDate.EditValue = value; }
        }

        public object Description
        {
            get { return this.edtDescription.EditValue; }
            set { this.edtDescription.EditValue = value; }
        }

        /// <summary>
        /// Write-only. It fills the label with a localized message containing the row count, for
        /// example "5".
        /// </summary>
        public int TotalRowsAffected { set { this.lblAffectedRows.Text = Localizer.GetString(QuotationStringId.ErrorMessage_AffectedRows, value.ToString()); } }

        /// <summary>
        /// Each lookup editor gets its data source from the DB setting. The registry, module
        /// settings and access right are queried again here rather than passed in, while the tax
        /// flag comes from the static field set by RangeSet.
        /// </summary>
        private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
        {
            ItemLookupEditBuilder.Create().BuildLookupEdit(this.luItemCode.Properties, myDBSetting);
            new LocationLookupEditBuilder().BuildLookupEdit(this.luLocation.Properties, myDBSetting);
            new ProjectLookupEditBuilder().BuildLookupEdit(this.luProjNo.Properties, myDBSetting);
            new DepartmentLookupEditBuilder().BuildLookupEdit(this.luDeptNo.Properties, myDBSetting);
            ItemUOMLookupEditBuilder uombuilder = new ItemUOMLookupEditBuilder();
            uombuilder.BuildLookupEdit(this.lookUpEdit_UOM.Properties, myDBSetting);
            // The filter is applied after BuildLookupEdit, so the UOM list offers only the UOMs of
            // the selected items.
            uombuilder.FilterItemCodeUOMList(myItemCodeList);
            new TaxTypeLookupEditBuilder(TelroNex.Tax.TaxSupplyPurchase.Supply).BuildLookupEdit(this.lookUpEdit_TaxType.Properties, myDBSetting);
            new FormControlUtil(myDBSetting).SetupRepositoryItem(this.dateEdtDeliveryDate.Properties, "Date2");

            var reg = DBRegistry.Create(myDBSetting);//for Tax
            var moduleControl = ModuleControl.GetOrCreate(myDBSetting).ModuleController;//for Tax
            bool useTaxType = reg.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());//for Tax
            bool canEditTaxType = UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRightStringId.Invoicing_Sales_Quotation_Detail_Tax.ToString());

            this.chkEdtLocation.Enabled = moduleControl.MultiLocationStock.Enable;
            this.luLocation.Enabled = moduleControl.MultiLocationStock.Enable;
            this.chkEdtProjNo.Enabled = moduleControl.Project.Enable;
            this.luProjNo.Enabled = moduleControl.Project.Enable;
            this.chkEdtDeptNo.Enabled = moduleControl.Department.Enable;
            this.luDeptNo.Enabled = moduleControl.Department.Enable;
            // This mirrors the pre-fill condition in RangeSet, so tax type can be ticked only when
            // it was also pre-filled.
            this.checkEdit_TaxType.Enabled = useTaxType && myAllowRunTaxType && canEditTaxType;
            this.lookUpEdit_TaxType.Enabled = useTaxType && myAllowRunTaxType && canEditTaxType;
        }

        /// <summary>
        /// sbtnOK has DialogResult.OK from the designer. Resetting it to None first keeps the
        /// dialog open whenever a check below returns early.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.None;
            // At least one of the twelve field ticks must be set. The price book box alone does
            // not count.
            if (!this.chkEdtItemCode.Checked && !this.chkEdtLocation.Checked && !this.chkEdtProjNo.Checked && !this.chkEdtDeptNo.Checked && !this.chkEdtQty.Checked
                && !this.checkEdit_UnitPrice.Checked && !this.chkEdtDescription.Checked && !this.checkEdit_Discount.Checked && !this.checkEdit_TaxType.Checked
                && !this.checkEdit_UOM.Checked && !this.chkEdtDeliveryDate.Checked && !this.chkEdtEstimatedDeliveryDate.Checked)
            {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(QuotationStringId.InfoMessage_TickCheckBoxToUpdate));
                this.chkEdtLocation.Focus();
                return;
            }
            if (this.chkEdtQty.Checked)
            {
                try
                {
                    // The converted value is discarded. Only a thrown exception matters here, and
                    // it marks the quantity as invalid.
                    CYDETOR.Data.Convert.ToDecimal(this.edtQty.EditValue);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_InvalidQty));
                    this.edtQty.Focus();
                    return;
                }
            }
            if (this.checkEdit_UnitPrice.Checked)
            {
                try
                {
                    // This check runs even when the price book is ticked and the price editor is
                    // disabled, so the pre-filled price must still convert.
                    CYDETOR.Data.Convert.ToDecimal(this.edtUnitPrice.EditValue);
                }
                catch
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(QuotationStringId.ErrorMessage_InvalidUnitPrice));
                    this.edtUnitPrice.Focus();
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Locks manual price entry while the price book supplies prices. The unit price tick
        /// itself is not changed.
        /// </summary>
        private void chkEditUsePriceBook_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEditUsePriceBook.Checked)
                edtUnitPrice.Enabled = false;
            else
                edtUnitPrice.Enabled = true;
        }

    }
}

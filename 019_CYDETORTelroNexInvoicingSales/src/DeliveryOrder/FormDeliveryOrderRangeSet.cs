/*
 * Edits many delivery order detail rows at once. The static RangeSet method opens this dialog
 * pre-filled from the focused grid row. After OK, it writes each ticked field into every selected
 * row of type "N" or "P". A field is skipped on a row when that row's column lock, chosen from the
 * row's transfer origin, forbids it, and unit price or discount can instead be looked up per row
 * from the price book. Module licences, access rights and the tax-type options decide which fields
 * are editable, both during pre-fill and in the Load handler, which reads a static flag that
 * RangeSet sets first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// Modal dialog whose public properties hand the chosen values and tick states back to
    /// RangeSet; each field is a check box paired with an editor, and only ticked fields are
    /// applied to rows.
    /// </summary>
    public class FormDeliveryOrderRangeSet : DevExpress.XtraEditors.XtraForm
    {
        #region Static Methods

        /// <summary>
        /// Static, so RangeSet stores the document's IsAllowRunTaxType here before the form is
        /// built, and FormStockDocumentBulkSet_Load later reads it to enable the tax-type controls;
        /// the two must run in that order, and the value stays set between calls.
        /// </summary>
        private static bool myAllowRunTaxType = true;

        /// <summary>
        /// Entry point: checks the grid has rows, gathers rights and module switches, shows the
        /// dialog, then applies the result to the rows. noUOMItemCodeList is only appended to,
        /// never cleared, so the caller owns it and reads it afterwards.
        /// </summary>
        public static void RangeSet(IWin32Window owner,
            DevExpress.XtraGrid.Views.Grid.GridView gridView, DeliveryOrder document, List<string> noUOMItemCodeList)
        {
            // With an empty grid there is nothing to set, so an information message is shown and
            // no dialog opens.
            if (gridView.RowCount < 1)
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(DeliveryOrderStringId.InfoMessage_NoItem));
                return;
            }
            
            DBSetting dbSetting = document.Command.DBSetting;
            CYDETOR.TelroNex.Controller.ModuleController module = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(document.Command.DBSetting).ModuleController;

            // Prices may be edited when the user holds the view-price right or the express edition
            // is licensed; here this gates only the pre-fill of discount and unit price, while
            // Load uses the same test to enable their controls.
            bool allowEditPrice = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(
                document.Command.DBSetting).AccessRight.IsAccessible("INV_SALES_DO_VIEW_PRICE") || module.ExpressEdition.Has;

            // Tax type is pre-filled only when this system option, the document's own flag and the
            // user's tax-type right are all true.
            bool sysOptionUseTaxType = document.Command.DBReg.GetBoolean(new UseTaxType());
            myAllowRunTaxType = document.IsAllowRunTaxType;

            // The tax-type right here comes from the document's own login object, while Load
            // checks it through the authentication object obtained from the DB settings.
            CYDETOR.TelroNex.Authentication.UserAuthentication login = document.UserAuthentication;
            bool accessRight = login.AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.InvoicingUseTaxType.ToString());
            // Policy flag checked later for unit price only; the discount block does not consult
            // it.
            bool enableEditUnitPrice = CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(document.Command.DBSetting).DeliveryOrderSystemOptionPolicy.CanEditUnitPrice;
            
            //Get Selected ItemCode List
            int[] selectedIndice = gridView.GetSelectedRows();
            // Item codes of the selected rows feed the UOM lookup filter in Load; handles for
            // which GetDataRow returns null are skipped. A code is added once per selected row, so
            // repeats are possible.
            List<string> itemCodeList = new List<string>(selectedIndice.Length);
            for (int i = 0; i < selectedIndice.Length; i++)
            {
                DataRow dr = gridView.GetDataRow(selectedIndice[i]);
                if (dr != null)
                {
                    itemCodeList.Add(dr["ItemCode"].ToString());
                }
            }
            
            // The using block disposes the dialog once the rows have been updated or the dialog
            // cancelled.
            using (FormDeliveryOrderRangeSet frm = new FormDeliveryOrderRangeSet(dbSetting, itemCodeList))
            {
                // Pre-fill uses the focused row, which need not be one of the selected rows; if no
                // data row is focused the editors start empty and the max lengths below keep their
                // designer values.
                DataRow focusedDataRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                if (focusedDataRow != null)
                {
                    frm.AccNo = focusedDataRow["AccNo"];
                    frm.ItemCode = focusedDataRow["ItemCode"];
                    frm.Qty = focusedDataRow["Qty"];
                    frm.Description = focusedDataRow["Description"];
                    frm.UOM = focusedDataRow["UOM"];
                    frm.DeliveryDate = focusedDataRow["DeliveryDate"];
                    frm.EstimatedDeliveryDate = focusedDataRow["EstimatedDeliveryDate"];
                    frm.YourPODate = focusedDataRow["YourPODate"];
                    frm.YourPONo = focusedDataRow["YourPONo"];
                    
                    // Module-gated fields are loaded only when their module is on, matching the
                    // controls Load enables.
                    if (module.MultiLocationStock.Enable)
                        frm.StockLocation = focusedDataRow["Location"];

                    if (module.Project.Enable)
                        frm.ProjNo = focusedDataRow["ProjNo"];

                    if (module.Department.Enable)
                        frm.DeptNo = focusedDataRow["DeptNo"];

                    if (module.FOC.Enable)
                        frm.FOCQty = focusedDataRow["FOCQty"];
                    if ((sysOptionUseTaxType && myAllowRunTaxType) && (accessRight))
                        frm.TaxType = focusedDataRow["TaxType"];

                    // Users without price access see discount and unit price start empty.
                    if (allowEditPrice)
                    {
                        frm.Discount = focusedDataRow["Discount"];
                        frm.UnitPrice = focusedDataRow["UnitPrice"];
                    }

                    // Editor lengths copy the detail table's column MaxLength so typed text cannot
                    // exceed what the column accepts.
                    frm.textEdit_Discount.Properties.MaxLength = document.DataTableDetail.Columns["Discount"].MaxLength;
                    frm.txtEditYourPONo.Properties.MaxLength = document.DataTableDetail.Columns["YourPONo"].MaxLength;
                    frm.textEdit_EstimatedDeliveryDate.Properties.MaxLength = document.DataTableDetail.Columns["EstimatedDeliveryDate"].MaxLength;
                    frm.edtDescription.Properties.MaxLength = document.DataTableDetail.Columns["Description"].MaxLength;
                }

                // The label counts selected rows only, even though an empty selection later falls
                // back to the focused row.
                frm.TotalRowsAffected = gridView.SelectedRowsCount;

                // The dialog returns OK only after sbtnOK_Click has validated the input; any other
                // result leaves the rows untouched.
                if (frm.ShowDialog(owner) == DialogResult.OK)
                {
                    // Grid repaint and net-total recalculation are held off while many cells
                    // change, and the finally block turns both back on even if a write throws.
                    gridView.BeginUpdate();
                    document.DisableCalcNetTotal();
                    try
                    {
                        // Selection is read again after the dialog closes; when nothing is
                        // selected, only the focused row is updated, and only if its handle is not
                        // negative.
                        int[] rows = gridView.GetSelectedRows();
                        if (rows == null || rows.Length == 0)
                            if (gridView.FocusedRowHandle >= 0)
                                rows = new int[1] { gridView.FocusedRowHandle };

                        // Column locks for the "DO" document type are fetched once, before the
                        // loop, and reused for every row.
                        CYDETOR.TelroNex.Common.ColumnLock myColumnLock = CYDETOR.TelroNex.Common.ColumnLock.GetOrCreate(dbSetting);
                        CYDETOR.TelroNex.Common.ColumnLockEntity packageColumnLock = myColumnLock.GetColumnLockEntity("DO", CYDETOR.TelroNex.Common.ColumnLockDetailType.Package);
                        CYDETOR.TelroNex.Common.ColumnLockEntity addOnColumnLock = myColumnLock.GetColumnLockEntity("DO", CYDETOR.TelroNex.Common.ColumnLockDetailType.AddOn);
                        // The suffixes are one lower than the lock types: option "1" uses
                        // FullTransferOption1, "2" uses FullTransferOption2, and any other
                        // non-zero option uses FullTransferOption3.
                        CYDETOR.TelroNex.Common.ColumnLockEntity fullTransferOption0ColumnLock = myColumnLock.GetColumnLockEntity("DO", CYDETOR.TelroNex.Common.ColumnLockDetailType.FullTransferOption1);
                        CYDETOR.TelroNex.Common.ColumnLockEntity fullTransferOption1ColumnLock = myColumnLock.GetColumnLockEntity("DO", CYDETOR.TelroNex.Common.ColumnLockDetailType.FullTransferOption2);
                        CYDETOR.TelroNex.Common.ColumnLockEntity fullTransferOption2ColumnLock = myColumnLock.GetColumnLockEntity("DO", CYDETOR.TelroNex.Common.ColumnLockDetailType.FullTransferOption3);
                        // One variable serves every row; it is reset at the start of each
                        // qualifying row.
                        CYDETOR.TelroNex.Common.ColumnLockEntity columnLock = null;

                        // One StockPrice instance serves all price-book lookups in the loop.
                        CYDETOR.TelroNex.Common.StockPrice stockPrice = CYDETOR.TelroNex.Common.StockPrice.Create(dbSetting);

                        foreach (int rowHandle in rows)
                        {
                            DataRow focusedRow = gridView.GetDataRow(rowHandle);
                            if (focusedRow != null)
                            {
                                // Only detail types "N" and "P" are edited; rows of any other type
                                // are passed over unchanged.
                                if (focusedRow["DtlType"].ToString() == "N" || focusedRow["DtlType"].ToString() == "P")
                                {
                                    // Cleared per row so a lock chosen for the previous row cannot
                                    // carry over; "P" rows keep it null and so ignore every column
                                    // lock.
                                    columnLock = null;
                                    if (focusedRow["DtlType"].ToString() == "N")
                                    {
                                        // Lock choice for "N" rows: with all four origin fields
                                        // DBNull the package lock applies; with a non-zero
                                        // FullTransferOption and a FromDocType, one of the three
                                        // full-transfer locks applies; with option 0 and a
                                        // FromDocType the add-on lock applies; any other mix
                                        // leaves no lock. Example: option 2 with FromDocType set
                                        // picks fullTransferOption1ColumnLock.
                                        if (focusedRow["FullTransferOption"] == DBNull.Value && focusedRow["FromDocType"] == DBNull.Value && focusedRow["FromDocNo"] == DBNull.Value && focusedRow["FromDocDtlKey"] == DBNull.Value)
                                        {
                                            columnLock = packageColumnLock;
                                        }
                                        else if (focusedRow["FullTransferOption"] != DBNull.Value && CYDETOR.Data.Convert.ToInt16(focusedRow["FullTransferOption"]) != 0 && focusedRow["FromDocType"] != DBNull.Value)
                                        {
                                            // The branch is chosen on the option's string form, so
                                            // a stored 3 falls to the else and uses the third
                                            // lock.
                                            string fullTransferOption = focusedRow["FullTransferOption"].ToString();
                                            if (fullTransferOption == "1")
                                                columnLock = fullTransferOption0ColumnLock;
                                            else if (fullTransferOption == "2")
                                                columnLock = fullTransferOption1ColumnLock;
                                            else
                                                columnLock = fullTransferOption2ColumnLock;
                                        }
                                        else if (CYDETOR.Data.Convert.ToInt16(focusedRow["FullTransferOption"]) == 0 && focusedRow["FromDocType"] != DBNull.Value)
                                        {
                                            columnLock = addOnColumnLock;
                                        }
                                    }

                                    if (frm.SelectAccNo)
                                    {
                                        // Each block below follows the same rule: write only when
                                        // the field is ticked and the row has no lock or its lock
                                        // does not cover that column.
                                        if (columnLock == null || !(columnLock.IsLock("AccNo")))
                                        {
                                            focusedRow["AccNo"] = frm.AccNo;
                                        }
                                    }  

                                    if (frm.SelectItemCode)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("ItemCode")))
                                        {
                                            focusedRow["ItemCode"] = frm.ItemCode;
                                        }
                                    }   

                                    if (frm.SelectDescription)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("Description")))
                                        {
                                            focusedRow["Description"] = frm.Description;
                                        }
                                    }

                                    if (frm.SelectLocation)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("Location")))
                                        {
                                            focusedRow["Location"] = frm.StockLocation;
                                        }
                                    }

                                    if (frm.SelectProjNo)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("ProjNo")))
                                        {
                                            focusedRow["ProjNo"] = frm.ProjNo;
                                        }
                                    }

                                    if (frm.SelectDeptNo)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("DeptNo")))
                                        {
                                            focusedRow["DeptNo"] = frm.DeptNo;
                                        }
                                    }

                                    if (frm.SelectQty)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("Qty")))
                                        {
                                            focusedRow["Qty"] = frm.Qty;
                                        }
                                    }

                                    // Beyond the tick and the lock check, unit price also needs a
                                    // row with no PackageDocKey and the system policy allowing
                                    // unit price edits.
                                    if (frm.SelectUnitPrice &&
                                        focusedRow["PackageDocKey"] == DBNull.Value &&
                                        (columnLock == null || !(columnLock.IsLock("UnitPrice"))) &&
                                        enableEditUnitPrice)
                                    {
                                        // With price book off, the editor value is written as the
                                        // UnitPrice getter returns it; rounding happened only in
                                        // the setter during pre-fill.
                                        if (!frm.SelectPriceBook)
                                        {
                                            focusedRow["UnitPrice"] = frm.UnitPrice;
                                        }
                                        else
                                        {
                                            // The lookup uses this row's ItemCode and Qty, which
                                            // the blocks above may already have replaced, but its
                                            // UOM before the UOM block below runs, so reordering
                                            // these blocks changes what the price book sees. A
                                            // null result leaves the unit price as it was.
                                            CYDETOR.TelroNex.Common.UnitPriceInfo pi = stockPrice.GetPriceBookUnitPriceInfo(document.DebtorCode, focusedRow["ItemCode"].ToString(), focusedRow["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(focusedRow["Qty"]), document.CurrencyRate, true, true);
                                            if (pi != null)
                                            {
                                                focusedRow["UnitPrice"] = CYDETOR.Data.Convert.ToDBObject(pi.UnitPrice);
                                            }
                                        }
                                    }

                                    // Discount honours the column lock but, unlike unit price, not
                                    // the PackageDocKey or edit-policy conditions.
                                    if (frm.SelectDiscount)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("Discount")))
                                        {
                                            if (!frm.SelectPriceBook)
                                            {
                                                focusedRow["Discount"] = frm.Discount;
                                            }
                                            else
                                            {
                                                // Same lookup as for unit price, made again
                                                // separately, taking the Discount of the result; a
                                                // null result leaves the discount unchanged.
                                                CYDETOR.TelroNex.Common.UnitPriceInfo pi = stockPrice.GetPriceBookUnitPriceInfo(document.DebtorCode, focusedRow["ItemCode"].ToString(), focusedRow["UOM"].ToString(), CYDETOR.Data.Convert.ToDecimal(focusedRow["Qty"]), document.CurrencyRate, true, true);
                                                if (pi != null)
                                                {
                                                    focusedRow["Discount"] = CYDETOR.Data.Convert.ToDBObject(pi.Discount);
                                                }
                                            }
                                        }
                                    }

                                    // FOC quantity is written from the dialog, subject to the
                                    // column lock.
                                    if (frm.SelectFOCQty)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("FOCQty")))
                                        {
                                            focusedRow["FOCQty"] = frm.FOCQty;
                                        }
                                    }

                                    if (frm.SelectTaxType)
                                        if (columnLock == null || !(columnLock.IsLock("TaxType")))
                                            focusedRow["TaxType"] = frm.TaxType;

                                    // UOM is set only if the row's item actually has that UOM in
                                    // ItemUOM; a row with no item code is skipped without being
                                    // reported.
                                    if (frm.SelectUOM)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("UOM")))
                                        {
                                            if (focusedRow["ItemCode"] != DBNull.Value)
                                            {
                                                // A parameterised count query runs per row; on a
                                                // zero count the row keeps its UOM and its item code
                                                // is added to noUOMItemCodeList so the caller can
                                                // report it.
                                                if ((int)(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM ItemUOM WHERE ItemCode=? AND UOM=?", focusedRow["ItemCode"], frm.UOM)) > 0)
                                                    focusedRow["UOM"] = frm.UOM;
                                                else
                                                    noUOMItemCodeList.Add(focusedRow["ItemCode"].ToString());
                                            }
                                        }
                                    }

                                    // PO and delivery date fields follow the same tick-and-lock
                                    // rule; a date left blank writes DBNull.
                                    if (frm.SelectYourPODate)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("YourPODate")))
                                        {
                                            focusedRow["YourPODate"] = frm.YourPODate;
                                        }
                                    }     

                                    if (frm.SelectYourPONo)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("YourPONo")))
                                        {
                                            focusedRow["YourPONo"] = frm.YourPONo;
                                        }
                                    }

                                    if (frm.SelectDeliveryDate)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("DeliveryDate")))
                                        {
                                            focusedRow["DeliveryDate"] = frm.DeliveryDate;
                                        }
                                    } 

                                    if (frm.SelectEstimatedDeliveryDate)
                                    {
                                        if (columnLock == null || !(columnLock.IsLock("EstimatedDeliveryDate")))
                                        {
                                            focusedRow["EstimatedDeliveryDate"] = frm.EstimatedDeliveryDate;
                                        }
                                    }         

                                    // EndEdit commits the row's pending changes before the next
                                    // row is processed.
                                    focusedRow.EndEdit();
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Undo order mirrors the setup: net totals resume before the grid redraws.
                        document.EnableCalcNetTotal();
                        gridView.EndUpdate();
                    }

                }
                
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Called from RangeSet; stores the DB settings and the item codes that Load uses to filter
        /// the UOM lookup.
        /// </summary>
        public FormDeliveryOrderRangeSet(CYDETOR.Data.DBSetting dbSetting, List<string> itemCodeList)
        {
            InitializeComponent();

            // Runs after the designer code so the form utility sees fully created controls.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            // The Qty, FOCQty and UnitPrice setters need this, and RangeSet assigns them right
            // after construction.
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

            myItemCodeList = itemCodeList;
        }

        #endregion

		#region ControlMethod

		/// <summary>
		/// Load runs when ShowDialog displays the form, after RangeSet has set the properties; it
		/// fills the lookups and enables controls by module and right.
		/// </summary>
		private void FormStockDocumentBulkSet_Load(object sender, EventArgs e)
		{
            //Lookup Edit Initialization
            new NormalAccountLookupEditBuilder().BuildLookupEdit(luAccNo.Properties, myDBSetting);
            CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemLookupEditBuilder.Create().BuildLookupEdit(luItemCode.Properties, myDBSetting);
			new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LocationLookupEditBuilder().BuildLookupEdit(luLocation.Properties, myDBSetting);
			new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ProjectLookupEditBuilder().BuildLookupEdit(luProjNo.Properties, myDBSetting);
			new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.DepartmentLookupEditBuilder().BuildLookupEdit(luDeptNo.Properties, myDBSetting);
			// Kept in a variable because FilterItemCodeUOMList is called on the same builder after
			// BuildLookupEdit.
			CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemUOMLookupEditBuilder b = new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemUOMLookupEditBuilder();
            b.BuildLookupEdit(lookUpEdit_UOM.Properties, myDBSetting);
            b.FilterItemCodeUOMList(myItemCodeList);
            // The tax-type lookup is built with the taxable-supply setting passed to the builder.
            new CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.TaxTypeLookupEditBuilder(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.OnTaxable).BuildLookupEdit(lookUpEdit_TaxType.Properties, myDBSetting);

			// Both date editors get the "Date2" repository setup.
			FormControlUtil u = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            u.SetupRepositoryItem(dateEdtYourPODate.Properties, "Date2");
            u.SetupRepositoryItem(dateEdtDeliveryDate.Properties, "Date2");

            //Edit Checkbox to enable/disable according to User Authentication Policy
            CYDETOR.Data.DBRegistry r = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            CYDETOR.TelroNex.Controller.ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // Recomputed here because the form receives only the DB settings, not the flags
            // RangeSet worked out.
            bool accessRightCanEditPrice = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_VIEW_PRICE") || moduleController.ExpressEdition.Has;
            bool sysOptionUseTaxType = r.GetBoolean(new UseTaxType());
            bool accessRight = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(CYDETOR.TelroNex.Authentication.AccessRightStringId.InvoicingUseTaxType.ToString());

			chkEdtLocation.Enabled = moduleController.MultiLocationStock.Enable;
			luLocation.Enabled = moduleController.MultiLocationStock.Enable;
            chkEdtProjNo.Enabled = moduleController.Project.Enable;
            luProjNo.Enabled = moduleController.Project.Enable;
            chkEdtDeptNo.Enabled = moduleController.Department.Enable;
            luDeptNo.Enabled = moduleController.Department.Enable;
            checkEdit_FOCQty.Enabled = moduleController.FOC.Enable;
            textEdit_FOCQty.Enabled = moduleController.FOC.Enable;
            // Combines the static flag set by RangeSet with the system option and the user's
            // right, the same test RangeSet used for pre-fill.
            checkEdit_TaxType.Enabled = (sysOptionUseTaxType && myAllowRunTaxType) && (accessRight);
            lookUpEdit_TaxType.Enabled = (sysOptionUseTaxType && myAllowRunTaxType) && (accessRight);
            checkEdit_Discount.Enabled = accessRightCanEditPrice;
            textEdit_Discount.Enabled = accessRightCanEditPrice;
            checkEdit_UnitPrice.Enabled = accessRightCanEditPrice;
            edtUnitPrice.Enabled = accessRightCanEditPrice;
            // The price-book box shares the price right, so users who cannot edit prices cannot
            // fetch them from the price book either.
            chkEditUsePriceBook.Enabled = accessRightCanEditPrice;
		}

	    /// <summary>
	    /// Disposes the designer container when called with disposing true, then lets the base form
	    /// release its own resources.
	    /// </summary>
	    protected override void Dispose(bool disposing)
		{
	      if (disposing && components != null) {
	        components.Dispose();
	      }
	      base.Dispose(disposing);
		}

	    #endregion

        #region Designer

        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit checkEdit_Discount;
        private DevExpress.XtraEditors.CheckEdit checkEdit_FOCQty;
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
        private DevExpress.XtraEditors.CheckEdit chkEdtYourPODate;
        private DevExpress.XtraEditors.CheckEdit chkEdtYourPONo;
        private DevExpress.XtraEditors.DateEdit dateEdtDeliveryDate;
        private DevExpress.XtraEditors.DateEdit dateEdtYourPODate;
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
        private DevExpress.XtraEditors.TextEdit textEdit_FOCQty;
        private DevExpress.XtraEditors.TextEdit txtEditYourPONo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblAffectedRows;
        private DevExpress.XtraEditors.CheckEdit checkEditAccNo;
        private DevExpress.XtraEditors.LookUpEdit luAccNo;

        /// <summary>
        /// Designer setup: lays out every control from the resource file, makes sbtnOK return OK
        /// and call sbtnOK_Click, and wires the Load and price-book handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeliveryOrderRangeSet));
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
            this.chkEdtDeliveryDate = new DevExpress.XtraEditors.CheckEdit();
            this.txtEditYourPONo = new DevExpress.XtraEditors.TextEdit();
            this.chkEdtYourPONo = new DevExpress.XtraEditors.CheckEdit();
            this.chkEditUsePriceBook = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkEdtEstimatedDeliveryDate = new DevExpress.XtraEditors.CheckEdit();
            this.dateEdtDeliveryDate = new DevExpress.XtraEditors.DateEdit();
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
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditYourPONo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtYourPONo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtEstimatedDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_EstimatedDeliveryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luAccNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkEdtLocation
            // 
            resources.ApplyResources(this.chkEdtLocation, "chkEdtLocation");
            this.chkEdtLocation.Name = "chkEdtLocation";
            this.chkEdtLocation.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtLocation.Properties.Appearance.BackColor")));
            this.chkEdtLocation.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtLocation.Properties.Caption = resources.GetString("chkEdtLocation.Properties.Caption");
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
            this.chkEdtProjNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtProjNo.Properties.Appearance.BackColor")));
            this.chkEdtProjNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtProjNo.Properties.Caption = resources.GetString("chkEdtProjNo.Properties.Caption");
            // 
            // chkEdtDeptNo
            // 
            resources.ApplyResources(this.chkEdtDeptNo, "chkEdtDeptNo");
            this.chkEdtDeptNo.Name = "chkEdtDeptNo";
            this.chkEdtDeptNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDeptNo.Properties.Appearance.BackColor")));
            this.chkEdtDeptNo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDeptNo.Properties.Caption = resources.GetString("chkEdtDeptNo.Properties.Caption");
            // 
            // chkEdtQty
            // 
            resources.ApplyResources(this.chkEdtQty, "chkEdtQty");
            this.chkEdtQty.Name = "chkEdtQty";
            this.chkEdtQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtQty.Properties.Appearance.BackColor")));
            this.chkEdtQty.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtQty.Properties.Caption = resources.GetString("chkEdtQty.Properties.Caption");
            // 
            // checkEdit_UnitPrice
            // 
            resources.ApplyResources(this.checkEdit_UnitPrice, "checkEdit_UnitPrice");
            this.checkEdit_UnitPrice.Name = "checkEdit_UnitPrice";
            this.checkEdit_UnitPrice.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_UnitPrice.Properties.Appearance.BackColor")));
            this.checkEdit_UnitPrice.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_UnitPrice.Properties.Caption = resources.GetString("checkEdit_UnitPrice.Properties.Caption");
            // 
            // luLocation
            // 
            resources.ApplyResources(this.luLocation, "luLocation");
            this.luLocation.Name = "luLocation";
            this.luLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luLocation.Properties.Buttons"))))});
            // 
            // luProjNo
            // 
            resources.ApplyResources(this.luProjNo, "luProjNo");
            this.luProjNo.Name = "luProjNo";
            this.luProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luProjNo.Properties.Buttons"))))});
            // 
            // luDeptNo
            // 
            resources.ApplyResources(this.luDeptNo, "luDeptNo");
            this.luDeptNo.Name = "luDeptNo";
            this.luDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDeptNo.Properties.Buttons"))))});
            // 
            // edtQty
            // 
            resources.ApplyResources(this.edtQty, "edtQty");
            this.edtQty.Name = "edtQty";
            // 
            // edtUnitPrice
            // 
            resources.ApplyResources(this.edtUnitPrice, "edtUnitPrice");
            this.edtUnitPrice.Name = "edtUnitPrice";
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // chkEdtItemCode
            // 
            resources.ApplyResources(this.chkEdtItemCode, "chkEdtItemCode");
            this.chkEdtItemCode.Name = "chkEdtItemCode";
            this.chkEdtItemCode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtItemCode.Properties.Appearance.BackColor")));
            this.chkEdtItemCode.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtItemCode.Properties.Caption = resources.GetString("chkEdtItemCode.Properties.Caption");
            // 
            // luItemCode
            // 
            resources.ApplyResources(this.luItemCode, "luItemCode");
            this.luItemCode.Name = "luItemCode";
            this.luItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luItemCode.Properties.Buttons"))))});
            // 
            // chkEdtDescription
            // 
            resources.ApplyResources(this.chkEdtDescription, "chkEdtDescription");
            this.chkEdtDescription.Name = "chkEdtDescription";
            this.chkEdtDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDescription.Properties.Appearance.BackColor")));
            this.chkEdtDescription.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDescription.Properties.Caption = resources.GetString("chkEdtDescription.Properties.Caption");
            // 
            // edtDescription
            // 
            resources.ApplyResources(this.edtDescription, "edtDescription");
            this.edtDescription.Name = "edtDescription";
            // 
            // lblAffectedRows
            // 
            this.lblAffectedRows.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
            this.lblAffectedRows.Name = "lblAffectedRows";
            // 
            // checkEdit_UOM
            // 
            resources.ApplyResources(this.checkEdit_UOM, "checkEdit_UOM");
            this.checkEdit_UOM.Name = "checkEdit_UOM";
            this.checkEdit_UOM.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_UOM.Properties.Appearance.BackColor")));
            this.checkEdit_UOM.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_UOM.Properties.Caption = resources.GetString("checkEdit_UOM.Properties.Caption");
            // 
            // checkEdit_FOCQty
            // 
            resources.ApplyResources(this.checkEdit_FOCQty, "checkEdit_FOCQty");
            this.checkEdit_FOCQty.Name = "checkEdit_FOCQty";
            this.checkEdit_FOCQty.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_FOCQty.Properties.Appearance.BackColor")));
            this.checkEdit_FOCQty.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_FOCQty.Properties.Caption = resources.GetString("checkEdit_FOCQty.Properties.Caption");
            // 
            // checkEdit_TaxType
            // 
            resources.ApplyResources(this.checkEdit_TaxType, "checkEdit_TaxType");
            this.checkEdit_TaxType.Name = "checkEdit_TaxType";
            this.checkEdit_TaxType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_TaxType.Properties.Appearance.BackColor")));
            this.checkEdit_TaxType.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_TaxType.Properties.Caption = resources.GetString("checkEdit_TaxType.Properties.Caption");
            // 
            // checkEdit_Discount
            // 
            resources.ApplyResources(this.checkEdit_Discount, "checkEdit_Discount");
            this.checkEdit_Discount.Name = "checkEdit_Discount";
            this.checkEdit_Discount.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEdit_Discount.Properties.Appearance.BackColor")));
            this.checkEdit_Discount.Properties.Appearance.Options.UseBackColor = true;
            this.checkEdit_Discount.Properties.Caption = resources.GetString("checkEdit_Discount.Properties.Caption");
            // 
            // textEdit_Discount
            // 
            resources.ApplyResources(this.textEdit_Discount, "textEdit_Discount");
            this.textEdit_Discount.Name = "textEdit_Discount";
            // 
            // textEdit_FOCQty
            // 
            resources.ApplyResources(this.textEdit_FOCQty, "textEdit_FOCQty");
            this.textEdit_FOCQty.Name = "textEdit_FOCQty";
            // 
            // lookUpEdit_TaxType
            // 
            resources.ApplyResources(this.lookUpEdit_TaxType, "lookUpEdit_TaxType");
            this.lookUpEdit_TaxType.Name = "lookUpEdit_TaxType";
            this.lookUpEdit_TaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxType.Properties.Buttons"))))});
            // 
            // lookUpEdit_UOM
            // 
            resources.ApplyResources(this.lookUpEdit_UOM, "lookUpEdit_UOM");
            this.lookUpEdit_UOM.Name = "lookUpEdit_UOM";
            this.lookUpEdit_UOM.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_UOM.Properties.Buttons"))))});
            // 
            // chkEdtYourPODate
            // 
            resources.ApplyResources(this.chkEdtYourPODate, "chkEdtYourPODate");
            this.chkEdtYourPODate.Name = "chkEdtYourPODate";
            this.chkEdtYourPODate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtYourPODate.Properties.Appearance.BackColor")));
            this.chkEdtYourPODate.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtYourPODate.Properties.Caption = resources.GetString("chkEdtYourPODate.Properties.Caption");
            // 
            // dateEdtYourPODate
            // 
            resources.ApplyResources(this.dateEdtYourPODate, "dateEdtYourPODate");
            this.dateEdtYourPODate.Name = "dateEdtYourPODate";
            this.dateEdtYourPODate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtYourPODate.Properties.Buttons"))))});
            this.dateEdtYourPODate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtYourPODate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtYourPODate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dateEdtYourPODate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            // 
            // chkEdtDeliveryDate
            // 
            resources.ApplyResources(this.chkEdtDeliveryDate, "chkEdtDeliveryDate");
            this.chkEdtDeliveryDate.Name = "chkEdtDeliveryDate";
            this.chkEdtDeliveryDate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtDeliveryDate.Properties.Appearance.BackColor")));
            this.chkEdtDeliveryDate.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtDeliveryDate.Properties.Caption = resources.GetString("chkEdtDeliveryDate.Properties.Caption");
            // 
            // txtEditYourPONo
            // 
            resources.ApplyResources(this.txtEditYourPONo, "txtEditYourPONo");
            this.txtEditYourPONo.Name = "txtEditYourPONo";
            // 
            // chkEdtYourPONo
            // 
            resources.ApplyResources(this.chkEdtYourPONo, "chkEdtYourPONo");
            this.chkEdtYourPONo.Name = "chkEdtYourPONo";
            this.chkEdtYourPONo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtYourPONo.Properties.Appearance.BackColor")));
            this.chkEdtYourPONo.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtYourPONo.Properties.Caption = resources.GetString("chkEdtYourPONo.Properties.Caption");
            // 
            // chkEditUsePriceBook
            // 
            resources.ApplyResources(this.chkEditUsePriceBook, "chkEditUsePriceBook");
            this.chkEditUsePriceBook.Name = "chkEditUsePriceBook";
            this.chkEditUsePriceBook.Properties.Caption = resources.GetString("chkEditUsePriceBook.Properties.Caption");
            this.chkEditUsePriceBook.CheckedChanged += new System.EventHandler(this.chkEditUsePriceBook_CheckedChanged);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.checkEditAccNo);
            this.panelControl1.Controls.Add(this.luAccNo);
            this.panelControl1.Controls.Add(this.chkEdtEstimatedDeliveryDate);
            this.panelControl1.Controls.Add(this.dateEdtDeliveryDate);
            this.panelControl1.Controls.Add(this.chkEdtDeliveryDate);
            this.panelControl1.Controls.Add(this.edtUnitPrice);
            this.panelControl1.Controls.Add(this.chkEditUsePriceBook);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.chkEdtQty);
            this.panelControl1.Controls.Add(this.checkEdit_UnitPrice);
            this.panelControl1.Controls.Add(this.luDeptNo);
            this.panelControl1.Controls.Add(this.edtQty);
            this.panelControl1.Controls.Add(this.txtEditYourPONo);
            this.panelControl1.Controls.Add(this.chkEdtYourPONo);
            this.panelControl1.Controls.Add(this.chkEdtLocation);
            this.panelControl1.Controls.Add(this.chkEdtItemCode);
            this.panelControl1.Controls.Add(this.luItemCode);
            this.panelControl1.Controls.Add(this.chkEdtProjNo);
            this.panelControl1.Controls.Add(this.chkEdtDeptNo);
            this.panelControl1.Controls.Add(this.edtDescription);
            this.panelControl1.Controls.Add(this.luLocation);
            this.panelControl1.Controls.Add(this.luProjNo);
            this.panelControl1.Controls.Add(this.lookUpEdit_TaxType);
            this.panelControl1.Controls.Add(this.checkEdit_FOCQty);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.checkEdit_UOM);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.checkEdit_TaxType);
            this.panelControl1.Controls.Add(this.checkEdit_Discount);
            this.panelControl1.Controls.Add(this.chkEdtDescription);
            this.panelControl1.Controls.Add(this.textEdit_Discount);
            this.panelControl1.Controls.Add(this.textEdit_FOCQty);
            this.panelControl1.Controls.Add(this.lookUpEdit_UOM);
            this.panelControl1.Controls.Add(this.chkEdtYourPODate);
            this.panelControl1.Controls.Add(this.dateEdtYourPODate);
            this.panelControl1.Controls.Add(this.textEdit_EstimatedDeliveryDate);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // chkEdtEstimatedDeliveryDate
            // 
            resources.ApplyResources(this.chkEdtEstimatedDeliveryDate, "chkEdtEstimatedDeliveryDate");
            this.chkEdtEstimatedDeliveryDate.Name = "chkEdtEstimatedDeliveryDate";
            this.chkEdtEstimatedDeliveryDate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtEstimatedDeliveryDate.Properties.Appearance.BackColor")));
            this.chkEdtEstimatedDeliveryDate.Properties.Appearance.Options.UseBackColor = true;
            this.chkEdtEstimatedDeliveryDate.Properties.Caption = resources.GetString("chkEdtEstimatedDeliveryDate.Properties.Caption");
            // 
            // dateEdtDeliveryDate
            // 
            resources.ApplyResources(this.dateEdtDeliveryDate, "dateEdtDeliveryDate");
            this.dateEdtDeliveryDate.Name = "dateEdtDeliveryDate";
            this.dateEdtDeliveryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDeliveryDate.Properties.Buttons"))))});
            this.dateEdtDeliveryDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDeliveryDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtDeliveryDate.Properties.DisplayFormat.FormatString = "dd/MM/yyyy";
            this.dateEdtDeliveryDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            // 
            // textEdit_EstimatedDeliveryDate
            // 
            resources.ApplyResources(this.textEdit_EstimatedDeliveryDate, "textEdit_EstimatedDeliveryDate");
            this.textEdit_EstimatedDeliveryDate.Name = "textEdit_EstimatedDeliveryDate";
            // 
            // checkEditAccNo
            // 
            resources.ApplyResources(this.checkEditAccNo, "checkEditAccNo");
            this.checkEditAccNo.Name = "checkEditAccNo";
            this.checkEditAccNo.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("checkEditAccNo.Properties.Appearance.BackColor")));
            this.checkEditAccNo.Properties.Appearance.Options.UseBackColor = true;
            this.checkEditAccNo.Properties.Caption = resources.GetString("checkEditAccNo.Properties.Caption");
            // 
            // luAccNo
            // 
            resources.ApplyResources(this.luAccNo, "luAccNo");
            this.luAccNo.Name = "luAccNo";
            this.luAccNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luAccNo.Properties.Buttons"))))});
            // 
            // FormDeliveryOrderRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeliveryOrderRangeSet";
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
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditYourPONo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtYourPONo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditUsePriceBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtEstimatedDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_EstimatedDeliveryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luAccNo.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region PublicProperties

        /// <summary>
        /// DB settings from the constructor, used by Load to build lookups and read options.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Item codes of the rows selected when the dialog opened.
        /// </summary>
        List<string> myItemCodeList;

        /// <summary>
        /// Used to round quantities and costs in the property setters.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Each Select property reports whether its check box is ticked; RangeSet writes a field
        /// only when it returns true.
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
        /// Switches unit price and discount from typed values to per-row price book lookups.
        /// </summary>
        public bool SelectPriceBook
        {
            get { return chkEditUsePriceBook.Checked; }
        }

        public bool SelectDescription
        {
            get { return chkEdtDescription.Checked; }
        }

        /// <summary>
        /// Value properties wrap the editors' EditValue; RangeSet sets them from the focused row
        /// and reads them back when applying.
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

        public object YourPONo
        {
            // Returns the text, so a cleared box is written to rows as an empty string rather than
            // DBNull.
            get { return txtEditYourPONo.Text; }
            set 
            { 
                // A DBNull column value shows as an empty box.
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

        public object YourPODate
        {
            // An empty editor gives DBNull, so ticking the field with no date clears that column
            // on every affected row.
            get { return ((dateEdtYourPODate.Text != "") ? dateEdtYourPODate.DateTime : DBNull.Value); }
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

        public object DeliveryDate
        {
            get { return ((dateEdtDeliveryDate.Text != "") ? dateEdtDeliveryDate.DateTime : DBNull.Value); }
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
        /// Passes EditValue both ways without conversion, unlike the date properties.
        /// </summary>
        public object EstimatedDeliveryDate
        {
            get { return textEdit_EstimatedDeliveryDate.EditValue; }
            set { textEdit_EstimatedDeliveryDate.EditValue = value; }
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
            set
            {
                if (value != DBNull.Value)
                {
                    // Rounded with the quantity setting when loaded; the getter returns whatever
                    // the editor then holds.
                    textEdit_FOCQty.EditValue = myDecimalSetting.RoundQuantity(value);
                }
                else
                {
                    textEdit_FOCQty.EditValue = value;
                }
            }
        }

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
        /// Same pattern as FOCQty: a non-null value is rounded by RoundQuantity on the way in, and
        /// DBNull passes through.
        /// </summary>
        public object Qty
        {
            get
            {
                return edtQty.EditValue;
            }
            set
            {
                if (value != DBNull.Value)
                {
                    this.edtQty.EditValue = this.myDecimalSetting.RoundQuantity(value);
                }
                else
                {
                    this.edtQty.EditValue = value;
                }
            }
        }

        /// <summary>
        /// Pre-filled prices are rounded with RoundCost rather than the quantity rule.
        /// </summary>
        public object UnitPrice
        {
            get
            {
                return edtUnitPrice.EditValue;
            }
            set
            {
                if (value != DBNull.Value)
                {
                    edtUnitPrice.EditValue = myDecimalSetting.RoundCost(value);
                }
                else
                {
                    edtUnitPrice.EditValue = value;
                }
            }
        }
        
        /// <summary>
        /// Passed through unchanged; its length limit is set by RangeSet.
        /// </summary>
        public object Description
        {
            get { return edtDescription.EditValue; }
            set { edtDescription.EditValue = value; }
        }


        /// <summary>
        /// Write-only; shows a localized message built from the given row count.
        /// </summary>
        public int TotalRowsAffected
        {
            set { lblAffectedRows.Text = Localizer.GetString(DeliveryOrderStringId.InfoMessage_TotalRowsUpdated, value.ToString()); }
        }
        #endregion

        /// <summary>
        /// Validates before the dialog may close: the button's designer DialogResult is OK, so the
        /// result is reset first and set back to OK only after every check passes.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Without this reset, an early return below would still close the dialog with OK.
            DialogResult = DialogResult.None;

            // Sixteen check boxes count; the price-book box is not among them, so ticking it alone
            // still counts as nothing selected.
            bool nothingSelected = !(this.checkEditAccNo.Checked || this.chkEdtItemCode.Checked || this.chkEdtLocation.Checked || this.chkEdtProjNo.Checked || this.chkEdtDeptNo.Checked ||
                                     this.chkEdtQty.Checked || this.checkEdit_UnitPrice.Checked || this.chkEdtDescription.Checked || this.checkEdit_Discount.Checked ||
                                     this.checkEdit_FOCQty.Checked || this.checkEdit_TaxType.Checked || this.checkEdit_UOM.Checked || this.chkEdtYourPODate.Checked || this.chkEdtYourPONo.Checked ||
                                     this.chkEdtDeliveryDate.Checked || this.chkEdtEstimatedDeliveryDate.Checked);

            // Focus goes to the location box whichever field the user was on.
            if (nothingSelected)
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(this, Localizer.GetString(DeliveryOrderStringId.InfoMessage_TickCheckBoxToUpdate));
                chkEdtLocation.Focus();
                return;
            }

            // A value is accepted when Convert.ToDecimal does not throw; the converted value is
            // discarded, and on failure an error is shown and the dialog stays open.
            if (chkEdtQty.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtQty.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DeliveryOrderStringId.ErrorMessage_InvalidQty));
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
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DeliveryOrderStringId.ErrorMessage_InvalidQty));
                    textEdit_FOCQty.Focus();
                    return;
                }
            }

            // This check runs whenever the unit price box is ticked, even with price book on and
            // the editor disabled.
            if (checkEdit_UnitPrice.Checked)
            {
                try
                {
                    CYDETOR.Data.Convert.ToDecimal(edtUnitPrice.EditValue);
                }
                catch
                {
                    CYDETOR.Application.AppMessage.ShowErrorMessage(this, Localizer.GetString(DeliveryOrderStringId.ErrorMessage_InvalidUnitPrice));
                    edtUnitPrice.Focus();
                    return;
                }
            }

            // Reached only when all checks pass; this closes the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Price-book mode disables the typed unit price, since RangeSet then takes prices from the
        /// price book; unticking enables the editor again.
        /// </summary>
        private void chkEditUsePriceBook_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEditUsePriceBook.Checked)
            {
                edtUnitPrice.Enabled = false;
            }
            else
            {
                edtUnitPrice.Enabled = true;
            }
        }
    }
}

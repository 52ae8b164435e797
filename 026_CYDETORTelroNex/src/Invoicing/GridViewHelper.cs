/*
 * Works out, for the focused detail row of a DevExpress invoicing grid, which columns the user may
 * edit, and paints a "filtered by" caption into a grid's group panel. The static constructor fills
 * five hashtables once; they serve as sets of column field names. HandleGridColumnEditable and
 * HandlePackageGridColumnEditable read the user's access rights and the document's state, sort the
 * focused row into one branch, and set each column's AllowEdit from those sets, column-lock
 * entities and invoicing option flags. Every row branch, and each fallback, also tests the tax and
 * SupplyPurchase rights. The three DrawGroupPanel methods build localized caption text from
 * agent-filter settings, per-user filter flags and a per-document-type load setting, then draw the
 * panel background and the right-aligned text themselves.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Collections;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Reflection;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;


namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Has only static members and no instance state. The hashtables are used as sets: every value
    /// is an empty string and only ContainsKey is read. Their lookups use Hashtable's default
    /// comparer, so they match exact case, while the single-column checks written with
    /// string.Compare(..., true) ignore case.
    /// </summary>
    public class GridViewHelper
    {
        /// <summary>
        /// Field names locked in every row branch of both handlers, whatever the row type, option
        /// flags or access rights. The fallback loops do not read this set, but they lock
        /// everything except FurtherDescription anyway.
        /// </summary>
        private static Hashtable myNonEditableHashtable;
        /// <summary>
        /// Extra locks used only for rows whose PackageDocKey is non-empty. Because UnitPrice and
        /// ItemCode are here, the package branch never offers them, whatever CanEditUnitPrice says.
        /// </summary>
        private static Hashtable myPackageMasterNonEditableHashtable;
        /// <summary>
        /// Extra locks for rows whose ValueXferSODocKey is non-empty: the item code and UOM cannot
        /// change, while prices and quantities still follow the branch's own rules.
        /// </summary>
        private static Hashtable myValueTransferNonEditableHashtable;
        /// <summary>
        /// A whitelist rather than a lock list. For DtlType "S" rows, only these names and UDF_
        /// columns become editable, and every other column is locked.
        /// </summary>
        private static Hashtable myGroupTotalEditableHashtable;
        /// <summary>
        /// Whitelist for DtlType "D" and "V" rows. Account, project, department and some tax fields
        /// stay editable here, on top of the descriptions, unless a right denies them earlier in
        /// the condition.
        /// </summary>
        private static Hashtable myDiscountEditableHashtable;

        /// <summary>
        /// Runs once, before the first use of any static member. Hashtable.Add throws on a key
        /// already in the same table. A name repeated inside one set would therefore make the type
        /// initializer fail, and every later call into the class would throw. The same name may
        /// appear in different sets.
        /// </summary>
        static GridViewHelper()
        {
            myNonEditableHashtable = new Hashtable();
            myPackageMasterNonEditableHashtable = new Hashtable();
            myValueTransferNonEditableHashtable = new Hashtable();
            myGroupTotalEditableHashtable = new Hashtable();
            myDiscountEditableHashtable = new Hashtable();

            myNonEditableHashtable.Add("Rate", "");
            myNonEditableHashtable.Add("SmallestQty", "");
            myNonEditableHashtable.Add("DiscountAmt", "");
            myNonEditableHashtable.Add("Tax", "");
            myNonEditableHashtable.Add("FromDocType", "");
            myNonEditableHashtable.Add("FromDocNo", "");
            myNonEditableHashtable.Add("FromDocDtlKey", "");
            myNonEditableHashtable.Add("FullTransferOption", "");
            myNonEditableHashtable.Add("Seq", "");
            myNonEditableHashtable.Add("LocalSubTotal", "");
            myNonEditableHashtable.Add("BonusPoint", "");
            myNonEditableHashtable.Add("SmallestUnitPrice", "");
            myNonEditableHashtable.Add("SerialNoList", "");
            myNonEditableHashtable.Add("LocalTax", "");
            myNonEditableHashtable.Add("TaxCurrencyTax", "");
            myNonEditableHashtable.Add("SubTotalExTax", "");
            myNonEditableHashtable.Add("FromSODocList", "");
            myNonEditableHashtable.Add("ExtraDiscountAmt", "");
            myNonEditableHashtable.Add("LocalTaxableAmt", "");
            myNonEditableHashtable.Add("TaxCurrencyTaxableAmt", "");

            // Several tax names repeat entries from myNonEditableHashtable. This is allowed
            // because each set is its own table, and it has no extra effect, since the package
            // branch checks both sets.
            myPackageMasterNonEditableHashtable.Add("ItemCode", "");
            myPackageMasterNonEditableHashtable.Add("UOM", "");
            myPackageMasterNonEditableHashtable.Add("BatchNo", "");
            myPackageMasterNonEditableHashtable.Add("UnitPrice", "");
            myPackageMasterNonEditableHashtable.Add("SubTotal", "");
            myPackageMasterNonEditableHashtable.Add("FOCQty", "");
            myPackageMasterNonEditableHashtable.Add("ForConsignment", "");
            myPackageMasterNonEditableHashtable.Add("TaxableAmt", "");
            myPackageMasterNonEditableHashtable.Add("TaxAdjustment", "");
            myPackageMasterNonEditableHashtable.Add("LocalTaxAdjustment", "");            
            myPackageMasterNonEditableHashtable.Add("SupplyPurchase", "");            

            myPackageMasterNonEditableHashtable.Add("TaxType", "");
            myPackageMasterNonEditableHashtable.Add("TaxRate", "");
            myPackageMasterNonEditableHashtable.Add("Tax", "");
            myPackageMasterNonEditableHashtable.Add("LocalTax", "");
            myPackageMasterNonEditableHashtable.Add("TaxCurrencyTax", "");
            myPackageMasterNonEditableHashtable.Add("TaxExportCountry", "");
            myPackageMasterNonEditableHashtable.Add("TaxPermitNo", "");
            myPackageMasterNonEditableHashtable.Add("TariffCode", "");
            myPackageMasterNonEditableHashtable.Add("LocalTaxableAmt", "");
            myPackageMasterNonEditableHashtable.Add("TaxCurrencyTaxableAmt", "");

            // Only two names, because the value-transfer branch handles UnitPrice and UnitCost
            // itself through the option flag and the cost right.
            myValueTransferNonEditableHashtable.Add("ItemCode", "");
            myValueTransferNonEditableHashtable.Add("UOM", "");

            // Description and FurtherDescription are the only fixed names a DtlType "S" row may
            // edit.
            myGroupTotalEditableHashtable.Add("Description", "");
            myGroupTotalEditableHashtable.Add("FurtherDescription", "");

            myDiscountEditableHashtable.Add("Description", "");
            myDiscountEditableHashtable.Add("FurtherDescription", "");
            myDiscountEditableHashtable.Add("AccNo", "");
            myDiscountEditableHashtable.Add("ProjNo", "");
            myDiscountEditableHashtable.Add("DeptNo", "");
            myDiscountEditableHashtable.Add("SupplyPurchase", "");           
            myDiscountEditableHashtable.Add("TaxType", "");
            myDiscountEditableHashtable.Add("TaxAdjustment", "");
            myDiscountEditableHashtable.Add("LocalTaxAdjustment", "");
            myDiscountEditableHashtable.Add("TariffCode", "");

        }

        /// <summary>
        /// Sets AllowEdit on every grid column when focusedColumn is null, otherwise on that one
        /// column only. Exactly one branch runs. The branches are tried in order and the first
        /// match wins: transferred document, package row, value-transfer row, row copied from
        /// another document, DtlType "S", DtlType "D"/"V", then a default. Each branch returns, so
        /// the fallback loop at the end runs only when no row branch does. A row with both
        /// PackageDocKey and FromDocDtlKey set is therefore treated as a package row.
        /// </summary>
        public static void HandleGridColumnEditable(DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.XtraGrid.Columns.GridColumn focusedColumn,
            InvoicingDocument doc, SystemOptionPolicyInvoicing sopInvoicing)
        {
            // With no view there are no columns to change, so the method leaves at once.
            if (gridView == null)
                return;

            // GetDataRow returns null when the focused handle is not a data row, for example a
            // group row or no focus at all. That null sends the method to the fallback loop.
            DataRow dr = gridView.GetDataRow(gridView.FocusedRowHandle);

            GridColumnCollection cols;

            if (focusedColumn == null)
                cols = gridView.Columns;
            else
            {
                // Wrapping the single focused column in its own collection lets every loop below
                // run unchanged over either one column or all of them.
                cols = new GridColumnCollection(null);
                cols.Add(focusedColumn);
            }

            // Every right defaults to allowed, so when doc is null none of these checks locks
            // anything.
            bool editTaxType = true;
            bool editTaxRate = true;
            bool editTaxAdjustment = true;

            bool editCost = true;

            bool editSupplyPurchase = true;

            if (doc != null)
            {
                // Rights are looked up through the user authentication object for the document's
                // database setting, by access-right id string. A false result locks the matching
                // column in every branch below.
                UserAuthentication ua = UserAuthentication.GetOrCreate(doc.Command.DBSetting);
                editTaxType = ua.AccessRight.IsAccessible(AccessRightStringId.EditTaxType.ToString());
                editTaxRate = ua.AccessRight.IsAccessible(AccessRightStringId.EditTaxRate.ToString());
                editTaxAdjustment = ua.AccessRight.IsAccessible(AccessRightStringId.EditTaxAdjustment.ToString());
                editCost = ua.AccessRight.IsAccessible(AccessRightStringId.CanEditUnitCost.ToString());

                // Only for document types "DN", "CN" and "PR" does SupplyPurchase depend on the
                // tax base currency code equalling "MYR". For any other document type it stays
                // editable as far as this check goes.
                if (doc.DocType == "DN"
                    || doc.DocType == "CN"
                    || doc.DocType == "PR")
                    editSupplyPurchase = doc.Command.TaxBaseCurrencyCode == "MYR";
            }

            // A focused data row is needed to choose a row branch. Without one, every column gets
            // the restrictive fallback treatment.
            if (dr != null)
            {
                // Row-type rules apply only when creating or editing; any other action falls
                // through to the fallback loop, which leaves only FurtherDescription editable.
                if (doc.Action == Action.New || doc.Action == Action.Edit)
                {
                    // The column-lock object supplies a lock entity for each document type and
                    // detail kind. Wherever a branch fetches one and gets null, no extra columns
                    // are locked.
                    ColumnLock cl = ColumnLock.GetOrCreate(doc.Command.DBSetting);

                    DataTable dtDtl = dr.Table;
                    // DBNull.ToString() gives an empty string, so a row with no DtlType matches
                    // none of the letter branches and ends in the default branch.
                    string dtlType = dr["DtlType"].ToString();

                    // Read once here so that the UnitPrice checks in several branches all use the
                    // same option value.
                    bool canEditUnitPrice = sopInvoicing.CanEditUnitPrice;

                    if ((dtDtl.Columns.Contains("TransferedQty") && CYDETOR.Data.Convert.ToDecimal(dr["TransferedQty"]) != 0)
                        || (doc.DataTableMaster.Columns.Contains("CanTransferByValue") 
                        && doc.MasterRow["CanTransferByValue"].ToString() == "T" 
                        && doc.DataTableMaster.Columns.Contains("TransferedAmt") 
                        && CYDETOR.Data.Convert.ToDecimal(doc.MasterRow["TransferedAmt"]) > 0
                        || doc.DataTableMaster.Columns.Contains("ToDocKey")
                        && doc.MasterRow["ToDocKey"] != DBNull.Value))
                    {
                        //Existing SO
                        bool canEdit = sopInvoicing.CanEditTransferredDocuments;
                        // ItemCode is locked by name here. FurtherDescription is always opened
                        // unless a right-based test denies it first. FOCQty also needs an item
                        // code. Every other unlisted column follows CanEditTransferredDocuments,
                        // so turning that option off leaves only FurtherDescription editable.
                        foreach (GridColumn column in cols)
                        {
                            if (myNonEditableHashtable.ContainsKey(column.FieldName) || string.Compare(column.FieldName, "ItemCode", true) == 0
                                || (!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                                || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                                || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                                || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                                || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)
                                )
                                column.OptionsColumn.AllowEdit = false;
                            else if (string.Compare(column.FieldName, "FurtherDescription", true) == 0)
                                column.OptionsColumn.AllowEdit = true;
                            else if (string.Compare(column.FieldName, "FOCQty", true) == 0)
                            {
                               // Both conditions must hold. A row without an item code keeps
                               // FOCQty locked even when transferred documents may be edited.
                               column.OptionsColumn.AllowEdit = dr["ItemCode"] != DBNull.Value 
                                   && canEdit;
                            }
                            else
                                column.OptionsColumn.AllowEdit = canEdit;

                            // The test finds "UDF_" anywhere in the field name. The helper only
                            // clears ReadOnly for memo-ex or button editors and leaves the
                            // AllowEdit just set above as it is.
                            if (column.FieldName.IndexOf("UDF_") >= 0)
                                SetUDFMemoRichTextColReadOnly(column);
                        }
                        // Returning here keeps the fallback loop from overwriting the AllowEdit
                        // values this branch has just set.
                        return;

                    }
                   
                    else if (dtDtl.Columns.Contains("PackageDocKey") 
                        && dr["PackageDocKey"].ToString().Length > 0)
                    {
                        //Package QO
                        ColumnLockEntity cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.PackageTransfer);
                        // Locks come from both fixed sets and from the package-transfer lock
                        // entity. A column not locked by any of these is editable, except FOCQty,
                        // which also needs an item code.
                        foreach (GridColumn column in cols)
                        {
                            if (myNonEditableHashtable.ContainsKey(column.FieldName)
                                 || myPackageMasterNonEditableHashtable.ContainsKey(column.FieldName)
                                 || (cle != null && (cle as ColumnLockEntity).IsLock(column.FieldName))
                                 || (!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                                 || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                                 || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                                )
                                column.OptionsColumn.AllowEdit = false;
                            else if (string.Compare(column.FieldName, "FOCQty", true) == 0)
                                column.OptionsColumn.AllowEdit = dr["ItemCode"] != DBNull.Value;
                            else
                                column.OptionsColumn.AllowEdit = true;

                            if (column.FieldName.IndexOf("UDF_") >= 0)
                                SetUDFMemoRichTextColReadOnly(column);
                        }
                        return;
                    }
                    else if (dtDtl.Columns.Contains("ValueXferSODocKey")
                        && dr["ValueXferSODocKey"].ToString().Length > 0)
                    {
                        //value transfer QO
                        ColumnLockEntity cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.ValueTransfer);
                        // Uses the value-transfer lock entity. UnitPrice follows CanEditUnitPrice.
                        // UnitCost follows the unit-cost right only on credit notes; on any other
                        // document type it drops to the last else and becomes editable unless a
                        // lock or set catches it first.
                        foreach (GridColumn column in cols)
                        {
                            if (myNonEditableHashtable.ContainsKey(column.FieldName)
                                 || myValueTransferNonEditableHashtable.ContainsKey(column.FieldName)
                                 || (cle != null && cle.IsLock(column.FieldName))
                                 || (!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                                 || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                                 || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                                )
                                column.OptionsColumn.AllowEdit = false;
                            else if (string.Compare(column.FieldName, "UnitPrice", true) == 0)
                                column.OptionsColumn.AllowEdit = canEditUnitPrice;
                            else if (string.Compare(column.FieldName, "UnitCost", true) == 0 &&
                                doc.DocType == CYDETOR.TelroNex.Document.DocumentType.CreditNote)
                                column.OptionsColumn.AllowEdit = editCost;
                            else if (string.Compare(column.FieldName, "FOCQty", true) == 0)
                                column.OptionsColumn.AllowEdit = dr["ItemCode"] != DBNull.Value;
                            else
                                column.OptionsColumn.AllowEdit = true;

                            if (column.FieldName.IndexOf("UDF_") >= 0)
                                SetUDFMemoRichTextColReadOnly(column);
                        }
                        return;
                    }                   
                    else if ((dtDtl.Columns.Contains("FromDocDtlKey")
                        && dr["FromDocDtlKey"] != DBNull.Value
                        && dr["FullTransferOption"] == DBNull.Value)
                        || (dtDtl.Columns.Contains("FullTransferOption")
                        && dr["FullTransferOption"].ToString().Length > 0
                        && dtlType == "N"))
                    {
                        //Existing DO
                        ColumnLockEntity cle;
                        // An empty value picks Normal, "1" and "2" pick the first two
                        // full-transfer types, and any other non-empty value picks type 3.
                        // Example: "7" selects FullTransferType3.
                        string ftOption = dr["FullTransferOption"].ToString();

                        if (ftOption == "")
                            cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.Normal);
                        else if (ftOption == "1")
                            cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.FullTransferType1);
                        else if (ftOption == "2")
                            cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.FullTransferType2);
                        else
                            cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.FullTransferType3);

                        // Same column rules as the value-transfer branch, except that ItemCode is
                        // locked by name here rather than through a set.
                        foreach (GridColumn column in cols)
                        {
                            if (myNonEditableHashtable.ContainsKey(column.FieldName) || string.Compare(column.FieldName, "ItemCode", true) == 0
                                || (cle != null && cle.IsLock(column.FieldName))
                                || (!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                                 || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                                 || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                                )
                                column.OptionsColumn.AllowEdit = false;
                            else if (string.Compare(column.FieldName, "UnitPrice", true) == 0)
                                column.OptionsColumn.AllowEdit = canEditUnitPrice;
                            else if (string.Compare(column.FieldName, "UnitCost", true) == 0
                                 && doc.DocType == CYDETOR.TelroNex.Document.DocumentType.CreditNote)
                                column.OptionsColumn.AllowEdit = editCost;
                            else if (string.Compare(column.FieldName, "FOCQty", true) == 0)
                                column.OptionsColumn.AllowEdit = dr["ItemCode"] != DBNull.Value;
                            else
                                column.OptionsColumn.AllowEdit = true;

                            if (column.FieldName.IndexOf("UDF_") >= 0)
                                SetUDFMemoRichTextColReadOnly(column);
                        }
                        return;
                    }
                    else if (dtlType == "S")
                    {

                        // For these rows the fixed whitelist wins: only Description,
                        // FurtherDescription and UDF_ columns open, and every other column, prices
                        // included, is locked. The rights and myNonEditableHashtable are tested
                        // first, so they still override the whitelist.
                        foreach (GridColumn column in cols)
                        {
                            if (myNonEditableHashtable.ContainsKey(column.FieldName)
                                 || (!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                                 || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                                 || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                                )
                                column.OptionsColumn.AllowEdit = false;
                            else if (myGroupTotalEditableHashtable.ContainsKey(column.FieldName))
                                column.OptionsColumn.AllowEdit = true;
                            else if (column.FieldName.IndexOf("UDF_") >= 0)
                            {
                                // Here a UDF column gets AllowEdit true directly. The other row
                                // branches only set it through their general rules.
                                column.OptionsColumn.AllowEdit = true;
                                SetUDFMemoRichTextColReadOnly(column);
                            }
                            else
                                column.OptionsColumn.AllowEdit = false;
                        }
                        return;
                    }
                    else if (dtlType == "D" || dtlType == "V")
                    {
                        // Same shape as the "S" branch, but the discount whitelist decides which
                        // columns open. Since myDiscountEditableHashtable holds TaxType and
                        // SupplyPurchase, denied rights still lock them because the right checks
                        // come first.
                        foreach (GridColumn column in cols)
                        {
                            if (myNonEditableHashtable.ContainsKey(column.FieldName)
                                 || (!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                                 || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                                 || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                                )
                                column.OptionsColumn.AllowEdit = false;
                            else if (myDiscountEditableHashtable.ContainsKey(column.FieldName))
                                column.OptionsColumn.AllowEdit = true;
                            else if (column.FieldName.IndexOf("UDF_") >= 0)
                            {
                                column.OptionsColumn.AllowEdit = true;
                                SetUDFMemoRichTextColReadOnly(column);
                            }
                            else
                                column.OptionsColumn.AllowEdit = false;
                        }

                        return;
                    }
                    else
                    {
                        // The default branch also asks for the PackageTransfer lock entity, so
                        // package column locks apply to ordinary rows too.
                        ColumnLockEntity cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.PackageTransfer);
                        foreach (GridColumn column in cols)
                        {
                            if (myNonEditableHashtable.ContainsKey(column.FieldName) || (cle != null && cle.IsLock(column.FieldName))
                                 || (!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                                 || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                                 || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                                )
                                column.OptionsColumn.AllowEdit = false;
                            else if (string.Compare(column.FieldName, "UnitPrice", true) == 0)
                                column.OptionsColumn.AllowEdit = canEditUnitPrice;
                            else if (string.Compare(column.FieldName, "UnitCost", true) == 0
                                && doc.DocType == CYDETOR.TelroNex.Document.DocumentType.CreditNote)
                                column.OptionsColumn.AllowEdit = editCost;
                            else if (string.Compare(column.FieldName, "LocalTotalCost", true) == 0)
                                column.OptionsColumn.AllowEdit = CYDETOR.Data.Convert.ToDecimal(dr["Qty"]) < 0;
                            else if (string.Compare(column.FieldName, "FOCQty", true) == 0)
                                column.OptionsColumn.AllowEdit = dr["ItemCode"] != DBNull.Value;
                            else
                                column.OptionsColumn.AllowEdit = true;

                            // Applied after AllowEdit, so memo-ex and button UDF editors end up
                            // with ReadOnly cleared whatever AllowEdit this branch chose.
                            if (column.FieldName.IndexOf("UDF_") >= 0)
                                SetUDFMemoRichTextColReadOnly(column);
                        }
                        return;
                    }
                }
            }

            // Fallback for no focused data row, no document rule match, or an action other than
            // New and Edit: only FurtherDescription is editable, unless a right denies the tax or
            // supply columns.
            foreach (GridColumn column in cols)
            {
                // Rights are still honoured here. For columns no right touches, the second
                // assignment opens FurtherDescription and closes everything else.
                if ((!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                    || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                    || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                    || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                    || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                    )
                    column.OptionsColumn.AllowEdit = false;
                else
                    column.OptionsColumn.AllowEdit = string.Compare(column.FieldName, "FurtherDescription", true) == 0;

                // Overrides the result above for UDF columns. Memo-ex and button editors get both
                // AllowEdit and ReadOnly true, so the editor can open while its value cannot be
                // changed. Any other editor, or none, gets both false. The ReadOnly true set here
                // stays on the column until a row branch later calls
                // SetUDFMemoRichTextColReadOnly.
                if (column.FieldName.IndexOf("UDF_") >= 0)
                {
                    column.OptionsColumn.AllowEdit = column.ColumnEdit is RepositoryItemMemoExEdit
                        || column.ColumnEdit is RepositoryItemButtonEdit;
                    column.OptionsColumn.ReadOnly = (column.ColumnEdit is RepositoryItemMemoExEdit
                        || column.ColumnEdit is RepositoryItemButtonEdit);
                }
            }
        }

        /// <summary>
        /// Only ever clears ReadOnly, and only for memo-ex or button editors. It never sets
        /// ReadOnly true and never changes AllowEdit, so other editors keep whatever ReadOnly value
        /// an earlier call left. Columns with no editor are skipped.
        /// </summary>
        public static void SetUDFMemoRichTextColReadOnly(GridColumn col)
        {
            if (col.ColumnEdit != null)
            {
                if (col.ColumnEdit is RepositoryItemMemoExEdit || col.ColumnEdit is RepositoryItemButtonEdit)
                {
                    col.OptionsColumn.ReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Applies the same kinds of rules to a package sub-grid and always walks all of its
        /// columns. Unlike HandleGridColumnEditable, it has no UDF or unit-cost handling. When the
        /// document is being created or edited but no data row is focused, it changes no column, so
        /// earlier AllowEdit values stay. The branches are plain if/else, so exactly one loop runs.
        /// </summary>
        public static void HandlePackageGridColumnEditable(DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e,
            InvoicingDocument doc, SystemOptionPolicyInvoicing sopInvoicing)
        {
            if (gridView == null)
                return;

            // The unit-cost right is not read here because no branch of this method checks
            // UnitCost.
            bool editTaxType = true;
            bool editTaxRate = true;
            bool editTaxAdjustment = true;
            bool editSupplyPurchase = true;

            if (doc != null)
            {
                UserAuthentication ua = UserAuthentication.GetOrCreate(doc.Command.DBSetting);
                editTaxType = ua.AccessRight.IsAccessible(AccessRightStringId.EditTaxType.ToString());
                editTaxRate = ua.AccessRight.IsAccessible(AccessRightStringId.EditTaxRate.ToString());
                editTaxAdjustment = ua.AccessRight.IsAccessible(AccessRightStringId.EditTaxAdjustment.ToString());

                if (doc.DocType == "DN"
                    || doc.DocType == "CN"
                    || doc.DocType == "PR")
                    editSupplyPurchase = doc.Command.TaxBaseCurrencyCode == "MYR";
            }

            // The row rules need both a document and a New or Edit action. A null document or any
            // other action goes to the restrictive loop at the end.
            if (doc != null && (doc.Action == Action.New || doc.Action == Action.Edit))
            {
                ColumnLock cl = ColumnLock.GetOrCreate(doc.Command.DBSetting);
                // GridViewUtils.UpdateData is called on the view before the focused row is
                // fetched, so the row is read only after that call has run.
                GridViewUtils.UpdateData(gridView);
                DataRow dr = gridView.GetDataRow(gridView.FocusedRowHandle);
                bool canEditUnitPrice = sopInvoicing.CanEditUnitPrice;

                if (dr != null)
                {
                    DataTable dtDtl = dr.Table;
                    string dtlType = dr["DtlType"].ToString();

                    if ((dtDtl.Columns.Contains("TransferedQty") && CYDETOR.Data.Convert.ToDecimal(dr["TransferedQty"]) != 0)
                        || (doc.DataTableMaster.Columns.Contains("CanTransferByValue")
                        && doc.MasterRow["CanTransferByValue"].ToString() == "T"
                        && doc.DataTableMaster.Columns.Contains("TransferedAmt")
                        && CYDETOR.Data.Convert.ToDecimal(doc.MasterRow["TransferedAmt"]) > 0
                        || doc.DataTableMaster.Columns.Contains("ToDocKey")
                        && doc.MasterRow["ToDocKey"] != DBNull.Value))
                    {

                        //Existing SO
                        bool canEdit = sopInvoicing.CanEditTransferredDocuments;
                        // Unlike the main grid's version, FOCQty gets no item-code test here and
                        // simply follows CanEditTransferredDocuments with the other unlisted
                        // columns.
                        foreach (GridColumn column in gridView.Columns)
                        {
                            if (myNonEditableHashtable.ContainsKey(column.FieldName) || string.Compare(column.FieldName, "ItemCode", true) == 0
                                 || (!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                                 || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                                 || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                                )
                                column.OptionsColumn.AllowEdit = false;
                            else if (string.Compare(column.FieldName, "FurtherDescription", true) == 0)
                                column.OptionsColumn.AllowEdit = true;
                            else
                                column.OptionsColumn.AllowEdit = canEdit;
                        }
                    }
                    else if (dtDtl.Columns.Contains("FromDocDtlKey")
                        && dr["FromDocDtlKey"] != DBNull.Value
                        && dtDtl.Columns.Contains("ParentDtlKey")
                        && dr["ParentDtlKey"] != DBNull.Value
                        && dtlType == "P")
                    {
                        //Existing DO
                        DataRow masterDR = doc.DataTableDetail.Rows.Find(CYDETOR.Data.Convert.ToInt64(dr["ParentDtlKey"]));
                        ColumnLockEntity cle;
                        // When no parent row is found, the package-transfer lock entity is used
                        // instead of a full-transfer type.
                        if (masterDR != null)
                        {
                            string ftOption = masterDR["FullTransferOption"].ToString();

                            // Same mapping as the main grid: empty gives Normal, "1" and "2" give
                            // types 1 and 2, anything else gives type 3.
                            if (ftOption == "")
                                cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.Normal);
                            else if (ftOption == "1")
                                cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.FullTransferType1);
                            else if (ftOption == "2")
                                cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.FullTransferType2);
                            else
                                cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.FullTransferType3);

                        }
                        else
                        {
                            cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.PackageTransfer);
                        }

                        // ItemCode is locked by name. UnitPrice follows CanEditUnitPrice. Every
                        // other column not locked by the set, the lock entity or a right is
                        // editable.
                        foreach (GridColumn column in gridView.Columns)
                        {
                            if (myNonEditableHashtable.ContainsKey(column.FieldName) || string.Compare(column.FieldName, "ItemCode", true) == 0
                                || (cle != null && cle.IsLock(column.FieldName))
                                || (!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                                 || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                                 || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                                )
                                column.OptionsColumn.AllowEdit = false;
                            else if (string.Compare(column.FieldName, "UnitPrice", true) == 0)
                                column.OptionsColumn.AllowEdit = canEditUnitPrice;
                            else
                                column.OptionsColumn.AllowEdit = true;
                        }
                    }
                    else
                    {
                        // Default for any other package row: the package-transfer locks plus the
                        // fixed set, with UnitPrice following the option.
                        ColumnLockEntity cle = cl.GetColumnLockEntity(doc.DocType, ColumnLockDetailType.PackageTransfer);
                        foreach (GridColumn column in gridView.Columns)
                        {
                            if (myNonEditableHashtable.ContainsKey(column.FieldName) || (cle != null && cle.IsLock(column.FieldName))
                                 || (!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                                 || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                                 || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                                 || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                                )
                                column.OptionsColumn.AllowEdit = false;
                            else if (string.Compare(column.FieldName, "UnitPrice", true) == 0)
                                column.OptionsColumn.AllowEdit = canEditUnitPrice;
                            else
                                column.OptionsColumn.AllowEdit = true;
                        }
                    }
                }
            }
            else
            {
                // Reached when doc is null or the action is not New or Edit. Only
                // FurtherDescription stays editable, unless a right check catches a column first.
                foreach (GridColumn column in gridView.Columns)
                {
                    if ((!editTaxType && string.Compare(column.FieldName, "TaxType", true) == 0)
                    || (!editTaxRate && string.Compare(column.FieldName, "TaxRate", true) == 0)
                    || (!editTaxAdjustment && string.Compare(column.FieldName, "TaxAdjustment", true) == 0)
                    || (!editTaxAdjustment && string.Compare(column.FieldName, "LocalTaxAdjustment", true) == 0)
                    || (!editSupplyPurchase && string.Compare(column.FieldName, "SupplyPurchase", true) == 0)                            
                    )
                        column.OptionsColumn.AllowEdit = false;
                    else
                        column.OptionsColumn.AllowEdit = string.Compare(column.FieldName, "FurtherDescription", true) == 0;
                }
            }
        }

        /// <summary>
        /// Builds a caption from the agent filter for the sales or purchase side and from the "show
        /// in days" load setting. Example: on a sales document with the sales filter on and a days
        /// setting of 30, the text is FilteredBy, a space, Agent, a comma, a space and DaysOfData
        /// for 30. The comma remains because text follows it. With no filter and no days setting,
        /// the text is empty and only the panel background is drawn.
        /// </summary>
        public static void DrawGroupPanelString(DBSetting dbSetting, object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e, bool isSales, string documentType)
        {
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // The setting key is the document type followed by "LoadDataOption.Setting". A missing
            // setting is replaced by a default instance, so the showInDays checks below never meet
            // null.
            CmdFormStartupSetting loadSetting = (CmdFormStartupSetting)PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", documentType));

            if (loadSetting == null)
                loadSetting = new CmdFormStartupSetting();

            string text = "";
            if (isSales && userAuthentication.FilterAgent.EnableSalesFilter
                || !isSales && userAuthentication.FilterAgent.EnablePurchaseFilter || loadSetting.showInDays)
                text = Localizer.GetString(GridViewHelperString.FilteredBy) + " ";

            if (isSales && userAuthentication.FilterAgent.EnableSalesFilter
                || !isSales && userAuthentication.FilterAgent.EnablePurchaseFilter)
                text += Localizer.GetString(GridViewHelperString.Agent) + ",";

            if (loadSetting.showInDays)
                text += " " + Localizer.GetString(GridViewHelperString.DaysOfData, loadSetting.days);

            // Removes one trailing comma, which is left when Agent is the last part added.
            if (text.EndsWith(","))
                text = text.Remove(text.Length - 1, 1);

            // With no sender the method leaves before drawing and before setting e.Handled, so the
            // grid draws its own panel.
            if (sender == null) return;
            GridView view = sender as GridView;
            // The view's non-public Painter property is read by reflection to get at the
            // group-panel painter. DeclaredOnly limits the lookup to properties declared on the
            // runtime type itself, so a GridView subclass that does not redeclare Painter yields
            // no property here.
            GridPainter p = (view.GetType().GetProperty("Painter", BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.NonPublic).GetValue(view, null) as GridPainter);
            StyleObjectInfoArgs info = new StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance);
            // The panel background is drawn first and the text over it. Setting e.Handled at the
            // end stops the grid from drawing its default panel on top.
            p.ElementsPainter.GroupPanel.DrawObject(info);
            // The text is right-aligned and vertically centred within the event bounds. The format
            // object is disposed once drawing is done.
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Far;
            fmt.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(text, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), e.Bounds, fmt);
            fmt.Dispose();
            e.Handled = true;
        }

        /// <summary>
        /// Same as the load-setting overload, with one addition: a CurrentUser part when the
        /// logged-in user's row in the Users table flags filtering by creator or by last modifier.
        /// Example: agent filter on and FilteredByCreatedUserID true, with no days setting,
        /// produces FilteredBy, Agent, a comma, CurrentUser and a trailing comma, and the final
        /// trim removes that last comma.
        /// </summary>
        public static void DrawGroupPanelCommandFormString(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e, bool isSales, string documentType,
            DBSetting dbSetting)
        {
            CmdFormStartupSetting loadSetting = (CmdFormStartupSetting)PersistenceUtil.LoadUserSetting(string.Format("{0}LoadDataOption.Setting", documentType));
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            if (loadSetting == null)
                loadSetting = new CmdFormStartupSetting();

            // The user id is passed as a parameter to the query. When no row comes back, both
            // user-filter flags stay false.
            DataRow dr = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID From Users Where UserID=?", userAuthentication.LoginUserID);
            bool filteredByCreatedUserID = false;
            bool filteredByLastModifiedUserID = false;

            if (dr != null)
            {
                filteredByCreatedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByCreatedUserID"]);
                filteredByLastModifiedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByLastModifiedUserID"]);
            }

            string text = "";
            // A user-filter flag alone is enough to start the text with FilteredBy.
            if (isSales && userAuthentication.FilterAgent.EnableSalesFilter
                || !isSales && userAuthentication.FilterAgent.EnablePurchaseFilter || loadSetting.showInDays
                || filteredByCreatedUserID || filteredByLastModifiedUserID)
                text = Localizer.GetString(GridViewHelperString.FilteredBy) + " ";

            if (isSales && userAuthentication.FilterAgent.EnableSalesFilter
                || !isSales && userAuthentication.FilterAgent.EnablePurchaseFilter)
                text += Localizer.GetString(GridViewHelperString.Agent) + ",";

            if (filteredByCreatedUserID || filteredByLastModifiedUserID)
                text += Localizer.GetString(GridViewHelperString.CurrentUser) + ",";

            if (loadSetting.showInDays)
                text += " " + Localizer.GetString(GridViewHelperString.DaysOfData, loadSetting.days);

            if (text.EndsWith(","))
                text = text.Remove(text.Length - 1, 1);

            if (sender == null) return;
            GridView view = sender as GridView;
            GridPainter p = (view.GetType().GetProperty("Painter", BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.NonPublic).GetValue(view, null) as GridPainter);
            StyleObjectInfoArgs info = new StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance);
            p.ElementsPainter.GroupPanel.DrawObject(info);
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Far;
            fmt.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(text, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), e.Bounds, fmt);
            fmt.Dispose();
            e.Handled = true;
        }

        /// <summary>
        /// Covers only the agent filter and the per-user flags, with no load setting or days part.
        /// CurrentUser is appended without a comma, so the trim below applies only when Agent is
        /// the last part.
        /// </summary>
        public static void DrawGroupPanelString(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e, bool isSales, DBSetting dbSetting)
        {
            UserAuthentication userAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // Same Users-table lookup as the command-form overload. A missing row leaves both
            // flags false.
            DataRow dr = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID From Users Where UserID=?", userAuthentication.LoginUserID);
            bool filteredByCreatedUserID = false;
            bool filteredByLastModifiedUserID = false;

            if (dr != null)
            {
                filteredByCreatedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByCreatedUserID"]);
                filteredByLastModifiedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByLastModifiedUserID"]);
            }

            string text = "";
            if (isSales && userAuthentication.FilterAgent.EnableSalesFilter
                || !isSales && userAuthentication.FilterAgent.EnablePurchaseFilter
                || filteredByCreatedUserID || filteredByLastModifiedUserID)
                text = Localizer.GetString(GridViewHelperString.FilteredBy) + " ";

            if (isSales && userAuthentication.FilterAgent.EnableSalesFilter
                || !isSales && userAuthentication.FilterAgent.EnablePurchaseFilter)
                text += Localizer.GetString(GridViewHelperString.Agent) + ",";

            // No comma follows CurrentUser here, so when both parts appear the result is Agent, a
            // comma, then CurrentUser.
            if (filteredByCreatedUserID || filteredByLastModifiedUserID)
                text += Localizer.GetString(GridViewHelperString.CurrentUser);

            if (text.EndsWith(","))
                text = text.Remove(text.Length - 1, 1);

            if (sender == null) return;
            GridView view = sender as GridView;
            // Same reflection lookup of the non-public Painter as in the other overloads, with the
            // same limit to the runtime type.
            GridPainter p = (view.GetType().GetProperty("Painter", BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.NonPublic).GetValue(view, null) as GridPainter);
            StyleObjectInfoArgs info = new StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance);
            p.ElementsPainter.GroupPanel.DrawObject(info);
            StringFormat fmt = new StringFormat();
            fmt.Alignment = StringAlignment.Far;
            fmt.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(text, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), e.Bounds, fmt);
            fmt.Dispose();
            // Marks the event handled only after the custom background and text are drawn. An
            // early return for a null sender leaves the default drawing in place.
            e.Handled = true;
        }
    }
}

/*
 * Sets which columns of a DevExpress invoicing detail grid the user may edit, and paints a filter
 * caption into a grid's group panel. HandleGridColumnEditable and HandlePackageGridColumnEditable
 * read the focused row, the document's action and master row, the user's tax access rights and the
 * column locks stored per document type, then set each column's AllowEdit flag. Both start from
 * one shared static set of field names that are locked in every edit or new branch.
 * setUDFMemoColReadOnly runs after AllowEdit is set on user-defined columns and only clears
 * ReadOnly on memo-editor columns. The three group panel methods build a localized "filtered by"
 * text from the agent filter, the user-based filters and a days-of-data setting, draw the panel
 * background and the right-aligned text, and mark the event handled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Holds only static members, so every grid and form shares the one field-name set below.
    /// </summary>
    public class GridViewHelper
    {
        /// <summary>
        /// Field names that are locked in every edit or new branch, before any column-lock or
        /// option check runs. Only the keys are used; the values are empty strings. The default
        /// Hashtable comparer matches keys case-sensitively, so "rate" would not match "Rate".
        /// Unlike the lists inside the methods, this set is shared across all calls.
        /// </summary>
        private static Hashtable myNonEditableHashtable = new Hashtable();
        /// <summary>
        /// Runs once before the class is first used. Hashtable.Add throws on a duplicate key, so
        /// adding a name that is already listed makes type initialization fail and every later use
        /// of the class fails with it.
        /// </summary>
        static GridViewHelper()
        {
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
        }

        /// <summary>
        /// Sets AllowEdit for every column of gridView, or only for focusedColumn when one is
        /// given. The branches are tested in a fixed order: transferred document, package line,
        /// value-transfer line, line copied from another document, DtlType "S", DtlType "D" or "V",
        /// and a default. The first branch that matches decides. Inside each loop the first
        /// matching condition wins, so the lock checks come before any allow rule.
        /// </summary>
        public static void HandleGridColumnEditable(DevExpress.XtraGrid.Views.Grid.GridView gridView, GridColumn focusedColumn, InvoicingDocument doc, SystemOptionPolicyInvoicing sopInvoicing)
        {           
            if (gridView == null) return;
            // dr is null when the focused handle gives no data row; that case falls through to the
            // view-mode loop below.
            DataRow dr = gridView.GetDataRow(gridView.FocusedRowHandle);    

            GridColumnCollection columns;
            // With a focused column, only that column is changed and every other column keeps its
            // current AllowEdit and ReadOnly settings.
            if (focusedColumn == null)
                columns = gridView.Columns;
            else
            {
                // A standalone collection that holds just the focused column, so the loops below
                // can iterate "columns" the same way in both cases.
                columns = new GridColumnCollection(null);
                columns.Add(focusedColumn);
            }
            
            // These default to true, so with no document no tax column is locked on account of
            // access rights. They become false only when the user lacks the matching right.
            bool isAccessTaxType = true;
            bool isAccessTaxRate = true;
            bool isAccessTaxAdjustment = true;

            if (doc != null)
            {
                // Access rights are looked up through the document's database setting, so the tax
                // locks follow the user who is logged in to that database.
                Authentication.UserAuthentication ua = Authentication.UserAuthentication.GetOrCreate(doc.Command.DBSetting);

                isAccessTaxType = ua.AccessRight.IsAccessible(Authentication.AccessRightStringId.UO5415_TaxType.ToString());
                isAccessTaxRate = ua.AccessRight.IsAccessible(Authentication.AccessRightStringId.UO2165_TaxRate.ToString());
                isAccessTaxAdjustment = ua.AccessRight.IsAccessible(Authentication.AccessRightStringId.UO5365_TaxAdjustment.ToString());
            }     
 
            // Only a focused row on a document being edited or created gets the detailed rules.
            // Every other state uses the stricter loop at the end.
            if (dr != null && (doc.Action == Action.Edit || doc.Action == Action.New))
            {                
                // Gives access to the configurable locks. Each branch asks it for the lock entity
                // of the current document type and the kind of line, and that entity may be null.
                Common.ColumnLock cl = Common.ColumnLock.GetOrCreate(doc.Command.DBSetting);
                DataTable dt = dr.Table;
                // The line's detail type drives the later branches; a DBNull value becomes an
                // empty string here and matches none of "N", "S", "D" or "V".
                string dtlType = dr["DtlType"].ToString();
                bool canEditUnitPrice = sopInvoicing.CanEditUnitPrice;

                if (dt.Columns.Contains("TransferedQty") && Data.Convert.ToDecimal(dr["TransferedQty"]) != 0
                    || (doc.DataTableMaster.Columns.Contains("CanTransferByValue") && doc.MasterRow["CanTransferByValue"].ToString() == "T"
                    && doc.DataTableMaster.Columns.Contains("TransferedAmt") && Data.Convert.ToDecimal(doc.MasterRow["TransferedAmt"]) > 0)
                    || (doc.DataTableMaster.Columns.Contains("ToDocKey") && doc.MasterRow["ToDocKey"] != DBNull.Value))
                {
                    // On a document that has already been transferred, this option decides whether
                    // the columns not named below stay editable.
                    bool canEditTransferedDocument = sopInvoicing.CanEditTransferredDocuments;
                    foreach (GridColumn gridColumn in columns)
                    {
                        // The shared set, ItemCode, and the tax columns the user has no right to
                        // are locked here. These names use case-insensitive comparison, while the
                        // shared set uses case-sensitive keys.
                        if (myNonEditableHashtable.ContainsKey(gridColumn.FieldName) 
                            || (String.Compare(gridColumn.FieldName, "ItemCode", true) == 0)
                            || (!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
                            || (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))
                        {                                
                            gridColumn.OptionsColumn.AllowEdit = false;
                        }
                        else if (String.Compare(gridColumn.FieldName, "FurtherDescription", true) == 0)
                        {
                            // FurtherDescription stays editable on a transferred document even
                            // when CanEditTransferredDocuments is off.
                            gridColumn.OptionsColumn.AllowEdit = true;
                        }
                        else if (String.Compare(gridColumn.FieldName, "FOCQty", true) == 0)
                        {
                            // Free-of-charge quantity needs both an item code on the row and the
                            // option that allows editing transferred documents.
                            gridColumn.OptionsColumn.AllowEdit = dr["ItemCode"] != DBNull.Value && canEditTransferedDocument;
                        }
                        else
                        {                                
                            // Any other column, user-defined ones included, follows the
                            // transferred-document option.
                            gridColumn.OptionsColumn.AllowEdit = canEditTransferedDocument;
                        }

                        // Any field name that contains "UDF_" gets its memo ReadOnly reset after
                        // AllowEdit has been decided. The helper never changes AllowEdit, so the
                        // value set above stays.
                        if (gridColumn.FieldName.IndexOf("UDF_") >= 0)
                        {
                            setUDFMemoColReadOnly(gridColumn);                                
                        }
                    }
                }
                else if (dt.Columns.Contains("PackageDocKey")
                  && dr["PackageDocKey"].ToString().Length > 0)
                {
                    // Package lines, those with a non-empty PackageDocKey, use the master-detail
                    // lock set. A null entity adds no locks, which the "cle != null" test handles.
                    ColumnLockEntity cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.MasterDetail);

                    foreach (GridColumn gridColumn in columns)
                    {
                        // Package lines lock item, unit, pricing and tax fields by name, on top of
                        // the shared set and any configured locks. Columns not listed end up
                        // editable. The rights tests still lock TaxType, TaxRate and TaxAdjustment
                        // for users without those rights.
                        if (myNonEditableHashtable.ContainsKey(gridColumn.FieldName)
                            || gridColumn.FieldName == "ItemCode"
                            || gridColumn.FieldName == "UOM"
                            || gridColumn.FieldName == "BatchNo"
                            || gridColumn.FieldName == "UnitPrice"
                            || gridColumn.FieldName == "SubTotal"
                            || gridColumn.FieldName == "FOCQty"
                            || gridColumn.FieldName == "ForConsignment"
                            || gridColumn.FieldName == "TaxableAmt"
                            || gridColumn.FieldName == "TaxAdjustment"
                            || gridColumn.FieldName == "SupplyPurchase"
                            || gridColumn.FieldName == "TaxType"
                            || gridColumn.FieldName == "TaxRate"
                            || gridColumn.FieldName == "Tax"
                            || gridColumn.FieldName == "LocalTax"
                            || gridColumn.FieldName == "TaxCurrencyTax"
                            || gridColumn.FieldName == "TaxExportCountry"
                            || gridColumn.FieldName == "TaxPermitNo"
                            || gridColumn.FieldName == "LocalTaxableAmt"
                            || gridColumn.FieldName == "TaxCurrencyTaxableAmt"
                            || (cle != null && cle.IsLock(gridColumn.FieldName)) 
                            || (!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
                            || (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0)
                            || gridColumn.FieldName == "LocalTaxAdjustment")
                        {
                            gridColumn.OptionsColumn.AllowEdit = false;
                        }
                        else if (String.Compare(gridColumn.FieldName, "FOCQty", true) == 0)
                        {
                            gridColumn.OptionsColumn.AllowEdit = dr["ItemCode"] != DBNull.Value;
                        }
                        else
                        {
                            gridColumn.OptionsColumn.AllowEdit = true;
                        }
                        if (gridColumn.FieldName.IndexOf("UDF_") >= 0)
                        {
                            setUDFMemoColReadOnly(gridColumn);
                        }
                    }
                }
                else if (dt.Columns.Contains("ValueXferSODocKey")
                  && dr["ValueXferSODocKey"].ToString().Length > 0)
                {
                    // The result may be null, which is tested before use.
                    ColumnLockEntity cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.ValueTransfer);

                    // Lines transferred by value lock only ItemCode and UOM by name, apart from
                    // the shared set, configured locks and tax rights. UnitPrice then follows the
                    // CanEditUnitPrice option.
                    foreach (GridColumn gridColumn in columns)
                    {
                        if (myNonEditableHashtable.ContainsKey(gridColumn.FieldName)
                            || gridColumn.FieldName == "ItemCode"
                            || gridColumn.FieldName == "UOM"
                            || (cle != null && cle.IsLock(gridColumn.FieldName))
                            || (!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
                            || (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))
                        {
                            gridColumn.OptionsColumn.AllowEdit = false;
                        }
                        else if (String.Compare(gridColumn.FieldName, "UnitPrice", true) == 0)
                        {
                            gridColumn.OptionsColumn.AllowEdit = canEditUnitPrice;
                        }
                        else if (String.Compare(gridColumn.FieldName, "FOCQty", true) == 0)
                        {
                            gridColumn.OptionsColumn.AllowEdit = dr["ItemCode"] != DBNull.Value;
                        }
                        else
                        {
                            gridColumn.OptionsColumn.AllowEdit = true;
                        }

                        if (gridColumn.FieldName.IndexOf("UDF_") >= 0)
                        {
                            setUDFMemoColReadOnly(gridColumn);
                        }
                    }
                }
                else if (dt.Columns.Contains("FromDocDtlKey") && dr["FromDocDtlKey"] != DBNull.Value && dr["FullTransferOption"] == DBNull.Value
                    || (dt.Columns.Contains("FullTransferOption") && dr["FullTransferOption"].ToString().Length > 0 && dtlType == "N"))
                {
                    // A DBNull FullTransferOption becomes "". This branch covers a copied line
                    // that has FromDocDtlKey but no option, and also a normal ("N") line that has
                    // an option set.
                    string fullTransferOption = dr["FullTransferOption"].ToString();
                    ColumnLockEntity cle;
                    // The option picks the lock set: "" is TransferAll, "1" is TransferItem, "2"
                    // is TransferDirect, and any other value, for example "3", is Consignment.
                    if (fullTransferOption == "")
                    {
                        cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.TransferAll);
                    }
                    else if (fullTransferOption == "1")
                    {
                        cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.TransferItem);
                    }
                    else if (fullTransferOption == "2")
                    {
                        cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.TransferDirect);
                    }
                    else
                    {
                        cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.Consignment);
                    }

                    // Same shape as the value-transfer loop: ItemCode is always locked, configured
                    // locks and tax rights apply, UnitPrice follows the option and FOCQty needs an
                    // item code.
                    foreach (GridColumn gridColumn in columns)
                    {
                        if (myNonEditableHashtable.ContainsKey(gridColumn.FieldName)
                            || String.Compare(gridColumn.FieldName, "ItemCode", true) == 0
                            || (cle != null && cle.IsLock(gridColumn.FieldName))
                            || (!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
                            || (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))
                        {
                            gridColumn.OptionsColumn.AllowEdit = false;
                        }
                        else if (String.Compare(gridColumn.FieldName, "UnitPrice", true) == 0)
                        {
                            gridColumn.OptionsColumn.AllowEdit = canEditUnitPrice;
                        }
                        else if (String.Compare(gridColumn.FieldName, "FOCQty", true) == 0)
                        {
                            gridColumn.OptionsColumn.AllowEdit = dr["ItemCode"] != DBNull.Value;
                        }
                        else
                        {
                            gridColumn.OptionsColumn.AllowEdit = true;
                        }
                        if (gridColumn.FieldName.IndexOf("UDF_") >= 0)
                        {
                            setUDFMemoColReadOnly(gridColumn);
                        }
                    }
                }
                else if (dtlType == "S")
                {
                    // DtlType "S" lines read no column locks. Only Description, FurtherDescription
                    // and user-defined columns can become editable, and every other column is
                    // locked.
                    foreach (GridColumn gridColumn in columns)
                    {
                        if (myNonEditableHashtable.ContainsKey(gridColumn.FieldName)
                            || (!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
                            || (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))
                        {
                            gridColumn.OptionsColumn.AllowEdit = false;
                        }
                        else if (gridColumn.FieldName == "Description"
                            || gridColumn.FieldName == "FurtherDescription")
                        {
                            // Description and FurtherDescription are matched case-sensitively
                            // here, unlike the case-insensitive comparisons used elsewhere.
                            gridColumn.OptionsColumn.AllowEdit = true;
                        }
                        else if (gridColumn.FieldName.IndexOf("UDF_") >= 0)
                        {
                            // User-defined columns are made editable first, then the helper clears
                            // ReadOnly if the column uses a memo editor.
                            gridColumn.OptionsColumn.AllowEdit = true;
                            setUDFMemoColReadOnly(gridColumn);
                        }
                        else
                        {
                            gridColumn.OptionsColumn.AllowEdit = false;
                        }
                    }
                }
                else if (dtlType == "D" || dtlType == "V")
                {
                    // DtlType "D" and "V" lines allow description, account, project, department
                    // and tax fields. The rights check comes first, so TaxType, TaxAdjustment and
                    // LocalTaxAdjustment in the allow list stay locked for users without those
                    // rights.
                    foreach (GridColumn gridColumn in columns)
                    {
                        if (myNonEditableHashtable.ContainsKey(gridColumn.FieldName)
                            || (!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
                            || (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))
                        {
                            gridColumn.OptionsColumn.AllowEdit = false;
                        }
                        else if (gridColumn.FieldName == "Description"
                            || gridColumn.FieldName == "FurtherDescription"
                            || gridColumn.FieldName == "AccNo"
                            || gridColumn.FieldName == "ProjNo"
                            || gridColumn.FieldName == "DeptNo"
                            || gridColumn.FieldName == "SupplyPurchase"
                            || gridColumn.FieldName == "TaxType"
                            || gridColumn.FieldName == "TaxAdjustment"
                            || gridColumn.FieldName == "LocalTaxAdjustment")
                        {
                            gridColumn.OptionsColumn.AllowEdit = true;
                        }
                        else if (gridColumn.FieldName.IndexOf("UDF_") >= 0)
                        {
                            gridColumn.OptionsColumn.AllowEdit = true;
                            setUDFMemoColReadOnly(gridColumn);
                        }
                        else
                        {
                            gridColumn.OptionsColumn.AllowEdit = false;
                        }
                    }
                }
                else
                {
                    // The default branch covers ordinary lines and uses the master-detail lock set
                    // for the document type.
                    ColumnLockEntity cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.MasterDetail);

                    foreach (GridColumn gridColumn in columns)
                    {
                        if (myNonEditableHashtable.ContainsKey(gridColumn.FieldName)
                            || (cle != null && cle.IsLock(gridColumn.FieldName))
                            || (!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
                            || (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                            || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))
                        {
                            gridColumn.OptionsColumn.AllowEdit = false;
                        }
                        else if (String.Compare(gridColumn.FieldName, "UnitPrice", true) == 0)
                        {
                            gridColumn.OptionsColumn.AllowEdit = canEditUnitPrice;
                        }
                        else if (String.Compare(gridColumn.FieldName, "LocalTotalCost", true) == 0)
                        {                               
                            // LocalTotalCost is editable only on a negative quantity. For example,
                            // Qty -2 allows editing, while 0 or 5 locks it.
                            gridColumn.OptionsColumn.AllowEdit = Data.Convert.ToDecimal(dr["Qty"]) < 0; 
                        }
                        else if (String.Compare(gridColumn.FieldName, "FOCQty", true) == 0)
                        {
                            gridColumn.OptionsColumn.AllowEdit = dr["ItemCode"] != DBNull.Value;
                        }
                        else
                        {
                            // Columns that match no rule above are editable, so a new column is
                            // editable on ordinary lines unless it is added to the shared set or
                            // to a configured lock.
                            gridColumn.OptionsColumn.AllowEdit = true;
                        }
                        if (gridColumn.FieldName.IndexOf("UDF_") >= 0)
                        {
                            setUDFMemoColReadOnly(gridColumn);
                        }
                    }
                }
            }
            else
            {
                // In view mode, or with no focused row, only FurtherDescription is editable, apart
                // from memo UDF columns. The variable type holds the current column's editor type,
                // or null when it has none.
                Type type = null;
                // Unlike the edit branches, this loop does not read the shared set or the column
                // locks. Every column except FurtherDescription and memo UDF columns ends up
                // locked.
                foreach (GridColumn gridColumn in columns)
                {
                    if ((!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
						|| (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                        || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                        || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))                                            
                    {
                        gridColumn.OptionsColumn.AllowEdit = false;
                    }
                    else
                    {
                        gridColumn.OptionsColumn.AllowEdit = (String.Compare(gridColumn.FieldName, "FurtherDescription", true) == 0);
                    }

                    // Recomputed for each column, so one column's editor type never carries over
                    // to the next.
                    type = gridColumn.ColumnEdit != null ? gridColumn.ColumnEdit.GetType() : null;
                    if (gridColumn.FieldName.IndexOf("UDF_") >= 0)
                    {
                        // This overrides the AllowEdit value set above for user-defined columns. A
                        // memo-editor UDF column gets both AllowEdit and ReadOnly set to true, so
                        // its editor can open while the value cannot change. Any other UDF column
                        // gets both set to false.
                        gridColumn.OptionsColumn.AllowEdit = type != null && String.Compare(type.Name, "RepositoryItemMemoExEdit", true) == 0;
                        gridColumn.OptionsColumn.ReadOnly = type != null && String.Compare(type.Name, "RepositoryItemMemoExEdit", true) == 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sets ReadOnly back to false on a column whose editor class is named
        /// RepositoryItemMemoExEdit; the view-mode loop sets ReadOnly to true on such columns. It
        /// never sets ReadOnly to true and leaves every other column untouched. The editor is
        /// matched by its type name, compared without regard to case.
        /// </summary>
        public static void setUDFMemoColReadOnly(GridColumn col)
        {
            Type type = null;
            if (col.ColumnEdit != null)
                type = col.ColumnEdit.GetType();
            if (type != null && String.Compare(type.Name, "RepositoryItemMemoExEdit", true) == 0)
            {
                col.OptionsColumn.ReadOnly = false;
            }
        }

        /// <summary>
        /// The package-line version of the edit rules. It always works on every column of gridView
        /// and never calls the UDF memo helper. When a document is in edit or new mode but no data
        /// row is focused, no column is changed.
        /// </summary>
        public static void HandlePackageGridColumnEditable(DevExpress.XtraGrid.Views.Grid.GridView gridView, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e, InvoicingDocument doc, SystemOptionPolicyInvoicing sopInvoicing)
        {
            if (gridView == null) return;
            
            bool isAccessTaxType = true;
            bool isAccessTaxRate = true;
            bool isAccessTaxAdjustment = true;

            if (doc != null)
            {
                Authentication.UserAuthentication ua = Authentication.UserAuthentication.GetOrCreate(doc.Command.DBSetting);

                isAccessTaxType = ua.AccessRight.IsAccessible(Authentication.AccessRightStringId.UO5415_TaxType.ToString());
                isAccessTaxRate = ua.AccessRight.IsAccessible(Authentication.AccessRightStringId.UO2165_TaxRate.ToString());
                isAccessTaxAdjustment = ua.AccessRight.IsAccessible(Authentication.AccessRightStringId.UO5365_TaxAdjustment.ToString());
            }

            // Edit and new documents get the detailed rules; any other action uses the
            // FurtherDescription-only loop at the end.
            if (doc.Action == Action.Edit || doc.Action == Action.New)
            {                
                Common.ColumnLock cl = Common.ColumnLock.GetOrCreate(doc.Command.DBSetting);

                // The grid is updated through the shared utility before the focused row is read,
                // so the row is fetched only after that call.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView);
                DataRow dr = gridView.GetDataRow(gridView.FocusedRowHandle);                
                bool canEditUnitPrice = sopInvoicing.CanEditUnitPrice;
                if (dr != null)
                {
                    DataTable dt = dr.Table;
                    string dtlType = dr["DtlType"].ToString();
                    // The same three-way transferred-document test as in HandleGridColumnEditable.
                    // In this version FOCQty has no special case and follows
                    // CanEditTransferredDocuments.
                    if (dt.Columns.Contains("TransferedQty") && Data.Convert.ToDecimal(dr["TransferedQty"]) != 0
                        || (doc.DataTableMaster.Columns.Contains("CanTransferByValue") && doc.MasterRow["CanTransferByValue"].ToString() == "T"
                        && doc.DataTableMaster.Columns.Contains("TransferedAmt") && Data.Convert.ToDecimal(doc.MasterRow["TransferedAmt"]) > 0)
                        || (doc.DataTableMaster.Columns.Contains("ToDocKey") && doc.MasterRow["ToDocKey"] != DBNull.Value))
                    {
                        bool canEditTransferedDocument = sopInvoicing.CanEditTransferredDocuments;
                        foreach (GridColumn gridColumn in gridView.Columns)
                        {
                            if (myNonEditableHashtable.ContainsKey(gridColumn.FieldName)
                                || (String.Compare(gridColumn.FieldName, "ItemCode", true) == 0)
                                || (!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
								|| (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                                || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                                || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))
                            {
                                gridColumn.OptionsColumn.AllowEdit = false;
                            }
                            else if (String.Compare(gridColumn.FieldName, "FurtherDescription", true) == 0)
                            {
                                gridColumn.OptionsColumn.AllowEdit = true;
                            }
                            else
                            {
                                gridColumn.OptionsColumn.AllowEdit = canEditTransferedDocument;
                            }
                        }
                    }
                    else if (dt.Columns.Contains("FromDocDtlKey") && dr["FromDocDtlKey"] != DBNull.Value
                        && dt.Columns.Contains("ParentDtlKey") && dr["ParentDtlKey"] != DBNull.Value && dtlType == "P")
                    {
                        // A package child line ("P") copied from another document takes its lock
                        // set from its parent line. The parent is found through the detail table's
                        // primary key, and DataRowCollection.Find throws if that table has no
                        // primary key. When the parent is not found, the master-detail lock set is
                        // used.
                        DataRow parentDr = doc.DataTableDetail.Rows.Find(Data.Convert.ToInt64(dr["ParentDtlKey"]));
                        ColumnLockEntity cle;
                        if (parentDr != null)
                        {
                            // The same mapping as the main method, but the option is read from the
                            // parent row: "" gives TransferAll, "1" TransferItem, "2"
                            // TransferDirect, and anything else Consignment.
                            string fullTransferOption = parentDr["FullTransferOption"].ToString();
                            if (fullTransferOption == "")
                            {
                                cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.TransferAll);
                            }
                            else if (fullTransferOption == "1")
                            {
                                cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.TransferItem);
                            }
                            else if (fullTransferOption == "2")
                            {
                                cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.TransferDirect);
                            }
                            else
                            {
                                cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.Consignment);
                            }
                        }
                        else
                        {
                            cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.MasterDetail);
                        }                        

                        // ItemCode is locked along with the shared set, the configured locks and
                        // the unpermitted tax columns. UnitPrice follows the option, and
                        // everything else is editable.
                        foreach (GridColumn gridColumn in gridView.Columns)
                        {                            
                            if (myNonEditableHashtable.ContainsKey(gridColumn.FieldName)
                                || (String.Compare(gridColumn.FieldName, "ItemCode", true) == 0)
                                || (cle != null && cle.IsLock(gridColumn.FieldName))
                                || (!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
								|| (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                                || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                                || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))
                            {
                                gridColumn.OptionsColumn.AllowEdit = false;
                            }
                            else if (String.Compare(gridColumn.FieldName, "UnitPrice", true) == 0)
                            {
                                gridColumn.OptionsColumn.AllowEdit = canEditUnitPrice;
                            }
                            else
                            {
                                gridColumn.OptionsColumn.AllowEdit = true;
                            }
                        }
                    }
                    else
                    {
                        // Every other package line uses the master-detail locks. ItemCode stays
                        // editable here unless a lock or the shared set names it.
                        ColumnLockEntity cle = cl.GetColumnLockEntity(doc.DocType, Common.ColumnLockDetailType.MasterDetail);
                        foreach (GridColumn gridColumn in gridView.Columns)
                        {
                            if (myNonEditableHashtable.ContainsKey(gridColumn.FieldName)
                                || (cle != null && cle.IsLock(gridColumn.FieldName))
                                || (!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true) == 0) 
								|| (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                                || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)
                                || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))
                            {
                                gridColumn.OptionsColumn.AllowEdit = false;
                            }
                            else if (String.Compare(gridColumn.FieldName, "UnitPrice", true) == 0)
                            {
                                gridColumn.OptionsColumn.AllowEdit = canEditUnitPrice;
                            }
                            else
                            {
                                gridColumn.OptionsColumn.AllowEdit = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // Outside edit or new, only FurtherDescription is editable, and the tax columns
                // are explicitly locked for users without rights. UDF columns are not
                // special-cased in this loop.
                foreach (GridColumn gridColumn in gridView.Columns)
                {
                    if ((!isAccessTaxType && String.Compare(gridColumn.FieldName, "TaxType", true)== 0) 
						|| (!isAccessTaxRate && String.Compare(gridColumn.FieldName, "TaxRate", true) == 0)
                        || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "TaxAdjustment", true) == 0)                                               
                        || (!isAccessTaxAdjustment && String.Compare(gridColumn.FieldName, "LocalTaxAdjustment", true) == 0))
                    {
                        gridColumn.OptionsColumn.AllowEdit = false;
                    }

                    else
                    {
                        gridColumn.OptionsColumn.AllowEdit = (String.Compare(gridColumn.FieldName, "FurtherDescription", true) == 0);
                    }
                }
            }
        }


        /// <summary>
        /// Custom-draw handler for a grid's group panel. It shows which data filters are active:
        /// the sales or purchase agent filter, chosen by isSales, and the startup "days of data"
        /// option saved for documentType.
        /// </summary>
        public static void DrawGroupPanelString(CYDETOR.Data.DBSetting dbSetting, object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e, bool isSales, string documentType)
        {            
			Authentication.UserAuthentication ua = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            // The setting key is built from the document type. For example, "Invoice" loads
            // "InvoiceLoadDataOption.Setting".
            CmdFormStartupSetting setting = (CmdFormStartupSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting(String.Format("{0}LoadDataOption.Setting", documentType));
            // With no saved setting, a new default setting object is used, so the check on
            // showInDays below never reads a null object.
            if (setting == null) { setting = new CmdFormStartupSetting(); }           
            
            string StrFilter = "";
            // && binds tighter than ||, so the sales flag counts only when isSales is true and the
            // purchase flag only when it is false. The prefix is written only when some filter
            // will follow it.
            if ((isSales && ua.FilterAgent.EnableSalesFilter || !isSales && ua.FilterAgent.EnablePurchaseFilter) || setting.showInDays)
            {
                StrFilter = Localizer.GetString(GridViewHelperString.FilteredBy) + " ";
            }

            if (isSales && ua.FilterAgent.EnableSalesFilter || !isSales && ua.FilterAgent.EnablePurchaseFilter)
            {
                // A comma follows the agent part, either to separate it from the days part or to
                // be trimmed below.
                StrFilter += Localizer.GetString(GridViewHelperString.Agent)+",";
            }

            if (setting.showInDays)
            {
                // The days text is formatted with setting.days and added after a leading space.
                StrFilter += " " + Localizer.GetString(GridViewHelperString.DaysOfData, setting.days);
            }

            // This drops the trailing comma left when the agent filter is the last part. For
            // example, "<FilteredBy> <Agent>," becomes "<FilteredBy> <Agent>", while "<FilteredBy>
            // <Agent>, <days>" keeps its comma.
            if (StrFilter.EndsWith(","))
            {
                StrFilter = StrFilter.Remove(StrFilter.Length - 1, 1);
            }                             

           
            // The text is built even when there is no sender; drawing needs the view, so it
            // happens only with a sender.
            if (sender == null) return;
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;           
            // The painter comes from a non-public instance property read by reflection. Because of
            // DeclaredOnly, the property must be declared on the sender's own runtime type, not
            // just inherited.
            DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter painter = gridView.GetType().GetProperty("Painter", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(gridView, null) as DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter;

            // The panel background is drawn in its normal state first, because marking the event
            // handled stops the grid from drawing the panel itself.
            DevExpress.Utils.Drawing.StyleObjectInfoArgs objInfo = new DevExpress.Utils.Drawing.StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance, DevExpress.Utils.Drawing.ObjectState.Normal);

            painter.ElementsPainter.GroupPanel.DrawObject(objInfo);

            System.Drawing.StringFormat format = new System.Drawing.StringFormat(); ;
            // Far alignment puts the text at the right end of the panel, and Center alignment
            // centers it vertically within the bounds.
            format.Alignment = System.Drawing.StringAlignment.Far;
            format.LineAlignment = System.Drawing.StringAlignment.Center;
            e.Graphics.DrawString(StrFilter, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), e.Bounds, format);
            // StringFormat holds a GDI+ resource, so it is disposed once the string is drawn.
            format.Dispose();

            // Marks the draw as done, so the grid does not paint its default group panel over this
            // one.
            e.Handled = true;              
        }

        /// <summary>
        /// The command-form version adds a "current user" part when the logged-in user's record
        /// filters by created or last-modified user, on top of the agent and days-of-data parts.
        /// </summary>
        public static void DrawGroupPanelCommandFormString(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e, bool isSales,string documentType, CYDETOR.Data.DBSetting dbSetting)
        {
            CmdFormStartupSetting setting = (CmdFormStartupSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting(String.Format("{0}LoadDataOption.Setting", documentType));
            Authentication.UserAuthentication ua = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            if (setting == null) { setting = new CmdFormStartupSetting(); }            
            // The placeholder in the query is bound to the login user ID. When no matching user
            // row exists, dr is null and both user flags stay false.
            DataRow dr = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID From Users Where UserID=?", ua.LoginUserID);
            bool FilteredByCreatedUserID=false;
            bool FilteredByLastModifiedUserID=false;
            if (dr != null)
            {
                FilteredByCreatedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByCreatedUserID"]);
                FilteredByLastModifiedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByLastModifiedUserID"]);
            }
            string StrFilter = "";
            // The prefix is written when any of the four sources is active: agent filter, days of
            // data, created-by-user filter or modified-by-user filter.
            if (isSales && ua.FilterAgent.EnableSalesFilter || !isSales && ua.FilterAgent.EnablePurchaseFilter || setting.showInDays
                || FilteredByCreatedUserID || FilteredByLastModifiedUserID)
            {
                StrFilter = Localizer.GetString(GridViewHelperString.FilteredBy) + " ";
            }

            if (isSales && ua.FilterAgent.EnableSalesFilter || !isSales && ua.FilterAgent.EnablePurchaseFilter)
            {
                StrFilter += Localizer.GetString(GridViewHelperString.Agent) + ",";
            }

            if (FilteredByCreatedUserID || FilteredByLastModifiedUserID)               
            {
                // The current-user part ends with a comma like the agent part, so either can be
                // last before the trim below.
                StrFilter += Localizer.GetString(GridViewHelperString.CurrentUser) + ",";
            }

            if (setting.showInDays)
            {               
                // A leading space separates the days part from a preceding comma or from the
                // prefix.
                StrFilter += " " + Localizer.GetString(GridViewHelperString.DaysOfData, setting.days);               
            }

            // Only the final comma is removed. For example, "<FilteredBy> <Agent>,<CurrentUser>,"
            // becomes "<FilteredBy> <Agent>,<CurrentUser>".
            if (StrFilter.EndsWith(","))
            {
                StrFilter = StrFilter.Remove(StrFilter.Length - 1, 1);
            }

            if (sender == null) return;
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter painter = gridView.GetType().GetProperty("Painter", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(gridView, null) as DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter;

            DevExpress.Utils.Drawing.StyleObjectInfoArgs objInfo = new DevExpress.Utils.Drawing.StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance, DevExpress.Utils.Drawing.ObjectState.Normal);
            painter.ElementsPainter.GroupPanel.DrawObject(objInfo);

            System.Drawing.StringFormat format = new System.Drawing.StringFormat(); ;
            format.Alignment = System.Drawing.StringAlignment.Far;
            format.LineAlignment = System.Drawing.StringAlignment.Center;
            e.Graphics.DrawString(StrFilter, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), e.Bounds, format);
            format.Dispose();

            e.Handled = true;
        }

        /// <summary>
        /// The overload without a document type reads no days-of-data setting, so its caption shows
        /// only the agent filter and the user-based filters.
        /// </summary>
        public static void DrawGroupPanelString(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e, bool isSales, CYDETOR.Data.DBSetting dbSetting)
        {
            Authentication.UserAuthentication ua = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            DataRow dr = dbSetting.GetFirstDataRow("Select FilteredByCreatedUserID, FilteredByLastModifiedUserID From Users Where UserID=?", ua.LoginUserID);
            bool FilteredByCreatedUserID = false;
            bool FilteredByLastModifiedUserID = false;
            if (dr != null)
            {
                FilteredByCreatedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByCreatedUserID"]);
                FilteredByLastModifiedUserID = CYDETOR.Data.Convert.TextToBoolean(dr["FilteredByLastModifiedUserID"]);
            }
            string StrFilter = "";
            if (isSales && ua.FilterAgent.EnableSalesFilter || !isSales && ua.FilterAgent.EnablePurchaseFilter
                || FilteredByCreatedUserID || FilteredByLastModifiedUserID)
            {
                StrFilter = Localizer.GetString(GridViewHelperString.FilteredBy) + " ";
            }

            if (isSales && ua.FilterAgent.EnableSalesFilter || !isSales && ua.FilterAgent.EnablePurchaseFilter)
            {
                StrFilter += Localizer.GetString(GridViewHelperString.Agent) + ",";
            }

            if (FilteredByCreatedUserID || FilteredByLastModifiedUserID)
            {
                // No comma follows the current-user part here, so the trim below can only remove
                // the comma left after the agent part.
                StrFilter += Localizer.GetString(GridViewHelperString.CurrentUser);
            }          

            // For example, with only the agent filter active, "<FilteredBy> <Agent>," becomes
            // "<FilteredBy> <Agent>". With no filters the string is empty and is drawn as empty.
            if (StrFilter.EndsWith(","))
            {
                StrFilter = StrFilter.Remove(StrFilter.Length - 1, 1);
            }

            if (sender == null) return;
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter painter = gridView.GetType().GetProperty("Painter", System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(gridView, null) as DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter;

            DevExpress.Utils.Drawing.StyleObjectInfoArgs objInfo = new DevExpress.Utils.Drawing.StyleObjectInfoArgs(e.Cache, e.Bounds, e.Appearance, DevExpress.Utils.Drawing.ObjectState.Normal);

            // The background is drawn before the text and before Handled is set, in the same order
            // as the other two drawing methods.
            painter.ElementsPainter.GroupPanel.DrawObject(objInfo);


            System.Drawing.StringFormat format = new System.Drawing.StringFormat(); ;
            format.Alignment = System.Drawing.StringAlignment.Far;
            format.LineAlignment = System.Drawing.StringAlignment.Center;
            e.Graphics.DrawString(StrFilter, e.Appearance.GetFont(), e.Appearance.GetForeBrush(e.Cache), e.Bounds, format);
            format.Dispose();

            e.Handled = true;
        }
    }
}

/*
 * Prepares each kind of imported sales document for preview, with one tab page and one
 * master-detail grid per document type, all of them controls on the same form. Most loaders first
 * work on a copy of the incoming DataSet and move serial-number rows whose DtlKey has no detail
 * row into a new package-level serial table. Each loader then returns early when there are no
 * master rows. Otherwise it shows its tab, links the tables with named DataRelations, and binds
 * the master table to the grid. It then registers child views under level-tree nodes named after
 * those relations and sets up column visibility and order through the shared
 * VisibleGridColumnOrder helper.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.Utils;
using System.Xml.Schema;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.GeneralMaint;

#endregion
namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : XtraForm
    {
        #region DeliveryOrder

        /// <summary>
        /// Expects tables named master, detail, packageDetail and serialNoTransSubDetail, with
        /// DocNo, foreignKey0, DtlKey and ParentDtlKey columns. When master is empty it returns
        /// before touching the tab, so the tab keeps whatever visibility it already had.
        /// </summary>
        private void LoadDeliveryOrder(DataSet dsSource)
        {
            // Everything below works on this copy: the row moves, the added table and the four
            // relations. The caller's DataSet keeps its original rows and gets no new relations.
            DataSet ds = dsSource.Copy();

            #region Modified Schema for Sub Details Serial No Trans
            //Move the Sub Details unable to get the Mater Datail's Grouping to another table
            DataTable dt = ds.Tables["serialNoTransSubDetail"].Clone();
            // Enumerates a copied row set because rows are deleted from the live table inside the
            // loop. The copy still holds every original row, duplicates included, so each row is
            // examined exactly once.
            foreach(DataRow dr in ds.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                // The key value goes into the filter text as is. An empty result means no detail
                // line owns this serial row, so the row is treated as belonging to a package line
                // instead.
                if (ds.Tables["detail"].Select("DtlKey="+dr["DtlKey"].ToString()).Length<=0)
                {
                    // ImportRow copies the row's values and row state into the cloned table, which
                    // at this point still has the schema and the name of serialNoTransSubDetail.
                    dt.ImportRow(dr);
                    // Example: detail has DtlKey 10, a package line has DtlKey 12, and the serial
                    // rows carry 10, 12, 12. Row 10 stays. The first 12 is imported, and both live
                    // 12 rows are deleted. The second 12 from the copy still has no detail match,
                    // so it is imported too. Select only returns current rows and finds nothing
                    // more to delete. The result is one sub-detail row and two package rows.
                    foreach(DataRow drDel in ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + dr["DtlKey"].ToString()))
                        drDel.Delete();
                }
            }
            // Clone keeps the source table's name, and a DataSet cannot hold two tables with the
            // same name, so the rename must happen before the Add below.
            dt.TableName = "serialNoTransPackageDetail";
            // The table is added whether or not any row was moved, so the package serial relation
            // below always finds it. The schema work also runs before the empty-master check.
            ds.Tables.Add(dt);
            #endregion

            // Nothing is shown for an empty import. The copied DataSet with its extra table is
            // simply dropped.
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgDocDeliveryOrder.PageVisible = true;

            //Visibled Column
            List<string> masterVisibleColumns = new List<string>();
            // These master columns, ImportAction included, are passed to the helper in this order.
            masterVisibleColumns.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "SalesAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            // Only the master view receives this list of amount columns. The child levels get
            // their DataTable as the third argument instead.
            List<string> masterFormatColumns = new List<string>(new string[] { "Total", "NetTotal" });
            List<string> detailVisibleColumns = new List<string>();
            // One list serves both the detail level and the package level. The package level gets
            // it only after PackageCode has been taken out below.
            detailVisibleColumns.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate", "FullTransferFromDocNoList" });
            List<string> snTransVisibleColumns = new List<string>();
            snTransVisibleColumns.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            //Create relations
            DataRelation relMaster = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            // Package lines point back to their detail line through ParentDtlKey, so a package row
            // sits under the detail row whose DtlKey it carries.
            DataRelation relDetailPackage = new DataRelation("Package Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["packageDetail"].Columns["ParentDtlKey"]);
            // This relation is why orphan serial rows were moved out first: with the default
            // constraints, a child key that has no detail parent can make adding the relation
            // fail.
            DataRelation relDetailSubDetailSnTrans = new DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
            // Serial rows that belong to a package line hang off packageDetail.DtlKey, which gives
            // the grid a fourth, nested level under Package Detail.
            DataRelation relDetailPackageSubDetailSnTrans = new DataRelation("Serial No Trans Package Detail", ds.Tables["packageDetail"].Columns["DtlKey"], ds.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);
            // These relation names are repeated exactly as the level-tree node names below, which
            // is how the grid pairs each child view with its relation.
            ds.Relations.Add(relMaster);
            ds.Relations.Add(relDetailPackage);
            ds.Relations.Add(relDetailSubDetailSnTrans);
            ds.Relations.Add(relDetailPackageSubDetailSnTrans);

            //Set Datasource
            gCtlDeliveryOrder.DataSource = ds.Tables["master"];

            //Add Child Levels
            gCtlDeliveryOrder.LevelTree.Nodes.Add("Detail", gvDetailDeliveryOrder);
            // Package and serial sub-detail views are sibling levels under Detail. Each node name
            // must match a relation whose parent table is detail.
            gCtlDeliveryOrder.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", gvSubDetailDOPackage);
            gCtlDeliveryOrder.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", gvSubDetailDOSerialNoTrans);
            // Reached through the Detail and then the Package Detail nodes, so the view only shows
            // serial rows of the expanded package line.
            gCtlDeliveryOrder.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", gvPackageDtlDOSerialNoTrans);

            //Initialize Grid View Format
            VisibleGridColumnOrder(masterVisibleColumns, gvMasterDeliveryOrder, masterFormatColumns);
            // Runs while the list still contains PackageCode, so only the detail level shows that
            // column.
            VisibleGridColumnOrder(detailVisibleColumns, gvDetailDeliveryOrder, ds.Tables["detail"]);
            // Must come after the detail call and before the package call. Moving it earlier would
            // hide PackageCode on the detail level as well.
            detailVisibleColumns.Remove("PackageCode");
            VisibleGridColumnOrder(detailVisibleColumns, gvSubDetailDOPackage, ds.Tables["packageDetail"]);
            // The same serial column list is used for both serial levels, since the moved table
            // was cloned from this one and shares its columns.
            VisibleGridColumnOrder(snTransVisibleColumns, gvSubDetailDOSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvPackageDtlDOSerialNoTrans, ds.Tables["serialNoTransPackageDetail"]);
        }

        #endregion

        #region SalesInvoice

        /// <summary>
        /// Same flow and table requirements as the delivery order loader, bound to the sales
        /// invoice tab, grid and views. It uses the same column lists.
        /// </summary>
        private void LoadSalesInvoice(DataSet dsSource)
        {
            // Work on a copy so that the row moves and added relations never reach the caller's
            // DataSet.
            DataSet ds = dsSource.Copy();

            #region Modified Schema for Sub Details Serial No Trans
            //Move the Sub Details unable to get the Mater Datail's Grouping to another table
            DataTable dt = ds.Tables["serialNoTransSubDetail"].Clone();
            // Orphan serial rows, those whose DtlKey has no detail row, are moved into the package
            // serial table. Iterating a copy lets the live table change during the loop.
            foreach (DataRow dr in ds.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                if (ds.Tables["detail"].Select("DtlKey=" + dr["DtlKey"].ToString()).Length <= 0)
                {
                    dt.ImportRow(dr);
                    foreach (DataRow drDel in ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + dr["DtlKey"].ToString()))
                        drDel.Delete();
                }
            }
            // The rename avoids a duplicate table name when the clone is added to the DataSet.
            dt.TableName = "serialNoTransPackageDetail";
            ds.Tables.Add(dt);
            #endregion

            // Returns after the schema work when there are no invoice headers, leaving the tab as
            // it was.
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgDocSalesInvoice.PageVisible = true;

            //Visibled Column
            List<string> masterVisibleColumns = new List<string>();
            masterVisibleColumns.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "SalesAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterFormatColumns = new List<string>(new string[] { "Total", "NetTotal" });
            List<string> detailVisibleColumns = new List<string>();
            detailVisibleColumns.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate", "FullTransferFromDocNoList" });
            List<string> snTransVisibleColumns = new List<string>();
            snTransVisibleColumns.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            //Create relations
            DataRelation relMaster = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            DataRelation relDetailPackage = new DataRelation("Package Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["packageDetail"].Columns["ParentDtlKey"]);
            DataRelation relDetailSubDetailSnTrans = new DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
            // Depends on the table added above. The relation names are reused verbatim by the
            // level-tree nodes.
            DataRelation relDetailPackageSubDetailSnTrans = new DataRelation("Serial No Trans Package Detail", ds.Tables["packageDetail"].Columns["DtlKey"], ds.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);
            ds.Relations.Add(relMaster);
            ds.Relations.Add(relDetailPackage);
            ds.Relations.Add(relDetailSubDetailSnTrans);
            ds.Relations.Add(relDetailPackageSubDetailSnTrans);

            //Set Datasource
            gCtlSalesInvoice.DataSource = ds.Tables["master"];

            //Add Child Levels
            gCtlSalesInvoice.LevelTree.Nodes.Add("Detail", gvDetailSalesInvoice);
            gCtlSalesInvoice.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", gvSubDetailIVPackage);
            gCtlSalesInvoice.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", gvSubDetailIVSerialNoTrans);
            gCtlSalesInvoice.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", gvPackageDtlIVSerialNoTrans);

            //Initialize Grid View Format
            VisibleGridColumnOrder(masterVisibleColumns, gvMasterSalesInvoice, masterFormatColumns);
            VisibleGridColumnOrder(detailVisibleColumns, gvDetailSalesInvoice, ds.Tables["detail"]);
            // Removing PackageCode between the detail call and the package call keeps that column
            // on the detail level only.
            detailVisibleColumns.Remove("PackageCode");
            VisibleGridColumnOrder(detailVisibleColumns, gvSubDetailIVPackage, ds.Tables["packageDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvSubDetailIVSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvPackageDtlIVSerialNoTrans, ds.Tables["serialNoTransPackageDetail"]);
        }

        #endregion

        #region CashSale

        /// <summary>
        /// Cash sale counterpart of the delivery order loader, using the CS-named views. The
        /// tables, relations and column lists are identical.
        /// </summary>
        private void LoadCashSale(DataSet dsSource)
        {
            // A copy isolates the caller's DataSet from the deletions and the added relations.
            DataSet ds = dsSource.Copy();

            #region Modified Schema for Sub Details Serial No Trans
            //Move the Sub Details unable to get the Mater Datail's Grouping to another table
            DataTable dt = ds.Tables["serialNoTransSubDetail"].Clone();
            // Each serial row whose key is missing from detail is imported into the package serial
            // table. All live rows with that key are then deleted, so they cannot break the
            // detail-level relation.
            foreach (DataRow dr in ds.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                if (ds.Tables["detail"].Select("DtlKey=" + dr["DtlKey"].ToString()).Length <= 0)
                {
                    dt.ImportRow(dr);
                    foreach (DataRow drDel in ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + dr["DtlKey"].ToString()))
                        drDel.Delete();
                }
            }
            // The cloned table carries the original name until this rename, and the DataSet needs
            // distinct names.
            dt.TableName = "serialNoTransPackageDetail";
            ds.Tables.Add(dt);
            #endregion

            // An empty master table ends the load here without showing the cash sale tab.
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgDocCashSale.PageVisible = true;

            //Visibled Column
            List<string> masterVisibleColumns = new List<string>();
            masterVisibleColumns.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "SalesAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterFormatColumns = new List<string>(new string[] { "Total", "NetTotal" });
            List<string> detailVisibleColumns = new List<string>();
            detailVisibleColumns.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate", "FullTransferFromDocNoList" });
            List<string> snTransVisibleColumns = new List<string>();
            snTransVisibleColumns.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            //Create relations
            DataRelation relMaster = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            DataRelation relDetailPackage = new DataRelation("Package Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["packageDetail"].Columns["ParentDtlKey"]);
            DataRelation relDetailSubDetailSnTrans = new DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
            // Links package lines to the serial rows moved out above. Without that table in the
            // DataSet this lookup would find nothing.
            DataRelation relDetailPackageSubDetailSnTrans = new DataRelation("Serial No Trans Package Detail", ds.Tables["packageDetail"].Columns["DtlKey"], ds.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);
            ds.Relations.Add(relMaster);
            ds.Relations.Add(relDetailPackage);
            ds.Relations.Add(relDetailSubDetailSnTrans);
            ds.Relations.Add(relDetailPackageSubDetailSnTrans);

            //Set Datasource
            gCtlCashSale.DataSource = ds.Tables["master"];

            //Add Child Levels
            gCtlCashSale.LevelTree.Nodes.Add("Detail", gvDetailCashSale);
            gCtlCashSale.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", gvSubDetailCSPackage);
            gCtlCashSale.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", gvSubDetailCSSerialNoTrans);
            gCtlCashSale.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", gvPackageDtlCSSerialNoTrans);

            //Initialize Grid View Format
            VisibleGridColumnOrder(masterVisibleColumns, gvMasterCashSale, masterFormatColumns);
            VisibleGridColumnOrder(detailVisibleColumns, gvDetailCashSale, ds.Tables["detail"]);
            // The package level reuses the detail list minus PackageCode. The order of these calls
            // matters.
            detailVisibleColumns.Remove("PackageCode");
            VisibleGridColumnOrder(detailVisibleColumns, gvSubDetailCSPackage, ds.Tables["packageDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvSubDetailCSSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvPackageDtlCSSerialNoTrans, ds.Tables["serialNoTransPackageDetail"]);
        }

        #endregion

        #region CreditNote

        /// <summary>
        /// Credit note loader. It follows the same pattern as the other serial-aware loaders, but
        /// its detail grids have no DeliveryDate column.
        /// </summary>
        private void LoadCreditNote(DataSet dsSource)
        {
            // The copy keeps the caller's DataSet unchanged.
            DataSet ds = dsSource.Copy();

            #region Modified Schema for Sub Details Serial No Trans
            //Move the Sub Details unable to get the Mater Datail's Grouping to another table
            DataTable dt = ds.Tables["serialNoTransSubDetail"].Clone();
            // Same orphan handling as above: serial rows with no matching detail DtlKey move to
            // the package serial table before the relations are built.
            foreach (DataRow dr in ds.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                if (ds.Tables["detail"].Select("DtlKey=" + dr["DtlKey"].ToString()).Length <= 0)
                {
                    dt.ImportRow(dr);
                    foreach (DataRow drDel in ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + dr["DtlKey"].ToString()))
                        drDel.Delete();
                }
            }
            dt.TableName = "serialNoTransPackageDetail";
            ds.Tables.Add(dt);
            #endregion
            
            // No credit note headers means no tab and no grid binding.
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgDocCreditNote.PageVisible = true;

            //Visibled Column
            List<string> masterVisibleColumns = new List<string>();
            masterVisibleColumns.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "SalesAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterFormatColumns = new List<string>(new string[] { "Total", "NetTotal" });
            List<string> detailVisibleColumns = new List<string>();
            // Unlike the delivery order and invoice lists, DeliveryDate is absent. The package
            // level inherits this list minus PackageCode.
            detailVisibleColumns.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "FullTransferFromDocNoList" });
            List<string> snTransVisibleColumns = new List<string>();
            snTransVisibleColumns.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            //Create relations
            DataRelation relMaster = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            DataRelation relDetailPackage = new DataRelation("Package Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["packageDetail"].Columns["ParentDtlKey"]);
            DataRelation relDetailSubDetailSnTrans = new DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
            DataRelation relDetailPackageSubDetailSnTrans = new DataRelation("Serial No Trans Package Detail", ds.Tables["packageDetail"].Columns["DtlKey"], ds.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);
            ds.Relations.Add(relMaster);
            ds.Relations.Add(relDetailPackage);
            ds.Relations.Add(relDetailSubDetailSnTrans);
            ds.Relations.Add(relDetailPackageSubDetailSnTrans);

            //Set Datasource
            gCtlCreditNote.DataSource = ds.Tables["master"];

            //Add Child Levels
            gCtlCreditNote.LevelTree.Nodes.Add("Detail", gvDetailCreditNote);
            gCtlCreditNote.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", gvSubDetailCNPackage);
            gCtlCreditNote.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", gvSubDetailCNSerialNoTrans);
            gCtlCreditNote.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", gvPackageDtlCNSerialNoTrans);

            //Initialize Grid View Format
            VisibleGridColumnOrder(masterVisibleColumns, gvMasterCreditNote, masterFormatColumns);
            VisibleGridColumnOrder(detailVisibleColumns, gvDetailCreditNote, ds.Tables["detail"]);
            // After this removal the package view shows the same columns as the detail view, apart
            // from PackageCode.
            detailVisibleColumns.Remove("PackageCode");
            VisibleGridColumnOrder(detailVisibleColumns, gvSubDetailCNPackage, ds.Tables["packageDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvSubDetailCNSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvPackageDtlCNSerialNoTrans, ds.Tables["serialNoTransPackageDetail"]);
        }

        #endregion

        #region DebitNote

        /// <summary>
        /// Debit note loader with the usual copy, orphan move and four-level grid. Its detail
        /// column list is the shortest of the loaders that use package lines.
        /// </summary>
        private void LoadDebitNote(DataSet dsSource)
        {
            // Copy first so that deleting orphan serial rows does not alter the source data.
            DataSet ds = dsSource.Copy();

            #region Modified Schema for Sub Details Serial No Trans
            //Move the Sub Details unable to get the Mater Datail's Grouping to another table
            DataTable dt = ds.Tables["serialNoTransSubDetail"].Clone();
            // Moves serial rows that no detail line claims into the package serial table, one
            // imported copy per orphan row.
            foreach (DataRow dr in ds.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                if (ds.Tables["detail"].Select("DtlKey=" + dr["DtlKey"].ToString()).Length <= 0)
                {
                    dt.ImportRow(dr);
                    foreach (DataRow drDel in ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + dr["DtlKey"].ToString()))
                        drDel.Delete();
                }
            }
            dt.TableName = "serialNoTransPackageDetail";
            ds.Tables.Add(dt);
            #endregion

            // Returns when no debit note headers were imported.
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgDocDebitNote.PageVisible = true;

            //Visibled Column
            List<string> masterVisibleColumns = new List<string>();
            masterVisibleColumns.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "SalesAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterFormatColumns = new List<string>(new string[] { "Total", "NetTotal" });
            List<string> detailVisibleColumns = new List<string>();
            // Neither DeliveryDate nor FullTransferFromDocNoList is shown for debit notes, and
            // PackageCode is removed again for the package level.
            detailVisibleColumns.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal" });
            List<string> snTransVisibleColumns = new List<string>();
            snTransVisibleColumns.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            //Create relations
            DataRelation relMaster = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            DataRelation relDetailPackage = new DataRelation("Package Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["packageDetail"].Columns["ParentDtlKey"]);
            DataRelation relDetailSubDetailSnTrans = new DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
            DataRelation relDetailPackageSubDetailSnTrans = new DataRelation("Serial No Trans Package Detail", ds.Tables["packageDetail"].Columns["DtlKey"], ds.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);
            ds.Relations.Add(relMaster);
            ds.Relations.Add(relDetailPackage);
            ds.Relations.Add(relDetailSubDetailSnTrans);
            ds.Relations.Add(relDetailPackageSubDetailSnTrans);

            //Set Datasource
            gCtlDebitNote.DataSource = ds.Tables["master"];

            //Add Child Levels
            gCtlDebitNote.LevelTree.Nodes.Add("Detail", gvDetailDebitNote);
            gCtlDebitNote.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", gvSubDetailDNPackage);
            gCtlDebitNote.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", gvSubDetailDNSerialNoTrans);
            gCtlDebitNote.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", gvPackageDtlDNSerialNoTrans);

            //Initialize Grid View Format
            VisibleGridColumnOrder(masterVisibleColumns, gvMasterDebitNote, masterFormatColumns);
            VisibleGridColumnOrder(detailVisibleColumns, gvDetailDebitNote, ds.Tables["detail"]);
            // Applied after the detail call so that only the package level loses PackageCode.
            detailVisibleColumns.Remove("PackageCode");
            VisibleGridColumnOrder(detailVisibleColumns, gvSubDetailDNPackage, ds.Tables["packageDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvSubDetailDNSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvPackageDtlDNSerialNoTrans, ds.Tables["serialNoTransPackageDetail"]);
        }

        #endregion

        #region Cancel Sales Order

        /// <summary>
        /// Builds only two child levels, detail and package detail, with no serial-number tables.
        /// There is no copy, so the relations are added to the caller's DataSet itself, and that
        /// DataSet must not already hold relations named Detail or Package Detail.
        /// </summary>
        private void LoadCancelSalesOrder(DataSet ds)
        {
            // With no serial table to reshape, the empty check comes first and nothing at all is
            // changed on an empty import.
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgDocCancelSalesOrder.PageVisible = true;

            //Visibled Column
            List<string> masterVisibleColumns = new List<string>();
            masterVisibleColumns.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "SalesAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterFormatColumns = new List<string>(new string[] { "Total", "NetTotal" });
            List<string> detailVisibleColumns = new List<string>();
            detailVisibleColumns.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate", "FullTransferFromDocNoList" });

            //Create relations
            DataRelation relMaster = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            // Package lines link to their detail line through ParentDtlKey, as in the other
            // loaders.
            DataRelation relDetailPackage = new DataRelation("Package Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["packageDetail"].Columns["ParentDtlKey"]);
            ds.Relations.Add(relMaster);
            ds.Relations.Add(relDetailPackage);

            //Set Datasource
            gCtlCancelSalesOrder.DataSource = ds.Tables["master"];

            //Add Child Levels
            gCtlCancelSalesOrder.LevelTree.Nodes.Add("Detail", gvDetailCancelSalesOrder);
            // The only child node under Detail, since this document type has no serial levels.
            gCtlCancelSalesOrder.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", gvSubDetailXSPackage);

            //Initialize Grid View Format
            VisibleGridColumnOrder(masterVisibleColumns, gvMasterCancelSalesOrder, masterFormatColumns);
            VisibleGridColumnOrder(detailVisibleColumns, gvDetailCancelSalesOrder, ds.Tables["detail"]);
            // Same ordering rule as the other loaders: the detail view is set up with PackageCode,
            // and the package view without it.
            detailVisibleColumns.Remove("PackageCode");
            VisibleGridColumnOrder(detailVisibleColumns, gvSubDetailXSPackage, ds.Tables["packageDetail"]);
        }

        #endregion

        #region DeliveryReturn

        /// <summary>
        /// Delivery return loader, mirroring the delivery order loader with the DR-named views and
        /// identical column lists.
        /// </summary>
        private void LoadDeliveryReturn(DataSet dsSource)
        {
            // Works on a copy so that the caller's tables and relations stay as they were.
            DataSet ds = dsSource.Copy();

            #region Modified Schema for Sub Details Serial No Trans
            //Move the Sub Details unable to get the Mater Datail's Grouping to another table
            DataTable dt = ds.Tables["serialNoTransSubDetail"].Clone();
            // Orphan serial rows are relocated to the package serial table, and their live
            // duplicates are deleted.
            foreach (DataRow dr in ds.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                if (ds.Tables["detail"].Select("DtlKey=" + dr["DtlKey"].ToString()).Length <= 0)
                {
                    dt.ImportRow(dr);
                    foreach (DataRow drDel in ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + dr["DtlKey"].ToString()))
                        drDel.Delete();
                }
            }
            // The rename is required before adding the clone, because it still carries the
            // sub-detail table's name.
            dt.TableName = "serialNoTransPackageDetail";
            ds.Tables.Add(dt);
            #endregion
            
            // An empty master table stops here, after the schema work, without revealing the tab.
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgDocDeliveryReturn.PageVisible = true;

            //Visibled Column
            List<string> masterVisibleColumns = new List<string>();
            masterVisibleColumns.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "SalesAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterFormatColumns = new List<string>(new string[] { "Total", "NetTotal" });
            List<string> detailVisibleColumns = new List<string>();
            detailVisibleColumns.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate", "FullTransferFromDocNoList" });
            List<string> snTransVisibleColumns = new List<string>();
            snTransVisibleColumns.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            //Create relations
            DataRelation relMaster = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            DataRelation relDetailPackage = new DataRelation("Package Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["packageDetail"].Columns["ParentDtlKey"]);
            DataRelation relDetailSubDetailSnTrans = new DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
            // The nested serial level for package lines relies on the table added above.
            DataRelation relDetailPackageSubDetailSnTrans = new DataRelation("Serial No Trans Package Detail", ds.Tables["packageDetail"].Columns["DtlKey"], ds.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);
            ds.Relations.Add(relMaster);
            ds.Relations.Add(relDetailPackage);
            ds.Relations.Add(relDetailSubDetailSnTrans);
            ds.Relations.Add(relDetailPackageSubDetailSnTrans);

            //Set Datasource
            gCtlDeliveryReturn.DataSource = ds.Tables["master"];

            //Add Child Levels
            gCtlDeliveryReturn.LevelTree.Nodes.Add("Detail", gvDetailDeliveryReturn);
            gCtlDeliveryReturn.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", gvSubDetailDRPackage);
            gCtlDeliveryReturn.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", gvSubDetailDRSerialNoTrans);
            gCtlDeliveryReturn.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", gvPackageDtlDRSerialNoTrans);

            //Initialize Grid View Format
            VisibleGridColumnOrder(masterVisibleColumns, gvMasterDeliveryReturn, masterFormatColumns);
            VisibleGridColumnOrder(detailVisibleColumns, gvDetailDeliveryReturn, ds.Tables["detail"]);
            // PackageCode is removed only after the detail view has been configured.
            detailVisibleColumns.Remove("PackageCode");
            VisibleGridColumnOrder(detailVisibleColumns, gvSubDetailDRPackage, ds.Tables["packageDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvSubDetailDRSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            VisibleGridColumnOrder(snTransVisibleColumns, gvPackageDtlDRSerialNoTrans, ds.Tables["serialNoTransPackageDetail"]);
        }

        #endregion

        #region BonusPointRedemption

        /// <summary>
        /// Single-level loader: master rows with their detail lines only, with no package or serial
        /// tables. The relation is added straight to the caller's DataSet, so that DataSet must not
        /// already hold one named Detail.
        /// </summary>
        private void LoadBonusPointRedemption(DataSet ds)
        {
            // Returns before any change when no redemption headers exist.
            if (ds.Tables["master"].Rows.Count <= 0)
                return;

            xtraTabPgDocBonusPointRedemption.PageVisible = true;

            //Visibled Column
            List<string> masterVisibleColumns = new List<string>();
            // This master column set differs from the other loaders. It shows member and point
            // fields in place of sales agent and amount totals.
            masterVisibleColumns.AddRange(new string[] { "DocNo", "DocDate", "Description", "MemberNo", "DebtorCode", "TotalPointRedeem", "Cancelled", "ImportAction" });
            // TotalPointRedeem is the only column handed to the master view as a format column.
            List<string> masterFormatColumns = new List<string>(new string[] { "TotalPointRedeem" });
            List<string> detailVisibleColumns = new List<string>();
            // Detail columns include Location, BatchNo and UnitPoint, which the other loaders do
            // not show.
            detailVisibleColumns.AddRange(new string[] { "ItemCode", "Location", "BatchNo", "Description", "UOM", "Qty", "UnitPoint", "SubTotal" });

            //Create relations
            DataRelation relMaster = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
            // The only relation. Its name matches the single level-tree node registered below.
            ds.Relations.Add(relMaster);

            //Set Datasource
            gCtlBonusPointRedemption.DataSource = ds.Tables["master"];

            //Add Child Levels
            gCtlBonusPointRedemption.LevelTree.Nodes.Add("Detail", gvDetailBonusPointRedemption);

            //Initialize Grid View Format
            VisibleGridColumnOrder(masterVisibleColumns, gvMasterBonusPointRedemption, masterFormatColumns);
            VisibleGridColumnOrder(detailVisibleColumns, gvDetailBonusPointRedemption, ds.Tables["detail"]);
        }

        #endregion
    }
}

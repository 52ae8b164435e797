/*
 * Builds the import form's master/detail grid previews, one tab per document type, from a DataSet
 * that holds "master" and "detail" tables plus, depending on the type, "packageDetail" and
 * "serialNoTransSubDetail". Each Load method returns early when "master" has no rows. Otherwise it
 * shows that type's tab, adds DataRelations between the tables, binds the grid control to "master"
 * and registers a child view under each relation name in the grid's LevelTree. It then calls
 * VisibleGridColumnOrder once for each view with the column names to show. The goods received,
 * goods return, purchase invoice and cash purchase loaders also first move serial rows that have
 * no matching detail line into a separate "serialNoTransPackageDetail" table, which becomes a
 * level below the package lines.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.ComponentModel;
using System.Data;

using System.Drawing.Drawing2D;
using System.Security.Cryptography;

using DevExpress;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;

#endregion

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport
    {
        /// <summary>
        /// Shows consignment documents in a three-level grid: master, then detail lines, then
        /// serial number ranges linked to each detail line by DtlKey. There is no package level for
        /// this type.
        /// </summary>
        private void LoadConsignment(DataSet dsSource)
        {
            // The relations below are added to this copy, not to the caller's DataSet, so dsSource
            // comes back without them.
            DataSet ds = dsSource.Copy();
            // With no master rows the tab is not touched, so it keeps whatever visibility it
            // already had, and the grid is not rebound.
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            xtraTabPgDocCsgn.PageVisible = true;
            List<string> masterColumnOrder = new List<string>();
            masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "SalesAgent", "NetTotal", "Cancelled", "ImportAction" });
            // Only the master view gets a list of columns to summarise; the detail and serial
            // views get their bound table instead.
            List<string> masterSummaryColumns = new List<string>(
               new string[] { "NetTotal" });
            List<string> detailColumnOrder = new List<string>();
            detailColumnOrder.AddRange(new string[] { "ItemCode", "UOM", "Qty", "UnitPrice", "DiscountAmt", "SubTotal", "Lost" });
            List<string> subDetailColumnOrder = new List<string>();
            subDetailColumnOrder.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            // Detail lines hang off a master row where detail.foreignKey0 equals master.DocNo.
            // DataRelation builds constraints by default, so DocNo has to be unique among the
            // master rows.
            DataRelation ParentChild1 = new DataRelation("Detail",
               ds.Tables["master"].Columns["DocNo"],
               ds.Tables["detail"].Columns["foreignKey0"]);

            // Serial range rows join to their detail line on DtlKey, so DtlKey has to be unique
            // within "detail".
            DataRelation ParentChild2 = new DataRelation("Serial No Trans Sub Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);

            ds.Relations.Add(ParentChild1);
            ds.Relations.Add(ParentChild2);

            gCtlCsgn.DataSource = ds.Tables["master"];
            // Each LevelTree key must equal the name of a relation added above: "Detail" here and
            // the nested "Serial No Trans Sub Detail". That match is how the grid knows which view
            // shows which child rows.
            this.gCtlCsgn.LevelTree.Nodes.Add("Detail", this.gvDetailCsgn);
            this.gCtlCsgn.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", this.gvSubDetailCsgnSerialNoTrans);

            // The master view shows seven columns in the listed order, with NetTotal as the only
            // summarised column.
            VisibleGridColumnOrder(masterColumnOrder, gvMasterCsgn, masterSummaryColumns);
            VisibleGridColumnOrder(detailColumnOrder, gvDetailCsgn, ds.Tables["detail"]);

            // Serial views use a column order that begins with the FromSerialNo/ToSerialNo range
            // and its Count.
            VisibleGridColumnOrder(subDetailColumnOrder, this.gvSubDetailCsgnSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);

        }

        /// <summary>
        /// Shows request quotations as master, then detail lines, then package component lines.
        /// Unlike the consignment and serial-splitting loaders, this one adds its relations
        /// straight to the DataSet it is given. The same DataSet therefore cannot be passed in
        /// twice, because a relation named "Detail" would already exist.
        /// </summary>
        private void LoadRequestQuotation(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            
            xtraTabPgDocRequestQuotation.PageVisible = true;
            List<string> masterColumnOrder = new List<string>();
            // Purchase-side masters list CreditorCode and PurchaseAgent, and they summarise both
            // Total and NetTotal.
            masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "PurchaseAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterSummaryColumns = new List<string>(
               new string[] { "Total", "NetTotal" });

            List<string> detailColumnOrder = new List<string>();
            // The request quotation detail list has ten columns and no FullTransferFromDocNoList,
            // unlike the purchase order list below.
            detailColumnOrder.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate" });

            DataRelation ParentChild1 = new DataRelation("Detail",
               ds.Tables["master"].Columns["DocNo"],
               ds.Tables["detail"].Columns["foreignKey0"]);

            // Package lines join to their parent detail line by packageDetail.ParentDtlKey rather
            // than by DtlKey.
            DataRelation ParentChild2 = new DataRelation("Package Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["packageDetail"].Columns["ParentDtlKey"]);

            ds.Relations.Add(ParentChild1);
            ds.Relations.Add(ParentChild2);

            gCtlRQ.DataSource = ds.Tables["master"];
            this.gCtlRQ.LevelTree.Nodes.Add("Detail", this.gvDetailRQ);
            // The package view is nested under the "Detail" node, so it opens from a detail row,
            // not from a master row.
            this.gCtlRQ.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", this.gvSubDetailRQPackage);

            VisibleGridColumnOrder(masterColumnOrder, gvMasterRQ, masterSummaryColumns);
            VisibleGridColumnOrder(detailColumnOrder, gvDetailRQ, ds.Tables["detail"]);

            // This runs after the detail view has been set up, so the package view gets the same
            // list without PackageCode. Here that turns ten columns into nine.
            detailColumnOrder.Remove("PackageCode");
            VisibleGridColumnOrder(detailColumnOrder, gvSubDetailRQPackage, ds.Tables["packageDetail"]);

        }

        /// <summary>
        /// Shows purchase orders in the same master, detail and package layout as request
        /// quotations, but bound to the PO grid. Its relations are likewise added to the caller's
        /// DataSet.
        /// </summary>
        private void LoadPurchaseOrder(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            xtraTabPgDocPurchaseOrder.PageVisible = true;
            List<string> masterColumnOrder = new List<string>();
            masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "PurchaseAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterSummaryColumns = new List<string>(
               new string[] { "Total", "NetTotal" });

            List<string> detailColumnOrder = new List<string>();
            // This list adds FullTransferFromDocNoList, making eleven detail columns; the package
            // view below gets ten.
            detailColumnOrder.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate","FullTransferFromDocNoList" });

            DataRelation ParentChild1 = new DataRelation("Detail",
               ds.Tables["master"].Columns["DocNo"],
               ds.Tables["detail"].Columns["foreignKey0"]);

            DataRelation ParentChild2 = new DataRelation("Package Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["packageDetail"].Columns["ParentDtlKey"]);

            ds.Relations.Add(ParentChild1);
            ds.Relations.Add(ParentChild2);

            gCtlPO.DataSource = ds.Tables["master"];
            this.gCtlPO.LevelTree.Nodes.Add("Detail", this.gvDetailPO);
            this.gCtlPO.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", this.gvSubDetailPOPackage);

            VisibleGridColumnOrder(masterColumnOrder, gvMasterPO, masterSummaryColumns);
            VisibleGridColumnOrder(detailColumnOrder, gvDetailPO, ds.Tables["detail"]);

            // The removal has to come after the gvDetailPO call, because both views share this one
            // list.
            detailColumnOrder.Remove("PackageCode");
            VisibleGridColumnOrder(detailColumnOrder, this.gvSubDetailPOPackage, ds.Tables["packageDetail"]);

        }

        /// <summary>
        /// Shows goods received notes in a four-level layout. Below master are the detail lines,
        /// and under each detail line are its package lines and its serial ranges; package lines in
        /// turn carry their own serial ranges. Serial rows arrive in a single table, and the first
        /// loop below sorts them by parent.
        /// </summary>
        private void LoadGoodsReceived(DataSet dsSource)
        {

            // All the splitting and the relations work on this copy, so dsSource keeps its
            // original single serial table.
            DataSet ds = dsSource.Copy();
            // Clone copies the schema only, so the new table starts empty with the same columns.
            DataTable spTable = ds.Tables["serialNoTransSubDetail"].Clone();
            // The loop walks a snapshot of the rows. Rows deleted from the live table inside the
            // loop therefore cannot disturb the enumeration.
            foreach (DataRow drSpTable in ds.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                // A serial row whose DtlKey matches no detail line is taken as belonging to a
                // package line. Serial rows that do match a detail line stay where they are.
                if (ds.Tables["detail"].Select("DtlKey=" + drSpTable["DtlKey"].ToString()).Length == 0)
                {
                    spTable.ImportRow(drSpTable);
                    // All live rows sharing this DtlKey are deleted at once, and Select skips rows
                    // already deleted. For example, two orphan rows both with DtlKey 7: the first
                    // pass imports the first row and deletes both. The second pass, which still
                    // sees the second row in the snapshot, finds no detail match, imports it, and
                    // its Select finds nothing left to delete. Each row is copied exactly once.
                    foreach (DataRow delRow in ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + drSpTable["DtlKey"].ToString()))
                    {
                        delRow.Delete();
                    }
                }
            }
            // The table must have this exact name before it is added, because the fourth relation
            // and the last VisibleGridColumnOrder call look it up by name.
            spTable.TableName = "serialNoTransPackageDetail";
            ds.Tables.Add(spTable);

            // The split runs even when there are no master rows, but its result is only in the
            // local copy and is discarded on return.
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            xtraTabPgDocGoodsReceivedNote.PageVisible = true;
            List<string> masterColumnOrder = new List<string>();
            masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "PurchaseAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterSummaryColumns = new List<string>(
               new string[] { "Total", "NetTotal" });

            // Detail lines can carry package lines and serial ranges at the same time. The two
            // child levels are siblings under "Detail".
            List<string> detailColumnOrder = new List<string>();
            detailColumnOrder.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate","FullTransferFromDocNoList" });

            List<string> subDetailColumnOrder = new List<string>();
            subDetailColumnOrder.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            DataRelation ParentChild1 = new DataRelation("Detail",
               ds.Tables["master"].Columns["DocNo"],
               ds.Tables["detail"].Columns["foreignKey0"]);

            DataRelation ParentChild2 = new DataRelation("Package Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["packageDetail"].Columns["ParentDtlKey"]);

            // Only rows that survived the split, meaning those with a detail DtlKey, take part in
            // this relation. That keeps its foreign-key constraint from meeting serial rows that
            // have no detail parent.
            DataRelation ParentChild3 = new DataRelation("Serial No Trans Sub Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);

            // Serial rows that were moved out join package lines by packageDetail.DtlKey. Every
            // moved row is therefore expected to carry the DtlKey of some package line.
            DataRelation ParentChild4 = new DataRelation("Serial No Trans Package Detail",
               ds.Tables["packageDetail"].Columns["DtlKey"],
               ds.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);

            // All four relations must exist before the LevelTree nodes below are registered under
            // their names.
            ds.Relations.Add(ParentChild1);
            ds.Relations.Add(ParentChild2);
            ds.Relations.Add(ParentChild3);
            ds.Relations.Add(ParentChild4);

            gCtlGR.DataSource = ds.Tables["master"];
            this.gCtlGR.LevelTree.Nodes.Add("Detail", this.gvDetailGR);
            this.gCtlGR.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", this.gvSubDetailGRPackage);
            // The detail level has two child views, so a detail row can open either its package
            // lines or its serial ranges.
            this.gCtlGR.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", this.gvSubDetailGRSerialNoTrans);
            // The package level is nested under Detail, so it is looked up there, and this
            // registers the package serial view for the relation of the same name.
            this.gCtlGR.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", this.gvPackageDtlGRSerialNoTrans);

            VisibleGridColumnOrder(masterColumnOrder, gvMasterGR, masterSummaryColumns);
            VisibleGridColumnOrder(detailColumnOrder, gvDetailGR, ds.Tables["detail"]);

            // The package view gets ten of the eleven detail columns, without PackageCode.
            detailColumnOrder.Remove("PackageCode");
            VisibleGridColumnOrder(detailColumnOrder, this.gvSubDetailGRPackage, ds.Tables["packageDetail"]);

            // Both serial views share one column list, whichever table they are bound to.
            VisibleGridColumnOrder(subDetailColumnOrder, this.gvSubDetailGRSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            VisibleGridColumnOrder(subDetailColumnOrder, this.gvPackageDtlGRSerialNoTrans, ds.Tables["serialNoTransPackageDetail"]);
        }

        /// <summary>
        /// Shows goods returns by the same steps as goods received notes, including the split of
        /// serial rows that have no detail parent, but on the GT grid and views. The relations
        /// again go onto a local copy of dsSource.
        /// </summary>
        private void LoadGoodsReturn(DataSet dsSource)
        {
            DataSet ds = dsSource.Copy();
            // Same split as in the goods received loader. Rows whose DtlKey is not in "detail"
            // move to an empty clone that is later named "serialNoTransPackageDetail".
            DataTable spTable = ds.Tables["serialNoTransSubDetail"].Clone();
            foreach (DataRow drSpTable in ds.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                if (ds.Tables["detail"].Select("DtlKey=" + drSpTable["DtlKey"].ToString()).Length == 0)
                {
                    spTable.ImportRow(drSpTable);
                    foreach (DataRow delRow in ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + drSpTable["DtlKey"].ToString()))
                    {
                        delRow.Delete();
                    }
                }
            }
            spTable.TableName = "serialNoTransPackageDetail";
            ds.Tables.Add(spTable);

            // The split has already run at this point; an empty master still leaves the tab as it
            // was.
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            xtraTabPgDocGoodsReturn.PageVisible = true;
            List<string> masterColumnOrder = new List<string>();
            masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "PurchaseAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterSummaryColumns = new List<string>(
               new string[] { "Total", "NetTotal" });

            List<string> detailColumnOrder = new List<string>();
            detailColumnOrder.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate","FullTransferFromDocNoList" });

            List<string> subDetailColumnOrder = new List<string>();
            subDetailColumnOrder.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            DataRelation ParentChild1 = new DataRelation("Detail",
               ds.Tables["master"].Columns["DocNo"],
               ds.Tables["detail"].Columns["foreignKey0"]);

            DataRelation ParentChild2 = new DataRelation("Package Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["packageDetail"].Columns["ParentDtlKey"]);

            DataRelation ParentChild3 = new DataRelation("Serial No Trans Sub Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);

            // The fourth relation links package lines to the serial rows moved out above, matching
            // on DtlKey.
            DataRelation ParentChild4 = new DataRelation("Serial No Trans Package Detail",
               ds.Tables["packageDetail"].Columns["DtlKey"],
               ds.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);

            ds.Relations.Add(ParentChild1);
            ds.Relations.Add(ParentChild2);
            ds.Relations.Add(ParentChild3);
            ds.Relations.Add(ParentChild4);

            gCtlGT.DataSource = ds.Tables["master"];
            this.gCtlGT.LevelTree.Nodes.Add("Detail", this.gvDetailGT);
            this.gCtlGT.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", this.gvSubDetailGTPackage);
            this.gCtlGT.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", this.gvSubDetailGTSerialNoTrans);
            // The package serial view is registered under the "Package Detail" node, which itself
            // sits under "Detail", so it is the third nesting level.
            this.gCtlGT.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", this.gvPackageDtlGTSerialNoTrans);

            VisibleGridColumnOrder(masterColumnOrder, gvMasterGT, masterSummaryColumns);
            VisibleGridColumnOrder(detailColumnOrder, gvDetailGT, ds.Tables["detail"]);

            detailColumnOrder.Remove("PackageCode");
            VisibleGridColumnOrder(detailColumnOrder, this.gvSubDetailGTPackage, ds.Tables["packageDetail"]);

            VisibleGridColumnOrder(subDetailColumnOrder, this.gvSubDetailGTSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            VisibleGridColumnOrder(subDetailColumnOrder, this.gvPackageDtlGTSerialNoTrans, ds.Tables["serialNoTransPackageDetail"]);
        }

        /// <summary>
        /// Shows purchase invoices with the same four-level layout and serial split as goods
        /// received notes, bound to the PI grid. Everything is built on a copy of dsSource.
        /// </summary>
        private void LoadPurchaseInvoice(DataSet dsSource)
        {

            DataSet ds = dsSource.Copy();
            DataTable spTable = ds.Tables["serialNoTransSubDetail"].Clone();
            // The loop iterates a snapshot, because matching rows are deleted from the live serial
            // table inside it.
            foreach (DataRow drSpTable in ds.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                if (ds.Tables["detail"].Select("DtlKey=" + drSpTable["DtlKey"].ToString()).Length == 0)
                {
                    spTable.ImportRow(drSpTable);
                    foreach (DataRow delRow in ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + drSpTable["DtlKey"].ToString()))
                    {
                        delRow.Delete();
                    }
                }
            }
            // The new table is named and added before the empty-master check, as in the other
            // splitting loaders.
            spTable.TableName = "serialNoTransPackageDetail";
            ds.Tables.Add(spTable);

            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            xtraTabPgDocPurchaseInvoice.PageVisible = true;
            List<string> masterColumnOrder = new List<string>();
            masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "PurchaseAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterSummaryColumns = new List<string>(
               new string[] { "Total", "NetTotal" });

            List<string> detailColumnOrder = new List<string>();
            detailColumnOrder.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate","FullTransferFromDocNoList" });

            List<string> subDetailColumnOrder = new List<string>();
            subDetailColumnOrder.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            DataRelation ParentChild1 = new DataRelation("Detail",
               ds.Tables["master"].Columns["DocNo"],
               ds.Tables["detail"].Columns["foreignKey0"]);

            DataRelation ParentChild2 = new DataRelation("Package Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["packageDetail"].Columns["ParentDtlKey"]);

            DataRelation ParentChild3 = new DataRelation("Serial No Trans Sub Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);

            DataRelation ParentChild4 = new DataRelation("Serial No Trans Package Detail",
               ds.Tables["packageDetail"].Columns["DtlKey"],
               ds.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);

            ds.Relations.Add(ParentChild1);
            ds.Relations.Add(ParentChild2);
            ds.Relations.Add(ParentChild3);
            ds.Relations.Add(ParentChild4);

            // The grid is bound to "master", and the child levels come from the relations named in
            // the LevelTree nodes that follow.
            gCtlPI.DataSource = ds.Tables["master"];
            this.gCtlPI.LevelTree.Nodes.Add("Detail", this.gvDetailPI);
            this.gCtlPI.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", this.gvSubDetailPIPackage);
            this.gCtlPI.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", this.gvSubDetailPISerialNoTrans);
            this.gCtlPI.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", this.gvPackageDtlPISerialNoTrans);

            VisibleGridColumnOrder(masterColumnOrder, gvMasterPI, masterSummaryColumns);
            VisibleGridColumnOrder(detailColumnOrder, gvDetailPI, ds.Tables["detail"]);

            // As in the other loaders, PackageCode is dropped only after the detail view has been
            // configured.
            detailColumnOrder.Remove("PackageCode");
            VisibleGridColumnOrder(detailColumnOrder, this.gvSubDetailPIPackage, ds.Tables["packageDetail"]);

            VisibleGridColumnOrder(subDetailColumnOrder, this.gvSubDetailPISerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            VisibleGridColumnOrder(subDetailColumnOrder, this.gvPackageDtlPISerialNoTrans, ds.Tables["serialNoTransPackageDetail"]);
        }

        /// <summary>
        /// Shows cash purchases with the same four-level layout and serial split as purchase
        /// invoices, bound to the CP grid. The relations go onto a local copy.
        /// </summary>
        private void LoadCashPurchase(DataSet dsSource)
        {
            DataSet ds = dsSource.Copy();
            DataTable spTable = ds.Tables["serialNoTransSubDetail"].Clone();
            // Orphan serial rows, meaning those whose DtlKey has no detail line, move to the
            // package serial table. Every row sharing that key moves with them.
            foreach (DataRow drSpTable in ds.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                if (ds.Tables["detail"].Select("DtlKey=" + drSpTable["DtlKey"].ToString()).Length == 0)
                {
                    spTable.ImportRow(drSpTable);
                    foreach (DataRow delRow in ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + drSpTable["DtlKey"].ToString()))
                    {
                        delRow.Delete();
                    }
                }
            }
            spTable.TableName = "serialNoTransPackageDetail";
            ds.Tables.Add(spTable);

            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            xtraTabPgDocCashPurchase.PageVisible = true;
            List<string> masterColumnOrder = new List<string>();
            masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "PurchaseAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterSummaryColumns = new List<string>(
               new string[] { "Total", "NetTotal" });
            List<string> detailColumnOrder = new List<string>();
            detailColumnOrder.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate", "FullTransferFromDocNoList" });

            List<string> subDetailColumnOrder = new List<string>();
            subDetailColumnOrder.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

            DataRelation ParentChild1 = new DataRelation("Detail",
               ds.Tables["master"].Columns["DocNo"],
               ds.Tables["detail"].Columns["foreignKey0"]);

            DataRelation ParentChild2 = new DataRelation("Package Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["packageDetail"].Columns["ParentDtlKey"]);

            DataRelation ParentChild3 = new DataRelation("Serial No Trans Sub Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);

            // The parent column packageDetail.DtlKey has to be unique for this relation to be
            // created with its constraints.
            DataRelation ParentChild4 = new DataRelation("Serial No Trans Package Detail",
               ds.Tables["packageDetail"].Columns["DtlKey"],
               ds.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);
            ds.Relations.Add(ParentChild1);
            ds.Relations.Add(ParentChild2);
            ds.Relations.Add(ParentChild3);
            ds.Relations.Add(ParentChild4);

            gCtlCP.DataSource = ds.Tables["master"];
            this.gCtlCP.LevelTree.Nodes.Add("Detail", this.gvDetailCP);
            this.gCtlCP.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", this.gvSubDetailCPPackage);
            this.gCtlCP.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", this.gvSubDetailCPSerialNoTrans);
            // The CP grid gets the same four-level tree as the goods received grid.
            this.gCtlCP.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", this.gvPackageDtlCPSerialNoTrans);

            VisibleGridColumnOrder(masterColumnOrder, gvMasterCP, masterSummaryColumns);
            VisibleGridColumnOrder(detailColumnOrder, gvDetailCP, ds.Tables["detail"]);

            detailColumnOrder.Remove("PackageCode");
            VisibleGridColumnOrder(detailColumnOrder, this.gvSubDetailCPPackage, ds.Tables["packageDetail"]);

            VisibleGridColumnOrder(subDetailColumnOrder, this.gvSubDetailCPSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            // The moved-out serial rows show under package lines with the same column order as
            // serial rows under detail lines.
            VisibleGridColumnOrder(subDetailColumnOrder, this.gvPackageDtlCPSerialNoTrans, ds.Tables["serialNoTransPackageDetail"]);
        }

        /// <summary>
        /// Shows cancelled purchase orders in the master, detail and package layout used for
        /// purchase orders, bound to the XP grid. Like the purchase order loader, it adds relations
        /// to the DataSet it receives rather than to a copy.
        /// </summary>
        private void LoadCancelPurchaseOrder(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count <= 0)
            {
                return;
            }
            // The tab becomes visible only when there is at least one master row.
            xtraTabPgDocCancelPO.PageVisible = true;
            List<string> masterColumnOrder = new List<string>();
            masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "PurchaseAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
            List<string> masterSummaryColumns = new List<string>(
               new string[] { "Total", "NetTotal" });

            List<string> detailColumnOrder = new List<string>();
            detailColumnOrder.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "DeliveryDate", "FullTransferFromDocNoList" });

            DataRelation ParentChild1 = new DataRelation("Detail",
               ds.Tables["master"].Columns["DocNo"],
               ds.Tables["detail"].Columns["foreignKey0"]);

            // Package lines join their parent detail line through ParentDtlKey, as in the purchase
            // order loader.
            DataRelation ParentChild2 = new DataRelation("Package Detail",
               ds.Tables["detail"].Columns["DtlKey"],
               ds.Tables["packageDetail"].Columns["ParentDtlKey"]);

            ds.Relations.Add(ParentChild1);
            ds.Relations.Add(ParentChild2);

            gCtlXP.DataSource = ds.Tables["master"];
            this.gCtlXP.LevelTree.Nodes.Add("Detail", this.gvDetailXP);
            this.gCtlXP.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", this.gvSubDetailXPPackage);

            VisibleGridColumnOrder(masterColumnOrder, gvMasterXP, masterSummaryColumns);
            VisibleGridColumnOrder(detailColumnOrder, gvDetailXP, ds.Tables["detail"]);

            // The eleven-column detail list becomes ten columns for the package view.
            detailColumnOrder.Remove("PackageCode");
            VisibleGridColumnOrder(detailColumnOrder, this.gvSubDetailXPPackage, ds.Tables["packageDetail"]);

        }

    }
}

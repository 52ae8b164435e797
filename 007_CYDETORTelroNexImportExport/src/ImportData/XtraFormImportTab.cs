/*
 * Builds the import preview, one tab page per kind of record, from DataSets whose "master" table
 * holds the imported records. Each loader does nothing unless "master" has rows. Otherwise it
 * makes its tab page visible and binds the page's GridControl to "master". Loaders with child
 * tables first add DataRelations, then register level-tree nodes named after those relations so
 * the child views open under each master row. Each loader ends by handing name lists to the shared
 * column helpers, VisibleGridColumnOrder, InvisibleGridColumn or AssignGridColumn.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    public partial class XtraFormImport : XtraForm
    {
        #region --[Load Data to Grid]--

        #region ** Load Dataset **
        // Doc Purchase Return
        private void LoadPurchaseReturn(DataSet dsSource)
        {
            // DataSet.Copy copies both schema and data, so the relations and the extra table added
            // below stay on this private copy and the caller's dataset is left unchanged.
            DataSet dsSetting = dsSource.Copy();
            // Clone copies only the schema, giving an empty table with the same columns that will
            // collect the serial rows that have no matching detail line.
            DataTable dt = dsSetting.Tables["serialNoTransSubDetail"].Clone();
            
            //recreate serialNoTransSubDetail
            foreach (DataRow dr in dsSetting.Tables["serialNoTransSubDetail"].Copy().Rows)
            {
                // Picks out serial rows whose DtlKey matches no row in "detail". For example, a
                // serial row with DtlKey 12 and no detail row with DtlKey 12 is moved. The loop
                // walks a copy of the rows, so deleting from the live table inside it does not
                // change the collection being enumerated.
                if (dsSetting.Tables["detail"].Select("DtlKey=" + dr["DtlKey"].ToString()).Length == 0)
                {
                    // ImportRow copies the row and its values into the new table, which becomes
                    // the package-level serial table below.
                    dt.ImportRow(dr);
                    // Deletes every live row with this DtlKey. Select skips deleted rows by
                    // default. If rows A and B both carry orphan key 7, the first pass imports A
                    // and deletes A and B. The second pass still sees B in the copy, so it imports
                    // B, and Select now finds nothing more to delete. Both rows end up moved
                    // exactly once.
                    foreach (DataRow dr1 in dsSetting.Tables["serialNoTransSubDetail"].Select("DtlKey=" + dr["DtlKey"].ToString()))
                    {
                        dr1.Delete();
                    }
                }
            }
            // A clone keeps the source table's name, and a DataSet cannot hold two tables with the
            // same name. The rename must therefore come before Tables.Add. The new name is also
            // the one the last relation and the last VisibleGridColumnOrder call look up.
            dt.TableName = "serialNoTransPackageDetail";
            dsSetting.Tables.Add(dt);

            // With no master rows the tab page is not touched, and the copy prepared above is
            // simply dropped.
            if (dsSetting.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocPurchaseReturn.PageVisible = true;
                //Layout of the fields
                List<string> m = new List<string>();
                // Master-level column names. Total and NetTotal also appear in mhidden, which goes
                // to the master view's VisibleGridColumnOrder call together with this list.
                m.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "PurchaseAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
                List<string> mhidden = new List<string>(new string[] { "Total", "NetTotal" });
                List<string> d = new List<string>();
                // Detail column list. The same list object is reused for the package view after
                // PackageCode is removed from it further down.
                d.AddRange(new string[] { "ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", "Tax", "DiscountAmt", "SubTotal", "FullTransferFromDocNoList" });
                List<string> s = new List<string>();
                // Serial-number column list, shared by both serial views: the one under detail and
                // the one under package detail.
                s.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

                // A DataRelation built this way also creates constraints. The parent column must
                // hold unique values, and every child value must exist in the parent, or
                // Relations.Add throws. Here each detail foreignKey0 must equal some master DocNo.
                DataRelation detailRelation = new DataRelation("Detail", dsSetting.Tables["master"].Columns["DocNo"], dsSetting.Tables["detail"].Columns["foreignKey0"]);
                DataRelation packageRelation = new DataRelation("Package Detail", dsSetting.Tables["detail"].Columns["DtlKey"], dsSetting.Tables["packageDetail"].Columns["ParentDtlKey"]);
                // Only serial rows whose DtlKey exists in "detail" remain in this table. That is
                // what lets this constraint be created.
                DataRelation subDetailRelation = new DataRelation("Serial No Trans Sub Detail", dsSetting.Tables["detail"].Columns["DtlKey"], dsSetting.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
                // Links the moved rows to packageDetail by DtlKey, so every moved DtlKey must
                // match a packageDetail DtlKey or Relations.Add throws.
                DataRelation subPackageDetailRelation = new DataRelation("Serial No Trans Package Detail", dsSetting.Tables["packageDetail"].Columns["DtlKey"], dsSetting.Tables["serialNoTransPackageDetail"].Columns["DtlKey"]);
                // All four tables, including the renamed one, must already be in dsSetting before
                // their relations are added.
                dsSetting.Relations.Add(detailRelation);
                dsSetting.Relations.Add(packageRelation);
                dsSetting.Relations.Add(subDetailRelation);
                dsSetting.Relations.Add(subPackageDetailRelation);

                // Binding to the master table lets the grid reach the child tables through the
                // relations on the same dataset.
                gCtlPR.DataSource = dsSetting.Tables["master"];
                // Each level-tree key must equal a relation name character for character; that is
                // how the grid pairs a child view with a relation.
                gCtlPR.LevelTree.Nodes.Add("Detail", gvDetailPR);
                gCtlPR.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", gvSubDetailPRPackage);
                gCtlPR.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", gvSubDetailPRSerialNoTrans);
                // Nested under "Package Detail" because this relation's parent table is
                // packageDetail and not detail.
                gCtlPR.LevelTree.Nodes["Detail"].Nodes["Package Detail"].Nodes.Add("Serial No Trans Package Detail", gvPackageDtlPRSerialNoTrans);

                // The master view gets the overload that takes the mhidden list. The child views
                // get the overload that takes their DataTable.
                VisibleGridColumnOrder(m, gvMasterPR, mhidden);
                VisibleGridColumnOrder(d, gvDetailPR, dsSetting.Tables["detail"]);
                // The removal happens after the detail view has used the list, so the package view
                // receives the same names minus PackageCode. Moving this line earlier would change
                // the detail layout too.
                d.Remove("PackageCode");
                VisibleGridColumnOrder(d, gvSubDetailPRPackage, dsSetting.Tables["packageDetail"]);
                VisibleGridColumnOrder(s, gvSubDetailPRSerialNoTrans, dsSetting.Tables["serialNoTransSubDetail"]);
                // Reuses list s unchanged for the serial table that the loop above built.
                VisibleGridColumnOrder(s, gvPackageDtlPRSerialNoTrans, dsSetting.Tables["serialNoTransPackageDetail"]);
            }
        }
        // Doc Consignment Supplier
        private void LoadSupplierConsignment(DataSet dsSource)
        {
            // Works on a copy, like the purchase-return loader. No orphan rows are split off here,
            // so every serialNoTransSubDetail DtlKey must match a detail DtlKey for the relation
            // below to be added.
            DataSet dsSetting = dsSource.Copy();
            if (dsSetting.Tables["master"].Rows.Count > 0)
            {
                // The page is only ever made visible here; nothing in this loader hides it again.
                xtraTabPageDocSupplierCsgn.PageVisible = true;
                //Layout of the fields
                List<string> m = new List<string>();
                // NetTotal appears both in this list and in mhidden, which is passed with it to
                // the master view's column helper.
                m.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "PurchaseAgent", "NetTotal", "Cancelled", "ImportAction" });
                List<string> mhidden = new List<string>(new string[] { "NetTotal" });
                List<string> d = new List<string>();
                d.AddRange(new string[] { "ItemCode", "UOM", "Qty", "UnitPrice", "DiscountAmt", "SubTotal" });
                List<string> s = new List<string>();
                s.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

                // Two levels only: master DocNo to detail foreignKey0, then detail DtlKey to
                // serial rows. DocNo must be unique within master.
                DataRelation detailRelation = new DataRelation("Detail", dsSetting.Tables["master"].Columns["DocNo"], dsSetting.Tables["detail"].Columns["foreignKey0"]);
                DataRelation subRelation = new DataRelation("Serial No Trans Sub Detail", dsSetting.Tables["detail"].Columns["DtlKey"], dsSetting.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
                dsSetting.Relations.Add(detailRelation);
                dsSetting.Relations.Add(subRelation);

                // The node names below repeat the relation names above, which the grid needs in
                // order to link each view to its relation.
                gCtlSupplierCsgn.DataSource = dsSetting.Tables["master"];
                gCtlSupplierCsgn.LevelTree.Nodes.Add("Detail", gvDetailSupplierCsgn);
                gCtlSupplierCsgn.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", gvSubDetailSupplierCsgnSerialNoTrans);

                // The master view gets the mhidden overload and the child views get their tables,
                // following the purchase-return pattern.
                VisibleGridColumnOrder(m, gvMasterSupplierCsgn, mhidden);
                VisibleGridColumnOrder(d, gvDetailSupplierCsgn, dsSetting.Tables["detail"]);
                VisibleGridColumnOrder(s, gvSubDetailSupplierCsgnSerialNoTrans, dsSetting.Tables["serialNoTransSubDetail"]);
            }
        }
        // Master Account
        private void LoadAccount(DataSet ds)
        {
            // Unlike the document loaders, this and the remaining loaders use the caller's dataset
            // directly, without copying it.
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasAccount.PageVisible = true;

                gCtlMasAccount.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // AddRange gets an empty array, so the list passed to InvisibleGridColumn has no
                // names in it.
                strFldListMaster.AddRange(new string[] { });
                InvisibleGridColumn(strFldListMaster, gvMasterAccount);
            }
        }
        // Master AssetLink
        private void LoadAssetLink(DataSet ds)
        {
            // Same steps as LoadAccount: check for master rows, show the page, bind the table,
            // pass an empty name list.
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasAssetLink.PageVisible = true;

                gCtlMasAssetLink.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // Empty array, so no column names reach InvisibleGridColumn.
                strFldListMaster.AddRange(new string[] { });
                InvisibleGridColumn(strFldListMaster, gvMasterAssetLink);
            }
        }
        // Load Master Account Type
        private void LoadAccType(DataSet ds)
        {
            // Only the master table is used; child tables, if the dataset has any, get no relation
            // or view here.
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasAccType.PageVisible = true;

                gCtlMasAccType.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // The list stays empty.
                strFldListMaster.AddRange(new string[] { });
                InvisibleGridColumn(strFldListMaster, gvMasterAccType);
            }
        }
        // Load Master Area
        private void LoadArea(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasArea.PageVisible = true;
                
                gCtlMasArea.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // LastUpdate is the only name passed for this view.
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterArea);
            }
        }
        // Load Master Member
        private void LoadMember(DataSet ds)
        {
            // Same pattern as LoadArea, with LastUpdate the only name passed.
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasMember.PageVisible = true;
                
                gCtlMasMember.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterMember);
            }
        }
        // Load Member Type
        private void LoadMemberType(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasMemberType.PageVisible = true;
                
                gCtlMasMemberType.DataSource = ds.Tables["master"];
                // No names are ever added, so InvisibleGridColumn receives an empty list.
                List<string> strFldListMaster = new List<string>();
                InvisibleGridColumn(strFldListMaster, gvMasterMemberType);
            }
        }
        // Load Master Race
        private void LoadRace(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasRace.PageVisible = true;
                
                gCtlMasRace.DataSource = ds.Tables["master"];
                // Also left empty before the call.
                List<string> strFldListMaster = new List<string>();
                InvisibleGridColumn(strFldListMaster, gvMasterRace);
            }
        }
        // Load Credit Note Type
        private void LoadCNType(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasCNType.PageVisible = true;
                
                gCtlMasCNType.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // Only LastUpdate is named for the credit-note-type view.
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterCNType);
            }
        }
        // Load Master Creditor
        private void LoadCreditor(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasCreditor.PageVisible = true;
                //Layout of the fields
                List<string> strFldListMaster = new List<string>();
                // A long list of master column names for the creditor view, handed to
                // InvisibleGridColumn at the end of this method.
                strFldListMaster.AddRange(new string[] { "AccountGroup", "Address1", "Address2", "Address3", "Address4", "AgingOn", "AllowExceedCreditLimit", "Attention", "ContactInfo", "CPBlockMessage", "CPBlockStatus", "CreatedTimeStamp", "CreatedUserID", "CreditLimit", "CreditorType", "DeliverAddr1", "DeliverAddr2", "DeliverAddr3", "DeliverAddr4", "DeliverPostCode", "Desc2", "DetailDiscount", "DiscountPercent", "DisplayTerm", "EmailAddress", "ExemptNo", "ExpiryDate", "ExternalLink", "Fax2", "GNBlockMessage", "GNBlockStatus", "LastModified", "LastModifiedUserID", "LastUpdate", "MarkupRatio", "Phone2", "PurchaseAgent", "NatureOfBusiness", "StatementType", "Note", "PriceCategory", "OverdueLimit", "POBlockStatus", "PIBlockStatus", "POBlockMessage", "PIBlockMessage" });
                List<string> strFldListMaster1 = new List<string>();
                // Each child view gets its own list, holding only foreignKey0, the column that
                // links it back to the master.
                strFldListMaster1.AddRange(new string[] { "foreignKey0" });
                List<string> strFldListMaster2 = new List<string>();
                strFldListMaster2.AddRange(new string[] { "foreignKey0" });

                // Relations go straight onto the caller's dataset. It must not already contain
                // relations with these names, AccNo must be unique in master, and every contact
                // and branch foreignKey0 must match an AccNo, or Relations.Add throws.
                DataRelation masterDtlContact = new DataRelation("Contact Detail", ds.Tables["master"].Columns["AccNo"], ds.Tables["contactDetail"].Columns["foreignKey0"]);
                DataRelation masterDtlBranch = new DataRelation("Branch Detail", ds.Tables["master"].Columns["AccNo"], ds.Tables["branchDetail"].Columns["foreignKey0"]);
                ds.Relations.Add(masterDtlContact);
                ds.Relations.Add(masterDtlBranch);

                gCtlMasCreditor.DataSource = ds.Tables["master"];
                // Two sibling nodes under master, keyed by the relation names above.
                gCtlMasCreditor.LevelTree.Nodes.Add("Contact Detail", gvDetailContactCreditor);
                gCtlMasCreditor.LevelTree.Nodes.Add("Branch Detail", gvDetailBranchCreditor);

                // The master view takes only a name list. Each child call also receives its
                // DataTable.
                InvisibleGridColumn(strFldListMaster, gvMasterCreditor);
                AssignGridColumn(strFldListMaster1, ds.Tables["contactDetail"], gvDetailContactCreditor);
                AssignGridColumn(strFldListMaster2, ds.Tables["branchDetail"], gvDetailBranchCreditor);
            }
        }
        // Load Master Creditor Type
        private void LoadCreditorType(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasCreditorType.PageVisible = true;

                gCtlMasCreditorType.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // LastUpdate is the only name passed.
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterCreditorType);
            }
        }
        // Load Master Currency
        private void LoadCurrency(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasCurrency.PageVisible = true;
                
                // Same single-name pattern as the other simple master loaders.
                gCtlMasCurrency.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterCurrency);
            }
        }
        // Load Master Debtor
        private void LoadDebtor(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasDebtor.PageVisible = true;
                //Layout of the fields
                List<string> strFldListMaster = new List<string>();
                // Debtor version of the creditor list. It names sales and block-status fields in
                // place of purchase ones.
                strFldListMaster.AddRange(new string[] { "AccountGroup", "Address1", "Address2", "Address3", "Address4", "AgingOn", "Attention", "ContactInfo", "CreatedTimeStamp", "CreatedUserID", "DebtorType", "Desc2", "DetailDiscount", "DiscountPercent", "DisplayTerm", "EmailAddress", "ExemptNo", "ExpiryDate", "ExternalLink", "Fax2", "LastModified", "LastModifiedUserID", "LastUpdate", "MarkupRatio", "Phone2", "SalesAgent", "StatementType", "Note", "PriceCategory", "OverdueLimit", "CreditLimit", "AllowExceedCreditLimit", "HasBonusPoint", "OpeningBonusPoint", "QTBlockStatus", "SOBlockStatus", "DOBlockStatus", "IVBlockStatus", "CSBlockStatus", "QTBlockMessage", "SOBlockMessage", "DOBlockMessage", "IVBlockMessage", "CSBlockMessage", "DeliverAddr1", "DeliverAddr2", "DeliverAddr3", "DeliverAddr4", "DeliverPostCode" });
                List<string> strFldListMaster1 = new List<string>();
                strFldListMaster1.AddRange(new string[] { "foreignKey0" });
                List<string> strFldListMaster2 = new List<string>();
                strFldListMaster2.AddRange(new string[] { "foreignKey0" });

                // Same constraint rules as the creditor relations: AccNo must be unique, and each
                // contactDetail and branchDetail foreignKey0 must match an AccNo.
                DataRelation masterDtlContact = new DataRelation("Contact Detail", ds.Tables["master"].Columns["AccNo"], ds.Tables["contactDetail"].Columns["foreignKey0"]);
                DataRelation masterDtlBranch = new DataRelation("Branch Detail", ds.Tables["master"].Columns["AccNo"], ds.Tables["branchDetail"].Columns["foreignKey0"]);
                ds.Relations.Add(masterDtlContact);
                ds.Relations.Add(masterDtlBranch);

                gCtlMasDebtor.DataSource = ds.Tables["master"];
                // These debtor child views, gvDetailContact and gvDetailBranch, are separate from
                // the creditor ones.
                gCtlMasDebtor.LevelTree.Nodes.Add("Contact Detail", gvDetailContact);
                gCtlMasDebtor.LevelTree.Nodes.Add("Branch Detail", gvDetailBranch);

                // Each child list holds only foreignKey0, its link column back to the master.
                InvisibleGridColumn(strFldListMaster, gvMasterDebtor);
                AssignGridColumn(strFldListMaster1, ds.Tables["contactDetail"], gvDetailContact);
                AssignGridColumn(strFldListMaster2, ds.Tables["branchDetail"], gvDetailBranch);
            }
        }
        // Load Debtor Type
        private void LoadDebtorType(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasDebtorType.PageVisible = true;

                gCtlMasDebtorType.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // LastUpdate only.
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterDebtorType);
            }
        }
        // Load Master Department
        private void LoadDept(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasDept.PageVisible = true;
                
                gCtlMasDept.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                // The view passed is gvMasterDepartment, although the page and grid use the
                // shorter Dept naming.
                InvisibleGridColumn(strFldListMaster, gvMasterDepartment);
            }
        }
        // Load Master Display Term
        private void LoadDisplayTerm(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasDisplayTerm.PageVisible = true;
                
                gCtlMasDisplayTerm.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // LastUpdate only, like the other simple master loaders.
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterDisplayTerm);
            }
        }
        // Load Debit Note Type
        private void LoadDNType(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasDNType.PageVisible = true;
                
                gCtlMasDNType.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // LastUpdate only.
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterDNType);
            }
        }
        // Load Master Doc No Format
        private void LoadDocNoFormat(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasDocNoFormat.PageVisible = true;
                
                gCtlMasDocNoFormat.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                // LastUpdate only.
                InvisibleGridColumn(strFldListMaster, gvMasterDocNoFormat);
            }
        }
        // Load Font Style
        private void LoadFontStyle(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasFontStyle.PageVisible = true;
                
                gCtlMasFontStyle.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // LastUpdate only.
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterFontStyle);
            }
        }
        // Load Master Footer
        private void LoadFooter(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasFooter.PageVisible = true;
                
                gCtlMasFooter.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // Empty array, so the list stays empty.
                strFldListMaster.AddRange(new string[] { });
                InvisibleGridColumn(strFldListMaster, gvMasterFooter);
            }
        }
        // Load master Item
        private void LoadItem(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasItem.PageVisible = true;
                //Layout of the fields
                List<string> strFldListMaster = new List<string>();
                // Master item column names passed to InvisibleGridColumn further down.
                strFldListMaster.AddRange(new string[] { "Desc2", "FurtherDescription", "AssemblyCost", "LeadTime", "StockControl", "HasSerialNo", "HasBatchNo", "DutyRate", "TaxType", "PurchaseTaxType", "Note", "ImageFileName", "SalesUOM", "PurchaseUOM", "ReportUOM", "LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID", "LastUpdate", "SNFormatName", "IsCalcBonusPoint", "MarkupRatio", "HasPromoter", "GlobalCode", "LeadTimeDay" });
                List<string> strFldListMasterUOM = new List<string>();
                // Each child table has its own list. Every list for a table linked by ItemCode
                // includes foreignKey0, the linking column.
                strFldListMasterUOM.AddRange(new string[] { "foreignKey0", "Realcost", "MostRecentlyCost", "MinSalePrice", "MaxSalePrice", "MinPurchasePrice", "MaxPurchasePrice", "MinQty", "MaxQty", "NormalLevel", "ReOLevel", "ReOQty", "FOCLevel", "FOCQty", "BonusPointQty", "BonusPoint", "Weight", "WeightUOM", "Volume", "VolumeUOM", "BarCode", "LastUpdate", "RedeemBonusPoint", "CSGNQty" });
                List<string> strFldListMasterBatch = new List<string>();
                strFldListMasterBatch.AddRange(new string[] { "foreignKey0" });
                List<string> strFldListMasterReplacement = new List<string>();
                strFldListMasterReplacement.AddRange(new string[] { "foreignKey0" });
                List<string> strFldListMasterItemSubCode = new List<string>();
                strFldListMasterItemSubCode.AddRange(new string[] { "foreignKey0" });
                List<string> strFldListMasterBOM = new List<string>();
                // The BOM list adds Seq to the linking column.
                strFldListMasterBOM.AddRange(new string[] { "foreignKey0", "Seq" });
                List<string> strFldListMasterPrice = new List<string>();
                // Longest child list, covering price tiers one to four and their discounts.
                strFldListMasterPrice.AddRange(new string[] { "foreignKey0", "SuppCustItemCode", "Ref", "FixedDetailDiscount", "Qty1", "Price1", "DetailDiscount1", "Qty2", "Price2", "DetailDiscount2", "Qty3", "Price3", "DetailDiscount3", "Qty4", "Price4", "DetailDiscount4", "FOCLevel", "FOCQty", "BonusPointQty", "BonusPoint", "LastUpdate" });
                List<string> strFldListMasterOpening = new List<string>();
                // The opening list includes ItemOpeningKey, the parent column of the serial
                // relation below.
                strFldListMasterOpening.AddRange(new string[] { "ItemOpeningKey", "foreignKey0", "LastUpdate" });
                List<string> strFldListMasterSub = new List<string>();
                // The serial list holds DtlKey, the column that links serial rows to opening rows.
                strFldListMasterSub.AddRange(new string[] { "DtlKey" });

                // Seven relations all start at master ItemCode, so ItemCode must be unique and
                // every child foreignKey0 must match an ItemCode, or the matching Add call throws.
                DataRelation masterDtlUOM = new DataRelation("UOM Detail", ds.Tables["master"].Columns["ItemCode"], ds.Tables["uomDetail"].Columns["foreignKey0"]);
                DataRelation masterDtlBatch = new DataRelation("Batch Detail", ds.Tables["master"].Columns["ItemCode"], ds.Tables["batchDetail"].Columns["foreignKey0"]);
                DataRelation masterDtlReplacement = new DataRelation("Replacement Detail", ds.Tables["master"].Columns["ItemCode"], ds.Tables["replacementDetail"].Columns["foreignKey0"]);
                DataRelation masterDtlBOM = new DataRelation("BOM Detail", ds.Tables["master"].Columns["ItemCode"], ds.Tables["bomDetail"].Columns["foreignKey0"]);
                DataRelation masterDtlPrice = new DataRelation("Price Detail", ds.Tables["master"].Columns["ItemCode"], ds.Tables["priceDetail"].Columns["foreignKey0"]);
                DataRelation masterDtlOpening = new DataRelation("Opening Detail", ds.Tables["master"].Columns["ItemCode"], ds.Tables["openingDetail"].Columns["foreignKey0"]);
                DataRelation masterDtlItemSubCode = new DataRelation("Alternative Item Code Detail", ds.Tables["master"].Columns["ItemCode"], ds.Tables["itemSubCodeDetail"].Columns["foreignKey0"]);
                // Second-level relation: serial rows hang off openingDetail through
                // ItemOpeningKey, so ItemOpeningKey must be unique and each serial DtlKey must
                // exist among them.
                DataRelation subDetailRelation = new DataRelation("Serial No Trans Sub Detail", ds.Tables["openingDetail"].Columns["ItemOpeningKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);

                // The order of these Add calls is not the order of the level-tree nodes below.
                // Each node is matched to its relation by name.
                ds.Relations.Add(masterDtlUOM);
                ds.Relations.Add(masterDtlBatch);
                ds.Relations.Add(masterDtlReplacement);
                ds.Relations.Add(masterDtlBOM);
                ds.Relations.Add(masterDtlPrice);
                ds.Relations.Add(masterDtlOpening);
                ds.Relations.Add(masterDtlItemSubCode);
                ds.Relations.Add(subDetailRelation);

                // Child views appear under each item row in the order their nodes are added.
                gCtlMasItem.DataSource = ds.Tables["master"];
                gCtlMasItem.LevelTree.Nodes.Add("UOM Detail", gvDetailUOM);
                gCtlMasItem.LevelTree.Nodes.Add("Batch Detail", gvDetailBatch);
                gCtlMasItem.LevelTree.Nodes.Add("Replacement Detail", gvDetailReplacement);
                // Registered fourth among the nodes, although its relation was added seventh.
                gCtlMasItem.LevelTree.Nodes.Add("Alternative Item Code Detail", gvDetailItemSubCode);
                gCtlMasItem.LevelTree.Nodes.Add("BOM Detail", gvDetailBOM);
                gCtlMasItem.LevelTree.Nodes.Add("Price Detail", gvDetailPrice);
                gCtlMasItem.LevelTree.Nodes.Add("Opening Detail", gvDetailOpening);
                // Nested under "Opening Detail" because its relation's parent table is
                // openingDetail, not master.
                gCtlMasItem.LevelTree.Nodes["Opening Detail"].Nodes.Add("Serial No Trans Sub Detail", gvSubDetailSerialNoTrans);

                // The master view takes only the name list. Every child view call also passes its
                // DataTable.
                InvisibleGridColumn(strFldListMaster, gvMasterItem);
                AssignGridColumn(strFldListMasterUOM, ds.Tables["uomDetail"], gvDetailUOM);
                AssignGridColumn(strFldListMasterBatch, ds.Tables["batchDetail"], gvDetailBatch);
                AssignGridColumn(strFldListMasterReplacement, ds.Tables["replacementDetail"], gvDetailReplacement);
                AssignGridColumn(strFldListMasterItemSubCode, ds.Tables["itemSubCodeDetail"], gvDetailItemSubCode);
                AssignGridColumn(strFldListMasterBOM, ds.Tables["bomDetail"], gvDetailBOM);
                AssignGridColumn(strFldListMasterPrice, ds.Tables["priceDetail"], gvDetailPrice);
                AssignGridColumn(strFldListMasterOpening, ds.Tables["openingDetail"], gvDetailOpening);
                // The serial view under opening detail gets the list holding only DtlKey.
                AssignGridColumn(strFldListMasterSub, ds.Tables["serialNoTransSubDetail"], gvSubDetailSerialNoTrans);
            }
        }
        // Load Item Brand
        private void LoadItemBrand(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasItemBrand.PageVisible = true;
                
                gCtlMasItemBrand.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // LastUpdate only.
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterItemBrand);
            }
        }
        // Load Item Group
        private void LoadItemGroup(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasItemGroup.PageVisible = true;
                
                gCtlMasItemGroup.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // Names the seven sales and purchase code columns plus LastUpdate for the item
                // group view.
                strFldListMaster.AddRange(new string[] { "SalesCode", "CashSalesCode", "SalesReturnCode", "SalesDiscountCode", "PurchaseDiscountCode", "PurchaseCode", "PurchaseReturnCode", "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterItemGroup);
            }
        }
        // Load Item Location Price
        private void LoadItemLocationPrice(DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgMasItemLocationPrice.PageVisible = true;
                
                gCtlMasItemLocationPrice.DataSource = ds.Tables["master"];
                List<string> strFldListMaster = new List<string>();
                // LastUpdate only. This is the last loader in the region.
                strFldListMaster.AddRange(new string[] { "LastUpdate" });
                InvisibleGridColumn(strFldListMaster, gvMasterItemLocationPrice);
            }
        }
        #endregion
        #endregion
    }
}

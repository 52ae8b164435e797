namespace CYDETOR.TelroNex.ImportExport.ImportData
{
    partial class XtraFormImport
    {
        #region "Load Stk Data"
        private void LoadStockAdjustment(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocStockAdjustment.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "Description", "Total", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { "Total" });
                System.Collections.Generic.List<string> vDetailColOrg = new System.Collections.Generic.List<string>();
                vDetailColOrg.AddRange(new string[] { "Numbering", "FurtherDescription", "PrintOut", "foreignKey0", "Seq", "DtlKey" });
                System.Collections.Generic.List<string> vSubDetailColOrg = new System.Collections.Generic.List<string>();
                vSubDetailColOrg.AddRange(new string[] { "DtlKey" });

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                System.Data.DataRelation relDOSub = new System.Data.DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
                ds.Relations.Add(relDO);
                ds.Relations.Add(relDOSub);

                gCtlStockAdjustment.DataSource = ds.Tables["master"];
                gCtlStockAdjustment.LevelTree.Nodes.Add("Detail", gvDetailStockAdjustment);
                gCtlStockAdjustment.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans SA Sub Detail", gvSubDetailSASerialNoTrans);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterStockAdjustment, vMasterColFms);
                this.AssignGridColumn(vDetailColOrg, ds.Tables["detail"], gvDetailStockAdjustment);
                this.AssignGridColumn(vSubDetailColOrg, ds.Tables["serialNoTransSubDetail"], gvSubDetailSASerialNoTrans);
            }
        }
        
        private void LoadStockIssue(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocStockIssue.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "Description", "Total", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { "Total" });
                System.Collections.Generic.List<string> vDetailColOrg = new System.Collections.Generic.List<string>();
                vDetailColOrg.AddRange(new string[] { "Numbering", "FurtherDescription", "PrintOut", "foreignKey0", "Seq" });
                System.Collections.Generic.List<string> vSubDetailColOrg = new System.Collections.Generic.List<string>();
                vSubDetailColOrg.AddRange(new string[] { "DtlKey" });

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                System.Data.DataRelation relDOSub = new System.Data.DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
                ds.Relations.Add(relDO);
                ds.Relations.Add(relDOSub);

                gCtlStockIssue.DataSource = ds.Tables["master"];
                gCtlStockIssue.LevelTree.Nodes.Add("Detail", gvDetailStockIssue);
                gCtlStockIssue.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans SI Sub Detail", gvSubDetailSISerialNoTrans);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterStockIssue, vMasterColFms);
                this.AssignGridColumn(vDetailColOrg, ds.Tables["detail"], gvDetailStockIssue);
                this.AssignGridColumn(vSubDetailColOrg, ds.Tables["serialNoTransSubDetail"], gvSubDetailSISerialNoTrans);
            }
        }

        private void LoadStockReceive(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocStockReceive.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "Description", "Total", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { "Total" });
                System.Collections.Generic.List<string> vDetailColOrg = new System.Collections.Generic.List<string>();
                vDetailColOrg.AddRange(new string[] { "Numbering", "FurtherDescription", "PrintOut", "foreignKey0", "Seq" });
                System.Collections.Generic.List<string> vSubDetailColOrg = new System.Collections.Generic.List<string>();
                vSubDetailColOrg.AddRange(new string[] { "DtlKey" });

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                System.Data.DataRelation relDOSub = new System.Data.DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
                ds.Relations.Add(relDO);
                ds.Relations.Add(relDOSub);

                gCtlStockReceive.DataSource = ds.Tables["master"];
                gCtlStockReceive.LevelTree.Nodes.Add("Detail", gvDetailStockReceive);
                gCtlStockReceive.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans SR Sub Detail", gvSubDetailSRSerialNoTrans);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterStockReceive, vMasterColFms);
                this.AssignGridColumn(vDetailColOrg, ds.Tables["detail"], gvDetailStockReceive);
                this.AssignGridColumn(vSubDetailColOrg, ds.Tables["serialNoTransSubDetail"], gvSubDetailSRSerialNoTrans);
            }
        }

        private void LoadStockWriteOff(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocStockWriteOff.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "Description", "Total", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { "Total" });
                System.Collections.Generic.List<string> vDetailColOrg = new System.Collections.Generic.List<string>();
                vDetailColOrg.AddRange(new string[] { "Numbering", "FurtherDescription", "PrintOut", "foreignKey0", "Seq" });
                System.Collections.Generic.List<string> vSubDetailColOrg = new System.Collections.Generic.List<string>();
                vSubDetailColOrg.AddRange(new string[] { "DtlKey" });

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                System.Data.DataRelation relDOSub = new System.Data.DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
                ds.Relations.Add(relDO);
                ds.Relations.Add(relDOSub);

                gCtlStockWriteOff.DataSource = ds.Tables["master"];
                gCtlStockWriteOff.LevelTree.Nodes.Add("Detail", gvDetailStockWriteOff);
                gCtlStockWriteOff.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans WOFF Sub Detail", gvSubDetailWOFFSerialNoTrans);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterStockWriteOff, vMasterColFms);
                this.AssignGridColumn(vDetailColOrg, ds.Tables["detail"], gvDetailStockWriteOff);
                this.AssignGridColumn(vSubDetailColOrg, ds.Tables["serialNoTransSubDetail"], gvSubDetailWOFFSerialNoTrans);
            }
        }

        private void LoadStockUOMConversion(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocStockUOMConversion.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "Description", "Total", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { });
                System.Collections.Generic.List<string> vDetailColOrg = new System.Collections.Generic.List<string>();
                vDetailColOrg.AddRange(new string[] { "foreignKey0", "Seq" });

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                ds.Relations.Add(relDO);

                gCtlStockUOMConversion.DataSource = ds.Tables["master"];
                gCtlStockUOMConversion.LevelTree.Nodes.Add("Detail", gvDetailStockUOMConversion);
                
                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterStockUOMConversion, vMasterColFms);
                this.AssignGridColumn(vDetailColOrg, ds.Tables["detail"], gvDetailStockUOMConversion);
            }
        }

        private void LoadStockUpdateCost(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocStockUpdateCost.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "Description", "UpdateToRealCost", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] {  });
                System.Collections.Generic.List<string> vDetailColOrg = new System.Collections.Generic.List<string>();
                vDetailColOrg.AddRange(new string[] { "foreignKey0", "Seq" });

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                ds.Relations.Add(relDO);

                gCtlStockUpdateCost.DataSource = ds.Tables["master"];
                gCtlStockUpdateCost.LevelTree.Nodes.Add("Detail", gvDetailStockUpdateCost);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterStockUpdateCost, vMasterColFms);
                this.AssignGridColumn(vDetailColOrg, ds.Tables["detail"], gvDetailStockUpdateCost);
            }
        }

        private void LoadStockTransfer(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocStockTransfer.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "Description", "FromLocation", "ToLocation", "Total", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { "Total" });
                System.Collections.Generic.List<string> vDetailColOrg = new System.Collections.Generic.List<string>();
                vDetailColOrg.AddRange(new string[] { "foreignKey0", "Seq", "Numbering" });
                System.Collections.Generic.List<string> vSubDetailColOrg = new System.Collections.Generic.List<string>();
                vSubDetailColOrg.AddRange(new string[] { "DtlKey" });

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                System.Data.DataRelation relDOSub = new System.Data.DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
                ds.Relations.Add(relDO);
                ds.Relations.Add(relDOSub);

                gCtlStockTransfer.DataSource = ds.Tables["master"];
                gCtlStockTransfer.LevelTree.Nodes.Add("Detail", gvDetailStockTransfer);
                gCtlStockTransfer.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans TF Sub Detail", gvSubDetailTFSerialNoTrans);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterStockTransfer, vMasterColFms);
                this.AssignGridColumn(vDetailColOrg, ds.Tables["detail"], gvDetailStockTransfer);
                this.AssignGridColumn(vSubDetailColOrg, ds.Tables["serialNoTransSubDetail"], gvSubDetailTFSerialNoTrans);
            }
        }

        private void LoadStockBOMOptional(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocStockBOMOptional.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "BOMOptionalCode", "Description", "Desc2", "IsActive", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { });
                System.Collections.Generic.List<string> vDetailColOrg = new System.Collections.Generic.List<string>();
                vDetailColOrg.AddRange(new string[] { "foreignKey0", "BOMOptionalLinkKey" });

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["BOMOptionalCode"], ds.Tables["detail"].Columns["foreignKey0"]);
                System.Data.DataRelation reDOLink = new System.Data.DataRelation("Detail Link", ds.Tables["master"].Columns["BOMOptionalCode"], ds.Tables["detailLink"].Columns["foreignKey0"]);
                ds.Relations.Add(relDO);
                ds.Relations.Add(reDOLink);

                gCtlStockBOMOptional.DataSource = ds.Tables["master"];
                gCtlStockBOMOptional.LevelTree.Nodes.Add("Detail", gvDetailBOMOptional);
                gCtlStockBOMOptional.LevelTree.Nodes.Add("Detail Link", gvDetailLinkBOMOptional);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterBOMOptional, vMasterColFms);
                this.AssignGridColumn(vDetailColOrg, ds.Tables["detail"], gvDetailBOMOptional);
                this.AssignGridColumn(vDetailColOrg, ds.Tables["detailLink"], gvDetailLinkBOMOptional);
            }
        }

        private void LoadStockAssemblyOrder(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocStockAssemblyOrder.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "Description", "Total", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { "Total" });
                System.Collections.Generic.List<string> vMasterDetailSubColOrg = new System.Collections.Generic.List<string>();
                vMasterDetailSubColOrg.AddRange(new string[]{"ItemCode", "Description", "Location", "BatchNo", "ProjNo", 
                    "DeptNo", "Rate", "Qty", "ItemCost", "OverheadCost", "SubTotalCost"});

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                System.Data.DataRelation relDOSub = new System.Data.DataRelation("Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["subDetail"].Columns["ParentDtlKey"]);
                ds.Relations.Add(relDO);
                ds.Relations.Add(relDOSub);

                gCtlStockAssemblyOrder.DataSource = ds.Tables["master"];
                gCtlStockAssemblyOrder.LevelTree.Nodes.Add("Detail", gvDetailStockAssemblyOrder);
                gCtlStockAssemblyOrder.LevelTree.Nodes["Detail"].Nodes.Add("Sub Detail", gvSubDetailAssemblyOrder);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterStockAssemblyOrder, vMasterColFms);
                this.VisibleGridColumnOrder(vMasterDetailSubColOrg, gvDetailStockAssemblyOrder, ds.Tables["detail"]);
                this.VisibleGridColumnOrder(vMasterDetailSubColOrg, gvSubDetailAssemblyOrder, ds.Tables["subDetail"]);
            }
        }

        private void LoadStockAssembly(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocStockAssembly.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "Description", "Total", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { "Total" });
                System.Collections.Generic.List<string> vMasterDetailSubColOrg = new System.Collections.Generic.List<string>();
                vMasterDetailSubColOrg.AddRange(new string[]{"ItemCode", "Description", "Location", "BatchNo", "ProjNo", 
                    "DeptNo", "Rate", "Qty", "ItemCost", "OverheadCost", "SubTotalCost", "SerialNoList"});
                System.Collections.Generic.List<string> vSubDetailSubColOrg = new System.Collections.Generic.List<string>();
                vSubDetailSubColOrg.AddRange(new string[] { "FromSerialNo", "ToSerialNo", "Count", "ItemCode", "ManufacturedDate", "ExpiryDate", "Cancelled" });

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                System.Data.DataRelation relDOSub = new System.Data.DataRelation("Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["subDetail"].Columns["ParentDtlKey"]);
                System.Data.DataRelation relDOSubNo = new System.Data.DataRelation("Serial No Trans Sub Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["serialNoTransSubDetail"].Columns["DtlKey"]);
                ds.Relations.Add(relDO);
                ds.Relations.Add(relDOSub);
                ds.Relations.Add(relDOSubNo);

                gCtlStockAssembly.DataSource = ds.Tables["master"];
                gCtlStockAssembly.LevelTree.Nodes.Add("Detail", gvDetailStockAssembly);
                gCtlStockAssembly.LevelTree.Nodes["Detail"].Nodes.Add("Sub Detail", gvSubDetailAssembly);
                gCtlStockAssembly.LevelTree.Nodes["Detail"].Nodes.Add("Serial No Trans Sub Detail", gvSubDetailASMSerialNoTrans);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterStockAssembly, vMasterColFms);
                this.VisibleGridColumnOrder(vMasterDetailSubColOrg, gvDetailStockAssembly, ds.Tables["detail"]);
                this.VisibleGridColumnOrder(vMasterDetailSubColOrg, gvSubDetailAssembly, ds.Tables["subDetail"]);
                this.VisibleGridColumnOrder(vSubDetailSubColOrg, gvSubDetailASMSerialNoTrans, ds.Tables["serialNoTransSubDetail"]);
            }
        }

        private void LoadSalesQuotation(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocSalesQuotation.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "SalesAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { "Total", "NetTotal" });
                System.Collections.Generic.List<string> vMasterDetailSubColOrg = new System.Collections.Generic.List<string>();
                vMasterDetailSubColOrg.AddRange(new string[]{"ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", 
                    "Tax", "DiscountAmt", "SubTotal", "DeliveryDate"});

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                System.Data.DataRelation relDOSub = new System.Data.DataRelation("Package Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["packageDetail"].Columns["ParentDtlKey"]);
                ds.Relations.Add(relDO);
                ds.Relations.Add(relDOSub);

                gCtlSalesQuotation.DataSource = ds.Tables["master"];
                gCtlSalesQuotation.LevelTree.Nodes.Add("Detail", gvDetailSalesQuotation);
                gCtlSalesQuotation.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", gvSubDetailQTPackage);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterSalesQuotation, vMasterColFms);
                this.VisibleGridColumnOrder(vMasterDetailSubColOrg, gvDetailSalesQuotation, ds.Tables["detail"]);
                vMasterDetailSubColOrg.Remove("PackageCode");
                this.VisibleGridColumnOrder(vMasterDetailSubColOrg, gvSubDetailQTPackage, ds.Tables["packageDetail"]);
            }
        }

        private void LoadSalesOrder(System.Data.DataSet ds)
        {
            if (ds.Tables["master"].Rows.Count > 0)
            {
                xtraTabPgDocSalesOrder.PageVisible = true;

                System.Collections.Generic.List<string> vMasterColOrg = new System.Collections.Generic.List<string>();
                vMasterColOrg.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "SalesAgent", "Total", "NetTotal", "Cancelled", "ImportAction" });
                System.Collections.Generic.List<string> vMasterColFms = new System.Collections.Generic.List<string>(new string[] { "Total", "NetTotal" });
                System.Collections.Generic.List<string> vMasterDetailSubColOrg = new System.Collections.Generic.List<string>();
                vMasterDetailSubColOrg.AddRange(new string[]{"ItemCode", "PackageCode", "Description", "UOM", "Qty", "UnitPrice", 
                    "Tax", "DiscountAmt", "SubTotal", "DeliveryDate", "FullTransferFromDocNoList"});

                System.Data.DataRelation relDO = new System.Data.DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                System.Data.DataRelation relDOSub = new System.Data.DataRelation("Package Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["packageDetail"].Columns["ParentDtlKey"]);
                ds.Relations.Add(relDO);
                ds.Relations.Add(relDOSub);

                gCtlSalesOrder.DataSource = ds.Tables["master"];
                gCtlSalesOrder.LevelTree.Nodes.Add("Detail", gvDetailSalesOrder);
                gCtlSalesOrder.LevelTree.Nodes["Detail"].Nodes.Add("Package Detail", gvSubDetailSOPackage);

                // Visible Column
                this.VisibleGridColumnOrder(vMasterColOrg, gvMasterSalesOrder, vMasterColFms);
                this.VisibleGridColumnOrder(vMasterDetailSubColOrg, gvDetailSalesOrder, ds.Tables["detail"]);
                vMasterDetailSubColOrg.Remove("PackageCode");
                this.VisibleGridColumnOrder(vMasterDetailSubColOrg, gvSubDetailSOPackage, ds.Tables["packageDetail"]);
            }
        }
        #endregion
    }
}

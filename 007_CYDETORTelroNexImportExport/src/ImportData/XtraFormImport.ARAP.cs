/*
 * Each loader takes the DataSet for one AR or AP document type and does nothing unless its
 * "master" table has rows. When there are rows, it makes that type's tab visible and links the
 * child tables to the master with named DataRelations, mostly on master.DocNo = child.foreignKey0.
 * It then binds the master table to the type's grid and registers one detail view per relation
 * name in the grid's level tree. Finally it passes the column name lists to VisibleGridColumnOrder
 * and AssignGridColumn. The relations are added to the DataSet itself with fixed names, so each
 * DataSet can go through a loader only once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport;
using System.Security.Cryptography;
using CYDETOR.Utils;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraBars;
using CYDETOR.Localization;
using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Views.Card;

namespace CYDETOR.TelroNex.ImportExport.ImportData {
    public partial class XtraFormImport : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Fills the AR debit-note tab from tables "master" and "detail". With no master rows the
        /// method returns at once and leaves the tab's visibility as it was, since no loader here
        /// ever sets PageVisible to false. A table missing from ds makes ds.Tables[name] return
        /// null, and the member access after it throws NullReferenceException.
        /// </summary>
        private void LoadARDN(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocARDN.PageVisible = true;
                List<string> masterColumnOrder = new List<string>();
                // Master column names in display order, passed to VisibleGridColumnOrder together
                // with the master grid view.
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "JournalType", "DisplayTerm", "Description",
                                                    "SalesAgent", "CurrencyCode", "CurrencyRate", "Total", "Tax", "NetTotal", "LocalNetTotal", "Oustanding", "Cancelled", "ImportAction" });

                // Second list passed with the display order. Several of its names, such as
                // LocalTax or LocalPayment, are not in the display list above. What is done with
                // them is decided inside VisibleGridColumnOrder, not here.
                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "Total", "LocalTotal", "Tax", "NetTotal", "LocalNetTotal", "Outstanding", "LocalTax", "LocalExTax", "LocalPayment", "ExTax", "LocalPaymentAmt", "PaymentAmt" });

                List<string> detailColumnOrder = new List<string>();
                // Holds the sequence column and foreignKey0, the column the "Detail" relation
                // joins on.
                detailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });

                // This constructor creates constraints: a UniqueConstraint on master.DocNo and a
                // ForeignKeyConstraint on detail.foreignKey0. Relations.Add therefore throws when
                // two master rows share a DocNo, when a detail row's foreignKey0 matches no DocNo
                // while constraints are enforced, or when ds already has a relation named
                // "Detail". For example, master DocNo values A and B with detail foreignKey0
                // values A, A and B give A two child rows and B one.
                DataRelation ardnRelation = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                ds.Relations.Add(ardnRelation);

                // The relation is already in ds when the master table is bound, so the grid can
                // reach the detail rows through it.
                gCtlARDN.DataSource = ds.Tables["master"];
                // The key "Detail" must match the relation name exactly. DevExpress pairs
                // level-tree nodes with relations by name, so renaming only one of them leaves
                // gvDetailARDN without data.
                gCtlARDN.LevelTree.Nodes.Add("Detail", gvDetailARDN);

                // Column handling runs only after binding, so the views can refer to columns of
                // the bound tables.
                VisibleGridColumnOrder(masterColumnOrder, gvMasterARDN, hideMasterColumnforAgent);
                AssignGridColumn(detailColumnOrder, ds.Tables["detail"], gvDetailARDN);
            }

        }

        /// <summary>
        /// Fills the AR credit-note tab. The master has two child tables, "detail" and
        /// "knockOffDetail", and each links to master.DocNo through its own foreignKey0 column.
        /// </summary>
        private void LoadARCN(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocARCN.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                // Unlike the debit note, this list shows CNType and KnockOffAmt and has no agent,
                // term or rate columns.
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "JournalType", "CNType", "Description", 
                                                    "CurrencyCode", "Total", "Tax", "NetTotal", "LocalNetTotal", "KnockOffAmt", "Cancelled", "ImportAction" });

                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "Total", "LocalTotal", "Tax", "NetTotal", "LocalNetTotal", "ExTax",
                                                                                        "LocalExTax", "LocalTax", "RefundAmt" });

                List<string> detailColumnOrder = new List<string>();
                detailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });

                List<string> detailColumnOrderForKOff = new List<string>();
                // The knock-off list holds only the join column, with no Seq entry like the detail
                // list has.
                detailColumnOrderForKOff.AddRange(new string[] { "foreignKey0" });

                // Both relations use DocNo as the parent column, so both need DocNo unique in
                // master. Each child table also needs a foreignKey0 column whose type matches
                // DocNo, or the DataRelation constructor throws.
                DataRelation arcnRelation = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                DataRelation arcnKoRelation = new DataRelation("Knock Off Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["knockOffDetail"].Columns["foreignKey0"]);

                // Relations are added one at a time. If adding "Detail" throws, "Knock Off Detail"
                // is never added and the grid is not bound.
                ds.Relations.Add(arcnRelation);
                ds.Relations.Add(arcnKoRelation);

                gCtlARCN.DataSource = ds.Tables["master"];
                gCtlARCN.LevelTree.Nodes.Add("Detail", gvDetailARCN);
                // The node key includes the spaces of the relation name "Knock Off Detail" and
                // must stay equal to it.
                gCtlARCN.LevelTree.Nodes.Add("Knock Off Detail", gvKnockOffARCN);

                VisibleGridColumnOrder(masterColumnOrder, gvMasterARCN, hideMasterColumnforAgent);
                AssignGridColumn(detailColumnOrder, ds.Tables["detail"], gvDetailARCN);
                AssignGridColumn(detailColumnOrderForKOff, ds.Tables["knockOffDetail"], gvKnockOffARCN);
            }

        }

        /// <summary>
        /// Fills the AR payment tab with three levels. "Detail" and "Knock Off Detail" hang off
        /// master.DocNo, while "Withholding Tax Detail" links detail rows to
        /// withholdingTaxDocDetail rows through DtlKey.
        /// </summary>
        private void LoadARPayment(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocARPayment.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "Description", "ProjNo", "DeptNo", "CurrencyCode", "PaymentAmt", 
                            "LocalPaymentAmt", "KnockOffAmt", "Cancelled", "ImportAction" });

                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "PaymentAmt", "LocalPaymentAmt", "KnockOffAmt", "RefundAmt" });

                List<string> DetailColumnOrder = new List<string>();
                // DtlKey is included because it is the parent column of the withholding relation,
                // next to foreignKey0, which joins detail to master.
                DetailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0", "DtlKey" });

                List<string> withholdingTaxDocDetailHideColumn = new List<string>();
                // The withholding table's list holds only DtlKey, its join column back to detail.
                withholdingTaxDocDetailHideColumn.AddRange(new string[] { "DtlKey" });

                List<string> koDetailColumnOrder = new List<string>();
                koDetailColumnOrder.AddRange(new string[] { "foreignKey0" });

                DataRelation detailRelation = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                // This relation is built even when it is not added below. Tables "detail" and
                // "withholdingTaxDocDetail" and both DtlKey columns must therefore exist, with
                // matching types, whatever the data holds.
                DataRelation withholdingTaxDocDetailRelation = new DataRelation("Withholding Tax Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["withholdingTaxDocDetail"].Columns["DtlKey"]);
                DataRelation knockOffDetailRelation = new DataRelation("Knock Off Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["knockOffDetail"].Columns["foreignKey0"]);

                ds.Relations.Add(detailRelation);
                // Only detail row 0 is checked. If the detail table is empty or row 0 has DBNull
                // in DtlKey, the withholding relation is skipped, even when later rows carry keys.
                // If row 0 has a DtlKey, the relation is added and its constraints apply to every
                // row.
                if (ds.Tables["detail"].Rows.Count > 0)
                    if (ds.Tables["detail"].Rows[0]["DtlKey"] != System.DBNull.Value)
                        ds.Relations.Add(withholdingTaxDocDetailRelation);
                // Added whether or not the withholding relation was, so knock-off rows stay
                // reachable from master in both cases.
                ds.Relations.Add(knockOffDetailRelation);

                gCtlARPayment.DataSource = ds.Tables["master"];
                gCtlARPayment.LevelTree.Nodes.Add("Detail", gvDetailARPayment);
                // This node is registered even when the withholding relation was skipped above. In
                // that case ds holds no relation with this name.
                gCtlARPayment.LevelTree.Nodes.Add("Withholding Tax Detail", gvWithholdingTaxARPayment);
                gCtlARPayment.LevelTree.Nodes.Add("Knock Off Detail", gvKnockOffARPayment);

                VisibleGridColumnOrder(masterColumnOrder, gvMasterARPayment, hideMasterColumnforAgent);
                AssignGridColumn(DetailColumnOrder, ds.Tables["detail"], gvDetailARPayment);
                // AssignGridColumn is given withholdingTaxDocDetail whether or not its relation
                // was added.
                AssignGridColumn(withholdingTaxDocDetailHideColumn, ds.Tables["withholdingTaxDocDetail"], gvWithholdingTaxARPayment);
                AssignGridColumn(koDetailColumnOrder, ds.Tables["knockOffDetail"], gvKnockOffARPayment);

            }
        }

        /// <summary>
        /// Fills the AR refund tab in the same three-relation shape as the AR payment loader. The
        /// master shows ToHomeRate in place of ProjNo and DeptNo.
        /// </summary>
        private void LoadARRefund(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocARRefund.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "Description","CurrencyCode", "ToHomeRate", "PaymentAmt", 
                            "LocalPaymentAmt", "KnockOffAmt", "Cancelled", "ImportAction" });

                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "PaymentAmt", "LocalPaymentAmt", "KnockOffAmt", "RefundAmt" });

                List<string> DetailColumnOrder = new List<string>();
                // DtlKey stays in the detail list because the optional withholding relation joins
                // on it.
                DetailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0", "DtlKey" });

                List<string> withholdingTaxDocDetailHideColumn = new List<string>();
                withholdingTaxDocDetailHideColumn.AddRange(new string[] { "DtlKey" });

                List<string> koDetailColumnOrder = new List<string>();
                koDetailColumnOrder.AddRange(new string[] { "foreignKey0" });

                // The three relations are built together, but only "Detail" and "Knock Off Detail"
                // are always added. The withholding one depends on the DtlKey check below.
                DataRelation detailRelation = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                DataRelation withholdingTaxDocDetailRelation = new DataRelation("Withholding Tax Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["withholdingTaxDocDetail"].Columns["DtlKey"]);
                DataRelation knockOffDetailRelation = new DataRelation("Knock Off Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["knockOffDetail"].Columns["foreignKey0"]);

                ds.Relations.Add(detailRelation);
                // The decision rests on detail row 0 alone. For example, detail rows with DtlKey
                // DBNull then 5 skip the relation, while 5 then DBNull add it.
                if (ds.Tables["detail"].Rows.Count > 0)
                    if (ds.Tables["detail"].Rows[0]["DtlKey"] != System.DBNull.Value)
                        ds.Relations.Add(withholdingTaxDocDetailRelation);
                ds.Relations.Add(knockOffDetailRelation);

                // Binding happens after the relations, so the grid starts from whatever subset of
                // the three was added.
                gCtlARRefund.DataSource = ds.Tables["master"];
                gCtlARRefund.LevelTree.Nodes.Add("Detail", gvDetailARRefund);
                gCtlARRefund.LevelTree.Nodes.Add("Withholding Tax Detail", gvWithholdingTaxARRefund);
                gCtlARRefund.LevelTree.Nodes.Add("Knock Off Detail", gvKnockOffARRefund);

                // The master list's amount columns overlap the second list passed here:
                // PaymentAmt, LocalPaymentAmt and KnockOffAmt appear in both.
                VisibleGridColumnOrder(masterColumnOrder, gvMasterARRefund, hideMasterColumnforAgent);
                AssignGridColumn(DetailColumnOrder, ds.Tables["detail"], gvDetailARRefund);
                AssignGridColumn(withholdingTaxDocDetailHideColumn, ds.Tables["withholdingTaxDocDetail"], gvWithholdingTaxARRefund);
                AssignGridColumn(koDetailColumnOrder, ds.Tables["knockOffDetail"], gvKnockOffARRefund);

            }
        }

        /// <summary>
        /// Fills the AR deposit tab. "detail" and "refundDetail" each link to master.DocNo through
        /// foreignKey0, and there is no knock-off or withholding level.
        /// </summary>
        private void LoadARDeposit(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocARDeposit.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "Description",
                                                    "CurrencyCode", "ToHomeRate", "PaymentAmt", "LocalPaymentAmt", "Outstanding", "Cancelled", "ImportAction" });

                // ForfeitedAmt and RefundAmt are in this list but not in the display order above.
                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "PaymentAmt", "LocalPaymentAmt", "Outstanding", "ForfeitedAmt", "RefundAmt" });

                List<string> detailColumnOrder = new List<string>();
                detailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });

                List<string> refundDetailColumnOrder = new List<string>();
                // The refund detail uses the same Seq and foreignKey0 pair as the plain detail.
                refundDetailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });

                DataRelation detailRelation = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                // With two relations on DocNo, a duplicate DocNo in master makes the first Add
                // throw before the refund relation is attempted.
                DataRelation refundDetailRelation = new DataRelation("Refund Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["refundDetail"].Columns["foreignKey0"]);

                ds.Relations.Add(detailRelation);
                ds.Relations.Add(refundDetailRelation);

                gCtlARDeposit.DataSource = ds.Tables["master"];
                gCtlARDeposit.LevelTree.Nodes.Add("Detail", gvDetailARDeposit);
                // "Refund Detail" must match the relation name in the same way as "Detail" does.
                gCtlARDeposit.LevelTree.Nodes.Add("Refund Detail", gvRefundARDeposit);

                VisibleGridColumnOrder(masterColumnOrder, gvMasterARDeposit, hideMasterColumnforAgent);
                AssignGridColumn(detailColumnOrder, ds.Tables["detail"], gvDetailARDeposit);
                AssignGridColumn(refundDetailColumnOrder, ds.Tables["refundDetail"], gvRefundARDeposit);

            }
        }

        /// <summary>
        /// Fills the AR/AP contra tab. The master carries both DebtorCode and CreditorCode, and
        /// there is no "detail" table. The children are arKnockOffDetail and apKnockOffDetail, each
        /// joined on foreignKey0 to master.DocNo.
        /// </summary>
        private void LoadARAPContra(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocARAPContra.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                // The master splits local totals and knock-off amounts into AR and AP columns,
                // such as ARLocalNetTotal and APLocalNetTotal.
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "DebtorCode", "CreditorCode", "JournalType", "Description", 
                               "CurrencyCode", "CurrencyRate", "NetTotal", "ARLocalNetTotal", "APLocalNetTotal", "ARKnockOffAmt", "APKnockOffAmt", "Cancelled", "ImportAction" });
                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "NetTotal", "ARLocalNetTotal", "APLocalNetTotal", "ARKnockOffAmt", "APKnockOffAmt" });

                List<string> ARKnockoffDetailColumnOrder = new List<string>();
                ARKnockoffDetailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });

                List<string> APKnockoffDetailColumnOrder = new List<string>();
                APKnockoffDetailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });


                // Both relations need DocNo unique in master. Each knock-off table needs a
                // foreignKey0 value that matches an existing DocNo on every row, or Add throws
                // while constraints are enforced.
                DataRelation ARKnockoffDetailRelation = new DataRelation("AR Knock Off Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["arKnockOffDetail"].Columns["foreignKey0"]);
                DataRelation APKnockoffDetailRelation = new DataRelation("AP Knock Off Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["apKnockOffDetail"].Columns["foreignKey0"]);

                ds.Relations.Add(ARKnockoffDetailRelation);
                ds.Relations.Add(APKnockoffDetailRelation);

                gCtlARAPContra.DataSource = ds.Tables["master"];
                // The two views get keys equal to the relation names "AR Knock Off Detail" and "AP
                // Knock Off Detail".
                gCtlARAPContra.LevelTree.Nodes.Add("AR Knock Off Detail", gvDetailARKnockOff);
                gCtlARAPContra.LevelTree.Nodes.Add("AP Knock Off Detail", gvDetailAPKnockOff);

                VisibleGridColumnOrder(masterColumnOrder, gvMasterARAPContra, hideMasterColumnforAgent);
                AssignGridColumn(ARKnockoffDetailColumnOrder, ds.Tables["arKnockOffDetail"], gvDetailARKnockOff);
                AssignGridColumn(APKnockoffDetailColumnOrder, ds.Tables["apKnockOffDetail"], gvDetailAPKnockOff);

            }
        }

        /// <summary>
        /// Fills the AP invoice tab with the single-relation shape of the AR debit note.
        /// CreditorCode and PurchaseAgent take the place of DebtorCode and SalesAgent.
        /// </summary>
        private void LoadAPInvoice(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocAPInvoice.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "JournalType", "DisplayTerm", "Description",
                                                    "PurchaseAgent", "CurrencyCode", "CurrencyRate", "Total", "Tax", "NetTotal", "LocalNetTotal", "Outstanding", "Cancelled", "ImportAction" });

                // Same column names as the AP debit-note list, passed with the invoice's master
                // view.
                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "Total", "LocalTotal", "Tax", "NetTotal", "LocalNetTotal", "Outstanding",
                                                    "PaymentAmt", "LocalPayment", "LocalTax", "LocalExTax", "ExTax", "LocalPaymentAmt" });

                List<string> detailColumnOrder = new List<string>();
                detailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });

                // Creates the unique constraint on DocNo and the foreign key on
                // detail.foreignKey0, and it fails on a second load of the same DataSet, just as
                // the "Detail" relation does in the other loaders.
                DataRelation apinvRelation = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                ds.Relations.Add(apinvRelation);

                gCtlAPInvoice.DataSource = ds.Tables["master"];
                // The key matches the relation name "Detail", so gvDetailAPInvoice shows each
                // invoice's detail rows.
                gCtlAPInvoice.LevelTree.Nodes.Add("Detail", gvDetailAPInvoice);

                VisibleGridColumnOrder(masterColumnOrder, gvMasterAPInvoice, hideMasterColumnforAgent);
                AssignGridColumn(detailColumnOrder, ds.Tables["detail"], gvDetailAPInvoice);
            }

        }

        /// <summary>
        /// Fills the AP payment tab with the same three-relation shape as the AR payment loader,
        /// using CreditorCode as the party column.
        /// </summary>
        private void LoadAPPayment(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocAPPayment.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "Description", "ProjNo", "DeptNo", "CurrencyCode", "PaymentAmt", 
                            "LocalPaymentAmt", "KnockOffAmt", "Cancelled", "ImportAction" });

                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "PaymentAmt", "LocalPaymentAmt", "KnockOffAmt", "RefundAmt" });

                List<string> DetailColumnOrder = new List<string>();
                DetailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0", "DtlKey" });

                List<string> withholdingTaxDocDetailHideColumn = new List<string>();
                withholdingTaxDocDetailHideColumn.AddRange(new string[] { "DtlKey" });

                List<string> koDetailColumnOrder = new List<string>();
                koDetailColumnOrder.AddRange(new string[] { "foreignKey0" });


                // The array overload with one column in each array builds the same single-column
                // relation as the two-column form used elsewhere.
                DataRelation detailRelation = new DataRelation("Detail", new DataColumn[] { ds.Tables["master"].Columns["DocNo"] }, new DataColumn[] { ds.Tables["detail"].Columns["foreignKey0"] });
                // Built unconditionally, so withholdingTaxDocDetail.DtlKey must exist and match
                // the type of detail.DtlKey even when the relation is not added.
                DataRelation withholdingTaxDocDetailRelation = new DataRelation("Withholding Tax Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["withholdingTaxDocDetail"].Columns["DtlKey"]);
                DataRelation knockOffDetailRelation = new DataRelation("Knock Off Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["knockOffDetail"].Columns["foreignKey0"]);

                ds.Relations.Add(detailRelation);
                // The relation is added only when detail has a row 0 and its DtlKey is not DBNull.
                // Otherwise the withholding level gets no relation.
                if (ds.Tables["detail"].Rows.Count > 0)
                    if (ds.Tables["detail"].Rows[0]["DtlKey"] != System.DBNull.Value)
                        ds.Relations.Add(withholdingTaxDocDetailRelation);
                // The knock-off relation is added last. If the withholding Add throws on bad
                // DtlKey data, this relation is never added.
                ds.Relations.Add(knockOffDetailRelation);

                gCtlAPPayment.DataSource = ds.Tables["master"];
                gCtlAPPayment.LevelTree.Nodes.Add("Detail", gvDetailAPPayment);
                gCtlAPPayment.LevelTree.Nodes.Add("Withholding Tax Detail", gvWithholdingTaxAPPayment);
                // All three level nodes are registered whatever happened to the withholding
                // relation.
                gCtlAPPayment.LevelTree.Nodes.Add("Knock Off Detail", gvKnockOffAPPayment);

                VisibleGridColumnOrder(masterColumnOrder, gvMasterAPPayment, hideMasterColumnforAgent);
                AssignGridColumn(DetailColumnOrder, ds.Tables["detail"], gvDetailAPPayment);
                AssignGridColumn(withholdingTaxDocDetailHideColumn, ds.Tables["withholdingTaxDocDetail"], gvWithholdingTaxAPPayment);
                AssignGridColumn(koDetailColumnOrder, ds.Tables["knockOffDetail"], gvKnockOffAPPayment);
            }

        }

        /// <summary>
        /// Fills the AP debit-note tab with one "Detail" relation from master.DocNo to
        /// detail.foreignKey0.
        /// </summary>
        private void LoadAPDN(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocAPDN.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "JournalType", "DisplayTerm", "Description",
                                                    "PurchaseAgent", "CurrencyCode", "CurrencyRate", "Total", "Tax", "NetTotal", "LocalNetTotal", "Outstanding", "Cancelled", "ImportAction" });

                // Same column names as the AP invoice list, so a change meant for both must be
                // made in both places.
                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "Total", "LocalTotal", "Tax", "NetTotal", "LocalNetTotal", "Outstanding",
                                                "PaymentAmt", "LocalPayment", "LocalTax", "LocalExTax", "ExTax", "LocalPaymentAmt" });

                List<string> detailColumnOrder = new List<string>();
                detailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });

                // Relations.Add throws if ds already has a relation named "Detail", so each
                // DataSet can pass through here only once.
                DataRelation apdnRelation = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                ds.Relations.Add(apdnRelation);

                // The grid is bound to the master table, and its detail rows are reached through
                // the "Detail" relation added just before.
                gCtlAPDN.DataSource = ds.Tables["master"];
                gCtlAPDN.LevelTree.Nodes.Add("Detail", gvDetailAPDN);

                VisibleGridColumnOrder(masterColumnOrder, gvMasterAPDN, hideMasterColumnforAgent);
                AssignGridColumn(detailColumnOrder, ds.Tables["detail"], gvDetailAPDN);
            }

        }

        /// <summary>
        /// Fills the AP credit-note tab with "Detail" and "Knock Off Detail" relations, both on
        /// master.DocNo.
        /// </summary>
        private void LoadAPCN(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocAPCN.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "JournalType", "CNType", "Description", 
                                                    "CurrencyCode", "Total", "Tax", "NetTotal", "LocalNetTotal", "KnockOffAmt", "Cancelled", "ImportAction" });

                // Unlike the AR credit-note list, this one also names KnockOffAmt.
                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "Total", "LocalTotal", "Tax", "NetTotal", "LocalNetTotal",
                                                    "KnockOffAmt", "ExTax", "LocalExTax", "LocalTax", "RefundAmt" });

                List<string> detailColumnOrder = new List<string>();
                detailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });

                List<string> detailColumnOrderForKOff = new List<string>();
                detailColumnOrderForKOff.AddRange(new string[] { "foreignKey0" });

                // Both relations require unique DocNo values and matching foreignKey0 types in
                // their child tables.
                DataRelation apcnRelation = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                DataRelation apcnKoRelation = new DataRelation("Knock Off Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["knockOffDetail"].Columns["foreignKey0"]);

                ds.Relations.Add(apcnRelation);
                ds.Relations.Add(apcnKoRelation);

                gCtlAPCN.DataSource = ds.Tables["master"];
                gCtlAPCN.LevelTree.Nodes.Add("Detail", gvDetailAPCN);
                // The key keeps the exact spacing of the relation name "Knock Off Detail".
                gCtlAPCN.LevelTree.Nodes.Add("Knock Off Detail", gvKnockOffAPCN);

                VisibleGridColumnOrder(masterColumnOrder, gvMasterAPCN, hideMasterColumnforAgent);
                AssignGridColumn(detailColumnOrder, ds.Tables["detail"], gvDetailAPCN);
                AssignGridColumn(detailColumnOrderForKOff, ds.Tables["knockOffDetail"], gvKnockOffAPCN);
            }

        }

        /// <summary>
        /// Fills the AP refund tab with the same three-relation shape as the AR refund loader,
        /// using CreditorCode as the party column.
        /// </summary>
        private void LoadAPRefund(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocAPRefund.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "Description", "CurrencyCode", "ToHomeRate", 
                             "PaymentAmt", "LocalPaymentAmt", "KnockOffAmt", "Cancelled", "ImportAction" });

                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "PaymentAmt", "LocalPaymentAmt", "KnockOffAmt", "RefundAmt" });

                List<string> DetailColumnOrder = new List<string>();
                DetailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0", "DtlKey" });

                List<string> withholdingTaxDocDetailHideColumn = new List<string>();
                withholdingTaxDocDetailHideColumn.AddRange(new string[] { "DtlKey" });

                List<string> koDetailColumnOrder = new List<string>();
                koDetailColumnOrder.AddRange(new string[] { "foreignKey0" });

                // The withholding relation is constructed here but added only when detail row 0
                // carries a DtlKey.
                DataRelation detailRelation = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                DataRelation withholdingTaxDocDetailRelation = new DataRelation("Withholding Tax Detail", ds.Tables["detail"].Columns["DtlKey"], ds.Tables["withholdingTaxDocDetail"].Columns["DtlKey"]);
                DataRelation knockOffDetailRelation = new DataRelation("Knock Off Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["knockOffDetail"].Columns["foreignKey0"]);

                ds.Relations.Add(detailRelation);
                // Only row 0 is inspected. An empty detail table also skips the withholding
                // relation.
                if (ds.Tables["detail"].Rows.Count > 0)
                    if (ds.Tables["detail"].Rows[0]["DtlKey"] != System.DBNull.Value)
                        ds.Relations.Add(withholdingTaxDocDetailRelation);
                ds.Relations.Add(knockOffDetailRelation);

                gCtlAPRefund.DataSource = ds.Tables["master"];
                gCtlAPRefund.LevelTree.Nodes.Add("Detail", gvDetailAPRefund);
                gCtlAPRefund.LevelTree.Nodes.Add("Withholding Tax Detail", gvWithholdingTaxAPRefund);
                // Registered even when no withholding relation was added above.
                gCtlAPRefund.LevelTree.Nodes.Add("Knock Off Detail", gvKnockOffAPRefund);

                VisibleGridColumnOrder(masterColumnOrder, gvMasterAPRefund, hideMasterColumnforAgent);
                AssignGridColumn(DetailColumnOrder, ds.Tables["detail"], gvDetailAPRefund);
                // AssignGridColumn gets the withholding table either way, so that table must exist
                // in ds.
                AssignGridColumn(withholdingTaxDocDetailHideColumn, ds.Tables["withholdingTaxDocDetail"], gvWithholdingTaxAPRefund);
                AssignGridColumn(koDetailColumnOrder, ds.Tables["knockOffDetail"], gvKnockOffAPRefund);

            }
        }

        /// <summary>
        /// Fills the AP deposit tab with "Detail" and "Refund Detail" relations from master.DocNo
        /// to each child's foreignKey0.
        /// </summary>
        private void LoadAPDeposit(DataSet ds) {
            if (ds.Tables["master"].Rows.Count > 0) {
                xtraTabPgDocAPDeposit.PageVisible = true;

                List<string> masterColumnOrder = new List<string>();
                masterColumnOrder.AddRange(new string[] { "DocNo", "DocDate", "CreditorCode", "Description",
                                                    "CurrencyCode", "ToHomeRate", "PaymentAmt", "LocalPaymentAmt", "Outstanding", "Cancelled", "ImportAction" });

                // Same list as the AR deposit loader, including ForfeitedAmt and RefundAmt, which
                // are not in the display order.
                List<string> hideMasterColumnforAgent = new List<string>(new string[] { "PaymentAmt", "LocalPaymentAmt", "Outstanding", "ForfeitedAmt", "RefundAmt" });

                List<string> detailColumnOrder = new List<string>();
                detailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });

                List<string> refundDetailColumnOrder = new List<string>();
                refundDetailColumnOrder.AddRange(new string[] { "Seq", "foreignKey0" });

                // A refundDetail row whose foreignKey0 matches no master DocNo makes the second
                // Add throw while constraints are enforced, after "Detail" has already been added.
                DataRelation detailRelation = new DataRelation("Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["detail"].Columns["foreignKey0"]);
                DataRelation refundDetailRelation = new DataRelation("Refund Detail", ds.Tables["master"].Columns["DocNo"], ds.Tables["refundDetail"].Columns["foreignKey0"]);

                ds.Relations.Add(detailRelation);
                ds.Relations.Add(refundDetailRelation);

                gCtlAPDeposit.DataSource = ds.Tables["master"];
                gCtlAPDeposit.LevelTree.Nodes.Add("Detail", gvDetailAPDeposit);
                // The node key matches the relation name "Refund Detail", so gvRefundAPDeposit is
                // used for that level.
                gCtlAPDeposit.LevelTree.Nodes.Add("Refund Detail", gvRefundAPDeposit);

                VisibleGridColumnOrder(masterColumnOrder, gvMasterAPDeposit, hideMasterColumnforAgent);
                AssignGridColumn(detailColumnOrder, ds.Tables["detail"], gvDetailAPDeposit);
                // The refund view gets the same Seq and foreignKey0 pair as the plain detail view.
                AssignGridColumn(refundDetailColumnOrder, ds.Tables["refundDetail"], gvRefundAPDeposit);
            }

        }

    }
}

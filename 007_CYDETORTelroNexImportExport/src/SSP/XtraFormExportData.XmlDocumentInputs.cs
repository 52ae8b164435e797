/*
 * Collects the keys of each record type the user has ticked for an export run, in three passes:
 * one for stock, sales and purchase documents, one for master data and POS setup, and one for
 * general-ledger, receivable and payable documents. Each ticked option supplies a document type
 * name, the filter field for that option and a SQL query that returns the keys, and passes them to
 * QuerySSPXmlDocKeys, QueryMasterXmlDocKeys or QueryGPRXmlDocKeys. Sales options also pass the
 * debtor filter kind, and purchase options pass the creditor filter kind. A few master types are
 * built inline and stored in myXmlDocInput. For those, myXmlDocConverterType records which types
 * already have an entry, so a repeated type adds keys to that entry instead of creating a second
 * one. The item price blocks look up the Item, Location and Currency entries in myXmlDocInput, so
 * they stay below the queries for those options.
 */
#region Imports

using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Misc;
using DevExpress.XtraEditors;
using DevExpress.Utils;

using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Application;
using CYDETOR.TelroNex.ImportExport.Xml;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

#endregion

namespace CYDETOR.TelroNex.ImportExport.SSP
{
    public partial class XtraFormExportData : DevExpress.XtraEditors.XtraForm
    {
        #region Support for Process SSP

        #region Query For DocKeys

        /// <summary>
        /// Queues transaction documents: footers first on every call, then each ticked stock, sales
        /// and purchase type. Stock types pass no party filter kind, sales types pass
        /// ExportFilterType.Debtor and purchase types pass ExportFilterType.Creditor, each with the
        /// filter field for its option.
        /// </summary>
        private void GetSSPXmlDocumentInputList()
        {
            // Footers are requested whatever is ticked, and with a null filter, so the query asks
            // for every FooterName.
            QuerySSPXmlDocKeys("Footer", null, "SELECT FooterName FROM Footer");

            //Stock
            //Stocks start
            //Stock Adjustment
            if (chkedtStockAdjustment.Checked)
            {
                // Each stock option pairs a document type name with the table that holds its keys;
                // here ADJ rows supply DocKey values for StockAdjustment, and the checkbox alone
                // decides whether the query runs.
                QuerySSPXmlDocKeys("StockAdjustment", this.sFilterStockAdjustment, "SELECT DocKey FROM ADJ");
            }

            //Stock Issue
            if (chkedtStockIssue.Checked)
            {
                QuerySSPXmlDocKeys("StockIssue", this.sFilterStockIssue, "SELECT DocKey FROM ISS");
            }

            //Stock Receive
            if (chkedtStockReceive.Checked)
            {
                QuerySSPXmlDocKeys("StockReceive", this.sFilterStockReceive, "SELECT DocKey FROM RCV");
            }

            //Stock WriteOff
            if (chkedtStockWriteOff.Checked)
            {
                QuerySSPXmlDocKeys("StockWriteOff", this.sFilterStockWriteOff, "SELECT DocKey FROM WOFF");
            }

            //Stock UOM Conversion
            if (chkedtStockUOMConversion.Checked)
            {
                QuerySSPXmlDocKeys("StockUOMConversion", this.sFilterStockUOMConversion, "SELECT DocKey FROM UOMConv");
            }

            //Stock UpdateCost
            if (chkedtStockUpdateCost.Checked)
            {
                QuerySSPXmlDocKeys("StockUpdateCost", this.sFilterStockUpdateCost, "SELECT DocKey FROM UpdateCost");
            }

            //Stock Transfer
            if (chkedtStockTransfer.Checked)
            {
                QuerySSPXmlDocKeys("StockTransfer", this.sFilterStockTransfer, "SELECT DocKey FROM XFER");
            }

            //Stock BOMOptional
            if (chkedtStockBOMOptional.Checked)
            {
                // BOMOptional is keyed by BOMOptionalKey rather than DocKey, and its type name has
                // no "Stock" prefix, unlike the other stock entries.
                QuerySSPXmlDocKeys("BOMOptional", this.sFilterStockBOMOptional, "SELECT BOMOptionalKey FROM BOMOptional");
            }

            //Stock Assembly Order
            if (chkedtStockAssemblyOrder.Checked)
            {
                QuerySSPXmlDocKeys("StockAssemblyOrder", this.sFilterStockAssemblyOrder, "SELECT DocKey FROM ASMOrder");
            }

            //Stock Assembly
            if (chkedtStockAssembly.Checked)
            {
                QuerySSPXmlDocKeys("StockAssembly", this.sFilterStockAssembly, "SELECT DocKey FROM ASM");
            }
            //Stocks end

            //Sales (Invoicing) start
            //Sales Quotation
            if (chkedtSalesQuotation.Checked)
            {
                // Sales documents add ExportFilterType.Debtor as a fourth argument, telling the
                // query helper that the debtor filter kind applies to these keys.
                QuerySSPXmlDocKeys("SalesQuotation", this.sFilterSalesQuotation, "SELECT DocKey FROM QT", ExportFilterType.Debtor);
            }

            //Sales Order
            if (chkedtSalesOrder.Checked)
            {
                QuerySSPXmlDocKeys("SalesOrder", this.sFilterSalesOrder, "SELECT DocKey FROM SO", ExportFilterType.Debtor);
            }

            //Delivery Order
            if (chkedtDeliveryOrder.Checked)
            {
                QuerySSPXmlDocKeys("DeliveryOrder", this.sFilterDeliveryOrder, "SELECT DocKey FROM DO", ExportFilterType.Debtor);
            }

            //Sales Invoice
            //Ar Payment will be export within Sales Invoice
            if (chkedtInvoice.Checked)
            {
                QuerySSPXmlDocKeys("SalesInvoice", this.sFilterInvoice, "SELECT DocKey FROM IV", ExportFilterType.Debtor);
                // Uses the same invoice filter as the line above but reads ReferPaymentDocKey from
                // IV, so the payments referenced by the filtered invoices are queued under the
                // ARPayment type.
                QuerySSPXmlDocKeys("ARPayment", this.sFilterInvoice, "SELECT ReferPaymentDocKey FROM IV", ExportFilterType.Debtor);
            }

            // Cash Sale
            // Ar Payment will be export within Cash Sale
            if (chkedtCashSale.Checked)
            {
                QuerySSPXmlDocKeys("CashSale", this.sFilterCashSale, "SELECT DocKey FROM CS", ExportFilterType.Debtor);
                // Cash sales queue ARPayment keys the same way, so when both invoices and cash
                // sales are ticked, ARPayment is requested twice, once from IV and once from CS.
                QuerySSPXmlDocKeys("ARPayment", this.sFilterCashSale, "SELECT ReferPaymentDocKey FROM CS", ExportFilterType.Debtor);
            }

            //Credit Note
            if (chkedtCreditNote.Checked)
            {
                QuerySSPXmlDocKeys("CreditNote", this.sFilterCreditNote, "SELECT DocKey FROM CN", ExportFilterType.Debtor);
            }

            //Debit Note
            if (chkedtDebitNote.Checked)
            {
                QuerySSPXmlDocKeys("DebitNote", this.sFilterDebitNote, "SELECT DocKey FROM DN", ExportFilterType.Debtor);
            }

            //Cancel Sales Order
            if (chkedtCancelSalesOrder.Checked)
            {
                QuerySSPXmlDocKeys("CancelSalesOrder", this.sFilterCancelSalesOrder, "SELECT DocKey FROM XS", ExportFilterType.Debtor);
            }

            //Delivery Return
            if (chkedtDeliveryReturn.Checked)
            {
                QuerySSPXmlDocKeys("DeliveryReturn", this.sFilterDeliveryReturn, "SELECT DocKey FROM DR", ExportFilterType.Debtor);
            }

            //Bonus Point Redemption
            if (chkedtBonusPointRedemption.Checked)
            {
                // Bonus point redemptions are queued as a debtor-side document and take the debtor
                // filter kind.
                QuerySSPXmlDocKeys("BonusPointRedemption", this.sFilterBonusPointRedemption, "SELECT DocKey FROM BonusPointRedemption", ExportFilterType.Debtor);
            }

            //Consignment
            if (chkedtCsgn.Checked)
            {
                // Customer consignments read table Csgn; the supplier counterpart further down
                // reads SupplierCsgn with the creditor filter kind.
                QuerySSPXmlDocKeys("Consignment", this.sFilterConsignment, "SELECT DocKey FROM Csgn", ExportFilterType.Debtor);
            }

            //Sales (Invoicing) end

            //Purchase start
            //Request Quotation
            if (chkedtRequestQuotation.Checked)
            {
                //Use Creditor Filter
                QuerySSPXmlDocKeys("RequestQuotation", this.sFilterRequestQuotation, "SELECT DocKey FROM RQ", ExportFilterType.Creditor);
            }

            //Purchase Order
            if (chkedtPurchaseOrder.Checked)
            {
                //Use Creditor Filter
                QuerySSPXmlDocKeys("PurchaseOrder", this.sFilterPurchaseOrder, "SELECT DocKey FROM PO", ExportFilterType.Creditor);
            }

            //Goods Received Note
            if (chkedtPurchaseGoodReceivedNote.Checked)
            {
                //Use Creditor Filter
                QuerySSPXmlDocKeys("GoodsReceivedNote", this.sFilterGoodReceived, "SELECT DocKey FROM GR", ExportFilterType.Creditor);
            }

            //Goods Return
            if (chkedtGoodReturn.Checked)
            {
                //Use Creditor Filter
                QuerySSPXmlDocKeys("GoodsReturn", this.sFilterGoodReturn, "SELECT DocKey FROM GT", ExportFilterType.Creditor);
            }

            //Purchase Invoice
            if (chkedtPurchaseInvoice.Checked)
            {
                //Use Creditor Filter
                QuerySSPXmlDocKeys("PurchaseInvoice", this.sFilterPurchaseInvoice, "SELECT DocKey FROM PI", ExportFilterType.Creditor);
                // Purchase invoice payments follow the sales pattern: ReferPaymentDocKey from PI
                // under APPayment, filtered with the purchase invoice filter.
                QuerySSPXmlDocKeys("APPayment", this.sFilterPurchaseInvoice, "SELECT ReferPaymentDocKey FROM PI", ExportFilterType.Creditor);
            }

            //Cash Purchase
            if (chkedtCashPurchase.Checked)
            {
                //Use Creditor Filter
                QuerySSPXmlDocKeys("CashPurchase", this.sFilterCashPurchase, "SELECT DocKey FROM CP", ExportFilterType.Creditor);
                // As with cash sales, ticking both purchase invoices and cash purchases requests
                // APPayment from two tables in one call.
                QuerySSPXmlDocKeys("APPayment", this.sFilterCashPurchase, "SELECT ReferPaymentDocKey FROM CP", ExportFilterType.Creditor);
            }

            //Cancel Purchase Order
            if (chkedtCancelPurchaseOrder.Checked)
            {
                //Use Creditor Filter
                QuerySSPXmlDocKeys("CancelPurchaseOrder", this.sFilterCancelPurchaseOrder, "SELECT DocKey FROM XP", ExportFilterType.Creditor);
            }

            //Purchase Return
            if (chkedtPurchaseReturn.Checked)
            {
                //Use Creditor Filter
                QuerySSPXmlDocKeys("PurchaseReturn", this.sFilterPurchaseReturn, "SELECT DocKey FROM PR", ExportFilterType.Creditor);
            }

            //Supplier Consignment
            if (chkedtSupplierCsgn.Checked)
            {
                //Use Creditor Filter
                QuerySSPXmlDocKeys("SupplierConsignment", this.sFilterSupplierConsignment, "SELECT DocKey FROM SupplierCsgn", ExportFilterType.Creditor);
            }
            //Purchase end
        }

        /// <summary>
        /// Queues master data and POS setup records. Most options go through QueryMasterXmlDocKeys
        /// with a key column from their own table. Race, ItemLocationPrice and ItemCurrencyPrice
        /// are built inline and written straight into myXmlDocInput with XmlAction.AddUpdate.
        /// </summary>
        private void GetMasterXmlDocumentInputList()
        {
            //Account
            if (chkedtMasAccount.Checked)
            {
                //Query Account (only query account where neither 'Debtor' nor 'Creditor' exist)
                QueryMasterXmlDocKeys("GLMast", this.sFilterAccount, "SELECT AccNo FROM GLMast WHERE AccNo NOT IN (SELECT AccNo FROM Debtor) AND AccNo NOT IN (SELECT AccNo FROM Creditor)");
            }

            //Area
            if (chkedtMasArea.Checked)
            {
                // Master queries pass only a type name, a filter field and the SQL; unlike the
                // transaction queries, they take no debtor or creditor filter kind.
                QueryMasterXmlDocKeys("Area", this.sFilterArea, "SELECT AreaCode FROM Area");
            }

            //CNType
            if (chkedtMasCNType.Checked)
            {
                QueryMasterXmlDocKeys("CNType", this.sFilterCNType, "SELECT CNType FROM CNType");
            }

            //Creditor
            if (chkedtMasCreditor.Checked)
            {
                // Creditor and Debtor records are keyed by AccNo, the column the account query
                // above excludes. An account number that belongs to a debtor or creditor is
                // therefore requested under that party type when it is ticked, and never under
                // GLMast.
                QueryMasterXmlDocKeys("Creditor", this.sFilterMasterCreditor, "SELECT AccNo FROM Creditor");
            }

            //CreditorType
            if (chkedtMasCreditorType.Checked)
            {
                QueryMasterXmlDocKeys("CreditorType", this.sFilterCreditorType, "SELECT CreditorType FROM CreditorType");
            }

            //Currency
            if (chkedtMasCurrency.Checked)
            {
                QueryMasterXmlDocKeys("Currency", this.sFilterCurrency, "SELECT CurrencyCode FROM Currency");
            }

            //Debtor
            if (chkedtMasDebtor.Checked)
            {
                QueryMasterXmlDocKeys("Debtor", this.sFilterMasterDebtor, "SELECT AccNo FROM Debtor");
            }

            //DebtorType
            if (chkedtMasDebtorType.Checked)
            {
                QueryMasterXmlDocKeys("DebtorType", this.sFilterDebtorType, "SELECT DebtorType FROM DebtorType");
            }

            //Department
            if (chkedtMasDept.Checked)
            {
                QueryMasterXmlDocKeys("Dept", this.sFilterDepartment, "SELECT DeptNo FROM Dept");
            }

            //DisplayTerm
            if (chkedtMasDisplayTerm.Checked)
            {
                // DisplayTerm keys are read from the Terms table, not from a table named after the
                // type.
                QueryMasterXmlDocKeys("DisplayTerm", this.sFilterDisplayTerm, "SELECT DisplayTerm FROM Terms");
            }

            //DNType
            if (chkedtMasDNType.Checked)
            {
                QueryMasterXmlDocKeys("DNType", this.sFilterDNType, "SELECT DNType FROM DNType");
            }

            //Item
            if (chkedtMasItem.Checked)
            {
                QueryMasterXmlDocKeys("Item", this.sFilterItem, "SELECT ItemCode FROM Item");
            }

            //ItemGroup
            if (chkedtMasItemGroup.Checked)
            {
                QueryMasterXmlDocKeys("ItemGroup", this.sFilterItemGroup, "SELECT ItemGroup FROM ItemGroup");
            }

            //Package
            if (chkedtMasItemPackage.Checked)
            {
                // Packages are keyed by DocKey rather than by a code column.
                QueryMasterXmlDocKeys("Package", this.sFilterItemPackage, "SELECT DocKey FROM Package");
            }

            //ItemType
            if (chkedtMasItemType.Checked)
            {
                QueryMasterXmlDocKeys("ItemType", this.sFilterItemType, "SELECT ItemType FROM ItemType");
            }

            //Journal
            if (chkedtMasJournalType.Checked)
            {
                // Journal keys are the JournalType values of the Journal table.
                QueryMasterXmlDocKeys("Journal", this.sFilterJournalType, "SELECT JournalType FROM Journal");
            }

            //Location
            if (chkedtMasLocation.Checked)
            {
                QueryMasterXmlDocKeys("Location", this.sFilterLocation, "SELECT Location FROM Location");
            }

            //PaymentMethod
            if (chkedtMasPaymentMethod.Checked)
            {
                QueryMasterXmlDocKeys("PaymentMethod", this.sFilterPaymentMethod, "SELECT PaymentMethod FROM PaymentMethod");
            }

            //PostingAccountGroup
            if (chkedtMasPostingAccGroup.Checked)
            {
                QueryMasterXmlDocKeys("PostingAccountGroup", this.sFilterPostingAccountGroup, "SELECT AccountGroup FROM PostingAccountGroup");
            }

            //PriceCategory
            if (chkedtMasPriceCategory.Checked)
            {
                QueryMasterXmlDocKeys("PriceCategory", this.sFilterPriceCategory, "SELECT PriceCategory FROM PriceCategory");
            }

            //Project
            if (chkedtMasProject.Checked)
            {
                QueryMasterXmlDocKeys("Project", this.sFilterProject, "SELECT ProjNo FROM Project");
            }

            //PurchaseAgent
            if (chkedtMasPurchaseAgent.Checked)
            {
                QueryMasterXmlDocKeys("PurchaseAgent", this.sFilterPurchaseAgent, "SELECT PurchaseAgent FROM PurchaseAgent");
            }

            //SalesAgent
            if (chkedtMasSalesAgent.Checked)
            {
                QueryMasterXmlDocKeys("SalesAgent", this.sFilterSalesAgent, "SELECT SalesAgent FROM SalesAgent");
            }

            //ShippingMethod
            if (chkedtMasShippingMethod.Checked)
            {
                QueryMasterXmlDocKeys("ShippingMethod", this.sFilterShippingMethod, "SELECT ShippingMethod FROM ShippingMethod");
            }

            //TaxType
            if (chkedtMasTaxType.Checked)
            {
                QueryMasterXmlDocKeys("TaxType", this.sFilterTaxType, "SELECT TaxType FROM TaxType");
            }

            //WithholdingTax
            if (chkedtMasWithholdingTax.Checked)
            {
                QueryMasterXmlDocKeys("WithholdingTax", this.sFilterWithholdingTax, "SELECT WithholdingTaxCode FROM WithholdingTax");
            }

            //User
            if (chkedtMasUser.Checked)
            {
                // The type name here is "Users", matching the table name.
                QueryMasterXmlDocKeys("Users", this.sFilterUser, "SELECT UserID FROM Users");
            }

            //Member
            if (chkedtMasMember.Checked)
            {
                QueryMasterXmlDocKeys("Member", this.sFilterMember, "SELECT MemberNo FROM Member");
            }

            //MemberType
            if (chkedtMasMemberType.Checked)
            {
                QueryMasterXmlDocKeys("MemberType", this.sFilterMemberType, "SELECT MemberType FROM MemberType");
            }

            //Race
            if (chkedtRace.Checked)
            {
                // Race has no filter field, so every row of the Race table is read directly
                // through myDBSetting and the first column of each row becomes a key.
                string docType = "Race";
                DataTable dt = myDBSetting.GetDataTable("SELECT Race FROM Race", false);
                List<string> races = new List<string>();
                foreach (DataRow dr in dt.Rows)
                {
                    races.Add(dr[0].ToString());
                }

                // myXmlDocConverterType records which document types already have an entry in
                // myXmlDocInput; on a type's first occurrence, a new input with the AddUpdate
                // action is created and the type is recorded.
                if (!this.myXmlDocConverterType.Contains(docType))
                {
                    this.myXmlDocInput.Add(new XmlDocumentInput(docType, XmlAction.AddUpdate, races.ToArray()));
                    this.myXmlDocConverterType.Add(docType);
                }
                else
                {
                    // For a type that is already present, the matching input is found by a
                    // case-insensitive name compare and the new keys are appended to it. The loop
                    // stops at the first match, so only one entry receives them.
                    foreach (XmlDocumentInput docInput in this.myXmlDocInput)
                    {
                        if (string.Compare(docInput.DocumentType, docType, true) == 0)
                        {
                            docInput.AddRangeToKeys(races.ToArray());
                            break;
                        }
                    }
                }
            }

            //ItemLocationPrice
            if (chkedtMasItem.Checked && chkedtMasLocation.Checked && chkedtItemLocationPrice.Checked)
            {
                // Item location prices are queued only when Item and Location are also ticked,
                // because the keys are limited to the items and locations collected for export
                // earlier in this method.
                List<string> itemLocationPriceKeys = new List<string>();
                string docType = "ItemLocationPrice";

                // Find compares the type name exactly and case-sensitively, unlike the merge loop
                // further down, and returns the first entry named "Item" or "Location".
                XmlDocumentInput itemXmlDocInput = this.myXmlDocInput.Find((xmlDoc) => xmlDoc.DocumentType == "Item");
                XmlDocumentInput locationXmlDocInput = this.myXmlDocInput.Find((xmlDoc) => xmlDoc.DocumentType == "Location");

                // StringHelper.ToList2String packs each key array into one string, which fills one
                // ? parameter. The query expands each string with List2 into the set used by IN,
                // so prices are limited to both the chosen items and the chosen locations.
                string itemCodeList = CYDETOR.Misc.StringHelper.ToList2String(itemXmlDocInput.Keys.ToArray());
                string locationList = CYDETOR.Misc.StringHelper.ToList2String(locationXmlDocInput.Keys.ToArray());
                string sql = "SELECT ItemCode, UOM, Location FROM ItemLocationPrice WHERE ItemCode IN(SELECT * FROM List2(?)) AND Location IN(SELECT * FROM List2(?))";
                DataTable dtItemLocationPrice = myDBSetting.GetDataTable(sql, false, itemCodeList, locationList);
                foreach (DataRow dr in dtItemLocationPrice.Rows)
                {
                    // A price row is identified by three parts joined with colons; for item A100,
                    // UOM PCS and location HQ, the key is "A100:PCS:HQ".
                    string itemLocationPriceKey = dr["ItemCode"].ToString() + ":" + dr["UOM"].ToString() + ":" + dr["Location"].ToString();
                    itemLocationPriceKeys.Add(itemLocationPriceKey);
                }

                // The merge follows the same rule as Race: a new AddUpdate input on the first
                // occurrence, otherwise the keys go onto the existing entry.
                if (!this.myXmlDocConverterType.Contains(docType))
                {
                    this.myXmlDocInput.Add(new XmlDocumentInput(docType, XmlAction.AddUpdate, itemLocationPriceKeys.ToArray()));
                    this.myXmlDocConverterType.Add(docType);
                }
                else
                {
                    foreach (XmlDocumentInput docInput in this.myXmlDocInput)
                    {
                        if (string.Compare(docInput.DocumentType, docType, true) == 0)
                        {
                            docInput.AddRangeToKeys(itemLocationPriceKeys.ToArray());
                            break;
                        }
                    }
                }
            }

            //ItemCurrencyPrice
            if (chkedtMasItem.Checked && chkedtMasCurrency.Checked && chkedtItemCurrencyPrice.Checked)
            {
                // Currency prices mirror the location price block with Currency in place of
                // Location, so Item and Currency must both be ticked as well.
                List<string> itemCurrencyPriceKeys = new List<string>();
                string docType = "ItemCurrencyPrice";

                XmlDocumentInput itemXmlDocInput = this.myXmlDocInput.Find((xmlDoc) => xmlDoc.DocumentType == "Item");
                XmlDocumentInput currencyXmlDocInput = this.myXmlDocInput.Find((xmlDoc) => xmlDoc.DocumentType == "Currency");

                string itemCodeList = CYDETOR.Misc.StringHelper.ToList2String(itemXmlDocInput.Keys.ToArray());
                string currencyCodeList = CYDETOR.Misc.StringHelper.ToList2String(currencyXmlDocInput.Keys.ToArray());
                string sql = "SELECT ItemCode, UOM, CurrencyCode FROM ItemCurrencyPrice WHERE ItemCode IN(SELECT * FROM List2(?)) AND CurrencyCode IN(SELECT * FROM List2(?))";
                DataTable dtItemCurrencyPrice = myDBSetting.GetDataTable(sql, false, itemCodeList, currencyCodeList);
                foreach (DataRow dr in dtItemCurrencyPrice.Rows)
                {
                    // Keys take the form ItemCode:UOM:CurrencyCode, e.g. "A100:PCS:USD"; the local
                    // variable is named like the location key but holds a currency price key.
                    string itemLocationPriceKey = dr["ItemCode"].ToString() + ":" + dr["UOM"].ToString() + ":" + dr["CurrencyCode"].ToString();
                    itemCurrencyPriceKeys.Add(itemLocationPriceKey);
                }

                // Same merge rule as the two blocks above, applied to ItemCurrencyPrice.
                if (!this.myXmlDocConverterType.Contains(docType))
                {
                    this.myXmlDocInput.Add(new XmlDocumentInput(docType, XmlAction.AddUpdate, itemCurrencyPriceKeys.ToArray()));
                    this.myXmlDocConverterType.Add(docType);
                }
                else
                {
                    foreach (XmlDocumentInput docInput in this.myXmlDocInput)
                    {
                        if (string.Compare(docInput.DocumentType, docType, true) == 0)
                        {
                            docInput.AddRangeToKeys(itemCurrencyPriceKeys.ToArray());
                            break;
                        }
                    }
                }
            }

            //--Pos
            if (chkedtPOSUser.Checked)
            {
                // The POS options below also go through the master query helper.
                QueryMasterXmlDocKeys("PosUser", this.sFilterPosUser, "SELECT UserID FROM PosUser");
            }

            if (chkedtPosTerminal.Checked)
            {
                QueryMasterXmlDocKeys("PosTerminal", this.sFilterPosTerminal, "SELECT TerminalID FROM PosTerminal");
            }

            if (chkedtPosCreditCard.Checked)
            {
                QueryMasterXmlDocKeys("PosCreditCard", this.sFilterPosCreditCard, "SELECT CreditCardID FROM PosCreditCard");
            }

            if (chkedtPosPromoter.Checked)
            {
                QueryMasterXmlDocKeys("PosPromoter", this.sFilterPosPromoter, "SELECT PromoterID FROM PosPromoter");
            }

            if (chkedtPosSalesTrans.Checked)
            {
                // POS sales transactions are keyed by DocKey from the Pos table and are queued in
                // this master pass, not in the transaction pass.
                QueryMasterXmlDocKeys("Pos", this.sFilterPosSalesTrans, "SELECT DocKey FROM Pos");
            }

            if (chkedtPromotion.Checked)
            {
                QueryMasterXmlDocKeys("Promotion", this.sFilterPosPromotion, "SELECT PromotionKey FROM Promotion");
            }

            if (chkedtPosCashInOut.Checked)
            {
                // Cash in/out records are queried with a null filter, so every PosCashRecord row
                // is requested.
                QueryMasterXmlDocKeys("PosCashRecord", null, "SELECT DocKey FROM PosCashRecord");
            }

            if (chkedtPosDebitCard.Checked)
            {
                QueryMasterXmlDocKeys("PosDebitCard", this.sFilterPosDebitCard, "SELECT DebitCardID FROM PosDebitCard");
            }

            if (chkedtPosVoucher.Checked)
            {
                QueryMasterXmlDocKeys("PosVoucher", this.sFilterPosVoucher, "SELECT VoucherKey FROM PosVoucher");
            }
            
            if (chkedtPricePlan.Checked)
            {
                // Price plans are keyed by their Guid column and, like cash records, have no
                // filter.
                QueryMasterXmlDocKeys("PosPricePlan", null, "SELECT Guid FROM PosPricePlan");
            }

            if (chkedtFastSelectionMenu.Checked)
            {
                QueryMasterXmlDocKeys("PosMenu", this.sFilterFastSelectionMenu, "SELECT MenuKey FROM PosMenu");
            }

            if (chkedtAutoPrompt.Checked)
            {
                QueryMasterXmlDocKeys("PosAutoPrompt", this.sFilterPosAutoPrompt, "SELECT AutoPromptID FROM PosAutoPrompt");
            }
            
            // Member prices are queued under the type name PosMemberPrice, although their table is
            // MemberPrice.
            if (chkedtMemberPrice.Checked)
            {
                // Member prices have no filter of their own, so every row is queued.
                QueryMasterXmlDocKeys("PosMemberPrice", null, "SELECT MemberPriceKey FROM MemberPrice");
            }

            if (chkedtPosStaffAttendance.Checked)
            {
                // Staff attendance also passes a null filter, so every PosStaffAttendance row is
                // requested.
                QueryMasterXmlDocKeys("PosStaffAttendance", null, "SELECT DocKey FROM PosStaffAttendance");
            }
            
        }

        /// <summary>
        /// Queues general-ledger, receivable and payable documents through QueryGPRXmlDocKeys.
        /// Checkboxes and radio groups select whole tables. Visible source-document panels then add
        /// keys taken from sales and purchase documents under the same AR and AP type names, so one
        /// type can be requested from several queries in a single call.
        /// </summary>
        private void GetGPRXmlDocumentInputList()
        {
            //GL
            if (chkedtGLCashBook.Checked)
            {
                // Only cash book rows with no SourceKey are requested; rows that carry a source
                // key are left out of this query.
                QueryGPRXmlDocKeys("CashBook", this.sFilterGLCashBook, "SELECT DocKey FROM CB WHERE SourceKey IS NULL");
            }
            if (chkedtGLJournalEntry.Checked)
            {
                // Journal entries are taken when they have no source key or when SourceType equals
                // the literal "GI", which String.Format inserts into the SQL text.
                QueryGPRXmlDocKeys("JournalEntry", this.sFilterGLJournalEntry, String.Format("SELECT DocKey FROM JE WHERE (SourceKey IS NULL OR SourceType = '{0}')", "GI"));
            }

            //AR
            if (this.rdARInvoice.SelectedIndex == 0)
            {
                // For the AR and AP radio groups, only SelectedIndex 0 queries the whole table;
                // any other index skips this query, and the source-document panels below are
                // checked separately.
                QueryGPRXmlDocKeys("ARInvoice", this.sFilterArInvoice, "SELECT DocKey FROM ARInvoice", ExportFilterType.Debtor);//Use Debtor filter
            }
            if (this.rdARPayment.SelectedIndex == 0)
            {
                QueryGPRXmlDocKeys("ARPayment", this.sFilterArPayment, "SELECT DocKey FROM ARPayment", ExportFilterType.Debtor);//Use Debtor filter
            }
            if (this.rdARDN.SelectedIndex == 0)
            {
                QueryGPRXmlDocKeys("ARDN", this.sFilterArDN, "SELECT DocKey FROM ARDN", ExportFilterType.Debtor);//Use Debtor filter
            }
            if (this.rdARCN.SelectedIndex == 0)
            {
                QueryGPRXmlDocKeys("ARCN", this.sFilterArCN, "SELECT DocKey FROM ARCN", ExportFilterType.Debtor);//Use Debtor filter
            }

            // Refunds and deposits are chosen with plain checkboxes rather than radio groups.
            if (chkedtARRefund.Checked)
            {
                QueryGPRXmlDocKeys("ARRefund", this.sFilterArRefund, "SELECT DocKey FROM ARRefund", ExportFilterType.Debtor);//Use Debtor filter
            }

            if (chkedtARDeposit.Checked)
            {
                QueryGPRXmlDocKeys("ARDeposit", this.sFilterArDeposit, "SELECT DocKey FROM ARDeposit", ExportFilterType.Debtor);//Use Debtor filter
            }

            if (chkedtARAPContra.Checked)
            {
                // Contra documents involve both a debtor and a creditor, so both filter kinds are
                // passed.
                QueryGPRXmlDocKeys("ARAPContra", this.sFilterArApContra, "SELECT DocKey FROM ARAPContra", ExportFilterType.Debtor, ExportFilterType.Creditor);//Use Debtor & Creditor filter
            }

            //AP
            if (this.rdAPInvoice.SelectedIndex == 0)
            {
                QueryGPRXmlDocKeys("APInvoice", this.sFilterApInvoice, "SELECT DocKey FROM APInvoice", ExportFilterType.Creditor);//Use Creditor filter
            }
            if (this.rdAPPayment.SelectedIndex == 0)
            {
                QueryGPRXmlDocKeys("APPayment", this.sFilterApPayment, "SELECT DocKey FROM APPayment", ExportFilterType.Creditor);//Use Creditor filter
            }
            // AP debit notes use a checkbox, while AR debit notes use the rdARDN radio group.
            if (chkedtAPDebitNote.Checked)
            {
                QueryGPRXmlDocKeys("APDN", this.sFilterApDN, "SELECT DocKey FROM APDN", ExportFilterType.Creditor);//Use Creditor filter    
            }

            if (this.rdAPCreditNote.SelectedIndex == 0)
            {
                QueryGPRXmlDocKeys("APCN", this.sFilterApCN, "SELECT DocKey FROM APCN", ExportFilterType.Creditor);//Use Creditor filter
            }

            if (chkedtAPRefund.Checked)
            {
                QueryGPRXmlDocKeys("APRefund", this.sFilterApRefund, "SELECT DocKey FROM APRefund", ExportFilterType.Creditor);//Use Creditor filter
            }

            if (chkedtAPDeposit.Checked)
            {
                QueryGPRXmlDocKeys("APDeposit", this.sFilterApDeposit, "SELECT DocKey FROM APDeposit", ExportFilterType.Creditor);//Use Creditor filter
            }

            //AR Invoice 
            if (this.panARInvoiceSourceDoc.Visible)
            {
                // The panel is read only while it is Visible; a ticked box then queues the
                // ReferDocKey of the filtered sales invoices as ARInvoice keys, using a filter
                // kept for this source.
                if (this.chkedtARInvSalesInvoice.Checked)
                {
                    QueryGPRXmlDocKeys("ARInvoice", this.sFilterSalesInvoiceArInv, "SELECT ReferDocKey FROM IV", ExportFilterType.Debtor);
                }
                if (this.chkedtARInvCashSale.Checked)
                {
                    // Cash sales add ReferDocKey from CS under the same ARInvoice type, so ticking
                    // both boxes requests ARInvoice from two tables.
                    QueryGPRXmlDocKeys("ARInvoice", this.sFilterCashSaleArInv, "SELECT ReferDocKey FROM CS", ExportFilterType.Debtor);
                }
            }

            //AR Payment
            if (this.panARPaymentSourceDoc.Visible)
            {
                if (this.chkedtARPaySalesInvoice.Checked)
                {
                    // Payments linked to sales invoices come from ReferPaymentDocKey, the same
                    // column the transaction pass reads for ARPayment.
                    QueryGPRXmlDocKeys("ARPayment", this.sFilterSalesInvoiceArPay, "SELECT ReferPaymentDocKey FROM IV", ExportFilterType.Debtor);
                }
                if (this.chkedtARPayCashSale.Checked)
                {
                    QueryGPRXmlDocKeys("ARPayment", this.sFilterCashSaleArPay, "SELECT ReferPaymentDocKey FROM CS", ExportFilterType.Debtor);
                }
            }

            //AR Credit Note
            if (this.panARCNSourceCode.Visible)
            {
                //Use Debtor Filter
                if (this.chkedtARCNCreditNote.Checked)
                {
                    // AR credit notes come from ReferDocKey in CN; this panel has a single source
                    // document.
                    QueryGPRXmlDocKeys("ARCN", this.sFilterCreditNoteArCN, "SELECT ReferDocKey FROM CN", ExportFilterType.Debtor);
                }
            }

            //AR DN
            if (this.panARDNSourceCode.Visible)
            {
                //Use Debtor Filter
                if (this.chkedtARDnDebitNote.Checked)
                {
                    // AR debit notes come from ReferDocKey in DN, filtered with the debit note
                    // filter for this source.
                    QueryGPRXmlDocKeys("ARDN", this.sFilterDebitNoteArDn, "SELECT ReferDocKey FROM DN", ExportFilterType.Debtor);
                }
            }

            //AP Invoice
            if (this.panAPInvSourceDoc.Visible)
            {
                //Use Creditor Filter
                if (this.chkedtAPInvPI.Checked)
                {
                    // The creditor side mirrors the AR panels: PI and CP supply ReferDocKey values
                    // as APInvoice keys.
                    QueryGPRXmlDocKeys("APInvoice", this.sFilterPurchaseInvoiceAPInv, "SELECT ReferDocKey FROM PI", ExportFilterType.Creditor);
                }
                if (this.chkedtAPInvCP.Checked)
                {
                    QueryGPRXmlDocKeys("APInvoice", this.sFilterCashPurchaseAPInv, "SELECT ReferDocKey FROM CP", ExportFilterType.Creditor);
                }
            }

            //AP Payment
            if (this.panAPPaySourceDoc.Visible)
            {
                //Use Creditor Filter
                if (this.chkedtAPPayPI.Checked)
                {
                    // APPayment keys come from ReferPaymentDocKey of PI and of CP, each with its
                    // own filter field.
                    QueryGPRXmlDocKeys("APPayment", this.sFilterPurchaseInvoiceAPPay, "SELECT ReferPaymentDocKey FROM PI", ExportFilterType.Creditor);
                }
                if (this.chkedtAPPayCP.Checked)
                {
                    // Cash purchase payments join the same APPayment type as purchase invoice
                    // payments when both boxes are ticked.
                    QueryGPRXmlDocKeys("APPayment", this.sFilterCashPurchaseAPPay, "SELECT ReferPaymentDocKey FROM CP", ExportFilterType.Creditor);
                }
            }
        }

        #endregion

        #endregion
    }
}

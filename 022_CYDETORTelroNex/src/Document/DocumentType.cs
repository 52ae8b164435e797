/*
 * Maps short document-type codes to display names and to document-number-format categories. The
 * public constants hold the codes, and the static constructor builds two in-memory DataTables
 * keyed on the code. It fills them through RegisterDocType and RegisterDocTypeForDocNoFormat, the
 * same public methods other code can call later to add types. DocTypeToString, ToLocalizedString
 * and GetCategoryOfDocTypeForDocNoFormat read those tables and fall back to the code itself, or to
 * the Others category, when a code was never registered. Both tables are process-wide static
 * state, and each code can be registered at most once per table.
 */
using System.Collections.Generic;
using System.Text;
using System.Data;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Document
{
    /// <summary>
    /// Reading one of the const codes is inlined by the C# compiler and does not run the static
    /// constructor. The tables are filled on first use of a static method or field.
    /// </summary>
    public static class DocumentType
    {
        public const string OpeningBalance = "OB";
        public const string Quotation = "QT";
        public const string SalesOrder = "SO";
        public const string DeliveryOrder = "DO";
        public const string Invoice = "IV";
        public const string CashSale = "CS";
        public const string CreditNote = "CN";
        public const string DebitNote = "DN";
        public const string CancelSO = "XS";
        public const string DeliveryReturn = "DR";
        /// <summary>
        /// PointOfSale is declared but never passed to RegisterDocType below, so
        /// DocTypeToString("OS") returns "OS" unchanged.
        /// </summary>
        public const string PointOfSale = "OS";
        public const string Consignment = "CG";
        public const string BonusPointRedemption = "BR";
        public const string BonusPointAdjustment = "PA";

        public const string SupplierConsignment = "SG";
        /// <summary>
        /// RequestQuotation below has the same value "RQ", so only one of the two can be
        /// registered. The defaults register RequestForQuotation, and registering RequestQuotation
        /// as well would throw DuplicateDocumentTypeException.
        /// </summary>
        public const string RequestForQuotation = "RQ";
        /// <summary>The purchase order command's name for the request for quotation.</summary>
        public const string RequestQuotation = RequestForQuotation;
        public const string PurchaseOrder = "PO";
        public const string GoodsReceive = "GR";
        public const string PurchaseInvoice = "PI";
        public const string CashPurchase = "CP";
        public const string PurchaseReturn = "PR";
        public const string CancelPO = "XP";
        public const string GoodsReturn = "GT";

        /// <summary>
        /// StockDisassembly ("DA") gets a display name below but no number-format category, so
        /// GetCategoryOfDocTypeForDocNoFormat("DA") answers with the localized Others label.
        /// </summary>
        public const string StockTransfer = "ST";
        public const string StockAdjustment = "SA";
        public const string StockIssue = "SI";
        public const string StockReceive = "SR";
        public const string StockWriteOff = "WO";
        public const string StockAssembly = "AS";
        public const string StockAssemblyOrder = "AO";
        public const string StockDisassembly = "DA";
        public const string UOMConversion = "UC";
        public const string UpdateCost = "UT";

        /// <summary>
        /// All eight cash and deposit codes get display names, but only CashReceipt and CashPayment
        /// are also placed in the GL number-format category.
        /// </summary>
        public const string CashReceipt = "OR";
        public const string CashPayment = "PV";
        public const string ARDeposit = "RS";
        public const string ARDepositForfeit = "RT";
        public const string ARDepositRefund = "RU";
        public const string APDeposit = "PS";
        public const string APDepositForfeit = "PT";
        public const string APDepositRefund = "PU";

        /// <summary>
        /// Registered both for display and in the GL number-format category.
        /// </summary>
        public const string JournalEntry = "JE";

        /// <summary>
        /// The A/R and A/P ledger codes are registered for display only, so they are absent from
        /// GetDocTypeListForDocNoFormat.
        /// </summary>
        public const string ARInvoice = "RI";
        public const string ARDN = "RD";
        public const string ARCN = "RC";
        public const string ARRefund = "RF";
        public const string ARPayment = "RP";

        /// <summary>
        /// APDN is the one exception among the ledger codes: it also receives a number-format
        /// category, filed under Purchase.
        /// </summary>
        public const string APInvoice = "PB";
        public const string APDN = "PD";
        public const string APCN = "PC";
        public const string APRefund = "PF";
        public const string APPayment = "PP";

        public const string ARAPContra = "CT";

        /// <summary>
        /// BankSlip is grouped with GL for number formats; GiftRule below goes to Others.
        /// </summary>
        public const string BankSlip = "KS";

        public const string GiftRule = "GI";

        /// <summary>
        /// The short names the GL's (021) cash book reads: the cash book entry itself (the code its
        /// UDFs, imports and print counts use) and the codes above by their two letters.
        /// </summary>
        public const string CB = "CB";
        /// <summary>
        /// These aliases are the same strings as the named codes above, not new codes, so a lookup
        /// by OR returns the Cash Receipt names. CB is never registered, so DocTypeToString(CB)
        /// returns "CB".
        /// </summary>
        public const string OR = CashReceipt;
        public const string PV = CashPayment;
        public const string RS = ARDeposit;
        public const string PS = APDeposit;
        public const string RP = ARPayment;
        public const string RF = ARRefund;
        public const string PP = APPayment;
        public const string PF = APRefund;

        #region Don't use number, due to it will confuse with debtor code and creditor code

        /// <summary>
        /// None of the codes in this region is registered by the defaults except
        /// SerialNumberFormat, so the name lookups return them unchanged. For example,
        /// DocTypeToString(Debtor) yields "D2".
        /// </summary>
        public const string Debtor = "D2";
        public const string Creditor = "C2";
        public const string Item = "I1";
        public const string ForeignCurrencyRevalue = "FR";
        public const string UnrealizedGainLoss = "UR";
        public const string ARCNKnockOff = "K1";
        public const string ARPaymentKnockOff = "K2";
        public const string ARRefundKnockOff = "K3";
        public const string ARContraKnockOff = "K4";
        public const string APCNKnockOff = "K5";
        public const string APPaymentKnockOff = "K6";
        public const string APRefundKnockOff = "K7";
        public const string APContraKnockOff = "K8";
        public const string Security = "S1";
        public const string System = "SS";
        public const string PlugIns = "P9";

        /// <summary>
        /// None of these processing codes is registered in either table.
        /// </summary>
        public const string SOProcessing = "BS";
        public const string AOProcessing = "BA";
        public const string PurchaseRequestProcessing = "R1";
        public const string DeliveryRequestProcessing = "R2";
        public const string AssemblyOrderRequestProcessing = "R3";
        public const string AssemblyRequestProcessing = "R4";
        /// <summary>
        /// The one code in this region that is registered, both for display and under Others for
        /// number formats.
        /// </summary>
        public const string SerialNumberFormat = "S#";

        #endregion

        /// <summary>
        /// Holds rows of DocType (primary key), EnglishName and LocalizedName. It is read by
        /// DocTypeToString and ToLocalizedString and extended by RegisterDocType.
        /// </summary>
        private static readonly DataTable myDocTypeTable;
        /// <summary>
        /// Holds rows of DocType (primary key) and Category, a category label stored already
        /// localized. Its insertion order is the order GetDocTypeListForDocNoFormat returns.
        /// </summary>
        private static readonly DataTable myDocTypeForDocNoFormatTable;

        /// <summary>
        /// Both tables and their keys must exist before the Register calls, which depend on
        /// Rows.Find. A duplicate default or a failing Localizer call here surfaces as
        /// TypeInitializationException, and the type stays unusable for the rest of the process.
        /// </summary>
        static DocumentType()
        {
            myDocTypeTable = new DataTable();
            myDocTypeTable.Columns.Add("DocType", typeof(string));
            myDocTypeTable.Columns.Add("EnglishName", typeof(string));
            myDocTypeTable.Columns.Add("LocalizedName", typeof(string));
            // The primary key lets Rows.Find look up by code and makes the table reject a second
            // row with the same code. A standalone DataTable defaults to CaseSensitive false, so
            // "qt" finds, and collides with, "QT".
            myDocTypeTable.PrimaryKey = new DataColumn[] { myDocTypeTable.Columns["DocType"] };

            myDocTypeForDocNoFormatTable = new DataTable();
            myDocTypeForDocNoFormatTable.Columns.Add("DocType", typeof(string));
            myDocTypeForDocNoFormatTable.Columns.Add("Category", typeof(string));
            myDocTypeForDocNoFormatTable.PrimaryKey = new DataColumn[] { myDocTypeForDocNoFormatTable.Columns["DocType"] };

            // Display names are registered first, then categories. The two tables are independent,
            // so a code may appear in one of them only.
            RegisterDefaultDocumentType();
            RegisterDefaultDocumentTypeForDocNoFormat();
        }

        /// <summary>
        /// Each call stores a fixed English name and the localized name as it resolves at this
        /// moment. A later change of UI language does not rewrite these rows, so ToLocalizedString
        /// keeps returning names in the language active at type initialization.
        /// </summary>
        private static void RegisterDefaultDocumentType()
        {
            // The order of these calls only sets the row order in myDocTypeTable, which no method
            // in this class enumerates.
            RegisterDocType(DocumentType.OpeningBalance, "Opening Balance",
                Localizer.GetString(BaseStringId.Code_OpeningBalance));
            RegisterDocType(DocumentType.Quotation, "Quotation",
                Localizer.GetString(BaseStringId.Code_Quotation));
            RegisterDocType(DocumentType.SalesOrder, "Sales Order",
                Localizer.GetString(BaseStringId.Code_SalesOrder));
            RegisterDocType(DocumentType.DeliveryOrder, "Delivery Order",
                Localizer.GetString(BaseStringId.Code_DeliveryOrder));
            RegisterDocType(DocumentType.Invoice, "Invoice",
                Localizer.GetString(BaseStringId.Code_Invoice));
            RegisterDocType(DocumentType.CashSale, "Cash Sale",
                Localizer.GetString(BaseStringId.Code_CashSale));
            RegisterDocType(DocumentType.CreditNote, "Credit Note",
                Localizer.GetString(BaseStringId.Code_CreditNote));
            RegisterDocType(DocumentType.DebitNote, "Debit Note",
                Localizer.GetString(BaseStringId.Code_DebitNote));
            RegisterDocType(DocumentType.CancelSO, "Cancel S/O",
                Localizer.GetString(BaseStringId.Code_CancelSO));
            RegisterDocType(DocumentType.DeliveryReturn, "Delivery Return",
                Localizer.GetString(BaseStringId.Code_DeliveryReturn));
            RegisterDocType(DocumentType.Consignment, "Consignment",
                Localizer.GetString(BaseStringId.Code_Consignment));
            RegisterDocType(DocumentType.BonusPointRedemption, "Bonus Point Redemption",
                Localizer.GetString(BaseStringId.Code_BonusPointRedemption));
            RegisterDocType(DocumentType.BonusPointAdjustment, "Bonus Point Adjustment",
                Localizer.GetString(BaseStringId.Code_BonusPointAdjustment));

            RegisterDocType(DocumentType.SupplierConsignment, "Supplier Consignment",
                Localizer.GetString(BaseStringId.Code_SupplierConsignment));
            // The English name stored here is "Request Quotation", and DocTypeToString("RQ")
            // returns that text.
            RegisterDocType(DocumentType.RequestForQuotation, "Request Quotation",
                Localizer.GetString(BaseStringId.Code_RequestQuotation));
            RegisterDocType(DocumentType.PurchaseOrder, "Purchase Order",
                Localizer.GetString(BaseStringId.Code_PurchaseOrder));
            RegisterDocType(DocumentType.GoodsReceive, "Goods Received Note",
                Localizer.GetString(BaseStringId.Code_GoodsReceivedNote));
            RegisterDocType(DocumentType.PurchaseInvoice, "Purchase Invoice",
                Localizer.GetString(BaseStringId.Code_PurchaseInvoice));
            RegisterDocType(DocumentType.CashPurchase, "Cash Purchase",
                Localizer.GetString(BaseStringId.Code_CashPurchase));
            RegisterDocType(DocumentType.PurchaseReturn, "Purchase Return",
                Localizer.GetString(BaseStringId.Code_PurchaseReturn));
            RegisterDocType(DocumentType.CancelPO, "Cancel P/O",
                Localizer.GetString(BaseStringId.Code_CancelPO));
            RegisterDocType(DocumentType.GoodsReturn, "Goods Return",
                Localizer.GetString(BaseStringId.Code_GoodsReturn));

            RegisterDocType(DocumentType.StockTransfer, "Stock Transfer",
                Localizer.GetString(BaseStringId.Code_StockTransfer));
            RegisterDocType(DocumentType.StockAdjustment, "Stock Adjustment",
                Localizer.GetString(BaseStringId.Code_StockAdjustment));
            RegisterDocType(DocumentType.StockIssue, "Stock Issue",
                Localizer.GetString(BaseStringId.Code_StockIssue));
            RegisterDocType(DocumentType.StockReceive, "Stock Receive",
                Localizer.GetString(BaseStringId.Code_StockReceive));
            RegisterDocType(DocumentType.StockWriteOff, "Stock Write Off",
                Localizer.GetString(BaseStringId.Code_StockWriteOff));
            RegisterDocType(DocumentType.StockAssembly, "Stock Assembly",
                Localizer.GetString(BaseStringId.Code_StockAssembly));
            RegisterDocType(DocumentType.StockAssemblyOrder, "Stock Assembly Order",
                Localizer.GetString(BaseStringId.Code_StockAssemblyOrder));
            RegisterDocType(DocumentType.StockDisassembly, "Stock Disassembly",
                Localizer.GetString(BaseStringId.Code_StockDisassembly));
            RegisterDocType(DocumentType.UOMConversion, "Stock UOM Conversion",
                Localizer.GetString(BaseStringId.Code_StockUOMConversion));
            RegisterDocType(DocumentType.UpdateCost, "Stock Update Cost",
                Localizer.GetString(BaseStringId.Code_StockUpdateCost));

            RegisterDocType(DocumentType.CashReceipt, "Cash Receipt",
                Localizer.GetString(BaseStringId.Code_CashReceipt));
            RegisterDocType(DocumentType.CashPayment, "Cash Payment",
                Localizer.GetString(BaseStringId.Code_CashPayment));
            RegisterDocType(DocumentType.ARDeposit, "A/R Deposit",
                Localizer.GetString(BaseStringId.Code_ARDeposit));
            RegisterDocType(DocumentType.ARDepositForfeit, "A/R Deposit Forfeit",
                Localizer.GetString(BaseStringId.Code_ARDepositForfeit));
            RegisterDocType(DocumentType.ARDepositRefund, "A/R Deposit Refund",
                Localizer.GetString(BaseStringId.Code_ARDepositRefund));
            RegisterDocType(DocumentType.APDeposit, "A/P Deposit",
                Localizer.GetString(BaseStringId.Code_APDeposit));
            RegisterDocType(DocumentType.APDepositForfeit, "A/P Deposit Forfeit",
                Localizer.GetString(BaseStringId.Code_APDepositForfeit));
            RegisterDocType(DocumentType.APDepositRefund, "A/P Deposit Refund",
                Localizer.GetString(BaseStringId.Code_APDepositRefund));

            RegisterDocType(DocumentType.JournalEntry, "Journal Entry",
                Localizer.GetString(BaseStringId.Code_JournalEntry));

            RegisterDocType(DocumentType.ARInvoice, "A/R Invoice",
                Localizer.GetString(BaseStringId.Code_ARInvoice));
            RegisterDocType(DocumentType.ARDN, "A/R Debit Note",
                Localizer.GetString(BaseStringId.Code_ARDebitNote));
            RegisterDocType(DocumentType.ARCN, "A/R Credit Note",
                Localizer.GetString(BaseStringId.Code_ARCreditNote));
            RegisterDocType(DocumentType.ARRefund, "A/R Refund",
                Localizer.GetString(BaseStringId.Code_ARRefund));
            RegisterDocType(DocumentType.ARPayment, "A/R Payment",
                Localizer.GetString(BaseStringId.Code_ARPayment));

            RegisterDocType(DocumentType.APInvoice, "A/P Invoice",
                Localizer.GetString(BaseStringId.Code_APInvoice));
            RegisterDocType(DocumentType.APDN, "A/P Debit Note",
                Localizer.GetString(BaseStringId.Code_APDebitNote));
            RegisterDocType(DocumentType.APCN, "A/P Credit Note",
                Localizer.GetString(BaseStringId.Code_APCreditNote));
            RegisterDocType(DocumentType.APRefund, "A/P Refund",
                Localizer.GetString(BaseStringId.Code_APRefund));
            RegisterDocType(DocumentType.APPayment, "A/P Payment",
                Localizer.GetString(BaseStringId.Code_APPayment));

            RegisterDocType(DocumentType.ARAPContra, "A/R and A/P Contra",
                Localizer.GetString(BaseStringId.Code_ARAPContra));

            RegisterDocType(DocumentType.BankSlip, "Bank Slip",
                Localizer.GetString(BaseStringId.Code_BankSlip));

            RegisterDocType(DocumentType.GiftRule, "Gift Rule",
                Localizer.GetString(BaseStringId.Code_GiftRule));

            RegisterDocType(DocumentType.SerialNumberFormat, "Serial Number Format",
                Localizer.GetString(BaseStringId.Code_SerialNumberFormat));
        }

        /// <summary>
        /// Categories are stored as localized text, so a stored category equals a
        /// Localizer.GetString(DocTypeCategory...) value, not fixed English. The order of these
        /// calls is the order of GetDocTypeListForDocNoFormat: GL, Sales, Purchase, Stock,
        /// Manufacturing, then Others.
        /// </summary>
        private static void RegisterDefaultDocumentTypeForDocNoFormat()
        {
            RegisterDocTypeForDocNoFormat(DocumentType.CashReceipt, Localizer.GetString(DocTypeCategory.GL));
            RegisterDocTypeForDocNoFormat(DocumentType.CashPayment, Localizer.GetString(DocTypeCategory.GL));
            RegisterDocTypeForDocNoFormat(DocumentType.JournalEntry, Localizer.GetString(DocTypeCategory.GL));
            RegisterDocTypeForDocNoFormat(DocumentType.BankSlip, Localizer.GetString(DocTypeCategory.GL));

            RegisterDocTypeForDocNoFormat(DocumentType.Quotation, Localizer.GetString(DocTypeCategory.Sales));
            RegisterDocTypeForDocNoFormat(DocumentType.SalesOrder, Localizer.GetString(DocTypeCategory.Sales));
            RegisterDocTypeForDocNoFormat(DocumentType.DeliveryOrder, Localizer.GetString(DocTypeCategory.Sales));
            RegisterDocTypeForDocNoFormat(DocumentType.Invoice, Localizer.GetString(DocTypeCategory.Sales));
            RegisterDocTypeForDocNoFormat(DocumentType.CashSale, Localizer.GetString(DocTypeCategory.Sales));
            RegisterDocTypeForDocNoFormat(DocumentType.CreditNote, Localizer.GetString(DocTypeCategory.Sales));
            RegisterDocTypeForDocNoFormat(DocumentType.DebitNote, Localizer.GetString(DocTypeCategory.Sales));
            RegisterDocTypeForDocNoFormat(DocumentType.CancelSO, Localizer.GetString(DocTypeCategory.Sales));
            RegisterDocTypeForDocNoFormat(DocumentType.DeliveryReturn, Localizer.GetString(DocTypeCategory.Sales));
            RegisterDocTypeForDocNoFormat(DocumentType.Consignment, Localizer.GetString(DocTypeCategory.Sales));

            RegisterDocTypeForDocNoFormat(DocumentType.RequestForQuotation, Localizer.GetString(DocTypeCategory.Purchase));
            RegisterDocTypeForDocNoFormat(DocumentType.PurchaseOrder, Localizer.GetString(DocTypeCategory.Purchase));
            RegisterDocTypeForDocNoFormat(DocumentType.GoodsReceive, Localizer.GetString(DocTypeCategory.Purchase));
            RegisterDocTypeForDocNoFormat(DocumentType.PurchaseInvoice, Localizer.GetString(DocTypeCategory.Purchase));
            RegisterDocTypeForDocNoFormat(DocumentType.CashPurchase, Localizer.GetString(DocTypeCategory.Purchase));
            RegisterDocTypeForDocNoFormat(DocumentType.PurchaseReturn, Localizer.GetString(DocTypeCategory.Purchase));
            RegisterDocTypeForDocNoFormat(DocumentType.CancelPO, Localizer.GetString(DocTypeCategory.Purchase));
            RegisterDocTypeForDocNoFormat(DocumentType.GoodsReturn, Localizer.GetString(DocTypeCategory.Purchase));
            RegisterDocTypeForDocNoFormat(DocumentType.SupplierConsignment, Localizer.GetString(DocTypeCategory.Purchase));
            RegisterDocTypeForDocNoFormat(DocumentType.APDN, Localizer.GetString(DocTypeCategory.Purchase));

            RegisterDocTypeForDocNoFormat(DocumentType.StockAdjustment, Localizer.GetString(DocTypeCategory.Stock));
            RegisterDocTypeForDocNoFormat(DocumentType.StockTransfer, Localizer.GetString(DocTypeCategory.Stock));
            RegisterDocTypeForDocNoFormat(DocumentType.StockReceive, Localizer.GetString(DocTypeCategory.Stock));
            RegisterDocTypeForDocNoFormat(DocumentType.StockIssue, Localizer.GetString(DocTypeCategory.Stock));
            RegisterDocTypeForDocNoFormat(DocumentType.StockWriteOff, Localizer.GetString(DocTypeCategory.Stock));
            RegisterDocTypeForDocNoFormat(DocumentType.UOMConversion, Localizer.GetString(DocTypeCategory.Stock));
            RegisterDocTypeForDocNoFormat(DocumentType.UpdateCost, Localizer.GetString(DocTypeCategory.Stock));

            RegisterDocTypeForDocNoFormat(DocumentType.StockAssembly, Localizer.GetString(DocTypeCategory.Manufacturing));
            RegisterDocTypeForDocNoFormat(DocumentType.StockAssemblyOrder, Localizer.GetString(DocTypeCategory.Manufacturing));

            RegisterDocTypeForDocNoFormat(DocumentType.BonusPointRedemption, Localizer.GetString(DocTypeCategory.Others));
            RegisterDocTypeForDocNoFormat(DocumentType.BonusPointAdjustment, Localizer.GetString(DocTypeCategory.Others));
            RegisterDocTypeForDocNoFormat(DocumentType.GiftRule, Localizer.GetString(DocTypeCategory.Others));
            RegisterDocTypeForDocNoFormat(DocumentType.SerialNumberFormat, Localizer.GetString(DocTypeCategory.Others));
        }

        /// <summary>
        /// Register a new document type.
        /// </summary>
        public static void RegisterDocType(string docType, string englishName, string localizedName)
        {
            // A code already present is rejected rather than overwritten, so the first
            // registration's names stay. Because of the case-insensitive comparison, "iv" also
            // counts as a duplicate of "IV".
            if (myDocTypeTable.Rows.Find(docType) != null)
            {
                throw new DuplicateDocumentTypeException(docType);
            }
            // NewRow only creates a detached row with the table's schema; the row joins the table,
            // and the key constraint is enforced, at Rows.Add.
            DataRow row = myDocTypeTable.NewRow();
            row["DocType"] = docType;
            row["EnglishName"] = englishName;
            row["LocalizedName"] = localizedName;
            myDocTypeTable.Rows.Add(row);
        }

        /// <summary>
        /// Follows the same duplicate rule as RegisterDocType, but on the number-format table. A
        /// code can therefore have a category without a display name, or the reverse.
        /// </summary>
        public static void RegisterDocTypeForDocNoFormat(string docType, string category)
        {
            if (myDocTypeForDocNoFormatTable.Rows.Find(docType) != null)
            {
                throw new DuplicateDocumentTypeException(docType);
            }
            DataRow row = myDocTypeForDocNoFormatTable.NewRow();
            row["DocType"] = docType;
            row["Category"] = category;
            myDocTypeForDocNoFormatTable.Rows.Add(row);
        }

        /// <summary>
        /// Builds a new list on each call, so callers can change it without touching the table.
        /// Order follows registration; with the defaults the list starts "OR", "PV", "JE", "KS",
        /// then the Sales codes.
        /// </summary>
        public static List<string> GetDocTypeListForDocNoFormat()
        {
            List<string> result = new List<string>();
            foreach (DataRow row in myDocTypeForDocNoFormatTable.Rows)
            {
                result.Add(row["DocType"].ToString());
            }
            return result;
        }

        /// <summary>
        /// For example, "IV" returns the Sales label stored at initialization. "DA" or an unknown
        /// code returns the Others label looked up now, which can differ from stored Others rows if
        /// the language has changed since.
        /// </summary>
        public static string GetCategoryOfDocTypeForDocNoFormat(string docType)
        {
            DataRow row = myDocTypeForDocNoFormatTable.Rows.Find(docType);
            if (row == null) return Localizer.GetString(DocTypeCategory.Others);
            return row["Category"].ToString();
        }

        /// <summary>
        /// Returns the fixed English name, or the input unchanged for an unregistered code: "CS"
        /// gives "Cash Sale" and "OS" gives "OS". A caller cannot tell an unknown code from a name
        /// that happens to equal its code.
        /// </summary>
        public static string DocTypeToString(string docType)
        {
            DataRow row = myDocTypeTable.Rows.Find(docType);
            if (row == null) return docType;
            return row["EnglishName"].ToString();
        }

        /// <summary>
        /// Uses the same lookup as DocTypeToString but returns the name localized at type
        /// initialization, with the same fallback to the code itself.
        /// </summary>
        public static string ToLocalizedString(string docType)
        {
            DataRow row = myDocTypeTable.Rows.Find(docType);
            if (row == null) return docType;
            return row["LocalizedName"].ToString();
        }
    }
}

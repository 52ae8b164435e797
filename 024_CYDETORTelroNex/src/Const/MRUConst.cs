/*
 * Gives a fixed integer code to each description, reference, remark and reason field of the cash
 * book, journal, stock, receivable, payable, sales and purchase documents, and has no behaviour of
 * its own. The codes fall into numeric ranges: 1 to 52 for cash, journal and stock entries, 100 to
 * 120 for receivable and payable documents, and 190 to 394 for sales and purchase documents in
 * blocks of ten. Every value in the class is distinct, so one code names one field. Being const,
 * the values are compiled into the code that uses them, so changing one needs that code rebuilt.
 */
namespace CYDETOR.TelroNex.Const
{
    /// <summary>
    /// Holds only public const int members. Before adding a code, check the ranges below for a free
    /// number, because nothing here stops two names from sharing a value.
    /// </summary>
    public class MRUConst
    {
        /// <summary>
        /// Cash and journal codes take 1 to 4, leaving 5 to 9 free before the stock block starts at
        /// 10.
        /// </summary>
        public const int CashPaymentPayTo = 1;
        public const int CashReceiptReceiveFrom = 2;
        public const int JournalEntryDescription = 3;
        public const int CashBookEntryDescription = 4;
        /// <summary>
        /// Stock descriptions run from 10 to 21 with one code per document type. Stock transfer
        /// also takes 15 to 17 for its reason, reference and authorised-by fields.
        /// </summary>
        public const int StockAdjustmentDescription = 10;
        public const int StockIssueDescription = 11;
        public const int StockReceiveDescription = 12;
        public const int StockAssemblyDescription = 13;
        public const int StockTransferDescription = 14;
        public const int StockTransferReason = 15;
        public const int StockTransferRef = 16;
        public const int StockTransferAuthorisedBy = 17;
        public const int StockUOMConversionDescription = 18;
        public const int StockUpdateCostDescription = 19;
        public const int StockWriteOffDescription = 20;
        public const int StockAssemblyOrderDescription = 21;
        /// <summary>
        /// The stock remark codes come in runs of four, Remark1 to Remark4, with no gaps. Transfer
        /// starts at 22, then adjustment, issue, receive, write-off, assembly and assembly order
        /// each start four higher, so assembly order ends at 49.
        /// </summary>
        public const int StockTransferRemark1 = 22;
        public const int StockTransferRemark2 = 23;
        public const int StockTransferRemark3 = 24;
        public const int StockTransferRemark4 = 25;
        public const int StockAdjustmentRemark1 = 26;
        public const int StockAdjustmentRemark2 = 27;
        public const int StockAdjustmentRemark3 = 28;
        public const int StockAdjustmentRemark4 = 29;
        public const int StockIssueRemark1 = 30;
        public const int StockIssueRemark2 = 31;
        public const int StockIssueRemark3 = 32;
        public const int StockIssueRemark4 = 33;
        public const int StockReceiveRemark1 = 34;
        public const int StockReceiveRemark2 = 35;
        public const int StockReceiveRemark3 = 36;
        public const int StockReceiveRemark4 = 37;
        public const int StockWriteOffRemark1 = 38;
        public const int StockWriteOffRemark2 = 39;
        public const int StockWriteOffRemark3 = 40;
        public const int StockWriteOffRemark4 = 41;
        public const int StockAssemblyRemark1 = 42;
        public const int StockAssemblyRemark2 = 43;
        public const int StockAssemblyRemark3 = 44;
        public const int StockAssemblyRemark4 = 45;
        public const int StockAssemblyOrderRemark1 = 46;
        public const int StockAssemblyOrderRemark2 = 47;
        public const int StockAssemblyOrderRemark3 = 48;
        public const int StockAssemblyOrderRemark4 = 49;
        /// <summary>
        /// The grid codes 50 to 52 come right after the last stock remark. Codes 53 to 99 are
        /// unused.
        /// </summary>
        public const int CashBookEntryGridDescription = 50;
        public const int JournalEntryGridDescription = 51;
        public const int GLGridBusinessName = 52;
        /// <summary>
        /// Receivable codes take 100 to 107. Codes 108 and 109 are free, and the payable block
        /// starts at 110.
        /// </summary>
        public const int ARInvoiceDescription = 100;
        public const int ARDNDescription = 101;
        public const int ARCNDescription = 102;
        public const int ARCNRef = 103;
        public const int ARPaymentDescription = 104;
        public const int ARRefundDescription = 105;
        public const int ARDepositDescription = 106;
        public const int ARAPContraDescription = 107;
        public const int APInvoiceDescription = 110;
        public const int APDNDescription = 111;
        public const int APCNDescription = 112;
        public const int APCNRef = 113;
        public const int APPaymentDescription = 114;
        public const int APRefundDescription = 115;
        public const int APDepositDescription = 116;
        /// <summary>
        /// The four reason codes carry on after the payable deposit code, so 117 to 120 hold
        /// receivable and payable reasons alike. Codes 121 to 189 are unused.
        /// </summary>
        public const int ARCNReason = 117;
        public const int ARDNReason = 118;
        public const int APCNReason = 119;
        public const int APDNReason = 120;
        /// <summary>
        /// From here, each sales or purchase document takes a block of ten: base+0 is Description,
        /// base+1 is Ref, and base+2 to base+5 are Remark1 to Remark4. For example, PurchaseOrder
        /// has base 310, so its Remark3 is 310+2+2 = 314.
        /// </summary>
        public const int QuotationDescription = 190;
        public const int QuotationRef = 191;
        public const int QuotationRemark1 = 192;
        public const int QuotationRemark2 = 193;
        public const int QuotationRemark3 = 194;
        public const int QuotationRemark4 = 195;
        /// <summary>
        /// Quotation is the one block that adds validity, terms, your-ref and CC fields after the
        /// remarks. These take 196 to 200.
        /// </summary>
        public const int QuotationValidity = 196;
        public const int QuotationDeliveryTerm = 197;
        public const int QuotationPaymentTerm = 198;
        public const int QuotationYourRef = 199;
        /// <summary>
        /// At 200 this code reaches the start of the next decade, so quotation uses eleven numbers.
        /// The sales order block therefore starts at 210, not 200, to keep all values distinct.
        /// </summary>
        public const int QuotationCC = 200;
        public const int SalesOrderDescription = 210;
        public const int SalesOrderRef = 211;
        public const int SalesOrderRemark1 = 212;
        public const int SalesOrderRemark2 = 213;
        public const int SalesOrderRemark3 = 214;
        public const int SalesOrderRemark4 = 215;
        public const int DeliveryOrderDescription = 220;
        public const int DeliveryOrderRef = 221;
        public const int DeliveryOrderRemark1 = 222;
        public const int DeliveryOrderRemark2 = 223;
        public const int DeliveryOrderRemark3 = 224;
        public const int DeliveryOrderRemark4 = 225;
        public const int InvoiceDescription = 230;
        public const int InvoiceRef = 231;
        public const int InvoiceRemark1 = 232;
        public const int InvoiceRemark2 = 233;
        public const int InvoiceRemark3 = 234;
        public const int InvoiceRemark4 = 235;
        public const int CashSaleDescription = 240;
        public const int CashSaleRef = 241;
        public const int CashSaleRemark1 = 242;
        public const int CashSaleRemark2 = 243;
        public const int CashSaleRemark3 = 244;
        public const int CashSaleRemark4 = 245;
        public const int CreditNoteDescription = 250;
        public const int CreditNoteRef = 251;
        public const int CreditNoteRemark1 = 252;
        public const int CreditNoteRemark2 = 253;
        public const int CreditNoteRemark3 = 254;
        public const int CreditNoteRemark4 = 255;
        /// <summary>
        /// Some documents add a Reason field at base+6, as 256 does here. Debit note does the same
        /// at 266, and purchase return at 356.
        /// </summary>
        public const int CreditNoteReason = 256;
        public const int DebitNoteDescription = 260;
        public const int DebitNoteRef = 261;
        public const int DebitNoteRemark1 = 262;
        public const int DebitNoteRemark2 = 263;
        public const int DebitNoteRemark3 = 264;
        public const int DebitNoteRemark4 = 265;
        public const int DebitNoteReason = 266;
        public const int DeliveryReturnDescription = 270;
        public const int DeliveryReturnRef = 271;
        public const int DeliveryReturnRemark1 = 272;
        public const int DeliveryReturnRemark2 = 273;
        public const int DeliveryReturnRemark3 = 274;
        public const int DeliveryReturnRemark4 = 275;
        public const int CancelSODescription = 280;
        public const int CancelSORef = 281;
        public const int CancelSORemark1 = 282;
        public const int CancelSORemark2 = 283;
        public const int CancelSORemark3 = 284;
        public const int CancelSORemark4 = 285;
        public const int ConsignmentDescription = 290;
        public const int ConsignmentRef = 291;
        public const int ConsignmentRemark1 = 292;
        public const int ConsignmentRemark2 = 293;
        public const int ConsignmentRemark3 = 294;
        public const int ConsignmentRemark4 = 295;
        /// <summary>
        /// The purchase-side documents start at 300 and use the same ten-per-block layout as the
        /// sales side.
        /// </summary>
        public const int RequestForQuotationDescription = 300;
        public const int RequestForQuotationRef = 301;
        public const int RequestForQuotationRemark1 = 302;
        public const int RequestForQuotationRemark2 = 303;
        public const int RequestForQuotationRemark3 = 304;
        public const int RequestForQuotationRemark4 = 305;
        public const int PurchaseOrderDescription = 310;
        public const int PurchaseOrderRef = 311;
        public const int PurchaseOrderRemark1 = 312;
        public const int PurchaseOrderRemark2 = 313;
        public const int PurchaseOrderRemark3 = 314;
        public const int PurchaseOrderRemark4 = 315;
        public const int GoodsReceiveDescription = 320;
        public const int GoodsReceiveRef = 321;
        public const int GoodsReceiveRemark1 = 322;
        public const int GoodsReceiveRemark2 = 323;
        public const int GoodsReceiveRemark3 = 324;
        public const int GoodsReceiveRemark4 = 325;
        public const int PurchaseInvoiceDescription = 330;
        public const int PurchaseInvoiceRef = 331;
        public const int PurchaseInvoiceRemark1 = 332;
        public const int PurchaseInvoiceRemark2 = 333;
        public const int PurchaseInvoiceRemark3 = 334;
        public const int PurchaseInvoiceRemark4 = 335;
        public const int CashPurchaseDescription = 340;
        public const int CashPurchaseRef = 341;
        public const int CashPurchaseRemark1 = 342;
        public const int CashPurchaseRemark2 = 343;
        public const int CashPurchaseRemark3 = 344;
        public const int CashPurchaseRemark4 = 345;
        public const int PurchaseReturnDescription = 350;
        public const int PurchaseReturnRef = 351;
        public const int PurchaseReturnRemark1 = 352;
        public const int PurchaseReturnRemark2 = 353;
        public const int PurchaseReturnRemark3 = 354;
        public const int PurchaseReturnRemark4 = 355;
        /// <summary>
        /// This reason code is the only one in the purchase blocks. It follows the same base+6 rule
        /// as the credit and debit note reasons.
        /// </summary>
        public const int PurchaseReturnReason = 356;
        public const int GoodsReturnDescription = 360;
        public const int GoodsReturnRef = 361;
        public const int GoodsReturnRemark1 = 362;
        public const int GoodsReturnRemark2 = 363;
        public const int GoodsReturnRemark3 = 364;
        public const int GoodsReturnRemark4 = 365;
        public const int CancelPODescription = 370;
        public const int CancelPORef = 371;
        public const int CancelPORemark1 = 372;
        public const int CancelPORemark2 = 373;
        public const int CancelPORemark3 = 374;
        public const int CancelPORemark4 = 375;
        /// <summary>
        /// Supplier consignment, at 380 to 385, follows the same base+0 to base+5 pattern as the
        /// customer consignment block at 290.
        /// </summary>
        public const int SupplierConsignmentDescription = 380;
        public const int SupplierConsignmentRef = 381;
        public const int SupplierConsignmentRemark1 = 382;
        public const int SupplierConsignmentRemark2 = 383;
        public const int SupplierConsignmentRemark3 = 384;
        public const int SupplierConsignmentRemark4 = 385;
        /// <summary>
        /// Bonus point adjustment has no Ref code, so Remark1 moves down to base+1 and the block
        /// ends at 394. A new block placed after it should start at 400 to keep the tens layout.
        /// </summary>
        public const int BonusPointAdjustmentDescription = 390;
        public const int BonusPointAdjustmentRemark1 = 391;
        public const int BonusPointAdjustmentRemark2 = 392;
        public const int BonusPointAdjustmentRemark3 = 393;
        public const int BonusPointAdjustmentRemark4 = 394;
    }
}

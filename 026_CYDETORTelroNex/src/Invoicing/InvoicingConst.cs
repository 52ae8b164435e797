/*
 * Single-letter codes for a detail row's DtlType column; Discount writes and checks the "D" code.
 */
namespace CYDETOR.TelroNex.Invoicing
{
    public class InvoicingConst
    {
        public const string DetailType_Normal = "N";
        public const string DetailType_SubTotal = "S";
        public const string DetailType_DiscountByPercent = "D";
        public const string DetailType_DiscountByValue = "V";
        public const string DetailType_ItemPackageNormalDetail = "P";
    }
}

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// A cash purchase's stored payment mode (CP.PaymentMode, a smallint), compared with the
    /// DBInt16 field by the entry. The stored values are the ones CashPurchase.PaymentModeDescription
    /// reads and the entry's payment buttons set: 1 cash, 2 credit card, 3 multi-payment (the
    /// entry's "Cheque", shown on its multi-payment button), 4 credit. None (0) is a document
    /// whose mode is not chosen yet, as in 019's CSPaymentMode.
    /// </summary>
    public static class PaymentMode
    {
        public const short None = 0;
        public const short Cash = 1;
        public const short CreditCard = 2;
        public const short Cheque = 3;
        public const short Credit = 4;
    }
}

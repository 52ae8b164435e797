using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// A cash sale's stored payment mode (CS.PaymentMode, a smallint). The stored values are the
    /// ones CashSale.PaymentModeDescription reads: 1 cash, 2 credit card, 3 multi-payment,
    /// 4 credit sales. Others (0) is any other value: no payment record goes with it. Callers
    /// cast the stored value to it ("(PaymentMode)(short)x"), compare it with the DBInt16 field
    /// and cast it back to short, so it is a small value type over the short; Ca and Mp are the
    /// POS entry's names for cash and multi-payment, Credit the command's for credit sales.
    /// </summary>
    public struct PaymentMode : IEquatable<PaymentMode>
    {
        private readonly short myValue;

        private PaymentMode(short value)
        {
            myValue = value;
        }

        public static readonly PaymentMode Others = new PaymentMode(0);
        public static readonly PaymentMode Cash = new PaymentMode(1);
        public static readonly PaymentMode CreditCard = new PaymentMode(2);
        public static readonly PaymentMode Multi = new PaymentMode(3);
        public static readonly PaymentMode CreditSales = new PaymentMode(4);
        public static readonly PaymentMode Ca = Cash;
        public static readonly PaymentMode Mp = Multi;
        public static readonly PaymentMode Credit = CreditSales;

        public static explicit operator PaymentMode(short value)
        {
            return new PaymentMode(value);
        }

        public static implicit operator short(PaymentMode mode)
        {
            return mode.myValue;
        }

        public static bool operator ==(PaymentMode a, PaymentMode b)
        {
            return a.myValue == b.myValue;
        }

        public static bool operator !=(PaymentMode a, PaymentMode b)
        {
            return a.myValue != b.myValue;
        }

        public bool Equals(PaymentMode other)
        {
            return myValue == other.myValue;
        }

        public override bool Equals(object obj)
        {
            return obj is PaymentMode && Equals((PaymentMode)obj);
        }

        public override int GetHashCode()
        {
            return myValue;
        }

        public override string ToString()
        {
            return myValue.ToString();
        }
    }

    /// <summary>
    /// The cash sale entry's payment modes, compared directly with the DBInt16 field
    /// ("myCashSale.PaymentMode != CSPaymentMode.CreditSales"): the stored values as constants.
    /// None (0) is a document whose mode is not chosen yet.
    /// </summary>
    public static class CSPaymentMode
    {
        public const short None = 0;
        public const short Cash = 1;
        public const short CreditCard = 2;
        public const short MultiPayment = 3;
        public const short CreditSales = 4;
    }

    /// <summary>
    /// The POS cash sale entry's payment modes: it casts the DBInt16 field to this type
    /// ("(CashSaleDocPaymentMode)myCashSale.PaymentMode == CashSaleDocPaymentMode.Cash"), so it
    /// converts from DBInt16; a null field reads as None. Same stored values as PaymentMode.
    /// </summary>
    public struct CashSaleDocPaymentMode : IEquatable<CashSaleDocPaymentMode>
    {
        private readonly short myValue;

        private CashSaleDocPaymentMode(short value)
        {
            myValue = value;
        }

        public static readonly CashSaleDocPaymentMode None = new CashSaleDocPaymentMode(0);
        public static readonly CashSaleDocPaymentMode Cash = new CashSaleDocPaymentMode(1);
        public static readonly CashSaleDocPaymentMode CreditCard = new CashSaleDocPaymentMode(2);
        public static readonly CashSaleDocPaymentMode MultiPayment = new CashSaleDocPaymentMode(3);
        public static readonly CashSaleDocPaymentMode CreditSale = new CashSaleDocPaymentMode(4);

        public static explicit operator CashSaleDocPaymentMode(DBInt16 value)
        {
            return new CashSaleDocPaymentMode(value.HasValue ? (short)value : (short)0);
        }

        public static explicit operator CashSaleDocPaymentMode(short value)
        {
            return new CashSaleDocPaymentMode(value);
        }

        public static implicit operator short(CashSaleDocPaymentMode mode)
        {
            return mode.myValue;
        }

        public static bool operator ==(CashSaleDocPaymentMode a, CashSaleDocPaymentMode b)
        {
            return a.myValue == b.myValue;
        }

        public static bool operator !=(CashSaleDocPaymentMode a, CashSaleDocPaymentMode b)
        {
            return a.myValue != b.myValue;
        }

        public bool Equals(CashSaleDocPaymentMode other)
        {
            return myValue == other.myValue;
        }

        public override bool Equals(object obj)
        {
            return obj is CashSaleDocPaymentMode && Equals((CashSaleDocPaymentMode)obj);
        }

        public override int GetHashCode()
        {
            return myValue;
        }
    }
}

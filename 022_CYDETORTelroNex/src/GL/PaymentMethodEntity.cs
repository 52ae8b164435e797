/*
 * Gives read-only, typed access to one payment method data row. Each property converts its column
 * value on every read.
 */
using System;
using System.Data;
using CYDETOR.Data;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL
{
    public class PaymentMethodEntity
    {
        private DataRow myRow;

        /// <summary>
        /// The entity keeps a reference to the given row rather than a copy, so later changes to
        /// that row show through the properties.
        /// </summary>
        internal PaymentMethodEntity(DataRow row)
        {
            myRow = row;
        }

        public DBString PaymentBy { get { return Convert.ToDBString(myRow["PaymentBy"]); } }
        public DBString JournalType { get { return Convert.ToDBString(myRow["JournalType"]); } }
        /// <summary>
        /// The two flags are read through TextToBoolean rather than a direct boolean conversion.
        /// </summary>
        public bool AcceptChequeNo { get { return Convert.TextToBoolean(myRow["AcceptChequeNo"]); } }
        public bool MergeBankChargeTrans { get { return Convert.TextToBoolean(myRow["MergeBankChargeTrans"]); } }
        public DBString BankAccount { get { return Convert.ToDBString(myRow["BankAccount"]); } }
        public DBString BankChargeAccount { get { return Convert.ToDBString(myRow["BankChargeAccount"]); } }
        /// <summary>
        /// The percent is returned exactly as stored, with no scaling applied.
        /// </summary>
        public decimal BankChargePercent { get { return Convert.ToDecimal(myRow["BankChargePercent"]); } }
        public DBString NextChequeNo { get { return Convert.ToDBString(myRow["NextChequeNo"]); } }
        public DBString CurrencyCode { get { return Convert.ToDBString(myRow["CurrencyCode"]); } }
        public DBString BankDescription { get { return Convert.ToDBString(myRow["BankDescription"]); } }
    }
}

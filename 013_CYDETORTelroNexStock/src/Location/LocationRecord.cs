/*
 * Gives typed access to the columns of one location DataRow, the row held by the BaseRecord base
 * class. Every property except UserData reads and writes its column directly. Setting a property
 * therefore changes the row at once, updates its state for the next save, and raises the table's
 * ColumnChanged event, which LocationEntity forwards to script. Values are untyped objects exactly
 * as stored, so a column with no value returns DBNull.
 */
using System;
using System.Data;

using CYDETOR.Data;
using DataConvert=CYDETOR.Data.Convert;

using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Stock.Location
{
    public class LocationRecord : BaseRecord
    {
        /// <summary>
        /// Kept on this object only and not in the row, so it is neither saved nor written to the
        /// audit trail.
        /// </summary>
        private object myUserData;

        /// <summary>
        /// Internal, so records are built only inside this assembly, such as through
        /// LocationEntity.
        /// </summary>
        internal LocationRecord(DataRow row) : base(row)
        {

        }

        #region Properties
        public object UserData
        {
            get { return myUserData; }
            set { myUserData = value; }
        }
        /// <summary>
        /// Primary code of the location. SaveLocation rejects it when its text is empty, and a
        /// change to it on a loaded row is logged under the original code.
        /// </summary>
        public object Location
        {
            get { return myRow["Location"]; }
            set { myRow["Location"] = value; }
        }
        public object Description
        {
            get { return myRow["Description"]; }
            set { myRow["Description"] = value; }
        }
        public object Desc2
        {
            get { return myRow["Desc2"]; }
            set { myRow["Desc2"] = value; }
        }
        public object Address1
        {
            get { return myRow["Address1"]; }
            set { myRow["Address1"] = value; }
        }
        public object Address2
        {
            get { return myRow["Address2"]; }
            set { myRow["Address2"] = value; }
        }
        public object Address3
        {
            get { return myRow["Address3"]; }
            set { myRow["Address3"] = value; }
        }
        public object Address4
        {
            get { return myRow["Address4"]; }
            set { myRow["Address4"] = value; }
        }
        public object PostCode
        {
            get { return myRow["PostCode"]; }
            set { myRow["PostCode"] = value; }
        }
        public object Phone1
        {
            get { return myRow["Phone1"]; }
            set { myRow["Phone1"] = value; }
        }
        public object Phone2
        {
            get { return myRow["Phone2"]; }
            set { myRow["Phone2"] = value; }
        }
        public object Fax1
        {
            get { return myRow["Fax1"]; }
            set { myRow["Fax1"] = value; }
        }
        public object Fax2
        {
            get { return myRow["Fax2"]; }
            set { myRow["Fax2"] = value; }
        }
        public object Contact
        {
            get { return myRow["Contact"]; }
            set { myRow["Contact"] = value; }
        }
        /// <summary>
        /// Holds rich text; the audit trail converts it to plain text before writing it.
        /// </summary>
        public object Note
        {
            get { return myRow["Note"]; }
            set { myRow["Note"] = value; }
        }
        public object AreaCode
        {
            get { return myRow["AreaCode"]; }
            set { myRow["AreaCode"] = value; }
        }

        /// <summary>
        /// This column and the payment and account columns that follow are left out of the audit
        /// trail message.
        /// </summary>
        public object CashPaymentMethod
        {
            get { return myRow["CashPaymentMethod"]; }
            set { myRow["CashPaymentMethod"] = value; }
        }

        public object ChequePaymentMethod
        {
            get { return myRow["ChequePaymentMethod"]; }
            set { myRow["ChequePaymentMethod"] = value; }
        }

        public object VoucherPaymentMethod
        {
            get { return myRow["VoucherPaymentMethod"]; }
            set { myRow["VoucherPaymentMethod"] = value; }
        }

        public object DebitCardPaymentMethod
        {
            get { return myRow["DebitCardPaymentMethod"]; }
            set { myRow["DebitCardPaymentMethod"] = value; }
        }

        public object PointPaymentMethod
        {
            get { return myRow["PointPaymentMethod"]; }
            set { myRow["PointPaymentMethod"] = value; }
        }

        public object RoundingAccNo
        {
            get { return myRow["RoundingAccNo"]; }
            set { myRow["RoundingAccNo"] = value; }
        }

        public object DepositAccNo
        {
            get { return myRow["DepositAccNo"]; }
            set { myRow["DepositAccNo"] = value; }
        }

        public object ForfeitedAccNo
        {
            get { return myRow["ForfeitedAccNo"]; }
            set { myRow["ForfeitedAccNo"] = value; }
        }

        public object CreditCardChargesAccNo
        {
            get { return myRow["CreditCardChargesAccNo"]; }
            set { myRow["CreditCardChargesAccNo"] = value; }
        }

        /// <summary>
        /// NewLocation fills this with the text form of true, so it holds text rather than a bool.
        /// </summary>
        public object IsActive
        {
            get { return myRow["IsActive"]; }
            set { myRow["IsActive"] = value; }
        }
        #endregion

    }
}

/*
 * Holds the filter values for a bank slip search: bank account, date range, whether other bank
 * slips are included, a cheque number and an account description. All values are stored as object.
 * The short constructor sets both dates to today, includes other slips, leaves the description
 * empty and sets no cheque number. The full constructor takes every value explicitly. Bank account
 * and description cannot be changed after construction.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.BankRecon
{
	public class BankSlipCriteria
	{
		private object myFromDate;
		private object myToDate;
		private object myIsIncludeOthersBSlip;
		private object myBankAccNo;
        private object myChequeNo;
        private object myAccDesc;
		
		public BankSlipCriteria(string bankAccNo)
		{
			myBankAccNo = bankAccNo;
            myAccDesc = "";
			myFromDate = DateTime.Today;
			myToDate = DateTime.Today;
			myIsIncludeOthersBSlip = true;
            myChequeNo = DBNull.Value;
		}

        public BankSlipCriteria(
                                string bankAccNo,
                                DateTime fromDate,
                                DateTime toDate,
                                bool isIncludeOthersBankSlip,
                                object chequeNo,
                                string accDescription)
		{
            myBankAccNo = bankAccNo;
            myAccDesc = accDescription;
            myFromDate = fromDate;
            myToDate = toDate;
            myIsIncludeOthersBSlip = isIncludeOthersBankSlip;
            // A cheque number that is blank after trimming is stored as DBNull.Value, the same
            // value the short constructor uses. For example, "  " becomes DBNull.Value, while
            // "001" is kept as given.
            if (chequeNo.ToString().Trim().Length > 0)
            {
                myChequeNo = chequeNo;
            }
            else
            {
                myChequeNo = DBNull.Value;
            }
		}
        public object FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value; }
        }

        public object ToDate
        {
            get { return myToDate; }
            set { myToDate = value; }
        }

        public object IsIncludeOthersBSlip
        {
            get { return myIsIncludeOthersBSlip; }
            set { myIsIncludeOthersBSlip = value; }
        }

        public object BankAccNo
        {
            get { return myBankAccNo; }
        }

        /// <summary>
        /// Returns the account description passed to the full constructor, or "" from the short
        /// one.
        /// </summary>
        public object BankDescription
        {
            get { return myAccDesc; }
        }

        public object ChequeNo
        {
            get { return myChequeNo; }
            set { myChequeNo = value; }
        }
	}
}

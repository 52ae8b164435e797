/*
 * Wraps an accounts-receivable payment entity for a sales document and exposes it through
 * forwarding properties and methods. One internal constructor loads the payment with the given key
 * or creates a new one stamped with the source key and type. The other only loads, so Get can
 * return null. A key of -1 means no stored payment, and a not-found error is swallowed instead of
 * being thrown. Backup and restore keep a second entity for rolling back edits, Save writes
 * through a data access built from the setting passed in, and SalesPaymentDetail wraps one payment
 * detail entity in the same forwarding way.
 */
using System;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common.Exceptions;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.ARAP.ARPayment;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    public class SalesPayment
    {
        private DBSetting myDBSetting;


        private ARPaymentEntity myARPayment;
        private ARPaymentEntity myOldARPayment;
        private ARPaymentDataAccess myARPaymentDataAccess;
        protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// Starts true and becomes false only after a stored payment has been fetched.
		/// </summary>
		private bool myIsNewPayment = true;

        #region InitializingSales

		/// <summary>
		/// The authentication and data access are set up before InitPayment, which needs the data
		/// access to load or create the payment.
		/// </summary>
		internal SalesPayment(long arPaymentKey, long sourceKey, string sourceType, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myARPaymentDataAccess = ARPaymentDataAccess.Create(dbSetting);
			InitPayment(arPaymentKey,sourceKey, sourceType);
		}

		/// <summary>
		/// Leaves myARPayment null when the key is -1 or no record is found.
		/// </summary>
		internal SalesPayment(long arPaymentKey, DBSetting dbSetting) {
			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myARPaymentDataAccess = ARPaymentDataAccess.Create(dbSetting);
			GetPayment(arPaymentKey);
		}

		public static SalesPayment Create(long arPaymentKey, long sourceKey, string sourceType, DBSetting dbSetting) {
            SalesPayment so = new SalesPayment(arPaymentKey,sourceKey, sourceType, dbSetting);
            return so;
        }

		public static SalesPayment Get(long arPaymentKey, DBSetting dbSetting) {
			SalesPayment so = new SalesPayment(arPaymentKey, dbSetting);
			// A null return means nothing was loaded, so callers must check before use.
			if (so.ARPayment != null)
				return so;
			else
				return null;
		}

		public static void DeletePayment(DBSetting dbSetting, long paymentDocKey) {
			ARPaymentDataAccess dataAccess = ARPaymentDataAccess.Create(dbSetting);

			// Deletes by key, recording the login user of the given setting's authentication.
			dataAccess.DeleteARPayment(paymentDocKey, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
		}

        private void GetPayment(long arPaymentKey)
        {
			if (arPaymentKey != -1) {
                try {
                    myARPayment = myARPaymentDataAccess.GetARPayment(arPaymentKey);
					myIsNewPayment = false;
                }
                catch (CYDETOR.TelroNex.ARAP.ARPayment.Exceptions.ARPaymentRecordNotFoundException) {                }
            }
        }

		private void InitPayment(long arPaymentKey, long sourceKey, string sourceType) {
			if (arPaymentKey != -1) {
				try {
					myARPayment = myARPaymentDataAccess.GetARPayment(arPaymentKey);
					myIsNewPayment = false;
				}
				catch (CYDETOR.TelroNex.ARAP.ARPayment.Exceptions.ARPaymentRecordNotFoundException) {				}
			}
			// Also reached when the key was -1 or the lookup found nothing, so the caller always
			// gets a usable entity, stamped with its source.
			if (myARPayment == null) {
				myARPayment = myARPaymentDataAccess.NewARPayment();
				myARPayment.SourceKey = sourceKey;
				myARPayment.SourceType = sourceType;
				myIsNewPayment = true;
			}
		}

		/// <summary>
		/// The data access comes from newDBSetting, not the setting given at construction, and
		/// allows bypassing tax-transaction severity. The user ID still comes from the
		/// authentication obtained at construction.
		/// </summary>
		public void Save(CYDETOR.Data.DBSetting newDBSetting) {
			ARPaymentDataAccess dataAccess = ARPaymentDataAccess.Create(newDBSetting);
			dataAccess.AllowByPassTaxTransSeverity = true;
			dataAccess.SaveARPayment(myARPayment, myUserAuthentication.LoginUserID);
        }

        public void BackupARPaymentEntity()
        {
            // Does nothing when no payment is loaded, and any earlier backup is kept.
            if (myARPayment != null)
            {
                myOldARPayment = new ARPaymentEntity(myARPayment);
            }
        }

        public void RestoreARPaymentEntity()
        {
            // Restore needs both a current payment and a backup; otherwise it leaves the current
            // entity as it is.
            if ((myARPayment != null) && (myOldARPayment != null))
            {
                myARPayment = new ARPaymentEntity(myOldARPayment);
            }
        }

		/// <summary>
		/// These forwarding methods dereference myARPayment, so they throw when Get-style loading
		/// found no payment.
		/// </summary>
		public void ClearPaymentDetails() {
			myARPayment.ClearDetails();
		}

		public void ClearPaymentKnockOff() {
			myARPayment.ClearKnockOff();
		}

		public void DeleteDetail(long dtlKey) {
			myARPayment.DeleteDetail(dtlKey);
		}

		/// <summary>
		/// Each call builds a new wrapper around the entity's detail.
		/// </summary>
		public SalesPaymentDetail GetDetail(long dtlKey) {
			return new SalesPaymentDetail(myARPayment.GetDetail(dtlKey));
		}

		public SalesPaymentDetail NewDetail() {
			return new SalesPaymentDetail(myARPayment.NewDetail());
		}

		/// <summary>
		/// The document to knock off is named by its number here and by its key in the next
		/// overload.
		/// </summary>
		public void KnockOff(string docType, string docNo, decimal amount) {
			myARPayment.KnockOff(docType, docNo, amount);
		}

		public void KnockOff(string docType, long docKey, decimal amount) {
			myARPayment.KnockOff(docType, docKey, amount);
		}
		#endregion


		public bool IsNewPayment { get { return myIsNewPayment; } }
		public DBSetting DBSetting { get { return myDBSetting; } }
		public ARPaymentEntity ARPayment {
			get { return myARPayment; }
			// Replacing the entity leaves IsNewPayment and any backup as they were.
			set { myARPayment = value; }
		}
		public long DocKey {
			get { return myARPayment.DocKey; }
		}
		public string Description { 
			get { return myARPayment.Description; }
			set { myARPayment.Description = value; }
		}
		public ExternalLink ExternalLink {
			get { return myARPayment.ExternalLink; }
		}
		public string Note {
			get { return myARPayment.Note; }
			set { myARPayment.Note = value; }
		}
		public DataTable PaymentDTLTable {
			get { return myARPayment.ARPaymentDTLTable; }
		}
		public DataTable PaymentTable {
			get { return myARPayment.ARPaymentTable; }
		}
		public bool Cancelled{
            get { return myARPayment.Cancelled; } 
		}
		public DateTime CreatedTimeStamp {
            get { return myARPayment.CreatedTimeStamp; } 
		}
		public string CreatedUserID {
            get { return myARPayment.CreatedUserID; } 
		}
		public string CurrencyCode {
            get { return myARPayment.CurrencyCode; }
			set { myARPayment.CurrencyCode = value; }
		}

		public DataSet Data {
            get { return myARPayment.Data; } 
		}
		public string DebtorCode {
            get { return myARPayment.DebtorCode; }
			set { myARPayment.DebtorCode = value; }
		}
		public object DeptNo {
            get { return myARPayment.DeptNo; }
			set { myARPayment.DeptNo = value; }
		}
		public DateTime DocDate {
            get { return myARPayment.DocDate; }
			// Keeps only the date part, so a value carrying a time of day is stored as midnight of
			// that day.
			set { myARPayment.DocDate = value.Date; }
		}
		public string DocNo {
            get { return myARPayment.DocNo; }
			set { myARPayment.DocNo = value; }
		}
		public bool IsPastPayment {
            get { return myARPayment.IsPastPayment; } 
		}
		public decimal KnockOffAmt {
            get { return myARPayment.KnockOffAmt; } 
		}
		public DateTime LastModified {
            get { return myARPayment.LastModified; } 
		}
		public string LastModifiedUserID {
            get { return myARPayment.LastModifiedUserID; } 
		}
		public decimal LocalPaymentAmt {
            get { return myARPayment.LocalPaymentAmt; } 
		}
		public decimal PaymentAmt {
            get { return myARPayment.PaymentAmt; } 
		}
		public object ProjNo {
            get { return myARPayment.ProjNo; }
			set { myARPayment.ProjNo = value; }
		}
		public decimal RefundAmt {
            get { return myARPayment.RefundAmt; } 
		}
		public decimal ToDebtorRate {
            get { return myARPayment.ToDebtorRate; } 
		}
		public decimal ToHomeRate {
            get { return myARPayment.ToHomeRate; } 
		}
		public string SourceType {
            get { return myARPayment.SourceType; } 
		}
		/// <summary>
		/// Set from a long when a new payment is created, but read back as object.
		/// </summary>
		public object SourceKey {
			get { return myARPayment.SourceKey; }
		}
	}

	/// <summary>
	/// Forwards every property to the wrapped detail entity without any checks.
	/// </summary>
	public class SalesPaymentDetail {
		private ARPaymentDTLEntity myARPaymentDetail;
		public SalesPaymentDetail(ARPaymentDTLEntity paymentdetail) {
			myARPaymentDetail = paymentdetail;
		}

		public DataTable PaymentDetailDataTable {
			get { return myARPaymentDetail.ARPaymentDTLTable; }
        }

		public string PaymentMethod {
			get { return myARPaymentDetail.PaymentMethod; }
			set { myARPaymentDetail.PaymentMethod = value; }
        }
		public string ChequeNo {
			get { return myARPaymentDetail.ChequeNo; }
			set { myARPaymentDetail.ChequeNo = value; }
        }
		/// <summary>
		/// PaymentAmount maps to the entity's PaymentAmt.
		/// </summary>
		public decimal PaymentAmount {
			get { return myARPaymentDetail.PaymentAmt; }
			set { myARPaymentDetail.PaymentAmt = value; }
        }
        public decimal BankCharge {
			get { return myARPaymentDetail.BankCharge; }
			set { myARPaymentDetail.BankCharge = value; }
        }
        public decimal ToBankRate {
			get { return myARPaymentDetail.ToBankRate; }
			set { myARPaymentDetail.ToBankRate = value; }
        }
        public string PaymentBy {
			get { return myARPaymentDetail.PaymentBy; }
			set { myARPaymentDetail.PaymentBy = value; }
        }
        public int FloatDay {
			get { return myARPaymentDetail.FloatDay; }
			set { myARPaymentDetail.FloatDay = value; }
        }
        public bool IsRCHQ {
			get { return myARPaymentDetail.IsRCHQ; }
			set { myARPaymentDetail.IsRCHQ = value; }
        }
        public object RCHQDate {
			get { return myARPaymentDetail.RCHQDate; }
			set { myARPaymentDetail.RCHQDate = value; }
        }
    }
}

using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.ChequeListing{
    /// <summary>
    /// This class represents a Cheque Listing.
    /// </summary>
    public class ChequeListing
    {

        /// <summary>
        /// The table name of the dataset returned when inquiring Cheque Listing.
        /// </summary>
        public const string CHEQUELISTINGTABLENAME = "ChequeListing";
        #region Protected Fields
        /// <summary>
        /// The database setting to connect to the database.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// The dataset to contain the inquiry result.
        /// </summary>
        protected DataSet myChequeListing;
        /// <summary>
        /// The start date of the period.
        /// </summary>
        protected DateTime myFromDate;
        /// <summary>
        /// The end date of the period.
        /// </summary>
        protected DateTime myToDate;

        /// <summary>
        /// The options of ChequeProcessStatus
        /// </summary>
        protected ChequeOptions myChequeOptions;

        /// <summary>
        /// The options of IsCancelled
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled;

        /// <summary>
        /// Whether to show Cash Account
        /// </summary>
        protected bool myShowCashAccount;

        #endregion Protected Fields

        #region Public Properties
        /// <summary>
        /// Gets the dataset containing the inquiry result.
        /// </summary>
        public DataSet DsChequeListing
        {
            get { return myChequeListing; }
        }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Initialize the instance.
        /// </summary>
        protected ChequeListing() { }
        /// <summary>
        /// Creates an instance of concrete Cheque Listing using the specified database setting.
        /// </summary>
        /// <param name="dbSetting">The CYDETOR.Data.DBSetting to connect to the database</param>
        /// <returns>An instance of ChequeListing object</returns>
        public static ChequeListing Create(DBSetting dbSetting)
        {
            // If the server type is not SQL, the throw helper is expected to stop execution;
            // otherwise chequeListing stays null and the next line fails.
            ChequeListing chequeListing = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL: chequeListing = new ChequeListingSQL(); break;
                default: dbSetting.ThrowServerTypeNotSupportedException(); break;
            }
            chequeListing.myDBSetting = dbSetting;
            return chequeListing;
        }

        #endregion Constructors

        #region Public Methods
        /// <summary>
        /// Inquire Cheque Listing
        /// </summary>
        /// <param name="fromDate">The start date of the period.</param>
        /// <param name="toDate">The end date of the period.</param>
        /// <param name="chequeOption">Cheque Option</param>
        public void Inquire(DateTime fromDate, DateTime toDate, ChequeOptions chequeOption, CancelledDocumentOption IsPrintCancelled, bool ShowCashAccount)
        {
            // A new DataSet is made on every inquiry, so results from an earlier call are never
            // mixed into this one.
            myChequeListing = new DataSet(CHEQUELISTINGTABLENAME);
            myFromDate = fromDate;
            myToDate = toDate;
            myChequeOptions = chequeOption;
            myIsPrintCancelled = IsPrintCancelled;
            myShowCashAccount = ShowCashAccount;

            // Any option other than ChequeIssued is treated as received cheques.
            QueryChequeListing(myChequeOptions == ChequeOptions.ChequeIssued, myShowCashAccount);
        }

        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Queries the Cheque Listing from the database.
        /// </summary>
        protected virtual void QueryChequeListing(bool isIssuedCheque, bool includeCashAccount)
        {
        }
        #endregion Protected Methods
    }
}

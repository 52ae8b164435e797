/*
 * Base of the returned cheque query. Create picks a server-specific subclass and gives it the
 * database setting. Inquire stores the date range and cancelled option in protected fields, starts
 * a new DataSet and calls the virtual QueryReturnedChequeListing. Subclasses override that method
 * to fill the DataSet from those fields, so the fields must be set before it runs.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.ReturnedChequeListing
{
    public class ReturnedChequeListing
    {
        protected DBSetting myDBSetting;
        protected DataSet myReturnedChequeListing;
        protected DateTime myFromDate;
        protected DateTime myToDate;
        protected SearchFilter.CancelledDocumentOption myIsPrintCancelled;
        public const string RETURNEDCHEQUELISTINGTABLENAME = "ReturnedChequeListing";

        public DataSet DsReturnedChequeListing
        {
            get
            {
                return myReturnedChequeListing;
            }
        }

        protected ReturnedChequeListing()
        {
        }

        public static ReturnedChequeListing Create(DBSetting dbSetting)
        {
            ReturnedChequeListing aging = null;
            // Only MSSQL yields an instance; every other server type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.MSSQL)
            {
                aging = new ReturnedChequeListingSQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            aging.myDBSetting = dbSetting;
            return aging;
        }

        public void Inquire(DateTime fromDate, DateTime toDate, SearchFilter.CancelledDocumentOption IsPrintCancelled)
        {
            // Each call replaces the DataSet, so results read earlier from DsReturnedChequeListing
            // stay with the old object.
            myReturnedChequeListing = new DataSet(RETURNEDCHEQUELISTINGTABLENAME);

            myFromDate = fromDate;
            myToDate = toDate;
            myIsPrintCancelled = IsPrintCancelled;
            
                                                            
            QueryReturnedChequeListing();            
        }

        /// <summary>
        /// The base version does nothing, which leaves the new DataSet with no tables.
        /// </summary>
        protected virtual void QueryReturnedChequeListing()
        {

        }



    }
}

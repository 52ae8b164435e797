using System;
using System.Data.SqlClient;
using CYDETOR.Data;
using System.Data;
namespace CYDETOR.TelroNex.Invoicing.Sales
{
    /// <summary>
    /// Holds the result rows in Table. Each row carries a literal DocType column naming the source
    /// table it came from.
    /// </summary>
    public class SalesTransferFromStatus
    {
        protected string myDocType;
        protected long myDocKey;
        /// <summary>
        /// Shared result table. Every GetData call fills into this same instance, so rows from
        /// several source tables build up in it.
        /// </summary>
        protected DataTable myDataTable;
        protected DBSetting myDBSetting;

        public SalesTransferFromStatus(String docType, long docKey,DBSetting dbSetting,bool isReporting)
        {
            // The table is created before either init routine runs because GetData, called from
            // them, fills into it.
            myDataTable = new DataTable();
            myDocType = docType;
            myDocKey = docKey;
            myDBSetting = dbSetting;
            // Reporting mode fetches only DocNo and DocType in one UNION ALL query. Otherwise
            // whole source rows are fetched, one query per source table.
            if (isReporting)
            {
                InitOnlyDocNoAndDocType();
            }
            else
            {
                Init();
            }
        }

        /// <summary>
        /// Defaults to the full-row mode.
        /// </summary>
        public SalesTransferFromStatus(String docType, long docKey, DBSetting dbSetting)
            : this(docType, docKey, dbSetting, false)
        { }

        public DataTable Table
        {
            get { return myDataTable; }
        }

        private void Init()
        {
            String ExecuteSQL = "";
            // Each branch lists the upstream types a document of this type can come from. For a
            // DO, QT rows are loaded first and SO rows are appended after them.
            if (myDocType == "SO")
            {
                ExecuteSQL = "Select *, 'QT' as DocType from QT where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
            else if (myDocType == "DO")
            {
                ExecuteSQL = "Select *, 'QT' as DocType from QT where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
                ExecuteSQL = "Select *, 'SO' as DocType from SO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
            else if (myDocType == "IV" || myDocType == "CS")
            {
                ExecuteSQL = "Select *, 'QT' as DocType from QT where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
                ExecuteSQL = "Select *, 'SO' as DocType from SO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
                ExecuteSQL = "Select *, 'DO' as DocType from DO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
            else if (myDocType == "CN")
            {
                ExecuteSQL = "Select *, 'IV' as DocType from IV where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
            else if (myDocType == "XS")
            {
                ExecuteSQL = "Select *, 'SO' as DocType from SO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
            else if (myDocType == "DR")
            {
                ExecuteSQL = "Select *, 'DO' as DocType from DO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
        }

        private void InitOnlyDocNoAndDocType()
        {
            String ExecuteSQL = "";
            if (myDocType == "SO")
            {
                ExecuteSQL = "Select QT.DocNo, 'QT' as DocType from QT where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
            else if (myDocType == "DO")
            {
                ExecuteSQL = "Select QT.DocNo, 'QT' as DocType from QT where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                // UNION ALL keeps duplicates and returns the QT and SO hits in one round trip.
                // Both halves select the same two columns, which a union requires.
                ExecuteSQL += " UNION ALL ";
                ExecuteSQL += "Select SO.DocNo, 'SO' as DocType from SO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
            else if (myDocType == "IV" || myDocType == "CS")
            {
                ExecuteSQL = "Select QT.DocNo, 'QT' as DocType from QT where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                ExecuteSQL += " UNION ALL ";
                ExecuteSQL += "Select SO.DocNo, 'SO' as DocType from SO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                ExecuteSQL += " UNION ALL ";
                ExecuteSQL += "Select DO.DocNo, 'DO' as DocType from DO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
            else if (myDocType == "CN")
            {
                ExecuteSQL = "Select IV.DocNo, 'IV' as DocType from IV where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
            else if (myDocType == "XS")
            {
                ExecuteSQL = "Select SO.DocNo, 'SO' as DocType from SO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
            else if (myDocType == "DR")
            {
                ExecuteSQL = "Select DO.DocNo, 'DO' as DocType from DO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(ExecuteSQL);
            }
        }

        /// <summary>
        /// Does nothing here, so a plain SalesTransferFromStatus ends with an empty table. It is
        /// called from the base constructor, before any subclass constructor body runs.
        /// </summary>
        protected virtual void GetData(String cmdText)
        { }
    }

    public class SalesTransferFromStatusSQL : SalesTransferFromStatus
    {
        public SalesTransferFromStatusSQL(String docType, long docKey, DBSetting dbSetting) : base(docType, docKey, dbSetting)
        { }
        
        public SalesTransferFromStatusSQL(String docType, long docKey, DBSetting dbSetting, bool isReporting) : base(docType, docKey, dbSetting, isReporting)
        { }

        /// <summary>
        /// Opens a new connection for each call, binds the current document's key and type to the
        /// two parameters, and appends the results to the shared table.
        /// </summary>
        protected override void GetData(String cmdText)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                myConnection.Open();
                SqlCommand myCommand = new SqlCommand(cmdText, myConnection);
                myCommand.Parameters.AddWithValue("@ToDocKey", myDocKey);
                myCommand.Parameters.AddWithValue("@ToDocType", myDocType);

                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                // Fill adds rows to the existing table and extends its schema with new columns.
                // With the Select * queries, columns found in only one source table stay null in
                // rows from another.
                myAdapter.Fill(myDataTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                // The exception goes to DataError.HandleSqlException and is then rethrown, so the
                // constructor that triggered the query fails as well.
                throw;
            }
            finally
            {
                // The connection is closed and disposed whether the query succeeds or fails.
                myConnection.Close();
                myConnection.Dispose();
            }
        }
    }
}

using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;


namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    /// <summary>
    /// Lookups happen only inside the constructor, so a new instance is needed for each document
    /// key or type.
    /// </summary>
    public class PurchaseTransferFromStatus
    {
        protected string myDocType;
        protected long myDocKey;
        /// <summary>
        /// Every query appends to this single table, so rows from several upstream tables end up
        /// mixed together and are told apart by their DocType column.
        /// </summary>
        protected DataTable myDataTable;
        protected DBSetting myDBSetting;

        public PurchaseTransferFromStatus(string docType, long docKey, DBSetting dbSetting) : this(docType, docKey, dbSetting, false)
        {
            
        }

        /// <summary>
        /// The fields are assigned before Init or InitForReporting runs because the virtual GetData
        /// is called from this constructor and reads them. In the SQL subclass the override runs
        /// before the subclass constructor body, so it may rely only on fields set here. With
        /// isReporting true, each query returns just DocNo and DocType.
        /// </summary>
        public PurchaseTransferFromStatus(string docType, long docKey, DBSetting dbSetting, bool isReporting)
        {
            myDataTable = new DataTable();
            myDocType = docType;
            myDocKey = docKey;
            myDBSetting = dbSetting;

            if (isReporting)
                InitForReporting();
            else
                Init();
        }

        public DataTable Table
        {
            get { return myDataTable; }
        }

        /// <summary>
        /// The type-to-source mapping is PO from RQ; GR from RQ and PO; PI and CP from RQ, PO and
        /// GR; PR from PI; XP from PO; GT from GR. Any other type runs no query and leaves the
        /// table empty with no columns. The comparisons are exact and case-sensitive.
        /// </summary>
        void Init()
        {
            string cmdText = "";

            if (myDocType == "PO")
            {
                cmdText = "Select *, 'RQ' as DocType from RQ where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);
                return;
            }

            if (myDocType == "GR")
            {
                cmdText = "Select *, 'RQ' as DocType from RQ where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);

                cmdText = "Select *, 'PO' as DocType from PO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);

                return;
            }

            if (myDocType == "PI" || myDocType == "CP")
            {
                cmdText = "Select *, 'RQ' as DocType from RQ where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);

                cmdText = "Select *, 'PO' as DocType from PO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);

                cmdText = "Select *, 'GR' as DocType from GR where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);
                return;
            }

            if (myDocType == "PR")
            {
                cmdText = "Select *, 'PI' as DocType from PI where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);
                return;
            }

            if (myDocType == "XP")
            {
                cmdText = "Select *, 'PO' as DocType from PO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);
                return;
            }

            if (myDocType == "GT")
            {
                cmdText = "Select *, 'GR' as DocType from GR where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);
                return;
            }
        }

        /// <summary>
        /// Uses the same type-to-source mapping as Init, but selects only the source DocNo. Because
        /// every query then has the same two columns, the combined table stays uniform.
        /// </summary>
        void InitForReporting()
        {
            string cmdText = "";

            if (myDocType == "PO")
            {
                cmdText = "Select RQ.DocNo, 'RQ' as DocType from RQ where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);                
                return;
            }

            if (myDocType == "GR")
            {
                cmdText = "Select RQ.DocNo, 'RQ' as DocType from RQ where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);

                cmdText = "Select PO.DocNo, 'PO' as DocType from PO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);
                return;
            }

            if (myDocType == "PI" || myDocType == "CP")
            {
                cmdText = "Select RQ.DocNo, 'RQ' as DocType from RQ where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);

                cmdText = "Select PO.DocNo, 'PO' as DocType from PO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);

                cmdText = "Select GR.DocNo, 'GR' as DocType from GR where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);
                return;
            }

            if (myDocType == "PR")
            {
                cmdText = "Select PI.DocNo, 'PI' as DocType from PI where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);
                return;
            }

            if (myDocType == "XP")
            {
                cmdText = "Select PO.DocNo, 'PO' as DocType from PO where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);
                return;
            }

            if (myDocType == "GT")
            {
                cmdText = "Select GR.DocNo, 'GR' as DocType from GR where ToDocKey = @ToDocKey And ToDocType = @ToDocType";
                GetData(cmdText);
                return;
            }
        }

        /// <summary>
        /// Does nothing here, so the base class on its own always yields an empty table.
        /// </summary>
        protected virtual void GetData(string cmdText)
        {
            
        }
    }

    public class PurchaseTransferFromStatusSQL : PurchaseTransferFromStatus
    {
        public PurchaseTransferFromStatusSQL(string docType, long docKey, DBSetting dbSetting) : base(docType, docKey, dbSetting)
        {
        }

        public PurchaseTransferFromStatusSQL(string docType, long docKey, DBSetting dbSetting, bool isReporting)
            : base(docType, docKey, dbSetting, isReporting)
        {
        }

        /// <summary>
        /// Opens a connection for each query and binds both parameters from the fields, so every
        /// query in a run filters on the same key and type.
        /// </summary>
        protected override void GetData(string cmdText)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                connection.Open();
                SqlCommand cmd = new SqlCommand(cmdText, connection);
                cmd.Parameters.AddWithValue("@ToDocKey", myDocKey);
                cmd.Parameters.AddWithValue("@ToDocType", myDocType);

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // Fill appends rows to myDataTable and does not replace it, which is what lets
                // successive queries stack their results.
                adapter.Fill(myDataTable);
            }
            catch (SqlException sqlException)
            {
                // The SQL error is passed to DataError and then rethrown, so the constructor fails
                // and no partially built object is returned. The finally block still closes the
                // connection.
                DataError.HandleSqlException(sqlException);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }        
    }
}

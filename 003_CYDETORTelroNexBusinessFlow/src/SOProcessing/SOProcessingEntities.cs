/*
 * Wraps the DataSet that LoadOrderProcessing builds for one sales order, and exposes the header
 * row, the detail table and the five processing tables by fixed names. On construction it adds
 * in-memory columns, which ProcessStockStatus fills from a stock summary table. It also hooks the
 * delivery table so that a changed DeliveryUOM refreshes DeliveryRate. GetDetail hands out
 * SODtlEntity objects built over the same DataSet; the AutoGenerate methods use them to add
 * request rows, copy the added rows out and roll the DataSet back. PrepareForDispose removes the
 * hook and disposes the data.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using System.Data.SqlClient;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
    public class SOProcessingEntities
    {
        /// <summary>
        /// These names must match the table names that LoadOrderProcessing passes to Fill and that
        /// the save methods update.
        /// </summary>
        public const string SODTLTABLENAME = "SODtl";
        public const string SOTABLENAME = "SO";
        public const string PRPROCESSINGTABLENAME = "PurchaseRequestProcessing";
        public const string PRPROCESSINGPOTABLENAME = "PurchaseRequestProcessingPO";
        public const string DRPROCESSINGTABLENAME = "DeliveryRequestProcessing";
        public const string DRPROCESSINGDOTABLENAME = "DeliveryRequestProcessingDO";
        public const string AORPROCESSINGTABLENAME = "AssemblyOrderRequestProcessing";

        DataRow mySOProcessing;
        DataTable mySODtlTable;
        DataTable myPRProcessingTable;
        DataTable myDRProcessingTable; 
        DataTable myAORProcessingTable;
        DataTable myPRProcessingPOTable;
        DataTable myDRProcessingDOTable;

        DataSet myData;
        DBSetting myDBSetting;

        public DataTable SOTable { get { return mySOProcessing.Table; } }
        public DataTable SODtlTable { get { return mySODtlTable; } }
        public DataTable PRProcessingTable { get { return myPRProcessingTable; } }
        public DataTable DRProcessingTable { get { return myDRProcessingTable; } }
        public DataTable AORProcessingTable { get { return myAORProcessingTable; } }
        public DataTable PRProcessingPOTable { get { return myPRProcessingPOTable; } }
        public DataTable DRProcessingDOTable { get { return myDRProcessingDOTable; } }

        public DataSet Data { get { return myData; } set { myData = value; } }
        public long DocKey { get { return CYDETOR.Data.Convert.ToInt64(mySOProcessing["DocKey"]); } }
        public string DocNo { get { return mySOProcessing["DocNo"].ToString(); } }

        /// <summary>
        /// True when any purchase-request row is added, modified or deleted. Deleted rows stay in
        /// Rows until accepted, so they count.
        /// </summary>
        public bool HasPRProcessingChanged
        {
            get
            {
                foreach(DataRow row in myPRProcessingTable.Rows)
                    if (row.RowState!=DataRowState.Unchanged)
                        return true;
                return false;
            }
        }

        public bool HasDRProcessingChanged
        {
            get
            {
                foreach(DataRow row in myDRProcessingTable.Rows)
                    if (row.RowState!=DataRowState.Unchanged)
                        return true;
                return false;
            }
        }

        public bool HasAORProcessingChanged
        {
            get
            {
                foreach(DataRow row in myAORProcessingTable.Rows)
                    if (row.RowState!=DataRowState.Unchanged)
                        return true;
                return false;
            }
        }
        /// <summary>
        /// Throws if the "SO" table has no row, because Rows[0] is read directly. The extra columns
        /// are added before the ColumnChanged handler is attached.
        /// </summary>
        internal SOProcessingEntities(DataSet ds, DBSetting dbSetting)
        {
            myData = ds;
            myDBSetting = dbSetting;

            mySOProcessing = ds.Tables[SOTABLENAME].Rows[0];
            mySODtlTable = ds.Tables[SODTLTABLENAME];
            myPRProcessingTable = ds.Tables[PRPROCESSINGTABLENAME];
            myDRProcessingTable = ds.Tables[DRPROCESSINGTABLENAME];
            myAORProcessingTable = ds.Tables[AORPROCESSINGTABLENAME];
            myPRProcessingPOTable = ds.Tables[PRPROCESSINGPOTABLENAME];
            myDRProcessingDOTable = ds.Tables[DRPROCESSINGDOTABLENAME];

            AddStockStatusColumn();   
            
            myDRProcessingTable.ColumnChanged +=new DataColumnChangeEventHandler(myDRProcessingTable_ColumnChanged);		
        }

        /// <summary>
        /// Call this once when finished. Afterwards the DataSet is cleared and disposed, and the
        /// tables should not be used.
        /// </summary>
        public void PrepareForDispose()
        {
            myDRProcessingTable.ColumnChanged -=new DataColumnChangeEventHandler(myDRProcessingTable_ColumnChanged);		
            myData.Clear();
            myData.Dispose();
        }
        
        /// <summary>
        /// These columns exist only in memory. ProcessStockStatus fills the SODtl ones, and the
        /// AutoGenerate filters read StockStatusID and OnHandQty.
        /// </summary>
        private void AddStockStatusColumn()
        {
            mySODtlTable.Columns.Add("SmallestUOM", typeof(string));
            mySODtlTable.Columns.Add("StockStatus", typeof(string));
            mySODtlTable.Columns.Add("StockStatusID", typeof(int));
            mySODtlTable.Columns.Add("AvailableQty", typeof(decimal));
            mySODtlTable.Columns.Add("OnHandQty", typeof(decimal));

            myPRProcessingTable.Columns.Add("Summary", typeof(string));
            myDRProcessingTable.Columns.Add("Summary", typeof(string));
            myAORProcessingTable.Columns.Add("Summary", typeof(string));	
        }

        /// <summary>
        /// Copies stock figures onto each detail line. When stockStatusTable has a Location column,
        /// its primary key must be ItemCode and Location; otherwise it must be ItemCode alone,
        /// because Rows.Find matches on the key.
        /// </summary>
        public void ProcessStockStatus(DataTable stockStatusTable)
        {
            StockHelper stkHelper = StockHelper.Create(myDBSetting);

            DataRow findRow;
            foreach (DataRow row in mySODtlTable.Rows)
            {                
                if (stockStatusTable.Columns.Contains("Location"))
                {
                    findRow = stockStatusTable.Rows.Find(new object[] {row["ItemCode"], row["Location"]});
                }
                else
                {
                    findRow = stockStatusTable.Rows.Find(new object[] { row["ItemCode"] });
                }
                
                if (findRow != null)//some item may not exists in StockStatus, example = Labour, Service
                {
                    row.BeginEdit();//need this because of ItemAssembly changes will caused cannot modifiy ItemCode Exception
                    
                    row["SmallestUOM"] = findRow["UOM"];
                    row["StockStatus"] = findRow["StockStatus"];
                    row["StockStatusID"] = (int)StockHelper.StockLevelStatusStringToStockLevelStatus(findRow["StockStatus"].ToString());
                    row["AvailableQty"] = findRow["AvailableQtyAfterCSGN"];
                    row["OnHandQty"] = findRow["OnHandQty"];
                    
                    row.EndEdit();
                }
                else//set default values if no summary record found
                {
                    // A line with no stock row gets its base UOM from StockHelper, the status
                    // "Backorder Level", ID 0 and zero quantities.
                    row["SmallestUOM"] = stkHelper.GetBaseUOM(row["ItemCode"].ToString());
                    row["StockStatus"] = "Backorder Level";
                    row["StockStatusID"] = 0;
                    row["AvailableQty"] = 0.0M;
                    row["OnHandQty"] = 0.0M;
                }
            }
            // Accepting on the whole DataSet keeps these filled columns from counting as edits. It
            // also accepts any pending processing rows, so call this before request rows are
            // changed.
            myData.AcceptChanges();
        }       

        public void BeginLoadDRProcessingData()
        {
            myDRProcessingTable.ColumnChanged -=new DataColumnChangeEventHandler(myDRProcessingTable_ColumnChanged);
            myDRProcessingTable.BeginLoadData();
        }

        public void EndLoadDRProcessingData()
        {
            myDRProcessingTable.EndLoadData();
            myDRProcessingTable.ColumnChanged +=new DataColumnChangeEventHandler(myDRProcessingTable_ColumnChanged);
        }      

        /// <summary>
        /// When DeliveryUOM changes, this looks up DeliveryRate from ItemUOM for the row's item.
        /// The handler is detached and load mode is on during the write, so the handler does not
        /// run again for DeliveryRate.
        /// </summary>
        void myDRProcessingTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "DeliveryUOM", true) == 0)
            {
                BeginLoadDRProcessingData();

                e.Row.BeginEdit();
                e.Row["DeliveryRate"] = QueryItemUOMRate(e.Row["ItemCode"].ToString(), e.Row["DeliveryUOM"].ToString());
                e.Row.EndEdit();

                EndLoadDRProcessingData();
            }
        }

        /// <summary>
        /// Get new object of SODtlEntity, the received object is isolated
        /// </summary>
        public SODtlEntity GetDetail(long dtlKey)
        {
            // Find works on the SODtl primary key, which exists because the loader filled with
            // AddWithKey. An unknown key returns null.
            DataRow row = mySODtlTable.Rows.Find(dtlKey);
            if (row == null) return null;
            return new SODtlEntity(row, myData, myDBSetting);
        }

        public void RejectChanges()
        {
            myData.RejectChanges();
        }
        /// <summary>
        /// Auto generate PRP details
        /// </summary>
        public DataTable AutoGeneratePrp()
        {
            // Pending request rows must be saved first, because the method ends by rejecting every
            // change in the DataSet and would otherwise discard them.
            if (HasPRProcessingChanged | HasDRProcessingChanged | HasAORProcessingChanged)
                throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_SaveAllRequestBeforeCallMethod));

            //loop through detail table to get qty to generate prp
            foreach (DataRow row in mySODtlTable.Select("OutstandingQty > 0 AND StockStatusID < 4 AND (TotalPurchaseRequestQty IS NULL OR TotalPurchaseRequestQty < OutstandingQty)"))
            {                
                // A line qualifies when it has something outstanding, its StockStatusID is below
                // 4, and less has been requested than is outstanding; a NULL total counts as
                // nothing requested. For example, OutstandingQty 8 with TotalPurchaseRequestQty 5
                // qualifies, but with 8 it does not.
                SODtlEntity dtlEntity = GetDetail(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]));
                dtlEntity.NewPRDetail();
            }            

            // Clone copies only the schema, and ImportRow keeps each row's Added state, so the
            // caller receives new, unsaved rows.
            DataTable retTable = myPRProcessingTable.Clone();
            foreach (DataRow row in myPRProcessingTable.Select("", "", DataViewRowState.Added))
            {                
                retTable.ImportRow(row);
            }

            // Rolls back the rows the detail entities added, which leaves the DataSet as it was
            // before the call.
            myData.RejectChanges();

            return retTable;
        }
       
        /// <summary>
        /// Auto generate DRP details
        /// </summary>
        public DataTable AutoGenerateDrp()
        {
            if (HasPRProcessingChanged | HasDRProcessingChanged | HasAORProcessingChanged)
                throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_SaveAllRequestBeforeCallMethod));

            //loop through detail table to get qty to generate drp
            foreach (DataRow row in mySODtlTable.Select("OutstandingQty > 0 AND OnHandQty >= OutstandingQty "
                + "AND (TotalDeliveryRequestQty IS NULL OR TotalDeliveryRequestQty < TotalQty)"))
            {                
                // A line qualifies when on-hand stock covers the outstanding quantity and delivery
                // requests are below TotalQty. For example, OutstandingQty 8, OnHandQty 10,
                // TotalQty 12 and TotalDeliveryRequestQty 5 qualify. OnHandQty comes from
                // ProcessStockStatus.
                SODtlEntity dtlEntity = GetDetail(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]));
                dtlEntity.NewDRDetail();
            }            

            DataTable retTable = myDRProcessingTable.Clone();
            foreach (DataRow row in myDRProcessingTable.Select("", "", DataViewRowState.Added))
            {                
                retTable.ImportRow(row);
            }

            // As in AutoGeneratePrp, the added rows survive only in the returned copy.
            myData.RejectChanges();

            return retTable;
        }

        /// <summary>
        /// Uses its own connection. A missing ItemUOM row throws an Exception with the localized
        /// missing-UOM message. If HandleSqlException returns on a database error, the method
        /// returns 0.
        /// </summary>
        private decimal QueryItemUOMRate(string aItemCode, string aUom)
        {
            string sql = "SELECT Rate FROM ItemUOM " + 
            "WHERE ItemCode = @ItemCode AND UOM = @UOM ";

             SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand command = new SqlCommand(sql, conn);
                command.Parameters.AddWithValue("@ItemCode", aItemCode);
                command.Parameters.AddWithValue("@UOM", aUom);

                object rate = command.ExecuteScalar();
                if (rate != null)
                {
                    return CYDETOR.Data.Convert.ToDecimal(rate);
                }                 
                else                
                {
                    throw new Exception(Localizer.GetString(BusinessFlowStringId.ErrorMsg_MissingItemUOM));                                        
                }                                                
            }
            catch(SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            
            return 0.0M;
        }            
    }
}

/*
 * Wraps a DataSet that holds one ASMOrder header row, its ASMOrderDtl lines and the
 * PurchaseRequestProcessing, PurchaseRequestProcessingPO, AssemblyRequestProcessing and
 * AssemblyOrderRequestProcessing tables. The AOProcessingEntities constructor binds those tables,
 * links header to detail on DocKey and appends stock and Summary columns. ProcessStockStatus then
 * fills the stock columns from a caller-supplied table and accepts every pending change in the
 * DataSet. AsmOrderDtlEntity wraps one detail row and creates, finds or deletes the processing
 * rows tied to it, and ARProcessingEntity wraps one AssemblyRequestProcessing row. All three edit
 * the shared DataRows in place, so a change made through one wrapper shows through the others
 * until the caller saves or rejects it.
 */
using System;
using System.Text;
using CYDETOR;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;

namespace CYDETOR.TelroNex.BusinessFlow.AOProcessing
{
    /// <summary>
    /// Holds the header row and direct references to the other tables for its whole lifetime. The
    /// header is always Rows[0] of ASMOrder, so any later header rows are ignored.
    /// </summary>
    public class AOProcessingEntities
    {

        /// <summary>
        /// Keys for finding tables in the DataSet. AsmOrderDtlEntity looks up the same tables by
        /// matching string literals rather than these constants, so renaming a table means changing
        /// both places.
        /// </summary>
        public const string ASMORDERTABLENAME = "ASMOrder";
        public const string ASMORDERDTLTABLENAME = "ASMOrderDtl";
        public const string PRPROCESSINGTABLENAME = "PurchaseRequestProcessing";
        public const string PRPROCESSINGPOTABLENAME = "PurchaseRequestProcessingPO";


        public const string ARPROCESSINGTABLENAME = "AssemblyRequestProcessing";
        public const string AORPROCESSINGTABLENAME = "AssemblyOrderRequestProcessing";
        #region Private Members
        /// <summary>
        /// The header row. Every scalar property of this class reads or writes one of its columns
        /// directly, and AsmOrderTable is taken from its Table.
        /// </summary>
        DataRow myAOProcessing;
        DataTable myAsmOrderDtlTable;
        DataTable myPRProcessingTable;
        DataTable myARProcessingTable;
        DataTable myAORProcessingTable;
        DataTable myPRProcessingPOTable;
        /// <summary>
        /// Assigning a new DataSet through Data replaces only this field. The table fields and the
        /// header row stay bound to the DataSet given to the constructor.
        /// </summary>
        DataSet myData;
        DBSetting myDBSetting;
        #endregion

        #region Public Properties
        public DataTable AsmOrderTable
        {
            get
            {
                return myAOProcessing.Table;
            }
        }

        public DataTable AsmOrderDtlTable
        {
            get
            {
                return myAsmOrderDtlTable;
            }
        }

        public DataTable PRProcessingTable
        {
            get
            {
                return myPRProcessingTable;
            }
        }

        public DataTable ARProcessingTable
        {
            get
            {
                return myARProcessingTable;
            }
        }

        public DataTable AORProcessingTable
        {
            get
            {
                return myAORProcessingTable;
            }
        }

        public DataTable PRProcessingPOTable
        {
            get
            {
                return myPRProcessingPOTable;
            }
        }

        public DataSet Data
        {
            get
            {
                return myData;
            }
            set
            {
                myData = value;
            }
        }

        public long DocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myAOProcessing["DocKey"]);
            }
        }

        public string DocNo
        {
            get
            {
                return myAOProcessing["DocNo"].ToString();
            }
        }

        public string ItemCode
        {
            get
            {
                return myAOProcessing["ItemCode"].ToString();
            }
        }

        public decimal TotalAssemblyRequestQty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(myAOProcessing["TotalAssemblyRequestQty"]);
            }
            set
            {
                myAOProcessing["TotalAssemblyRequestQty"] = value;
            }
        }

        /// <summary>
        /// Reads the value as of the last AcceptChanges and returns it as object, so a DBNull
        /// original stays DBNull instead of being converted. A row in Added state has no Original
        /// version, and reading one throws.
        /// </summary>
        public object OriginalTotalAssemblyRequestQty
        {
            get
            {
                return myAOProcessing["TotalAssemblyRequestQty", DataRowVersion.Original];
            }
        }

        /// <summary>
        /// Maps the stored number onto the enum: 0 gives NotYetProcess, 1 gives
        /// AssemblyProcessingRequested, and any other value, such as 2 or 7, gives
        /// FinishAssemblyProcessing. The setter stores the enum through
        /// CYDETOR.Data.Convert.ToInt16.
        /// </summary>
        public AOPStatus AssemblyStatus
        {
            get
            {
                if (CYDETOR.Data.Convert.ToInt16(myAOProcessing["AssemblyStatus"]) == 0)
                    return AOPStatus.NotYetProcess;
                else if (CYDETOR.Data.Convert.ToInt16(myAOProcessing["AssemblyStatus"]) == 1)
                    return AOPStatus.AssemblyProcessingRequested;
                else
                    return AOPStatus.FinishAssemblyProcessing;
            }
            set
            {
                myAOProcessing["AssemblyStatus"] = CYDETOR.Data.Convert.ToInt16(value);
            }
        }

        public object OriginalAssemblyStatus
        {
            get
            {
                return myAOProcessing["AssemblyStatus", DataRowVersion.Original];
            }
        }

        public DateTime LastAOPModified
        {
            get
            {
                return CYDETOR.Data.Convert.ToDateTime(myAOProcessing["LastAOPModified"]);
            }
            // Only the date part is stored. A value at 14:30 is written as 00:00 of the same day,
            // so a later read never returns a time of day.
            set
            {
                myAOProcessing["LastAOPModified"] = value.Date;
            }
        }

        public object OriginalLastAOPModified
        {
            get
            {
                return myAOProcessing["LastAOPModified", DataRowVersion.Original];
            }
        }

        public string LastAOPModifiedUserID
        {
            get
            {
                return myAOProcessing["LastAOPModifiedUserID"].ToString();
            }
            set
            {
                myAOProcessing["LastAOPModifiedUserID"] = value;
            }
        }

        public object OriginalLastAOPModifiedUserID
        {
            get
            {
                return myAOProcessing["LastAOPModifiedUserID", DataRowVersion.Original];
            }
        }

        /// <summary>
        /// True as soon as any row is not Unchanged (Added, Modified or Deleted), and false for an
        /// empty table. ProcessStockStatus calls AcceptChanges, so this flag reports only edits
        /// made after that call. Rows marked Deleted are still visited, because Rows includes them.
        /// </summary>
        public bool HasPRProcessingChanged
        {
            get
            {
                foreach (DataRow dRow in myPRProcessingTable.Rows)
                {
                    if (dRow.RowState != DataRowState.Unchanged)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Same test as HasPRProcessingChanged, applied to the AssemblyRequestProcessing table.
        /// </summary>
        public bool HasAsmRProcessingChanged
        {
            get
            {
                foreach (DataRow dRow in myARProcessingTable.Rows)
                {
                    if (dRow.RowState != DataRowState.Unchanged)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Same test as HasPRProcessingChanged, applied to the AssemblyOrderRequestProcessing
        /// table.
        /// </summary>
        public bool HasAORProcessingChanged
        {
            get
            {
                foreach (DataRow dRow in myAORProcessingTable.Rows)
                {
                    if (dRow.RowState != DataRowState.Unchanged)
                        return true;
                }
                return false;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Requires ASMOrder to have at least one row. The header, detail,
        /// PurchaseRequestProcessing, AssemblyRequestProcessing and AssemblyOrderRequestProcessing
        /// tables must also exist, because the column additions below dereference them. Building a
        /// second instance over the same DataSet throws, because the relation name and the added
        /// columns already exist.
        /// </summary>
        internal AOProcessingEntities(DataSet ds, DBSetting dbSetting)
        {
            myData = ds;
            myDBSetting = dbSetting;
            myAOProcessing = ds.Tables[ASMORDERTABLENAME].Rows[0];
            myAsmOrderDtlTable = ds.Tables[ASMORDERDTLTABLENAME];
            myPRProcessingTable = ds.Tables[PRPROCESSINGTABLENAME];
            myARProcessingTable = ds.Tables[ARPROCESSINGTABLENAME];
            myAORProcessingTable = ds.Tables[AORPROCESSINGTABLENAME];
            myPRProcessingPOTable = ds.Tables[PRPROCESSINGPOTABLENAME];

            // This overload of Relations.Add also creates a unique constraint on the header DocKey
            // and a foreign key on the detail DocKey. Adding it fails if existing detail rows
            // point to a DocKey that no header row has.
            myData.Relations.Add("MasterDetail",
                myAOProcessing.Table.Columns["DocKey"],
                myAsmOrderDtlTable.Columns["DocKey"]);

            // Runs after the relation is created. The new columns start as DBNull and get values
            // only in ProcessStockStatus.
            AddStockStatusColumn();
        }

        /// <summary>
        /// Adds the same five stock columns to both the header table and the detail table, so
        /// StockStatus can fill either kind of row. It also adds a Summary column to three
        /// processing tables; ARProcessingEntity.Summary depends on that column. No Summary column
        /// is added to PurchaseRequestProcessingPO.
        /// </summary>
        private void AddStockStatusColumn()
        {
            myAOProcessing.Table.Columns.Add("SmallestUOM", typeof(string));
            myAOProcessing.Table.Columns.Add("StockStatus", typeof(string));
            myAOProcessing.Table.Columns.Add("StockStatusID", typeof(int));
            myAOProcessing.Table.Columns.Add("AvailableQty", typeof(decimal));
            myAOProcessing.Table.Columns.Add("OnHandQty", typeof(decimal));

            myAsmOrderDtlTable.Columns.Add("SmallestUOM", typeof(string));
            myAsmOrderDtlTable.Columns.Add("StockStatus", typeof(string));
            myAsmOrderDtlTable.Columns.Add("StockStatusID", typeof(int));
            myAsmOrderDtlTable.Columns.Add("AvailableQty", typeof(decimal));
            myAsmOrderDtlTable.Columns.Add("OnHandQty", typeof(decimal));

            myPRProcessingTable.Columns.Add("Summary", typeof(string));

            myARProcessingTable.Columns.Add("Summary", typeof(string));
            myAORProcessingTable.Columns.Add("Summary", typeof(string));

        }

        /// <summary>
        /// Fills the header first, then each detail line. The closing AcceptChanges covers the
        /// whole DataSet: it commits any pending edits in the processing tables too, clears deleted
        /// rows and resets Original values. After that, the Has*Changed flags and
        /// RejectDetailChanges no longer see those earlier edits.
        /// </summary>
        public void ProcessStockStatus(DataTable stockStatusTable)
        {
            StockStatus(myAOProcessing, stockStatusTable);

            foreach (DataRow dRow in myAsmOrderDtlTable.Rows)
            {
                StockStatus(dRow, stockStatusTable);
            }
            myData.AcceptChanges();
        }

        /// <summary>
        /// Rows.Find needs a primary key on stockStatusTable: (ItemCode, Location) when the table
        /// has a Location column, otherwise ItemCode alone. In the first case the row being filled
        /// must also have a Location column.
        /// </summary>
        private void StockStatus(DataRow row, DataTable stockStatusTable)
        {
            // Used only in the not-found branch, to get the item's base UOM.
            CYDETOR.TelroNex.Stock.StockHelper stockHelper = CYDETOR.TelroNex.Stock.StockHelper.Create(myDBSetting);

            DataRow foundRow;
            if (stockStatusTable.Columns.Contains("Location"))
                foundRow = stockStatusTable.Rows.Find(new object[] { row["ItemCode"], row["Location"] });
            else
                foundRow = stockStatusTable.Rows.Find(new object[] { row["ItemCode"] });

            // Groups the five writes into one edit, so row-change events and constraint checks run
            // once, at EndEdit.
            row.BeginEdit();
            if (foundRow != null)
            {
                row["SmallestUOM"] = foundRow["UOM"];
                row["StockStatus"] = foundRow["StockStatus"];
                // The numeric ID comes from parsing the status text through StockHelper, so it
                // always matches the text stored beside it.
                row["StockStatusID"] = (int)CYDETOR.TelroNex.Stock.StockHelper.StockLevelStatusStringToStockLevelStatus(foundRow["StockStatus"].ToString());
                // AvailableQty takes the source's AvailableQtyAfterCSGN column, not a column of
                // the same name. IsEnoughSubItemToAssembly compares against this value.
                row["AvailableQty"] = foundRow["AvailableQtyAfterCSGN"];
                row["OnHandQty"] = foundRow["OnHandQty"];
            }
            else
            {
                // An item missing from the stock table is treated as having no stock: status
                // "Backorder Level", ID 0 and both quantities 0. Any such detail with a positive
                // Rate therefore fails IsEnoughSubItemToAssembly whenever some quantity is
                // requested.
                row["SmallestUOM"] = stockHelper.GetBaseUOM(row["ItemCode"].ToString());
                row["StockStatus"] = "Backorder Level";
                row["StockStatusID"] = 0;
                row["AvailableQty"] = 0.0m;
                row["OnHandQty"] = 0.0m;
            }
            row.EndEdit();
        }
        #endregion

        /// <summary>
        /// Restores the last accepted state of three processing tables: added rows are dropped, and
        /// modified or deleted rows get their original values back. The AssemblyRequestProcessing,
        /// header and detail tables are not reverted here.
        /// </summary>
        public void RejectDetailChanges()
        {
            myAORProcessingTable.RejectChanges();
            myPRProcessingTable.RejectChanges();
            myPRProcessingPOTable.RejectChanges();
        }

        /// <summary>
        /// Searches on the detail table's primary key, so that table must have one. Returns null
        /// when the key is absent. Each call returns a new wrapper over the same shared DataRow.
        /// </summary>
        public AsmOrderDtlEntity GetDetail(long dtlKey)
        {
            DataRow drProcessing = myAsmOrderDtlTable.Rows.Find(dtlKey);
            if (drProcessing == null)
            {
                return null;
            }
            else
            {
                return new AsmOrderDtlEntity(drProcessing, myData, myDBSetting);
            }
        }

        /// <summary>
        /// Creates an AssemblyRequestProcessing row even though the local variable is named for the
        /// other table. It copies the header's item, location, batch, project and department, and
        /// sets RequestQty to the header's OutstandingQty. AsmDocKey is not assigned here;
        /// DeleteAsmRDetail refuses deletion once that column holds a value.
        /// </summary>
        public ARProcessingEntity NewAODetail()
        {
            DataRow drAORProcessing = ARProcessingTable.NewRow();
            drAORProcessing.BeginEdit();
            // Each call draws a new key from the database registry through DBRegistry.IncOne.
            drAORProcessing["DocKey"] = CYDETOR.Data.DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            drAORProcessing["AODocKey"] = myAOProcessing["DocKey"];
            drAORProcessing["ItemCode"] = myAOProcessing["ItemCode"];
            drAORProcessing["Description"] = myAOProcessing["Description"];
            drAORProcessing["Location"] = myAOProcessing["Location"];
            drAORProcessing["BatchNo"] = myAOProcessing["BatchNo"];
            drAORProcessing["ProjNo"] = myAOProcessing["ProjNo"];
            drAORProcessing["DeptNo"] = myAOProcessing["DeptNo"];
            drAORProcessing["RequestQty"] = myAOProcessing["OutstandingQty"];
            drAORProcessing["CreatedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            drAORProcessing["CreatedTimeStamp"] = DateTime.Now;
            drAORProcessing["LastModified"] = DateTime.Now;
            drAORProcessing["LastModifiedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            drAORProcessing["LastUpdate"] = 1;
            drAORProcessing.EndEdit();

            // The row joins the table in Added state, so HasAsmRProcessingChanged becomes true.
            // GetAsmRDetail finds rows by this same DocKey.
            ARProcessingTable.Rows.Add(drAORProcessing);

            return new ARProcessingEntity(drAORProcessing, myDBSetting);
        }
        /// <summary>
        /// Returns null when no row has the key. Otherwise it returns a new wrapper over the found
        /// row.
        /// </summary>
        public ARProcessingEntity GetAsmRDetail(long docKey)
        {
            DataRow drArProcessing = ARProcessingTable.Rows.Find(docKey);
            if (drArProcessing == null)
            {
                return null;
            }
            else
            {
                return new ARProcessingEntity(drArProcessing, myDBSetting);
            }
        }

        /// <summary>
        /// Does nothing when the key is not found. It throws when AsmDocKey is set. For an Added
        /// row, Delete removes the row at once; for any other row, it marks the row Deleted until
        /// changes are accepted.
        /// </summary>
        public void DeleteAsmRDetail(long docKey)
        {
            DataRow drArProcessing = ARProcessingTable.Rows.Find(docKey);
            if (drArProcessing != null)
            {
                if (drArProcessing["AsmDocKey"] != DBNull.Value)
                    throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteCauseUnderProcessing));
                drArProcessing.Delete();
            }
        }

        /// <summary>
        /// Sums RequestQty over all current AssemblyRequestProcessing rows. Every detail line then
        /// needs Rate × total ≤ AvailableQty. Example: requests of 3 and 2 give 5; a line with Rate
        /// 4 needs 20, so an AvailableQty of 18 returns false. It relies on ProcessStockStatus
        /// having filled AvailableQty.
        /// </summary>
        public bool IsEnoughSubItemToAssembly()
        {
            Decimal assemblyQty;

            assemblyQty = 0M;

            // Select() with no filter returns only current rows, so rows marked Deleted are left
            // out of the total, unlike the Rows loops in the Has*Changed properties.
            foreach (DataRow arRow in myARProcessingTable.Select())
            {
                assemblyQty += CYDETOR.Data.Convert.ToDecimal(arRow["RequestQty"]);
            }

            // With nothing requested there is nothing to check, so the method returns true even if
            // stock is zero.
            if (assemblyQty == 0M)
                return true;

            foreach (DataRow asmDtlRow in myAsmOrderDtlTable.Select())
            {
                if ((CYDETOR.Data.Convert.ToDecimal(asmDtlRow["Rate"]) * assemblyQty) > CYDETOR.Data.Convert.ToDecimal(asmDtlRow["AvailableQty"]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the total RequestQty of the non-deleted purchase-request rows minus the Qty of
        /// the given row. Example: requests of 6 and 4 against a Qty of 8 give 2; a negative result
        /// means less was requested than Qty. Rows of every detail line are summed, not only those
        /// whose FromDtlKey matches.
        /// </summary>
        public decimal GetTotalPRPOverRequestQty(DataRow rFocusAOProcessing)
        {
            decimal sum;

            sum = 0M;

            foreach (DataRow dRow in myPRProcessingTable.Select())
            {
                sum += CYDETOR.Data.Convert.ToDecimal(dRow["RequestQty"]);
            }

            return (sum - CYDETOR.Data.Convert.ToDecimal(rFocusAOProcessing["Qty"]));
        }
    }

    /// <summary>
    /// Wraps one detail row. Unlike AOProcessingEntities, it looks up each processing table by name
    /// from Data every time it is accessed, so assigning Data redirects all of those lookups.
    /// </summary>
    public class AsmOrderDtlEntity
    {
        #region Private Members
        DataRow myRow;
        DataSet myData;
        DBSetting myDBSetting;
        #endregion

        #region Constructors
        /// <summary>
        /// Created by AOProcessingEntities.GetDetail with the shared DataSet and settings.
        /// </summary>
        internal AsmOrderDtlEntity(DataRow row, DataSet data, DBSetting dbSetting)
        {
            myRow = row;
            myData = data;
            myDBSetting = dbSetting;
        }
        #endregion

        #region Public Properties
        public DataTable AsmOrderDtlTable
        {
            get
            {
                return myRow.Table;
            }
        }

        public DataSet Data
        {
            get
            {
                return myData;
            }
            set
            {
                myData = value;
            }
        }

        public DataTable AsmOrderTable
        {
            get
            {
                return this.Data.Tables["ASMOrder"];
            }
        }

        public DataTable PRProcessingTable
        {
            get
            {
                return this.Data.Tables["PurchaseRequestProcessing"];
            }
        }

        public DataTable PRProcessingPOTable
        {
            get
            {
                return this.Data.Tables["PurchaseRequestProcessingPO"];
            }
        }

        public DataTable AsmRProcessingTable
        {
            get
            {
                return this.Data.Tables["AssemblyRequestProcessing"];
            }
        }

        public DataTable AORProcessingTable
        {
            get
            {
                return this.Data.Tables["AssemblyOrderRequestProcessing"];
            }
        }

        public long DtlKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["DtlKey"]);
            }
        }

        public decimal TotalPurchaseRequestQty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(myRow["TotalPurchaseRequestQty"]);
            }
            set
            {
                myRow["TotalPurchaseRequestQty"] = value;
            }
        }

        public object OriginalTotalPurchaseRequestQty
        {
            get
            {
                return myRow["TotalPurchaseRequestQty", DataRowVersion.Original];
            }
        }

        public decimal TotalAssemblyOrderRequestQty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(myRow["TotalAssemblyOrderRequestQty"]);
            }
            set
            {
                myRow["TotalAssemblyOrderRequestQty"] = value;
            }
        }

        public object OriginalTotalAssemblyOrderRequestQty
        {
            get
            {
                return myRow["TotalAssemblyOrderRequestQty", DataRowVersion.Original];
            }
        }

        /// <summary>
        /// Uses the same 0, 1, other mapping as AssemblyStatus, over the OPStatus enum from
        /// SOProcessing.
        /// </summary>
        public CYDETOR.TelroNex.BusinessFlow.SOProcessing.OPStatus PurchaseStatus
        {
            get
            {
                if (CYDETOR.Data.Convert.ToInt16(myRow["PurchaseStatus"]) == 0)
                    return CYDETOR.TelroNex.BusinessFlow.SOProcessing.OPStatus.NotYetProcess;
                else if (CYDETOR.Data.Convert.ToInt16(myRow["PurchaseStatus"]) == 1)
                    return CYDETOR.TelroNex.BusinessFlow.SOProcessing.OPStatus.OrderProcessingRequested;
                else
                    return CYDETOR.TelroNex.BusinessFlow.SOProcessing.OPStatus.FinishOrderProcessing;
            }
            set
            {
                myRow["PurchaseStatus"] = CYDETOR.Data.Convert.ToInt16(value);
            }
        }

        public object OriginalPurchaseStatus
        {
            get
            {
                return myRow["PurchaseStatus", DataRowVersion.Original];
            }
        }

        /// <summary>
        /// Uses the same 0, 1, other mapping, over the AORPStatus enum.
        /// </summary>
        public CYDETOR.TelroNex.BusinessFlow.SOProcessing.AORPStatus AssemblyOrderStatus
        {
            get
            {
                if (CYDETOR.Data.Convert.ToInt16(myRow["AssemblyOrderStatus"]) == 0)
                    return CYDETOR.TelroNex.BusinessFlow.SOProcessing.AORPStatus.NotYetProcess;
                else if (CYDETOR.Data.Convert.ToInt16(myRow["AssemblyOrderStatus"]) == 1)
                    return CYDETOR.TelroNex.BusinessFlow.SOProcessing.AORPStatus.AssemblyOrderProcessingRequested;
                else
                    return CYDETOR.TelroNex.BusinessFlow.SOProcessing.AORPStatus.FinishAssemblyOrderProcessing;
            }
            set
            {
                myRow["AssemblyOrderStatus"] = CYDETOR.Data.Convert.ToInt16(value);
            }
        }

        public object OriginalAssemblyOrderStatus
        {
            get
            {
                return myRow["AssemblyOrderStatus", DataRowVersion.Original];
            }
        }

        public DateTime LastPRModified
        {
            get
            {
                return CYDETOR.Data.Convert.ToDateTime(myRow["LastPRModified"]);
            }
            set
            {
                // Stores only the date part; the time of day is dropped.
                myRow["LastPRModified"] = value.Date;
            }
        }

        public object OriginalLastPRModified
        {
            get
            {
                return myRow["LastPRModified", DataRowVersion.Original];
            }
        }

        public string LastPRModifiedUserID
        {
            get
            {
                return myRow["LastPRModifiedUserID"].ToString();
            }
            set
            {
                myRow["LastPRModifiedUserID"] = value;
            }
        }

        public object OriginalLastPRModifiedUserID
        {
            get
            {
                return myRow["LastPRModifiedUserID", DataRowVersion.Original];
            }
        }

        public DateTime LastAORPModified
        {
            get
            {
                return CYDETOR.Data.Convert.ToDateTime(myRow["LastAORPModified"]);
            }
            set
            {
                // Stores only the date part, as in LastPRModified.
                myRow["LastAORPModified"] = value.Date;
            }
        }

        public object OriginalLastAORPModified
        {
            get
            {
                return myRow["LastAORPModified", DataRowVersion.Original];
            }
        }

        public string LastAORPModifiedUserID
        {
            get
            {
                return myRow["LastAORPModifiedUserID"].ToString();
            }
            set
            {
                myRow["LastAORPModifiedUserID"] = value;
            }
        }

        public object OriginalLastAORPModifiedUserID
        {
            get
            {
                return myRow["LastAORPModifiedUserID", DataRowVersion.Original];
            }
        }
        #endregion

        /// <summary>
        /// Picks a creditor before creating the row: it takes the AccNo of the first row in the
        /// item's last-three-purchase history, falls back to QueryItemPriceSupplier when the
        /// history is empty, and stores DBNull when both come back empty. The new row links to this
        /// detail through FromDtlKey and FromDocKey, and copies the detail's Qty and SmallestUOM.
        /// </summary>
        public PRProcessingEntity NewPRDetail()
        {
            string strAccNo;

            CYDETOR.TelroNex.Invoicing.PriceHistory.LastThreePurchase l3p = 
            CYDETOR.TelroNex.Invoicing.PriceHistory.LastThreePurchase.Create(
                myDBSetting);

            l3p.Load(myRow["ItemCode"].ToString());

            // The history table's row order decides which purchase supplies the creditor.
            if (l3p.LastThreePurchaseTable.Rows.Count > 0)
            {
                strAccNo = l3p.LastThreePurchaseTable.Rows[0]["AccNo"].ToString();
            }
            else
            {
                strAccNo = QueryItemPriceSupplier(myRow["ItemCode"].ToString());
            }

            DataRow drPRProcessing = PRProcessingTable.NewRow();
            drPRProcessing.BeginEdit();
            drPRProcessing["DocKey"] = CYDETOR.Data.DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            drPRProcessing["FromDocType"] = "AO";
            drPRProcessing["FromDtlKey"] = myRow["DtlKey"];
            drPRProcessing["FromDocKey"] = myRow["DocKey"];
            drPRProcessing["ItemCode"] = myRow["ItemCode"];
            // An empty account number is stored as DBNull rather than as an empty string.
            drPRProcessing["CreditorCode"] = strAccNo.Length > 0 ? (object)strAccNo : DBNull.Value;
            drPRProcessing["Description"] = myRow["Description"];
            drPRProcessing["FurtherDescription"] = myRow["FurtherDescription"];
            drPRProcessing["Location"] = myRow["Location"];
            drPRProcessing["ProjNo"] = myRow["ProjNo"];
            drPRProcessing["DeptNo"] = myRow["DeptNo"];
            drPRProcessing["RequestQty"] = myRow["Qty"];
            // SmallestUOM is one of the columns filled by ProcessStockStatus, so before that call
            // this copies DBNull.
            drPRProcessing["RequestUOM"] = myRow["SmallestUOM"];
            // DeletePRDetail reads this flag through TextToBoolean to decide whether a row that is
            // no longer Added may still be deleted.
            drPRProcessing["IsAllowOPEdit"] = 'T';
            drPRProcessing["CreatedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            drPRProcessing["CreatedTimeStamp"] = DateTime.Now;
            drPRProcessing["LastModified"] = DateTime.Now;
            drPRProcessing["LastModifiedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            drPRProcessing["LastUpdate"] = 1;
            drPRProcessing.EndEdit();

            PRProcessingTable.Rows.Add(drPRProcessing);

            PRProcessingEntity aoRow = new PRProcessingEntity(drPRProcessing, myDBSetting);

            // Called only after the row has been added to the table and wrapped.
            aoRow.NewDetail();

            return aoRow;
        }
        /// <summary>
        /// Returns null when no purchase-request row has the key. Otherwise it returns a new
        /// wrapper over the found row.
        /// </summary>
        public PRProcessingEntity GetPRDetail(long docKey)
        {
            DataRow drPrProcessing = PRProcessingTable.Rows.Find(docKey);
            if (drPrProcessing == null)
            {
                return null;
            }
            else
            {
                return new PRProcessingEntity(drPrProcessing, myDBSetting);
            }
        }

        /// <summary>
        /// Does nothing when the key is absent. An Added row, or an older row whose IsAllowOPEdit
        /// is true, is deleted together with every PurchaseRequestProcessingPO row whose PRPKey
        /// equals docKey. Any other row raises BusinessFlowException.
        /// </summary>
        public void DeletePRDetail(long docKey)
        {
            DataRow drPrProcessing = PRProcessingTable.Rows.Find(docKey);
            if (drPrProcessing != null)
            {
                if (drPrProcessing.RowState == DataRowState.Added)
                {
                    // The purchase-request row is deleted before its PO rows are looked up. If
                    // none are found, the exception below is thrown with that deletion already
                    // applied.
                    drPrProcessing.Delete();
                    DataRow[] drPOArr = PRProcessingPOTable.Select("PRPKey = " + docKey);
                    if (drPOArr != null && drPOArr.Length > 0)
                    {
                        foreach (DataRow dRow in drPOArr)
                        {
                            dRow.Delete();
                        }
                    }
                    else
                        throw new Exception(Localizer.GetString(BusinessFlowStringId.ErrorMsg_MissingPurchaseRequestProcessingPORow));
                }
                else if (CYDETOR.Data.Convert.TextToBoolean(drPrProcessing["IsAllowOPEdit"]) == true)
                {
                    drPrProcessing.Delete();
                    // Same order as the Added branch: the main row is deleted first, then the PO
                    // rows are collected and deleted.
                    DataRow[] drPOArr = PRProcessingPOTable.Select("PRPKey = " + docKey);
                    if (drPOArr != null && drPOArr.Length > 0)
                    {
                        foreach (DataRow dRow in drPOArr)
                        {
                            dRow.Delete();
                        }
                    }
                    else
                        throw new Exception(Localizer.GetString(BusinessFlowStringId.ErrorMsg_MissingPurchaseRequestProcessingPORow));
                }
                else
                    throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteCauseUnderProcessing));
            }
        }

        /// <summary>
        /// Returns the AccNo of a price row for the item whose account also exists in Creditor, or
        /// an empty string when there is none. TOP 1 has no ORDER BY, so when several suppliers
        /// match, the database decides which one comes back.
        /// </summary>
        private string QueryItemPriceSupplier(string aItemCode)
        {
            string sql = "SELECT TOP 1 A.AccNo " +
                "FROM ItemPrice A " +
                "INNER JOIN Creditor B ON A.AccNo = B.AccNo " +
                "WHERE ItemCode = @ItemCode ";

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand cmd = new SqlCommand(sql, conn);
            // The item code is passed as a parameter, not spliced into the SQL text.
            cmd.Parameters.AddWithValue("@ItemCode", aItemCode);

            try
            {
                conn.Open();
                object objSupplier = cmd.ExecuteScalar();
                if (objSupplier != null)
                {
                    return objSupplier.ToString();
                }
                return String.Empty;
            }
            catch (SqlException err)
            {
                // Hands the error to DataError.HandleSqlException and rethrows it if that call
                // returns. The finally block still closes the connection.
                DataError.HandleSqlException(err);
                throw;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }

        /// <summary>
        /// Creates an AssemblyOrderRequestProcessing row linked to this detail, with RequestQty
        /// taken from the detail's Qty. AODocKey is left unassigned, which is the condition
        /// DeleteAORDetail checks before it allows deletion.
        /// </summary>
        public AORProcessingEntity NewAORDetail()
        {
            DataRow drAORProcessing = AORProcessingTable.NewRow();
            drAORProcessing.BeginEdit();
            drAORProcessing["DocKey"] = CYDETOR.Data.DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            drAORProcessing["FromDtlKey"] = myRow["DtlKey"];
            drAORProcessing["FromDocKey"] = myRow["DocKey"];
            drAORProcessing["FromDocType"] = "AO";
            drAORProcessing["ItemCode"] = myRow["ItemCode"];
            drAORProcessing["Description"] = myRow["Description"];
            drAORProcessing["FurtherDescription"] = myRow["FurtherDescription"];
            drAORProcessing["Location"] = myRow["Location"];
            drAORProcessing["ProjNo"] = myRow["ProjNo"];
            drAORProcessing["DeptNo"] = myRow["DeptNo"];
            drAORProcessing["RequestQty"] = myRow["Qty"];
            drAORProcessing["CreatedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            drAORProcessing["CreatedTimeStamp"] = DateTime.Now;
            drAORProcessing["LastModified"] = DateTime.Now;
            drAORProcessing["LastModifiedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            drAORProcessing["LastUpdate"] = 1;
            drAORProcessing.EndEdit();

            AORProcessingTable.Rows.Add(drAORProcessing);

            return new AORProcessingEntity(drAORProcessing, myDBSetting);
        }

        /// <summary>
        /// Returns null when the key is absent. Otherwise it returns a new wrapper over the found
        /// row.
        /// </summary>
        public AORProcessingEntity GetAORDetail(long docKey)
        {
            DataRow drAORProcessing = AORProcessingTable.Rows.Find(docKey);
            if (drAORProcessing == null)
            {
                return null;
            }
            else
            {
                return new AORProcessingEntity(drAORProcessing, myDBSetting);
            }
        }

        /// <summary>
        /// Does nothing when the key is absent. It throws BusinessFlowException once AODocKey holds
        /// a value. Otherwise it deletes the row; an Added row is removed outright.
        /// </summary>
        public void DeleteAORDetail(long docKey)
        {
            DataRow drAORProcessing = AORProcessingTable.Rows.Find(docKey);
            if (drAORProcessing != null)
            {
                if (drAORProcessing["AODocKey"] != DBNull.Value)
                    throw new BusinessFlowException(Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotDeleteCauseUnderProcessing));
                drAORProcessing.Delete();
            }
        }
    }

    /// <summary>
    /// Wraps a single AssemblyRequestProcessing row, and every property reads or writes that row
    /// directly. Its constructor is public, unlike the detail wrapper's.
    /// </summary>
    public class ARProcessingEntity
    {
        #region Private Members
        DataRow myRow;
        DBSetting myDBSetting;
        #endregion

        #region Public Properties
        public DataTable AsmRProcessingTable
        {
            get
            {
                return myRow.Table;
            }
        }

        /// <summary>
        /// Taken from the row's current table on each access rather than being stored.
        /// </summary>
        public DataSet Data
        {
            get
            {
                return AsmRProcessingTable.DataSet;
            }
        }

        #endregion

        #region Constructors
        public ARProcessingEntity(DataRow row,DBSetting dbSetting)
        {
            myRow = row;
            myDBSetting = dbSetting;
        }
        #endregion

        #region Public Properties
        public long DocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]);
            }
        }

        public long AODocKey
        {
            get
            {
                // Throws or converts as CYDETOR.Data.Convert does when AODocKey is DBNull.
                return CYDETOR.Data.Convert.ToInt64(myRow["AODocKey"]); 
            }
        }

        /// <summary>
        /// Assigning any value here makes DeleteAsmRDetail refuse to delete the row.
        /// </summary>
        public long AsmDocKey
        {
            get
            {
                return CYDETOR.Data.Convert.ToInt64(myRow["AsmDocKey"]);
            }
            set
            {
                myRow["AsmDocKey"] = value; 
            }
        }

        public string AsmDocNo
        {
            get
            {
                return myRow["AsmDocNo"].ToString();
            }
            set
            {
                myRow["AsmDocNo"] = value;
            }
        }

        public string ItemCode
        {
            get
            {
                return myRow["ItemCode"].ToString();
            }
            set
            {
                myRow["ItemCode"] = value;
            }
        }

        public string Description
        {
            get
            {
                return myRow["Description"].ToString();
            }
            set
            {
                myRow["Description"] = value; 
            }
        }

        public string Location
        {
            get
            {
                return myRow["Location"].ToString();
            }
            set
            {
                myRow["Location"] = value;
            }
        }

        public string BatchNo
        {
            get
            {
                return myRow["BatchNo"].ToString();
            }
            set
            {
                myRow["BatchNo"] = value;
            }
        }

        public string ProjNo
        {
            get
            {
                return myRow["ProjNo"].ToString();
            }
            set
            {
                myRow["ProjNo"] = value;
            }
        }

        public string DeptNo
        {
            get
            {
                return myRow["DeptNo"].ToString();
            }
            set
            {
                myRow["DeptNo"] = value;
            }
        }

        public decimal RequestQty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDecimal(myRow["RequestQty"]);
            }
            set
            {
                myRow["RequestQty"] = value;
            }
        }

        /// <summary>
        /// Reads the Summary column that AOProcessingEntities adds at construction. On a table
        /// without that column, access throws.
        /// </summary>
        public String Summary
        {
            get
            {
                return myRow["Summary"].ToString();
            }
            set
            {
                myRow["Summary"] = value;
            }
        }
        #endregion
    }
}

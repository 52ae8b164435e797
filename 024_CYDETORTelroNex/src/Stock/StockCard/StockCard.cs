/*
 * Builds a stock card report DataSet. Its Master table has one row per location, item, batch and
 * UOM with brought-forward and closing balances and costs. Its Detail table holds stock movements
 * with a running balance, SubDetail holds the extra FIFO layer lines, and ItemSerialNo holds
 * serial numbers. Create returns the SQL subclass, whose overrides of the virtual Query methods
 * fill the tables. Inquire stores the report options in fields those overrides read, runs
 * GetStockCards, links the tables with relations, aligns child key text with the parent and drops
 * zero-balance masters. Work tables are removed from the set once they have been merged or used.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;
using Setting = CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Stock.StockCard
{
    //Print Type
    public enum PrintType
    {
        Detail = 0,
        Summary
    }

    //Show UOM option
    public enum ShowUOMOption
    {
        /// <summary>
        /// Only NotMultiUOM is tested inside StockCard: any other value turns on the base-UOM
        /// conversion steps in ProcessDetailAndSubdetail and the per-UOM master fill-in in
        /// PostMasterProcess.
        /// </summary>
        NotMultiUOM = 0,
        SeparateUOM,
        ConvertToBase
    }

    //Print Batch option
    public enum PrintBatchOption
    {
        NotPrintBatch = 0,
        PrintBatch
    }

    /// <summary>
    /// Stock Card Function Class
    /// </summary>
    public class StockCard
    {
        #region  Internal Member

        /// <summary>
        /// Connection settings passed to Create, and also used for the general, decimal, module and
        /// document lookups.
        /// </summary>
        protected DBSetting myDBSetting = null;
        /// <summary>
        /// Rebuilt from scratch on each Inquire call and exposed through ResultDataSet; every
        /// processing step reads and writes its tables by name.
        /// </summary>
        protected DataSet myResultDataSet = null;
        /// <summary>
        /// The report inputs below are stored by Inquire so that the protected Query overrides can
        /// read them without parameters.
        /// </summary>
        protected DevExpress.XtraEditors.DateEdit myFromDate;
        protected DevExpress.XtraEditors.DateEdit myToDate;
        protected Filter myLocationFilter;
        protected Filter myItemFilter;
        protected Filter myGroupFilter;
        protected Filter myItemTypeFilter;
        /// <summary>
        /// Option flags copied from the Inquire arguments; IsIncludeZeroBalance decides whether
        /// zero-balance master rows are deleted at the end of Inquire.
        /// </summary>
        protected bool IsMergeSameCost = false;
        protected bool IsIncludeZeroBalance = false;
        protected bool IsIncludeNonTransactionItem = false;
        protected bool IsPrintActive = false;
        protected bool IsPrintInactive = false;
        /// <summary>
        /// Read from the consignment module switch on each Inquire; when true, the CSGN columns are
        /// computed and the MissingCSGN table is merged into Master and then removed.
        /// </summary>
        protected bool IsConsignmentEnable = false;
        /// <summary>
        /// Any value other than NotMultiUOM converts quantities to each item's base UOM; inside
        /// this class SeparateUOM and ConvertToBase take the same path.
        /// </summary>
        protected ShowUOMOption myUOMOption;
        protected PrintBatchOption myBatchOption;
        /// <summary>
        /// Set from the general SearchCommandTimeout setting on each Inquire, for use by the query
        /// overrides.
        /// </summary>
        protected int myCommandTimeOut;
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting = null;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting = null;

        /// <summary>
        /// Names of the tables left in ResultDataSet; CreateRelationship joins them by these names.
        /// </summary>
        public const string MASTERTABLE = "Master";
        public const string DETAILTABLE = "Detail";
        public const string ITEMSNTABLE = "ItemSerialNo";
        public const string SUBDETAILTABLE = "SubDetail";
        /// <summary>
        /// Work tables: MasterMissing and MissingCSGN are merged into Master in PostMasterProcess,
        /// and UOMRate gives the base UOM and rate for each location, item and batch.
        /// </summary>
        protected const string MASTERMISSINGTABLE = "MasterMissing";
        protected const string UOMRATETABLE = "UOMRate";
        protected const string MISSINGCSGNTABLE = "MissingCSGN";
        /// <summary>
        /// Snapshot of Master taken before the UOM merge, so CalculateUOMOptions can still see the
        /// brought-forward balance of each UOM; it is removed at the end of that method.
        /// </summary>
        private const string MASTERCOPYTABLE = "MasterCopy";

        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
        }
        #endregion

        #region  Constructor

        /// <summary>
        /// Protected, so instances come only from Create or from a subclass.
        /// </summary>
        protected StockCard()
        {
        }

        #endregion

        #region  Public Method

        /// <summary>
        /// This method is to create the right instance which call the relevant constructor 
        /// because we are support multiple databaseserver by using Factory Pattern 
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <returns></returns>
        public static StockCard Create(DBSetting dbSetting)
        {
            // Only DBServerType.SQL gets an instance, a StockCardSql; every other server type goes
            // to ThrowServerTypeNotSupportedException.
            StockCard result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new StockCardSql();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            // Settings are attached after construction because the constructor takes no arguments;
            // GeneralSetting later supplies the command timeout and DecimalSetting the quantity
            // rounding used in balance strings.
            result.myDBSetting = dbSetting;
            result.myGeneralSetting = Setting.GeneralSetting.GetOrCreate(dbSetting);
            result.myDecimalSetting = Setting.DecimalSetting.GetOrCreate(dbSetting);
            return result;
        }

        /// <summary>
        /// This method is to inquire stockcard information into Stock Card DataSet and for reuseable usage
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="locationFilter"></param>
        /// <param name="itemFilter"></param>
        /// <param name="groupFilter"></param>
        /// <param name="itemTypeFilter"></param>
        /// <param name="isMergeSameCost"></param>
        /// <param name="isPrintActive"></param>
        /// <param name="uomOption"></param>
        /// <param name="batchOption"></param>
        public void Inquire(DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit toDate,
            Filter locationFilter, Filter itemFilter, Filter groupFilter, Filter itemTypeFilter, bool isMergeSameCost, bool isPrintActive, bool isPrintInactive,
            ShowUOMOption uomOption, PrintBatchOption batchOption)
        {
            // Shorter form: it passes isIncludeZeroBalance true and isIncludeNonTransactionItem
            // false, so zero-balance master rows are kept and QueryUOMOptions is used rather than
            // the non-transaction query.
            Inquire(fromDate, toDate, locationFilter, itemFilter, groupFilter, itemTypeFilter, isMergeSameCost, isPrintActive, isPrintInactive, uomOption, batchOption, true, false);
        }

        /// <summary>
        /// This method is to inquire stockcard information into Stock Card DataSet and for reuseable usage
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="locationFilter"></param>
        /// <param name="itemFilter"></param>
        /// <param name="groupFilter"></param>
        /// <param name="itemTypeFilter"></param>
        /// <param name="isMergeSameCost"></param>
        /// <param name="isIncludeZeroBalance"></param>
        /// <param name="isIncludeNonTransactionItem"></param>
        /// <param name="isPrintActive"></param>
        /// <param name="uomOption"></param>
        /// <param name="batchOption"></param>
        public void Inquire(DevExpress.XtraEditors.DateEdit fromDate, DevExpress.XtraEditors.DateEdit toDate,
            Filter locationFilter, Filter itemFilter, Filter groupFilter, Filter itemTypeFilter, bool isMergeSameCost, bool isPrintActive, bool isPrintInactive,
            ShowUOMOption uomOption, PrintBatchOption batchOption,
            bool isIncludeZeroBalance, bool isIncludeNonTransactionItem)
        {
            // The arguments are kept in fields because GetStockCards and the Query overrides take
            // no parameters; each call overwrites the values of the previous call.
            myFromDate = fromDate;
            myToDate = toDate;
            myLocationFilter = locationFilter;
            myItemFilter = itemFilter;
            myGroupFilter = groupFilter;
            myItemTypeFilter = itemTypeFilter;
            IsMergeSameCost = isMergeSameCost;
            IsIncludeZeroBalance = isIncludeZeroBalance;
            IsIncludeNonTransactionItem = isIncludeNonTransactionItem;
            IsPrintActive = isPrintActive;
            IsPrintInactive = isPrintInactive;
            // Read again on every call, so a change to the consignment module takes effect on the
            // next inquiry.
            IsConsignmentEnable = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Consignment.Enable;
            myUOMOption = uomOption;
            myBatchOption = batchOption;

            //Get Command Timeout setting
            this.myCommandTimeOut = this.myGeneralSetting.SearchCommandTimeout;

            // A new DataSet on each call, so the ResultDataSet of an earlier call is replaced
            // rather than added to.
            myResultDataSet = new DataSet();

            // Fills and computes every table; relations can only be created afterwards, because
            // CreateRelationship needs Master, Detail, SubDetail and ItemSerialNo with their final
            // rows and columns.
            GetStockCards();

            // FixDifferenceCase walks these relations, so it has to follow CreateRelationship.
            CreateRelationship();
            FixDifferenceCase();

            // remove zero balance records in master
            if (!IsIncludeZeroBalance) // eventhough include non-transaction, still has to remove master with 0.00 balance
            {
                // Filters on BalanceQty, the closing quantity, not on the brought-forward Balance;
                // a row with Balance 5 and BalanceQty 0 is deleted.
                DataRow[] rowList = myResultDataSet.Tables[MASTERTABLE].Select("BalanceQty=0");
                foreach (DataRow dr in rowList)
                {
                    // Children are removed first. The ItemSerialNo relation has no constraints and
                    // so no cascading delete, and DeleteChildTable reaches it as well as Detail
                    // and SubDetail.
                    DeleteChildTable(dr);
                    dr.Delete();
                }
                // Commits the deletions so the rows leave the table instead of staying in the
                // Deleted state.
                myResultDataSet.Tables[MASTERTABLE].AcceptChanges();
            }
        }

        /// <summary>
        /// Recurses over every relation in which the row's table is the parent, deleting
        /// grandchildren before children. For a master row that means its Detail rows after their
        /// SubDetail rows, plus its ItemSerialNo rows. The deletions in each child table are
        /// committed once per relation.
        /// </summary>
        private void DeleteChildTable(DataRow r)
        {
            foreach (DataRelation dr in myResultDataSet.Tables[r.Table.TableName].ChildRelations)
            {
                foreach (DataRow cr in r.GetChildRows(dr.RelationName))
                {
                    // Recurses only when the child table has relations of its own; SubDetail and
                    // ItemSerialNo have none here, so the recursion stops at them.
                    if (myResultDataSet.Tables[dr.ChildTable.TableName].ChildRelations.Count > 0)
                        DeleteChildTable(cr);

                    cr.Delete();
                }
                myResultDataSet.Tables[dr.ChildTable.TableName].AcceptChanges();
            }
        }

        /// <summary>
        /// The order is fixed. Master and missing-master rows must exist before the detail step
        /// converts UOMs and merges masters, and balances are final only after
        /// ProcessDetailAndSubdetail, which CalculateMasterAverageCost needs.
        /// </summary>
        private void GetStockCards()
        {
            //Get Master Table and Master Missing Table
            ProcessMaster();

            //Get Detail Table
            ProcessDetailAndSubdetail();

            //postmaster: Calculate AverageCost in Master Table
            CalculateMasterAverageCost();

            // process the ItemSerialNo table
            QueryItemSNTable();
        }

        /// <summary>
        /// Adds expression columns that the DataTable recalculates by itself. The inner IIF
        /// replaces a zero divisor with 1 so the division never divides by zero, and the outer IIF
        /// returns 0 in that case: Balance 4 with TotalCost 20 gives 5, and Balance 0 gives 0.
        /// </summary>
        private void AddAverageCost()
        {
            DataColumn dataColumn;

            // in master table
            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "AverageBFCost";
            dataColumn.Expression = "IIF([Balance]<>0, TotalCost/(IIF([Balance]<>0,Balance,1)),0)";
            myResultDataSet.Tables[MASTERTABLE].Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "AverageBalanceCost";
            dataColumn.Expression = "IIF([BalanceQty]<>0, BalanceCost/(IIF([BalanceQty]<>0,BalanceQty,1)),0)";
            myResultDataSet.Tables[MASTERTABLE].Columns.Add(dataColumn);


            // in detail table
            dataColumn = new DataColumn();
            dataColumn.DataType = typeof(decimal);
            dataColumn.ColumnName = "AverageBalanceCost";
            dataColumn.Expression = "IIF([Balance]<>0, BalanceCost/(IIF([Balance]<>0,Balance,1)),0)";
            myResultDataSet.Tables[DETAILTABLE].Columns.Add(dataColumn);
        }

        /// <summary>
        /// With constraints on, the first relation puts a unique constraint on the four Master key
        /// columns and a foreign key on Detail. Add therefore fails if any Detail row has no Master
        /// row with the same location, item, batch and UOM, which is why the integrity steps in
        /// PostMasterProcess add the missing parents.
        /// </summary>
        private void CreateRelationship()
        {
            //Create Relationship between Master and Detail
            DataColumn[] parentKey = { myResultDataSet.Tables[MASTERTABLE].Columns["Location"], myResultDataSet.Tables[MASTERTABLE].Columns["ItemCode"],
                                       myResultDataSet.Tables[MASTERTABLE].Columns["BatchNo"], myResultDataSet.Tables[MASTERTABLE].Columns["UOM"] };
            DataColumn[] childKey = { myResultDataSet.Tables[DETAILTABLE].Columns["Location"], myResultDataSet.Tables[DETAILTABLE].Columns["ItemCode"],
                                       myResultDataSet.Tables[DETAILTABLE].Columns["BatchNo"], myResultDataSet.Tables[DETAILTABLE].Columns["UOM"] };

            myResultDataSet.Relations.Add("MasterDetailRelation", parentKey, childKey);

            // This join ignores UOM, so every master row with that item, batch and location links
            // to the same serial rows.
            DataColumn[] parentKey2 = { myResultDataSet.Tables[MASTERTABLE].Columns["ItemCode"], myResultDataSet.Tables[MASTERTABLE].Columns["BatchNo"], myResultDataSet.Tables[MASTERTABLE].Columns["Location"] };
            DataColumn[] childKey2 = { myResultDataSet.Tables[ITEMSNTABLE].Columns["ItemCode"], myResultDataSet.Tables[ITEMSNTABLE].Columns["BatchNo"], myResultDataSet.Tables[ITEMSNTABLE].Columns["Location"] };
            // Without constraints, serial rows need no parent row, and deleting a master row does
            // not cascade to them.
            myResultDataSet.Relations.Add("MasterItemSNRelation", parentKey2, childKey2, false); // add constraint false so that no need key in itemsn table


            //Create Relationship between detail and subdetail
            DataColumn parentKey3 = myResultDataSet.Tables[DETAILTABLE].Columns["StockDTLKey"];
            // Each SubDetail row moved out of Detail in CalculateStockCards must find a Detail row
            // with its StockDTLKey, or this Add fails; CreateDetailTablePrimaryKey has already
            // made StockDTLKey unique.
            DataColumn childKey3 = myResultDataSet.Tables[SUBDETAILTABLE].Columns["StockDTLKey"];

            myResultDataSet.Relations.Add("DetailSubdetailRelation", parentKey3, childKey3);
        }

        /// <summary>
        /// Child rows are reached through the relations, whose key comparison can match text that
        /// differs from the parent's, for example in letter case when the DataSet compares
        /// case-insensitively. Each differing key field is overwritten with the master's text so
        /// that later exact comparisons and filters agree. Detail rows get all four key fields, and
        /// ItemSerialNo rows get the three they are joined on.
        /// </summary>
        private void FixDifferenceCase()
        {
            string preItemCode, preBatchNo, preLocation, preUOM;
            for (int i = 0; i < myResultDataSet.Tables[MASTERTABLE].Rows.Count; i++)
            {
                DataRow masterRow = myResultDataSet.Tables[MASTERTABLE].Rows[i];
                preItemCode = masterRow["ItemCode"].ToString();
                preUOM = masterRow["UOM"].ToString();
                preLocation = masterRow["Location"].ToString();
                preBatchNo = masterRow["BatchNo"].ToString();

                //detail-table
                DataRow[] detailRows = masterRow.GetChildRows("MasterDetailRelation");
                for (int j = 0; j < detailRows.Length; j++)
                {
                    // BeginEdit and EndEdit group up to four writes into one edit, so the row's
                    // constraints are checked once, at EndEdit.
                    detailRows[j].BeginEdit();
                    if (string.Compare(detailRows[j]["ItemCode"].ToString(), preItemCode) != 0)
                        detailRows[j]["ItemCode"] = preItemCode;
                    if (string.Compare(detailRows[j]["UOM"].ToString(), preUOM) != 0)
                        detailRows[j]["UOM"] = preUOM;
                    if (string.Compare(detailRows[j]["Location"].ToString(), preLocation) != 0)
                        detailRows[j]["Location"] = preLocation;
                    if (string.Compare(detailRows[j]["BatchNo"].ToString(), preBatchNo) != 0)
                        detailRows[j]["BatchNo"] = preBatchNo;
                    detailRows[j].EndEdit();
                }

                //itemsn
                DataRow[] itemsnRows = masterRow.GetChildRows("MasterItemSNRelation");
                for (int j = 0; j < itemsnRows.Length; j++)
                {
                    itemsnRows[j].BeginEdit();
                    if (string.Compare(itemsnRows[j]["ItemCode"].ToString(), preItemCode) != 0)
                        itemsnRows[j]["ItemCode"] = preItemCode;
                    if (string.Compare(itemsnRows[j]["BatchNo"].ToString(), preBatchNo) != 0)
                        itemsnRows[j]["BatchNo"] = preBatchNo;
                    if (string.Compare(itemsnRows[j]["Location"].ToString(), preLocation) != 0)
                        itemsnRows[j]["Location"] = preLocation;
                    itemsnRows[j].EndEdit();
                }
            }
        }

        /// <summary>
        /// Builds a detached column with no default value; the caller adds it to a table.
        /// </summary>
        private DataColumn AddColumn(string columnName, string columnType, bool allowDBNull, string tableName)
        {
            return AddColumn(columnName, columnType, allowDBNull, null, tableName);
        }

        private DataColumn AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, string tableName)
        {
            DataColumn result = new DataColumn();
            // columnType must be a type name that Type.GetType can resolve, such as
            // "System.Decimal".
            result.DataType = System.Type.GetType(columnType);
            result.AllowDBNull = allowDBNull;
            // With a null defaultValue the column keeps its default of DBNull.
            if (defaultValue != null)
                result.DefaultValue = defaultValue;
            result.Caption = columnName;
            result.ColumnName = columnName;
            return result;
        }

        #endregion

        #region  Process Master Table for All Report

        /// <summary>
        /// Only fetches and shapes the master-side tables. Merging MasterMissing and MissingCSGN
        /// into Master waits until PostMasterProcess, because that merge checks against Detail rows
        /// that are not loaded yet.
        /// </summary>
        private void ProcessMaster()
        {
            //To get all Master Entry Records
            QueryMasterTable();

            //To get all Master Missing in Master Entry but exists in Detail
            QueryMissingMasterTable();

            QueryMissingCSGN();

            // The average columns are added after the query, so the subclass fills Master without
            // them; their 0 default is the value CalculateMasterAverageCost leaves for zero
            // balances.
            AddMasterColumn();
        }

        /// <summary>
        /// Runs at the start of CalculateStockCards, so every Detail group can find its master row
        /// with Rows.Find. Missing masters are merged first, then the per-UOM fill-in for multi-UOM
        /// reports, then the consignment-only masters.
        /// </summary>
        private void PostMasterProcess()
        {
            MasterTableIntegrity();

            if (myUOMOption != ShowUOMOption.NotMultiUOM)
                NotMultiUOMMasterTableIntegrity();

            if (IsConsignmentEnable)
                MasterTableCSGNIntegrity();

            // remove MasterMissing table from dataset
            DataTable masterMissingTable = myResultDataSet.Tables[MASTERMISSINGTABLE];
            // The work tables are no longer needed after the merges, so they are removed and are
            // not part of ResultDataSet.
            myResultDataSet.Tables.Remove(MASTERMISSINGTABLE);

            if (IsConsignmentEnable)
            {
                DataTable missingCSGNTable = myResultDataSet.Tables[MISSINGCSGNTABLE];
                myResultDataSet.Tables.Remove(MISSINGCSGNTABLE);
            }
        }

        private void AddMasterColumn()
        {
            DataColumn[] columns = new DataColumn[3];
            int i = 0;
            columns[i++] = AddColumn("AverageBFCost", "System.Decimal", true, 0.0m, MASTERTABLE); // mark, this shud be 0.0 or else wrong cal
            columns[i++] = AddColumn("AverageBalanceCost", "System.Decimal", true, 0.0m, MASTERTABLE); // mark, this shud be 0.0 or else wrong cal
            myResultDataSet.Tables[MASTERTABLE].Columns.AddRange(columns);
        }

        /// <summary>
        /// Runs after CalculateStockCards has written BalanceQty and BalanceCost. AverageBFCost is
        /// TotalCost over the brought-forward Balance, and AverageBalanceCost is BalanceCost over
        /// BalanceQty. Each one stays at the column's 0 default when its divisor is zero. Both
        /// quantities are rounded to 15 decimals first, so a remainder below that scale counts as
        /// zero.
        /// </summary>
        private void CalculateMasterAverageCost()
        {
            for (int i = 0; i < myResultDataSet.Tables[MASTERTABLE].Rows.Count; i++)
            {
                decimal balance = decimal.Round(Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["Balance"]), 15);
                decimal balanceQty = decimal.Round(Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["BalanceQty"]), 15);
                // Example: TotalCost 50 with Balance 10 gives AverageBFCost 5.
                if (balance != 0)
                    myResultDataSet.Tables[MASTERTABLE].Rows[i]["AverageBFCost"] = Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["TotalCost"]) / balance;
                if (balanceQty != 0)
                    myResultDataSet.Tables[MASTERTABLE].Rows[i]["AverageBalanceCost"] = Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["BalanceCost"]) / balanceQty;

                // The consignment values use AverageBalanceCost, so they are computed after it for
                // the same row. Example: BalanceQty 12, BalanceCost 60 and CSGNBalQty 3 give an
                // average of 5, BalQtyAfterCSGN 9, CSGNCost 15 and BalCostAfterCSGN 45.
                if (IsConsignmentEnable)
                {
                    myResultDataSet.Tables[MASTERTABLE].Rows[i]["BalQtyAfterCSGN"] =
                        Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["BalanceQty"]) - Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["CSGNBalQty"]);

                    myResultDataSet.Tables[MASTERTABLE].Rows[i]["CSGNCost"] =
                        Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["AverageBalanceCost"]) * Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["CSGNBalQty"]);

                    myResultDataSet.Tables[MASTERTABLE].Rows[i]["BalCostAfterCSGN"] =
                        Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["BalanceCost"]) - Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[i]["CSGNCost"]);

                }
            }

        }

        /// <summary>
        /// Imports a MasterMissing row only when Master lacks its four-part key and Detail has
        /// movements under that key. Rows.Contains relies on Master's primary key being Location,
        /// ItemCode, BatchNo, UOM in that order. Because this runs after the UOM conversion, Detail
        /// UOMs are already base UOMs in multi-UOM reports.
        /// </summary>
        private void MasterTableIntegrity()
        {
            //Move records in master missing table to master table
            for (int i = 0; i < myResultDataSet.Tables[MASTERMISSINGTABLE].Rows.Count; i++)
            {
                if (!myResultDataSet.Tables[MASTERTABLE].Rows.Contains(new object[] {   myResultDataSet.Tables[MASTERMISSINGTABLE].Rows[i]["Location"],
                                                                                        myResultDataSet.Tables[MASTERMISSINGTABLE].Rows[i]["ItemCode"],
                                                                                        myResultDataSet.Tables[MASTERMISSINGTABLE].Rows[i]["BatchNo"],
                                                                                        myResultDataSet.Tables[MASTERMISSINGTABLE].Rows[i]["UOM"] }))
                {
                    // Each value goes through ToSingleQuoteString before being placed between
                    // quotes, so a code that contains a quote does not break the filter
                    // expression.
                    if (myResultDataSet.Tables[DETAILTABLE].Select("Location = '" + StringHelper.ToSingleQuoteString(myResultDataSet.Tables[MASTERMISSINGTABLE].Rows[i]["Location"].ToString()) + "'" +
                                                                    " AND ItemCode = '" + StringHelper.ToSingleQuoteString(myResultDataSet.Tables[MASTERMISSINGTABLE].Rows[i]["ItemCode"].ToString()) + "'" +
                                                                    " AND BatchNo = '" + StringHelper.ToSingleQuoteString(myResultDataSet.Tables[MASTERMISSINGTABLE].Rows[i]["BatchNo"].ToString()) + "'" +
                                                                    " AND uom = '" + StringHelper.ToSingleQuoteString(myResultDataSet.Tables[MASTERMISSINGTABLE].Rows[i]["UOM"].ToString()) + "'").Length > 0)
                    {
                        myResultDataSet.Tables[MASTERTABLE].ImportRow(myResultDataSet.Tables[MASTERMISSINGTABLE].Rows[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Consignment-only balances: a MissingCSGN row is imported whenever Master has no row with
        /// its key, whether or not Detail has any movements for it.
        /// </summary>
        private void MasterTableCSGNIntegrity()
        {
            //Move records in Missing CSGN table to master table
            for (int i = 0; i < myResultDataSet.Tables[MISSINGCSGNTABLE].Rows.Count; i++)
            {
                if (myResultDataSet.Tables[MASTERTABLE].Rows.Find(new object[]{myResultDataSet.Tables[MISSINGCSGNTABLE].Rows[i]["Location"],
                                                                myResultDataSet.Tables[MISSINGCSGNTABLE].Rows[i]["ItemCode"],
                                                                myResultDataSet.Tables[MISSINGCSGNTABLE].Rows[i]["BatchNo"],
                                                                myResultDataSet.Tables[MISSINGCSGNTABLE].Rows[i]["UOM"] }) == null)
                {
                    myResultDataSet.Tables[MASTERTABLE].ImportRow(myResultDataSet.Tables[MISSINGCSGNTABLE].Rows[i]);
                }

            }

        }

        /// <summary>
        /// Runs only for multi-UOM reports. It switches Master's primary key to three columns so
        /// that a location, item and batch can be looked up regardless of UOM; this requires at
        /// most one master row for each such triple at this point. It then restores the four-column
        /// key that CalculateStockCards and the relations use.
        /// </summary>
        private void NotMultiUOMMasterTableIntegrity()
        {
            DataColumn[] keys = { myResultDataSet.Tables[MASTERTABLE].Columns["Location"], myResultDataSet.Tables[MASTERTABLE].Columns["ItemCode"],
                                myResultDataSet.Tables[MASTERTABLE].Columns["BatchNo"]};
            myResultDataSet.Tables[MASTERTABLE].PrimaryKey = keys;
            string itemCode = string.Empty, location = string.Empty, batchNo = string.Empty;

            // Detail rows must be grouped by location, item and batch; only the first row of each
            // group triggers a lookup, with codes compared case-insensitively and trailing spaces
            // ignored.
            for (int j = 0; j < myResultDataSet.Tables[DETAILTABLE].Rows.Count; j++)
            {
                if (string.Compare(itemCode.TrimEnd(), myResultDataSet.Tables[DETAILTABLE].Rows[j]["ItemCode"].ToString().TrimEnd(), true) != 0 ||
                    string.Compare(location.TrimEnd(), myResultDataSet.Tables[DETAILTABLE].Rows[j]["Location"].ToString().TrimEnd(), true) != 0 ||
                    string.Compare(batchNo.TrimEnd(), myResultDataSet.Tables[DETAILTABLE].Rows[j]["BatchNo"].ToString().TrimEnd(), true) != 0)
                {
                    itemCode = myResultDataSet.Tables[DETAILTABLE].Rows[j]["ItemCode"].ToString();
                    location = myResultDataSet.Tables[DETAILTABLE].Rows[j]["Location"].ToString();
                    batchNo = myResultDataSet.Tables[DETAILTABLE].Rows[j]["BatchNo"].ToString();

                    // For a triple with no master row, a zero-balance master row is created in the
                    // Detail row's UOM. Example: Detail has movements for item A at L1 but Master
                    // has no row, so a row with Balance 0 and TotalCost 0 is added. Its
                    // descriptive fields come from the first MasterMissing match, which must exist
                    // or masterMissingRow[0] throws.
                    if (!myResultDataSet.Tables[MASTERTABLE].Rows.Contains(new object[] { location, itemCode, batchNo }))
                    {
                        DataRow[] masterMissingRow = myResultDataSet.Tables[MASTERMISSINGTABLE].Select("Location = '" + StringHelper.ToSingleQuoteString(location) + "'" +
                                                                                                        " AND ItemCode = '" + StringHelper.ToSingleQuoteString(itemCode) + "'" +
                                                                                                        " AND BatchNo = '" + StringHelper.ToSingleQuoteString(batchNo) + "'");

                        DataRow masterRow = myResultDataSet.Tables[MASTERTABLE].NewRow();
                        masterRow.BeginEdit();
                        masterRow["ItemCode"] = itemCode;
                        masterRow["Location"] = location;
                        masterRow["BatchNo"] = batchNo;
                        masterRow["ExpiryDate"] = masterMissingRow[0]["ExpiryDate"];
                        masterRow["ItemBatchDescription"] = masterMissingRow[0]["ItemBatchDescription"];
                        masterRow["UOM"] = myResultDataSet.Tables[DETAILTABLE].Rows[j]["UOM"].ToString();
                        masterRow["Balance"] = 0.0m;
                        masterRow["TotalCost"] = 0.0m;
                        masterRow["ItemGroup"] = masterMissingRow[0]["ItemGroup"];
                        masterRow["ItemType"] = masterMissingRow[0]["ItemType"];
                        masterRow["Description"] = masterMissingRow[0]["Description"];
                        masterRow["Desc2"] = masterMissingRow[0]["Desc2"];
                        masterRow["CostingMethod"] = masterMissingRow[0]["CostingMethod"];
                        masterRow["CostingMethodString"] = masterMissingRow[0]["CostingMethodString"];

                        //Initialize Consignment data
                        if (IsConsignmentEnable)
                        {
                            masterRow["CSGNBalQty"] = masterMissingRow[0]["CSGNBalQty"];
                            masterRow["BalQtyAfterCSGN"] = masterMissingRow[0]["BalQtyAfterCSGN"];
                            masterRow["CSGNCost"] = masterMissingRow[0]["CSGNCost"];
                            masterRow["BalCostAfterCSGN"] = masterMissingRow[0]["BalCostAfterCSGN"];
                        }

                        masterRow.EndEdit();

                        myResultDataSet.Tables[MASTERTABLE].Rows.Add(masterRow);
                    }
                }
            }


            DataColumn[] newKeys = { myResultDataSet.Tables[MASTERTABLE].Columns["Location"], myResultDataSet.Tables[MASTERTABLE].Columns["ItemCode"],
                                myResultDataSet.Tables[MASTERTABLE].Columns["BatchNo"], myResultDataSet.Tables[MASTERTABLE].Columns["UOM"]};
            myResultDataSet.Tables[MASTERTABLE].PrimaryKey = newKeys;
        }

        #endregion

        #region  Process Detail Table for All Report

        /// <summary>
        /// Loads Detail and prepares its columns and the SubDetail table before any step writes to
        /// them. For multi-UOM reports the master rows are folded into the base UOM first, because
        /// CalculateUOMOptions reads the MasterCopy that CalculateMasterUOMOption creates.
        /// CalculateStockCards then computes running balances in the single base UOM of each group.
        /// StockDTLKey becomes the key only after the FIFO follow-up rows have left Detail.
        /// </summary>
        private void ProcessDetailAndSubdetail()
        {
            //To get Detail Record
            QueryDetailTable();

            AddDetailColumns();

            CreateSubdetailTable();


            if (myUOMOption != ShowUOMOption.NotMultiUOM)
            {

                // Which query fills UOMRate depends on whether items without transactions are
                // included.
                if (IsIncludeNonTransactionItem)
                    QueryUOMNonTransactionOptions();
                else
                    QueryUOMOptions();

                CalculateMasterUOMOption();

                CalculateUOMOptions();
            }

            CalculateStockCards();

            CreateDetailTablePrimaryKey();

            FillDocumentInfo();
        }

        /// <summary>
        /// No code in this class writes DocNo, Description, RefDocNo or SerialNoList. Balance,
        /// BalanceCost, InQty, OutQty and AverageBalanceCost are filled by CalculateStockCards, and
        /// BalanceString by CalculateUOMOptions. Only AverageBalanceCost has a default, 0, which
        /// stays when the running balance is zero.
        /// </summary>
        private void AddDetailColumns()
        {
            DataColumn[] columns = new DataColumn[10];
            int i = 0;
            columns[i++] = AddColumn("DocNo", "System.String", true, DETAILTABLE);
            columns[i++] = AddColumn("InQty", "System.Decimal", true, DETAILTABLE);
            columns[i++] = AddColumn("OutQty", "System.Decimal", true, DETAILTABLE);
            columns[i++] = AddColumn("Balance", "System.Decimal", true, DETAILTABLE);
            columns[i++] = AddColumn("BalanceString", "System.String", true, DETAILTABLE);
            columns[i++] = AddColumn("BalanceCost", "System.Decimal", true, DETAILTABLE);
            columns[i++] = AddColumn("AverageBalanceCost", "System.Decimal", true, 0.0m, DETAILTABLE);
            columns[i++] = AddColumn("Description", "System.String", true, DETAILTABLE);
            columns[i++] = AddColumn("RefDocNo", "System.String", true, DETAILTABLE);
            columns[i++] = AddColumn("SerialNoList", "System.String", true, DETAILTABLE); // multiple SN added

            myResultDataSet.Tables[DETAILTABLE].Columns.AddRange(columns);            
        }

        /// <summary>
        /// Clone copies Detail's schema, including the columns just added, but no rows. It must run
        /// after AddDetailColumns so that ImportRow in CalculateStockCards finds every column.
        /// </summary>
        private void CreateSubdetailTable()
        {
            myResultDataSet.Tables[DETAILTABLE].DefaultView.Sort = "DocKey";

            DataTable subDetailTable = myResultDataSet.Tables[DETAILTABLE].Clone();
            subDetailTable.TableName = SUBDETAILTABLE;
            myResultDataSet.Tables.Add(subDetailTable);
        }

        /// <summary>
        /// Walks Detail in order and treats each run of rows with the same item, UOM, location and
        /// batch as one group, compared case-insensitively with trailing spaces ignored, so Detail
        /// must arrive sorted that way. Each group starts from its master's brought-forward Balance
        /// and TotalCost and adds each movement's Qty, and its TotalCost minus AdjustedCost.
        /// Example: starting at 10 and 50, Qty 5 at cost 30 gives 15 and 80, then Qty -3 at cost
        /// -16 gives 12 and 64, with AverageBalanceCost 5.333 both times.
        /// </summary>
        private void CalculateStockCards()
        {
            // Master rows missing for any Detail group are added first, so the Rows.Find below can
            // succeed.
            PostMasterProcess();

            string preItemCode = string.Empty, preUOM = string.Empty, preLocation = string.Empty, preBatchNo = string.Empty;
            decimal balance = 0.0m, balanceCost = 0.0m;

            DataRow masterRow = null;

            for (int j = 0; j < myResultDataSet.Tables[DETAILTABLE].Rows.Count; j++)
            {
                if (string.Compare(preItemCode.TrimEnd(), myResultDataSet.Tables[DETAILTABLE].Rows[j]["ItemCode"].ToString().TrimEnd(), true) != 0 ||
                    string.Compare(preUOM.TrimEnd(), myResultDataSet.Tables[DETAILTABLE].Rows[j]["UOM"].ToString().TrimEnd(), true) != 0 ||
                    string.Compare(preLocation.TrimEnd(), myResultDataSet.Tables[DETAILTABLE].Rows[j]["Location"].ToString().TrimEnd(), true) != 0 ||
                    string.Compare(preBatchNo.TrimEnd(), myResultDataSet.Tables[DETAILTABLE].Rows[j]["BatchNo"].ToString().TrimEnd(), true) != 0)
                {

                    // When the group changes, the final running values of the previous group go
                    // into its master row; the first row has no previous group.
                    if (j != 0)
                    {
                        masterRow.BeginEdit();
                        masterRow["BalanceQty"] = balance;
                        masterRow["BalanceCost"] = balanceCost;
                        masterRow.EndEdit();
                    }


                    preItemCode = myResultDataSet.Tables[DETAILTABLE].Rows[j]["ItemCode"].ToString();
                    preUOM = myResultDataSet.Tables[DETAILTABLE].Rows[j]["UOM"].ToString();
                    preLocation = myResultDataSet.Tables[DETAILTABLE].Rows[j]["Location"].ToString();
                    preBatchNo = myResultDataSet.Tables[DETAILTABLE].Rows[j]["BatchNo"].ToString();

                    // Find uses Master's four-column key in the order Location, ItemCode, BatchNo,
                    // UOM; when no master row exists the group starts from zero.
                    masterRow = myResultDataSet.Tables[MASTERTABLE].Rows.Find(new object[] { preLocation, preItemCode, preBatchNo, preUOM });
                    if (masterRow != null)
                    {
                        balance = decimal.Round(Convert.ToDecimal(masterRow["Balance"]), 15);
                        balanceCost = Convert.ToDecimal(masterRow["TotalCost"]);
                    }
                    else
                    {
                        balance = 0.0m;
                        balanceCost = 0.0m;
                    }
                }


                // Rows with no FIFOSeq or with FIFOSeq 1 are the movement lines; higher sequences
                // are further FIFO cost layers and are moved to SubDetail.
                if (myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOSeq"] == DBNull.Value || Convert.ToInt32(myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOSeq"]) == 1)
                {
                    // The balance uses the row's full Qty, read before the FIFOQty replacement
                    // below.
                    decimal _qty = decimal.Round(Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["Qty"]), 15);
                    decimal _cost = Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["TotalCost"]);
                    decimal _adjustCost = Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["AdjustedCost"]);
                    balance += _qty;
                    balanceCost += (_cost - _adjustCost);

                    myResultDataSet.Tables[DETAILTABLE].Rows[j].BeginEdit();
                    myResultDataSet.Tables[DETAILTABLE].Rows[j]["Balance"] = balance;
                    myResultDataSet.Tables[DETAILTABLE].Rows[j]["BalanceCost"] = balanceCost;

                    if (balance != 0)
                        myResultDataSet.Tables[DETAILTABLE].Rows[j]["AverageBalanceCost"] = balanceCost / balance;

                    // For a FIFO line the displayed Qty and Cost become the first layer's FIFOQty
                    // and FIFOCost; the running balance has already used the full quantity.
                    if (myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOSeq"] != DBNull.Value)
                    {
                        myResultDataSet.Tables[DETAILTABLE].Rows[j]["Qty"] = myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOQty"];
                        myResultDataSet.Tables[DETAILTABLE].Rows[j]["Cost"] = myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOCost"];
                    }

                    // A zero quantity counts as In, and Out keeps its negative sign, so Qty -3
                    // stores OutQty -3.
                    if (_qty >= 0)
                        myResultDataSet.Tables[DETAILTABLE].Rows[j]["InQty"] = _qty;
                    else
                        myResultDataSet.Tables[DETAILTABLE].Rows[j]["OutQty"] = _qty;

                    myResultDataSet.Tables[DETAILTABLE].Rows[j].EndEdit();
                }
                else
                {
                    // ImportRow copies the row into SubDetail before Delete marks it; the deletion
                    // is committed by AcceptChanges after the loop.
                    myResultDataSet.Tables[SUBDETAILTABLE].ImportRow(myResultDataSet.Tables[DETAILTABLE].Rows[j]);
                    myResultDataSet.Tables[DETAILTABLE].Rows[j].Delete();
                }

                // Update last balance into master - specially for the last record in the table
                if (j == myResultDataSet.Tables[DETAILTABLE].Rows.Count - 1)
                {
                    masterRow.BeginEdit();
                    masterRow["BalanceQty"] = balance;
                    masterRow["BalanceCost"] = balanceCost;
                    masterRow.EndEdit();
                }
            }
            myResultDataSet.Tables[DETAILTABLE].AcceptChanges();
        }

        /// <summary>
        /// StockDTLKey must be unique across the remaining Detail rows, because
        /// DetailSubdetailRelation joins on it.
        /// </summary>
        protected void CreateDetailTablePrimaryKey()
        {
            DataColumn[] keys = { myResultDataSet.Tables[DETAILTABLE].Columns["StockDTLKey"] };
            myResultDataSet.Tables[DETAILTABLE].PrimaryKey = keys;
        }


        /// <summary>
        /// Runs last in the detail step, after the FIFO rows have been moved and the key has been
        /// set, so it sees only the final Detail rows.
        /// </summary>
        private void FillDocumentInfo()
        {
            CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
            document.FillStockCardDocumentInfo(myResultDataSet.Tables[DETAILTABLE]);
        }

        #endregion

        #region  Process UOM in Detail Table for Stock Card Listing, Stock Active Item and Stock Min Stock Level

        /// <summary>
        /// Joins every UOM bucket into one text through the default view, which
        /// CreateBalanceStringTable sorts by Rate descending, so larger units come first. With BOX
        /// at rate 12, qty 2, and PCS at rate 1, qty 5, the BOX part comes before the PCS part,
        /// joined by ", ". Each quantity goes through RoundQuantity with the UOM right after it,
        /// and an empty table gives an empty string.
        /// </summary>
        private string GetBalanceString(DataTable myTable)
        {
            string result = string.Empty;
            for (int i = 0; i < myTable.DefaultView.Count; i++)
            {
                if (i == 0)
                    result = myDecimalSetting.RoundQuantity(myTable.DefaultView[i]["Qty"]).ToString() + myTable.DefaultView[i]["UOM"];
                else
                    result = result + ", " + myDecimalSetting.RoundQuantity(myTable.DefaultView[i]["Qty"]) + myTable.DefaultView[i]["UOM"];
            }
            return result;
        }

        /// <summary>
        /// Keeps a running quantity for each UOM within each location, item and batch group in
        /// Detail, seeded from the MasterCopy brought-forward balances. From it, each row gets a
        /// BalanceString in its original UOMs, and then Qty, Cost, FIFOQty and FIFOCost are
        /// rewritten in the base UOM from UOMRate. UOM is not part of the grouping, so rows in
        /// different UOMs of one item share a group, and the rows of each triple must be contiguous
        /// in Detail.
        /// </summary>
        private void CalculateUOMOptions()
        {
            string preItemCode = string.Empty, preLocation = string.Empty, preBatchNo = string.Empty, preUOM = string.Empty;
            decimal preRate = 0.0m;
            DataTable balanceStringTable = CreateBalanceStringTable();

            for (int j = 0; j < myResultDataSet.Tables[DETAILTABLE].Rows.Count; j++)
            {
                if (string.Compare(preItemCode.TrimEnd(), myResultDataSet.Tables[DETAILTABLE].Rows[j]["ItemCode"].ToString().TrimEnd(), true) != 0 ||
                    string.Compare(preLocation.TrimEnd(), myResultDataSet.Tables[DETAILTABLE].Rows[j]["Location"].ToString().TrimEnd(), true) != 0 ||
                    string.Compare(preBatchNo.TrimEnd(), myResultDataSet.Tables[DETAILTABLE].Rows[j]["BatchNo"].ToString().TrimEnd(), true) != 0)
                {

                    balanceStringTable.Clear();
                    preItemCode = myResultDataSet.Tables[DETAILTABLE].Rows[j]["ItemCode"].ToString();
                    preLocation = myResultDataSet.Tables[DETAILTABLE].Rows[j]["Location"].ToString();
                    preBatchNo = myResultDataSet.Tables[DETAILTABLE].Rows[j]["BatchNo"].ToString();

                    // UOMRate must have a primary key on Location, ItemCode, BatchNo and a row for
                    // every triple in Detail, because uomRow is used without a null check.
                    DataRow uomRow = myResultDataSet.Tables[UOMRATETABLE].Rows.Find(new object[] { preLocation, preItemCode, preBatchNo });
                    preUOM = uomRow["UOM"].ToString();
                    preRate = Convert.ToDecimal(uomRow["Rate"]);

                    // MasterCopy still holds one row for each original UOM, so the brought-forward
                    // quantity of each UOM seeds its bucket, and several rows with the same UOM
                    // are summed.
                    DataRow[] masterCopyRows = myResultDataSet.Tables[MASTERCOPYTABLE].Select("Location = '" + StringHelper.ToSingleQuoteString(preLocation) + "'" +
                                                                                                " AND ItemCode = '" + StringHelper.ToSingleQuoteString(preItemCode) + "' " +
                                                                                                "AND BatchNo = '" + StringHelper.ToSingleQuoteString(preBatchNo) + "'");
                    for (int i = 0; i < masterCopyRows.Length; i++)
                    {
                        DataRow balanceStringRow = balanceStringTable.Rows.Find(masterCopyRows[i]["UOM"]);
                        if (balanceStringRow == null)
                        {
                            DataRow newRow = balanceStringTable.NewRow();
                            newRow.BeginEdit();
                            newRow["UOM"] = masterCopyRows[i]["UOM"];
                            newRow["Qty"] = masterCopyRows[i]["Balance"];
                            newRow["Rate"] = masterCopyRows[i]["Rate"];
                            newRow.EndEdit();
                            balanceStringTable.Rows.Add(newRow);
                        }
                        else
                        {
                            decimal numQty = Convert.ToDecimal(balanceStringRow["Qty"]) + Convert.ToDecimal(masterCopyRows[i]["Balance"]);
                            balanceStringRow.BeginEdit();
                            balanceStringRow["Qty"] = numQty;
                            balanceStringRow.EndEdit();
                        }
                    }
                }

                // Only movement lines add to the buckets, the same rows that CalculateStockCards
                // counts.
                if (myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOSeq"] == DBNull.Value || Convert.ToInt32(myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOSeq"]) == 1)
                {
                    DataRow matchRow = balanceStringTable.Rows.Find(myResultDataSet.Tables[DETAILTABLE].Rows[j]["UOM"]);
                    if (matchRow == null)
                    {
                        DataRow newRow = balanceStringTable.NewRow();
                        newRow.BeginEdit();
                        newRow["UOM"] = myResultDataSet.Tables[DETAILTABLE].Rows[j]["UOM"];
                        newRow["Qty"] = myResultDataSet.Tables[DETAILTABLE].Rows[j]["Qty"];
                        newRow["Rate"] = myResultDataSet.Tables[DETAILTABLE].Rows[j]["Rate"];
                        newRow.EndEdit();
                        balanceStringTable.Rows.Add(newRow);
                    }
                    else
                    {
                        decimal numTotalQty = Convert.ToDecimal(matchRow["Qty"]) + Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["Qty"]);
                        matchRow.BeginEdit();
                        matchRow["Qty"] = numTotalQty;
                        matchRow.EndEdit();
                    }
                }

                myResultDataSet.Tables[DETAILTABLE].Rows[j].BeginEdit();
                // BalanceString is taken before the conversion below, so it shows quantities in
                // their own UOMs.
                myResultDataSet.Tables[DETAILTABLE].Rows[j]["BalanceString"] = GetBalanceString(balanceStringTable);

                // Rows already in the base UOM are left unchanged.
                if (string.Compare(myResultDataSet.Tables[DETAILTABLE].Rows[j]["UOM"].ToString().TrimEnd(), preUOM.TrimEnd(), true) != 0)
                {
                    myResultDataSet.Tables[DETAILTABLE].Rows[j]["UOM"] = preUOM;

                    // Qty moves to base units by multiplying by the row's Rate and dividing by the
                    // base rate: Qty 2 at Rate 12 with a base rate of 1 becomes 24.
                    myResultDataSet.Tables[DETAILTABLE].Rows[j]["Qty"] = Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["Qty"]) *
                                                                            Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["Rate"]) / preRate;
                    // Cost is divided by Rate and then multiplied by preRate; with preRate 1 a unit
                    // cost of 24 at Rate 12 becomes 2.
                    myResultDataSet.Tables[DETAILTABLE].Rows[j]["Cost"] = Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["Cost"]) /
                                                                            Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["Rate"]) * preRate;

                    // FIFO figures are converted the same way when present; DBNull means the row
                    // has no FIFO layer.
                    if (myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOQty"] != DBNull.Value)
                        myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOQty"] = Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOQty"]) *
                                                                            Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["Rate"]) / preRate;
                    if (myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOCost"] != DBNull.Value)
                        myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOCost"] = Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["FIFOCost"]) /
                                                                            Convert.ToDecimal(myResultDataSet.Tables[DETAILTABLE].Rows[j]["Rate"]) * preRate;
                }
                myResultDataSet.Tables[DETAILTABLE].Rows[j].EndEdit();
            }

            // MasterCopy is needed only during this pass.
            myResultDataSet.Tables.Remove(MASTERCOPYTABLE);
        }

        /// <summary>
        /// UOM is the primary key, so Rows.Find gives one bucket for each UOM.
        /// </summary>
        private DataTable CreateBalanceStringTable()
        {
            DataTable balanceStringTable = new DataTable("BalanceStringTable");
            balanceStringTable.Columns.Add(new DataColumn("UOM", typeof(string)));
            balanceStringTable.Columns.Add(new DataColumn("Qty", typeof(decimal)));
            balanceStringTable.Columns.Add(new DataColumn("Rate", typeof(decimal)));

            DataColumn[] keys = { balanceStringTable.Columns["UOM"] };
            balanceStringTable.PrimaryKey = keys;
            balanceStringTable.DefaultView.Sort = "Rate DESC";

            return balanceStringTable;
        }


        #endregion

        #region  Process UOM in Master Table for Stock Card Listing, Stock Active Item and Stock Min Stock Level

        /// <summary>
        /// Snapshots Master into MasterCopy, then folds the Master rows of different UOMs for one
        /// location, item and batch into a single row in the base UOM from UOMRate. Rows are
        /// grouped by runs of the same triple, so Master must be sorted that way. Each row's
        /// BalanceString lists the PastBalance for each UOM accumulated so far in its group, so the
        /// last row of a group shows all of them.
        /// </summary>
        private void CalculateMasterUOMOption()
        {
            myResultDataSet.Tables[MASTERTABLE].Columns.Add(AddColumn("BalanceString", "System.String", true, MASTERTABLE));
            CopyMasterTable();
            string preItemCode = string.Empty, preLocation = string.Empty, preBatchNo = string.Empty, preUOM = string.Empty;
            decimal preRate = 0.0m;
            DataTable balanceStringTable = CreateBalanceStringTable();

            for (int j = 0; j < myResultDataSet.Tables[MASTERTABLE].Rows.Count; j++)
            {
                if (string.Compare(preItemCode.TrimEnd(), myResultDataSet.Tables[MASTERTABLE].Rows[j]["ItemCode"].ToString().TrimEnd(), true) != 0 ||
                    string.Compare(preLocation.TrimEnd(), myResultDataSet.Tables[MASTERTABLE].Rows[j]["Location"].ToString().TrimEnd(), true) != 0 ||
                    string.Compare(preBatchNo.TrimEnd(), myResultDataSet.Tables[MASTERTABLE].Rows[j]["BatchNo"].ToString().TrimEnd(), true) != 0)
                {
                    balanceStringTable.Clear();
                    preItemCode = myResultDataSet.Tables[MASTERTABLE].Rows[j]["ItemCode"].ToString();
                    preLocation = myResultDataSet.Tables[MASTERTABLE].Rows[j]["Location"].ToString();
                    preBatchNo = myResultDataSet.Tables[MASTERTABLE].Rows[j]["BatchNo"].ToString();

                    DataRow uomRow = myResultDataSet.Tables[UOMRATETABLE].Rows.Find(new object[] { preLocation, preItemCode, preBatchNo });
                    preUOM = uomRow["UOM"].ToString();
                    preRate = Convert.ToDecimal(uomRow["Rate"]);
                }

                DataRow balanceStringRow = balanceStringTable.Rows.Find(myResultDataSet.Tables[MASTERTABLE].Rows[j]["UOM"]);
                if (balanceStringRow == null)
                {
                    DataRow newRow = balanceStringTable.NewRow();
                    newRow.BeginEdit();
                    newRow["UOM"] = myResultDataSet.Tables[MASTERTABLE].Rows[j]["UOM"];
                    newRow["Qty"] = myResultDataSet.Tables[MASTERTABLE].Rows[j]["PastBalance"];
                    newRow["Rate"] = myResultDataSet.Tables[MASTERTABLE].Rows[j]["Rate"];
                    newRow.EndEdit();
                    balanceStringTable.Rows.Add(newRow);
                }
                else
                {
                    decimal numQty = Convert.ToDecimal(balanceStringRow["Qty"]) + Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[j]["PastBalance"]);
                    balanceStringRow.BeginEdit();
                    balanceStringRow["Qty"] = numQty;
                    balanceStringRow.EndEdit();
                }

                myResultDataSet.Tables[MASTERTABLE].Rows[j].BeginEdit();
                myResultDataSet.Tables[MASTERTABLE].Rows[j]["BalanceString"] = GetBalanceString(balanceStringTable);

                // This comparison is case-insensitive, like the grouping test above, so a UOM that
                // differs from the base only in case is treated as the base UOM.
                if (string.Compare(myResultDataSet.Tables[MASTERTABLE].Rows[j]["UOM"].ToString().TrimEnd(), preUOM.TrimEnd(), true) != 0)
                {
                    // Quantities are scaled by numRate / preRate, while costs are added unchanged.
                    // Example: Balance 3 in BOX at rate 12, with PCS at rate 1 as the base,
                    // becomes 36. When numRate is 1 the else branch divides by preRate, which is
                    // the value the first branch would also give.
                    decimal numRate = Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[j]["Rate"]);
                    if (numRate != 1)
                    {
                        myResultDataSet.Tables[MASTERTABLE].Rows[j]["Balance"] = Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[j]["Balance"]) * (numRate / preRate);
                        myResultDataSet.Tables[MASTERTABLE].Rows[j]["BalanceQty"] = Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[j]["BalanceQty"]) * (numRate / preRate);
                    }
                    else
                    {
                        myResultDataSet.Tables[MASTERTABLE].Rows[j]["Balance"] = Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[j]["Balance"]) / preRate;
                        myResultDataSet.Tables[MASTERTABLE].Rows[j]["BalanceQty"] = Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[j]["BalanceQty"]) / preRate;
                    }

                    // If a base-UOM row exists, this row's converted quantities and its costs are
                    // added into it and this row is deleted. Otherwise this row is relabelled to
                    // the base UOM, and later rows of the same group then find it here.
                    DataRow matchRow = myResultDataSet.Tables[MASTERTABLE].Rows.Find(new object[] { preLocation, preItemCode, preBatchNo, preUOM });

                    if (matchRow != null)
                    {
                        matchRow.BeginEdit();
                        matchRow["Balance"] = Convert.ToDecimal(matchRow["Balance"]) + Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[j]["Balance"]);
                        matchRow["TotalCost"] = Convert.ToDecimal(matchRow["TotalCost"]) + Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[j]["TotalCost"]);
                        matchRow["BalanceQty"] = Convert.ToDecimal(matchRow["BalanceQty"]) + Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[j]["BalanceQty"]);
                        matchRow["BalanceCost"] = Convert.ToDecimal(matchRow["BalanceCost"]) + Convert.ToDecimal(myResultDataSet.Tables[MASTERTABLE].Rows[j]["BalanceCost"]);
                        matchRow.EndEdit();
                        myResultDataSet.Tables[MASTERTABLE].Rows[j].Delete();
                    }
                    else
                    {
                        myResultDataSet.Tables[MASTERTABLE].Rows[j]["UOM"] = preUOM;
                    }
                }
                myResultDataSet.Tables[MASTERTABLE].Rows[j].EndEdit();
            }
            // Commits the merges so that deleted rows leave Master before PostMasterProcess and
            // CalculateStockCards call Rows.Find on it.
            myResultDataSet.Tables[MASTERTABLE].AcceptChanges();
        }

        /// <summary>
        /// Copy takes both schema and rows, including the BalanceString column just added;
        /// AcceptChanges marks the copied rows as unchanged.
        /// </summary>
        private void CopyMasterTable()
        {
            DataTable masterCopy = myResultDataSet.Tables[MASTERTABLE].Copy();
            masterCopy.TableName = MASTERCOPYTABLE;
            myResultDataSet.Tables.Add(masterCopy);
            myResultDataSet.Tables[MASTERCOPYTABLE].AcceptChanges();
            myResultDataSet.Tables[MASTERCOPYTABLE].DefaultView.Sort = "Location, ItemCode, BatchNo";
        }

        #endregion

        #region  Abstract method

        /// <summary>
        /// Fill the Master Table into Stock Card DataSet
        /// </summary>
        protected virtual void QueryMasterTable()
        {
        }

        /// <summary>
        /// Fill the Detail Table into Stock Card DataSet
        /// </summary>
        protected virtual void QueryDetailTable()
        {
        }

        /// <summary>
        /// Fill the Item SN Table
        /// </summary>
        protected virtual void QueryItemSNTable()
        {
        }

        /// <summary>
        /// Fill the Master Missing Table with Stock Card Aggregated Balance
        /// </summary>
        protected virtual void QueryMissingMasterTable()
        {
        }

        /// <summary>
        /// Using this Query only Multiple UOM
        /// </summary>
        protected virtual void QueryUOMOptions()
        {
        }

        /// <summary>
        /// Filled by the subclass; called instead of QueryUOMOptions when non-transaction items are
        /// included, and it must leave a UOMRate table keyed on Location, ItemCode, BatchNo.
        /// </summary>
        protected virtual void QueryUOMNonTransactionOptions()
        {
        }

        /// <summary>
        /// Called in ProcessMaster for every report; the MissingCSGN table it fills is read and
        /// removed only when consignment is enabled.
        /// </summary>
        protected virtual void QueryMissingCSGN()
        {
        }
        #endregion
    }
}

/*
 * Wraps one price change record held in the first row of the first table of a DataSet. The
 * constructor rebuilds seventeen side tables from the JSON in the Data column and appends them to
 * that same DataSet. It also rebuilds the filter criteria from the Criteria column's JSON tuple,
 * falling back to empty criteria when that column is empty or cannot be parsed. Row properties
 * write straight into the master row, so the command's SaveData persists them. The side tables and
 * the criteria object reach the database only after the command's Save serializes them back into
 * Data and Criteria.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using Newtonsoft.Json;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    public class GlobalPriceChangeEntity
    {
        #region DataModel

        /// <summary>
        /// The data set the command loaded: the master table at index 0, followed after
        /// construction by the seventeen side tables below. The command saves this set, so the
        /// master table must stay first.
        /// </summary>
        private DataSet myDs;
        private DataTable myMasterTable;

        /// <summary>
        /// Side tables restored from the Data column; after construction none is null, and each
        /// also belongs to myDs.
        /// </summary>
        private DataTable myItemTable;
        private DataTable myItemGroupTable;
        private DataTable myItemTypeTable;


        private DataTable myGlobalPriceChangeTable;
        private DataTable myPriceCategoryTable;
        private DataTable myDebtorTable;
        private DataTable myCreditorTable;
        private DataTable myCurrencyTable;
        private DataTable myLocationTable;
        private DataTable myMemberTable;


        /// <summary>
        /// These Update tables are kept, serialized and restored exactly like the tables above,
        /// under names starting with Update.
        /// </summary>
        private DataTable myUpdateGlobalPriceChangeTable;
        private DataTable myUpdatePriceCategoryTable;
        private DataTable myUpdateDebtorTable;
        private DataTable myUpdateCreditorTable;
        private DataTable myUpdateCurrencyTable;
        private DataTable myUpdateLocationTable;
        private DataTable myUpdateMemberTable;
        

        /// <summary>
        /// Replacing Ds or MasterTable does not move myRow, so the row properties keep using the
        /// row the constructor chose.
        /// </summary>
        public DataSet Ds
        {
            get { return myDs; }
            set { myDs = value; }
        }
        
        public DataTable MasterTable
        {
            get { return myMasterTable; }
            set { myMasterTable = value; }
        }

        public DataTable ItemTable
        {
            get { return myItemTable; }
            set { myItemTable = value; }
        }

        public DataTable ItemGroupTable
        {
            get { return myItemGroupTable; }
            set { myItemGroupTable = value; }
        }

        public DataTable ItemTypeTable
        {
            get { return myItemTypeTable; }
            set { myItemTypeTable = value; }
        }

        public DataTable GlobalPriceChangeTable
        {
            get { return myGlobalPriceChangeTable; }
            set { myGlobalPriceChangeTable = value; }
        }

        public DataTable PriceCategoryTable
        {
            get { return myPriceCategoryTable; }
            set { myPriceCategoryTable = value; }
        }

        public DataTable DebtorTable
        {
            get { return myDebtorTable; }
            set { myDebtorTable = value; }
        }

        public DataTable CreditorTable
        {
            get { return myCreditorTable; }
            set { myCreditorTable = value; }
        }

        public DataTable CurrencyTable
        {
            get { return myCurrencyTable; }
            set { myCurrencyTable = value; }
        }

        public DataTable LocationTable
        {
            get { return myLocationTable; }
            set { myLocationTable = value; }
        }

        public DataTable MemberTable
        {
            get { return myMemberTable; }
            set { myMemberTable = value; }
        }


        public DataTable UpdateGlobalPriceChangeTable
        {
            get { return myUpdateGlobalPriceChangeTable; }
            set { myUpdateGlobalPriceChangeTable = value; }
        }

        public DataTable UpdatePriceCategoryTable
        {
            get { return myUpdatePriceCategoryTable; }
            set { myUpdatePriceCategoryTable = value; }
        }

        public DataTable UpdateDebtorTable
        {
            get { return myUpdateDebtorTable; }
            set { myUpdateDebtorTable = value; }
        }

        public DataTable UpdateCreditorTable
        {
            get { return myUpdateCreditorTable; }
            set { myUpdateCreditorTable = value; }
        }

        public DataTable UpdateCurrencyTable
        {
            get { return myUpdateCurrencyTable; }
            set { myUpdateCurrencyTable = value; }
        }

        public DataTable UpdateLocationTable
        {
            get { return myUpdateLocationTable; }
            set { myUpdateLocationTable = value; }
        }

        public DataTable UpdateMemberTable
        {
            get { return myUpdateMemberTable; }
            set { myUpdateMemberTable = value; }
        }


        /// <summary>
        /// First row of the master table, fixed by the constructor. Every scalar property below
        /// reads and writes a column of it, so changes land in Ds and are saved with it.
        /// </summary>
        private DataRow myRow;

        public long DocKey
        {
            get { return CYDETOR.Data.Convert.ToInt64(myRow["DocKey"]); }
            set { myRow["DocKey"] = value; }
        }

        public string Name
        {
            get { return myRow["Name"].ToString(); }
            set { myRow["Name"] = value; }
        }

        public DateTime ChangeDateTime
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["ChangeDateTime"]); }
            set { myRow["ChangeDateTime"] = value; }
        }

        /// <summary>
        /// Held only in memory; it reaches the row only when the command's Save serializes it into
        /// Criteria.
        /// </summary>
        private GlobalPriceChangeFormCriteria myGlobalPriceChangeFormCriteria;
        public GlobalPriceChangeFormCriteria GlobalPriceChangeFormCriteria
        {
            get { return myGlobalPriceChangeFormCriteria; }
            set { myGlobalPriceChangeFormCriteria = value; }
        }

        /// <summary>
        /// JSON of a tuple pairing the criteria object with a dictionary of filter strings, as
        /// written by the command's Save.
        /// </summary>
        public string Criteria
        {
            get { return myRow["Criteria"].ToString(); }
            set { myRow["Criteria"] = value; }
        }

        /// <summary>
        /// JSON of a DataSet holding the side tables by name; an empty or whitespace-only value
        /// means there is no side data.
        /// </summary>
        public string Data
        {
            get { return myRow["Data"].ToString(); }
            set { myRow["Data"] = value; }
        }

        /// <summary>
        /// Stored as text in the row; the CYDETOR.Data helpers convert to and from that text.
        /// </summary>
        public Boolean Updated
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["Updated"]); }
            set { myRow["Updated"] = CYDETOR.Data.Convert.ToBooleanText(value); }
        }



        public DateTime LastModified
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["LastModified"]); }
            set { myRow["LastModified"] = value; }
        }

        public string LastModifiedUserID
        {
            get { return myRow["LastModifiedUserID"].ToString(); }
            set { myRow["LastModifiedUserID"] = value; }
        }

        public DateTime CreatedTimeStamp
        {
            get { return CYDETOR.Data.Convert.ToDateTime(myRow["CreatedTimeStamp"]); }
            set { myRow["CreatedTimeStamp"] = value; }
        }

        public string CreatedUserID
        {
            get { return myRow["CreatedUserID"].ToString(); }
            set { myRow["CreatedUserID"] = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Precondition: ds.Tables[0] has at least one row, and ds holds no tables with the
        /// side-table names, since adding a duplicate name to myDs would throw. The passed set is
        /// kept and extended, not copied, so the caller's set gains the side tables.
        /// </summary>
        public GlobalPriceChangeEntity(DataSet ds)
        {
            myDs = ds;

            myMasterTable=ds.Tables[0];

            myRow = myMasterTable.Rows[0];

            // An empty Criteria, as on a record from New, gives default criteria without any
            // parsing.
            string criteria = myRow["Criteria"].ToString();
            if (criteria != string.Empty)
            {
                try
                {
                    // Item1 restores the criteria object. The filter lists are then refilled from
                    // the string dictionary in Item2, appended to whatever the lists held after
                    // deserializing. Keys must match exactly: SalesTaxType fills TaxTypeFilter,
                    // and any unlisted key is skipped.
                    Tuple<GlobalPriceChangeFormCriteria,Dictionary<string, List<string>>> t=JsonConvert.DeserializeObject<Tuple<GlobalPriceChangeFormCriteria, Dictionary<string,List<string>>>>(criteria);
                    myGlobalPriceChangeFormCriteria = t.Item1;
                    foreach (KeyValuePair<string, List<string>> kvpair in t.Item2)
                    {
                        if (kvpair.Key == "ItemCode")
                        {
                            foreach (string s in kvpair.Value)
                            {
                                myGlobalPriceChangeFormCriteria.ItemCodeFilter.Add(s);
                            }
                        }
                        else if (kvpair.Key == "ItemGroup")
                        {
                            foreach (string s in kvpair.Value)
                            {
                                myGlobalPriceChangeFormCriteria.ItemGroupFilter.Add(s);
                            }
                        }
                        else if (kvpair.Key == "ItemType")
                        {
                            foreach (string s in kvpair.Value)
                            {
                                myGlobalPriceChangeFormCriteria.ItemTypeFilter.Add(s);
                            }
                        }
                        else if (kvpair.Key == "SalesTaxType")
                        {
                            foreach (string s in kvpair.Value)
                            {
                                myGlobalPriceChangeFormCriteria.TaxTypeFilter.Add(s);
                            }
                        }
                        else if (kvpair.Key == "PurchaseTaxType")
                        {
                            foreach (string s in kvpair.Value)
                            {
                                myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.Add(s);
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure while parsing or adding filters discards the partly built
                    // criteria and starts from defaults, so a bad Criteria value does not stop the
                    // record from opening.
                    myGlobalPriceChangeFormCriteria = new GlobalPriceChangeFormCriteria();
                }
            }
            else
            {
                myGlobalPriceChangeFormCriteria = new GlobalPriceChangeFormCriteria();
            }
            // Unlike Criteria, a Data value that fails to parse does not fall back to defaults;
            // the failure is passed on to the caller.
            if (myRow["Data"].ToString().Trim()!=string.Empty)
            {
                try
                {
                    // Each table found is copied, because a table still owned by tmpDataSet cannot
                    // be added to myDs later. Tables absent from the JSON stay null here.
                    DataSet tmpDataSet = JsonConvert.DeserializeObject<DataSet>(myRow["Data"].ToString());
                    if (tmpDataSet.Tables.Contains("ItemTable"))
                        myItemTable = tmpDataSet.Tables["ItemTable"].Copy();
                    if (tmpDataSet.Tables.Contains("ItemGroupTable"))
                        myItemGroupTable = tmpDataSet.Tables["ItemGroupTable"].Copy();
                    if (tmpDataSet.Tables.Contains("ItemTypeTable"))
                        myItemTypeTable = tmpDataSet.Tables["ItemTypeTable"].Copy();
                    if (tmpDataSet.Tables.Contains("GlobalPriceChangeTable"))
                        myGlobalPriceChangeTable = tmpDataSet.Tables["GlobalPriceChangeTable"].Copy();
                    if (tmpDataSet.Tables.Contains("PriceCategoryTable"))
                        myPriceCategoryTable = tmpDataSet.Tables["PriceCategoryTable"].Copy();
                    if (tmpDataSet.Tables.Contains("DebtorTable"))
                        myDebtorTable = tmpDataSet.Tables["DebtorTable"].Copy();
                    if (tmpDataSet.Tables.Contains("CreditorTable"))
                        myCreditorTable = tmpDataSet.Tables["CreditorTable"].Copy();
                    if (tmpDataSet.Tables.Contains("CurrencyTable"))
                        myCurrencyTable = tmpDataSet.Tables["CurrencyTable"].Copy();
                    if (tmpDataSet.Tables.Contains("LocationTable"))
                        myLocationTable = tmpDataSet.Tables["LocationTable"].Copy();
                    if (tmpDataSet.Tables.Contains("MemberTable"))
                        myMemberTable = tmpDataSet.Tables["MemberTable"].Copy();
                    if (tmpDataSet.Tables.Contains("UpdateGlobalPriceChangeTable"))
                        myUpdateGlobalPriceChangeTable = tmpDataSet.Tables["UpdateGlobalPriceChangeTable"].Copy();
                    if (tmpDataSet.Tables.Contains("UpdatePriceCategoryTable"))
                        myUpdatePriceCategoryTable = tmpDataSet.Tables["UpdatePriceCategoryTable"].Copy();
                    if (tmpDataSet.Tables.Contains("UpdateDebtorTable"))
                        myUpdateDebtorTable = tmpDataSet.Tables["UpdateDebtorTable"].Copy();
                    if (tmpDataSet.Tables.Contains("UpdateCreditorTable"))
                        myUpdateCreditorTable = tmpDataSet.Tables["UpdateCreditorTable"].Copy();
                    if (tmpDataSet.Tables.Contains("UpdateCurrencyTable"))
                        myUpdateCurrencyTable = tmpDataSet.Tables["UpdateCurrencyTable"].Copy();
                    if (tmpDataSet.Tables.Contains("UpdateLocationTable"))
                        myUpdateLocationTable = tmpDataSet.Tables["UpdateLocationTable"].Copy();
                    if (tmpDataSet.Tables.Contains("UpdateMemberTable"))
                        myUpdateMemberTable = tmpDataSet.Tables["UpdateMemberTable"].Copy();
                }
                catch (Exception ex)
                {
                    // The new exception carries only the message text, not the original exception
                    // type.
                    throw new Exception(ex.Message);
                }
            }
            
            // Every side table still null, because Data was empty or its JSON lacked that table,
            // becomes an empty table with the name Save expects. This leaves the properties
            // non-null after construction, so Save's Copy calls have a table to copy. For a record
            // from New, all seventeen are created here.
            if (myItemTable == null) myItemTable = new DataTable("ItemTable");
            if (myItemGroupTable == null) myItemGroupTable = new DataTable("ItemGroupTable");
            if (myItemTypeTable == null) myItemTypeTable = new DataTable("ItemTypeTable");
            if (myGlobalPriceChangeTable == null) myGlobalPriceChangeTable = new DataTable("GlobalPriceChangeTable");
            if (myPriceCategoryTable == null) myPriceCategoryTable = new DataTable("PriceCategoryTable");
            if (myDebtorTable == null) myDebtorTable = new DataTable("DebtorTable");
            if (myCreditorTable == null) myCreditorTable = new DataTable("CreditorTable");
            if (myCurrencyTable == null) myCurrencyTable = new DataTable("CurrencyTable");
            if (myLocationTable == null) myLocationTable = new DataTable("LocationTable");
            if (myMemberTable == null) myMemberTable = new DataTable("MemberTable");
            if (myUpdateGlobalPriceChangeTable == null) myUpdateGlobalPriceChangeTable = new DataTable("UpdateGlobalPriceChangeTable");
            if (myUpdatePriceCategoryTable == null) myUpdatePriceCategoryTable = new DataTable("UpdatePriceCategoryTable");
            if (myUpdateDebtorTable == null) myUpdateDebtorTable = new DataTable("UpdateDebtorTable");
            if (myUpdateCreditorTable == null) myUpdateCreditorTable = new DataTable("UpdateCreditorTable");
            if (myUpdateCurrencyTable == null) myUpdateCurrencyTable = new DataTable("UpdateCurrencyTable");
            if (myUpdateLocationTable == null) myUpdateLocationTable = new DataTable("UpdateLocationTable");
            if (myUpdateMemberTable == null) myUpdateMemberTable = new DataTable("UpdateMemberTable");

            // Appended after the master table, which stays at index 0 for MasterTable and
            // SaveData.
            myDs.Tables.Add(myItemTable);
            myDs.Tables.Add(myItemGroupTable);
            myDs.Tables.Add(myItemTypeTable);
            myDs.Tables.Add(myGlobalPriceChangeTable);
            myDs.Tables.Add(myPriceCategoryTable);
            myDs.Tables.Add(myDebtorTable);
            myDs.Tables.Add(myCreditorTable);
            myDs.Tables.Add(myCurrencyTable);
            myDs.Tables.Add(myLocationTable);
            myDs.Tables.Add(myMemberTable);
            myDs.Tables.Add(myUpdateGlobalPriceChangeTable);
            myDs.Tables.Add(myUpdatePriceCategoryTable);
            myDs.Tables.Add(myUpdateDebtorTable);
            myDs.Tables.Add(myUpdateCreditorTable);
            myDs.Tables.Add(myUpdateCurrencyTable);
            myDs.Tables.Add(myUpdateLocationTable);
            myDs.Tables.Add(myUpdateMemberTable);
        }
        #endregion
    }
}

/*
 * Wraps a DataSet whose first table's first row holds one global price change record, and exposes
 * that row's columns as typed properties that read and write the row directly. The constructor
 * rebuilds the filter criteria from the JSON in the Criteria column and rebuilds seventeen working
 * tables from the JSON in the Data column. It then adds all seventeen tables to the same DataSet,
 * so the caller's DataSet carries the master row and every table. The constructor is the only way
 * to set the row and criteria, so no property can be used before it has run.
 */
using System;
using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using System.Collections.Generic;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Common;
using System.Windows.Forms;
using CYDETOR.Utils;
using Newtonsoft.Json;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    /// <summary>
    /// Holds no connection or adapter of its own; all state lives in the DataSet handed to the
    /// constructor and in the criteria object.
    /// </summary>
    public class GlobalPriceChangeEntity
    {
        /// <summary>
        /// The caller's DataSet, not a copy, so tables added by the constructor show up in the
        /// caller's object too.
        /// </summary>
        DataSet myDs;

        /// <summary>
        /// Always Tables[0] of myDs; only its first row is used.
        /// </summary>
        DataTable myMasterTable;
        /// <summary>
        /// Each working table is either a copy taken from the Data JSON or an empty table with the
        /// same name, and the constructor adds each one to myDs.
        /// </summary>
        DataTable myItemTable;
        DataTable myItemGroupTable;
        DataTable myItemTypeTable;
        DataTable myGlobalPriceChangeTable;
        DataTable myPriceCategoryTable;
        DataTable myDebtorTable;
        DataTable myCreditorTable;
        DataTable myCurrencyTable;
        DataTable myLocationTable;
        DataTable myMemberTable;
        DataTable myUpdateGlobalPriceChangeTable;
        DataTable myUpdatePriceCategoryTable;
        DataTable myUpdateDebtorTable;
        DataTable myUpdateCreditorTable;
        DataTable myUpdateCurrencyTable;
        DataTable myUpdateLocationTable;
        DataTable myUpdateMemberTable;

        /// <summary>
        /// First row of the master table; every column property below reads and writes this row, so
        /// edits land straight in the caller's DataSet.
        /// </summary>
        DataRow myRow;
        /// <summary>
        /// Built by the constructor from the Criteria column; nothing in this class writes it back
        /// to that column, so a new criteria object must be serialized elsewhere to be saved.
        /// </summary>
        GlobalPriceChangeFormCriteria myGlobalPriceChangeFormCriteria;



        /// <summary>
        /// Replacing the DataSet here changes only the field; myRow and the tables already added
        /// still belong to the DataSet given to the constructor.
        /// </summary>
        public System.Data.DataSet Ds
        {
            get { return myDs; }
            set { myDs = value; }
        }
        /// <summary>
        /// Setting a new master table does not move myRow, so the column properties keep using the
        /// row from the constructor's table.
        /// </summary>
        public DataTable MasterTable
        {
            get { return myMasterTable; }
            set { myMasterTable = value; }
        }
        /// <summary>
        /// Each table setter replaces only the field; the table the constructor added to myDs stays
        /// in myDs, so a table set here is not part of the DataSet unless the caller adds it.
        /// </summary>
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

        public long DocKey
        {
            // Convert here is the CYDETOR.Data.Convert alias declared in the usings, not
            // System.Convert.
            get { return Convert.ToInt64(myRow["DocKey"]); }
            set { myRow["DocKey"] = value; }
        }
        /// <summary>
        /// A DBNull Name reads back as an empty string, because DBNull.ToString returns one.
        /// </summary>
        public string Name
        {
            get { return myRow["Name"].ToString(); }
            set { myRow["Name"] = value; }
        }
        public DateTime ChangeDateTime
        {
            get { return Convert.ToDateTime(myRow["ChangeDateTime"]); }
            set { myRow["ChangeDateTime"] = value; }
        }
        public GlobalPriceChangeFormCriteria GlobalPriceChangeFormCriteria
        {
            get { return myGlobalPriceChangeFormCriteria; }
            set { myGlobalPriceChangeFormCriteria = value; }
        }
        /// <summary>
        /// Raw JSON text of the criteria pair; setting it does not change the
        /// GlobalPriceChangeFormCriteria property, which is parsed only once in the constructor.
        /// </summary>
        public string Criteria
        {
            get { return myRow["Criteria"].ToString(); }
            set { myRow["Criteria"] = value; }
        }
        /// <summary>
        /// Raw JSON of a serialized DataSet holding the working tables; like Criteria, it is read
        /// only when the entity is built.
        /// </summary>
        public string Data
        {
            get { return myRow["Data"].ToString(); }
            set { myRow["Data"] = value; }
        }
        /// <summary>
        /// The column holds whatever ToBooleanText produces, so reads and writes must both go
        /// through this TextToBoolean/ToBooleanText pair and not a plain bool.
        /// </summary>
        public bool Updated
        {
            get { return Convert.TextToBoolean(myRow["Updated"]); }
            set { myRow["Updated"] = Convert.ToBooleanText(value); }
        }

        public DateTime LastModified
        {
            get { return Convert.ToDateTime(myRow["LastModified"]); }
            set { myRow["LastModified"] = value; }
        }
        public string LastModifiedUserID
        {
            get { return myRow["LastModifiedUserID"].ToString(); }
            set { myRow["LastModifiedUserID"] = value; }
        }
        public DateTime CreatedTimeStamp
        {
            get { return Convert.ToDateTime(myRow["CreatedTimeStamp"]); }
            set { myRow["CreatedTimeStamp"] = value; }
        }
        public string CreatedUserID
        {
            get { return myRow["CreatedUserID"].ToString(); }
            set { myRow["CreatedUserID"] = value; }
        }     
        

        /// <summary>
        /// The DataSet must hold at least one table with at least one row, or the indexers throw
        /// before anything else runs. Because the seventeen named tables are added at the end,
        /// building a second entity on the same DataSet throws a DuplicateNameException.
        /// </summary>
        public GlobalPriceChangeEntity(DataSet ds)
        {
            myDs = ds;
            myMasterTable = ds.Tables[0];
            myRow = myMasterTable.Rows[0];

            // A DBNull or empty Criteria converts to an empty string here, and that takes the else
            // branch to a default criteria object.
            string myCriteriaString = myRow["Criteria"].ToString();
            if (myCriteriaString != string.Empty)
            {
                try
                {
                    // The stored JSON is a serialized Tuple, so it has the form {"Item1":
                    // criteria, "Item2": {key: [values]}}; Item1 carries the filter settings and
                    // Item2 the selected values for each filter.
                    Tuple<GlobalPriceChangeFormCriteria, Dictionary<string, List<string>>> localCriteria = JsonConvert.DeserializeObject<Tuple<GlobalPriceChangeFormCriteria, Dictionary<string, List<string>>>>(myCriteriaString);
                    
                    myGlobalPriceChangeFormCriteria = localCriteria.Item1;
                    
                    // For a Range filter, a bound that came out of the JSON as null becomes
                    // DBNull.Value, and a bound whose text is "null" becomes a real null. For
                    // example, From = null and To = "null" end up as From = DBNull.Value and To =
                    // null. If a filter object itself is null, this throws and the catch below
                    // takes over.
                    if (myGlobalPriceChangeFormCriteria.ItemCodeFilter.Type == SearchFilter.FilterType.Range)
                    {
                        if (myGlobalPriceChangeFormCriteria.ItemCodeFilter.From == null)
                            myGlobalPriceChangeFormCriteria.ItemCodeFilter.From = System.DBNull.Value;
                        else
                            if (myGlobalPriceChangeFormCriteria.ItemCodeFilter.From.ToString() == "null")
                                myGlobalPriceChangeFormCriteria.ItemCodeFilter.From = null;
                        if (myGlobalPriceChangeFormCriteria.ItemCodeFilter.To == null)
                            myGlobalPriceChangeFormCriteria.ItemCodeFilter.To = System.DBNull.Value;
                        else
                            if (myGlobalPriceChangeFormCriteria.ItemCodeFilter.To.ToString() == "null")
                                myGlobalPriceChangeFormCriteria.ItemCodeFilter.To = null;
                    }

                    // The item group, item type, sales tax type and purchase tax type filters get
                    // the same bound mapping when they are ranges.
                    if (myGlobalPriceChangeFormCriteria.ItemGroupFilter.Type == SearchFilter.FilterType.Range)
                    {
                        if (myGlobalPriceChangeFormCriteria.ItemGroupFilter.From == null)
                            myGlobalPriceChangeFormCriteria.ItemGroupFilter.From = System.DBNull.Value;
                        else
                            if (myGlobalPriceChangeFormCriteria.ItemGroupFilter.From.ToString() == "null")
                                myGlobalPriceChangeFormCriteria.ItemGroupFilter.From = null;
                        if (myGlobalPriceChangeFormCriteria.ItemGroupFilter.To == null)
                            myGlobalPriceChangeFormCriteria.ItemGroupFilter.To = System.DBNull.Value;
                        else
                            if (myGlobalPriceChangeFormCriteria.ItemGroupFilter.To.ToString() == "null")
                                myGlobalPriceChangeFormCriteria.ItemGroupFilter.To = null;
                    }

                    if (myGlobalPriceChangeFormCriteria.ItemTypeFilter.Type == SearchFilter.FilterType.Range)
                    {
                        if (myGlobalPriceChangeFormCriteria.ItemTypeFilter.From == null)
                            myGlobalPriceChangeFormCriteria.ItemTypeFilter.From = System.DBNull.Value;
                        else
                            if (myGlobalPriceChangeFormCriteria.ItemTypeFilter.From.ToString() == "null")
                                myGlobalPriceChangeFormCriteria.ItemTypeFilter.From = null;
                        if (myGlobalPriceChangeFormCriteria.ItemTypeFilter.To == null)
                            myGlobalPriceChangeFormCriteria.ItemTypeFilter.To = System.DBNull.Value;
                        else
                            if (myGlobalPriceChangeFormCriteria.ItemTypeFilter.To.ToString() == "null")
                                myGlobalPriceChangeFormCriteria.ItemTypeFilter.To = null;
                    }

                    // TaxTypeFilter is the sales tax filter; it is filled from the "SalesTaxType"
                    // key further down.
                    if (myGlobalPriceChangeFormCriteria.TaxTypeFilter.Type == SearchFilter.FilterType.Range)
                    {
                        if (myGlobalPriceChangeFormCriteria.TaxTypeFilter.From == null)
                            myGlobalPriceChangeFormCriteria.TaxTypeFilter.From = System.DBNull.Value;
                        else
                            if (myGlobalPriceChangeFormCriteria.TaxTypeFilter.From.ToString() == "null")
                                myGlobalPriceChangeFormCriteria.TaxTypeFilter.From = null;
                        if (myGlobalPriceChangeFormCriteria.TaxTypeFilter.To == null)
                            myGlobalPriceChangeFormCriteria.TaxTypeFilter.To = System.DBNull.Value;
                        else
                            if (myGlobalPriceChangeFormCriteria.TaxTypeFilter.To.ToString() == "null")
                                myGlobalPriceChangeFormCriteria.TaxTypeFilter.To = null;
                    }

                    if (myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.Type == SearchFilter.FilterType.Range)
                    {
                        if (myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.From == null)
                            myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.From = System.DBNull.Value;
                        else
                            if (myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.From.ToString() == "null")
                                myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.From = null;
                        if (myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.To == null)
                            myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.To = System.DBNull.Value;
                        else
                            if (myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.To.ToString() == "null")
                                myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.To = null;
                    }

                    // Each Item2 key feeds one filter, and keys other than these five are skipped.
                    // An empty string becomes DBNull.Value, so {"ItemGroup": ["A", ""]} adds "A"
                    // and DBNull.Value to ItemGroupFilter. Values are added to whatever the filter
                    // already held after deserialization, not replaced.
                    foreach (KeyValuePair<string, List<string>> kvp in localCriteria.Item2)
                    {
                        if (kvp.Key == "ItemCode")
                        {
                            foreach (string val in kvp.Value)
                            {
                                if (val != string.Empty)
                                    myGlobalPriceChangeFormCriteria.ItemCodeFilter.Add(val);
                                else
                                    myGlobalPriceChangeFormCriteria.ItemCodeFilter.Add(System.DBNull.Value);
                            }
                        }
                        else if (kvp.Key == "ItemGroup")
                        {
                            foreach (string val in kvp.Value)
                            {
                                if (val != string.Empty)
                                    myGlobalPriceChangeFormCriteria.ItemGroupFilter.Add(val);
                                else
                                    myGlobalPriceChangeFormCriteria.ItemGroupFilter.Add(System.DBNull.Value);
                            }
                        }
                        else if (kvp.Key == "ItemType")
                        {
                            foreach (string val in kvp.Value)
                            {
                                if (val != string.Empty)
                                    myGlobalPriceChangeFormCriteria.ItemTypeFilter.Add(val);
                                else
                                    myGlobalPriceChangeFormCriteria.ItemTypeFilter.Add(System.DBNull.Value);
                            }
                        }
                        else if (kvp.Key == "SalesTaxType")
                        {
                            // The key is "SalesTaxType" while the filter is TaxTypeFilter, so
                            // renaming either side breaks saved criteria.
                            foreach (string val in kvp.Value)
                            {
                                if (val != string.Empty)
                                    myGlobalPriceChangeFormCriteria.TaxTypeFilter.Add(val);
                                else
                                    myGlobalPriceChangeFormCriteria.TaxTypeFilter.Add(System.DBNull.Value);
                            }
                        }
                        else if (kvp.Key == "PurchaseTaxType")
                        {
                            foreach (string val in kvp.Value)
                            {
                                if (val != string.Empty)
                                    myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.Add(val);
                                else
                                    myGlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.Add(System.DBNull.Value);
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure while parsing or mapping throws away the partly built criteria
                    // and quietly uses a fresh default one, so a damaged Criteria value never
                    // stops construction.
                    myGlobalPriceChangeFormCriteria = new GlobalPriceChangeFormCriteria();
                }
            }
            else
            {
                myGlobalPriceChangeFormCriteria = new GlobalPriceChangeFormCriteria();
            }
                
            // Data is trimmed before the test, so whitespace-only text counts as empty; Criteria
            // above is not trimmed.
            if (myRow["Data"].ToString().Trim() != string.Empty)
            {
                try
                {
                    // Newtonsoft turns the JSON into a DataSet of named tables. Only the seventeen
                    // names below are picked up, and any other table in it is ignored.
                    DataSet ds1 = JsonConvert.DeserializeObject<DataSet>(myRow["Data"].ToString());
                    // Copy is needed because the table still belongs to ds1, and
                    // DataTableCollection.Add rejects a table that is already in another DataSet.
                    // A name missing from the JSON leaves its field null, to be filled below.
                    if (ds1.Tables.Contains("ItemTable")) { myItemTable = ds1.Tables["ItemTable"].Copy(); }
                    if (ds1.Tables.Contains("ItemGroupTable")) { myItemGroupTable = ds1.Tables["ItemGroupTable"].Copy(); }
                    if (ds1.Tables.Contains("ItemTypeTable")) { myItemTypeTable = ds1.Tables["ItemTypeTable"].Copy(); }
                    if (ds1.Tables.Contains("GlobalPriceChangeTable")) { myGlobalPriceChangeTable = ds1.Tables["GlobalPriceChangeTable"].Copy(); }
                    if (ds1.Tables.Contains("PriceCategoryTable")) { myPriceCategoryTable = ds1.Tables["PriceCategoryTable"].Copy(); }
                    if (ds1.Tables.Contains("DebtorTable")) { myDebtorTable = ds1.Tables["DebtorTable"].Copy(); }
                    if (ds1.Tables.Contains("CreditorTable")) { myCreditorTable = ds1.Tables["CreditorTable"].Copy(); }
                    if (ds1.Tables.Contains("CurrencyTable")) { myCurrencyTable = ds1.Tables["CurrencyTable"].Copy(); }
                    if (ds1.Tables.Contains("LocationTable")) { myLocationTable = ds1.Tables["LocationTable"].Copy(); }
                    if (ds1.Tables.Contains("MemberTable")) { myMemberTable = ds1.Tables["MemberTable"].Copy(); }
                    if (ds1.Tables.Contains("UpdateGlobalPriceChangeTable")) { myUpdateGlobalPriceChangeTable = ds1.Tables["UpdateGlobalPriceChangeTable"].Copy(); }
                    if (ds1.Tables.Contains("UpdatePriceCategoryTable")) { myUpdatePriceCategoryTable = ds1.Tables["UpdatePriceCategoryTable"].Copy(); }
                    if (ds1.Tables.Contains("UpdateDebtorTable")) { myUpdateDebtorTable = ds1.Tables["UpdateDebtorTable"].Copy(); }
                    if (ds1.Tables.Contains("UpdateCreditorTable")) { myUpdateCreditorTable = ds1.Tables["UpdateCreditorTable"].Copy(); }
                    if (ds1.Tables.Contains("UpdateCurrencyTable")) { myUpdateCurrencyTable = ds1.Tables["UpdateCurrencyTable"].Copy(); }
                    if (ds1.Tables.Contains("UpdateLocationTable")) { myUpdateLocationTable = ds1.Tables["UpdateLocationTable"].Copy(); }
                    if (ds1.Tables.Contains("UpdateMemberTable")) { myUpdateMemberTable = ds1.Tables["UpdateMemberTable"].Copy(); }
                }
                catch (Exception ex)
                {
                    // Unlike bad criteria, bad Data stops construction. Only the message goes into
                    // the new exception, so its original type, inner exception and stack trace are
                    // lost.
                    throw new Exception(ex.Message);
                }
              
            }
                    
            // Every table missing from Data is created empty under the same name, with no columns,
            // so after construction no table property returns null unless a setter later puts one
            // there.
            if (myItemTable == null) { myItemTable = new DataTable("ItemTable"); }
            if (myItemGroupTable == null) { myItemGroupTable = new DataTable("ItemGroupTable"); }            
            if (myItemTypeTable == null) { myItemTypeTable = new DataTable("ItemTypeTable"); }
            if (myGlobalPriceChangeTable == null) { myGlobalPriceChangeTable = new DataTable("GlobalPriceChangeTable"); }
            if (myPriceCategoryTable == null) { myPriceCategoryTable = new DataTable("PriceCategoryTable"); }
            if (myDebtorTable == null) { myDebtorTable = new DataTable("DebtorTable"); }
            if (myCreditorTable == null) { myCreditorTable = new DataTable("CreditorTable"); }
            if (myCurrencyTable == null) { myCurrencyTable = new DataTable("CurrencyTable"); }
            if (myLocationTable == null) { myLocationTable = new DataTable("LocationTable"); }
            if (myMemberTable == null) { myMemberTable = new DataTable("MemberTable"); }
            if (myUpdateGlobalPriceChangeTable == null) { myUpdateGlobalPriceChangeTable = new DataTable("UpdateGlobalPriceChangeTable"); }
            if (myUpdatePriceCategoryTable == null) { myUpdatePriceCategoryTable = new DataTable("UpdatePriceCategoryTable"); }
            if (myUpdateDebtorTable == null) { myUpdateDebtorTable = new DataTable("UpdateDebtorTable"); }
            if (myUpdateCreditorTable == null) { myUpdateCreditorTable = new DataTable("UpdateCreditorTable"); }
            if (myUpdateCurrencyTable == null) { myUpdateCurrencyTable = new DataTable("UpdateCurrencyTable"); }
            if (myUpdateLocationTable == null) { myUpdateLocationTable = new DataTable("UpdateLocationTable"); }
            if (myUpdateMemberTable == null) { myUpdateMemberTable = new DataTable("UpdateMemberTable"); }

            // Tables are added in this fixed order after the master table, so if the master is the
            // only table the caller passed in, ItemTable sits at index 1 and UpdateMemberTable at
            // 17. Callers that reach these tables by index depend on this order.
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
    }
}

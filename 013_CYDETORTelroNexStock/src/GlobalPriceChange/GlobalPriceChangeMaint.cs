/*
 * Keeps global price change documents as rows of the GlobalPriceChange table. Create picks a
 * server-specific subclass and gives it the database setting and the user authentication for that
 * setting. New, Edit, Delete and Save reach the database only through the LoadData, SaveData and
 * ExecuteNonQuery calls. Save packs the entity's filter criteria and its many tables into two JSON
 * strings on the master row, stamps the audit fields, writes the row, and then hands the same
 * DataSet to one static asynchronous updater shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock.GlobalPriceChange;
using Newtonsoft.Json;
namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
    /// <summary>
    /// The base virtuals return null or do nothing, so working instances come from Create, which
    /// also fills the two protected fields.
    /// </summary>
    public class GlobalPriceChangCommand
    {
        /// <summary>
        /// Set only by Create, not by a constructor; an instance built with new has these fields
        /// null.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Created lazily on first access of DataSetUpdate and then shared by all commands,
        /// whatever their database setting.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;

        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }

        /// <summary>
        /// For DBServerType.SQL this builds a GlobalPriceChangSQL. Any other server type goes to
        /// dbSetting.ThrowServerTypeNotSupportedException and no command is built.
        /// </summary>
        public static GlobalPriceChangCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            GlobalPriceChangCommand aCmd = null;
            switch (dbSetting.ServerType)
            {
                case CYDETOR.Data.DBServerType.SQL:
                    aCmd = new GlobalPriceChangSQL();
                    break;

                default:
                    {
                        dbSetting.ThrowServerTypeNotSupportedException();
                        break;
                    }

            }
            aCmd.myDBSetting = dbSetting;
            aCmd.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            return aCmd;
        }

        /// <summary>
        /// Loads with DocKey -1 only to get an empty table carrying the GlobalPriceChange columns,
        /// then adds one new row. The key comes from the database registry counter for
        /// GlobalUniqueKey. The user IDs stay empty until Save fills them.
        /// </summary>
        public GlobalPriceChangeEntity New()
        {
            DataSet ds = LoadData(-1);
            // The row is still in the Added state when Save runs, which is how Save tells a new
            // document from an edited one.
            DataRow aRow = ds.Tables[0].NewRow();
            aRow["DocKey"] = CYDETOR.Data.DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            aRow["LastModified"] = DateTime.Now;
            aRow["LastModifiedUserID"] = "";
            aRow["CreatedTimeStamp"] = DateTime.Now;
            aRow["CreatedUserID"] = "";

            ds.Tables[0].Rows.Add(aRow);
            return new GlobalPriceChangeEntity(ds);
        }

        /// <summary>
        /// A key with no matching row is not rejected: the entity wraps an empty table, and Save
        /// would then fail on Rows[0].
        /// </summary>
        public GlobalPriceChangeEntity Edit(long docKey)
        {
            DataSet ds = LoadData(docKey);
            return new GlobalPriceChangeEntity(ds);
        }

        /// <summary>
        /// The document is loaded before the DELETE runs, so the asynchronous updater still
        /// receives the row's data after it is gone from the table. A missing key returns without
        /// doing anything.
        /// </summary>
        public void Delete(long docKey)
        {
            DataSet ds = LoadData(docKey);

            if (ds.Tables[0].Rows.Count == 0)
                return;

            myDBSetting.ExecuteNonQuery("DELETE FROM GlobalPriceChange WHERE DocKey=? ", new Object[] { docKey });
            DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
        }

        /// <summary>
        /// Each table is copied because a DataTable can belong to only one DataSet, so adding the
        /// entity's own tables to a new DataSet would fail. The copies are renamed so that the
        /// names become the keys in the serialized JSON.
        /// </summary>
        public void Save(GlobalPriceChangeEntity entity)
        {
            DataTable itemTable = entity.ItemTable.Copy();
            itemTable.TableName = "ItemTable";

            DataTable itemGroupTable = entity.ItemGroupTable.Copy();
            itemGroupTable.TableName = "ItemGroupTable";

            DataTable itemTypeTable = entity.ItemTypeTable.Copy();
            itemTypeTable.TableName = "ItemTypeTable";

            DataTable globalPriceChangeTable = entity.GlobalPriceChangeTable.Copy();
            globalPriceChangeTable.TableName = "GlobalPriceChangeTable";

            DataTable priceCategoryTable = entity.PriceCategoryTable.Copy();
            priceCategoryTable.TableName = "PriceCategoryTable";

            DataTable debtorTable = entity.DebtorTable.Copy();
            debtorTable.TableName = "DebtorTable";

            DataTable creditorTable = entity.CreditorTable.Copy();
            creditorTable.TableName = "CreditorTable";

            DataTable currencyTable = entity.CurrencyTable.Copy();
            currencyTable.TableName = "CurrencyTable";

            DataTable locationTable = entity.LocationTable.Copy();
            locationTable.TableName = "LocationTable";

            DataTable memberTable = entity.MemberTable.Copy();
            memberTable.TableName = "MemberTable";

            DataTable updateGlobalPriceChangeTable = entity.UpdateGlobalPriceChangeTable.Copy();
            updateGlobalPriceChangeTable.TableName = "UpdateGlobalPriceChangeTable";

            DataTable updatePriceCategoryTable = entity.UpdatePriceCategoryTable.Copy();
            updatePriceCategoryTable.TableName = "UpdatePriceCategoryTable";

            DataTable updateDebtorTable = entity.UpdateDebtorTable.Copy();
            updateDebtorTable.TableName = "UpdateDebtorTable";

            DataTable updateCreditorTable = entity.UpdateCreditorTable.Copy();
            updateCreditorTable.TableName = "UpdateCreditorTable";

            DataTable updateCurrencyTable = entity.UpdateCurrencyTable.Copy();
            updateCurrencyTable.TableName = "UpdateCurrencyTable";

            DataTable updateLocationTable = entity.UpdateLocationTable.Copy();
            updateLocationTable.TableName = "UpdateLocationTable";

            DataTable updateMemberTable = entity.UpdateMemberTable.Copy();
            updateMemberTable.TableName = "UpdateMemberTable";

            DataSet data = new DataSet();
            data.Tables.Add(itemTable);
            data.Tables.Add(itemGroupTable);
            data.Tables.Add(itemTypeTable);
            data.Tables.Add(globalPriceChangeTable);
            data.Tables.Add(priceCategoryTable);
            data.Tables.Add(debtorTable);
            data.Tables.Add(creditorTable);
            data.Tables.Add(currencyTable);
            data.Tables.Add(locationTable);
            data.Tables.Add(memberTable);
            data.Tables.Add(updateGlobalPriceChangeTable);
            data.Tables.Add(updatePriceCategoryTable);
            data.Tables.Add(updateDebtorTable);
            data.Tables.Add(updateCreditorTable);
            data.Tables.Add(updateCurrencyTable);
            data.Tables.Add(updateLocationTable);
            data.Tables.Add(updateMemberTable);
            // For range filters, a null From or To bound is replaced by the literal string "null".
            // This changes the entity's own criteria object, not a copy, and it happens before the
            // criteria are serialized. The same step repeats for the group, type, sales tax and
            // purchase tax filters.
            if (entity.GlobalPriceChangeFormCriteria.ItemCodeFilter.Type == FilterType.Range)
            {
                if (entity.GlobalPriceChangeFormCriteria.ItemCodeFilter.From == null)
                    entity.GlobalPriceChangeFormCriteria.ItemCodeFilter.From = "null";

                if (entity.GlobalPriceChangeFormCriteria.ItemCodeFilter.To == null)
                    entity.GlobalPriceChangeFormCriteria.ItemCodeFilter.To = "null";
            }

            if (entity.GlobalPriceChangeFormCriteria.ItemGroupFilter.Type == FilterType.Range)
            {
                if (entity.GlobalPriceChangeFormCriteria.ItemGroupFilter.From == null)
                    entity.GlobalPriceChangeFormCriteria.ItemGroupFilter.From = "null";

                if (entity.GlobalPriceChangeFormCriteria.ItemGroupFilter.To == null)
                    entity.GlobalPriceChangeFormCriteria.ItemGroupFilter.To = "null";
            }

            if (entity.GlobalPriceChangeFormCriteria.ItemTypeFilter.Type == FilterType.Range)
            {
                if (entity.GlobalPriceChangeFormCriteria.ItemTypeFilter.From == null)
                    entity.GlobalPriceChangeFormCriteria.ItemTypeFilter.From = "null";

                if (entity.GlobalPriceChangeFormCriteria.ItemTypeFilter.To == null)
                    entity.GlobalPriceChangeFormCriteria.ItemTypeFilter.To = "null";
            }

            if (entity.GlobalPriceChangeFormCriteria.TaxTypeFilter.Type == FilterType.Range)
            {
                if (entity.GlobalPriceChangeFormCriteria.TaxTypeFilter.From == null)
                    entity.GlobalPriceChangeFormCriteria.TaxTypeFilter.From = "null";

                if (entity.GlobalPriceChangeFormCriteria.TaxTypeFilter.To == null)
                    entity.GlobalPriceChangeFormCriteria.TaxTypeFilter.To = "null";
            }

            if (entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.Type == FilterType.Range)
            {
                if (entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.From == null)
                    entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.From = "null";

                if (entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.To == null)
                    entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.To = "null";
            }

            // Holds the filter entries as strings, keyed by field. A filter with no entries gets
            // no key. For example, an item code filter holding A and B gives ItemCode mapped to
            // the list A, B. The tax type filter is stored under the key SalesTaxType.
            Dictionary<string, List<string>> exemptTable = new Dictionary<string, List<string>>();
            if (entity.GlobalPriceChangeFormCriteria.ItemCodeFilter.Count > 0)
            {
                List<string> itemCode = new List<string>();
                for (int i = 0; i < entity.GlobalPriceChangeFormCriteria.ItemCodeFilter.Count; i++)
                {
                    itemCode.Add(entity.GlobalPriceChangeFormCriteria.ItemCodeFilter[i].ToString());
                }
                exemptTable.Add("ItemCode", itemCode);
            }

            if (entity.GlobalPriceChangeFormCriteria.ItemGroupFilter.Count > 0)
            {
                List<string> itemGroup = new List<string>();
                for (int i = 0; i < entity.GlobalPriceChangeFormCriteria.ItemGroupFilter.Count; i++)
                {
                    itemGroup.Add(entity.GlobalPriceChangeFormCriteria.ItemGroupFilter[i].ToString());
                }
                exemptTable.Add("ItemGroup", itemGroup);
            }

            if (entity.GlobalPriceChangeFormCriteria.ItemTypeFilter.Count > 0)
            {
                List<string> itemType = new List<string>();
                for (int i = 0; i < entity.GlobalPriceChangeFormCriteria.ItemTypeFilter.Count; i++)
                {
                    itemType.Add(entity.GlobalPriceChangeFormCriteria.ItemTypeFilter[i].ToString());
                }
                exemptTable.Add("ItemType", itemType);
            }

            if (entity.GlobalPriceChangeFormCriteria.TaxTypeFilter.Count > 0)
            {
                List<string> taxType = new List<string>();
                for (int i = 0; i < entity.GlobalPriceChangeFormCriteria.TaxTypeFilter.Count; i++)
                {
                    taxType.Add(entity.GlobalPriceChangeFormCriteria.TaxTypeFilter[i].ToString());
                }
                exemptTable.Add("SalesTaxType", taxType);
            }

            if (entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.Count > 0)
            {
                List<string> taxType = new List<string>();
                for (int i = 0; i < entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter.Count; i++)
                {
                    taxType.Add(entity.GlobalPriceChangeFormCriteria.PurchaseTaxTypeFilter[i].ToString());
                }
                exemptTable.Add("PurchaseTaxType", taxType);
            }

            // Json.NET writes the tuple as an object with Item1 (the form criteria) and Item2 (the
            // entry lists), so any reader of Criteria must use those names.
            entity.Criteria = JsonConvert.SerializeObject(new Tuple<GlobalPriceChangeFormCriteria, Dictionary<string, List<string>>> (entity.GlobalPriceChangeFormCriteria, exemptTable));
            // The DataSet becomes one JSON object, with each table name as a key and that table's
            // rows as an array.
            entity.Data = JsonConvert.SerializeObject(data);
            entity.LastModified = DateTime.Now;
            entity.LastModifiedUserID = myUserAuthentication.LoginUserID;
            // This assumes the master table has at least one row. Only a row made by New is still
            // Added here, so the created stamp set in New is replaced by the save time and the
            // login user.
            if (entity.MasterTable.Rows[0].RowState == DataRowState.Added)
            {
                entity.CreatedTimeStamp = DateTime.Now;
                entity.CreatedUserID = myUserAuthentication.LoginUserID;
            }
            // The row is written first and only then queued for the asynchronous update with the
            // same DataSet.
            SaveData(entity.Ds);
            DataSetUpdate.Update(myDBSetting, entity.Ds, AsyncDataSetUpdateAction.Update);
        }

        /// <summary>
        /// The base returns null, and the SQL subclass returns every GlobalPriceChange row.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        /// <summary>
        /// Callers index Tables[0] of the result, so any subclass must return a DataSet whose first
        /// table has the GlobalPriceChange columns.
        /// </summary>
        protected virtual DataSet LoadData(long docKey)
        {
            return null;
        }

        protected virtual void SaveData(DataSet ds)
        {
        }

        public virtual void SetUpdated(long docKey)
        {
        }
    }

    /// <summary>
    /// Backs the base operations with parameterized SQL in which ? marks the DocKey argument.
    /// </summary>
    public class GlobalPriceChangSQL : GlobalPriceChangCommand
    {
        public override DataTable LoadBrowseTable()
        {
            return myDBSetting.GetDataTable("SELECT * FROM GlobalPriceChange", true);
        }

        protected override DataSet LoadData(long docKey)
        {
            DataSet aDataSet = new DataSet();

            // Returns at most the one row matching the key. For -1 it returns an empty table that
            // still has the column schema New relies on.
            aDataSet.Tables.Add(myDBSetting.GetDataTable("SELECT * FROM GlobalPriceChange WHERE DocKey=? ", true, new Object[] { docKey }));

            return aDataSet;
        }

        protected override void SaveData(DataSet ds)
        {
            // Only the first table is written, and the select statement names GlobalPriceChange as
            // its target.
            myDBSetting.SimpleSaveDataTable(ds.Tables[0], "SELECT * FROM GlobalPriceChange");
        }

        /// <summary>
        /// Marks the document by setting Updated to 'T'. Nothing in this class calls it.
        /// </summary>
        public override void SetUpdated(long docKey)
        {
            myDBSetting.ExecuteNonQuery("UPDATE GlobalPriceChange SET Updated='T' WHERE DocKey=?", new object[] { docKey });
        }
    }
}

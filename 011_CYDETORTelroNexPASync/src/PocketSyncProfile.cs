/*
 * Loads, edits and saves the PocketSyncProfile table through a DataSet. Create picks the concrete
 * subclass from the server type and attaches the DBSetting. Callers then call LoadData to fill the
 * table, add rows with NewProfile, check ProfileHasChanged, and write back with SaveData. Both
 * database calls run inside their own transaction.
 */
using System;
using System.Data;
using CYDETOR.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.PASync
{
    public class PocketSyncProfile
    {
        public const string PocketSyncProfileTableName = "PocketSyncProfile";

        protected DBSetting myDBSetting;

        protected System.Data.DataSet myProfileDataSet;

        public DataSet ProfileDataSet{get{return myProfileDataSet;}set{myProfileDataSet=value;}}
        public DataTable ProfileTable{get{return myProfileDataSet.Tables[PocketSyncProfileTableName];}}

        protected PocketSyncProfile()
        {
            myProfileDataSet=new DataSet();
        }

        /// <summary>
        /// Only SQL servers are supported; any other server type throws ArgumentException. The
        /// setting is assigned after construction, so constructors must not use myDBSetting.
        /// </summary>
        static public PocketSyncProfile Create(DBSetting dbSetting)
        {
            PocketSyncProfile result;
            if(dbSetting.ServerType==DBServerType.SQL)
            {
                result=new PocketSyncProfileSql();
            }
            else
            {
                throw new ArgumentException("Server type: "+dbSetting.ServerType+" not supported.");
            }

            result.myDBSetting=dbSetting;
            return result;
        }
        /// <summary>
        /// LoadData must run first, since ProfileTable is null until the table is filled and NewRow
        /// would then throw. The key comes from the registry counter, and ExpiredDays defaults to
        /// 7.
        /// </summary>
        public DataRow NewProfile()
        {
            DataRow row = ProfileTable.NewRow();
            row.BeginEdit();
            row["ProfileKey"] = DBRegistry.Create(myDBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["ProfileName"] = "";
            row["ExpiredDays"] = 7;
            row.EndEdit();
            ProfileTable.Rows.Add(row);
            return row;
        }
		
        public bool ProfileHasChanged()
        {
            // The table is null when LoadData has not run, because the table collection returns
            // null for an unknown name.
            if(ProfileTable==null)
                return false;
            DataTable changedTable = ProfileTable.GetChanges();
            if(changedTable==null || changedTable.Rows.Count==0)
                return false;
            // One or more pending added, changed or deleted rows count as a change.
            if(changedTable.Rows.Count>=1)
                return true;
            return false;
        }

        virtual public void LoadData()
        {
        }

        virtual public void SaveData()
        {
        }
    }
    class PocketSyncProfileSql:PocketSyncProfile
    {
        private const string
            LoadPocketSyncProfileSql="SELECT * FROM PocketSyncProfile ";
        internal PocketSyncProfileSql():base()
        {
        }
        public override void LoadData()
        {
            DBSetting dbSetting=myDBSetting.StartTransaction();
            try
            {
                SqlCommand myCommand = dbSetting.CreateCommand();
                myCommand.CommandText=LoadPocketSyncProfileSql;
                SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
                // AddWithKey also loads the primary key, which SaveData's command builder needs to
                // make update and delete commands.
                myAdapter.MissingSchemaAction=MissingSchemaAction.AddWithKey;
                myAdapter.Fill(myProfileDataSet, PocketSyncProfileTableName);
                // Commit is skipped when the fill throws, and EndTransaction in finally still
                // runs.
                dbSetting.Commit();
            } 
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally 
            {
                dbSetting.EndTransaction(); 
            }
        }
        public override void SaveData()
		{
			DBSetting dbSetting=myDBSetting.StartTransaction();
			try
			{
				SqlCommand myCommand = dbSetting.CreateCommand();
				myCommand.CommandText=LoadPocketSyncProfileSql;
				SqlDataAdapter myAdapter = new SqlDataAdapter(myCommand);
				// The builder attaches to the adapter and derives insert, update and delete
				// commands from the same SELECT; the instance is not kept.
				new SqlCommandBuilder(myAdapter);
				myAdapter.Update(myProfileDataSet, PocketSyncProfileTableName);
				dbSetting.Commit();
			} 
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally 
			{
				dbSetting.EndTransaction(); 
			}
		}

    }
}

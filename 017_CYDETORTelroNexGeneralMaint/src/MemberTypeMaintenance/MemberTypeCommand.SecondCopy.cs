/*
 * Loads, creates, saves and deletes member type records in the MemberType table, then passes each
 * change to a shared asynchronous dataset updater and writes audit trail and activity entries.
 * Create returns the SQL subclass, which runs the actual queries through LoadData, SaveData,
 * DeleteData and LoadBrowseTable. The base class holds the workflow around those queries. Entities
 * wrap the loaded DataSet and call back into SaveMemberType. Deleting and saving both read the row
 * before writing to the database, so the audit text and the updater's copy still reflect the state
 * before the change.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.GeneralMaint.MemberTypeMaintenance
{
	#region MemberTypeCommand
	public class MemberTypeCommand
	{
		#region MemberTypeCommandSQL
		/// <summary>
		/// SQL Server implementation of the data hooks; each ? placeholder is filled from the
		/// trailing arguments passed to the DBSetting helpers.
		/// </summary>
		public class MemberTypeCommandSQL : MemberTypeCommand
		{
			#region Constructor
			public MemberTypeCommandSQL(DBSetting dbSetting) : base(dbSetting)
			{
			}

			#endregion

			#region LoadBrowseTable
			/// <summary>
			/// Returns every member type, sorted by its code, for browsing.
			/// </summary>
			public override DataTable LoadBrowseTable()
			{
				DataTable dataTable = myDBSetting.GetDataTable("SELECT * FROM MemberType ORDER BY MemberType", true);
				return dataTable;
			}
			#endregion
			#region Data
			/// <summary>
			/// An empty code loads only the table schema with no rows, which NewMemberType uses to
			/// get a blank table. Any other code loads the matching row, so the table holds zero or
			/// one row.
			/// </summary>
			protected override DataSet LoadData(string memberType)
			{
				DataSet ds = new DataSet();

				// A null code throws here on Length, so callers must pass an empty string rather
				// than null.
				if (memberType.Length == 0)
					myDBSetting.LoadSchema(ds, "MemberType", "SELECT * FROM MemberType");
				else
					myDBSetting.LoadDataSet(ds, "MemberType", "SELECT * FROM MemberType WHERE MemberType=?", true, memberType);

				return ds;
			}

			/// <summary>
			/// Writes the pending changes of the MemberType table back to the database and rethrows
			/// duplicate-key and concurrency failures with localized messages.
			/// </summary>
			protected override void SaveData(DataSet ds)
			{
				DataTable dt = ds.Tables["MemberType"];
				try
				{
					myDBSetting.SimpleSaveDataTable(dt, "SELECT * FROM MemberType");
				}
				catch (PrimaryKeyException pkex)
				{
					// The duplicate message names the first row's code, which is the row the
					// entity wraps.
					string memberType = dt.Rows[0]["MemberType"].ToString();
					throw new PrimaryKeyException(Localizer.GetString(BaseStringId.DuplicateRecord, myDisplayName, memberType),
						"", pkex);
				}
				catch (DBConcurrencyException cex)
				{
					throw new DataAccessException(Localizer.GetString(BaseStringId.RecordHasBeenModified, cex));
				}
			}

			/// <summary>
			/// A MissingMasterDataException means another table still depends on this member type;
			/// it is rethrown as an application error that names that table's display name.
			/// </summary>
			protected override void DeleteData(string memberType)
			{
                try
                {
                    myDBSetting.ExecuteNonQuery("DELETE FROM MemberType WHERE MemberType=?", memberType);
                }
                catch (DBConcurrencyException)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.RecordHasBeenDeleted));
                }
                catch (ContextException.MissingMasterDataException mdex)
                {
                    throw new ContextException.StandardApplicationException(Localizer.GetString(BaseStringId.CannotDeleteBecauseHasTransaction, myDisplayName, memberType, DataHelper.GetDisplayName(mdex.DepentByTableName)));
                }
            }
			#endregion
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Internal; callers obtain an instance through Create so they get the subclass for the
		/// server type.
		/// </summary>
		internal MemberTypeCommand(DBSetting dbSetting)
		{
            myDisplayName = Localizer.GetString(GeneralMaintStringId.MemberType);
			myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
		}

		/// <summary>
		/// Only the SQL server type gets a command; in any other case the unsupported-server helper
		/// is called and command stays null in that branch.
		/// </summary>
		public static MemberTypeCommand Create(DBSetting dbSetting)
		{
			MemberTypeCommand command = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				command = new MemberTypeCommandSQL(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			return command;
		}
		#endregion

		#region Member Variables

		protected DBSetting myDBSetting;
        protected string myDisplayName;
        /// <summary>
        /// Shared by every command instance and created lazily on first use of DataSetUpdate.
        /// </summary>
        private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate = null;

        protected UserAuthentication myUserAuthentication = null;

        public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                    myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
                return myDataSetUpdate;
            }
        }
		#endregion


        public DBSetting DBSetting
		{
			get{ return myDBSetting; }
		}

        public string DisplayName
        {
            get { return myDisplayName; }
        }

        /// <summary>
        /// Loads the empty schema and adds one row with an empty code and Level 1, returning it as
        /// a new, unsaved entity. The caller must set a code before saving, because SaveMemberType
        /// rejects an empty code.
        /// </summary>
        public MemberTypeEntity NewMemberType()
		{
			DataSet ds = LoadData("");

			DataRow row = ds.Tables[0].NewRow();
			row["MemberType"] = "";
			row["Level"] = 1;
			
			ds.Tables[0].Rows.Add(row);

			return new MemberTypeEntity(this, ds);
		}
		
		public MemberTypeEntity GetMemberType(string memberType)
		{
			DataSet ds = LoadData(memberType);

			// Returns null when no row has that code.
			if (ds.Tables[0].Rows.Count == 0)
				return null;

			return new MemberTypeEntity(this, ds);
		}


        /// <summary>
        /// Loads the row before deleting it so the async updater and the audit message still have
        /// its values afterwards. Throws RecordHasBeenDeleted if the row is already gone.
        /// </summary>
        public void DeleteRace(string memberType)
        {
            DataSet ds = LoadData(memberType);

            if (ds.Tables[0].Rows.Count == 0)
                throw new DataAccessException(Localizer.GetString(BaseStringId.RecordHasBeenDeleted));

            MemberTypeEntity memberTypeEntity = new MemberTypeEntity(this, ds);
            DeleteData(memberType);
            DataSetUpdate.Update(myDBSetting, ds, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);
            AuditTrail.Log(myDBSetting, "", 0
            , AuditTrail.EventType.Delete
            , Localizer.GetString(GeneralMaintStringId.DeleteMemberTypeMaintAuditTrail, memberType)
             , GenerateAuditTrailEventMessage(memberTypeEntity.Row));
            // Activity
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedMemberType, myUserAuthentication.LoginUserID, memberType), "");
        }


        public void SaveMemberType(MemberTypeEntity memberType)
		{
			// For a row that is being edited, the code and the audit text come from the row's
			// Original version. A code renamed from A to B is therefore logged as an edit of A.
			if (memberType.MemberType.ToString().Length == 0)
				throw new EmptyMemberTypeException();

			string memberTypeCode = memberType.MemberType.ToString();
            bool isModified = memberType.Row.RowState == DataRowState.Modified;
            string auditMessage = "";
            if (isModified)
            {
                memberTypeCode = memberType.Row["MemberType", DataRowVersion.Original].ToString();
                auditMessage = GenerateAuditTrailEventMessage(memberType.Row);
            }

            // The copy is taken before SaveData, so the async updater receives the dataset with
            // the row states it had before saving.
            DataSet dscopy = memberType.myDataSet.Copy();
            SaveData(memberType.myDataSet);
            DataSetUpdate.Update(myDBSetting, dscopy, CYDETOR.Application.AsyncDataSetUpdateAction.Save);       

            // Audit and activity logging is skipped when there is no authentication object. Any
            // row whose state is not Modified, for example a newly added one, is logged as New.
            if (myUserAuthentication != null)
            {
                if (isModified)
                {
                    AuditTrail.Log(myDBSetting, "", 0
                        , AuditTrail.EventType.Modify
                        , Localizer.GetString(GeneralMaintStringId.EditMemberTypeMaintAuditTrail, memberTypeCode)
                        , auditMessage);
                    Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedMemberType, myUserAuthentication.LoginUserID, memberTypeCode), "");
                }
                else
                {
                    AuditTrail.Log(myDBSetting, "", 0
                        , AuditTrail.EventType.New
                        , Localizer.GetString(GeneralMaintStringId.NewMemberTypeMaintAuditTrail, memberTypeCode)
                        , "");

                    //Activity 
                    Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedMemberType, myUserAuthentication.LoginUserID, memberTypeCode), "");

                }
            }
        }

        /// <summary>
        /// Builds one line per column, using localized headers for MemberType, Description and
        /// Level and the raw column name for any other column. For a Modified row, only changed
        /// columns appear. For example, a Level changed from 1 to 2 gives "Level: 1 To 2" with the
        /// localized connecting word. Any other row lists every column with its current value.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder messageBuilder = new StringBuilder();
            foreach (DataColumn dc in row.Table.Columns)
            {
                string columnHeader;
                if (dc.ColumnName == "MemberType")
                    columnHeader = Localizer.GetString(GeneralMaintStringId.MemberType);
                else if (dc.ColumnName == "Description")
                    columnHeader = Localizer.GetString(GeneralMaintStringId.Description);
                else if (dc.ColumnName == "Level")
                    columnHeader = Localizer.GetString(GeneralMaintStringId.Level);                
                else
                    columnHeader = dc.ColumnName;

                if (row.RowState == DataRowState.Modified)
                {
                    if (!row[dc, DataRowVersion.Original].Equals(row[dc]))
                        messageBuilder.AppendLine(columnHeader + ": " + row[dc, DataRowVersion.Original] + " "
                            + Localizer.GetString(GeneralMaintStringId.To) + " " + row[dc]);
                }
                else
                    messageBuilder.AppendLine(columnHeader + ": " + row[dc]);

            }
            return messageBuilder.ToString();
        }

        /// <summary>
        /// The base versions of these hooks return null or do nothing, so the command only works
        /// through a subclass such as the one Create returns.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
		{
			return null;
		}

		#region Abstraction
		protected virtual DataSet LoadData(string memberType)
		{
            return null;
        }

		protected virtual void SaveData(DataSet ds)
		{
		}

		protected virtual void DeleteData(string memberType)
		{
		}

		#endregion
	}
	#endregion
}

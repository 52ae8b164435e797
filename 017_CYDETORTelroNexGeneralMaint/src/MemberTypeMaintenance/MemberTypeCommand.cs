/*
 * Loads, creates, saves and deletes member type rows and logs each change. Create picks the SQL
 * subclass, which supplies the database work through the virtual LoadData, SaveData, DeleteData
 * and LoadBrowseTable. The base class wraps these calls with validation and with audit trail and
 * activity logging. After a save or delete, the affected dataset goes to the static DataSetUpdate
 * together with the DBSetting, the same key under which the maintenance form registers its grid
 * handler.
 */
using System;
using System.Data;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.GeneralMaint.MemberTypeMaintenance
{
	public class MemberTypeCommand
	{
		protected DBSetting myDBSetting;
		protected string myDisplayName;
		/// <summary>
		/// Created on first use by the DataSetUpdate getter and shared by every instance.
		/// </summary>
		private static AsyncDataSetUpdate myDataSetUpdate = null;
		protected UserAuthentication myUserAuthentication; 
		
		#region Contructor
		internal MemberTypeCommand(DBSetting dbSetting)
		{
			myDisplayName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.MemberType);
			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
		}

		/// <summary>
		/// cmd stays null for other server types unless ThrowServerTypeNotSupportedException
		/// throws.
		/// </summary>
		public static MemberTypeCommand Create(DBSetting dbSetting)
		{
			MemberTypeCommand cmd = null;

			switch (dbSetting.ServerType)
			{
				case DBServerType.SQL:
					cmd = new MemberTypeCommandSQL(dbSetting);
					break;
				default:
					dbSetting.ThrowServerTypeNotSupportedException();
					break;
			}

			return cmd;
		}
		#endregion Contructor

		#region Public Property
		public static AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				if (myDataSetUpdate == null)
					myDataSetUpdate = new AsyncDataSetUpdate();
				return myDataSetUpdate;
			}
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public string DisplayName
		{
			get { return myDisplayName; }
		}
		#endregion Public Property

		#region Public Function
		/// <summary>
		/// LoadData with an empty key loads only the table schema, so the dataset holds just this
		/// one added row, with an empty key and Level 1. SaveMemberType rejects it until a key is
		/// entered.
		/// </summary>
		public MemberTypeEntity NewMemberType()
		{
			DataSet dataSet = LoadData("");
			DataRow row = dataSet.Tables[0].NewRow();
			row["MemberType"] = "";
			row["Level"] = 1;
			dataSet.Tables[0].Rows.Add(row);
			return new MemberTypeEntity(this, dataSet);
		}

		/// <summary>
		/// Returns null when no row has this key.
		/// </summary>
		public MemberTypeEntity GetMemberType(string memberType)
		{
			DataSet dataSet = LoadData(memberType);
			if (dataSet.Tables[0].Rows.Count == 0)
				return null;
			else
				return new MemberTypeEntity(this, dataSet);
		}

		public void DeleteMemberType(string memberType)
		{
			// The row is loaded first so that a missing key fails with a data-access error and so
			// that its values survive for the audit message after the delete.
			DataSet dataSet = LoadData(memberType);
			if (dataSet.Tables[0].Rows.Count == 0)
				throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));

			MemberTypeEntity entity = new MemberTypeEntity(this, dataSet);

			DeleteData(memberType);

			// The loaded row is still Unchanged, so UpdateDataSet finds the grid row by its
			// original key and GenerateAuditTrailEventMessage lists every column.
			DataSetUpdate.Update(myDBSetting, dataSet, AsyncDataSetUpdateAction.Delete);

            AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.DeleteMemberTypeMaintAuditTrail, memberType), GenerateAuditTrailEventMessage(entity.Row));
            Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.DeletedMemberType, myUserAuthentication.LoginUserID, memberType), "");
		}

		public void SaveMemberType(MemberTypeEntity memberType)
		{
			// Whitespace counts as empty: a key of three spaces trims to length 0 and throws.
			if (memberType.MemberType.ToString().Trim().Length == 0)
				throw new EmptyMemberTypeException();

			// The copy keeps the row's Added or Modified state and original values whatever
			// SaveData does to the entity's own dataset; both the logging and the broadcast read
			// the copy.
			DataSet copy = memberType.myDataSet.Copy();
			SaveData(memberType.myDataSet);
			DataRow savedRow = copy.Tables[0].Rows[0];
			string memberTypeString = memberType.MemberType.ToString();
			// Logging comes after SaveData, so no entries are written if the save throws.
			if (myUserAuthentication != null)
			{
				// A Modified row is logged as an edit under its key from before the edit; any
				// other state is logged as a new record.
				if (savedRow.RowState == DataRowState.Modified)
				{
					memberTypeString = savedRow["MemberType", DataRowVersion.Original].ToString();
                    AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.EditMemberTypeMaintAuditTrail, memberTypeString), GenerateAuditTrailEventMessage(savedRow));
                    Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.UpdatedMemberType, myUserAuthentication.LoginUserID, memberTypeString), "");
				}
				else
				{
                    AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.NewMemberTypeMaintAuditTrail, memberTypeString), "");
                    Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.CreatedMemberType, myUserAuthentication.LoginUserID, memberTypeString), "");
				}
			}

			// Sent even when no user authentication exists; the form uses the copy's row state to
			// choose between adding and overwriting its grid row.
			DataSetUpdate.Update(myDBSetting, copy, AsyncDataSetUpdateAction.Update);
		}

		/// <summary>
		/// Builds one line per column, labelled with a localized name for the three known columns
		/// and with the raw column name otherwise. Modified rows list only changed columns as old
		/// value, localized To, new value; for example, Level changed from 1 to 2 gives Level: 1 To
		/// 2. Rows in any other state list every column with its value.
		/// </summary>
		private string GenerateAuditTrailEventMessage(DataRow row)
		{
			StringBuilder sb = new StringBuilder();
			foreach (DataColumn column in row.Table.Columns)
			{
				string columnDescription;
				if (column.ColumnName == "MemberType")
				columnDescription = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.MemberType);
				else if (column.ColumnName == "Description")
				columnDescription = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Description);
				else if (column.ColumnName == "Level")
				columnDescription = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Level);
				else 
					columnDescription = column.ColumnName;
				if (row.RowState == DataRowState.Modified)
				{
					// Equals compares the boxed values, so an unchanged column writes no line,
					// including one that is DBNull in both versions.
					if (!row[column, DataRowVersion.Original].Equals(row[column]))
                        sb.AppendLine(columnDescription + ": " + row[column, DataRowVersion.Original] + " " + CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.To) + " " + row[column]);
				}
				else 
                    sb.AppendLine(columnDescription + ": " + row[column]);
			}
			return sb.ToString();
		}
		#endregion

		#region Public Virtual Function
		/// <summary>
		/// The base versions return null or do nothing; only the SQL subclass built by Create
		/// supplies real data access.
		/// </summary>
		public virtual DataTable LoadBrowseTable()
		{
			return null;
		}
		#endregion Public Virtual Function

		#region Protected Virtual Function
		protected virtual System.Data.DataSet LoadData(string memberType)
		{
			return null;
		}
		protected virtual void SaveData(System.Data.DataSet ds)
		{
		}
		protected virtual void DeleteData(string memberType)
		{
		}
		#endregion


		public class MemberTypeCommandSQL : MemberTypeCommand
		{
			public MemberTypeCommandSQL(DBSetting dbSetting)
				: base(dbSetting)
			{
			}
			#region Public Virtual Function
			public override System.Data.DataTable LoadBrowseTable()
			{
				// Loads every member type ordered by key, for the browse grid.
				return myDBSetting.GetDataTable("SELECT * FROM MemberType ORDER BY MemberType", true);
			}
			#endregion

			#region Protected Virtual Function
			protected override DataSet LoadData(string memberType)
			{
				DataSet ds = new DataSet();
				// An empty key loads only the schema, giving an empty table that NewMemberType
				// adds its row to; otherwise the key is passed as a query parameter.
				if (memberType.Length == 0)
					myDBSetting.LoadSchema(ds, "MemberType", "SELECT * FROM MemberType");
				else
					myDBSetting.LoadDataSet(ds, "MemberType", "SELECT * FROM MemberType WHERE MemberType=?", true, memberType);

				return ds;
			}

			protected override void SaveData(DataSet ds)
			{
				DataTable table = ds.Tables["MemberType"];
				try
				{
					myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM MemberType");
				}
				catch (PrimaryKeyException ex)
				{
					// Rethrows a duplicate key with a localized message that names the entered
					// key, taken from the first row, and keeps the caught exception as the inner
					// one.
					string id = table.Rows[0]["MemberType"].ToString();
					throw new PrimaryKeyException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, id), "", ex);
				}
				catch (DBConcurrencyException ex)
				{
					throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted, ex));
				}
			}

			protected override void DeleteData(string memberType)
			{
				try
				{
					myDBSetting.ExecuteNonQuery("DELETE FROM MemberType WHERE MemberType=?", memberType);
				}
				catch (DBConcurrencyException)
				{
					throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
				}
				catch (TelroNex.ContextException.MissingMasterDataException ex)
				{
					// A key still referenced by another table is reported with that table's
					// display name.
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorMissingMasterData, myDisplayName, memberType, DataHelper.GetDisplayName(ex.DepentByTableName)));
				}
			}
			#endregion Protected Override Function
		}
	}

	
}

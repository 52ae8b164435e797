/*
 * Loads, creates, saves and deletes Race records. Create picks the SQL subclass from the server
 * type and attaches the database settings and user authentication. The public methods then call
 * the protected virtual LoadData, SaveData and DeleteData that the subclass overrides. Entities
 * wrap a DataSet whose first table's first row is the record. After a save or delete, the command
 * writes audit-trail and activity-log entries and passes the data set to the shared
 * AsyncDataSetUpdate.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.RaceMaintenance
{
	/// <summary>
	/// Race Maintenance Command Class
	/// </summary>
	public class RaceCommand
	{
		#region Subclass
		//=====================================================================
		/// <summary>
		/// Race Maintenance Command Class for SQL
		/// </summary>
		public class RaceCommandSQL : RaceCommand
		{
			/// <summary>
			/// Return the Race Table for Browse
			/// </summary>
			/// <returns></returns>
			public override DataTable LoadBrowseTable()
			{
				// Browse rows are sorted by the Race key.
				return myDBSetting.GetDataTable("SELECT * FROM Race ORDER BY Race", true);
			}

			/// <summary>
			/// Load data form database
			/// </summary>
			/// <param name="race"></param>
			/// <returns></returns>
			protected override DataSet LoadData(string race)
			{
				DataSet ds = new DataSet();
				// An empty key loads only the schema, giving the empty table that NewRace adds its
				// row to; any other key fills the table through the single ? parameter.
				if (race.Length == 0)
					myDBSetting.LoadSchema(ds, "Race", "SELECT * FROM Race");
				else
					myDBSetting.LoadDataSet(ds, "Race", "SELECT * FROM Race WHERE Race=?", true, race);
				return ds;
			}

			protected override void SaveData(DataSet ds)
			{
				DataTable table = ds.Tables["Race"];
				try
				{
					myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM Race");
				}
				catch (PrimaryKeyException ex)
				{
					// Rethrows the duplicate with a message naming the display name and the key in
					// the first row, keeping the original as the inner exception.
					string race = table.Rows[0]["Race"].ToString();
					throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, race), "", ex);
				}
				catch (DBConcurrencyException e)
				{
					// A concurrency failure means the row was changed or deleted since it was
					// loaded.
					throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted, e));
				}
			}

			protected override void DeleteData(string race)
			{
				try
				{
					myDBSetting.ExecuteNonQuery("DELETE FROM Race WHERE Race=?", race);
				}
				catch (DBConcurrencyException)
				{
					throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
				}
				catch (MissingMasterDataException missingEx)
				{
					// The delete failed because another table still refers to this race; the
					// message names that dependent table's display name.
					throw new StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, myDisplayName, race, DataHelper.GetDisplayName(missingEx.DepentByTableName)));
				}
			}
		}
		#endregion

		//=====================================================================
		protected DBSetting myDBSetting;
		protected string myDisplayName;
		/// <summary>
		/// Static, so one instance is shared by all commands; it is created on first use of
		/// DataSetUpdate.
		/// </summary>
		private static AsyncDataSetUpdate myDataSetUpdate;
		protected UserAuthentication myUserAuthentication = null;

		#region Construction Functions
		/// <summary> Constructor </summary>
		internal RaceCommand()
		{
			// Used in the duplicate-key and missing-master-data messages.
			myDisplayName = Localizer.GetString(GeneralMaintStringId.Race);
		}

		/// <summary>
		/// Create the Race Command. According to the type of database.
		/// </summary>
		/// <param name="dbSetting">The Database Setting</param>
		/// <returns>Race Command</returns>
		public static RaceCommand Create(DBSetting dbSetting)
		{
			RaceCommand cmd = null;
			/******** Create according to the type of database ********/
			switch (dbSetting.ServerType)
			{
				// Only SQL servers get a command; every other server type goes to
				// ThrowServerTypeNotSupportedException.
				case DBServerType.SQL: cmd = new RaceCommandSQL(); break;
				default: dbSetting.ThrowServerTypeNotSupportedException(); break;
			}
			/******** Initialize some parameter ********/
			cmd.myDBSetting = dbSetting;
            // Supplies LoginUserID for the activity-log messages.
            cmd.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			return cmd;
		}
		#endregion

		public static AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				if (myDataSetUpdate == null)
					myDataSetUpdate = new AsyncDataSetUpdate();
				return myDataSetUpdate;
			}
		}

		#region ******** Property ********
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public string DisplayName
		{
			get { return myDisplayName; }
		}
		#endregion

		#region ******** Public Methods ********
		/// <summary>
		/// Create a new Race.
		/// </summary>
		/// <returns>RaceEntity</returns>
		public RaceEntity NewRace()
		{
			// The loaded table is empty, so the key starts as "" and SaveRace will reject the
			// record until a key is entered.
			DataSet ds = LoadData("");
			DataRow row = ds.Tables[0].NewRow();
			row["Race"] = "" ;
			ds.Tables[0].Rows.Add(row);
			return new RaceEntity(this, ds);
		}

		/// <summary>
		/// Create a Race Entity based on the Race.
		/// </summary>
		/// <param name="race">Race</param>
		/// <returns>RaceEntity</returns>
		public RaceEntity GetRace(string race)
		{
			DataSet ds = LoadData(race);
			// Returns null when no row matches, so callers must check for it.
			if (ds.Tables[0].Rows.Count == 0)
				return null;
			return new RaceEntity(this, ds);
		}

		/// <summary>
		/// Delete the Race record based on the Race.
		/// </summary>
		/// <param name="race">Race</param>
		/// <returns>void</returns>
		public void DeleteRace(string race)
		{
			DataSet ds = LoadData(race);
			// A race already gone fails here, before anything is deleted or logged.
			if (ds.Tables[0].Rows.Count == 0)
				throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
			// The entity is built before the delete so its unchanged row still holds every column
			// for the audit message, which lists all of them.
			RaceEntity raceEntity = new RaceEntity(this, ds);// Create RaceEntity for get some parameter for AuditTrail
			DeleteData(race);
			DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
			AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteRaceMaintAuditTrail, race),
				GenerateAuditTrailEventMessage(raceEntity.Row));
            // Log into Activity Log
            ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                Localizer.GetString(GeneralMaintStringId.DeletedRace, myUserAuthentication.LoginUserID, race),
                "");
		}

		/// <summary>
		/// Save the Race Entity 
		/// </summary>
		/// <param name="race">RaceEntity</param>
		public void SaveRace(RaceEntity race)
		{
			// A whitespace-only key such as " " is rejected before any database work.
			if (race.Race.ToString().Trim().Length == 0)
			{
				throw new EmptyRaceException();
			}

			// DataSet.Copy keeps row states and original versions, so the audit branch reads the
			// pre-save state from tempDS rather than from the saved set.
			DataSet tempDS = race.myDataSet.Copy();
			SaveData(race.myDataSet);
			DataRow savedRow = tempDS.Tables[0].Rows[0];
			#region AuditTrail
			// A new record is logged under its current key.
			string credit = race.Race.ToString();
			if (myUserAuthentication != null)
			{
				// A Modified row is logged as an edit under its original key, with a per-field
				// diff. For example, renaming "A" to "B" logs "A" with "Race: A To B". Any other
				// state is logged as new.
				if (savedRow.RowState == DataRowState.Modified)
				{
					credit = savedRow["Race", DataRowVersion.Original].ToString();
					AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditRaceMaintAuditTrail, credit),
						GenerateAuditTrailEventMessage(savedRow));
                    // Log into Activity Log
                    ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                        Localizer.GetString(GeneralMaintStringId.UpdatedRace, myUserAuthentication.LoginUserID, credit),
                        "");
				}
				else
				{
					AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewRaceMaintAuditTrail, credit), "");
                    // Log into Activity Log
                    ActivityStream.Activity.Log(myDBSetting, "", 0, 0,
                        Localizer.GetString(GeneralMaintStringId.CreatedRace, myUserAuthentication.LoginUserID, credit),
                        "");
				}
			}
			#endregion

			// Other listeners are notified with the copied data set.
			DataSetUpdate.Update(myDBSetting, tempDS, AsyncDataSetUpdateAction.Update);
		}

		/// <summary>
		/// Combile all information, for generate the AuditTrail Message
		/// </summary>
		/// <param name="row">DataRow</param>
		/// <returns>string</returns>
		private string GenerateAuditTrailEventMessage(DataRow row)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			// Race and Description get localized labels; every other column is shown by its raw
			// name.
			foreach (DataColumn col in row.Table.Columns)
			{
				string fieldName;
				if (col.ColumnName == "Race")
					fieldName = Localizer.GetString(GeneralMaintStringId.Race);
				else if (col.ColumnName == "Description")
					fieldName = Localizer.GetString(GeneralMaintStringId.Description);
				else
					fieldName = col.ColumnName;
				// For Modified rows only changed columns appear, as "field: old To new"; rows in
				// any other state list every column with its current value.
				if (row.RowState == DataRowState.Modified)
				{
					// Compares boxed values with Equals, so two DBNull values count as unchanged.
					if (!row[col, DataRowVersion.Original].Equals(row[col]))
					{
						builder.AppendLine(fieldName + ": " + row[col, DataRowVersion.Original].ToString() + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + row[col].ToString());
					}
				}
				else
				{
					builder.AppendLine(fieldName + ": " + row[col].ToString());
				}
			}
			return builder.ToString();
		}
		#endregion

		#region ******** SubClass Should Override ********

		/// <summary>
		/// Return the Race Table for Browse
		/// </summary>
		/// <returns></returns>
		public virtual DataTable LoadBrowseTable()
		{
			// A subclass must override this; the base returns null.
			return null;
		}

		/// <summary>
		/// Load data form database
		/// </summary>
		/// <param name="race"></param>
		/// <returns></returns>
		protected virtual DataSet LoadData(string race)
		{
			// NewRace, GetRace and DeleteRace index into this result, so the subclass must return
			// a data set with at least one table.
			return null;
		}

		/// <summary>
		/// The base does nothing, so a subclass must override this for saves to reach the database.
		/// </summary>
		protected virtual void SaveData(DataSet ds)
		{
		}

		/// <summary>
		/// The base does nothing, so a subclass must override this for deletes to reach the
		/// database.
		/// </summary>
		protected virtual void DeleteData(string race)
		{
		}
		#endregion
	}
}

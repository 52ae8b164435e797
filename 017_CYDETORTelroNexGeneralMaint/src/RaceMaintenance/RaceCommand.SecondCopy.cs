/*
 * Manages Race master records. A factory picks a SQL Server subclass that supplies the actual
 * queries, and the base class turns those queries into new, fetched, saved and deleted RaceEntity
 * objects. Each save or delete also writes an audit-trail entry and an activity-stream entry, and
 * hands a dataset to a shared AsyncDataSetUpdate. Commands must come from Create, so that the
 * database setting and user authentication are set before any method runs.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.RaceMaintenance
{
	public class RaceCommand {
		#region RaceCommandSQL

		/// <summary>
		/// Supplies the SQL for the virtual data methods. The Race column is the key used by every
		/// lookup and delete.
		/// </summary>
		public class RaceCommandSQL : RaceCommand {
			public override DataTable LoadBrowseTable() {
				return myDBSetting.GetDataTable("SELECT * FROM Race ORDER BY Race", true);
			}

			protected override DataSet LoadData(string race) {
				DataSet ds = new DataSet();
				// An empty key loads only the table schema. This gives NewRace an empty table with
				// the right columns to add a row to.
				if (race.Length == 0) {
					myDBSetting.LoadSchema(ds, "Race", "SELECT * FROM Race");
				} else {
					myDBSetting.LoadDataSet(ds, "Race", "SELECT * FROM Race WHERE Race=?",
						true, race);
				}
				return ds;
			}

			protected override void SaveData(DataSet ds) {
				DataTable table = ds.Tables["Race"];
				try {
					myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM Race");
				}
				catch (PrimaryKeyException e) {
					string raceValue = table.Rows[0]["Race"].ToString();
					throw new PrimaryKeyException(CYDETOR.Localization.Localizer.GetString(BaseStringId.DuplicateKeyFound,
						myDisplayName, raceValue), "", e);
				}
				catch (DBConcurrencyException e) {
					throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(BaseStringId.DataModifiedByOtherUser, e));
				}
			}

			protected override void DeleteData(string race) {
				try {
					myDBSetting.ExecuteNonQuery("DELETE FROM Race WHERE Race=?", race);
				}
				catch (DBConcurrencyException) {
					throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(BaseStringId.DataNeedReload));
				}
				catch (CYDETOR.TelroNex.ContextException.MissingMasterDataException e) {
					throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(CYDETOR.Localization.Localizer.GetString(BaseStringId.CannotDeleteDueToDependency,
						myDisplayName, race, DataHelper.GetDisplayName(e.DepentByTableName)));
				}
			}
		}

		#endregion

		protected DBSetting myDBSetting;
		protected string myDisplayName;
		/// <summary>
		/// Static, so one updater is shared by every command. It is created on first use through
		/// DataSetUpdate.
		/// </summary>
		static AsyncDataSetUpdate myDataSetUpdate;
		protected UserAuthentication myUserAuthentication;

		internal RaceCommand()
		{
			myDisplayName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Race);
		}

		public static RaceCommand Create(CYDETOR.Data.DBSetting dbSetting)
		{
			RaceCommand cmd = null;
			// Any other server type goes to ThrowServerTypeNotSupportedException, and no command
			// is built for it.
			if (dbSetting.ServerType == DBServerType.MSSQL) {
				cmd = new RaceCommandSQL();
			} else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			cmd.myDBSetting = dbSetting;
			cmd.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			return cmd;
		}

		public static AsyncDataSetUpdate DataSetUpdate {
			get {
				if (myDataSetUpdate == null) {
					myDataSetUpdate = new AsyncDataSetUpdate();
				}
				return myDataSetUpdate;
			}
		}
		public DBSetting DBSetting { get { return myDBSetting; } }

		public string DisplayName { get { return myDisplayName; } }
		
		public RaceEntity NewRace()
		{
			// The new row's key starts empty, so SaveRace rejects it until the caller sets Race.
			DataSet ds = LoadData("");

			DataRow row = ds.Tables[0].NewRow();
			row["Race"] = "";
			
			
			ds.Tables[0].Rows.Add(row);

			return new RaceEntity(this, ds);
		}

		public RaceEntity GetRace(string race)
		{
			DataSet ds = LoadData(race);
			// An unknown key gives null rather than an exception. DeleteRace treats the same case
			// as stale data instead.
			if (ds.Tables[0].Rows.Count == 0) {
				return null;
			} else {
				return new RaceEntity(this, ds);
			}
		}

		public void DeleteRace(string race)
		{
			// Loading first checks that the record still exists and keeps its row, so the audit
			// message can list its values after the delete.
			DataSet ds = LoadData(race);
			if (ds.Tables[0].Rows.Count == 0) {
				throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(BaseStringId.DataNeedReload));
			}
			RaceEntity raceEntity = new RaceEntity(this, ds);
			DeleteData(race);
			DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
			AuditTrail.Log(myDBSetting, "", 0L, AuditTrail.EventType.Delete, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.DeleteRaceMaintAuditTrail, race), GenerateAuditTrailEventMessage(raceEntity.Row));
			CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0L, 0L, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.DeletedRace, myUserAuthentication.LoginUserID, race), "");
		}

		public void SaveRace(RaceEntity race)
		{
			if (race.Race.ToString().Length == 0) {
				throw new EmptyRaceException();
			}
			string raceValue = race.Race.ToString();
			
			// Logging happens before the save, so entries are written even if SaveData then fails.
			if (myUserAuthentication!=null)
			{
				if (race.Row.RowState == DataRowState.Modified) {
					// For an edited row the original key is logged, so renaming A to B records the
					// change under A.
					raceValue = race.Row["Race", DataRowVersion.Original].ToString();
					AuditTrail.Log(myDBSetting, "", 0L, AuditTrail.EventType.Update, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.EditRaceMaintAuditTrail,  raceValue),GenerateAuditTrailEventMessage(race.Row));
					CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0L, 0L, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.UpdatedRace, myUserAuthentication.LoginUserID, raceValue), "");
				}else {
					AuditTrail.Log(myDBSetting, "", 0L, AuditTrail.EventType.Create, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.NewRaceMaintAuditTrail,  raceValue),"");
					CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0L, 0L, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.CreatedRace, myUserAuthentication.LoginUserID, raceValue), "");
				}
			}

			// The copy is taken before SaveData, so the updater receives the rows with their state
			// as it was before the save.
			DataSet ds = race.myDataSet.Copy();
			
			SaveData(race.myDataSet);
			DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Save);
		}

		private string GenerateAuditTrailEventMessage(DataRow row)
		{
			StringBuilder message = new StringBuilder();
			// Race and Description get localized labels. Any other column is shown by its raw
			// name.
			foreach (DataColumn col in row.Table.Columns) {
				string fieldDescription;
				if (col.ColumnName == "Race") {
					fieldDescription = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Race);
				}
				else if (col.ColumnName == "Description") {
					fieldDescription = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Description);
				}
				else {
					fieldDescription = col.ColumnName;
				}
				
				// For an edited row only changed columns are listed, as "Description: old To new".
				// For any other row state, every column is listed with its current value, as
				// happens for the unchanged row of a record being deleted.
				if (row.RowState == DataRowState.Modified) {
					if (!row[col, DataRowVersion.Original].Equals(row[col])) {
						message.AppendLine(fieldDescription + ": " + 
							row[col, DataRowVersion.Original] + " " + CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.To) + " "
							+ row[col]);
					}
				}else {
					message.AppendLine(fieldDescription + ": " + row[col]);
				}
			}

			return message.ToString();
		}

		/// <summary>
		/// The base versions return null or do nothing. RaceCommandSQL overrides all four.
		/// </summary>
		public virtual DataTable LoadBrowseTable()
		{
			return null;
		}

		protected virtual DataSet LoadData(string race)
		{
			return null;
		}

		protected virtual void SaveData(DataSet ds)
		{
		}

		protected virtual void DeleteData(string race)
		{
		}
	}

}

/*
 * Loads, creates, saves and deletes tariff records, and wraps each change in script hooks, an
 * audit trail entry and an activity stream entry. Create picks the database-specific subclass,
 * which supplies the queries through LoadData, SaveData and DeleteData, while the base class runs
 * the shared flow. NewTariff and GetTariff hand out a TariffEntity that holds its own DataSet, and
 * the entity later comes back through SaveTariff. Each successful save or delete also pushes the
 * affected DataSet to one lazily created AsyncDataSetUpdate that all instances share.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Scripting;


namespace CYDETOR.TelroNex.GeneralMaint.Tariff
{

	/// <summary>
	/// Base for the server-specific command: the public methods fix the order of hooks, persistence
	/// and logging, and subclasses override only the data access methods.
	/// </summary>
	public class TariffCommand
	{
		#region Non-Public

		protected CYDETOR.Data.DBSetting myDBSetting;
		protected string myDisplayName;
    /// <summary>
    /// Static, so a single updater is shared by every command and every database setting.
    /// </summary>
    private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;
    protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

		internal TariffCommand()
		{
			myDisplayName = "Tariff";
		}

		/// <summary>
		/// Only the SQL2000 server type gets a command, and other types go to
		/// ThrowServerTypeNotSupportedException. The user authentication for the same setting is
		/// attached so that activity entries can name the login user.
		/// </summary>
		public static TariffCommand Create(DBSetting dbSetting)
		{
			TariffCommand result;
			if (dbSetting.ServerType == DBServerType.SQL2000)
			{
				result = new TariffCommandSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
				result = null;
			}
			result.myDBSetting = dbSetting;
      result.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			return result;
		}


    /// <summary>
    /// Created on first access and reused afterwards.
    /// </summary>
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

		#region Public

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public string DisplayName
		{
			get { return myDisplayName; }
		}

    /// <summary>
    /// LoadData with an empty code returns the table schema with no rows. The new row therefore
    /// starts with an empty code, IsActive stored as the text form of true, and LastUpdate 0. The
    /// OnNewTariff script runs before the entity is returned and can fill in defaults, but the code
    /// stays empty until set, and SaveTariff rejects an empty code.
    /// </summary>
    public TariffEntity NewTariff()
		{
			DataSet ds = LoadData("");
			DataRow row = ds.Tables[0].NewRow();
			row["TariffCode"] = "";
      row["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);
	    row["LastUpdate"] = 0;
			ds.Tables[0].Rows.Add(row);
			TariffEntity entity = new TariffEntity(this, ds);
			TariffEventArgs e = new TariffEventArgs(entity);
			entity.ScriptObject.RunMethod("OnNewTariff", new Type[] { e.GetType() }, new object[] { e });
			return entity;
		}



		/// <summary>
		/// Returns null when no row matches. SetLastUpdate moves the row's LastUpdate one past the
		/// loaded value, so a loaded 5 is written back as 6 on the next save.
		/// </summary>
		public TariffEntity GetTariff(string tariffCode)
		{
			DataSet ds = LoadData(tariffCode);
			if (ds.Tables[0].Rows.Count == 0)
				return null;
      TariffEntity entity = new TariffEntity(this, ds);
		  entity.SetLastUpdate();
			return entity;
		}

    /// <summary>
    /// Reloads the row so that the script and the audit message see the stored values. A non-empty
    /// ErrorMessage from BeforeDelete is thrown as is, and an abort without a message throws with
    /// an empty one. The async update, audit trail, activity log and AfterDelete run only after
    /// DeleteData returns.
    /// </summary>
    public void DeleteTariff(string tariffCode)
    {
      DataSet ds = LoadData(tariffCode);
      if (ds.Tables[0].Rows.Count == 0)
        throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
      TariffEntity entity = new TariffEntity(this, ds);
      TariffBeforeDeleteEventArgs e = new TariffBeforeDeleteEventArgs(entity);
      entity.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
      if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
        throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
      if (e.myAbort)
        throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
      DeleteData(tariffCode);
      DataSetUpdate.Update(myDBSetting, ds, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);
      // The row was just loaded and is unchanged, so the audit message lists every column's
      // current value instead of a diff.
      CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.DeleteTariffCodeMaintAuditTrail, tariffCode), GenerateAuditTrailEventMessage(entity.Row));
      CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.DeletedTariffCode, myUserAuthentication.LoginUserID, tariffCode), "");
      TariffEventArgs e2 = new TariffEventArgs(entity);
      entity.ScriptObject.RunMethod("AfterDelete", new Type[] { e2.GetType() }, new object[] { e2 });
    }

			
		/// <summary>
		/// Follows the same hook rules as DeleteTariff: BeforeSave can stop the save with an error
		/// message or with AbortSave.
		/// </summary>
		public void SaveTariff(TariffEntity tariff)
		{
			if (tariff.TariffCode.ToString().Length == 0)
				throw new EmptyTariffCodeException();
			 
			TariffBeforeSaveEventArgs e = new TariffBeforeSaveEventArgs(tariff);
			tariff.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
			if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
				throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
			if (e.myAbort)
				throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");

			// The copy is taken before SaveData so that it keeps the row state and original values
			// from before the save. The state decides between edit and new logging, and the
			// original values feed the diff.
			DataSet ds = tariff.myDataSet.Copy();
			SaveData(tariff.myDataSet);
      DataRow savedRow = ds.Tables[0].Rows[0];
      string tariffCode = tariff.TariffCode.ToString();
      // For an edit the original code is logged, so renaming A1 to B1 is recorded under A1. Any
      // other row state is logged as a new tariff with an empty message.
      if (savedRow.RowState == DataRowState.Modified)
      {
        tariffCode = savedRow["TariffCode", DataRowVersion.Original].ToString();
        CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.EditTariffCodeMaintAuditTrail, tariffCode), GenerateAuditTrailEventMessage(savedRow));
        CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.UpdatedTariffCode, myUserAuthentication.LoginUserID, tariffCode), "");
      }
      else
      {
        CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.New, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.NewTariffCodeMaintAuditTrail, tariffCode), "");
        CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.CreatedTariffCode, myUserAuthentication.LoginUserID, tariffCode), "");
      }
      DataSetUpdate.Update(myDBSetting, ds, CYDETOR.Application.AsyncDataSetUpdateAction.Update);
			TariffEventArgs e2 = new TariffEventArgs(tariff);
			tariff.ScriptObject.RunMethod("AfterSave", new Type[] { e2.GetType() }, new object[] { e2 });
		}

    /// <summary>
    /// Builds one line per column except LastUpdate, labelled with localized names for known
    /// columns and with the raw column name otherwise. For a modified row only changed columns
    /// appear: Description changed from A to B gives "Description: A To B", with the localized word
    /// for To. For any other row state each column shows its current value. IsActive text is turned
    /// into booleans on both sides, so its line reads True or False.
    /// </summary>
    private string GenerateAuditTrailEventMessage(DataRow row)
    {
      System.Text.StringBuilder aStringBuilder = new System.Text.StringBuilder();

      foreach (DataColumn aColumn in row.Table.Columns)
      {
        if (aColumn.ColumnName == "LastUpdate") continue;
        string displayText;
        if (aColumn.ColumnName == "TariffCode")
          displayText = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.TariffCode);
				else if (aColumn.ColumnName == "Description")
					displayText = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Description);
				else if (aColumn.ColumnName == "Desc2")
					displayText = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Description) + " 2";
				else if (aColumn.ColumnName == "IsActive")
          displayText = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.IsActive);

        else
          displayText = aColumn.ColumnName;
        // Reading the Original version needs the row to have one; the callers pass either a
        // freshly loaded row or a modified one.
        object oldValue = row[aColumn, DataRowVersion.Original];
        object newValue = row[aColumn];
        if (aColumn.ColumnName == "IsActive")
        {
          if (oldValue != DBNull.Value)
            oldValue = CYDETOR.Data.Convert.TextToBoolean(oldValue);
          if (newValue != DBNull.Value)
            newValue = CYDETOR.Data.Convert.TextToBoolean(newValue);
        }

        if (row.RowState == DataRowState.Modified)
        {
          if (!oldValue.Equals(newValue))
            aStringBuilder.AppendLine(displayText + ": " + oldValue + " " + CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.To) + " " + newValue);
        } 
        else
        {
          aStringBuilder.AppendLine(displayText + ": " + newValue);
        }
      }


      return aStringBuilder.ToString();
    }

    /// <summary>
    /// The base versions return null or do nothing, and TariffCommandSQL supplies the queries.
    /// </summary>
    public virtual System.Data.DataTable LoadBrowseTable()
    {
      return null;
    }

    protected virtual DataSet LoadData(string tariffCode)
    {
      return null;
    }

    protected virtual void SaveData(DataSet ds)
    {
    }

    protected virtual void DeleteData(string tariffCode)
    {
    }
		
      
    /// <summary>
    /// SQL implementation; its queries use ? placeholders, with the code passed as a parameter.
    /// </summary>
    public class TariffCommandSQL : TariffCommand
    {
    	public override System.Data.DataTable LoadBrowseTable()
      {
        return myDBSetting.GetDataTable("SELECT * FROM Tariff ORDER BY TariffCode", true);
      }

					/// <summary>
					/// An empty code loads only the Tariff schema into an empty table, which
					/// NewTariff fills with its single row. Otherwise the row with that code is
					/// loaded, and an empty table means no match.
					/// </summary>
					protected override DataSet LoadData(string tariffCode)       {         DataSet ds = new DataSet();         if (tariffCode.Length == 0)           myDBSetting.LoadSchema(ds, "Tariff", "SELECT * FROM Tariff");         else           myDBSetting.LoadDataSet(ds, "Tariff", "SELECT * FROM Tariff WHERE TariffCode=?", true, tariffCode);         return ds;       }

			
				/// <summary>
				/// A primary key clash is rethrown as a duplicate master data message naming the
				/// first row's code. A concurrency failure is reported as the row having been
				/// updated or deleted since it was loaded.
				/// </summary>
				protected override void SaveData(DataSet ds)       {         DataTable aTariffTable = ds.Tables["Tariff"];         try         {           myDBSetting.SimpleSaveDataTable(aTariffTable, "SELECT * FROM Tariff");         }         catch (CYDETOR.Data.PrimaryKeyException e)         {           string tariffCode = aTariffTable.Rows[0]["TariffCode"].ToString();           throw new CYDETOR.Data.PrimaryKeyException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, tariffCode), "", e);         }         catch (DBConcurrencyException e)         {           throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted, e));         }       }

			
				/// <summary>
				/// A MissingMasterDataException carries the name of the depending table in
				/// DepentByTableName, and the rethrown message shows that table's display name
				/// together with the tariff code.
				/// </summary>
				protected override void DeleteData(string tariffCode)       {         try         {           myDBSetting.ExecuteNonQuery("DELETE FROM Tariff WHERE TariffCode=?", tariffCode);         }         catch (DBConcurrencyException)         {           throw new DataAccessException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));         }         catch (CYDETOR.TelroNex.ContextException.MissingMasterDataException e)         {           throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(CYDETOR.Localization.Localizer.GetString(BaseStringId.ErrorMissingMasterData, myDisplayName, tariffCode, CYDETOR.TelroNex.Data.DataHelper.GetDisplayName(e.DepentByTableName)));         }             }     }

		#endregion
	}
}

/*
 * Maintains withholding tax codes: it loads one code's row into a DataTable, wraps it in an
 * entity, saves or deletes it, and writes audit-trail and activity-stream entries. Create returns
 * the nested SQL subclass and attaches the DBSetting, decimal setting and user authentication that
 * saving, deleting and audit formatting rely on. The entity's script object is called at fixed
 * points: BeforeSave or BeforeDelete can stop the operation, AfterSave or AfterDelete runs at the
 * end, and column edits trigger OnColumnChanged. After a write, the affected rows go to a static
 * AsyncDataSetUpdate shared by all instances.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.ActivityStream;


namespace CYDETOR.TelroNex.GeneralMaint.WithholdingTax
{
	#region WithholdingTaxCommand
	public class WithholdingTaxCommand
	{
		protected CYDETOR.Data.DBSetting myDBSetting;
		protected string myDisplayName;
		protected DecimalSetting myDecimalSetting;
		protected UserAuthentication myUserAuthentication;

		#region Static Methods & Properties
		/// <summary>
		/// Shared by every command instance and created on the first read of DataSetUpdate.
		/// </summary>
		private static  CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;
		#endregion

		#region Constructors
		/// <summary>
		/// This display name is used in the primary-key error raised by the SQL SaveData and in the
		/// dependency message raised by its DeleteData.
		/// </summary>
		internal WithholdingTaxCommand()
		{
			myDisplayName = Localization.Localizer.GetString(GeneralMaintStringId.WithholdingTaxCode);
		}

		/// <summary>
		/// Only SQL servers get an instance; other types go to
		/// ThrowServerTypeNotSupportedException. The decimal setting and the authentication both
		/// come from GetOrCreate on the same DBSetting.
		/// </summary>
		public static WithholdingTaxCommand Create(DBSetting dbSetting)
		{
			WithholdingTaxCommand result = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				result = new WithholdingTaxCommandSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			result.myDBSetting = dbSetting;
			result.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			return result;
		}
		#endregion
			
		#region Properties
		public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				if (myDataSetUpdate == null)
				{
					myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
				}
				return myDataSetUpdate;
			}
		}
		
		public DBSetting DBSetting
		{
			get{return myDBSetting;}
		}

		public string DisplayName
		{
			get{return myDisplayName;}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// LoadData with an empty code returns a table that has only the schema, so the new row
		/// becomes the table's single row, which the entity binds to. The defaults are set before
		/// the entity subscribes to ColumnChanged, so they trigger no OnColumnChanged script.
		/// OnNewWithholdingTax then runs with the finished entity.
		/// </summary>
		public WithholdingTaxEntity NewWithholdingTax()
		{
			DataTable dt = LoadData("");
			DataRow newRow = dt.NewRow();
			newRow["WithholdingTaxCode"] = "";
			newRow["Description"] = "";
			newRow["WithholdingTaxRate"] = 0.0;
			newRow["IsActive"] = "T";
			newRow["IsDefault"] = "F";
			newRow["WithholdingTaxAccNo"] = "";
			newRow["ReceiptPayment"] = "R";
			newRow["LastUpdate"] = 0;
			dt.Rows.Add(newRow);
			WithholdingTaxEntity result = new WithholdingTaxEntity(this, dt);
			WithholdingTaxEventArgs e = new WithholdingTaxEventArgs(result);
			result.ScriptObject.RunMethod("OnNewWithholdingTax", new Type[] { e.GetType() }, new object[]{e});
			return result;
		}

		/// <summary>
		/// Returns null instead of throwing when no row matches the code.
		/// </summary>
		public WithholdingTaxEntity GetWithholdingTax(string withholdingTaxCode)
		{
			DataTable dt = LoadData(withholdingTaxCode);
			if (dt.Rows.Count == 0)
			{
				return null;
			}
			return new WithholdingTaxEntity(this, dt);
		}

		/// <summary>
		/// The steps run in a fixed order: code check, LastUpdate bump, BeforeSave, write, logs,
		/// branch sync, then AfterSave. A script that sets ErrorMessage stops the save with that
		/// message, and one that calls AbortSave stops it with an empty message. Either way the
		/// exception is thrown before the database write, but LastUpdate has already been raised on
		/// the row.
		/// </summary>
		public void SaveWithholdingTax(WithholdingTaxEntity withholdingTax)
		{
			// A code made only of spaces counts as empty.
			if ((withholdingTax.WithholdingTaxCode.ToString().Trim().Length == 0))
			{
				throw new EmptyWithholdingTaxException();
			}
			withholdingTax.SetLastUpdate();
			//events
			WithholdingTaxBeforeSaveEventArgs eBeforeSave = new WithholdingTaxBeforeSaveEventArgs(withholdingTax);
			withholdingTax.ScriptObject.RunMethod("BeforeSave", new Type[] { eBeforeSave.GetType() }, new object[] { eBeforeSave });
			if ((eBeforeSave.ErrorMessage != null) && (eBeforeSave.ErrorMessage.Length > 0))
			{
				throw new StandardApplicationException(eBeforeSave.ErrorMessage);
			}
			if (eBeforeSave.myAbort)
			{
				throw new StandardApplicationException("");
			}
			//save to database
			DataTable changedTable = withholdingTax.myDataTable.Copy();
			this.SaveData(withholdingTax.myDataTable);
			DataRow savedRow = changedTable.Rows[0];
			string withholdingTaxCode = withholdingTax.WithholdingTaxCode.ToString();
			//generate audit trail log and activity stream log
			if (savedRow.RowState == DataRowState.Modified)
			{
				withholdingTaxCode = savedRow["WithholdingTaxCode", DataRowVersion.Original].ToString();
				CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.EditWithholdingTaxMaintAuditTrail, withholdingTaxCode), this.GenerateAuditTrailEventMessage(savedRow));
                string AuditTrailEventMessage = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.UpdatedWithholdingTax, myUserAuthentication.LoginUserID, withholdingTaxCode);
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, AuditTrailEventMessage, "");
			}
			else
			{
				CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.NewWithholdingTaxMaintAuditTrail, withholdingTaxCode), "");
                string AuditTrailEventMessage = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.CreatedWithholdingTax, myUserAuthentication.LoginUserID, withholdingTaxCode);
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, AuditTrailEventMessage, "");

			}
            //synch to BranchDB
			DataSet ds = new DataSet();
			ds.Tables.Add(changedTable);
			// The sync request goes out after the database write and both logs, and before
			// AfterSave runs.
			DataSetUpdate.Update(myDBSetting, ds, CYDETOR.Application.AsyncDataSetUpdateAction.Update);
			WithholdingTaxEventArgs eAfterSave = new WithholdingTaxEventArgs(withholdingTax);
			withholdingTax.ScriptObject.RunMethod("AfterSave", new Type[] { eAfterSave.GetType() }, new object[] { eAfterSave });
		}

		/// <summary>
		/// A missing code raises the row-was-deleted error before any script runs. The loaded table
		/// is placed in a DataSet so that the same pre-delete row can be sent to the branch sync
		/// with the Delete action once the database delete is done. BeforeDelete can stop the
		/// delete just as BeforeSave stops a save, and AfterDelete runs last, after the audit and
		/// activity logs.
		/// </summary>
		public void DeleteWithholdingTaxCode(string withholdingTaxCode)
		{
			DataTable dt = LoadData(withholdingTaxCode);
			DataSet ds = new DataSet();
			ds.Tables.Add(dt);
			if (dt.Rows.Count == 0)
			{
                throw new CYDETOR.Data.DataAccessException(Localization.Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
			}
			WithholdingTaxEntity withholdingTax = new WithholdingTaxEntity(this, dt);
			WithholdingTaxBeforeDeleteEventArgs eBeforeDelete = new WithholdingTaxBeforeDeleteEventArgs(withholdingTax);
			withholdingTax.ScriptObject.RunMethod("BeforeDelete", new Type[] { eBeforeDelete.GetType() }, new object[] { eBeforeDelete });
			if ((eBeforeDelete.ErrorMessage != null) && (eBeforeDelete.ErrorMessage.Length > 0))
			{
				throw new StandardApplicationException(eBeforeDelete.ErrorMessage);
			}
			if (eBeforeDelete.myAbort)
			{
				throw new StandardApplicationException("");
			}
			//delete from database
			this.DeleteData(withholdingTaxCode);
            //synch data to branch
			DataSetUpdate.Update(myDBSetting, ds, CYDETOR.Application.AsyncDataSetUpdateAction.Delete);
			CYDETOR.TelroNex.Common.AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete, CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.DeleteWithholdingTaxMaintAuditTrail, withholdingTaxCode), GenerateAuditTrailEventMessage(withholdingTax.Row));
            string AuditTrailEventMessage = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.DeletedWithholdingTax, myUserAuthentication.LoginUserID, withholdingTaxCode);
            CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, AuditTrailEventMessage, "");
			//on event handler
			WithholdingTaxEventArgs eAfterDelete = new WithholdingTaxEventArgs(withholdingTax);
			withholdingTax.ScriptObject.RunMethod("AfterDelete", new Type[] { eAfterDelete.GetType() }, new object[] { eAfterDelete });
		}
		#endregion
        
        #region Override Methods
		/// <summary>
		/// Builds the audit detail text, one line per column except LastUpdate. Known columns get
		/// localized names and readable values: a ReceiptPayment of R shows as Receipt and anything
		/// else as Payment, the rate is formatted as a percent, and IsActive and IsDefault become
		/// booleans. For a modified row, only columns whose converted original and current values
		/// differ are written. For example, Description changing from A to B gives "Description:
		/// A", the localized word for "to", then "B". For any other row state, every column is
		/// written with its current value.
		/// </summary>
		private string GenerateAuditTrailEventMessage(DataRow row)
		{
			StringBuilder msg = new StringBuilder();
			foreach(DataColumn col in row.Table.Columns)
			{
				if (col.ColumnName == "LastUpdate") continue;
				string displayName;
				if (col.ColumnName == "WithholdingTaxCode")
				{  
					displayName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.WithholdingTaxCode);
				}
				else if (col.ColumnName == "Description")
				{ 
					displayName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Description);
				}
				else if (col.ColumnName == "WithholdingTaxAccNo")
				{ 
					displayName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.WithholdingTaxAccountNo);
				}
				else if (col.ColumnName == "ReceiptPayment")
				{ 
					displayName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.ReceiptPayment);
				}
				else if (col.ColumnName == "WithholdingTaxRate")
				{ 
					displayName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.WithholdingTaxPercentage);
				}
				else if (col.ColumnName == "IsActive")
				{ 
					displayName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.IsActive);
				}
				else if (col.ColumnName == "IsDefault")
				{
					displayName = CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.IsDefault);
				}
                else
                {
                    displayName = col.ColumnName;
                }
				// Both versions are read for every column, so the row must have an Original
				// version even when only current values end up in the text.
				object originalValue = row[col, DataRowVersion.Original];
				object currentValue = row[col];
				//convert value
				if (col.ColumnName == "ReceiptPayment")
				{
					if (originalValue != System.DBNull.Value)
					{
						originalValue = originalValue.ToString() == "R" ? CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Receipt) : CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Payment);
					}
					if (currentValue != System.DBNull.Value)
					{
						currentValue = currentValue.ToString() == "R" ? CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Receipt) : CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.Payment);
					}
				}
				else if (col.ColumnName == "WithholdingTaxRate")
				{
					if (originalValue != System.DBNull.Value)
					{
						originalValue = myDecimalSetting.FormatPercent(CYDETOR.Data.Convert.ToDecimal(originalValue));
					}
					if (currentValue != System.DBNull.Value)
					{
						currentValue = myDecimalSetting.FormatPercent(CYDETOR.Data.Convert.ToDecimal(currentValue));
					}
				}
				else if (col.ColumnName == "IsActive")
				{
					if (originalValue != System.DBNull.Value)
					{
						originalValue = CYDETOR.Data.Convert.TextToBoolean(originalValue);
					}
					if (currentValue != System.DBNull.Value)
					{
						currentValue = CYDETOR.Data.Convert.TextToBoolean(currentValue);
					}
				}
				else if (col.ColumnName == "IsDefault")
				{
					if (originalValue != System.DBNull.Value)
					{
						originalValue = CYDETOR.Data.Convert.TextToBoolean(originalValue);
					}
					if (currentValue != System.DBNull.Value)
					{
						currentValue = CYDETOR.Data.Convert.TextToBoolean(currentValue);
					}
				}
				if (row.RowState == DataRowState.Modified)
				{
					// The comparison uses the converted values, so two raw values that convert to
					// the same text or boolean are not reported.
					if (!originalValue.Equals(currentValue))
					{
						msg.AppendLine(displayName + ": " + originalValue.ToString() + " " + CYDETOR.Localization.Localizer.GetString(GeneralMaintStringId.To) + " " + currentValue.ToString());
					}
				}
				else
				{
					msg.AppendLine(displayName + ": " + currentValue.ToString());
				}
			}
			return msg.ToString();
		}

		/// <summary>
		/// The base versions return null or do nothing; WithholdingTaxCommandSQL overrides all
		/// four.
		/// </summary>
		public virtual DataTable LoadBrowseTable()
		{
			return null;
		}
		
		protected virtual DataTable LoadData(string withholdingTaxCode)
		{
			return null;
		}


		protected virtual void SaveData(DataTable dt)
		{
		}

		protected virtual void DeleteData(string withholdingTaxCode)
		{
		}
		#endregion

		public class WithholdingTaxCommandSQL : WithholdingTaxCommand
		{

			public override DataTable LoadBrowseTable()
			{
				return myDBSetting.GetDataTable("SELECT * FROM WithholdingTax ORDER BY WithholdingTaxCode", true);
			}

			/// <summary>
			/// An empty code gives a table with the WithholdingTax columns and no rows, which
			/// NewWithholdingTax uses. Any other code loads the matching rows through a positional
			/// ? parameter. The table is named WithholdingTax in both cases.
			/// </summary>
			protected override DataTable LoadData(string withholdingTaxCode)
			{
				DataTable result = new DataTable("WithholdingTax");
				if (withholdingTaxCode.Length == 0)
				{
					result.Merge(myDBSetting.GetSchema("SELECT * FROM WithholdingTax"));
				}
				else
				{
					myDBSetting.LoadDataTable(result, "SELECT * FROM WithholdingTax WHERE WithholdingTaxCode=?", true, withholdingTaxCode);
				}
				return result;
			}

			/// <summary>
			/// The save and the default reset share one transaction and are committed together, and
			/// EndTransaction in finally runs whether or not Commit was reached. When the saved row
			/// is marked as default, every other code with the same ReceiptPayment gets IsDefault
			/// 'F'. For example, saving code A as the default receipt code clears the flag on
			/// receipt code B but leaves payment codes alone. A PrimaryKeyException is rethrown
			/// with the display name and code, and a DBConcurrencyException becomes a
			/// DataAccessException.
			/// </summary>
			protected override void SaveData(DataTable dt)
			{
				DBSetting transSetting = myDBSetting.StartTransaction();
				try
				{
					transSetting.SimpleSaveDataTable(dt, "SELECT * FROM WithholdingTax");					
					if (dt.Rows.Count > 0 && CYDETOR.Data.Convert.TextToBoolean(dt.Rows[0]["IsDefault"]))
					{
						transSetting.ExecuteNonQuery("Update WithholdingTax Set IsDefault='F' Where WithholdingTaxCode!=? AND ReceiptPayment=?", dt.Rows[0]["WithholdingTaxCode"].ToString(), dt.Rows[0]["ReceiptPayment"].ToString());
					}
					transSetting.Commit();
				}
				catch (PrimaryKeyException ex)
				{
					string code = dt.Rows[0]["WithholdingTaxCode"].ToString();
					throw new PrimaryKeyException(Localization.Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted, myDisplayName, code), "", ex);
				}
				catch (System.Data.DBConcurrencyException ex)
				{
					throw new DataAccessException(Localization.Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), ex);
				}
				finally
				{
					transSetting.EndTransaction();
				}
			}

			/// <summary>
			/// A concurrency failure is reported as the row already deleted. A
			/// MissingMasterDataException becomes a message naming this code and the display name
			/// of the table that depends on it.
			/// </summary>
			protected override void DeleteData(string withholdingTaxCode)
			{
				try
				{
					myDBSetting.ExecuteNonQuery("DELETE FROM WithholdingTax WHERE WithholdingTaxCode=?", withholdingTaxCode);
				}
				catch (System.Data.DBConcurrencyException)
				{
					throw new DataAccessException(Localization.Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
				}
				catch (MissingMasterDataException ex)
				{
					throw new StandardApplicationException(Localization.Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted,
						myDisplayName, withholdingTaxCode, CYDETOR.TelroNex.Data.DataHelper.GetDisplayName(ex.DepentByTableName)));
				}
			}
		}
	}
	#endregion

	#region WithholdingTaxRecord
	/// <summary>
	/// Exposes the row's columns as untyped values. Getters can return DBNull, and setters write
	/// straight to the row, which raises the table's ColumnChanged event.
	/// </summary>
	public class WithholdingTaxRecord : TelroNex.Data.BaseRecord
	{
		#region Constructor
		internal WithholdingTaxRecord(DataRow row)
			: base(row)
		{
		}
		#endregion

		#region Properties
		public object WithholdingTaxCode
		{
			get{return myRow["WithholdingTaxCode"];}
			set{myRow["WithholdingTaxCode"] = value;}
		}

		public object Description
		{
			get{return myRow["Description"];}
			set{myRow["Description"] = value;}
		}
		
		public object WithholdingTaxRate
		{
            get{return myRow["WithholdingTaxRate"];}
			set{myRow["WithholdingTaxRate"] = value;}
		}

		public object IsActive
		{
			get{return myRow["IsActive"];}
			set{myRow["IsActive"] = value;}
		}

		public object IsDefault
		{
			get{return myRow["IsDefault"];}
			set{myRow["IsDefault"] = value;}
		}

		public object WithholdingTaxAccNo
		{
			get{return myRow["WithholdingTaxAccNo"];}
			set{myRow["WithholdingTaxAccNo"] = value;}
		}

		public object ReceiptPayment
		{
			get{return myRow["ReceiptPayment"];}
			set{myRow["ReceiptPayment"] = value;}
		}
		#endregion
	}
	#endregion

	#region WithholdingTaxEntity
	public class WithholdingTaxEntity : WithholdingTaxRecord
	{
		#region Private Members
		private WithholdingTaxCommand myCommand;
		internal   DataTable myDataTable;
		private    int myLastUpdate;
		internal   ScriptObject myScriptObject;
		/// <summary>
		/// Counts nested DisableColumnChanged calls; OnColumnChanged is suppressed while the count
		/// is above zero.
		/// </summary>
		private    int myDisableColumnChangedCounter = 0;
		#endregion

		/// <summary>
		/// The table must hold at least one row, and the entity binds to the first. Each entity
		/// creates its own WithholdingTax script object and subscribes to ColumnChanged on the
		/// table. Every column set on that table therefore runs OnColumnChanged unless it is
		/// disabled, including the LastUpdate set during a save.
		/// </summary>
		public WithholdingTaxEntity(WithholdingTaxCommand cmd, DataTable dt) :
			base(dt.Rows[0])
		{
			myCommand = cmd;
			myDataTable = dt;
			myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "WithholdingTax");
			// The loaded LastUpdate is kept so a save writes the last saved value plus one, for
			// example 5 becomes 6.
			myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate"]);
			WithholdingTaxTable.ColumnChanged += new System.Data.DataColumnChangeEventHandler(WithholdingTaxTable_ColumnChanged);
		}

		public void DisableColumnChanged()
		{
			myDisableColumnChangedCounter++;
		}

		/// <summary>
		/// The count never goes below zero, so an extra Enable is ignored, while two Disables need
		/// two Enables before scripts run again.
		/// </summary>
		public void EnableColumnChanged()
		{
			if (myDisableColumnChangedCounter > 0)
			{
				myDisableColumnChangedCounter--;
			}
		}

		public bool IsColumnChangedDisable()
		{
			return myDisableColumnChangedCounter > 0;
		}

		private void WithholdingTaxTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (IsColumnChangedDisable())
				return;
			WithholdingTaxColumnChangedEventArgs ev = new WithholdingTaxColumnChangedEventArgs(e.Column.ColumnName, this);
			this.ScriptObject.RunMethod("OnColumnChanged", new Type[] { ev.GetType() }, new object[] { ev });
		}

		/// <summary>
		/// A row with no Original version, such as one from NewWithholdingTax, keeps the value read
		/// in the constructor, so 0 is saved as 1. For a loaded row the base is re-read from the
		/// original each call, so calling twice before changes are accepted writes the same value
		/// both times: an original of 5 gives 6 twice.
		/// </summary>
		internal void SetLastUpdate()
		{
          // Each save of the same entity writes one more than the last saved value.
          if (myRow.HasVersion(DataRowVersion.Original))
              myLastUpdate = (int)CYDETOR.Data.Convert.ToDBInt32(myRow["LastUpdate", DataRowVersion.Original]);
          myRow["LastUpdate"] = myLastUpdate + 1;
		}

		#region Public Methods
		public void Save()
		{
			myCommand.SaveWithholdingTax(this);
		}

		/// <summary>
		/// Counts the WithholdingTaxTrans rows that use this code and returns true when at least
		/// one exists.
		/// </summary>
		public bool HasWithholdingTaxTrans()
		{
			return (int)myCommand.DBSetting.ExecuteScalar("Select Count(*) From WithholdingTaxTrans Where WithholdingTaxCode = ?", WithholdingTaxCode) > 0;			 
		}
		#endregion

		public DataTable WithholdingTaxTable
		{
			get{return  myDataTable;}
		}
        
		public WithholdingTaxCommand Command
		{
			get{return myCommand;}
		}
        
		public ScriptObject ScriptObject
		{
			get{return myScriptObject;}
		}
	
		/// <summary>
		/// True when the table has any added, modified or deleted row, because GetChanges returns
		/// null otherwise.
		/// </summary>
		public bool IsModified
		{
			get{return myDataTable.GetChanges() != null;} 
		}
		
		public DataRow Row
		{
			get{return myRow;}
		}
	}
	#endregion
    
	#region Event Argument
	/// <summary>
	/// Base argument for the script hooks. Scripts reach the entity only through MasterRecord,
	/// typed as the plain record, and through its command's DBSetting.
	/// </summary>
	public class WithholdingTaxEventArgs
	{
		protected WithholdingTaxEntity myEntity;
		
		internal WithholdingTaxEventArgs(WithholdingTaxEntity entity)
		{
			myEntity = entity;
		}

		public WithholdingTaxRecord MasterRecord
		{
			get{return myEntity;}
		}

		public DBSetting DBSetting
		{
			get{return myEntity.Command.DBSetting;}
		}
	}

	/// <summary>
	/// Carries the name of the changed column, taken from the table's ColumnChanged event.
	/// </summary>
	public class WithholdingTaxColumnChangedEventArgs : WithholdingTaxEventArgs
	{
    	private string myColumnName;
		internal WithholdingTaxColumnChangedEventArgs(string columnName, WithholdingTaxEntity entity) :
			base(entity)
		{
			myColumnName = columnName;
		}

		public string ChangedColumnName
		{
			get{return myColumnName;}
		}
	}

	/// <summary>
	/// ErrorMessage starts empty, so a save goes ahead unless a BeforeSave script sets a message or
	/// calls AbortSave. SaveWithholdingTax reads both after the script returns.
	/// </summary>
	public class WithholdingTaxBeforeSaveEventArgs : WithholdingTaxEventArgs
	{
        internal bool myAbort;
        private string myErrorMessage = "";

		internal WithholdingTaxBeforeSaveEventArgs(WithholdingTaxEntity entity) :
			base(entity)
		{
		}

		public string ErrorMessage
		{
			get{return myErrorMessage;}
			set{myErrorMessage = value;}
		}

		public void AbortSave()
		{
			myAbort = true;
		}
	}
   
	/// <summary>
	/// Works the same way as the before-save arguments; DeleteWithholdingTaxCode reads them after
	/// BeforeDelete returns.
	/// </summary>
	public class WithholdingTaxBeforeDeleteEventArgs : WithholdingTaxEventArgs
	{
        internal bool myAbort;
        private string myErrorMessage = "";

		internal WithholdingTaxBeforeDeleteEventArgs(WithholdingTaxEntity entity) :
			base(entity)
		{
		}

		public string ErrorMessage
		{
			get{return myErrorMessage;}
			set{myErrorMessage = value;}
		}

		public void AbortDelete()
		{
			myAbort = true;
		}
	}
	#endregion
}

/*
 * Runs the create, load, save and delete steps for debit note type records, with the SQL Server
 * subclass supplying the queries behind four virtual hooks. Public operations load a DataSet
 * through LoadData, wrap it in a DebitNoteTypeEntity and run the entity's script hooks before and
 * after the change. An operation stops when a Before hook sets an error message or abort flag.
 * After a successful write, the operation pushes the data through the shared static
 * AsyncDataSetUpdate and logs both an audit trail entry and an activity stream entry.
 */
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using System;
using System.Data;
namespace CYDETOR.TelroNex.GeneralMaint.DNType
{
	public class DebitNoteTypeCommand
	{
		public class DebitNoteTypeCommandSQL : CYDETOR.TelroNex.GeneralMaint.DNType.DebitNoteTypeCommand
		{
			public override DataTable LoadBrowseTable()
			{
				return this.myDBSetting.GetDataTable("SELECT * FROM DNType ORDER BY DNType", true, new object[0]);
			}
			protected override DataSet LoadData(string debitNoteType)
			{
				DataSet dataSet = new DataSet();
				// An empty code loads only the table schema, which gives NewDebitNoteType a table
				// with columns but no rows; any other code loads the matching row, if one exists,
				// through a query parameter.
				if (debitNoteType.Length == 0)
				{
					this.myDBSetting.LoadSchema(dataSet, "DNType", "SELECT * FROM DNType");
				}
				else
				{
					this.myDBSetting.LoadDataSet(dataSet, "DNType", "SELECT * FROM DNType WHERE DNType=?", true, new object[]
					{
						debitNoteType
					});
				}
				return dataSet;
			}
			protected override void SaveData(DataSet ds)
			{
				DataTable dataTable = ds.Tables["DNType"];
				try
				{
					this.myDBSetting.SimpleSaveDataTable(dataTable, "SELECT * FROM DNType");
				}
				catch (PrimaryKeyException primaryKeyException)
				{
					// The duplicate code is read from the first row, which is the row the entity
					// wraps.
					string code = dataTable.Rows[0]["DNType"].ToString();
					throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, new object[]
					{
						this.myDisplayName,
						code
					}), "", primaryKeyException);
				}
				catch (DBConcurrencyException ex)
				{
					// A concurrency failure means the stored row changed or vanished after
					// loading; the caught exception is passed as the message's format argument.
					throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted, new object[]
					{
						ex
					}));
				}
			}
			protected override void DeleteData(string debitNoteType)
			{
				try
				{
					this.myDBSetting.ExecuteNonQuery("DELETE FROM DNType WHERE DNType=?", new object[]
					{
						debitNoteType
					});
				}
				catch (DBConcurrencyException)
				{
					throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted, new object[0]));
				}
				catch (MissingMasterDataException ex)
				{
					throw new StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, new object[]
					{
						this.myDisplayName,
						debitNoteType,
						DataHelper.GetDisplayName(ex.DepentByTableName)
					}));
				}
			}
		}
		protected DBSetting myDBSetting;
		/// <summary>
		/// Localized display name used in the duplicate-code and missing-master-data messages.
		/// </summary>
		protected string myDisplayName;
		private static AsyncDataSetUpdate myDataSetUpdate;
		protected UserAuthentication myUserAuthentication;
		/// <summary>
		/// Only SQL Server gets an implementation; every other server type goes to
		/// ThrowServerTypeNotSupportedException. The user authentication fetched here supplies the
		/// login ID for activity log entries.
		/// </summary>
		public static DebitNoteTypeCommand Create(DBSetting dbSetting)
		{
			DebitNoteTypeCommand debitNoteTypeCommand = null;
			if (dbSetting.ServerType == DBServerType.SQLSERVER)
			{
				debitNoteTypeCommand = new DebitNoteTypeCommand.DebitNoteTypeCommandSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			debitNoteTypeCommand.myDBSetting = dbSetting;
			debitNoteTypeCommand.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			return debitNoteTypeCommand;
		}
		public static AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				// Created on first use; the field is static, so every command instance shares this
				// one object.
				if (DebitNoteTypeCommand.myDataSetUpdate == null)
				{
					DebitNoteTypeCommand.myDataSetUpdate = new AsyncDataSetUpdate();
				}
				return DebitNoteTypeCommand.myDataSetUpdate;
			}
		}
		public DBSetting DBSetting
		{
			get
			{
				return this.myDBSetting;
			}
		}
		public string DisplayName
		{
			get
			{
				return this.myDisplayName;
			}
		}
		internal DebitNoteTypeCommand()
		{
			this.myDisplayName = Localizer.GetString(BaseStringId.Code_DNType, new object[0]);
		}
		public DebitNoteTypeEntity NewDebitNoteType()
		{
			DataSet dataSet = this.LoadData("");
			DataRow dataRow = dataSet.Tables[0].NewRow();
			// Sets the defaults: an empty code, IsActive stored as the text form of true, and
			// LastUpdate 0. The row is added before the entity is built because the entity wraps
			// Rows[0].
			dataRow["DNType"] = "";
			dataRow["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);
			dataRow["LastUpdate"] = 0;
			dataSet.Tables[0].Rows.Add(dataRow);
			DebitNoteTypeEntity entity = new DebitNoteTypeEntity(this, dataSet);
			DebitNoteTypeEventArgs arg = new DebitNoteTypeEventArgs(entity);
			// The script runs after the defaults are set, so it can override them.
			entity.ScriptObject.RunMethod("OnNewDebitNoteType", new Type[]
			{
				arg.GetType()
			}, new object[]
			{
				arg
			});
			return entity;
		}
		public DebitNoteTypeEntity GetDebitNoteType(string debitNoteType)
		{
			DataSet dataSet = this.LoadData(debitNoteType);
			// Returns null rather than throwing when no row matches.
			if (dataSet.Tables[0].Rows.Count == 0)
			{
				return null;
			}
			DebitNoteTypeEntity debitNoteTypeEntity = new DebitNoteTypeEntity(this, dataSet);
			// Raises LastUpdate to one above the loaded value, so the loaded row is already
			// changed and a later save stores the next counter value.
			debitNoteTypeEntity.SetLastUpdate();
			return debitNoteTypeEntity;
		}
		public void DeleteDebitNoteType(string debitNoteType)
		{
			DataSet ds = this.LoadData(debitNoteType);
			// A missing row is reported as already deleted.
			if (ds.Tables[0].Rows.Count == 0)
			{
				throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted, new object[0]));
			}
			DebitNoteTypeEntity entity = new DebitNoteTypeEntity(this, ds);
			DebitNoteTypeBeforeDeleteEventArgs e = new DebitNoteTypeBeforeDeleteEventArgs(entity);
			entity.ScriptObject.RunMethod("BeforeDelete", new Type[]
			{
				e.GetType()
			}, new object[]
			{
				e
			});
			// A non-empty error message is checked first and becomes the exception text; an abort
			// with no message throws with an empty text.
			if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
			{
				throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
			}
			if (e.myAbort)
			{
				throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
			}
			// The row is deleted first, and only after that do the async update, the audit entry,
			// the activity entry and the AfterDelete script run, so none of them happen if
			// DeleteData throws.
			this.DeleteData(debitNoteType);
			DebitNoteTypeCommand.DataSetUpdate.Update(this.myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
			// GenerateAuditTrailEventMessage writes every column except LastUpdate here, provided
			// the freshly loaded row is not in the Modified state.
			CYDETOR.TelroNex.Common.AuditTrail.Log(this.myDBSetting, "", 0L, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteDebitNoteTypeMaintAuditTrail, new object[]
			{
				debitNoteType
			}), this.GenerateAuditTrailEventMessage(entity.Row));
			CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.DeletedDebitNoteType, new object[]
			{
				this.myUserAuthentication.LoginUserID,
				debitNoteType
			}), "");
			DebitNoteTypeEventArgs arg = new DebitNoteTypeEventArgs(entity);
			entity.ScriptObject.RunMethod("AfterDelete", new Type[]
			{
				arg.GetType()
			}, new object[]
			{
				arg
			});
		}
		public void SaveDebitNoteType(DebitNoteTypeEntity debitNoteType)
		{
			// A DBNull code also becomes an empty string here. The check runs before BeforeSave,
			// so the script never sees an entity with no code.
			if (debitNoteType.DNType.ToString().Length == 0)
			{
				throw new EmptyDebitNoteTypeException();
			}
			DebitNoteTypeBeforeSaveEventArgs e = new DebitNoteTypeBeforeSaveEventArgs(debitNoteType);
			debitNoteType.ScriptObject.RunMethod("BeforeSave", new Type[]
			{
				e.GetType()
			}, new object[]
			{
				e
			});
			if (e.ErrorMessage != null && e.ErrorMessage.Length > 0)
			{
				throw new CYDETOR.TelroNex.ContextException.StandardApplicationException(e.ErrorMessage);
			}
			if (e.myAbort)
			{
				throw new CYDETOR.TelroNex.ContextException.StandardApplicationException("");
			}
			// The copy is taken before SaveData, so it keeps the row state and original values as
			// they were before the write; the audit branch and the async update below read from
			// this copy.
			DataSet ds = debitNoteType.myDataSet.Copy();
			this.SaveData(debitNoteType.myDataSet);
			DataRow savedRow = ds.Tables[0].Rows[0];
			string text = debitNoteType.DNType.ToString();
			// A modified row is logged as an edit under its original code, so a renamed type is
			// recorded by the code it had before. Every other row state, such as a newly added
			// row, is logged as new with the current code and no column detail.
			if (savedRow.RowState == DataRowState.Modified)
			{
				text = savedRow["DNType", DataRowVersion.Original].ToString();
				CYDETOR.TelroNex.Common.AuditTrail.Log(this.myDBSetting, "", 0L, CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditDebitNoteTypeMaintAuditTrail, new object[]
				{
					text
				}), this.GenerateAuditTrailEventMessage(savedRow));
				CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.UpdatedDebitNoteType, new object[]
				{
					this.myUserAuthentication.LoginUserID,
					text
				}), "");
			}
			else
			{
				CYDETOR.TelroNex.Common.AuditTrail.Log(this.myDBSetting, "", 0L, CYDETOR.TelroNex.Common.AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewDebitNoteTypeMaintAuditTrail, new object[]
				{
					text
				}), "");
				CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.CreatedDebitNoteType, new object[]
				{
					this.myUserAuthentication.LoginUserID,
					text
				}), "");
			}
			// The async update receives the pre-save copy, not the entity's own dataset.
			DebitNoteTypeCommand.DataSetUpdate.Update(this.myDBSetting, ds, AsyncDataSetUpdateAction.Update);
			DebitNoteTypeEventArgs arg = new DebitNoteTypeEventArgs(debitNoteType);
			debitNoteType.ScriptObject.RunMethod("AfterSave", new Type[]
			{
				arg.GetType()
			}, new object[]
			{
				arg
			});
		}
		/// <summary>
		/// Builds one line per column and skips LastUpdate; known columns get localized captions,
		/// and Desc2 gets the Description caption plus " 2". The row must have an Original version,
		/// which an added row lacks; the callers here pass only modified or freshly loaded rows.
		/// </summary>
		private string GenerateAuditTrailEventMessage(DataRow row)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			foreach (DataColumn dataColumn in row.Table.Columns)
			{
				if (!(dataColumn.ColumnName == "LastUpdate"))
				{
					string columnCaption;
					if (dataColumn.ColumnName == "DNType")
					{
						columnCaption = Localizer.GetString(GeneralMaintStringId.DebitNoteType, new object[0]);
					}
					else
					{
						if (dataColumn.ColumnName == "Description")
						{
							columnCaption = Localizer.GetString(GeneralMaintStringId.Description, new object[0]);
						}
						else
						{
							if (dataColumn.ColumnName == "Desc2")
							{
								columnCaption = Localizer.GetString(GeneralMaintStringId.Description, new object[0]) + " 2";
							}
							else
							{
								if (dataColumn.ColumnName == "IsActive")
								{
									columnCaption = Localizer.GetString(GeneralMaintStringId.IsActive, new object[0]);
								}
								else
								{
									columnCaption = dataColumn.ColumnName;
								}
							}
						}
					}
					object oldValue = row[dataColumn, DataRowVersion.Original];
					object newValue = row[dataColumn];
					// IsActive is stored as text, so both versions are converted to booleans for
					// display; DBNull values are left as they are.
					if (dataColumn.ColumnName == "IsActive")
					{
						if (oldValue != DBNull.Value)
						{
							oldValue = CYDETOR.Data.Convert.TextToBoolean(oldValue);
						}
						if (newValue != DBNull.Value)
						{
							newValue = CYDETOR.Data.Convert.TextToBoolean(newValue);
						}
					}
					// For a modified row only changed columns are written: Description going from
					// Old to New gives "<Description caption>: Old <To text> New". For any other
					// row state, each column is written as its caption and current value.
					if (row.RowState == DataRowState.Modified)
					{
						if (!oldValue.Equals(newValue))
						{
							stringBuilder.AppendLine(string.Concat(new object[]
							{
								columnCaption,
								": ",
								oldValue,
								" ",
								Localizer.GetString(GeneralMaintStringId.To, new object[0]),
								" ",
								newValue
							}));
						}
					}
					else
					{
						stringBuilder.AppendLine(columnCaption + ": " + newValue);
					}
				}
			}
			return stringBuilder.ToString();
		}
		/// <summary>
		/// The base versions return null or do nothing; the instance Create builds is the SQL
		/// subclass, which overrides all four.
		/// </summary>
		public virtual DataTable LoadBrowseTable()
		{
			return null;
		}
		protected virtual DataSet LoadData(string debitNoteType)
		{
			return null;
		}
		protected virtual void SaveData(DataSet ds)
		{
		}
		protected virtual void DeleteData(string debitNoteType)
		{
		}
	}
}

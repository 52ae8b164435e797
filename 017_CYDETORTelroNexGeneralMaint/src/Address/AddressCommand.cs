using System;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Address
{
	/// <summary>
	/// Database work of the Address maintenance (the Address table, keyed by Name): list, load,
	/// new, save and delete, with the audit trail and activity entries and the DataSetUpdate
	/// notice the grids listen to. Shaped as AreaCommand; the SQL Server work is in AddressCommandSQL.
	/// </summary>
	public class AddressCommand
	{
		protected DBSetting myDBSetting;
		private static AsyncDataSetUpdate myDataSetUpdate = null;
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

		internal AddressCommand()
		{
		}

		/// <summary>Only SQL servers are supported; any other server type throws ArgumentException.</summary>
		public static AddressCommand Create(DBSetting dbSetting)
		{
			AddressCommand command;
			if (dbSetting.ServerType == DBServerType.SQL)
				command = new AddressCommandSQL();
			else
				throw new System.ArgumentException(Localizer.GetString(GeneralMaintStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
			command.myDBSetting = dbSetting;
			command.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			return command;
		}

		/// <summary>One registry shared by every AddressCommand; listeners register per DBSetting.</summary>
		public static AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				if (myDataSetUpdate == null) myDataSetUpdate = new AsyncDataSetUpdate();
				return myDataSetUpdate;
			}
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		/// <summary>Every address, for the maintenance grid.</summary>
		public virtual DataTable LoadDataTableAddress()
		{
			return null;
		}

		/// <summary>The address of that name; an empty name gives the table's columns and no row.</summary>
		public virtual DataSet LoadData(string name)
		{
			return null;
		}

		public virtual void SaveData(DataSet ds)
		{
		}

		public virtual void DeleteData(string name)
		{
		}

		public AddressEntity NewAddress()
		{
			DataSet ds = LoadData("");
			DataRow row = ds.Tables[0].NewRow();
			row["Name"] = "";
			ds.Tables[0].Rows.Add(row);
			return new AddressEntity(this, ds);
		}

		/// <summary>Returns null when no address has that name.</summary>
		public AddressEntity GetAddress(string name)
		{
			DataSet ds = LoadData(name);
			if (ds.Tables[0].Rows.Count == 0) return null;
			return new AddressEntity(this, ds);
		}

		/// <summary>
		/// Rejects an empty or blank name before anything is logged or saved; a name already in use
		/// is reported by name. Listeners hear of the save only after it succeeds.
		/// </summary>
		public void SaveAddress(AddressEntity address)
		{
			if (address.Name.Trim().Length == 0)
				throw new EmptyAddressNameException();

			DataSet updateData = address.myDataSet.Copy();
			try
			{
				SaveData(address.myDataSet);
			}
			catch (PrimaryKeyException ex)
			{
				throw new PrimaryKeyException(Localizer.GetString(GeneralMaintStringId.ErrorMsg_DuplicateAddressNameInSystem, address.Name), "", ex);
			}
			DataRow savedRow = updateData.Tables[0].Rows[0];
			string name;
			if (savedRow.RowState == DataRowState.Modified)
			{
				name = savedRow["Name", DataRowVersion.Original].ToString();
				AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditAddressMaintAuditTrail, name), GenerateAuditTrailEventMessage(savedRow));
				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedAddress, myUserAuthentication.LoginUserID, name), "");
			}
			else
			{
				name = address.Name;
				AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewAddressMaintAuditTrail, name), "");
				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedAddress, myUserAuthentication.LoginUserID, name), "");
			}

			DataSetUpdate.Update(myDBSetting, updateData, AsyncDataSetUpdateAction.Update);
		}

		/// <summary>
		/// A name that is gone throws DataAccessException; one still used elsewhere throws the
		/// MissingMasterDataException the database layer raises.
		/// </summary>
		public void DeleteAddress(string name)
		{
			DataSet ds = LoadData(name);
			if (ds.Tables[0].Rows.Count == 0)
				throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));
			DeleteData(name);
			AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteAddressMaintAuditTrail, name), GenerateAuditTrailEventMessage(ds.Tables[0].Rows[0]));
			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedAddress, myUserAuthentication.LoginUserID, name), "");
			DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);
		}

		/// <summary>
		/// For an edited row only the changed columns, "Column: old To new"; otherwise every
		/// column with its value.
		/// </summary>
		internal static string GenerateAuditTrailEventMessage(DataRow row)
		{
			StringBuilder buf = new StringBuilder();
			foreach (DataColumn column in row.Table.Columns)
			{
				if (column.ColumnName == "LastUpdate") continue;
				if (row.RowState == DataRowState.Modified)
				{
					if (!row[column, DataRowVersion.Original].Equals(row[column]))
						buf.AppendLine(column.ColumnName + ": " + row[column, DataRowVersion.Original] + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + row[column]);
				}
				else
				{
					buf.AppendLine(column.ColumnName + ": " + row[column]);
				}
			}
			return buf.ToString();
		}

		public class AddressCommandSQL : AddressCommand
		{
			public override DataTable LoadDataTableAddress()
			{
				DataTable table = myDBSetting.GetDataTable("SELECT * FROM Address ORDER BY Name", true);
				// The grid finds rows by Name when DataSetUpdate reports a change.
				table.PrimaryKey = new DataColumn[] { table.Columns["Name"] };
				return table;
			}

			public override DataSet LoadData(string name)
			{
				DataSet ds = new DataSet();
				if (name.Length == 0)
					myDBSetting.LoadSchema(ds, "Address", "SELECT * FROM Address");
				else
					myDBSetting.LoadDataSet(ds, "Address", "SELECT * FROM Address WHERE Name=?", true, name);
				return ds;
			}

			public override void SaveData(DataSet ds)
			{
				myDBSetting.SimpleSaveDataTable(ds.Tables["Address"], "SELECT * FROM Address");
			}

			public override void DeleteData(string name)
			{
				myDBSetting.ExecuteNonQuery("DELETE FROM Address WHERE Name=?", name);
			}
		}
	}
}

/*
 * Member master data is loaded, created, saved and deleted here, with user script hooks run when a
 * member is created, saved or deleted, and audit trail and activity log entries written after each
 * save or delete. Create picks the SQL subclass for the database setting. That subclass fills a
 * DataSet from the Member table, and a MemberEntity wraps the table's first row. GetNextMemberNo
 * remembers the number it hands out together with its counter, and SaveData reads both to decide
 * whether to advance the registry counter. Before-save and before-delete event args let a script
 * veto the operation with an error message or an abort flag. MemberRecord exposes each column as a
 * boxed object.
 */
using System;
using System.Data;
using System.Text;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.BonusPoint;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance
{
	//===========================================================================
	public class MemberCommand
	{
		/// <summary>
		/// Assigned by Create right after construction, not by the constructor; every query,
		/// registry lookup and log call in this class goes through it.
		/// </summary>
		protected DBSetting myDBSetting;
		protected string myDisplayName;

		/// <summary>
		/// Formatted number last returned by GetNextMemberNo; SaveData compares the saved row's
		/// MemberNo with it to decide whether the counter moves.
		/// </summary>
		protected string myMemberNo;
		/// <summary>
		/// Counter value that produced myMemberNo; SaveData writes this plus one back to the
		/// registry.
		/// </summary>
		protected int myNextMemberNo;

		// ==========================================================================
		static MemberCommand()
		{
		}

		// ==========================================================================
		static private AsyncDataSetUpdate myDataSetUpdate = null;
		/// <summary>
		/// Created on first access and then shared by every command instance; save and delete pass
		/// their DataSets to it with the matching update action.
		/// </summary>
		public static AsyncDataSetUpdate DataSetUpdate
		{
			get
			{
				if (myDataSetUpdate == null)
					myDataSetUpdate = new AsyncDataSetUpdate();
				return MemberCommand.myDataSetUpdate;
			}
		}

		/// <summary>
		/// Set by Create; supplies the login user ID stamped on rows and written into activity log
		/// entries.
		/// </summary>
		protected UserAuthentication myUserAuthentication = null;

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}

		public string DisplayName
		{
			get { return myDisplayName; }
		}

		/// <summary>
		/// The localized display name also names the record type in SaveData's duplicate-key error
		/// message.
		/// </summary>
		internal MemberCommand()
		{
			myDisplayName = Localizer.GetString(GeneralMaintStringId.Member);
		}

		/// <summary>
		/// Only DBServerType.SQL produces a command, as MemberSQL; every other server type is
		/// handed to ThrowServerTypeNotSupportedException.
		/// </summary>
		public static MemberCommand Create(DBSetting dbSetting)
		{
			MemberCommand command = null;
			switch (dbSetting.ServerType)
			{
				case DBServerType.SQL:
					command = new MemberSQL();
					break;
				default:
					dbSetting.ThrowServerTypeNotSupportedException();
					break;
			}
			// The setting and authentication are stored here, after construction, so the
			// constructor itself cannot use them.
			command.myDBSetting = dbSetting;
			command.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			return command;
		}

		public MemberEntity NewMember(bool isUpgrade)
		{
			// An empty number makes MemberSQL load only the schema, so table 0 starts empty and
			// the row added below becomes Rows[0], the row MemberEntity wraps.
			DataSet ds = LoadData(string.Empty);
			DataRow newRow = ds.Tables[0].NewRow();
			newRow["MemberNo"] = string.Empty;
			newRow["MemberType"] = string.Empty;
			newRow["Individual"] = "T";
			newRow["OpeningPoints"] = 0.0m;
			newRow["IsActive"] = "T";
			// Both stamps use the local clock here; SaveMember later overwrites LastModified with
			// the server time.
			newRow["CreatedTime"] = DateTime.Now;
			newRow["LastModified"] = DateTime.Now;
			// With isUpgrade the creator and modifier are stamped as ADMIN instead of the
			// logged-in user.
			if (isUpgrade)
			{
				newRow["CreatedUserID"] = "ADMIN";
				newRow["LastModifiedUserID"] = "ADMIN";
			}
			else
			{
				newRow["CreatedUserID"] = myUserAuthentication.LoginUserID;
				newRow["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
			}
			// The added row has RowState Added, so SaveMember takes its "new" logging branch for
			// it.
			ds.Tables[0].Rows.Add(newRow);

			MemberEntity member = new MemberEntity(this, ds);

			MemberEventArgs eventArgs = new MemberEventArgs(member);
			// Defaults are set before the entity exists, so they raise no OnColumnChanged calls;
			// anything the OnNewMember script changes does, because the entity constructor has
			// already registered the handler.
			member.ScriptObject.RunMethod("OnNewMember", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

			return member;
		}

		/// <summary>
		/// A missing member gives null rather than an exception.
		/// </summary>
		public MemberEntity GetMember(string memberNo)
		{
			DataSet ds = LoadData(memberNo);
			if (ds.Tables[0].Rows.Count == 0)
				return null;
			else
				return new MemberEntity(this, ds);
		}

		/// <summary>
		/// Order matters: load, let BeforeDelete veto, delete, broadcast, then audit, activity and
		/// AfterDelete. The audit text comes from the loaded, unmodified row, so it lists every
		/// column's value.
		/// </summary>
		public void DeleteMember(string memberNo)
		{
			DataSet ds = LoadData(memberNo);
			// A row that is already gone is reported as a data access error before any script
			// runs.
			if (ds.Tables[0].Rows.Count == 0)
				throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted));

			MemberEntity member = new MemberEntity(this, ds);

			MemberBeforeDeleteEventArgs eventArgs = new MemberBeforeDeleteEventArgs(member);
			member.ScriptObject.RunMethod("BeforeDelete", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
			// A non-empty ErrorMessage from the script stops the delete with that text; it is
			// checked before the abort flag.
			if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0)
				throw new StandardApplicationException(eventArgs.ErrorMessage);

			// AbortDelete stops the delete with an exception carrying an empty message.
			if (eventArgs.myAbort)
				throw new StandardApplicationException("");

			// delete
			DeleteData(memberNo);

			// update all DataSet in the application
			DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Delete);

			// add audit trail
			AuditTrail.Log(myDBSetting, "", 0, AuditTrail.EventType.Delete,
				Localizer.GetString(GeneralMaintStringId.DeleteMemberMaintAuditTrail, memberNo),
				GenerateAuditTrailEventMessage(myDBSetting, member.Row));

			// Log activity
			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.DeletedMember, myUserAuthentication.LoginUserID, memberNo), "");

			MemberEventArgs afterEventArgs = new MemberEventArgs(member);
			member.ScriptObject.RunMethod("AfterDelete", new Type[] { afterEventArgs.GetType() }, new object[] { afterEventArgs });
		}

		public void SaveMember(MemberEntity member)
		{
			// MemberNo is an object; a DBNull value gives an empty string from ToString, so a null
			// number is rejected as well.
			if (member.MemberNo.ToString().Length == 0)
				throw new EmptyMemberNoException();

			// These stamps go on before BeforeSave, so scripts see them, and because they change
			// the row they also raise OnColumnChanged first.
			member.Row["LastModifiedUserID"] = myUserAuthentication.LoginUserID;
			member.Row["LastModified"] = myDBSetting.GetServerTime();

			MemberBeforeSaveEventArgs eventArgs = new MemberBeforeSaveEventArgs(member);
			member.ScriptObject.RunMethod("BeforeSave", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
			if (eventArgs.ErrorMessage != null && eventArgs.ErrorMessage.Length > 0)
				throw new StandardApplicationException(eventArgs.ErrorMessage);

			if (eventArgs.myAbort)
				throw new StandardApplicationException("");

			// The copy keeps the row states and Original values as they were before SaveData,
			// whatever SaveData does to the live DataSet; the branch below and the audit message
			// read this copy.
			DataSet dsCopy = member.myDataSet.Copy();
			// save to database (may throw data access exception)
			SaveData(member.myDataSet);
			DataRow savedRow = dsCopy.Tables[0].Rows[0];
			// Add Activity Log and Audit Trail
			string no = member.MemberNo.ToString();
			// ADMIN is used as the user in the log text when no authentication object is present.
			string userID;
			if (myUserAuthentication == null)
				userID = "ADMIN";
			else
				userID = myUserAuthentication.LoginUserID;

			// A Modified row logs an edit under its Original number, so a member renumbered from A
			// to B is logged as A. Every other state, including Added rows from NewMember, logs a
			// creation with no field detail.
			if (savedRow.RowState == DataRowState.Modified)
			{
				no = savedRow["MemberNo", DataRowVersion.Original].ToString();
				AuditTrail.Log(myDBSetting, "", 0,
					AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditMemberMaintAuditTrail, no), GenerateAuditTrailEventMessage(myDBSetting, savedRow));

				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedMember, userID, no), "");
			}
			else
			{
				AuditTrail.Log(myDBSetting, "", 0,
					AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewMemberMaintAuditTrail, no), "");

				Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedMember, userID, no), "");
			}

			// update all DataSet in the application
			DataSetUpdate.Update(myDBSetting, dsCopy, AsyncDataSetUpdateAction.Update);

			// AfterSave runs last, after the database write, the logs and the broadcast, so a
			// failure in SaveData skips it.
			MemberEventArgs e = new MemberEventArgs(member);
			member.ScriptObject.RunMethod("AfterSave", new Type[] { e.GetType() }, new object[] { e });
		}

		/// <summary>
		/// Reads the counter and format from the registry and formats them with today's date. It
		/// returns an empty string when the counter is zero or less, the format is empty, or
		/// formatting yields nothing. It reserves nothing: the counter only moves when a row
		/// carrying exactly this number is saved. Example: counter 15 gives string S; saving a
		/// member numbered S writes 16.
		/// </summary>
		public string GetNextMemberNo()
		{
			DBRegistry reg = DBRegistry.Create(myDBSetting);

			BaseRegistryID rid = new NextMemberNo();
			int nextNo = reg.GetInt32(rid);
			rid = new MemberNoFormat();
			string noFormat = reg.GetString(rid);

			string memberNoString = "";
			if (nextNo > 0 && noFormat.Length > 0)
			{
				memberNoString = CYDETOR.TelroNex.Document.Document.FormatDocumentNo(noFormat, nextNo, DateTime.Now);
				if (memberNoString.Length > 0)
				{
					// Only a successful format is remembered; an empty result leaves the earlier
					// remembered pair in place.
					myNextMemberNo = nextNo;
					myMemberNo = memberNoString;
				}
			}

			return memberNoString;
		}

        /// <summary>
        /// Builds one line per column, skipping the four created and modified stamps. A Modified
        /// row gives "label: old To new" for changed columns only; any other row gives "label:
        /// value" for every column.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DBSetting dbSetting, DataRow row)
        {
            StringBuilder sb = new StringBuilder();
            GeneralSetting setting = GeneralSetting.GetOrCreate(dbSetting);

            foreach (DataColumn col in row.Table.Columns)
            {
                // there is no need to generate audit trail for some of the column
                if (col.ColumnName == "CreatedTime"
                    || col.ColumnName == "CreatedUserID"
                    || col.ColumnName == "LastModified"
                    || col.ColumnName == "LastModifiedUserID")
                    continue;

                string colName;
                // Known columns get localized labels, the four address lines share one label plus
                // a suffix, and any other column, such as Photo, shows its raw name.
                if (col.ColumnName == "MemberNo")
                    colName = Localizer.GetString(GeneralMaintStringId.MemberNo);
                else if (col.ColumnName == "MemberType")
                    colName = Localizer.GetString(GeneralMaintStringId.MemberType);
                else if (col.ColumnName == "DebtorCode")
                    colName = Localizer.GetString(GeneralMaintStringId.DebtorCode);
                else if (col.ColumnName == "CompanyName")
                    colName = Localizer.GetString(GeneralMaintStringId.CompanyName);
                else if (col.ColumnName == "Address1")
                    colName = Localizer.GetString(GeneralMaintStringId.Address) + " 1";
                else if (col.ColumnName == "Address2")
                    colName = Localizer.GetString(GeneralMaintStringId.Address) + " 2";
                else if (col.ColumnName == "Address3")
                    colName = Localizer.GetString(GeneralMaintStringId.Address) + " 3";
                else if (col.ColumnName == "Address4")
                    colName = Localizer.GetString(GeneralMaintStringId.Address) + " 4";
                else if (col.ColumnName == "PostCode")
                    colName = Localizer.GetString(GeneralMaintStringId.PostCode);
                else if (col.ColumnName == "AreaCode")
                    colName = Localizer.GetString(GeneralMaintStringId.AreaCode);
                else if (col.ColumnName == "MobilePhone")
                    colName = Localizer.GetString(GeneralMaintStringId.MobilePhone);
                else if (col.ColumnName == "DirectPhone")
                    colName = Localizer.GetString(GeneralMaintStringId.DirectPhone);
                else if (col.ColumnName == "DirectFax")
                    colName = Localizer.GetString(GeneralMaintStringId.DirectFax);
                else if (col.ColumnName == "EmailAddress")
                    colName = Localizer.GetString(GeneralMaintStringId.EmailAddress);
                else if (col.ColumnName == "IMAddress")
                    colName = Localizer.GetString(GeneralMaintStringId.IMAddress);
                else if (col.ColumnName == "OpeningPoints")
                    colName = Localizer.GetString(GeneralMaintStringId.OpeningPoints);
                else if (col.ColumnName == "RegisterDate")
                    colName = Localizer.GetString(GeneralMaintStringId.RegisterDate);
                else if (col.ColumnName == "ExpiryDate")
                    colName = Localizer.GetString(GeneralMaintStringId.ExpiryDate);
                else if (col.ColumnName == "IsActive")
                    colName = Localizer.GetString(GeneralMaintStringId.IsActive);
                else if (col.ColumnName == "Individual")
                    colName = Localizer.GetString(GeneralMaintStringId.Individual);
                else if (col.ColumnName == "ID")
                    colName = Localizer.GetString(GeneralMaintStringId.ID);
                else if (col.ColumnName == "Name")
                    colName = Localizer.GetString(GeneralMaintStringId.Name);
                else if (col.ColumnName == "DOB")
                    colName = Localizer.GetString(GeneralMaintStringId.DOB);
                else if (col.ColumnName == "Department")
                    colName = Localizer.GetString(GeneralMaintStringId.Department);
                else if (col.ColumnName == "Title")
                    colName = Localizer.GetString(GeneralMaintStringId.Title);
                else if (col.ColumnName == "Note")
                    colName = Localizer.GetString(GeneralMaintStringId.Note);
                else if (col.ColumnName == "Race")
                    colName = Localizer.GetString(GeneralMaintStringId.Race);
                else if (col.ColumnName == "Gender")
                    colName = Localizer.GetString(GeneralMaintStringId.Gender);
                else
                    colName = col.ColumnName;

                // Reading the Original version throws for a row that has none, such as an Added
                // row, so callers pass only Modified or loaded, unchanged rows.
                object oldValue = row[col, DataRowVersion.Original];
                object newValue = row[col];

                // A stored "F" shows as Female and any other non-null value as Male; DBNull is
                // left as is.
                if (col.ColumnName == "Gender")
                {
                    if (oldValue != System.DBNull.Value)
                        oldValue = (oldValue.ToString() == "F")
                            ? Localizer.GetString(GeneralMaintStringId.Female)
                            : Localizer.GetString(GeneralMaintStringId.Male);

                    if (newValue != System.DBNull.Value)
                        newValue = (newValue.ToString() == "F")
                            ? Localizer.GetString(GeneralMaintStringId.Female)
                            : Localizer.GetString(GeneralMaintStringId.Male);
                }
                else if (col.ColumnName == "RegisterDate" || col.ColumnName == "ExpiryDate")
                {
                    // Dates are shown through the general setting's date format, so the text
                    // follows the configured display style.
                    if (oldValue != System.DBNull.Value)
                        oldValue = setting.FormatDate(CYDETOR.Data.Convert.ToDateTime(oldValue));

                    if (newValue != System.DBNull.Value)
                        newValue = setting.FormatDate(CYDETOR.Data.Convert.ToDateTime(newValue));
                }
                else if (col.ColumnName == "IsActive" || col.ColumnName == "Individual")
                {
                    // Text flags are turned into booleans so the log shows True or False.
                    if (oldValue != System.DBNull.Value)
                        oldValue = CYDETOR.Data.Convert.TextToBoolean(oldValue);

                    if (newValue != System.DBNull.Value)
                        newValue = CYDETOR.Data.Convert.TextToBoolean(newValue);
                }

                if (row.RowState == DataRowState.Modified)
                {
                    // Boxed values are compared with Equals. DBNull against DBNull is equal and
                    // skipped; DBNull against "Male" differs and is logged with an empty old
                    // value, because DBNull concatenates as an empty string.
                    if (!oldValue.Equals(newValue))
                    {
                        sb.AppendLine(colName + ": " + oldValue + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + newValue);
                    }
                }
                else
                {
                    // For rows that are not Modified, every column is listed, giving a full
                    // snapshot in the delete audit.
                    sb.AppendLine(colName + ": " + newValue);
                }
            }
            return sb.ToString();
        }

		/// <summary>
		/// The base class returns null; MemberSQL supplies the real queries, and it is the only
		/// type Create returns.
		/// </summary>
		public virtual System.Data.DataTable LoadBrowseTable()
		{
			return null;
		}

		protected virtual DataSet LoadData(string memberNo)
		{
			return null;
		}

		protected virtual void SaveData(DataSet ds)
		{
		}

		protected virtual void DeleteData(string memberNo)
		{
		}

		//-------------------------------------------------------------------------------------------------------
		public class MemberSQL : MemberCommand
		{
			public override DataTable LoadBrowseTable()
			{
				// Browse list of all members sorted by number.
				return myDBSetting.GetDataTable("SELECT * FROM Member ORDER BY MemberNo", true);
			}

			protected override DataSet LoadData(string memberNo)
			{
				DataSet ds = new DataSet();
				// An empty number loads only the column schema with no rows; otherwise the number
				// is passed as a query parameter.
				if (memberNo.Length == 0)
					myDBSetting.LoadSchema(ds, "Member", "SELECT * FROM Member");
				else
					myDBSetting.LoadDataSet(ds, "Member", "SELECT * FROM Member WHERE MemberNo=?", true, memberNo);
				return ds;
			}

			/// <summary>
			/// Writes the Member table, then advances the counter when this row used the generated
			/// number. A duplicate key is rethrown with a localized message naming the record type
			/// and number, and a concurrency clash becomes a data access error.
			/// </summary>
			protected override void SaveData(DataSet ds)
			{
				DataTable table = ds.Tables["Member"];

				DBRegistry registry = DBRegistry.Create(myDBSetting);

				try
				{
					myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM Member");
					// A number the user typed differs from the remembered one, so the counter
					// stays. If GetNextMemberNo was never called, myMemberNo is null and the
					// comparison fails.
					if (ds.Tables["Member"].Rows[0]["MemberNo"].ToString() == myMemberNo)
					{
						BaseRegistryID rid;

						// The new value comes from the counter read in GetNextMemberNo, not from a
						// fresh registry read.
						int newNo = myNextMemberNo + 1;
						rid = new NextMemberNo();
						rid.NewValue = newNo;
						registry.SetValue(rid);
					}
				}
				catch (PrimaryKeyException e)
				{
					string no = table.Rows[0]["MemberNo"].ToString();
					throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, myDisplayName, no), "", e);
				}
				catch (DBConcurrencyException e)
				{
					throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted), e);
				}
			}

			protected override void DeleteData(string memberNo)
			{
				// Removes the row by parameterized number; the caller has already checked that it
				// exists.
				myDBSetting.ExecuteNonQuery("DELETE FROM Member WHERE MemberNo=?", memberNo);
			}
		}
	}

	//===========================================================================
	public class MemberRecord : BaseRecord
	{
		/// <summary>
		/// Every property below reads or writes its column as a boxed object, passing DBNull
		/// through unchanged; the created and modified columns are read-only here and are set
		/// through the raw row instead.
		/// </summary>
		internal MemberRecord(DataRow row)
			: base(row)
		{
		}

		public Object MemberNo
		{
			get { return myRow["MemberNo"]; }
			set { myRow["MemberNo"] = value; }
		}

		public Object MemberType
		{
			get { return myRow["MemberType"]; }
			set { myRow["MemberType"] = value; }
		}

		public Object ID
		{
			get { return myRow["ID"]; }
			set { myRow["ID"] = value; }
		}

		public Object Name
		{
			get { return myRow["Name"]; }
			set { myRow["Name"] = value; }
		}

		public Object Individual
		{
			get { return myRow["Individual"]; }
			set { myRow["Individual"] = value; }
		}

		public Object Race
		{
			get { return myRow["Race"]; }
			set { myRow["Race"] = value; }
		}

		public Object Gender
		{
			get { return myRow["Gender"]; }
			set { myRow["Gender"] = value; }
		}

		public Object DOB
		{
			get { return myRow["DOB"]; }
			set { myRow["DOB"] = value; }
		}

		public Object DebtorCode
		{
			get { return myRow["DebtorCode"]; }
			set { myRow["DebtorCode"] = value; }
		}

		public Object CompanyName
		{
			get { return myRow["CompanyName"]; }
			set { myRow["CompanyName"] = value; }
		}

		public Object Department
		{
			get { return myRow["Department"]; }
			set { myRow["Department"] = value; }
		}

		public Object Title
		{
			get { return myRow["Title"]; }
			set { myRow["Title"] = value; }
		}

		public Object Address1
		{
			get { return myRow["Address1"]; }
			set { myRow["Address1"] = value; }
		}

		public Object Address2
		{
			get { return myRow["Address2"]; }
			set { myRow["Address2"] = value; }
		}

		public Object Address3
		{
			get { return myRow["Address3"]; }
			set { myRow["Address3"] = value; }
		}

		public Object Address4
		{
			get { return myRow["Address4"]; }
			set { myRow["Address4"] = value; }
		}

		public Object PostCode
		{
			get { return myRow["PostCode"]; }
			set { myRow["PostCode"] = value; }
		}

		public Object AreaCode
		{
			get { return myRow["AreaCode"]; }
			set { myRow["AreaCode"] = value; }
		}

		public Object MobilePhone
		{
			get { return myRow["MobilePhone"]; }
			set { myRow["MobilePhone"] = value; }
		}

		public Object DirectPhone
		{
			get { return myRow["DirectPhone"]; }
			set { myRow["DirectPhone"] = value; }
		}

		public Object DirectFax
		{
			get { return myRow["DirectFax"]; }
			set { myRow["DirectFax"] = value; }
		}

		public Object EmailAddress
		{
			get { return myRow["EmailAddress"]; }
			set { myRow["EmailAddress"] = value; }
		}

		public Object IMAddress
		{
			get { return myRow["IMAddress"]; }
			set { myRow["IMAddress"] = value; }
		}

		public Object Note
		{
			get { return myRow["Note"]; }
			set { myRow["Note"] = value; }
		}

		public Object OpeningPoints
		{
			get { return myRow["OpeningPoints"]; }
			set { myRow["OpeningPoints"] = value; }
		}

		public Object RegisterDate
		{
			get { return myRow["RegisterDate"]; }
			set { myRow["RegisterDate"] = value; }
		}

		public Object ExpiryDate
		{
			get { return myRow["ExpiryDate"]; }
			set { myRow["ExpiryDate"] = value; }
		}

		public Object IsActive
		{
			get { return myRow["IsActive"]; }
			set { myRow["IsActive"] = value; }
		}

		public Object CreatedTime
		{
			get { return myRow["CreatedTime"]; }
		}

		public Object CreatedUserID
		{
			get { return myRow["CreatedUserID"]; }
		}

		public Object LastModified
		{
			get { return myRow["LastModified"]; }
		}

		public Object LastModifiedUserID
		{
			get { return myRow["LastModifiedUserID"]; }
		}

		/// <summary>
		/// Photo maps DBNull to null and null back to DBNull, so callers work with a plain byte
		/// array or null.
		/// </summary>
		public byte[] Photo
		{
			get
			{
				if (myRow["Photo"] == DBNull.Value)
					return null;
				return ((byte[])myRow["Photo"]);
			}
			set
			{
				if (value == null)
				{
					myRow["Photo"] = DBNull.Value;
				}
				else
				{
					myRow["Photo"] = value;
				}
			}
		}

	}

	//===========================================================================
	public class MemberEntity : MemberRecord
	{
		/// <summary>
		/// The DataSet whose first table's first row is this record; SaveMember saves it and
		/// IsModified inspects it.
		/// </summary>
		internal DataSet myDataSet;
		private MemberCommand myCommand;
		internal ScriptObject myScriptObject;

		//////////////////////////////////////////////////////////////////////////
		private object myUserData;

		//////////////////////////////////////////////////////////////////////////
		public MemberEntity(MemberCommand cmd, DataSet ds)
			: base(ds.Tables[0].Rows[0])
		{
			myCommand = cmd;
			myDataSet = ds;

			// Each entity gets its own "Member" script object, and the command's hooks all run
			// through it.
			myScriptObject = ScriptManager.CreateObject(cmd.DBSetting, "Member");

			// Register the event
			MemberTable.ColumnChanged += new DataColumnChangeEventHandler(MemberTable_ColumnChanged);
		}

		/// <summary>
		/// Every column change after construction, including SaveMember's stamps, is forwarded to
		/// the script's OnColumnChanged along with the column name.
		/// </summary>
		private void MemberTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			MemberColumnChangedEventArgs eventArgs = new MemberColumnChangedEventArgs(e.Column.ColumnName, this);
			this.ScriptObject.RunMethod("OnColumnChanged", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
		}

		public void Save()
		{
			myCommand.SaveMember(this);
		}

		public DataTable MemberTable
		{
			get { return myDataSet.Tables[0]; }
		}

		public DataRow Row
		{
			get { return myRow; }
		}

		public MemberCommand Command
		{
			get { return myCommand; }
		}

		public bool IsModified
		{
			// GetChanges returns null when nothing is pending, so a freshly loaded member reads
			// false and a new, Added member reads true.
			get { return myDataSet.GetChanges() != null; }
		}

		public ScriptObject ScriptObject
		{
			get { return myScriptObject; }
		}

		/// <summary>
		/// A free slot for callers; no code here reads it.
		/// </summary>
		public Object UserData
		{
			get { return myUserData; }
			set { myUserData = value; }
		}
	}

	//===========================================================================
	public class MemberEventArgs
	{
		/// <summary>
		/// Scripts get the entity as a MemberRecord, so they can read and set columns but cannot
		/// reach Save through it.
		/// </summary>
		protected MemberEntity myEntity;

		internal MemberEventArgs(MemberEntity entity)
		{
			myEntity = entity;
		}

		public MemberRecord MasterRecord
		{
			get { return myEntity; }
		}

		public DBSetting DBSetting
		{
			get { return myEntity.Command.DBSetting; }
		}
	}

	//===========================================================================
	public class MemberColumnChangedEventArgs : MemberEventArgs
	{
		private string myColumnName;

		internal MemberColumnChangedEventArgs(string columnName, MemberEntity entity)
			: base(entity)
		{
			myColumnName = columnName;
		}

		public string ChangedColumnName
		{
			get { return myColumnName; }
		}
	}

	//===========================================================================
	public class MemberBeforeSaveEventArgs : MemberEventArgs
	{
		/// <summary>
		/// Internal so SaveMember can read it directly; scripts set it only through AbortSave.
		/// </summary>
		internal bool myAbort = false;
		/// <summary>
		/// Starts empty, so a save goes ahead unless a script sets a non-empty message; null is
		/// also treated as no error.
		/// </summary>
		private string myErrorMessage = "";

		internal MemberBeforeSaveEventArgs(MemberEntity entity)
			: base(entity)
		{
		}

		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		public void AbortSave()
		{
			myAbort = true;
		}
	}

	//===========================================================================
	public class MemberBeforeDeleteEventArgs : MemberEventArgs
	{
		/// <summary>
		/// Read directly by DeleteMember; scripts set it through AbortDelete.
		/// </summary>
		internal bool myAbort = false;
		/// <summary>
		/// Starts empty; only a non-empty value set by a script stops the delete with that text.
		/// </summary>
		private string myErrorMessage = "";

		internal MemberBeforeDeleteEventArgs(MemberEntity entity)
			: base(entity)
		{
		}

		public string ErrorMessage
		{
			get { return myErrorMessage; }
			set { myErrorMessage = value; }
		}

		public void AbortDelete()
		{
			myAbort = true;
		}
	}
}

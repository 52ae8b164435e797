/*
 * Maintains credit note type master records through a factory-chosen SQL subclass that overrides
 * the virtual LoadData, SaveData and DeleteData. Each record travels as a one-table DataSet
 * wrapped in a CreditNoteTypeEntity. Save and delete follow one order: a Before script hook that
 * can veto, the database write, audit trail and activity stream entries, a push through the shared
 * static AsyncDataSetUpdate, then an After hook.
 */
namespace CYDETOR.TelroNex.GeneralMaint.CNType
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.ContextException;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using System;
    using System.Data;
    using System.Text;

    public class CreditNoteTypeCommand
    {
        /// <summary>
        /// Set by Create after construction rather than by the constructor; every query in the SQL
        /// subclass goes through it.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Localized record label, used in duplicate-key and missing-master error messages.
        /// </summary>
        private string myDisplayName;
        /// <summary>
        /// One instance shared by all commands, created on the first read of DataSetUpdate.
        /// </summary>
        private static AsyncDataSetUpdate myDataSetUpdate;
        /// <summary>
        /// Looked up in Create; supplies the login user ID for activity stream lines.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        internal CreditNoteTypeCommand()
        {
            this.myDisplayName = Localizer.GetString(BaseStringId.Code_CNType, new object[0]);
        }

        /// <summary>
        /// Only DBServerType.SQL produces a command; other types go to
        /// ThrowServerTypeNotSupportedException. The setting and authentication are attached after
        /// construction.
        /// </summary>
        public static CreditNoteTypeCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            CreditNoteTypeCommand cmd = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    cmd = new CreditNoteTypeCommandSQL();
                    break;

                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }
            cmd.myDBSetting = dbSetting;
            cmd.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return cmd;
        }

        public static AsyncDataSetUpdate DataSetUpdate
        {
            get
            {
                if (myDataSetUpdate == null)
                {
                    myDataSetUpdate = new AsyncDataSetUpdate();
                }
                return myDataSetUpdate;
            }
        }

        public CYDETOR.Data.DBSetting DBSetting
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

        /// <summary>
        /// With an empty key the SQL LoadData returns only the schema, so the row added here is the
        /// record's only row: empty key, active, LastUpdate 0. It is added before the entity
        /// subscribes to column changes, so these defaults do not reach OnColumnChanged. It stays
        /// Added, which SaveCreditNoteType logs as new.
        /// </summary>
        public CreditNoteTypeEntity NewCreditNoteType()
        {
            DataSet results = this.LoadData(string.Empty);
            DataRow row = results.Tables[0].NewRow();
            row["CNType"] = "";
            row["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);
            row["LastUpdate"] = 0;
            results.Tables[0].Rows.Add(row);
            CreditNoteTypeEntity CreditNoteType = new CreditNoteTypeEntity(this, results);
            CreditNoteTypeEventArgs e = new CreditNoteTypeEventArgs(CreditNoteType);
            CreditNoteType.ScriptObject.RunMethod("OnNewCreditNoteType", new Type[] { e.GetType() }, new object[] { e });
            return CreditNoteType;
        }

        /// <summary>
        /// Returns null when nothing matches. SetLastUpdate runs after the entity subscribes to
        /// column changes, so it fires OnColumnChanged for LastUpdate and leaves the row Modified:
        /// a stored 5 becomes 6, and a later save takes the edit branch.
        /// </summary>
        public CreditNoteTypeEntity GetCreditNoteType(string creditNoteType)
        {
            DataSet results = this.LoadData(creditNoteType);
            if (results.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            CreditNoteTypeEntity CreditNoteType = new CreditNoteTypeEntity(this, results);
            CreditNoteType.SetLastUpdate();
            return CreditNoteType;
        }

        /// <summary>
        /// Throws if the record is already gone. In BeforeDelete a non-empty ErrorMessage is thrown
        /// as its own text and is checked before AbortDelete, which throws with an empty message.
        /// The loaded row has not been edited, so its audit detail lists every column but
        /// LastUpdate.
        /// </summary>
        public void DeleteCreditNoteType(string creditNoteType)
        {
            DataSet results = this.LoadData(creditNoteType);
            if (results.Tables[0].Rows.Count == 0)
            {
                throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted, new object[0]));
            }
            CreditNoteTypeEntity CreditNoteType = new CreditNoteTypeEntity(this, results);
            CreditNoteTypeBeforeDeleteEventArgs e = new CreditNoteTypeBeforeDeleteEventArgs(CreditNoteType);
            CreditNoteType.ScriptObject.RunMethod("BeforeDelete", new Type[] { e.GetType() }, new object[] { e });
            if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
            {
                throw new StandardApplicationException(e.ErrorMessage);
            }
            if (e.myAbort)
            {
                throw new StandardApplicationException(string.Empty);
            }
            this.DeleteData(creditNoteType);
            DataSetUpdate.Update(this.myDBSetting, results, AsyncDataSetUpdateAction.Delete);
            AuditTrail.Log(this.myDBSetting, "", 0L, AuditTrail.EventType.Delete, Localizer.GetString(GeneralMaintStringId.DeleteCreditNoteTypeMaintAuditTrail, new object[] { creditNoteType }), this.GenerateAuditTrailEventMessage(CreditNoteType.Row));
            CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.DeletedCreditNoteType, new object[] { this.myUserAuthentication.LoginUserID, creditNoteType }), "");
            CreditNoteTypeEventArgs e2 = new CreditNoteTypeEventArgs(CreditNoteType);
            CreditNoteType.ScriptObject.RunMethod("AfterDelete", new Type[] { e2.GetType() }, new object[] { e2 });
        }

        public void SaveCreditNoteType(CreditNoteTypeEntity creditNoteType)
        {
            // ToString turns DBNull into an empty string, so a null key is rejected too.
            if (creditNoteType.CNType.ToString().Length == 0)
            {
                throw new EmptyCreditNoteTypeException();
            }
            // Scripts see the entity before anything is written; ErrorMessage wins over AbortSave.
            CreditNoteTypeBeforeSaveEventArgs e = new CreditNoteTypeBeforeSaveEventArgs(creditNoteType);
            creditNoteType.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
            if ((e.ErrorMessage != null) && (e.ErrorMessage.Length > 0))
            {
                throw new StandardApplicationException(e.ErrorMessage);
            }
            if (e.myAbort)
            {
                throw new StandardApplicationException(string.Empty);
            }
            // Copied before SaveData so the audit branch and the async update read the pre-write
            // row state and original values, whatever SaveData does to the live dataset.
            DataSet ds = creditNoteType.myDataSet.Copy();
            this.SaveData(creditNoteType.myDataSet);
            DataRow savedRow = ds.Tables[0].Rows[0];
            string key = creditNoteType.CNType.ToString();
            // Loaded records are already Modified by SetLastUpdate; the original CNType is logged
            // so a renamed key appears under its old value. Other states, such as the Added row of
            // NewCreditNoteType, take the new-record branch with empty detail text.
            if (savedRow.RowState == DataRowState.Modified)
            {
                key = savedRow["CNType", DataRowVersion.Original].ToString();
                // The audit and activity entries are written only after SaveData, so a script
                // that aborts or fails the save leaves no log lines.
                AuditTrail.Log(this.myDBSetting, "", 0L, AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditCreditNoteTypeMaintAuditTrail, new object[] { key }), this.GenerateAuditTrailEventMessage(savedRow));
                CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.UpdatedCreditNoteType, new object[] { this.myUserAuthentication.LoginUserID, key }), "");
            }
            else
            {
                AuditTrail.Log(this.myDBSetting, "", 0L, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewCreditNoteTypeMaintAuditTrail, new object[] { key }), "");
                CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "", 0L, 0L, Localizer.GetString(GeneralMaintStringId.CreatedCreditNoteType, new object[] { this.myUserAuthentication.LoginUserID, key }), "");
            }
            DataSetUpdate.Update(this.myDBSetting, ds, AsyncDataSetUpdateAction.Update);
            CreditNoteTypeEventArgs e2 = new CreditNoteTypeEventArgs(creditNoteType);
            creditNoteType.ScriptObject.RunMethod("AfterSave", new Type[] { e2.GetType() }, new object[] { e2 });
        }

        /// <summary>
        /// Writes one line per column except LastUpdate, with localized labels for known columns
        /// (Desc2 adds " 2" to the description label) and the raw name otherwise. A Modified row
        /// lists only changed columns as old and new value; any other row lists every current
        /// value.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder builder = new StringBuilder();
            foreach (DataColumn column in row.Table.Columns)
            {
                if (column.ColumnName != "LastUpdate")
                {
                    string displayName;
                    if (column.ColumnName == "CNType")
                    {
                        displayName = Localizer.GetString(GeneralMaintStringId.CreditNoteType, new object[0]);
                    }
                    else if (column.ColumnName == "Description")
                    {
                        displayName = Localizer.GetString(GeneralMaintStringId.Description, new object[0]);
                    }
                    else if (column.ColumnName == "Desc2")
                    {
                        displayName = Localizer.GetString(GeneralMaintStringId.Description, new object[0]) + " 2";
                    }
                    else if (column.ColumnName == "IsActive")
                    {
                        displayName = Localizer.GetString(GeneralMaintStringId.IsActive, new object[0]);
                    }
                    else
                    {
                        displayName = column.ColumnName;
                    }
                    object originalValue = row[column, DataRowVersion.Original];
                    object currentValue = row[column];
                    // IsActive is stored as text, so both versions become booleans before
                    // comparing and printing; DBNull is left alone.
                    if (column.ColumnName == "IsActive")
                    {
                        if (originalValue != DBNull.Value)
                        {
                            originalValue = CYDETOR.Data.Convert.TextToBoolean(originalValue);
                        }
                        if (currentValue != DBNull.Value)
                        {
                            currentValue = CYDETOR.Data.Convert.TextToBoolean(currentValue);
                        }
                    }
                    if (row.RowState == DataRowState.Modified)
                    {
                        // Equals compares the boxed values: Description changed from A to B yields
                        // one line of label, A, the localized To word and B, while equal values
                        // yield nothing.
                        if (!originalValue.Equals(currentValue))
                        {
                            builder.AppendLine(string.Concat(new object[] { displayName, ": ", originalValue, " ", Localizer.GetString(GeneralMaintStringId.To, new object[0]), " ", currentValue }));
                        }
                    }
                    else
                    {
                        builder.AppendLine(displayName + ": " + currentValue);
                    }
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// The base versions return nothing and do nothing; Create only builds the SQL subclass,
        /// whose overrides do the work.
        /// </summary>
        public virtual DataTable LoadBrowseTable()
        {
            return null;
        }

        protected virtual DataSet LoadData(string creditNoteType)
        {
            return null;
        }

        protected virtual void SaveData(DataSet ds)
        {
        }

        protected virtual void DeleteData(string creditNoteType)
        {
        }

        public class CreditNoteTypeCommandSQL : CreditNoteTypeCommand
        {
            public override DataTable LoadBrowseTable()
            {
                return this.myDBSetting.GetDataTable("SELECT * FROM CNType ORDER BY CNType", true, new object[0]);
            }

            /// <summary>
            /// An empty key loads just the schema, the empty table NewCreditNoteType adds its row
            /// to; any other key fetches the matching rows through a ? parameter.
            /// </summary>
            protected override DataSet LoadData(string creditNoteType)
            {
                DataSet results = new DataSet();
                if (creditNoteType.Length == 0)
                {
                    this.myDBSetting.LoadSchema(results, "CNType", "SELECT * FROM CNType");
                }
                else
                {
                    this.myDBSetting.LoadDataSet(results, "CNType", "SELECT * FROM CNType WHERE CNType=?", true, new object[] { creditNoteType });
                }
                return results;
            }

            /// <summary>
            /// Rows[0] is the record being saved, so a duplicate-key error is rethrown naming this
            /// command's label and that key; a concurrency failure becomes a DataAccessException
            /// saying the row was updated or deleted.
            /// </summary>
            protected override void SaveData(DataSet ds)
            {
                DataTable CreditNoteTypeTable = ds.Tables["CNType"];
                try
                {
                    this.myDBSetting.SimpleSaveDataTable(CreditNoteTypeTable, "SELECT * FROM CNType");
                }
                catch (PrimaryKeyException exception)
                {
                    string keyFieldText = CreditNoteTypeTable.Rows[0]["CNType"].ToString();
                    throw new PrimaryKeyException(Localizer.GetString(BaseStringId.ErrorDuplicateMasterData, new object[] { this.myDisplayName, keyFieldText }), "", exception);
                }
                catch (DBConcurrencyException exception2)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorSaveData_DataRowWasUpdatedOrDeleted, new object[0]), exception2);
                }
            }

            /// <summary>
            /// A concurrency failure is reported as already deleted; MissingMasterDataException
            /// becomes a message with the label, the key and the display name of the table in
            /// DepentByTableName.
            /// </summary>
            protected override void DeleteData(string creditNoteType)
            {
                try
                {
                    this.myDBSetting.ExecuteNonQuery("DELETE FROM CNType WHERE CNType=?", new object[] { creditNoteType });
                }
                catch (DBConcurrencyException)
                {
                    throw new DataAccessException(Localizer.GetString(BaseStringId.ErrorDeleteData_DataRowWasDeleted, new object[0]));
                }
                catch (MissingMasterDataException exception2)
                {
                    throw new StandardApplicationException(Localizer.GetString(BaseStringId.ErrorMissingMasterData, new object[] { this.myDisplayName, creditNoteType, DataHelper.GetDisplayName(exception2.DepentByTableName) }));
                }
            }
        }
    }
}

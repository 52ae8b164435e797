/*
 * Wraps the ADO.NET rows of one debtor account so callers read and write typed properties instead
 * of raw columns. DebtorEntity is built from a DataSet that must hold Debtor, GLMast, Branch and
 * Contact tables, and it takes the first Debtor and GLMast rows as the account. Branch and contact
 * rows are exposed through BranchEntity and ContactEntity, which DebtorEntity creates and finds by
 * the pair of account number and code or name. Setters check required values and ranges, round
 * amounts through the decimal settings, and turn null into DBNull. Changes to debtor columns are
 * forwarded to a script object.
 */
#pragma warning disable 1591

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    using System;
    using System.Data;
    using CYDETOR.Data;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.Common;
    using Convert = CYDETOR.Data.Convert;

    /// <summary>
    /// Typed view over one branch row; every property reads and writes that row directly, so edits
    /// go straight into the shared Branch table held by the debtor.
    /// </summary>
    public class BranchEntity
    {
        /// <summary>
        /// The branch row itself; it is set once by the constructor and never replaced.
        /// </summary>
        private DataRow myRow;

        public DataTable BranchTable
        {
            get { return myRow.Table; }
        }

        /// <summary>
        /// Internal, so outside code gets branches only through the debtor's NewBranch and
        /// GetBranch methods.
        /// </summary>
        internal BranchEntity(DataRow row)
        {
            myRow = row;
        }

        /// <summary>
        /// Turns null into DBNull so that assigning null clears the column; the getters then return
        /// an empty string, since DBNull converts to "".
        /// </summary>
        private object DBValue(object o)
        {
            if (o == null)
                return DBNull.Value;
            else
                return o;
        }

        #region Public Properties
        /// <summary>
        /// Part of the lookup pair used by GetBranch and DeleteBranch, so a new branch must get a
        /// code here before it can be found by code.
        /// </summary>
        public String BranchCode
        {
            get { return myRow["BranchCode"].ToString(); }
            set
            {
                // A branch code may be neither null nor empty, so this setter does not go through
                // DBValue.
                if ((value == null) || (value.Length == 0))
                    throw new ArgumentException("Branch code is empty.");
                myRow["BranchCode"] = value;
            }
        }

        public bool IsActive
        {
            // The flag is kept as text in the row; new branches start with "T".
            get { return Convert.TextToBoolean(myRow["IsActive"]); }
            set { myRow["IsActive"] = Convert.BooleanToText(value); }
        }

        public String BranchName
        {
            get { return myRow["BranchName"].ToString(); }
            set { myRow["BranchName"] = DBValue(value); }
        }

        public String Address1
        {
            get { return myRow["Address1"].ToString(); }
            set { myRow["Address1"] = DBValue(value); }
        }

        public String Address2
        {
            get { return myRow["Address2"].ToString(); }
            set { myRow["Address2"] = DBValue(value); }
        }

        public String Address3
        {
            get { return myRow["Address3"].ToString(); }
            set { myRow["Address3"] = DBValue(value); }
        }

        public String Address4
        {
            get { return myRow["Address4"].ToString(); }
            set { myRow["Address4"] = DBValue(value); }
        }

        public String PostCode
        {
            get { return myRow["PostCode"].ToString(); }
            set { myRow["PostCode"] = DBValue(value); }
        }

        public String Contact
        {
            get { return myRow["Contact"].ToString(); }
            set { myRow["Contact"] = DBValue(value); }
        }

        public String Phone1
        {
            get { return myRow["Phone1"].ToString(); }
            set { myRow["Phone1"] = DBValue(value); }
        }

        public String Phone2
        {
            get { return myRow["Phone2"].ToString(); }
            set { myRow["Phone2"] = DBValue(value); }
        }

        public String Fax1
        {
            get { return myRow["Fax1"].ToString(); }
            set { myRow["Fax1"] = DBValue(value); }
        }

        public String Fax2
        {
            get { return myRow["Fax2"].ToString(); }
            set { myRow["Fax2"] = DBValue(value); }
        }

        public String SalesAgent
        {
            get { return myRow["SalesAgent"].ToString(); }
            set { myRow["SalesAgent"] = DBValue(value); }
        }

        public String AreaCode
        {
            get { return myRow["AreaCode"].ToString(); }
            set { myRow["AreaCode"] = DBValue(value); }
        }

        #endregion
    }

    /// <summary>
    /// Typed view over one contact row of the debtor's Contact table; like BranchEntity, it writes
    /// straight into the shared row.
    /// </summary>
    public class ContactEntity
    {
        /// <summary>
        /// The contact row being wrapped, fixed at construction.
        /// </summary>
        private DataRow myRow;

        public DataTable ContactTable
        {
            get { return myRow.Table; }
        }

        internal ContactEntity(DataRow row)
        {
            myRow = row;
        }

        /// <summary>
        /// Same null-to-DBNull mapping as in BranchEntity; a cleared column reads back as "".
        /// </summary>
        private object DBValue(object o)
        {
            if (o == null)
                return DBNull.Value;
            else
                return o;
        }

        #region Public Properties
        /// <summary>
        /// The name is the second half of the key that GetContact and DeleteContact look up, so
        /// renaming a contact changes how it is found.
        /// </summary>
        public String Name
        {
            get { return myRow["Name"].ToString(); }
            set
            {
                // Null or empty names are rejected; NewContact leaves the name as "" until this is
                // set.
                if ((value == null) || (value.Length == 0))
                    throw new ArgumentException("Contact name is empty.");
                myRow["Name"] = value;
            }
        }

        public String Department
        {
            get { return myRow["Department"].ToString(); }
            set { myRow["Department"] = DBValue(value); }
        }

        public String Title
        {
            get { return myRow["Title"].ToString(); }
            set { myRow["Title"] = DBValue(value); }
        }

        public String MobilePhone
        {
            get { return myRow["MobilePhone"].ToString(); }
            set { myRow["MobilePhone"] = DBValue(value); }
        }

        public String DirectPhone
        {
            get { return myRow["DirectPhone"].ToString(); }
            set { myRow["DirectPhone"] = DBValue(value); }
        }

        public String DirectFax
        {
            get { return myRow["DirectFax"].ToString(); }
            set { myRow["DirectFax"] = DBValue(value); }
        }

        public String EmailAddress
        {
            get { return myRow["EmailAddress"].ToString(); }
            set { myRow["EmailAddress"] = DBValue(value); }
        }

        public String IMAddress
        {
            get { return myRow["IMAddress"].ToString(); }
            set { myRow["IMAddress"] = DBValue(value); }
        }

        /// <summary>
        /// Stored as text, like the other flags; NewContact starts it at "T".
        /// </summary>
        public bool IncludeInContactInfo
        {
            get { return Convert.TextToBoolean(myRow["IncludeInContactInfo"]); }
            set { myRow["IncludeInContactInfo"] = Convert.BooleanToText(value); }
        }
        #endregion
    }

    /// <summary>
    /// Editable record for one debtor account, built on the first Debtor row of a DataSet. It also
    /// holds the linked GLMast row and the Branch and Contact tables of the same DataSet.
    /// </summary>
    public class DebtorEntity : BaseRecord
    {
        /// <summary>
        /// The whole DataSet passed in; the row and table fields below all point into it.
        /// </summary>
        private DataSet myData;
        private DataRow myDebtor;
        /// <summary>
        /// Holds the control account (ParentAccNo) for the debtor, which is stored apart from the
        /// debtor row.
        /// </summary>
        private DataRow myGLMast;
        private DataTable myBranch;
        private DataTable myContact;
        /// <summary>
        /// Script object created for "Debtor"; it receives OnMasterColumnChanged calls for every
        /// debtor column change.
        /// </summary>
        internal Scripting.ScriptObject myScriptObject;
        private DBSetting myDBSetting;
        /// <summary>
        /// Supplies the currency and percent rounding used by the amount setters.
        /// </summary>
        private Settings.DecimalSetting myDecimalSetting;

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public DataSet Data
        {
            get { return myData; }
        }

        public DataTable DebtorTable
        {
            get { return myDebtor.Table; }
        }

        public DataTable GLMastTable
        {
            get { return myGLMast.Table; }
        }

        public DataTable BranchTable
        {
            get { return myBranch; }
        }

        public DataTable ContactTable
        {
            get { return myContact; }
        }

        public Scripting.ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        /// <summary>
        /// The DataSet must contain Debtor and GLMast tables with at least one row each, plus
        /// Branch and Contact tables; a missing table or empty table makes this constructor throw.
        /// </summary>
        internal DebtorEntity(DataSet ds, DBSetting dbSetting)
            : base(ds.Tables["Debtor"].Rows[0])
        {
            myData = ds;
            myDBSetting = dbSetting;
            // Settings and the script object are set up before the event is hooked, so the handler
            // never runs without them.
            myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
            myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting, "Debtor");
            myDebtor = ds.Tables["Debtor"].Rows[0];
            myGLMast = ds.Tables["GLMast"].Rows[0];
            myBranch = ds.Tables["Branch"];
            myContact = ds.Tables["Contact"];
            // Subscribed to the whole Debtor table, so any column change in it raises the script
            // call, including the writes made by ImportData.
            myDebtor.Table.ColumnChanged +=
                new DataColumnChangeEventHandler(Debtor_ColumnChanged);
        }

        /// <summary>
        /// Wraps the changed column's name and this entity in event args, then calls the script
        /// method "OnMasterColumnChanged" with a one-element signature taken from the args type.
        /// </summary>
        private void Debtor_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            DebtorMasterColumnChangedEventArgs args = new DebtorMasterColumnChangedEventArgs(myDBSetting, e.Column.ColumnName, this);
            // The runtime type of the args is passed as the parameter signature, so the script
            // method is matched by that type.
            var parameter = args.GetType();
            object[] callParams = new object[] { args };
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { parameter }, callParams);
        }

        /// <summary>
        /// Adds a branch row keyed to this account with an empty code, active flag "T" and
        /// LastUpdate -1, the same starting values that ImportData gives new branch rows. The row
        /// is already in the table when it is returned, so the caller should set BranchCode before
        /// adding another, since two rows would share the same empty code.
        /// </summary>
        public BranchEntity NewBranch()
        {
            DataRow row = myBranch.NewRow();
            row["AccNo"] = this.AccNo;
            row["BranchCode"] = "";
            row["IsActive"] = "T";
            row["LastUpdate"] = -1;
            myBranch.Rows.Add(row);
            return new BranchEntity(row);
        }

        /// <summary>
        /// Looks up the branch by the (AccNo, branchCode) pair. Find depends on the table's primary
        /// key being those two columns in that order, and it returns null when no row matches.
        /// </summary>
        public BranchEntity GetBranch(string branchCode)
        {
            DataRow row = myBranch.Rows.Find(new string[] { this.AccNo, branchCode });
            if (row == null)
                return null;
            return new BranchEntity(row);
        }

        /// <summary>
        /// A code that is not found is ignored. Delete marks an existing row as deleted, and a row
        /// that was only added and never accepted is removed outright.
        /// </summary>
        public void DeleteBranch(string branchCode)
        {
            DataRow row = myBranch.Rows.Find(new string[] { this.AccNo, branchCode });
            if (row != null)
                row.Delete();
        }

        /// <summary>
        /// Adds a contact row for this account with an empty name, LastUpdate -1 and
        /// IncludeInContactInfo "T"; set Name before adding a second one, for the same key reason
        /// as in NewBranch.
        /// </summary>
        public ContactEntity NewContact()
        {
            DataRow row = myContact.NewRow();
            row["AccNo"] = this.AccNo;
            row["Name"] = "";
            row["LastUpdate"] = -1;
            row["IncludeInContactInfo"] = "T";
            myContact.Rows.Add(row);
            return new ContactEntity(row);
        }

        /// <summary>
        /// Finds the contact by (AccNo, contactName) using the table's primary key; returns null if
        /// there is no match.
        /// </summary>
        public ContactEntity GetContact(string contactName)
        {
            DataRow row = myContact.Rows.Find(new string[] { this.AccNo, contactName });
            if (row == null)
                return null;
            return new ContactEntity(row);
        }

        /// <summary>
        /// Deletes the matching contact row, if any; a name that is not found does nothing.
        /// </summary>
        public void DeleteContact(string contactName)
        {
            DataRow row = myContact.Rows.Find(new string[] { this.AccNo, contactName });
            if (row != null)
                row.Delete();
        }

        /// <summary>
        /// Block status packs a credit level and an overdue level into one digit from 0 to 9, and 9
        /// is kept to mean suspended.
        /// </summary>
        public static bool IsSuspend(int blockStatus)
        {
            return blockStatus == 9;
        }

        /// <summary>
        /// A suspended code of 9 reports credit level 0; any other code gives its credit level by
        /// integer division, e.g. 7 / 3 = 2.
        /// </summary>
        public static int GetCreditStatus(int blockStatus)
        {
            if (blockStatus == 9)
                return 0;
            else
                return blockStatus / 3;
        }

        /// <summary>
        /// Overdue level is the remainder, e.g. 7 % 3 = 1; code 9 gives 0, which fits a suspended
        /// account reporting no levels.
        /// </summary>
        public static int GetOverdueStatus(int blockStatus)
        {
            return blockStatus % 3;
        }

        /// <summary>
        /// Reverses the split. Disabled always gives 0 and suspend gives 9; otherwise credit 2 with
        /// overdue 1 gives 2 * 3 + 1 = 7. Levels from 0 to 2 each yield codes 0 to 8, which stay
        /// below the 9 used for suspend.
        /// </summary>
        public static int GetBlockStatusCode(bool enable, int credit, int overdue, bool suspend)
        {
            if (!enable)
                return 0;
            if (suspend)
                return 9;
            else
                return credit * 3 + overdue;
        }

		/// <summary>
		/// Debtor and creditor DataSets are both accepted, since they share the column layout that
		/// ImportData copies by name.
		/// </summary>
		public bool CanImport(DataSet ds)
		{
            return (ds.DataSetName == "Debtor" || ds.DataSetName == "Creditor");
		}

		/// <summary>
		/// The column-name match ignores case, so "accno" is excluded just like "AccNo".
		/// </summary>
		private bool IsExclude(string fieldName, string[] excludeFields)
		{
			for (int i = 0; i < excludeFields.Length; i++)
			{
				if (string.Compare(fieldName, excludeFields[i], true) == 0)
					return true;
			}

			return false;
		}

        /// <summary>
        /// Copies another account's data into this one, matching columns by name. Keys, audit
        /// stamps and LastUpdate are left out so that this account's identity is kept. Branches and
        /// contacts are merged: existing rows are updated and missing ones are added. A DataSet
        /// that CanImport rejects is silently skipped.
        /// </summary>
        public void ImportData(DataSet ds)
        {
            if (CanImport(ds))
            {
				try
				{
					// These identity and audit columns keep this account's own values; the other
					// account's AccNo would otherwise re-key the record.
					string[] excludeFields = new string[] {"AccNo", "LastModified", "LastModifiedUserID",
					"CreatedTimeStamp", "CreatedUserID", "LastUpdate"};

					DataTable table = null;
                    // A Debtor table takes precedence; a Creditor table is used only when no
                    // Debtor table is present.
                    if (ds.Tables.Contains("Debtor"))
                        table = ds.Tables["Debtor"]; 
                    else if (ds.Tables.Contains("Creditor"))
                        table = ds.Tables["Creditor"];

					if (table != null)
					{
						// Only the first source row is read, so an empty source table throws here
						// and goes to the catch below.
						DataRow row = table.Rows[0];
						// The column writes are grouped into one edit, so CancelEdit in the catch
						// can undo the debtor copy as a unit.
						myDebtor.BeginEdit();

						foreach (DataColumn column in table.Columns)
						{
							// Only columns that exist in both tables are copied, so extra source
							// columns are skipped and target columns missing from the source keep
							// their values.
							if (DebtorTable.Columns.Contains(column.ColumnName) &&
								!IsExclude(column.ColumnName, excludeFields))
								myDebtor[column.ColumnName] = row[column.ColumnName];
						}

						myDebtor.EndEdit();
					}

                    // The control account is copied only from a debtor DataSet, so a creditor
                    // import leaves ParentAccNo unchanged.
                    if ((ds.DataSetName == "Debtor") && ds.Tables.Contains("GLMast"))
					{
						myGLMast["ParentAccNo"] = ds.Tables["GLMast"].Rows[0]["ParentAccNo"];
						myGLMast.EndEdit();
					}

					if (ds.Tables.Contains("Branch"))
					{
						table = ds.Tables["Branch"];
						// Branch rows keep their code, which is the lookup key, and only the
						// account number and LastUpdate are withheld.
						excludeFields = new string[] {"AccNo", "LastUpdate"};

						foreach (DataRow row in table.Rows)
						{
							// Rows marked deleted in the source are skipped, because their current
							// values can no longer be read.
							if (row.RowState != DataRowState.Deleted)
							{
								string branchCode = row["BranchCode"].ToString();
								// Matches on this account's number with the source branch code, so
								// a branch that already exists is updated in place instead of
								// being added twice.
								DataRow branchRow = myBranch.Rows.Find(new object[] {this.AccNo, branchCode});
								bool isNew = false;

								if (branchRow == null)
								{
									branchRow = myBranch.NewRow();
									branchRow["AccNo"] = this.AccNo;
									// A new row gets this account's number and the -1 LastUpdate
									// marker, the same values NewBranch uses.
									branchRow["LastUpdate"] = -1;
									isNew = true;
								}

								branchRow.BeginEdit();
								foreach (DataColumn column in table.Columns)
								{
									if (myBranch.Columns.Contains(column.ColumnName) &&
										!IsExclude(column.ColumnName, excludeFields))
										branchRow[column.ColumnName] = row[column.ColumnName];
								}
								branchRow.EndEdit();
								
								// The new row is added only after all columns are filled, so it
								// goes into the table with its real code and not a blank one.
								if (isNew)
									myBranch.Rows.Add(branchRow);
							}
						}

					}

					if (ds.Tables.Contains("Contact"))
					{
						table = ds.Tables["Contact"];
						// For contacts the name is the key, so it is copied while AccNo and
						// LastUpdate are withheld.
						excludeFields = new string[] {"AccNo", "LastUpdate"};

						foreach (DataRow row in table.Rows)
						{
							if (row.RowState != DataRowState.Deleted)
							{
								string contactName = row["Name"].ToString();
								// The variable name is reused from the branch loop, but here it
								// holds a contact row found by (AccNo, Name).
								DataRow branchRow = myContact.Rows.Find(new object[] {this.AccNo, contactName});
								bool isNew = false;

								if (branchRow == null)
								{
									branchRow = myContact.NewRow();
									branchRow["AccNo"] = this.AccNo;
									branchRow["LastUpdate"] = -1;
									isNew = true;
								}

								branchRow.BeginEdit();
								foreach (DataColumn column in table.Columns)
								{
									if (myContact.Columns.Contains(column.ColumnName) &&
										!IsExclude(column.ColumnName, excludeFields))
										branchRow[column.ColumnName] = row[column.ColumnName];
								}
								branchRow.EndEdit();
								
								// As with branches, a new contact is added to the table only once
								// its name and fields are set.
								if (isNew)
									myContact.Rows.Add(branchRow);
							}
						}
					}
				}
				catch (System.Exception)
				{
					// Only the debtor row's pending edit is rolled back; branch, contact and
					// GLMast changes made before the failure stay in place. The exception is then
					// rethrown to the caller.
					myDebtor.CancelEdit();
					throw;
				}
            }
        }

        #region DBValue()
        
        /// <summary>
        /// Maps null to DBNull for the debtor's optional columns; the getters turn DBNull back into
        /// "".
        /// </summary>
        private object DBValue(object o)
        {
            if (o == null)
                return DBNull.Value;
            else
                return o;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// The account number is the first half of every branch and contact key used by the lookups
        /// above.
        /// </summary>
        public String AccNo
        {
            get { return myDebtor["AccNo"].ToString(); }
            set
            {
                // Required fields such as this one reject null or empty input with
                // ArgumentException instead of clearing the column.
                if ((value == null) || (value.Length == 0))
                    throw new ArgumentException("AccNo is empty.");
                myDebtor["AccNo"] = value;
            }
        }

        public String CompanyName
        {
            get { return myDebtor["CompanyName"].ToString(); }
            set
            {
                if ((value == null) || (value.Length == 0))
                    throw new ArgumentException("CompanyName is empty.");
                myDebtor["CompanyName"] = value;
            }
        }

        public String Desc2
        {
            get { return myDebtor["Desc2"].ToString(); }
            set { myDebtor["Desc2"] = DBValue(value); }
        }

        public String RegisterNo
        {
            get { return myDebtor["RegisterNo"].ToString(); }
            set { myDebtor["RegisterNo"] = DBValue(value); }
        }

        public String Address1
        {
            get { return myDebtor["Address1"].ToString(); }
            set { myDebtor["Address1"] = DBValue(value); }
        }

        public String Address2
        {
            get { return myDebtor["Address2"].ToString(); }
            set { myDebtor["Address2"] = DBValue(value); }
        }

        public String Address3
        {
            get { return myDebtor["Address3"].ToString(); }
            set { myDebtor["Address3"] = DBValue(value); }
        }

        public String Address4
        {
            get { return myDebtor["Address4"].ToString(); }
            set { myDebtor["Address4"] = DBValue(value); }
        }

        public String PostCode
        {
            get { return myDebtor["PostCode"].ToString(); }
            set { myDebtor["PostCode"] = DBValue(value); }
        }

        public String DeliverAddr1
        {
            get { return myDebtor["DeliverAddr1"].ToString(); }
            set { myDebtor["DeliverAddr1"] = DBValue(value); }
        }

        public String DeliverAddr2
        {
            get { return myDebtor["DeliverAddr2"].ToString(); }
            set { myDebtor["DeliverAddr2"] = DBValue(value); }
        }

        public String DeliverAddr3
        {
            get { return myDebtor["DeliverAddr3"].ToString(); }
            set { myDebtor["DeliverAddr3"] = DBValue(value); }
        }

        public String DeliverAddr4
        {
            get { return myDebtor["DeliverAddr4"].ToString(); }
            set { myDebtor["DeliverAddr4"] = DBValue(value); }
        }

        public String DeliverPostCode
        {
            get { return myDebtor["DeliverPostCode"].ToString(); }
            set { myDebtor["DeliverPostCode"] = DBValue(value); }
        }

        public String Attention
        {
            get { return myDebtor["Attention"].ToString(); }
            set { myDebtor["Attention"] = DBValue(value); }
        }

        public String Phone1
        {
            get { return myDebtor["Phone1"].ToString(); }
            set { myDebtor["Phone1"] = DBValue(value); }
        }

        public String Phone2
        {
            get { return myDebtor["Phone2"].ToString(); }
            set { myDebtor["Phone2"] = DBValue(value); }
        }

        public String Fax1
        {
            get { return myDebtor["Fax1"].ToString(); }
            set { myDebtor["Fax1"] = DBValue(value); }
        }

        public String Fax2
        {
            get { return myDebtor["Fax2"].ToString(); }
            set { myDebtor["Fax2"] = DBValue(value); }
        }

        public String AreaCode
        {
            get { return myDebtor["AreaCode"].ToString(); }
            set { myDebtor["AreaCode"] = DBValue(value); }
        }

        public String SalesAgent
        {
            get { return myDebtor["SalesAgent"].ToString(); }
            set { myDebtor["SalesAgent"] = DBValue(value); }
        }

        public String DebtorType
        {
            get { return myDebtor["DebtorType"].ToString(); }
            set { myDebtor["DebtorType"] = DBValue(value); }
        }

        public String NatureOfBusiness
        {
            get { return myDebtor["NatureOfBusiness"].ToString(); }
            set { myDebtor["NatureOfBusiness"] = DBValue(value); }
        }

        public String WebURL
        {
            get { return myDebtor["WebURL"].ToString(); }
            set { myDebtor["WebURL"] = DBValue(value); }
        }

        public String EmailAddress
        {
            get { return myDebtor["EmailAddress"].ToString(); }
            set { myDebtor["EmailAddress"] = DBValue(value); }
        }

        public String DisplayTerm
        {
            get { return myDebtor["DisplayTerm"].ToString(); }
            set
            {
                if ((value == null) || (value.Length == 0))
                    throw new ArgumentException("DisplayTerm is empty.");
                myDebtor["DisplayTerm"] = value;
            }
        }

        public Decimal CreditLimit
        {
            get { return Convert.ToDecimal(myDebtor["CreditLimit"]); }
            // The amount is rounded by the currency setting before it is stored, so the value read
            // back may differ from the value assigned.
            set { myDebtor["CreditLimit"] = myDecimalSetting.RoundCurrency(value); }
        }

        public String AgingOn
        {
            get { return myDebtor["AgingOn"].ToString(); }
            set 
            {
                // Only the exact, case-sensitive values "I" and "D" are allowed; anything else,
                // null included, throws ArgumentOutOfRangeException.
                if ((value == null) || ((value != "I") && (value != "D")))
                    throw new ArgumentOutOfRangeException("AgingOn");
                myDebtor["AgingOn"] = DBValue(value); 
            }
        }

        public String StatementType
        {
            get { return myDebtor["StatementType"].ToString(); }
            set 
            {
                // Accepts only "O", "B" or "N", compared by exact case.
                if ((value == null) || 
                    ((value != "O") && (value != "B") && (value != "N")))
                    throw new ArgumentOutOfRangeException("StatementType");
                myDebtor["StatementType"] = DBValue(value);
            }
        }

        public String CurrencyCode
        {
            get { return myDebtor["CurrencyCode"].ToString(); }
            set 
            {
                if ((value == null) || (value.Length == 0))
                    throw new ArgumentException("CurrencyCode is empty.");
                myDebtor["CurrencyCode"] = DBValue(value);
            }
        }

        public String Note
        {
            get { return myDebtor["Note"].ToString(); }
            set { myDebtor["Note"] = DBValue(value); }
        }

        public String ExemptNo
        {
            get { return myDebtor["ExemptNo"].ToString(); }
            set { myDebtor["ExemptNo"] = DBValue(value); }
        }

        /// <summary>
        /// Typed as object so the value can be DBNull; callers must check for that before casting
        /// the getter's result.
        /// </summary>
        public object ExpiryDate
        {
            get { return myDebtor["ExpiryDate"]; }
            set
            {
                object o = DBValue(value);
                // The time of day is dropped, so 14:30 on a given day is stored as midnight of
                // that day. Null becomes DBNull, and other types are stored as given.
                if (o is DateTime)
                    o = ((DateTime)o).Date;
                myDebtor["ExpiryDate"] = o;
            }
        }

        public String PriceCategory
        {
            get { return myDebtor["PriceCategory"].ToString(); }
            set { myDebtor["PriceCategory"] = DBValue(value); }
        }

        public String TaxType
        {
            get { return myDebtor["TaxType"].ToString(); }
            set { myDebtor["TaxType"] = DBValue(value); }
        }

        public Decimal DiscountPercent
        {
            get { return Convert.ToDecimal(myDebtor["DiscountPercent"]); }
            // Rounded by the percent setting, not the currency one.
            set { myDebtor["DiscountPercent"] = myDecimalSetting.RoundPercent(value); }
        }

        public String DetailDiscount
        {
            get { return myDebtor["DetailDiscount"].ToString(); }
            set { myDebtor["DetailDiscount"] = DBValue(value); }
        }

        /// <summary>
        /// Read-only audit values; ImportData also leaves them out, so they always keep this
        /// record's own stamps.
        /// </summary>
        public DateTime LastModified
        {
            get { return Convert.ToDateTime(myDebtor["LastModified"]); }
        }

        public String LastModifiedUserID
        {
            get { return myDebtor["LastModifiedUserID"].ToString(); }
        }

        public DateTime CreatedTimeStamp
        {
            get { return Convert.ToDateTime(myDebtor["CreatedTimeStamp"]); }
        }

        public String CreatedUserID
        {
            get { return myDebtor["CreatedUserID"].ToString(); }
        }

        public Decimal OverdueLimit
        {
            get { return Convert.ToDecimal(myDebtor["OverdueLimit"]); }
            set { myDebtor["OverdueLimit"] = myDecimalSetting.RoundCurrency(value); }
        }

        public Boolean HasBonusPoint
        {
            get { return Convert.TextToBoolean(myDebtor["HasBonusPoint"]); }
            set { myDebtor["HasBonusPoint"] = Convert.BooleanToText(value); }
        }

        public Decimal OpeningBonusPoint
        {
            get { return Convert.ToDecimal(myDebtor["OpeningBonusPoint"]); }
            // Stored exactly as given, without the rounding applied to the other decimal setters.
            set { myDebtor["OpeningBonusPoint"] = value; }
        }

        /// <summary>
        /// Each document-type block status accepts 0 to 9, the range that GetBlockStatusCode
        /// produces; use the static helpers to build or split the code.
        /// </summary>
        public int QTBlockStatus
        {
            get { return Convert.ToInt16(myDebtor["QTBlockStatus"]); }
            set
            {
                if ((value < 0) || (value > 9))
                    throw new ArgumentOutOfRangeException("QTBlockStatus");
                myDebtor["QTBlockStatus"] = value;
            }
        }

        public int SOBlockStatus
        {
            get { return Convert.ToInt16(myDebtor["SOBlockStatus"]); }
            set
            {
                if ((value < 0) || (value > 9))
                    throw new ArgumentOutOfRangeException("SOBlockStatus");
                myDebtor["SOBlockStatus"] = value;
            }
        }

        public int DOBlockStatus
        {
            get { return Convert.ToInt16(myDebtor["DOBlockStatus"]); }
            set
            {
                if ((value < 0) || (value > 9))
                    throw new ArgumentOutOfRangeException("DOBlockStatus");
                myDebtor["DOBlockStatus"] = value;
            }
        }

        public int IVBlockStatus
        {
            get { return Convert.ToInt16(myDebtor["IVBlockStatus"]); }
            set
            {
                if ((value < 0) || (value > 9))
                    throw new ArgumentOutOfRangeException("IVBlockStatus");
                myDebtor["IVBlockStatus"] = value;
            }
        }

        public int CSBlockStatus
        {
            get { return Convert.ToInt16(myDebtor["CSBlockStatus"]); }
            set
            {
                if ((value < 0) || (value > 9))
                    throw new ArgumentOutOfRangeException("CSBlockStatus");
                myDebtor["CSBlockStatus"] = value;
            }
        }

        public String QTBlockMessage
        {
            get { return myDebtor["QTBlockMessage"].ToString(); }
            set { myDebtor["QTBlockMessage"] = DBValue(value); }
        }

        public String SOBlockMessage
        {
            get { return myDebtor["SOBlockMessage"].ToString(); }
            set { myDebtor["SOBlockMessage"] = DBValue(value); }
        }

        public String DOBlockMessage
        {
            get { return myDebtor["DOBlockMessage"].ToString(); }
            set { myDebtor["DOBlockMessage"] = DBValue(value); }
        }

        public String IVBlockMessage
        {
            get { return myDebtor["IVBlockMessage"].ToString(); }
            set { myDebtor["IVBlockMessage"] = DBValue(value); }
        }

        public String CSBlockMessage
        {
            get { return myDebtor["CSBlockMessage"].ToString(); }
            set { myDebtor["CSBlockMessage"] = DBValue(value); }
        }

        /// <summary>
        /// Returns a new wrapper on each call, bound to this row's "ExternalLink" column.
        /// </summary>
        public ExternalLink ExternalLink
        {
            get { return new ExternalLink(myDebtor, "ExternalLink"); }
        }

        public Boolean IsGroupCompany
        {
            get { return Convert.TextToBoolean(myDebtor["IsGroupCompany"]); }
            set { myDebtor["IsGroupCompany"] = Convert.BooleanToText(value); }
        }

        public Boolean IsActive
        {
            get { return Convert.TextToBoolean(myDebtor["IsActive"]); }
            set { myDebtor["IsActive"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Reads and writes the GLMast row, not the debtor row, so changing it does not raise the
        /// OnMasterColumnChanged script call.
        /// </summary>
        public String ControlAccount
        {
            get { return myGLMast["ParentAccNo"].ToString(); }
            set
            {
                if ((value == null) || (value.Length == 0))
                    throw new ArgumentException("Control account is empty.");
                myGLMast["ParentAccNo"] = value;
            }
        }

        public String ContactInfo
        {
            get { return myDebtor["ContactInfo"].ToString(); }
            set { myDebtor["ContactInfo"] = DBValue(value); }
        }

        public String AccountGroup
        {
            get { return myDebtor["AccountGroup"].ToString(); }
            set { myDebtor["AccountGroup"] = DBValue(value); }
        }

        public String TaxRegisterNo
        {
            get { return myDebtor["TaxRegisterNo"].ToString(); }
            set { myDebtor["TaxRegisterNo"] = DBValue(value); }
        }

        public String SelfBilledApprovalNo
        {
            get { return myDebtor["SelfBilledApprovalNo"].ToString(); }
            set { myDebtor["SelfBilledApprovalNo"] = DBValue(value); }
        }

        public String ReceiptWithholdingTaxCode
        {
            get { return myDebtor["ReceiptWithholdingTaxCode"].ToString(); }
            set { myDebtor["ReceiptWithholdingTaxCode"] = DBValue(value); }
        }

        public String PaymentWithholdingTaxCode
        {
            get { return myDebtor["PaymentWithholdingTaxCode"].ToString(); }
            set { myDebtor["PaymentWithholdingTaxCode"] = DBValue(value); }
        }

        /// <summary>
        /// The column is named "CalcDiscountOnUnitPrice", without the "Is" prefix.
        /// </summary>
        public Boolean IsCalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(myDebtor["CalcDiscountOnUnitPrice"]); }
            set { myDebtor["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }

        public object GSTStatusVerifiedDate
        {
            get { return myDebtor["GSTStatusVerifiedDate"]; }
            set
            {
                // Handled like ExpiryDate: null clears the column and a DateTime keeps only its
                // date.
                object o = DBValue(value);
                if (o is DateTime)
                    o = ((DateTime)o).Date;
                myDebtor["GSTStatusVerifiedDate"] = o;
            }
        }

        public Boolean InclusiveTax
        {
            get { return Convert.TextToBoolean(myDebtor["InclusiveTax"]); }
            set { myDebtor["InclusiveTax"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Stored as the enum's int value; the getter unboxes the column directly, so it needs a
        /// stored int and not DBNull.
        /// </summary>
        public DefaultDocumentRoundingMethod RoundingMethod
        {
            get { return (DefaultDocumentRoundingMethod)myDebtor["RoundingMethod"]; }
            set { myDebtor["RoundingMethod"] = (int)value; }
        }

        public Boolean IsTaxRegistered
        {
            get { return Convert.TextToBoolean(myDebtor["IsTaxRegistered"]); }
            set { myDebtor["IsTaxRegistered"] = Convert.BooleanToText(value); }
        }
        #endregion
    }
}

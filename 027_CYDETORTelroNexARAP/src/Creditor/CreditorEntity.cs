/*
 * Wraps one creditor's data set behind typed properties: its single Creditor master row, its
 * single GLMast row, and its Branch, Contact and tax exemption tables. The constructor binds these
 * rows and tables and hooks the Creditor table's column changes to a script method, so each master
 * edit reaches the script object. Properties read columns as strings, numbers or flags and write
 * null as DBNull, rejecting empty required codes and out-of-range values and rounding money and
 * percents. Branch, contact and tax exemption rows are added, found and deleted by AccNo plus a
 * code, and each is handed out as a small wrapper that edits the row in place. Static helpers pack
 * a credit level and an overdue level into one block status number, and ImportData merges fields
 * from another creditor or debtor data set into this one.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// Every property and child method works on the rows held in the fields below, not on copies,
    /// so changes stay in the caller's data set until it is saved.
    /// </summary>
    public class CreditorEntity : BaseRecord
    {
        /// <summary>
        /// The whole data set passed to the constructor, exposed through Data.
        /// </summary>
        DataSet myData;
        /// <summary>
        /// The first row of the data set's Creditor table, which every master property reads and
        /// writes.
        /// </summary>
        DataRow myCreditor;
        /// <summary>
        /// The first row of GLMast; only ControlAccount and ImportData touch it.
        /// </summary>
        DataRow myGLMast;
        DataTable myBranch;
        DataTable myContact;
        DataTable myTaxExemption;
        /// <summary>
        /// Built from the DBSetting for the "Creditor" scripts; Creditor_ColumnChanged calls it on
        /// each master column change.
        /// </summary>
        internal ScriptObject myScriptObject;
        DBSetting myDBSetting;

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public DataSet Data
        {
            get { return myData; }
        }

        public DataTable CreditorTable
        {
            // Returns the table that owns the master row, so callers see every row of the Creditor
            // table.
            get { return myCreditor.Table; }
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

        public DataTable TaxExemptionTable
        {
            get { return myTaxExemption; }
        }

        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        /// <summary>
        /// The data set must hold at least one row in each of the Creditor and GLMast tables, since
        /// row 0 of both is read here and in the base call.
        /// </summary>
        internal CreditorEntity(DataSet ds, DBSetting dbSetting)
            : base(ds.Tables["Creditor"].Rows[0])
        {
            myData = ds;
            myDBSetting = dbSetting;
            myScriptObject = ScriptManager.CreateObject(dbSetting, "Creditor");
            myCreditor = ds.Tables["Creditor"].Rows[0];
            myGLMast = ds.Tables["GLMast"].Rows[0];
            myBranch = ds.Tables["Branch"];
            myContact = ds.Tables["Contact"];
            // The tax exemption table comes back from CreditorDataAccess.AddTaxExemptionTable and
            // is kept like the other child tables.
            myTaxExemption = CreditorDataAccess.AddTaxExemptionTable(ds);

            // The handler is attached to the whole Creditor table, so it fires for a change to any
            // column, including the writes ImportData makes field by field.
            myCreditor.Table.ColumnChanged += new DataColumnChangeEventHandler(Creditor_ColumnChanged);
        }

        /// <summary>
        /// Wraps the changed column's name, the DBSetting and this entity, then runs the script's
        /// OnMasterColumnChanged, passing the argument's type so the right overload is found.
        /// </summary>
        private void Creditor_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            CreditorMasterColumnChangedEventArgs ex = new CreditorMasterColumnChangedEventArgs(myDBSetting, e.Column.ColumnName, this);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { ex.GetType() }, new object[] { ex });
        }

        /// <summary>
        /// Creates a branch row owned by this creditor and adds it to the table at once, so it is
        /// part of the data set before the caller fills it in.
        /// </summary>
        public BranchEntity NewBranch()
        {
            DataRow row = myBranch.NewRow();
            row["AccNo"] = this.AccNo;
            // The empty code is a placeholder; set BranchCode before another NewBranch, since two
            // new rows would share the key AccNo plus "".
            row["BranchCode"] = "";
            row["IsActive"] = "T";
            // New rows start with LastUpdate -1, the same starting value ImportData gives rows it
            // creates.
            row["LastUpdate"] = -1;
            myBranch.Rows.Add(row);
            return new BranchEntity(row);
        }

        public BranchEntity GetBranch(string branchCode)
        {
            // Find looks up by the table's primary key, so this relies on the key being AccNo then
            // BranchCode in that order; only this creditor's branches can match.
            DataRow row = myBranch.Rows.Find(new string[] { this.AccNo, branchCode });
            if (row == null)
                return null;
            return new BranchEntity(row);
        }

        /// <summary>
        /// A missing code is ignored. Delete on a row that was added and never accepted removes it
        /// outright; a loaded row is only marked deleted until changes are saved.
        /// </summary>
        public void DeleteBranch(string branchCode)
        {
            DataRow row = myBranch.Rows.Find(new string[] { this.AccNo, branchCode });
            if (row != null)
                row.Delete();
        }

        /// <summary>
        /// Like NewBranch, the contact is added with an empty Name that forms part of its key, so
        /// it must be renamed before another new contact is added.
        /// </summary>
        public ContactEntity NewContact()
        {
            DataRow row = myContact.NewRow();
            row["AccNo"] = this.AccNo;
            row["Name"] = "";
            row["LastUpdate"] = -1;
            // New contacts are included in the contact info by default, stored as the text flag
            // "T".
            row["IncludeInContactInfo"] = "T";
            myContact.Rows.Add(row);
            return new ContactEntity(row);
        }

        public ContactEntity GetContact(string contactName)
        {
            // The key here is AccNo plus the contact's Name, so renaming a contact changes how it
            // is found.
            DataRow row = myContact.Rows.Find(new string[] { this.AccNo, contactName });
            if (row == null)
                return null;
            return new ContactEntity(row);
        }

        /// <summary>
        /// Silent when no contact has that name.
        /// </summary>
        public void DeleteContact(string contactName)
        {
            DataRow row = myContact.Rows.Find(new string[] { this.AccNo, contactName });
            if (row != null)
                row.Delete();
        }

        /// <summary>
        /// A new tax exemption starts with an empty item code, like a new branch's code; the edit
        /// window's Cancel deletes it again by that empty code.
        /// </summary>
        public TaxExemptionEntity NewTaxExemption()
        {
            // Unlike branches and contacts, no LastUpdate or flag default is set; other columns
            // keep the table's defaults.
            DataRow row = myTaxExemption.NewRow();
            row["AccNo"] = this.AccNo;
            row["ItemCode"] = "";
            myTaxExemption.Rows.Add(row);
            return new TaxExemptionEntity(row);
        }

        public TaxExemptionEntity GetTaxExemption(string itemCode)
        {
            // The key is AccNo plus the item code, the same pair DeleteTaxExemption uses.
            DataRow row = myTaxExemption.Rows.Find(new string[] { this.AccNo, itemCode });
            if (row == null)
                return null;
            return new TaxExemptionEntity(row);
        }

        public void DeleteTaxExemption(string itemCode)
        {
            DataRow row = myTaxExemption.Rows.Find(new string[] { this.AccNo, itemCode });
            if (row != null)
                row.Delete();
        }

        /// <summary>
        /// A block status packs two levels into one number, with 9 reserved for suspension.
        /// </summary>
        public static bool IsSuspend(int blockStatus)
        {
            return blockStatus == 9;
        }

        /// <summary>
        /// For codes 0 to 8 the credit level is the quotient by 3: code 7 gives 7 / 3 = 2. A
        /// suspended code 9 reports credit level 0.
        /// </summary>
        public static int GetCreditStatus(int blockStatus)
        {
            if (blockStatus == 9)
                return 0;
            else
                return blockStatus / (int)3;
        }

        /// <summary>
        /// The overdue level is the remainder by 3: code 7 gives 1. Code 9 also gives 0 here, so a
        /// suspended status reads as levels 0 and 0 unless IsSuspend is checked first.
        /// </summary>
        public static int GetOverdueStatus(int blockStatus)
        {
            return blockStatus % (int)3;
        }

        /// <summary>
        /// Reverses the two decoders: enabled, not suspended, credit 2 and overdue 1 gives 2 * 3 +
        /// 1 = 7. Disabled gives 0 whatever the levels, and suspension gives 9 whatever the levels.
        /// </summary>
        public static int GetBlockStatusCode(bool enable, int credit, int overdue, bool suspend) {
            if (!enable)
                return 0;
            else if (!suspend)
                return credit * 3 + overdue;
            else
                return 9;
        }

        #region ImportData
        /// <summary>
        /// Only the data set's name is checked, not which tables it holds; ImportData still checks
        /// each table before use.
        /// </summary>
        public bool CanImport(DataSet ds)
        {
            return ds.DataSetName == "Debtor" || ds.DataSetName == "Creditor";
        }

        /// <summary>
        /// The match ignores case, so "accno" in a source data set is excluded just like "AccNo".
        /// </summary>
        private bool IsExclude(string fieldName, string[] excludeFields)
        {
            for (int i = 0; i < excludeFields.Length; i++)
                if (String.Compare(fieldName, excludeFields[i], true) == 0)
                    return true;
            return false;
        }

        /// <summary>
        /// Copies fields from a supplier or customer data set into this record. Keys, audit stamps
        /// and delivery addresses are not copied, so this record keeps its own AccNo and history.
        /// Any exception raised while copying cancels a pending edit of this record and is passed
        /// on to the caller. Rows copied before the failure stay in place.
        /// </summary>
        public void ImportData(DataSet ds)
        {
            // A data set with any other name is skipped without an exception.
            if (!CanImport(ds))
                return;
            try
            {
                // This list applies to the master row only; branch and contact copies use a
                // shorter list below.
                string[] excludeFields = new string[] { "AccNo", "DeliverAddr1", "DeliverAddr2", "DeliverAddr3", "DeliverAddr4", "LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID", "LastUpdate" };
                DataTable table = null;
                // A Creditor table wins when both are present; a Debtor table is used when
                // importing from a customer.
                if (ds.Tables.Contains("Creditor"))
                    table = ds.Tables["Creditor"];
                else if (ds.Tables.Contains("Debtor"))
                    table = ds.Tables["Debtor"];
                if (table != null)
                {
                    // Only the first source row is copied, matching this entity's single master
                    // row; an empty source table makes this line throw.
                    DataRow srcRow = table.Rows[0];
                    myCreditor.BeginEdit();
                    // A column is copied only when the master table has a column of the same name
                    // and it is not excluded, so fields unique to either side are left alone.
                    foreach (DataColumn srcCol in table.Columns)
                        if (this.CreditorTable.Columns.Contains(srcCol.ColumnName) && !IsExclude(srcCol.ColumnName, excludeFields))
                            myCreditor[srcCol.ColumnName] = srcRow[srcCol.ColumnName];
                    // Closing the edit makes the copied fields count as one change to the row; the
                    // catch below cancels it instead if a write fails.
                    myCreditor.EndEdit();
                }
                // The control account is taken only from a creditor data set, since only the
                // Creditor case is checked here.
                if (ds.DataSetName == "Creditor" && ds.Tables.Contains("GLMast"))
                {
                    // Copies the source's ParentAccNo into this record's GLMast row, the same
                    // field the ControlAccount property edits.
                    myGLMast["ParentAccNo"] = ds.Tables["GLMast"].Rows[0]["ParentAccNo"];
                    myGLMast.EndEdit();
                }
                if (ds.Tables.Contains("Branch"))
                {
                    table = ds.Tables["Branch"];
                    // Branches keep their BranchCode from the source, so the code can match an
                    // existing branch here.
                    excludeFields = new string[] { "AccNo", "LastUpdate" };
                    foreach (DataRow srcRow in table.Rows)
                    {
                        // Deleted source rows are skipped because their current values cannot be
                        // read.
                        if (srcRow.RowState == DataRowState.Deleted)
                            continue;
                        string branchCode = srcRow["BranchCode"].ToString();
                        // Merges by key: a branch with the same code is updated in place, and one
                        // not found is created. Branches here that the source lacks are kept.
                        DataRow dstRow = myBranch.Rows.Find(new object[] { this.AccNo, branchCode });
                        if (dstRow == null)
                        {
                            // The new row stays detached while its fields are filled and is added
                            // only after EndEdit, once its key columns hold real values.
                            dstRow = myBranch.NewRow();
                            dstRow["AccNo"] = this.AccNo;
                            dstRow["LastUpdate"] = -1;
                        }
                        dstRow.BeginEdit();
                        foreach (DataColumn srcCol in table.Columns)
                            if (myBranch.Columns.Contains(srcCol.ColumnName) && !IsExclude(srcCol.ColumnName, excludeFields))
                                dstRow[srcCol.ColumnName] = srcRow[srcCol.ColumnName];
                        dstRow.EndEdit();
                        // Only a newly created row is still detached; a found row already belongs
                        // to the table.
                        if (dstRow.RowState == DataRowState.Detached)
                            myBranch.Rows.Add(dstRow);
                    }
                }
                if (ds.Tables.Contains("Contact"))
                {
                    table = ds.Tables["Contact"];
                    // As with branches, Name is copied, so it is both the merge key and a copied
                    // field.
                    excludeFields = new string[] { "AccNo", "LastUpdate" };
                    foreach (DataRow srcRow in table.Rows)
                    {
                        if (srcRow.RowState == DataRowState.Deleted)
                            continue;
                        string name = srcRow["Name"].ToString();
                        // A contact with the same name is overwritten; a new name gives a new row
                        // with LastUpdate -1.
                        DataRow dstRow = myContact.Rows.Find(new object[] { this.AccNo, name });
                        if (dstRow == null)
                        {
                            dstRow = myContact.NewRow();
                            dstRow["AccNo"] = this.AccNo;
                            dstRow["LastUpdate"] = -1;
                        }
                        dstRow.BeginEdit();
                        foreach (DataColumn srcCol in table.Columns)
                            if (myContact.Columns.Contains(srcCol.ColumnName) && !IsExclude(srcCol.ColumnName, excludeFields))
                                dstRow[srcCol.ColumnName] = srcRow[srcCol.ColumnName];
                        dstRow.EndEdit();
                        if (dstRow.RowState == DataRowState.Detached)
                            myContact.Rows.Add(dstRow);
                    }
                }
            }
            catch (Exception)
            {
                // Only the master row's pending edit is undone; GLMast and child row changes made
                // before the failure remain.
                myCreditor.CancelEdit();
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Lets string setters turn null into DBNull, so clearing a field stores a database null;
        /// the getters' ToString then reads it back as an empty string.
        /// </summary>
        private object DBValue(object o)
        {
            return o == null ? DBNull.Value : o;
        }

        /// <summary>
        /// The key that every child row carries. Changing it does not update existing branch,
        /// contact or tax exemption rows.
        /// </summary>
        public string AccNo
        {
            get { return myCreditor["AccNo"].ToString(); }
            set
            {
                // Null and empty are both rejected, unlike the optional text fields below that
                // accept null.
                if (value == null || value.Length == 0)
                    throw new ArgumentException("AccNo is empty.");
                myCreditor["AccNo"] = value;
            }
        }

        public string CompanyName
        {
            get { return myCreditor["CompanyName"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("CompanyName is empty.");
                myCreditor["CompanyName"] = value;
            }
        }

        public string Desc2
        {
            get { return myCreditor["Desc2"].ToString(); }
            set { myCreditor["Desc2"] = DBValue(value); }
        }

        public string RegisterNo
        {
            get { return myCreditor["RegisterNo"].ToString(); }
            set { myCreditor["RegisterNo"] = DBValue(value); }
        }

        public string Address1
        {
            get { return myCreditor["Address1"].ToString(); }
            set { myCreditor["Address1"] = DBValue(value); }
        }

        public string Address2
        {
            get { return myCreditor["Address2"].ToString(); }
            set { myCreditor["Address2"] = DBValue(value); }
        }

        public string Address3
        {
            get { return myCreditor["Address3"].ToString(); }
            set { myCreditor["Address3"] = DBValue(value); }
        }

        public string Address4
        {
            get { return myCreditor["Address4"].ToString(); }
            set { myCreditor["Address4"] = DBValue(value); }
        }

        public string PostCode
        {
            get { return myCreditor["PostCode"].ToString(); }
            set { myCreditor["PostCode"] = DBValue(value); }
        }

        public string Attention
        {
            get { return myCreditor["Attention"].ToString(); }
            set { myCreditor["Attention"] = DBValue(value); }
        }

        public string Phone1
        {
            get { return myCreditor["Phone1"].ToString(); }
            set { myCreditor["Phone1"] = DBValue(value); }
        }

        public string Phone2
        {
            get { return myCreditor["Phone2"].ToString(); }
            set { myCreditor["Phone2"] = DBValue(value); }
        }

        public string Fax1
        {
            get { return myCreditor["Fax1"].ToString(); }
            set { myCreditor["Fax1"] = DBValue(value); }
        }

        public string Fax2
        {
            get { return myCreditor["Fax2"].ToString(); }
            set { myCreditor["Fax2"] = DBValue(value); }
        }

        public string AreaCode
        {
            get { return myCreditor["AreaCode"].ToString(); }
            set { myCreditor["AreaCode"] = DBValue(value); }
        }

        public string PurchaseAgent
        {
            get { return myCreditor["PurchaseAgent"].ToString(); }
            set { myCreditor["PurchaseAgent"] = DBValue(value); }
        }

        public string CreditorType
        {
            get { return myCreditor["CreditorType"].ToString(); }
            set { myCreditor["CreditorType"] = DBValue(value); }
        }

        public string NatureOfBusiness
        {
            get { return myCreditor["NatureOfBusiness"].ToString(); }
            set { myCreditor["NatureOfBusiness"] = DBValue(value); }
        }

        public string WebURL
        {
            get { return myCreditor["WebURL"].ToString(); }
            set { myCreditor["WebURL"] = DBValue(value); }
        }

        public string EmailAddress
        {
            get { return myCreditor["EmailAddress"].ToString(); }
            set { myCreditor["EmailAddress"] = DBValue(value); }
        }

        /// <summary>
        /// Required like AccNo and CompanyName; an empty term throws before anything is written.
        /// </summary>
        public string DisplayTerm
        {
            get { return myCreditor["DisplayTerm"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("DisplayTerm is empty.");
                myCreditor["DisplayTerm"] = value;
            }
        }

        /// <summary>
        /// Stored rounded to the currency precision from the DBSetting's DecimalSetting, so a read
        /// may differ from the value just set.
        /// </summary>
        public decimal CreditLimit
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myCreditor["CreditLimit"]); }
            set
            {
                DecimalSetting setting = DecimalSetting.GetOrCreate(myDBSetting);
                myCreditor["CreditLimit"] = setting.RoundCurrency(value);
            }
        }

        public string AgingOn
        {
            get { return myCreditor["AgingOn"].ToString(); }
            set
            {
                // Only the single letters "I" and "D" pass; null throws rather than being stored
                // as DBNull.
                if (value == null || (value != "I" && value != "D"))
                    throw new ArgumentOutOfRangeException("AgingOn");
                myCreditor["AgingOn"] = DBValue(value);
            }
        }

        public string StatementType
        {
            get { return myCreditor["StatementType"].ToString(); }
            set
            {
                // Accepts exactly "O", "B" or "N"; any other value, including null or lower case,
                // throws.
                if (value == null || (value != "O" && value != "B" && value != "N"))
                    throw new ArgumentOutOfRangeException("StatementType");
                myCreditor["StatementType"] = DBValue(value);
            }
        }

        public string CurrencyCode
        {
            get { return myCreditor["CurrencyCode"].ToString(); }
            set
            {
                // Null and empty are rejected first, so the DBValue call below always receives a
                // real string.
                if (value == null || value.Length == 0)
                    throw new ArgumentException("CurrencyCode is empty.");
                myCreditor["CurrencyCode"] = DBValue(value);
            }
        }

        public string Note
        {
            get { return myCreditor["Note"].ToString(); }
            set { myCreditor["Note"] = DBValue(value); }
        }

        public string ExemptNo
        {
            get { return myCreditor["ExemptNo"].ToString(); }
            set { myCreditor["ExemptNo"] = DBValue(value); }
        }

        /// <summary>
        /// Typed as object so it can hold a DateTime or a database null.
        /// </summary>
        public object ExpiryDate
        {
            get { return myCreditor["ExpiryDate"]; }
            set
            {
                // Null becomes DBNull; a DateTime loses its time part, so 14:30 on a day is stored
                // as midnight of that day. Any other type is passed through to the column as it
                // is.
                object val = DBValue(value);
                if (val is DateTime)
                    val = ((DateTime)val).Date;
                myCreditor["ExpiryDate"] = val;
            }
        }

        public string PriceCategory
        {
            get { return myCreditor["PriceCategory"].ToString(); }
            set { myCreditor["PriceCategory"] = DBValue(value); }
        }

        public string TaxType
        {
            get { return myCreditor["TaxType"].ToString(); }
            set { myCreditor["TaxType"] = DBValue(value); }
        }

        /// <summary>
        /// Rounded with RoundPercent rather than RoundCurrency, so its precision may differ from
        /// the money fields.
        /// </summary>
        public decimal DiscountPercent
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myCreditor["DiscountPercent"]); }
            set
            {
                DecimalSetting setting = DecimalSetting.GetOrCreate(this.myDBSetting);
                myCreditor["DiscountPercent"] = setting.RoundPercent(value);
            }
        }

        public string DetailDiscount
        {
            get { return myCreditor["DetailDiscount"].ToString(); }
            set { myCreditor["DetailDiscount"] = DBValue(value); }
        }

        /// <summary>
        /// No setter: the audit stamp is read-only here, and ImportData excludes it so a copy keeps
        /// this record's own history.
        /// </summary>
        public DateTime LastModified
        {
            get { return System.Convert.ToDateTime(myCreditor["LastModified"]); }
        }

        public string LastModifiedUserID
        {
            get { return myCreditor["LastModifiedUserID"].ToString(); }
        }

        public DateTime CreatedTimeStamp
        {
            get { return System.Convert.ToDateTime(myCreditor["CreatedTimeStamp"]); }
        }

        public string CreatedUserID
        {
            get { return myCreditor["CreatedUserID"].ToString(); }
        }

        /// <summary>
        /// Rounded to currency precision the same way as CreditLimit.
        /// </summary>
        public decimal OverdueLimit
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myCreditor["OverdueLimit"]); }
            set
            {
                DecimalSetting setting = DecimalSetting.GetOrCreate(myDBSetting);
                myCreditor["OverdueLimit"] = setting.RoundCurrency(value);
            }
        }

        /// <summary>
        /// The value is the packed code decoded by GetCreditStatus and GetOverdueStatus; the setter
        /// takes 0 to 9, which covers every code GetBlockStatusCode can return.
        /// </summary>
        public int POBlockStatus
        {
            get { return CYDETOR.Data.Convert.ToInt16(myCreditor["POBlockStatus"]); }
            set
            {
                // Checks only the range, not the packing, so any of the ten codes can be stored
                // directly.
                if (value < 0 || value > 9)
                    throw new ArgumentOutOfRangeException("POBlockStatus");
                myCreditor["POBlockStatus"] = value;
            }
        }

        public int GNBlockStatus
        {
            get { return CYDETOR.Data.Convert.ToInt16(myCreditor["GNBlockStatus"]); }
            set
            {
                if (value < 0 || value > 9)
                    throw new ArgumentOutOfRangeException("GNBlockStatus");
                myCreditor["GNBlockStatus"] = value;
            }
        }

        public int PIBlockStatus
        {
            get { return CYDETOR.Data.Convert.ToInt16(myCreditor["PIBlockStatus"]); }
            set
            {
                if (value < 0 || value > 9)
                    throw new ArgumentOutOfRangeException("PIBlockStatus");
                myCreditor["PIBlockStatus"] = value;
            }
        }

        public int CPBlockStatus
        {
            get { return CYDETOR.Data.Convert.ToInt16(myCreditor["CPBlockStatus"]); }
            set
            {
                if (value < 0 || value > 9)
                    throw new ArgumentOutOfRangeException("CPBlockStatus");
                myCreditor["CPBlockStatus"] = value;
            }
        }

        /// <summary>
        /// Free text kept beside POBlockStatus; it is not checked against the status.
        /// </summary>
        public string POBlockMessage
        {
            get { return myCreditor["POBlockMessage"].ToString(); }
            set { myCreditor["POBlockMessage"] = DBValue(value); }
        }

        public string GNBlockMessage
        {
            get { return myCreditor["GNBlockMessage"].ToString(); }
            set { myCreditor["GNBlockMessage"] = DBValue(value); }
        }

        public string PIBlockMessage
        {
            get { return myCreditor["PIBlockMessage"].ToString(); }
            set { myCreditor["PIBlockMessage"] = DBValue(value); }
        }

        public string CPBlockMessage
        {
            get { return myCreditor["CPBlockMessage"].ToString(); }
            set { myCreditor["CPBlockMessage"] = DBValue(value); }
        }

        /// <summary>
        /// A new ExternalLink over the master row's ExternalLink column is built on every read.
        /// </summary>
        public CYDETOR.TelroNex.Common.ExternalLink ExternalLink
        {
            get { return new CYDETOR.TelroNex.Common.ExternalLink(myCreditor, "ExternalLink"); }
        }

        public bool IsGroupCompany
        {
            // Flags are stored as text in the row and converted each way by CYDETOR.Data.Convert,
            // matching the "T" that NewBranch and NewContact write directly.
            get { return CYDETOR.Data.Convert.TextToBoolean(myCreditor["IsGroupCompany"]); }
            set { myCreditor["IsGroupCompany"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public bool IsActive
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myCreditor["IsActive"]); }
            set { myCreditor["IsActive"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Lives in the GLMast row, not the Creditor row, so setting it does not raise the Creditor
        /// table event that runs the script.
        /// </summary>
        public string ControlAccount
        {
            get { return myGLMast["ParentAccNo"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("Control account is empty.");
                myGLMast["ParentAccNo"] = value;
            }
        }

        public string ContactInfo
        {
            get { return myCreditor["ContactInfo"].ToString(); }
            set { myCreditor["ContactInfo"] = DBValue(value); }
        }

        public string AccountGroup
        {
            get { return myCreditor["AccountGroup"].ToString(); }
            set { myCreditor["AccountGroup"] = DBValue(value); }
        }

        public string TaxRegisterNo
        {
            get { return myCreditor["TaxRegisterNo"].ToString(); }
            set { myCreditor["TaxRegisterNo"] = DBValue(value); }
        }

        public string SelfBilledApprovalNo
        {
            get { return myCreditor["SelfBilledApprovalNo"].ToString(); }
            set { myCreditor["SelfBilledApprovalNo"] = DBValue(value); }
        }

        public string ReceiptWithholdingTaxCode
        {
            get { return myCreditor["ReceiptWithholdingTaxCode"].ToString(); }
            set { myCreditor["ReceiptWithholdingTaxCode"] = DBValue(value); }
        }

        public string PaymentWithholdingTaxCode
        {
            get { return myCreditor["PaymentWithholdingTaxCode"].ToString(); }
            set { myCreditor["PaymentWithholdingTaxCode"] = DBValue(value); }
        }

        /// <summary>
        /// The property name differs from its column, CalcDiscountOnUnitPrice.
        /// </summary>
        public bool IsCalcDiscountOnUnitPrice {
            get { return CYDETOR.Data.Convert.TextToBoolean(myCreditor["CalcDiscountOnUnitPrice"]); }
            set { myCreditor["CalcDiscountOnUnitPrice"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Handled like ExpiryDate: null becomes DBNull and a DateTime keeps only its date.
        /// </summary>
        public object GSTStatusVerifiedDate
        {
            get { return myCreditor["GSTStatusVerifiedDate"]; }
            set
            {
                object val = DBValue(value);
                if (val is DateTime)
                    val = ((DateTime)val).Date;
                myCreditor["GSTStatusVerifiedDate"] = val;
            }
        }

        public bool InclusiveTax
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myCreditor["InclusiveTax"]); }
            set { myCreditor["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// The enum is stored as an int and cast straight back on read, so the column is expected
        /// to hold a number, not a database null.
        /// </summary>
        public CYDETOR.TelroNex.DefaultDocumentRoundingMethod RoundingMethod
        {
            get { return (CYDETOR.TelroNex.DefaultDocumentRoundingMethod)myCreditor["RoundingMethod"]; }
            set { myCreditor["RoundingMethod"] = (int)value; }
        }
    }

    /// <summary>
    /// Edits one branch row directly; CreditorEntity creates it, so the row always belongs to the
    /// creditor's Branch table.
    /// </summary>
    public class BranchEntity
    {
        /// <summary>
        /// The wrapped row itself; every property writes straight into it.
        /// </summary>
        DataRow myRow;

        public DataTable BranchTable
        {
            get { return myRow.Table; }
        }

        internal BranchEntity(DataRow row)
        {
            myRow = row;
        }

        /// <summary>
        /// Same null-to-DBNull rule as CreditorEntity, kept per class.
        /// </summary>
        private object DBValue(object o)
        {
            return o == null ? DBNull.Value : o;
        }

        /// <summary>
        /// Part of the row's key, so setting it changes which code GetBranch and DeleteBranch must
        /// be given.
        /// </summary>
        public string BranchCode
        {
            get { return myRow["BranchCode"].ToString(); }
            set
            {
                // Empty is rejected, so the empty code NewBranch writes can only be left in place,
                // not set again through this property.
                if (value == null || value.Length == 0)
                    throw new ArgumentException("Branch code is empty.");
                myRow["BranchCode"] = value;
            }
        }

        /// <summary>
        /// Text flag; NewBranch starts it as "T".
        /// </summary>
        public bool IsActive
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsActive"]); }
            set { myRow["IsActive"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public string BranchName
        {
            get { return myRow["BranchName"].ToString(); }
            set { myRow["BranchName"] = DBValue(value); }
        }

        public string Address1
        {
            get { return myRow["Address1"].ToString(); }
            set { myRow["Address1"] = DBValue(value); }
        }

        public string Address2
        {
            get { return myRow["Address2"].ToString(); }
            set { myRow["Address2"] = DBValue(value); }
        }

        public string Address3
        {
            get { return myRow["Address3"].ToString(); }
            set { myRow["Address3"] = DBValue(value); }
        }

        public string Address4
        {
            get { return myRow["Address4"].ToString(); }
            set { myRow["Address4"] = DBValue(value); }
        }

        public string PostCode
        {
            get { return myRow["PostCode"].ToString(); }
            set { myRow["PostCode"] = DBValue(value); }
        }

        public string Contact
        {
            get { return myRow["Contact"].ToString(); }
            set { myRow["Contact"] = DBValue(value); }
        }

        public string Phone1
        {
            get { return myRow["Phone1"].ToString(); }
            set { myRow["Phone1"] = DBValue(value); }
        }

        public string Phone2
        {
            get { return myRow["Phone2"].ToString(); }
            set { myRow["Phone2"] = DBValue(value); }
        }

        public string Fax1
        {
            get { return myRow["Fax1"].ToString(); }
            set { myRow["Fax1"] = DBValue(value); }
        }

        public string Fax2
        {
            get { return myRow["Fax2"].ToString(); }
            set { myRow["Fax2"] = DBValue(value); }
        }


        public string PurchaseAgent
        {
            get { return myRow["PurchaseAgent"].ToString(); }
            set { myRow["PurchaseAgent"] = DBValue(value); }
        }

        public string AreaCode
        {
            get { return myRow["AreaCode"].ToString(); }
            set { myRow["AreaCode"] = DBValue(value); }
        }
    }

    /// <summary>
    /// Edits one contact row directly, the same way BranchEntity does.
    /// </summary>
    public class ContactEntity
    {
        DataRow myRow;

        public DataTable ContactTable
        {
            get { return myRow.Table; }
        }

        /// <summary>
        /// Keeps the row it is given; no copy is made, so edits show in the creditor's Contact
        /// table.
        /// </summary>
        internal ContactEntity(DataRow row)
        {
            myRow = row;
        }

        private object DBValue(object o)
        {
            return o == null ? DBNull.Value : o;
        }

        /// <summary>
        /// Part of the row's key together with AccNo, so renaming changes how GetContact finds it.
        /// </summary>
        public string Name
        {
            get { return myRow["Name"].ToString(); }
            // Rejects null and empty, so the placeholder name set by NewContact cannot be restored
            // through here.
            set { if (value == null || value.Length == 0)
                    throw new ArgumentException("Contact name is empty.");
                myRow["Name"] = value;
            }
        }

        public string Department
        {
            get { return myRow["Department"].ToString(); }
            set { myRow["Department"] = DBValue(value); }
        }

        public string Title
        {
            get { return myRow["Title"].ToString(); }
            set { myRow["Title"] = DBValue(value); }
        }

        public string MobilePhone
        {
            get { return myRow["MobilePhone"].ToString(); }
            set { myRow["MobilePhone"] = DBValue(value); }
        }

        public string DirectPhone
        {
            get { return myRow["DirectPhone"].ToString(); }
            set { myRow["DirectPhone"] = DBValue(value); }
        }

        public string DirectFax
        {
            get { return myRow["DirectFax"].ToString(); }
            set { myRow["DirectFax"] = DBValue(value); }
        }

        public string EmailAddress
        {
            get { return myRow["EmailAddress"].ToString(); }
            set { myRow["EmailAddress"] = DBValue(value); }
        }

        public string IMAddress
        {
            get { return myRow["IMAddress"].ToString(); }
            set { myRow["IMAddress"] = DBValue(value); }
        }

        /// <summary>
        /// Defaults to "T" in NewContact; read and written as a text flag.
        /// </summary>
        public bool IncludeInContactInfo
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IncludeInContactInfo"]); }
            set { myRow["IncludeInContactInfo"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

    }
}

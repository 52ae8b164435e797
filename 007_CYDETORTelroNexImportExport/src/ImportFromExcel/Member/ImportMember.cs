/*
 * Imports member records from tab-delimited text into a staging table shaped like the Member
 * table, checks each row against reference data, and then writes the accepted rows to the
 * database. The constructor builds the staging table. ImportFromText reads the header row, loads
 * the lookup tables, and fills and checks every data row. UpdateDatabase later saves each row
 * whose status is not Error. The lookup data set is shared by CheckData, AddDebtor and AddArea, so
 * ImportFromText must run before CheckData. A missing debtor or area code can be created on the
 * spot, either automatically or after asking the user.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GeneralMaint.MemberMaintenance;
using CYDETOR.TelroNex.RegistryID.DefaultAccount;
using CYDETOR.TelroNex.UDF;
using Convert = System.Convert;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Member
{
    public sealed class ImportMember : IDisposable
    {
        private DBSetting myDBSetting;
        private DataTable myImportMemberTable;
        private string myErrorText;
        private string myLogText;
        /// <summary>
        /// Holds one single-column lookup table for each of Member, MemberType, Race, Area and
        /// Debtor. LoadFKTable replaces it on every import. CheckData relies on Rows.Find and
        /// Rows.Contains, which need each table to have a primary key.
        /// </summary>
        private DataSet myFKDataSet;
        /// <summary>
        /// FillImportTable casts this to DateTimeUtils.DateFormat to choose how date cells are
        /// parsed.
        /// </summary>
        private int myDateTimeOption;
        private bool myAutoCreateMemberNo;
		/// <summary>
		/// When true, CheckData creates unknown debtor codes without asking. CheckData can also
		/// switch it on itself when the user answers Yes with the "always" choice.
		/// </summary>
		private bool myAutoCreateDebtor;
		/// <summary>
		/// Works like myAutoCreateDebtor, but for unknown area codes.
		/// </summary>
		private bool myAutoCreateArea;

        public DataTable ImportMemberTable
        {
            get { return myImportMemberTable; }
        }

        public string ErrorText
        {
            get { return myErrorText; }
        }

        public string LogText
        {
            get { return myLogText; }
        }

        public int DateTimeOption
        {
            get { return myDateTimeOption; }
            set { myDateTimeOption = value; }
        }

        public bool AutoCreateMemberNo
        {
            get { return myAutoCreateMemberNo; }
            set { myAutoCreateMemberNo = value; }
        }

		public bool AutoCreateDebtor
		{
			get { return myAutoCreateDebtor; }
			set { myAutoCreateDebtor = value; }
		}

		public bool AutoCreateArea
		{
			get { return myAutoCreateArea; }
			set { myAutoCreateArea = value; }
		}

        /// <summary>
        /// The staging table is built here, so ImportMemberTable already has its full schema before
        /// any import runs.
        /// </summary>
        public ImportMember(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("setting");
            myDBSetting = dbSetting;

            CreateImportTable();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The lookup data set is the only resource this method releases.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (myFKDataSet != null)
                    myFKDataSet.Dispose();
            }
        }

        /// <summary>
        /// Takes the schema of the Member table and adds four result columns: RowNo, Successed,
        /// Status and StatusDesc. Because MemberNo has a maximum length of 20, assigning a longer
        /// value throws. FillImportTable catches that throw and records it as a parse error for the
        /// row.
        /// </summary>
        private void CreateImportTable()
        {
            myImportMemberTable = myDBSetting.GetSchema("SELECT * FROM Member");

            myImportMemberTable.Columns.Add(new DataColumn("RowNo", typeof(int)));
            myImportMemberTable.Columns.Add(new DataColumn("Successed", typeof(bool)));
            myImportMemberTable.Columns.Add(new DataColumn("Status", typeof(string)));
            myImportMemberTable.Columns.Add(new DataColumn("StatusDesc", typeof(string)));
            myImportMemberTable.Columns["MemberNo"].MaxLength = 20;

            // Tags each user-defined-field column with its type so that FillImportTable can turn
            // multi-line text into rich text. A UDF with no matching staging column is ignored.
            UDFTable udfTable = new UDFTable("Member", myDBSetting);
            for (int i = 0; i < udfTable.Count; i++)
            {
                string colName = "UDF_" + udfTable[i].Name;
                DataColumn col = myImportMemberTable.Columns[colName];
                if (col != null)
                    col.ExtendedProperties.Add("UDFType", udfTable[i].Type.ToString());
            }
        }

        /// <summary>
        /// Returns false when the text has no rows, when a required header is missing, or when
        /// filling the table throws. Otherwise it returns true only if at least one data row was
        /// produced. Row 0 of the text is always treated as the header. Unknown headers are written
        /// to LogText and do not fail the import.
        /// </summary>
        public bool ImportFromText(string tabText)
        {
            if (tabText == null)
                throw new ArgumentNullException("tabText");

            // Earlier results and messages are cleared, so each call starts from an empty staging
            // table.
            myImportMemberTable.Clear();
            myErrorText = myLogText = string.Empty;

            DataTable table = StringHelper.TabDelimittedTextToDataTable(tabText);
            if (table.Rows.Count == 0)
            {
                myErrorText = Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing);
                return false;
            }

            string[] cols = GetTableColumns(table);
            if (cols == null)
                return false;

            LoadFKTable();

            try
            {
                FillImportTable(table, cols);
            }
            catch (ConstraintException e)
            {
                myErrorText = e.Message;
                return false;
            }
            catch (Exception e)
            {
                myErrorText = e.Message;
                return false;
            }

            // Marks every filled row as Unchanged before the caller reviews or edits the rows.
            myImportMemberTable.AcceptChanges();

            return myImportMemberTable.Rows.Count > 0;
        }

        /// <summary>
        /// Keeps one trimmed header name for each source column, including names with no matching
        /// staging column. This keeps cols[i] aligned with source column i, and FillImportTable
        /// later skips the unmatched ones. Both MemberNo and MemberType headers must be present,
        /// compared without regard to case. If either is missing, the method sets ErrorText and
        /// returns null.
        /// </summary>
        private string[] GetTableColumns(DataTable table)
        {
            string[] cols = new string[table.Columns.Count];
            bool memberNo = false, memberType = false;
            for (int i = 0; i < table.Columns.Count; i++)
            {
                cols[i] = table.Rows[0][i].ToString().Trim();

                string s = cols[i];
                if (s.Equals("MemberNo", StringComparison.OrdinalIgnoreCase))
                    memberNo = true;
                if (s.Equals("MemberType", StringComparison.OrdinalIgnoreCase))
                    memberType = true;
                if (!myImportMemberTable.Columns.Contains(s))
                    myLogText += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnNameError, s) + Environment.NewLine;
            }

            if (!memberNo)
            {
                myErrorText = Localizer.GetString(ImportMemberStringId.ErrorMessage_MemberNoColumnNotExist);
                return null;
            }

            if (!memberType)
            {
                myErrorText = Localizer.GetString(ImportMemberStringId.ErrorMessage_MemberTypeColumnNotExist);
                return null;
            }
            return cols;
        }

        /// <summary>
        /// Each query fetches only the key column, which is all that CheckData needs for its
        /// existence tests.
        /// </summary>
        private void LoadFKTable()
        {
            myFKDataSet = new DataSet();
            myDBSetting.LoadDataSet(myFKDataSet, "Member", "SELECT MemberNo FROM Member", true);
            myDBSetting.LoadDataSet(myFKDataSet, "MemberType", "SELECT MemberType FROM MemberType", true);
            myDBSetting.LoadDataSet(myFKDataSet, "Race", "SELECT Race FROM Race", true);
            myDBSetting.LoadDataSet(myFKDataSet, "Area", "SELECT AreaCode FROM Area", true);
            myDBSetting.LoadDataSet(myFKDataSet, "Debtor", "SELECT AccNo FROM Debtor", true);
        }

        /// <summary>
        /// Starts at source row 1 to skip the header, so the first data row gets RowNo 1. A blank
        /// cell is left unset, and the defaults below fill it in where needed. A cell that fails to
        /// convert adds a line to parseError and does not stop the rest of the row.
        /// </summary>
        private void FillImportTable(DataTable table, string[] cols)
        {
            for (int r = 1; r < table.Rows.Count; r++)
            {
                DataRow tableRow = table.Rows[r];

                DataRow row = myImportMemberTable.NewRow();
                row.BeginEdit();
                string parseError = string.Empty;
                for (int i = 0; i < cols.Length; i++)
                {
                    string s = cols[i];
                    DataColumn col = myImportMemberTable.Columns[s];
                    if (col != null && tableRow[i].ToString().Trim().Length != 0)
                    {
                        try
                        {
                            // Dates use the configured format. Other non-string types use the
                            // invariant culture, so "12.5" converts to a decimal but "12,5" fails.
                            // Strings are only trimmed at the end, so leading spaces are kept.
                            if (col.DataType == typeof(DateTime))
                            {
                                DateTimeUtils.DateFormat format = (DateTimeUtils.DateFormat)myDateTimeOption;
                                row[col] = DateTimeUtils.ParseDate(tableRow[i].ToString().Trim(), format);
                            }
                            else if (col.DataType != typeof(string))
                            {
                                row[col] = Convert.ChangeType(tableRow[i].ToString().Trim(), col.DataType, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                if (col.ExtendedProperties.ContainsKey("UDFType") && string.Compare(col.ExtendedProperties["UDFType"].ToString(), UDFType.MultipleLineText.ToString(), StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    string tmp = tableRow[i].ToString().TrimEnd();
                                    row[col] = Rtf.ToArialRichText(tmp);
                                }
                                else
                                {
                                    row[col] = tableRow[i].ToString().TrimEnd();
                                }
                            }

                        }
                        catch (Exception e)
                        {
                            parseError += s + ": " + e.Message + Environment.NewLine;
                        }
                    }
                }
                // These defaults make sure the required columns are never DBNull when CheckData
                // reads them. IsActive is always set to "T", and the creation and modification
                // stamps are set to the current time and the current user.
                row["RowNo"] = r;

                if (row["MemberNo"] == DBNull.Value)
                    row["MemberNo"] = string.Empty;

                if (row["MemberType"] == DBNull.Value)
                    row["MemberType"] = string.Empty;

                if (row["Individual"] == DBNull.Value)
                    row["Individual"] = "F";

                if (row["OpeningPoints"] == DBNull.Value)
                    row["OpeningPoints"] = 0;

                row["IsActive"] = "T";

                row["CreatedTime"] = row["LastModified"] = DateTime.Now;
                row["CreatedUserID"] = row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                row.EndEdit();

                // If the staging schema carries a key or unique constraint on MemberNo, a repeated
                // number makes Rows.Add throw ConstraintException. ImportFromText catches that and
                // the whole import ends.
                myImportMemberTable.Rows.Add(row);

                CheckData(row);

                // This step runs after CheckData because CheckData clears StatusDesc and sets
                // Status. Applying the parse errors afterwards keeps them from being overwritten,
                // and a row that passed CheckData still ends up as Error.
                if (parseError.Length != 0)
                {
                    row["Successed"] = false;
                    row["Status"] = "Error";
                    row["StatusDesc"] += parseError;
                }
            }
        }

        /// <summary>
        /// This method is public, so it can re-check a row after the user edits it. It clears
        /// StatusDesc and then rebuilds the message from scratch. The row is marked New when its
        /// MemberNo is not among the existing member numbers, and Update otherwise.
        /// </summary>
        public void CheckData(DataRow row)
        {
            if (row == null)
                throw new ArgumentNullException("row");

            bool isNew = myFKDataSet.Tables["Member"].Rows.Find(row["MemberNo"]) == null;

            bool update = true;

            if (row["StatusDesc"] != DBNull.Value && row["StatusDesc"].ToString().Length != 0)
                row["StatusDesc"] = DBNull.Value;

            // An empty MemberType is reported here. The existence test below only runs on a
            // non-empty value, so the row never gets two messages for the same cell.
            CheckRequiredColumn("MemberType", row, ref update);

            string memberType = row["MemberType"].ToString();
            if (memberType.Length > 0 && !myFKDataSet.Tables["MemberType"].Rows.Contains(memberType))
            {
                update = false;
                row["StatusDesc"] += Localizer.GetString(ImportMemberStringId.ErrorMessage_MemberTypeNotExist) + Environment.NewLine;
            }

            string race = row["Race"].ToString();

            if (race.Length > 0 && !myFKDataSet.Tables["Race"].Rows.Contains(race))
            {
                update = false;
                row["StatusDesc"] += Localizer.GetString(ImportMemberStringId.ErrorMessage_RaceNotExist) + Environment.NewLine;
            }

            // An unknown debtor code is written to the database at once, during checking, not in
            // UpdateDatabase. The code is created even if the row fails on another check.
            // Answering No marks the row as an error.
            string debtor = row["DebtorCode"].ToString();
            if (debtor.Length > 0 && !myFKDataSet.Tables["Debtor"].Rows.Contains(debtor))
            {
                if (myAutoCreateDebtor)
                {
                    AddDebtor(debtor);
                }
                else
                {
                    using (FormYesNoAlways dlg = new FormYesNoAlways(Localizer.GetString(ImportMemberStringId.ConfirmMessage_CreateDebtor, debtor), Localizer.GetString(ImportMemberStringId.ShowMessage_CreateDebtor)))
                    {
                        if (dlg.ShowDialog() == DialogResult.Yes)
                        {
							myAutoCreateDebtor = dlg.IsAlways;
                            AddDebtor(debtor);
                        }
                        else
                        {
                            update = false;
                            row["StatusDesc"] += Localizer.GetString(ImportMemberStringId.ErrorMessage_DebtorNotExist) + Environment.NewLine;
                        }
                    }
                }
            }

            string area = row["AreaCode"].ToString();

            if (area.Length > 0 && !myFKDataSet.Tables["Area"].Rows.Contains(area))
            {
				if (myAutoCreateArea)
				{
					AddArea(area);
				}
				else
				{
					using (FormYesNoAlways dlg = new FormYesNoAlways(Localizer.GetString(ImportMemberStringId.ConfirmMessage_CreateArea, area), Localizer.GetString(ImportMemberStringId.ShowMessage_CreateArea)))
					{
						if (dlg.ShowDialog() == DialogResult.Yes)
						{
							myAutoCreateArea = dlg.IsAlways;
							AddArea(area);
						}
						else
						{
							update = false;
							row["StatusDesc"] += Localizer.GetString(ImportMemberStringId.ErrorMessage_AreaNotExist) + Environment.NewLine;
						}
					}
				}
            }

            // Successed and Status are derived only from the checks above. FillImportTable may
            // still change them afterwards for parse errors.
            if (update)
            {
                row["Successed"] = true;
                row["Status"] = isNew ? "New" : "Update";
            }
            else
            {
                row["Successed"] = false;
                row["Status"] = "Error";
            }
            row.EndEdit();
        }

        /// <summary>
        /// The new debtor uses its code as the company name. If exactly one control account exists,
        /// that account is used. Otherwise the default account from the registry is used, but only
        /// if it appears in the list; if it does not, no control account is set.
        /// </summary>
        private void AddDebtor(string debtorCode)
        {
            DebtorDataAccess acco = DebtorDataAccess.Create(myDBSetting);
            DebtorEntity newItem = acco.NewDebtor();
            newItem.AccNo = debtorCode;
            newItem.CompanyName = debtorCode;
            DebtorControlLookupEditBuilder builder = new DebtorControlLookupEditBuilder();
            DataTable dt = builder.BuildDataTable(myDBSetting);
            if (dt.Rows.Count == 1)
            {
                newItem.ControlAccount = dt.Rows[0]["AccNo"].ToString();
            }
            else
            {
                string s = DBRegistry.Create(myDBSetting).GetString(new DebtorControlAccountID());
                // Doubles any single quotes so that the code can sit inside the filter expression
                // passed to DataTable.Select.
                if (dt.Select("AccNo='" + (s == null ? s : s.Replace("'", "''")) + "'").Length > 0)
                    newItem.ControlAccount = s;
            }
            acco.SaveDebtor(newItem, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
            // The code is added to the lookup table so that later rows with the same code pass
            // without another prompt or insert.
            myFKDataSet.Tables["Debtor"].Rows.Add(new object[] { debtorCode });
        }

		/// <summary>
		/// The area is inserted with the code as its description. It is then added to the lookup
		/// table so later rows do not insert it again.
		/// </summary>
		private void AddArea(string areaCode)
		{
			myDBSetting.ExecuteNonQuery("INSERT INTO Area(AreaCode, Description, Desc2, LastUpdate) VALUES(?, ?, NULL, 1)", new object[] { areaCode, areaCode });
			myFKDataSet.Tables["Area"].Rows.Add(new object[] { areaCode });
		}

        /// <summary>
        /// Does nothing if the table has no such column. DBNull turns into an empty string here, so
        /// a null value counts as empty.
        /// </summary>
        private void CheckRequiredColumn(string columnName, DataRow row, ref bool canUpdate)
        {
            if (!row.Table.Columns.Contains(columnName))
                return;

            if (row[columnName].ToString().Length == 0)
            {
                canUpdate = false;
                row.BeginEdit();
                row["StatusDesc"] += Localizer.GetString(ImportExportStringId.ErrorMessage_ColumnEmpty, columnName) + Environment.NewLine;
                row.EndEdit();
            }
        }

        /// <summary>
        /// Skips rows marked Error. Each other row is loaded as an existing member, or created as a
        /// new one when none is found. Every column shared with the member table is copied across
        /// except the creation stamps, so an existing member keeps its original creation time and
        /// user.
        /// </summary>
        public bool UpdateDatabase()
        {
            bool result = true;
            myImportMemberTable.AcceptChanges();

            MemberCommand command = MemberCommand.Create(myDBSetting);
            command.LoadBrowseTable();

            for (int i = 0; i < myImportMemberTable.Rows.Count; i++)
            {
                DataRow row = myImportMemberTable.Rows[i];
                if (row["Status"].ToString().Equals("Error", StringComparison.OrdinalIgnoreCase))
                    continue;

                    MemberEntity member = command.GetMember(row["MemberNo"].ToString());
                    if (member == null)
                        member = command.NewMember(false);

                    DataRow memberTableRow = member.MemberTable.Rows[0];
                    foreach (DataColumn col in myImportMemberTable.Columns)
                    {
                        if (col.ColumnName.Equals("CreatedTime", StringComparison.OrdinalIgnoreCase) || col.ColumnName.Equals("CreatedUserID", StringComparison.OrdinalIgnoreCase))
                            continue;
                        if (member.MemberTable.Columns.Contains(col.ColumnName))
                        {
                            memberTableRow[col.ColumnName] = row[col.ColumnName];
                        }
                    }

                    // A saved row is only marked Deleted, so the row indexes stay valid during the
                    // loop. After the final AcceptChanges, only rows that were skipped or failed
                    // to save remain. An ArgumentException from Save is stored in StatusDesc and
                    // makes the method return false. Any other exception propagates to the caller.
                    try
                    {
                        member.Save();
                        row.Delete();
                    }
                    catch (ArgumentException e)
                    {
                        row["StatusDesc"] = e.Message;
                        result = false;
                    }
            }
            myImportMemberTable.AcceptChanges();

            return result;
        }
    }
}

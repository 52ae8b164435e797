/*
 * Copies general maintenance data from the Paradox source, read through GetParadoxDocumentTable,
 * into the matching SQL Server tables opened on the shared myConn. Most methods follow one
 * pattern: fill a DataTable from the target table with a SqlDataAdapter, add one new row per
 * source row mapped field by field, then attach a SqlCommandBuilder and call Update so the added
 * rows are inserted. Progress is shown through SetProgressionAction and ShowUpgradeProgress, and
 * state is shared through fields such as myDBSetting, myDecimalSetting, myRegistryTable and
 * myLocalCurrencyCode. Some methods depend on earlier ones: commission rows are kept only for
 * agents already in SalesAgent, and UpgradeCurrency only edits currency rows that already exist,
 * so UpgradeCurrencyWithoutGainLossAccount must run before it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Configuration;
using Currency = CYDETOR.TelroNex.Common.Currency;
using System.Drawing;

namespace CYDETOR.TelroNex.DataUpgrade
{
    public partial class UpgraderSQL : Upgrader
    {
        /// <summary>
        /// Inserts each source PROFILE row into the SQL PROFILE table, putting the source ID into
        /// Remark and zero into LastUpdate. It also pushes the company name, remark and remark
        /// colour into the active database info and saves it. Unlike the other methods here, it
        /// reports no progress.
        /// </summary>
        private void UpgradeCompanyProfile()
        {
            DataTable pCompanyDT = GetParadoxDocumentTable("SELECT * FROM PROFILE");

            SqlCommand myCmd = new SqlCommand("SELECT * FROM PROFILE", myConn);
            DataTable myCompanyDT = new DataTable();
            SqlDataAdapter myDa = new SqlDataAdapter(myCmd);
            myDa.Fill(myCompanyDT);
            // Rows.Find needs a primary key on myRegistryTable. When no row has this key it
            // returns null, and TaxRegisterNo keeps the column's default.
            DataRow taxRegisterNoRow = myRegistryTable.Rows.Find(6145);

            foreach (DataRow pCompanyDR in pCompanyDT.Rows)
            {
                DataRow myCompanyDR = myCompanyDT.NewRow();
                // The row is added before its fields are set, so it is already in the Added state
                // and every later assignment becomes part of its insert.
                myCompanyDT.Rows.Add(myCompanyDR);
                myCompanyDR["CompanyName"] = pCompanyDR["CompanyName"];
                myCompanyDR["Remark"] = pCompanyDR["ID"];
                myCompanyDR["RegisterNo"] = pCompanyDR["RegisterNo"];
                myCompanyDR["Address1"] = pCompanyDR["Address1"];
                myCompanyDR["Address2"] = pCompanyDR["Address2"];
                myCompanyDR["Address3"] = pCompanyDR["Address3"];
                myCompanyDR["Address4"] = pCompanyDR["Address4"];
                myCompanyDR["DeliverAddr1"] = pCompanyDR["DeliverAddr1"];
                myCompanyDR["DeliverAddr2"] = pCompanyDR["DeliverAddr2"];
                myCompanyDR["DeliverAddr3"] = pCompanyDR["DeliverAddr3"];
                myCompanyDR["DeliverAddr4"] = pCompanyDR["DeliverAddr4"];
                myCompanyDR["DeliverPhone1"] = pCompanyDR["DeliverPhone1"];
                myCompanyDR["DeliverFax1"] = pCompanyDR["DeliverFax1"];
                myCompanyDR["DeliverContact"] = pCompanyDR["DeliverContact"];
                myCompanyDR["Attention"] = pCompanyDR["Attention"];
                myCompanyDR["Contact"] = pCompanyDR["Contact"];
                myCompanyDR["Phone1"] = pCompanyDR["Phone1"];
                myCompanyDR["Phone2"] = pCompanyDR["Phone2"];
                myCompanyDR["Fax1"] = pCompanyDR["Fax1"];
                myCompanyDR["Fax2"] = pCompanyDR["Fax2"];
                myCompanyDR["NatureOfBusiness"] = pCompanyDR["NatureOfBusiness"];
                myCompanyDR["EmailAddress"] = pCompanyDR["EmailAddress"];
                // This Convert is the CYDETOR.Data one aliased above, not System.Convert, so its
                // handling of DBNull and odd values comes from that class.
                myCompanyDR["RemarkColor"] = Convert.ToInt32(pCompanyDR["RemarkColor"]);
                myCompanyDR["LastUpdate"] = 0;

                if (taxRegisterNoRow != null)
                {
                    myCompanyDR["TaxRegisterNo"] = taxRegisterNoRow["Value"];
                }
                myCompanyDR.EndEdit();

                // This runs once per source row, so if there are several profile rows, the last
                // one's values are the ones left saved in the database info.
                DatabaseInfo databaseInfo = DatabaseManagement.ActiveDatabaseInfo;
                if (databaseInfo != null)
                {
                    databaseInfo.CompanyName = myCompanyDR["CompanyName"].ToString();
                    databaseInfo.Remark = myCompanyDR["Remark"].ToString();
                    // FromArgb reads the stored integer as packed ARGB. For example, -1
                    // (0xFFFFFFFF) gives opaque white and 255 gives fully transparent blue.
                    databaseInfo.RemarkColor = Color.FromArgb(Convert.ToInt32(myCompanyDR["RemarkColor"]));
                    // A failure to save the database info is swallowed, so the profile rows are
                    // still written to SQL by the Update below.
                    try
                    {
                        databaseInfo.Manager.Save();
                    }
                    catch
                    {
                    }
                }
            }

            // Constructing the builder registers it with the adapter, which then derives its
            // insert command from the SELECT. Without it, Update has no InsertCommand for the
            // added rows.
            SqlCommandBuilder myCb = new SqlCommandBuilder(myDa);
            myDa.Update(myCompanyDT);
        }

        /// <summary>
        /// Rebuilds user-defined fields in two steps. First, every field of each table that already
        /// has UDF entries is deleted. Then each FIELDMAP row is mapped to a new table name and
        /// field type, added to that table and saved. Rows whose table or type has no mapping are
        /// skipped.
        /// </summary>
        private void UpgradeUDF()
        {
            DataTable pFieldDT = GetParadoxDocumentTable("SELECT * FROM FIELDMAP");

            SqlCommand myCmd = new SqlCommand("SELECT DISTINCT TableName FROM UDF", myConn);
            DataTable myUDFTableDT = new DataTable();
            SqlDataAdapter myDa = new SqlDataAdapter(myCmd);
            myDa.Fill(myUDFTableDT);

            foreach (DataRow myRow in myUDFTableDT.Rows)
            {
                CYDETOR.TelroNex.UDF.UDFTable myUDFTable = new CYDETOR.TelroNex.UDF.UDFTable(myRow["TableName"].ToString(), myDBSetting);
                // Deleting from the last index downward keeps the indices that are still to be
                // deleted valid. Counting upward would skip every other field as the list shifts.
                for (int i = myUDFTable.Count - 1; i >= 0; i--)
                {
                    myUDFTable.Delete(i);
                }
                myUDFTable.Save();
            }

            int curCount = 1;
            int maxCount = pFieldDT.Rows.Count;
            SetProgressionAction(UpgradeUDFName, ActionUpgrading);

            foreach (DataRow pFieldDR in pFieldDT.Rows)
            {
                ShowUpgradeProgress(maxCount, curCount++, "UDF:" + pFieldDR["TableName"].ToString() + "." + pFieldDR["FieldName"].ToString());

                string pTableName = pFieldDR["TableName"].ToString();
                string fieldName = pFieldDR["FieldName"].ToString();
                string pFieldType = pFieldDR["FieldType"].ToString();
                // An empty tableName marks the table as unmapped, and the check below skips it.
                // Names ending in 2 and 3 map to the same target, for example INV2 and INV3 both
                // become IV, PQ3 becomes RQ and GRECDTL2 becomes GRDTL. The stock and
                // manufacturing names only match their 3 form. string.Compare here is
                // case-sensitive, so "debtor" matches nothing.
                string tableName = "";
                if (string.Compare(pTableName, "DEBTOR") == 0) tableName = "Debtor";
                else if (string.Compare(pTableName, "CREDITOR") == 0) tableName = "Creditor";
                else if (string.Compare(pTableName, "ITEM") == 0) tableName = "Item";
                else if (string.Compare(pTableName, "QT2") == 0 || string.Compare(pTableName, "QT3") == 0) tableName = "QT";
                else if (string.Compare(pTableName, "QTDTL2") == 0 || string.Compare(pTableName, "QTDTL3") == 0) tableName = "QTDTL";
                else if (string.Compare(pTableName, "SO2") == 0 || string.Compare(pTableName, "SO3") == 0) tableName = "SO";
                else if (string.Compare(pTableName, "SODTL2") == 0 || string.Compare(pTableName, "SODTL3") == 0) tableName = "SODTL";
                else if (string.Compare(pTableName, "DO2") == 0 || string.Compare(pTableName, "DO3") == 0) tableName = "DO";
                else if (string.Compare(pTableName, "DODTL2") == 0 || string.Compare(pTableName, "DODTL3") == 0) tableName = "DODTL";
                else if (string.Compare(pTableName, "INV2") == 0 || string.Compare(pTableName, "INV3") == 0) tableName = "IV";
                else if (string.Compare(pTableName, "INVDTL2") == 0 || string.Compare(pTableName, "INVDTL3") == 0) tableName = "IVDTL";
                else if (string.Compare(pTableName, "CS2") == 0 || string.Compare(pTableName, "CS3") == 0) tableName = "CS";
                else if (string.Compare(pTableName, "CSDTL2") == 0 || string.Compare(pTableName, "CSDTL3") == 0) tableName = "CSDTL";
                else if (string.Compare(pTableName, "CN2") == 0 || string.Compare(pTableName, "CN3") == 0) tableName = "CN";
                else if (string.Compare(pTableName, "CNDTL2") == 0 || string.Compare(pTableName, "CNDTL3") == 0) tableName = "CNDTL";
                else if (string.Compare(pTableName, "DN2") == 0 || string.Compare(pTableName, "DN3") == 0) tableName = "DN";
                else if (string.Compare(pTableName, "DNDTL2") == 0 || string.Compare(pTableName, "DNDTL3") == 0) tableName = "DNDTL";
                else if (string.Compare(pTableName, "PQ2") == 0 || string.Compare(pTableName, "PQ3") == 0) tableName = "RQ";
                else if (string.Compare(pTableName, "PQDTL2") == 0 || string.Compare(pTableName, "PQDTL3") == 0) tableName = "RQDTL";
                else if (string.Compare(pTableName, "PO2") == 0 || string.Compare(pTableName, "PO3") == 0) tableName = "PO";
                else if (string.Compare(pTableName, "PODTL2") == 0 || string.Compare(pTableName, "PODTL3") == 0) tableName = "PODTL";
                else if (string.Compare(pTableName, "GREC2") == 0 || string.Compare(pTableName, "GREC3") == 0) tableName = "GR";
                else if (string.Compare(pTableName, "GRECDTL2") == 0 || string.Compare(pTableName, "GRECDTL3") == 0) tableName = "GRDTL";
                else if (string.Compare(pTableName, "PI2") == 0 || string.Compare(pTableName, "PI3") == 0) tableName = "PI";
                else if (string.Compare(pTableName, "PIDTL2") == 0 || string.Compare(pTableName, "PIDTL3") == 0) tableName = "PIDTL";
                else if (string.Compare(pTableName, "CP2") == 0 || string.Compare(pTableName, "CP3") == 0) tableName = "CP";
                else if (string.Compare(pTableName, "CPDTL2") == 0 || string.Compare(pTableName, "CPDTL3") == 0) tableName = "CPDTL";
                else if (string.Compare(pTableName, "PR2") == 0 || string.Compare(pTableName, "PR3") == 0) tableName = "PR";
                else if (string.Compare(pTableName, "PRDTL2") == 0 || string.Compare(pTableName, "PRDTL3") == 0) tableName = "PRDTL";
                // stock module
                else if (string.Compare(pTableName, "ADJ3") == 0) tableName = "ADJ";
                else if (string.Compare(pTableName, "ADJDTL3") == 0) tableName = "ADJDTL";
                else if (string.Compare(pTableName, "ISS3") == 0) tableName = "ISS";
                else if (string.Compare(pTableName, "ISSDTL3") == 0) tableName = "ISSDTL";
                else if (string.Compare(pTableName, "RCV3") == 0) tableName = "RCV";
                else if (string.Compare(pTableName, "RCVDTL3") == 0) tableName = "RCVDTL";
                else if (string.Compare(pTableName, "XFER3") == 0) tableName = "XFER";
                else if (string.Compare(pTableName, "XFERDTL3") == 0) tableName = "XFERDTL";
                // manu
                else if (string.Compare(pTableName, "ASM3") == 0) tableName = "ASM";
                else if (string.Compare(pTableName, "ASMDTL3") == 0) tableName = "ASMDTL";

                // Progress has already been counted for this row, so skipped fields still advance
                // the progress bar.
                if (tableName.Length > 0)
                {
                    CYDETOR.TelroNex.UDF.UDFType udfType;
                    int numDec = 0;
                    // Type codes: A is text, M multi-line text, L lookup, D date-time, I 32-bit
                    // integer, $ a decimal with 2 places, and N a decimal whose places come from
                    // the source Decimal column. Any other code hits continue, and no field is
                    // created.
                    if (pFieldType == "A") udfType = CYDETOR.TelroNex.UDF.UDFType.Text;
                    else if (pFieldType == "M") udfType = CYDETOR.TelroNex.UDF.UDFType.MultiLineText;
                    else if (pFieldType == "L") udfType = CYDETOR.TelroNex.UDF.UDFType.Lookup;
                    else if (pFieldType == "D") udfType = CYDETOR.TelroNex.UDF.UDFType.DateTime;
                    else if (pFieldType == "I") udfType = CYDETOR.TelroNex.UDF.UDFType.Int32;
                    else if (pFieldType == "$")
                    {
                        udfType = CYDETOR.TelroNex.UDF.UDFType.Decimal;
                        numDec = 2;
                    }
                    else if (pFieldType == "N")
                    {
                        udfType = CYDETOR.TelroNex.UDF.UDFType.Decimal;
                        numDec = Convert.ToInt32(pFieldDR["Decimal"]);
                    }
                    else continue;

                    // A fresh UDFTable is loaded and saved for each field, so every field is
                    // persisted on its own rather than in one batch per table.
                    CYDETOR.TelroNex.UDF.UDFTable myUDFTable = new CYDETOR.TelroNex.UDF.UDFTable(tableName, myDBSetting);
                    CYDETOR.TelroNex.UDF.Field myField = myUDFTable.Add(fieldName, udfType, pFieldDR["DisplayName"].ToString());
                    if (myField.Type == CYDETOR.TelroNex.UDF.UDFType.Decimal)
                    {
                        // Decimals get a fixed precision of 18 and the computed scale. For
                        // example, an N field with Decimal 4 gets Precision 18 and Scale 4, and a
                        // $ field gets Scale 2.
                        myField.DecimalProperties.Precision = 18;
                        myField.DecimalProperties.Scale = numDec;
                    }
                    else if (myField.Type == CYDETOR.TelroNex.UDF.UDFType.Text)
                    {
                        // Only plain text fields get a size from FieldSize. Multi-line, lookup,
                        // date-time and integer fields keep the defaults set by Add.
                        myField.TextProperties.Size = Convert.ToInt32(pFieldDR["FieldSize"]);
                    }
                    myUDFTable.Save();
                }
            }
            SetProgressionAction(UpgradeUDFName, ActionCompleted);
        }

        /// <summary>
        /// Copies source users into the SQL USERS table. Users with an ID of exactly "ADMIN"
        /// (case-sensitive) or an empty ID are skipped. Both agent filter flags start as false, and
        /// IsActive is converted to the boolean text form.
        /// </summary>
        private void UpgradeUsers()
        {
            DataTable pUsersDT = GetParadoxDocumentTable("SELECT * FROM USERS");

            SqlCommand myCmd = new SqlCommand("SELECT * FROM USERS", myConn);
            DataTable myUserDT = new DataTable();
            SqlDataAdapter myDa = new SqlDataAdapter(myCmd);
            myDa.Fill(myUserDT);

            int curCount = 1;
            int maxCount = pUsersDT.Rows.Count;
            SetProgressionAction(UpgradeUsersName, ActionUpgrading);

            foreach (DataRow pUserDR in pUsersDT.Rows)
            {
                ShowUpgradeProgress(maxCount, curCount++, "Users:" + pUserDR["UserID"].ToString());

                // remove admin user
                string userID = pUserDR["UserID"].ToString();
                // Only the exact upper-case "ADMIN" is excluded, so an ID such as "Admin" is still
                // copied as an ordinary user.
                if (userID != "ADMIN" && userID.Length > 0)
                {
                    DataRow myUserDR = myUserDT.NewRow();
                    myUserDT.Rows.Add(myUserDR);
                    myUserDR["UserID"] = pUserDR["UserID"];
                    myUserDR["UserName"] = pUserDR["UserName"];
                    myUserDR["Department"] = pUserDR["Department"];
                    // The password value is copied exactly as stored in the source, with no
                    // conversion.
                    myUserDR["Passwd"] = pUserDR["Passwd"];
                    myUserDR["FilterBySalesAgent"] = Convert.BooleanToText(false);
                    myUserDR["FilterByPurchaseAgent"] = Convert.BooleanToText(false);
                    myUserDR["IsActive"] = Convert.ToBooleanText(pUserDR["IsActive"]);
                    myUserDR["LastUpdate"] = Convert.ToInt32(pUserDR["LastUpdate"]);
                    myUserDR.EndEdit();
                }
            }

            // Only rows added in the loop are pending, so Update issues inserts for the new users
            // and leaves existing rows as they are.
            SqlCommandBuilder myCb = new SqlCommandBuilder(myDa);
            myDa.Update(myUserDT);

            SetProgressionAction(UpgradeUsersName, ActionCompleted);
        }

        /// <summary>
        /// Copies journal groups into the SQL JOURNAL table and derives EntryType from words found
        /// in the upper-cased journal code. For example, "CASH SALES" gives 0 because the CASH test
        /// comes first, "PURCHASE RETURN" gives 3, and "MISC" falls through to 0.
        /// </summary>
        private void UpgradeJournalType()
        {
            DataTable pJournalDT = GetParadoxDocumentTable("SELECT * FROM JOURNAL");

            SqlCommand myCmd = new SqlCommand("SELECT * FROM JOURNAL", myConn);
            DataTable myJournalTypeDT = new DataTable();
            SqlDataAdapter myDa = new SqlDataAdapter(myCmd);
            myDa.Fill(myJournalTypeDT);

            int curCount = 1;
            int maxCount = pJournalDT.Rows.Count;
            SetProgressionAction(UpgradeJournalTypeName, ActionUpgrading);

            foreach (DataRow pJournalDR in pJournalDT.Rows)
            {
                ShowUpgradeProgress(maxCount, curCount++, "JournalType:" + pJournalDR["JGNo"].ToString());

                DataRow myJournalTypeDR = myJournalTypeDT.NewRow();
                myJournalTypeDT.Rows.Add(myJournalTypeDR);
                // The source JGNo value is stored in the column named by UpgradeJournalTypeName,
                // and the keyword tests below read it back from there.
                myJournalTypeDR[UpgradeJournalTypeName] = pJournalDR["JGNo"];
                myJournalTypeDR["Description"] = pJournalDR["Description"];
                myJournalTypeDR["Desc2"] = pJournalDR["Desc2"];

                // ToUpper makes the keyword tests case-insensitive, so "Bank Payments" still
                // matches BANK. The order of the tests decides codes that contain more than one
                // keyword.
                string journalType = myJournalTypeDR[UpgradeJournalTypeName].ToString().ToUpper();
                if (journalType.IndexOf("CASH") >= 0 || journalType.IndexOf("BANK") >= 0) myJournalTypeDR["EntryType"] = "0";
                else if (journalType.IndexOf("GENERAL") >= 0) myJournalTypeDR["EntryType"] = "1";
                else if (journalType.IndexOf("SALES RETURN") >= 0) myJournalTypeDR["EntryType"] = "2";
                else if (journalType.IndexOf("SALES") >= 0) myJournalTypeDR["EntryType"] = "2";
                else if (journalType.IndexOf("PURCHASE RETURN") >= 0) myJournalTypeDR["EntryType"] = "3";
                else if (journalType.IndexOf("PURCHASE") >= 0) myJournalTypeDR["EntryType"] = "3";
                else myJournalTypeDR["EntryType"] = "0";

                myJournalTypeDR.EndEdit();
            }

            SqlCommandBuilder myCb = new SqlCommandBuilder(myDa);
            myDa.Update(myJournalTypeDT);

            SetProgressionAction(UpgradeJournalTypeName, ActionCompleted);
        }

        /// <summary>
        /// Each source agent becomes both a sales agent and a purchase agent with the same code,
        /// description and LastUpdate, and both are marked active. The two tables have separate
        /// adapters and builders, and the sales agents are written first.
        /// </summary>
        private void UpgradeAgent()
        {
            DataTable pAgentDT = GetParadoxDocumentTable("SELECT * FROM AGENT");

            SqlCommand myCmd = new SqlCommand("SELECT * FROM SalesAgent", myConn);
            DataTable mySalesAgentDT = new DataTable();
            SqlDataAdapter mySalesAgentDA = new SqlDataAdapter(myCmd);
            mySalesAgentDA.Fill(mySalesAgentDT);

            SqlCommand myCmd2 = new SqlCommand("SELECT * FROM PurchaseAgent", myConn);
            DataTable myPurchaseAgentDT = new DataTable();
            SqlDataAdapter myPurchaseAgentDA = new SqlDataAdapter(myCmd2);
            myPurchaseAgentDA.Fill(myPurchaseAgentDT);

            int curCount = 1;
            int maxCount = pAgentDT.Rows.Count;
            SetProgressionAction(UpgradeAgentName, ActionUpgrading);
            foreach (DataRow pAgentDR in pAgentDT.Rows)
            {
                // The agent code is read from the source column named by UpgradeAgentName, for
                // both the progress text and the two new rows.
                ShowUpgradeProgress(maxCount, curCount++, "Agent:" + pAgentDR[UpgradeAgentName].ToString());

                DataRow mySalesAgentDR = mySalesAgentDT.NewRow();
                mySalesAgentDT.Rows.Add(mySalesAgentDR);
                mySalesAgentDR["SalesAgent"] = pAgentDR[UpgradeAgentName];
                mySalesAgentDR["Description"] = pAgentDR["Description"];
                mySalesAgentDR["LastUpdate"] = Convert.ToInt32(pAgentDR["LastUpdate"]);
                mySalesAgentDR["IsActive"] = Convert.BooleanToText(true);
                mySalesAgentDR.EndEdit();

                DataRow myPurchaseAgentDR = myPurchaseAgentDT.NewRow();
                myPurchaseAgentDT.Rows.Add(myPurchaseAgentDR);
                myPurchaseAgentDR["PurchaseAgent"] = pAgentDR[UpgradeAgentName];
                myPurchaseAgentDR["Description"] = pAgentDR["Description"];
                myPurchaseAgentDR["LastUpdate"] = Convert.ToInt32(pAgentDR["LastUpdate"]);
                myPurchaseAgentDR["IsActive"] = Convert.BooleanToText(true);
                myPurchaseAgentDR.EndEdit();
            }

            // Each builder is tied to its own adapter, so each Update inserts only into the table
            // that adapter selected from.
            SqlCommandBuilder myCb = new SqlCommandBuilder(mySalesAgentDA);
            mySalesAgentDA.Update(mySalesAgentDT);

            SqlCommandBuilder myCb2 = new SqlCommandBuilder(myPurchaseAgentDA);
            myPurchaseAgentDA.Update(myPurchaseAgentDT);

            SetProgressionAction(UpgradeAgentName, ActionCompleted);
        }

        /// <summary>
        /// Copies commission brackets into COMMISSION, keeping only those whose agent code is
        /// non-empty and already present in SalesAgent. One adapter is reused for both tables by
        /// changing its command text between fills.
        /// </summary>
        private void UpgradeCommission()
        {
            DataTable pComissiDT = GetParadoxDocumentTable("SELECT * FROM COMMISSI");

            SqlCommand myCmd = new SqlCommand("SELECT * FROM SalesAgent", myConn);
            SqlDataAdapter myDa = new SqlDataAdapter(myCmd);
            // AddWithKey makes Fill load the SalesAgent primary key, which Rows.Find below needs
            // in order to look up an agent code.
            myDa.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataTable mySalesAgentDT = new DataTable();
            myDa.Fill(mySalesAgentDT);

            // myDa's SelectCommand is this same command object, so the next Fill and the later
            // builder both work against COMMISSION instead of SalesAgent.
            myCmd.CommandText = "SELECT * FROM COMMISSION";
            DataTable myCommissionDT = new DataTable();
            myDa.Fill(myCommissionDT);

            int curCount = 1;
            int maxCount = pComissiDT.Rows.Count;
            SetProgressionAction(UpgradeCommissionName, ActionUpgrading);
            foreach (DataRow pComissiDR in pComissiDT.Rows)
            {
                ShowUpgradeProgress(maxCount, curCount++, "Commission:" + pComissiDR[UpgradeAgentName].ToString()
                    + "," + pComissiDR["WithinDay"].ToString());

                string agentCode = pComissiDR[UpgradeAgentName].ToString();
                // A bracket for an agent that is missing from SalesAgent is silently dropped. This
                // is why agents are expected to be upgraded first.
                if (agentCode.Length > 0 && mySalesAgentDT.Rows.Find(agentCode) != null)
                {
                    DataRow myCommissionDR = myCommissionDT.NewRow();
                    myCommissionDR["SalesAgent"] = pComissiDR[UpgradeAgentName];
                    myCommissionDR["WithinDay"] = Convert.ToInt16(pComissiDR["WithinDay"]);
                    // RoundPercent from the shared decimal setting decides how many places the
                    // stored percentage keeps.
                    myCommissionDR["Percentage"] = myDecimalSetting.RoundPercent(pComissiDR["Percentage"]);
                    myCommissionDR.EndEdit();
                    myCommissionDT.Rows.Add(myCommissionDR);
                }
            }

            // The builder reads the adapter's current SELECT, which now targets COMMISSION, so the
            // generated insert goes to that table.
            SqlCommandBuilder comissiCb = new SqlCommandBuilder(myDa);
            myDa.Update(myCommissionDT);

            SetProgressionAction(UpgradeCommissionName, ActionCompleted);
        }

        /// <summary>
        /// Copies each source area code, description and LastUpdate into the SQL AREA table as new
        /// rows, then inserts them with one Update.
        /// </summary>
        private void UpgradeArea()
        {
            DataTable pAreaDT = GetParadoxDocumentTable("SELECT * FROM AREA");

            SqlCommand myCmd = new SqlCommand("SELECT * FROM AREA", myConn);
            DataTable myAreaDT = new DataTable();
            SqlDataAdapter myDa = new SqlDataAdapter(myCmd);
            myDa.Fill(myAreaDT);

            int curCount = 1;
            int maxCount = pAreaDT.Rows.Count;
            SetProgressionAction(UpgradeAreaName, ActionUpgrading);
            foreach (DataRow pAreaDR in pAreaDT.Rows)
            {
                ShowUpgradeProgress(maxCount, curCount++, "Area:" + pAreaDR["AreaCode"].ToString());

                DataRow myAreaDR = myAreaDT.NewRow();
                myAreaDT.Rows.Add(myAreaDR);
                myAreaDR["AreaCode"] = pAreaDR["AreaCode"];
                myAreaDR["Description"] = pAreaDR["Description"];
                myAreaDR["LastUpdate"] = Convert.ToInt32(pAreaDR["LastUpdate"]);
                myAreaDR.EndEdit();
            }

            SqlCommandBuilder myCb = new SqlCommandBuilder(myDa);
            myDa.Update(myAreaDT);

            SetProgressionAction(UpgradeAreaName, ActionCompleted);
        }

        /// <summary>
        /// Copies each source term into TERMS. The display text is stored as is, and the term value
        /// goes into the column named by UpgradeTermsName in both tables.
        /// </summary>
        private void UpgradeTerms()
        {
            DataTable pTermsDT = GetParadoxDocumentTable("SELECT * FROM TERMS");

            SqlCommand myCmd = new SqlCommand("SELECT * FROM TERMS", myConn);
            DataTable myTermsDT = new DataTable();
            SqlDataAdapter myDa = new SqlDataAdapter(myCmd);
            myDa.Fill(myTermsDT);

            int curCount = 1;
            int maxCount = pTermsDT.Rows.Count;
            SetProgressionAction(UpgradeTermsName, ActionUpgrading);
            foreach (DataRow pTermsDR in pTermsDT.Rows)
            {
                ShowUpgradeProgress(maxCount, curCount++, "Terms:" + pTermsDR["DisplayTerm"].ToString());

                DataRow myTermsDR = myTermsDT.NewRow();
                myTermsDT.Rows.Add(myTermsDR);
                myTermsDR["DisplayTerm"] = pTermsDR["DisplayTerm"];
                myTermsDR[UpgradeTermsName] = pTermsDR[UpgradeTermsName];
                myTermsDR["LastUpdate"] = Convert.ToInt32(pTermsDR["LastUpdate"]);
                myTermsDR.EndEdit();
            }

            SqlCommandBuilder myCb = new SqlCommandBuilder(myDa);
            myDa.Update(myTermsDT);

            SetProgressionAction(UpgradeTermsName, ActionCompleted);
        }

        /// <summary>
        /// Copies tax codes into TAXTYPE and gives each one a usable tax account. The candidates
        /// are accounts that are not a parent of any other, have AccType 'CL' and have no
        /// SpecialAccType, ordered by AccNo. A source GLCode that is not among them is replaced by
        /// the first candidate.
        /// </summary>
        private void UpgradeTaxType()
        {
            DataTable pTaxTypeDT = GetParadoxDocumentTable("SELECT * FROM TAXTYPE");

            SqlCommand myCmd = new SqlCommand("SELECT * FROM TAXTYPE", myConn);
            DataTable myTaxTypeDT = new DataTable();
            SqlDataAdapter myDa = new SqlDataAdapter(myCmd);
            myDa.Fill(myTaxTypeDT);


            SqlCommand myCmd2 = new SqlCommand("SELECT AccNo FROM GLMAST WHERE AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND AccType='CL' AND SpecialAccType IS NULL ORDER BY AccNo"
                , myConn);
            DataTable pAccNoDT = new DataTable();
            SqlDataAdapter myDa2 = new SqlDataAdapter(myCmd2);
            myDa2.Fill(pAccNoDT);
            // The key lets Rows.Find below test whether a GLCode is among the candidate accounts.
            pAccNoDT.PrimaryKey = new DataColumn[] { pAccNoDT.Columns["AccNo"] }; //DataColumenn.PrimaryKey is result in error if there are duplicated values in that column
            // With no candidate account, no tax code can be given a valid account, so none are
            // copied and the step is marked completed without an Upgrading phase.
            if (pAccNoDT.Rows.Count == 0)
            {
                SetProgressionAction(UpgradeTaxTypeName, ActionCompleted);
                return;
            }

            int curCount = 1;
            int maxCount = pTaxTypeDT.Rows.Count;
            SetProgressionAction(UpgradeTaxTypeName, ActionUpgrading);
            foreach (DataRow pTaxTypeDR in pTaxTypeDT.Rows)
            {
                ShowUpgradeProgress(maxCount, curCount++, "Tax Code:" + pTaxTypeDR["TaxType"].ToString());

                DataRow myTaxTypeDR = myTaxTypeDT.NewRow();
                myTaxTypeDT.Rows.Add(myTaxTypeDR);
                myTaxTypeDR["TaxType"] = pTaxTypeDR["TaxType"].ToString();
                myTaxTypeDR["Description"] = pTaxTypeDR["Description"];
                myTaxTypeDR["TaxAccNo"] = pTaxTypeDR["GLCode"];
                
                // For example, if GLCode is "9999" and the candidates are "2100" and "2200",
                // TaxAccNo becomes "2100", the lowest by the ORDER BY. A null GLCode also falls
                // back here, because Find returns null for it.
                if (pAccNoDT.Rows.Find(myTaxTypeDR["TaxAccNo"]) == null)
                {
                    myTaxTypeDR["TaxAccNo"] = pAccNoDT.Rows[0][0];
                }
                // Every tax code is stored as exclusive and active, whatever the source held for
                // these flags.
                myTaxTypeDR["TaxRate"] = myDecimalSetting.RoundPercent(pTaxTypeDR["TaxPercentage"]);
                myTaxTypeDR["Inclusive"] = Convert.BooleanToText(false);
                myTaxTypeDR["IsActive"] = Convert.BooleanToText(true);
                myTaxTypeDR["LastUpdate"] = Convert.ToInt32(pTaxTypeDR["LastUpdate"]);
                myTaxTypeDR.EndEdit();
            }

            SqlCommandBuilder myCb = new SqlCommandBuilder(myDa);
            myDa.Update(myTaxTypeDT);

            SetProgressionAction(UpgradeTaxTypeName, ActionCompleted);
        }

        /// <summary>
        /// Reads the single source currency row selected by the filter. If its symbol, cut to 5
        /// characters, is non-empty and not "RM", that symbol replaces myLocalCurrencyCode. The
        /// resulting code is then written to the registry. If no such row exists, neither the field
        /// nor the registry is touched.
        /// </summary>
        private void UpgradeLocalCurrencyCode()
        {
            DataTable pDT = GetParadoxDocumentTable("SELECT * FROM [CURRENCY] WHERE CurrencyCode = '-----'");
            if (pDT.Rows.Count > 0)
            {
                string currencySymbol = pDT.Rows[0]["CurrencySymbol"].ToString();
                // For example, a symbol "USDOLLAR" becomes "USDOL".
                if (currencySymbol.Length > 5)
                {
                    currencySymbol = currencySymbol.Substring(0, 5);
                }
                // An empty or "RM" symbol keeps the earlier value of myLocalCurrencyCode, which is
                // still written to the registry below.
                if (currencySymbol.Length > 0 && currencySymbol != "RM")
                {
                    myLocalCurrencyCode = currencySymbol;
                }

                DBRegistry myRegistry = DBRegistry.Create(myDBSetting);
                BaseRegistryID registryID = new TelroNex.RegistryID.LocalCurrencyCode();
                registryID.NewValue = myLocalCurrencyCode;
                myRegistry.SetValue(registryID);
            }
        }

        /// <summary>
        /// First currency pass: inserts source currencies that are not yet in the SQL table,
        /// renaming the old local currency to myLocalCurrencyCode. Gain and loss accounts are not
        /// set here, because UpgradeCurrency fills them in on the rows this pass creates.
        /// </summary>
        private void UpgradeCurrencyWithoutGainLossAccount()
        {
            DataTable pCurrencyDT = GetParadoxDocumentTable("SELECT * FROM [CURRENCY]");

            SqlCommand myCmd = new SqlCommand("SELECT * FROM CURRENCY", myConn);
            DataTable myCurrencyDT = new DataTable();
            SqlDataAdapter myDa = new SqlDataAdapter(myCmd);
            myDa.Fill(myCurrencyDT);
            // The key lets Rows.Find work. Because new rows are added to this same table at the
            // end of each iteration, a later source row that maps to an already inserted code is
            // found and skipped, so no duplicate key is inserted.
            myCurrencyDT.PrimaryKey = new DataColumn[] { myCurrencyDT.Columns["CurrencyCode"] };

            int curCount = 1;
            int maxCount = pCurrencyDT.Rows.Count;
            SetProgressionAction(UpgradeCurrencyName, ActionUpgrading);
            foreach (DataRow pCurrencyDR in pCurrencyDT.Rows)
            {
                ShowUpgradeProgress(maxCount, curCount++, "Currency:" + pCurrencyDR["CurrencyCode"].ToString());

                // The check uses the mapped code, so the old local currency is checked under the
                // local code. A code already in the database is left untouched here.
                if (myCurrencyDT.Rows.Find(pCurrencyDR["CurrencyCode"].ToString() == OldLocalCurrency ? myLocalCurrencyCode : pCurrencyDR["CurrencyCode"].ToString()) == null)
                {
                    DataRow myCurrencyDR = myCurrencyDT.NewRow();
                    if (pCurrencyDR["CurrencyCode"].ToString() == OldLocalCurrency)
                    {
                        myCurrencyDR["CurrencyCode"] = myLocalCurrencyCode;
                    }
                    else
                    {
                        myCurrencyDR["CurrencyCode"] = pCurrencyDR["CurrencyCode"];
                    }
                    myCurrencyDR["CurrencyWord"] = pCurrencyDR["CurrencyWord"];
                    // A code with no predefined simplified Chinese word gets an empty result, and
                    // the source CurrencyWord is used as the second word instead.
                    myCurrencyDR["CurrencyWord2"] = Currency.CurrencyCodeToPredefinedSimplifiedChinese(myCurrencyDR["CurrencyCode"].ToString());
                    if (myCurrencyDR["CurrencyWord2"].ToString().Length == 0)
                    {
                        myCurrencyDR["CurrencyWord2"] = pCurrencyDR["CurrencyWord"];
                    }
                    myCurrencyDR["CurrencySymbol"] = pCurrencyDR["CurrencySymbol"];
                    // The source has one rate, so it seeds both the bank buy rate and the bank
                    // sell rate.
                    myCurrencyDR["BankBuyRate"] = pCurrencyDR["CurrencyRate"];
                    myCurrencyDR["BankSellRate"] = pCurrencyDR["CurrencyRate"];
                    myCurrencyDR["LastUpdate"] = Convert.ToInt32(pCurrencyDR["LastUpdate"]);
                    myCurrencyDR.EndEdit();
                    myCurrencyDT.Rows.Add(myCurrencyDR);
                }
            }

            SqlCommandBuilder myCb = new SqlCommandBuilder(myDa);
            myDa.Update(myCurrencyDT);

            SetProgressionAction(UpgradeCurrencyName, ActionCompleted);
        }

        /// <summary>
        /// Second currency pass: fills the gain account, loss account and gain/loss journal type on
        /// currency rows that already exist. Source codes with no matching SQL row are ignored. The
        /// old local currency, mapped to myLocalCurrencyCode, takes these values from the first
        /// other currency row that Select returns.
        /// </summary>
        private void UpgradeCurrency()
        {
            DataTable pCurrencyDT = GetParadoxDocumentTable("SELECT * FROM [CURRENCY]");

            SqlCommand myCmd = new SqlCommand("SELECT * FROM CURRENCY", myConn);
            DataTable myCurrencyDT = new DataTable();
            SqlDataAdapter myDa = new SqlDataAdapter(myCmd);
            myDa.Fill(myCurrencyDT);
            myCurrencyDT.PrimaryKey = new DataColumn[] { myCurrencyDT.Columns["CurrencyCode"] };

            int curCount = 1;
            int maxCount = pCurrencyDT.Rows.Count;
            SetProgressionAction(UpgradeCurrencyName, ActionUpgrading);
            foreach (DataRow pCurrencyDR in pCurrencyDT.Rows)
            {
                ShowUpgradeProgress(maxCount, curCount++, "Currency:" + pCurrencyDR["CurrencyCode"].ToString());

                string currencyCode;
                if (pCurrencyDR["CurrencyCode"].ToString() == OldLocalCurrency)
                {
                    currencyCode = myLocalCurrencyCode;
                }
                else
                {
                    currencyCode = pCurrencyDR["CurrencyCode"].ToString();
                }
                // Find returns null for codes the first pass did not insert and that were not
                // already present, and those rows are left untouched.
                DataRow myCurrencyDR = myCurrencyDT.Rows.Find(currencyCode);
                if (myCurrencyDR != null)
                {
                    if (pCurrencyDR["CurrencyCode"].ToString() == OldLocalCurrency)
                    {
                        // The filter excludes the old local code, so rows[0] is some other
                        // currency. For example, with source rows for the old local code, USD and
                        // SGD, the local row takes whichever of USD or SGD Select returns first.
                        DataRow[] rows = pCurrencyDT.Select(string.Format("CurrencyCode <> '{0}'"
                            , Misc.StringHelper.ToSingleQuoteString(OldLocalCurrency)));
                        // If the source holds only the local currency, no other row exists and the
                        // local row's accounts and journal type stay unchanged.
                        if (rows.Length > 0)
                        {
                            myCurrencyDR["FCGainAccount"] = rows[0]["FCGainAccount"];
                            myCurrencyDR["FCLossAccount"] = rows[0]["FCLossAccount"];
                            // The source column GainLossJournal maps to GainLossJournalType in the
                            // SQL table, here and in the branch below.
                            myCurrencyDR["GainLossJournalType"] = rows[0]["GainLossJournal"];
                        }
                    }
                    else
                    {
                        myCurrencyDR["FCGainAccount"] = pCurrencyDR["FCGainAccount"];
                        myCurrencyDR["FCLossAccount"] = pCurrencyDR["FCLossAccount"];
                        myCurrencyDR["GainLossJournalType"] = pCurrencyDR["GainLossJournal"];
                    }
                    myCurrencyDR.EndEdit();
                }
            }

            // These rows were edited rather than added, so Update issues UPDATE commands generated
            // by the builder from the SELECT.
            SqlCommandBuilder myCb = new SqlCommandBuilder(myDa);
            myDa.Update(myCurrencyDT);

            SetProgressionAction(UpgradeCurrencyName, ActionCompleted);
        }
    }
}

/*
 * Converts creditor accounts between database rows and XML for import and export. On export,
 * LoadData reads the Creditor, Contact and Branch rows for the given account numbers. WriteXML
 * nests each creditor's contact and branch rows inside its element, and LoadRelatedMasterDocument
 * collects the codes those creditors refer to. On import, ParseXML fills the schema-only tables in
 * the shared myParseDs from each XML document read. SaveData then writes the master rows through
 * XmlDocumentSaveData and inserts or updates the contact and branch rows one at a time. ParseXML
 * must run before SaveData, because the XML-provided column list it records is used when saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using System.Xml;
using CYDETOR.Misc;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    /// <summary>
    /// Each instance keeps parse state across calls: myParseDs and myMasterXMLProvidedColumns are
    /// filled by ParseXML and read later, and myDBSetting is replaced by whichever public method
    /// ran last.
    /// </summary>
    public class XmlDocConverter_Creditor : TelmeMexXmlDocumentConverter
    {
        /// <summary>
        /// Used as the element name of each creditor in written XML and as the table name ParseXML
        /// looks for after ReadXml.
        /// </summary>
        public const string DOCUMENTTYPE = "Creditor";
        /// <summary>
        /// Key column of the master row: written as the first attribute, excluded from the ordinary
        /// master columns, and used to link contact and branch rows to their creditor.
        /// </summary>
        public const string FIRSTATTRIBUTE = "AccNo";

        /// <summary>
        /// Holds schema-only tables named "master", "contactDetail" and "branchDetail", created on
        /// the first ParseXML call and filled by later ParseXMLTable calls.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        /// <summary>
        /// The exclude and boolean lists are handed to the writer, the parser and SaveData, so the
        /// same columns are treated alike in both directions.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Refilled by ParseXML from the creditor table's columns and passed to
        /// XmlDocumentSaveData.SaveData.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private List<string> myContactDetailExcludeColumn = new List<string>();
        private List<string> myContactDetailBooleanColumn = new List<string>();
        private List<string> myBranchDetailExcludeColumn = new List<string>();
        private List<string> myBranchDetailBooleanColumn = new List<string>();
        /// <summary>
        /// Maps the AgingOn and StatementType codes to readable text on export and back to codes on
        /// import.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myMasterCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        private int myLayerOfMaster;

        #region TelmeMexXmlDcoumentConverter Members

        public string DocumentType
        {
            get
            {
                return DOCUMENTTYPE;
            }
        }

        /// <summary>
        /// Exposes the parse tables, which stay empty until ParseXML has run once.
        /// </summary>
        public DataSet DS
        {
            get
            {
                return myParseDs;
            }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }

        public int LayerOfMaster
        {
            get
            {
                return myLayerOfMaster;
            }
        }

        #endregion

        /// <summary>
        /// Only fills the column lists and converters; no database access happens until a DBSetting
        /// is passed to a public method.
        /// </summary>
        public XmlDocConverter_Creditor()
        {
            // AccNo is taken out of the ordinary master columns because it is passed separately as
            // the first attribute and key.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "IsGroupCompany", "IsActive", "InclusiveTax" });

            myContactDetailExcludeColumn.AddRange(new string[] { });
            myContactDetailBooleanColumn.AddRange(new string[] { "IncludeInContactInfo" });

            // AreaCode is removed from the branch parse table, so an imported branch row carries
            // no area code into SaveData.
            myBranchDetailExcludeColumn.AddRange(new string[] { "AreaCode" });
            myBranchDetailBooleanColumn.AddRange(new string[] { });

            // Each converter pairs a column name with a to-XML delegate and a from-XML delegate
            // defined at the end of this class.
            myMasterCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]
            { new XmlCustomDataTypeColumnConverter("AgingOn", new ToXMLDataTypeDelegate(AgingOnToXML), new FromXMLDataTypeDelegate(AgingOnFromXML)),
            	new XmlCustomDataTypeColumnConverter("StatementType", new ToXMLDataTypeDelegate(StatementTypeToXML), new FromXMLDataTypeDelegate(StatementTypeFromXML)) });

            myParseDs = new DataSet();
            myLayerOfMaster = 4;
        }

        /// <summary>
        /// Collects the distinct codes the requested creditors refer to and adds them to
        /// masterXmlDocInput, each list under the document type it belongs to.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet ds = LoadData(keys);

            // LoadData names the master table "master"; without it there is nothing to collect.
            if (!ds.Tables.Contains("master")) return;

            DataTable dtMaster = ds.Tables["master"];
            DataTable dtBranchDetail = ds.Tables["branchDetail"];

            List<string> accNoList = new List<string>();
            List<string> purchaseAgentList = new List<string>();
            List<string> displayTermList = new List<string>();
            List<string> currencyList = new List<string>();
            List<string> areaList = new List<string>();
            List<string> creditorTypeList = new List<string>();
            List<string> priceCategoryList = new List<string>();
            List<string> taxTypeList = new List<string>();
            List<string> accountGroupList = new List<string>();
            List<string> userList = new List<string>();

            // Contains keeps each list free of duplicates; a DBNull value turns into an empty
            // string and is collected like any other value.
            foreach (DataRow row in dtMaster.Rows)
            {
                if (!accNoList.Contains(row[FIRSTATTRIBUTE].ToString())) accNoList.Add(row[FIRSTATTRIBUTE].ToString());
                if (!purchaseAgentList.Contains(row["PurchaseAgent"].ToString())) purchaseAgentList.Add(row["PurchaseAgent"].ToString());
                if (!displayTermList.Contains(row["DisplayTerm"].ToString())) displayTermList.Add(row["DisplayTerm"].ToString());
                if (!currencyList.Contains(row["CurrencyCode"].ToString())) currencyList.Add(row["CurrencyCode"].ToString());
                if (!areaList.Contains(row["AreaCode"].ToString())) areaList.Add(row["AreaCode"].ToString());
                if (!creditorTypeList.Contains(row["CreditorType"].ToString())) creditorTypeList.Add(row["CreditorType"].ToString());
                if (!priceCategoryList.Contains(row["PriceCategory"].ToString())) priceCategoryList.Add(row["PriceCategory"].ToString());
                if (!taxTypeList.Contains(row["TaxType"].ToString())) taxTypeList.Add(row["TaxType"].ToString());
                if (!accountGroupList.Contains(row["AccountGroup"].ToString())) accountGroupList.Add(row["AccountGroup"].ToString());
                // Creator and last modifier both go into the single Users list, so one user ID is
                // added once even if it appears in both columns.
                if (!userList.Contains(row["CreatedUserID"].ToString())) userList.Add(row["CreatedUserID"].ToString());
                if (!userList.Contains(row["LastModifiedUserID"].ToString())) userList.Add(row["LastModifiedUserID"].ToString());
            }

            // Area codes on branch rows join those from the creditor rows in the same Area list.
            foreach (DataRow row in dtBranchDetail.Rows)
            {
                if (!areaList.Contains(row["AreaCode"].ToString())) areaList.Add(row["AreaCode"].ToString());
            }

            // The creditor's own account number is registered under "GLMast".
            XmlDocumentWriter.AddToMasterXmlDocumentInput(accNoList, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(purchaseAgentList, ref masterXmlDocInput, "PurchaseAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTermList, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyList, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(areaList, ref masterXmlDocInput, "Area");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditorTypeList, ref masterXmlDocInput, "CreditorType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(priceCategoryList, ref masterXmlDocInput, "PriceCategory");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypeList, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(accountGroupList, ref masterXmlDocInput, "PostingAccountGroup");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userList, ref masterXmlDocInput, "Users");
        }

        /// <summary>
        /// Writes one creditor element per master row, with its contact and branch rows nested
        /// inside it as child elements.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains("master")) return;

            DataTable dtMaster = ds.Tables["master"];
            DataTable dtContactDetail = ds.Tables["contactDetail"];
            DataTable dtBranch = ds.Tables["branchDetail"];

            foreach (DataRow row in dtMaster.Rows)
            {
                // Opens the creditor element; it stays open until the end of this loop body so the
                // detail elements below land inside it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, myMasterCustomColumnConverter);

                // A detail table that is null is skipped, and the creditor is written without
                // those children.
                if (dtContactDetail != null)
                {
                    // Select returns only the contact rows whose AccNo matches this creditor; each
                    // is written as an empty ContactDetail element with no import action.
                    foreach (DataRow contactRow in dtContactDetail.Select("AccNo='" + StringHelper.ToSingleQuoteString(row[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "ContactDetail", "", XmlAction.NoAction, contactRow, myContactDetailExcludeColumn, myContactDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (dtBranch != null)
                {
                    foreach (DataRow branchRow in dtBranch.Select("AccNo='" + StringHelper.ToSingleQuoteString(row[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "BranchDetail", "", XmlAction.NoAction, branchRow, myBranchDetailExcludeColumn, myBranchDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the creditor element opened above, after all of its children.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Reads one XML document into a temporary DataSet whose tables are named after the XML
        /// elements, then copies those rows into the matching parse tables.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The parse tables are built only once per instance, so rows parsed by later calls
            // build up in the same tables.
            if (myParseDs.Tables.Count == 0) CreateParseTables();
            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            // When an incoming creditor has no InclusiveTax column, one is added whose default
            // value is the string "false".
            if (ds.Tables.Contains(DOCUMENTTYPE) && !ds.Tables[DOCUMENTTYPE].Columns.Contains("InclusiveTax"))
            {
                DataColumn newColumn = new DataColumn("InclusiveTax", typeof(string));
                newColumn.DefaultValue = "false"; //set False as default value for boolean column
                ds.Tables[DOCUMENTTYPE].Columns.Add(newColumn);
            }

            // A missing RoundingMethod column is added with a default of -1, so every row read
            // from this document gets -1.
            if (ds.Tables.Contains(DOCUMENTTYPE) && !ds.Tables[DOCUMENTTYPE].Columns.Contains("RoundingMethod"))
            {
                DataColumn newColumn = new DataColumn("RoundingMethod", typeof(int));
                newColumn.DefaultValue = -1; //set -1 as default value for roundingMethod
                ds.Tables[DOCUMENTTYPE].Columns.Add(newColumn);
            }

            // These added columns already exist when the creditor table is handed to
            // ConvertDataColumnToList and ParseXMLTable below.
            foreach (DataTable dataTable in ds.Tables)
            {
                List<string> filterList = new List<string>();
                // The account number of the first creditor row is the filter handed to
                // ParseXMLTable for ContactDetail and BranchDetail rows.
                filterList.Add(ds.Tables[DOCUMENTTYPE].Rows[0][XmlDocConverter_Creditor.FIRSTATTRIBUTE].ToString());

                switch (dataTable.TableName)
                {
                    case DOCUMENTTYPE:
                        // The provided-column list is rebuilt from this document's creditor
                        // columns before its rows are parsed.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dataTable);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dataTable, new List<string>());
                        break;
                    case "ContactDetail":
                        // Detail tables go to their parse tables only when those exist; otherwise
                        // the rows are dropped.
                        if (!myParseDs.Tables.Contains("contactDetail"))
                            break;
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["contactDetail"], dataTable, filterList);
                        break;
                    case "BranchDetail":
                        if (myParseDs.Tables.Contains("branchDetail"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["branchDetail"], dataTable, filterList);
                        break;
                }
            }
        }

        /// <summary>
        /// Saves the master rows first; for each master row it then deletes the related data or
        /// upserts its contact and branch rows.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> masterKeyList = new List<string>();
            List<string> updateColumnExcludeList = new List<string>();
            // With no progress callback, progress is simply not reported for detail rows.
            bool needToUpdateProgress = (saveProgress != null);

            string sql = @"SELECT * FROM Creditor";
            masterKeyList.Add(FIRSTATTRIBUTE);

            // Master rows are saved with AccNo as the key, the boolean and custom column rules and
            // the column list recorded by ParseXML.
            string errorMsg = XmlDocumentSaveData.SaveData(dbSetting, sql, DOCUMENTTYPE, ds.Tables["master"], masterKeyList,
                                                        updateColumnExcludeList, myMasterBooleanColumn, myMasterXMLProvidedColumns,
                                                        myMasterCustomColumnConverter, saveProgress, importCriteria);

            // Any error from the master save is logged and stops the method before any contact or
            // branch row is touched.
            if (errorMsg != "")
            {
                WriteErrorLog(errorMsg);
                return;
            }

            // ImportAction is compared with the Delete action name ignoring case, so "delete" and
            // "DELETE" both match.
            foreach (DataRow masterRow in ds.Tables["master"].Rows)
            {
                if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                {
                    // A deleted creditor has its Contact, Branch and GLMast rows removed by AccNo,
                    // and its detail rows in the DataSet are not processed.
                    myDBSetting.ExecuteNonQuery(@"DELETE FROM Contact WHERE AccNo=?", new object[] { masterRow[FIRSTATTRIBUTE] });
                    myDBSetting.ExecuteNonQuery(@"DELETE FROM Branch WHERE AccNo=?", new object[] { masterRow[FIRSTATTRIBUTE] });
                    myDBSetting.ExecuteNonQuery(@"DELETE FROM GLMast WHERE AccNo=?", new object[] { masterRow[FIRSTATTRIBUTE] });
                    continue;
                }

                if (ds.Tables.Contains("contactDetail"))
                {
                    // foreignKey0 is the column CreateParseTables adds to each detail table; rows
                    // whose value equals this creditor's AccNo belong to it.
                    foreach (DataRow row in ds.Tables["contactDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(masterRow[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        // Progress advances by 1 for each detail row, before the row is checked or
                        // saved.
                        if (needToUpdateProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

                        // Name is part of the key for Contact, so a row without one is logged and
                        // skipped.
                        if (row["Name"] == DBNull.Value)
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveContactInfo_NameCannotBeNull, masterRow[FIRSTATTRIBUTE].ToString()));
                            continue;
                        }

                        //check whether the specified contact exist
                        string insertUpdateSql = "";
                        bool isInsert = true;

                        // A null scalar means no contact with this AccNo and Name exists yet,
                        // which picks INSERT; otherwise the row is updated.
                        if (myDBSetting.ExecuteScalar(@"SELECT Name FROM Contact WHERE AccNo=? AND Name=?", new object[] { masterRow[FIRSTATTRIBUTE].ToString(), row["Name"].ToString() }) == null)
                        {
                            insertUpdateSql = @"INSERT INTO Contact(AccNo, Name, Department, DirectFax, DirectPhone, EmailAddress, IMAddress, IncludeInContactInfo, MobilePhone, Title, LastUpdate) " +
                                        "VALUES(?,?,?,?,?,?,?,?,?,?,?)";
                        }
                        else
                        {
                            insertUpdateSql = @"UPDATE Contact SET Department=?, DirectFax=?, DirectPhone=?, EmailAddress=?, IMAddress=?, IncludeInContactInfo=?, MobilePhone=?, Title=?, LastUpdate=? WHERE AccNo=? AND Name=?";
                            isInsert = false;
                        }

                        try
                        {
                            // The parameter order must match the question marks of the chosen
                            // statement: INSERT starts with the keys, while UPDATE puts them last
                            // for the WHERE clause. LastUpdate is given 0 in both.
                            if (isInsert)
                            {
                                // AccNo, Name, Department, DirectFax, DirectPhone, EmailAddress, IMAddress, IncludeInContactInfo, MobilePhone, Title, LastUpdate
                                myDBSetting.ExecuteNonQuery(insertUpdateSql, new object[] { masterRow[FIRSTATTRIBUTE].ToString(), 
                                                                                        row["Name"].ToString(), 
                                                                                        row["Department"].ToString(), 
                                                                                        row["DirectFax"].ToString(),
                                                                                        row["DirectPhone"].ToString(), 
                                                                                        row["EmailAddress"].ToString(),
                                                                                        row["IMAddress"].ToString(),
                                                                                        CYDETOR.Data.Convert.ToBoolean(row["IncludeInContactInfo"]),
                                                                                        row["MobilePhone"].ToString(),
                                                                                        row["Title"].ToString(), 
                                                                                        0 });
                            }
                            else
                            {
                                // Department, DirectFax, DirectPhone, EmailAddress, IMAddress, IncludeInContactInfo, MobilePhone, Title, LastUpdate, AccNo, Name
                                myDBSetting.ExecuteNonQuery(insertUpdateSql, new object[] { 
                                                                                        row["Department"].ToString(),
                                                                                        row["DirectFax"].ToString(),
                                                                                        row["DirectPhone"].ToString(),
                                                                                        row["EmailAddress"].ToString(),
                                                                                        row["IMAddress"].ToString(),
                                                                                        CYDETOR.Data.Convert.ToBoolean(row["IncludeInContactInfo"]),
                                                                                        row["MobilePhone"].ToString(),
                                                                                        row["Title"].ToString(),
                                                                                        0,
                                                                                        masterRow[FIRSTATTRIBUTE].ToString(),
                                                                                        row["Name"].ToString() });
                            }

                        }
                        catch (AppException e)
                        {
                            // Only an AppException is caught; the failure is logged with the stack
                            // trace when ShowStackTrack is set, and the next contact row is tried.
                            String stackTrace = "";
                            if (importCriteria.ShowStackTrack) stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, e.StackTrace);
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveContactInfo_Debtor, row["Name"].ToString(), masterRow[FIRSTATTRIBUTE].ToString(), e.Message, stackTrace));
                        }
                    }
                }

                if (ds.Tables.Contains("branchDetail"))
                {
                    foreach (DataRow row in ds.Tables["branchDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(masterRow[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        if (needToUpdateProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[FIRSTATTRIBUTE].ToString()), 1);

                        // BranchCode is part of the Branch key together with AccNo, so a branch
                        // row without one is logged and skipped.
                        if (row["BranchCode"] == DBNull.Value)
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveBranchInfo_BranchCodeCannotBeNull, masterRow[FIRSTATTRIBUTE].ToString()));
                            continue;
                        }

                        //check whether the specified branch exist
                        string insertUpdateSql = "";
                        bool isInsert = true;

                        // The same existence check as for contacts decides between INSERT and
                        // UPDATE, keyed on AccNo and BranchCode.
                        if (myDBSetting.ExecuteScalar(@"SELECT BranchCode FROM Branch WHERE AccNo=? AND BranchCode=?", new object[] { masterRow[FIRSTATTRIBUTE].ToString(), row["BranchCode"].ToString() }) == null)
                        {
                            insertUpdateSql = @"INSERT INTO Branch(AccNo, BranchCode, Address1, Address2, Address3, Address4, BranchName, Contact, Fax1, Fax2, Phone1, Phone2, PostCode, LastUpdate) " +
                                        "VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                        }
                        else
                        {
                            insertUpdateSql = @"UPDATE Branch SET Address1=?, Address2=?, Address3=?, Address4=?, BranchName=?, Contact=?, Fax1=?, Fax2=?, Phone1=?, Phone2=?, PostCode=?, LastUpdate=? WHERE AccNo=? AND BranchCode=?";
                            isInsert = false;
                        }

                        try
                        {
                            if (isInsert)
                            {
                                // AccNo, BranchCode, Address1, Address2, Address3, Address4, BranchName, Contact, Fax1, Fax2, Phone1, Phone2, PostCode, LastUpdate
                                myDBSetting.ExecuteNonQuery(insertUpdateSql, new object[] { 
                                                                        masterRow[FIRSTATTRIBUTE].ToString(),
                                                                        row["BranchCode"].ToString(),
                                                                        row["Address1"].ToString(),
                                                                        row["Address2"].ToString(),
                                                                        row["Address3"].ToString(),
                                                                        row["Address4"].ToString(),
                                                                        row["BranchName"].ToString(),
                                                                        row["Contact"].ToString(),
                                                                        row["Fax1"].ToString(),
                                                                        row["Fax2"].ToString(),
                                                                        row["Phone1"].ToString(),
                                                                        row["Phone2"].ToString(),
                                                                        row["PostCode"].ToString(),
                                                                        0});
                            }
                            else
                            {
                                // Address1, Address2, Address3, Address4, BranchName, Contact, Fax1, Fax2, Phone1, Phone2, PostCode, LastUpdate, AccNo, BranchCode 
                                myDBSetting.ExecuteNonQuery(insertUpdateSql, new object[] { 
                                                                                row["Address1"].ToString(),
                                                                                row["Address2"].ToString(),
                                                                                row["Address3"].ToString(),
                                                                                row["Address4"].ToString(),
                                                                                row["BranchName"].ToString(),
                                                                                row["Contact"].ToString(),
                                                                                row["Fax1"].ToString(),
                                                                                row["Fax2"].ToString(),
                                                                                row["Phone1"].ToString(),
                                                                                row["Phone2"].ToString(),
                                                                                row["PostCode"].ToString(),
                                                                                0,
                                                                                masterRow[FIRSTATTRIBUTE].ToString(),
                                                                                row["BranchCode"].ToString()});
                            }

                        }
                        catch (AppException e)
                        {
                            // A failed branch save is logged without a stack trace, and the loop
                            // moves on to the next branch row.
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveBranchInfo_Debtor, row["BranchCode"].ToString(), masterRow[FIRSTATTRIBUTE].ToString(), e.Message));
                        }
                    }
                }

                // A positive SleepTime pauses after each master row, including skipped and deleted
                // ones.
                if (importCriteria.SleepTime > 0) System.Threading.Thread.Sleep(importCriteria.SleepTime);
            }
        }

        // This function is call if the parseDS is empty
        private void CreateParseTables()
        {
            // "top 0" reads no rows, only the columns of each table, giving empty tables with the
            // database schema.
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM Creditor", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM Contact", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM Branch", false));

            // The tables are renamed by index, so the three Add calls above must stay in this
            // order.
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "contactDetail";
            myParseDs.Tables[2].TableName = "branchDetail";

            // Removes the excluded columns from the parse tables; for the master, FIRSTATTRIBUTE
            // is passed along with the list.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], XmlDocConverter_Creditor.FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myContactDetailExcludeColumn, myParseDs.Tables["contactDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myBranchDetailExcludeColumn, myParseDs.Tables["branchDetail"], "");

            // foreignKey0 links a parsed contact or branch row to its creditor; SaveData selects
            // detail rows by it.
            myParseDs.Tables["contactDetail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["branchDetail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Loads the Creditor, Contact and Branch rows for the given account numbers in one
        /// DataSet, using the table names the export methods look up.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            // All keys are joined into one string, passed as the single parameter that List2(?)
            // expands into the IN list.
            string filterString = StringHelper.ToList2String(keys);
            string masterSql = "SELECT * FROM Creditor WHERE AccNo IN (SELECT * FROM List2(?))";
            string contactDetailSql = "SELECT * FROM Contact WHERE AccNo IN(SELECT * FROM List2(?))";
            string branchDetailSql = "SELECT * FROM Branch WHERE AccNo IN(SELECT * FROM List2(?))";

            DataTable dtMaster = myDBSetting.GetDataTable(masterSql, false, new object[] { filterString });
            DataTable dtContactDetail = myDBSetting.GetDataTable(contactDetailSql, false, new object[] { filterString });
            DataTable dtBranch = myDBSetting.GetDataTable(branchDetailSql, false, new object[] { filterString, filterString });

            // These names are the ones WriteXML and LoadRelatedMasterDocument check with
            // Tables.Contains and index by.
            dtMaster.TableName = "master";
            dtContactDetail.TableName = "contactDetail";
            dtBranch.TableName = "branchDetail";

            if (dtMaster != null) ds.Tables.Add(dtMaster);
            if (dtContactDetail != null) ds.Tables.Add(dtContactDetail);
            if (dtBranch != null) ds.Tables.Add(dtBranch);

            return ds;
        }

        //To show the value on XML
        private String AgingOnToXML(object obj)
        {
            // Maps the stored code to export text: "I" gives "Invoice Date", "D" gives "Due Date",
            // and any other code gives an empty string. The match is case-sensitive.
            string val = "";
            if (obj.ToString() == "I")
                val = "Invoice Date";
            else if (obj.ToString() == "D")
                val = "Due Date";
            return val;
        }

        //To update the SQL 
        private object AgingOnFromXML(string str)
        {
            // The reverse mapping ignores case, so "due date" yields "D"; unknown text yields an
            // empty string.
            object obj = "";
            if (String.Compare(str, "Invoice Date", true) == 0)
                obj = "I";
            else if (String.Compare(str, "Due Date", true) == 0)
                obj = "D";
            return obj;
        }

        private string StatementTypeToXML(object obj)
        {
            // "O", "B" and "N" become "Open Item", "Balance Forward" and "No Statement"; any other
            // value exports as an empty string.
            string val = "";
            if (obj.ToString() == "O")
                val = "Open Item";
            else if (obj.ToString() == "B")
                val = "Balance Forward";
            else if (obj.ToString() == "N")
                val = "No Statement";
            return val;
        }

        private object StatementTypeFromXML(string str)
        {
            // Case-insensitive reverse of StatementTypeToXML, so "open item" gives "O";
            // unrecognised text gives an empty string.
            object obj = "";
            if (String.Compare(str, "Open Item", true) == 0)
                obj = "O";
            else if (String.Compare(str, "Balance Forward", true) == 0)
                obj = "B";
            else if (String.Compare(str, "No Statement", true) == 0)
                obj = "N";
            return obj;
        }
    }
}

/*
 * Moves Debtor records and their contact and branch rows between the database and XML. LoadData
 * fetches debtors by AccNo, together with their Contact and Branch rows, as tables "master",
 * "contactDetail" and "branchDetail". WriteXML nests each debtor's contacts and branches inside
 * its element, and LoadRelatedMasterDocument queues the codes the debtors refer to, such as
 * currency, area, tax type and users. On import, ParseXML fills the shared DS tables. SaveData
 * then saves the master rows through the generic saver and inserts or updates contacts and
 * branches row by row; when a row's action is Delete, it instead deletes them along with the
 * matching GLMast row. AgingOn and StatementType are stored as single letters and written to XML
 * as words.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_Debtor : TelmeMexXmlDocumentConverter
    {
        #region Variable

        public const string DOCUMENTTYPE = "Debtor";
        public const string FIRSTATTRIBUTE = "AccNo";
        /// <summary>
        /// Parse target kept across ParseXML calls. CreateParseTables adds master, contactDetail
        /// and branchDetail in that order, and rows accumulate in them.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private int myLayerOfMaster;
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        /// <summary>
        /// Exclude and boolean lists for each detail element. Branch rows drop AreaCode; contact
        /// rows drop no column.
        /// </summary>
        private List<string> myContactDetailExcludeColumn = new List<string>();
        private List<string> myContactDetailBooleanColumn = new List<string>();
        private List<string> myBranchDetailExcludeColumn = new List<string>();
        private List<string> myBranchDetailBooleanColumn = new List<string>();
        /// <summary>
        /// Per-column text mappings applied to master rows when writing and saving, so that an
        /// AgingOn value of "I" appears in XML as "Invoice Date".
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myMasterCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        #endregion

        #region Init

        public XmlDocConverter_Debtor()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // Master columns that are passed to the writer and saver as boolean columns.
            myMasterBooleanColumn.AddRange(new string[] { "HasBonusPoint", "IsGroupCompany", "IsActive", "InclusiveTax" });
            myContactDetailExcludeColumn.AddRange(new string[] {  });
            myContactDetailBooleanColumn.AddRange(new string[] { "IncludeInContactInfo" });
            myBranchDetailExcludeColumn.AddRange(new string[] { "AreaCode" });
            myBranchDetailBooleanColumn.AddRange(new string[] {  });
            // Each converter pairs a column name with its to-XML and from-XML functions from the
            // Tools region.
            myMasterCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { new XmlCustomDataTypeColumnConverter("AgingOn", new ToXMLDataTypeDelegate(AgingOnToXML), new FromXMLDataTypeDelegate(AgingOnFromXML)), new XmlCustomDataTypeColumnConverter("StatementType", new ToXMLDataTypeDelegate(StatementTypeToXML), new FromXMLDataTypeDelegate(StatementTypeFromXML)) });

            myParseDs = new DataSet();
            myLayerOfMaster = 4;
        }
        #endregion
        #region IXmlDocumentConverter Members
        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS { get { return myParseDs; } }

        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        public int LayerOfMaster { get { return myLayerOfMaster; } }

        /// <summary>
        /// Collects the codes of the records that the keyed debtors depend on and appends them to
        /// masterXmlDocInput by document type.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet masterRecord = LoadData(keys);
            if (!masterRecord.Tables.Contains("master")) { return; }
            DataTable masterDt = masterRecord.Tables["master"];
            // Taken without a check, relying on LoadData adding the branch table in the same call
            // as master.
            DataTable branchDt = masterRecord.Tables["branchDetail"];

            List<string> glMastAccNos = new List<string>();
            List<string> salesAgentAccNos = new List<string>();
            List<string> displayTermAccNos = new List<string>();
            List<string> currencies = new List<string>();
            List<string> areas = new List<string>();
            List<string> debtorTypes = new List<string>();
            List<string> priceCategories = new List<string>();
            List<string> taxTypes = new List<string>();
            List<string> postingAccountGroups = new List<string>();
            List<string> users = new List<string>();

            // Each list is kept free of duplicates with Contains. The debtor's own AccNo goes into
            // the GLMast list, and both the created and last-modified user IDs share the Users
            // list.
            foreach (DataRow dr in masterDt.Rows)
            {
                if (!glMastAccNos.Contains(dr[FIRSTATTRIBUTE].ToString()))
                { glMastAccNos.Add(dr[FIRSTATTRIBUTE].ToString()); }
                if (!salesAgentAccNos.Contains(dr["SalesAgent"].ToString()))
                { salesAgentAccNos.Add(dr["SalesAgent"].ToString()); }
                if (!displayTermAccNos.Contains(dr["DisplayTerm"].ToString()))
                { displayTermAccNos.Add(dr["DisplayTerm"].ToString()); }
                if (!currencies.Contains(dr["CurrencyCode"].ToString()))
                { currencies.Add(dr["CurrencyCode"].ToString()); }
                if (!areas.Contains(dr["AreaCode"].ToString()))
                { areas.Add(dr["AreaCode"].ToString()); }
                if (!debtorTypes.Contains(dr["DebtorType"].ToString()))
                { debtorTypes.Add(dr["DebtorType"].ToString()); }
                if (!priceCategories.Contains(dr["PriceCategory"].ToString()))
                { priceCategories.Add(dr["PriceCategory"].ToString()); }
                if (!taxTypes.Contains(dr["TaxType"].ToString()))
                { taxTypes.Add(dr["TaxType"].ToString()); }
                if (!postingAccountGroups.Contains(dr["AccountGroup"].ToString()))
                { postingAccountGroups.Add(dr["AccountGroup"].ToString()); }
                if (!users.Contains(dr["CreatedUserID"].ToString()))
                { users.Add(dr["CreatedUserID"].ToString()); }
                if (!users.Contains(dr["LastModifiedUserID"].ToString()))
                { users.Add(dr["LastModifiedUserID"].ToString()); }
            }
            // Branch rows carry their own AreaCode, so those codes are merged into the same area
            // list.
            foreach (DataRow dr in branchDt.Rows)
            {
                if (!areas.Contains(dr["AreaCode"].ToString()))
                { areas.Add(dr["AreaCode"].ToString()); }
            }

            // One call per referenced document type; the last argument names the document type the
            // codes belong to.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(glMastAccNos, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgentAccNos, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(displayTermAccNos, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencies, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(areas, ref masterXmlDocInput, "Area");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorTypes, ref masterXmlDocInput, "DebtorType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(priceCategories, ref masterXmlDocInput, "PriceCategory");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxTypes, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(postingAccountGroups, ref masterXmlDocInput, "PostingAccountGroup");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(users, ref masterXmlDocInput, "Users");
        }

        /// <summary>
        /// Writes one Debtor element per master row and closes it only after its ContactDetail and
        /// BranchDetail children are written inside it.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet masterRecord = LoadData(keys);
            if (!masterRecord.Tables.Contains("master")) { return; }
            DataTable masterDt = masterRecord.Tables["master"];
            DataTable contactDetailDt = masterRecord.Tables["contactDetail"];
            DataTable branchDetailDt = masterRecord.Tables["branchDetail"];
            foreach (DataRow dr in masterDt.Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, myMasterCustomColumnConverter);
                if (contactDetailDt != null)
                {
                    // Selects the contacts whose AccNo equals this debtor's; the key goes through
                    // ToSingleQuoteString before it is placed in the quoted filter. Child elements
                    // carry no key attribute and use XmlAction.NoAction.
                    foreach (DataRow ctr in contactDetailDt.Select("AccNo='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "ContactDetail", "", XmlAction.NoAction, ctr, myContactDetailExcludeColumn, myContactDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (branchDetailDt != null)
                {
                    foreach (DataRow bd in branchDetailDt.Select("AccNo='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "BranchDetail", "", XmlAction.NoAction, bd, myBranchDetailExcludeColumn, myBranchDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the Debtor element opened above, after all its children.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, System.Xml.XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The schema is built on the first call, just after myDBSetting is set. Later calls
            // add rows to the same tables.
            if (myParseDs.Tables.Count == 0)
            { CreateParseTables(); }

            DataSet docDs = new DataSet();
            docDs.ReadXml(reader);

            if (docDs.Tables.Contains(DOCUMENTTYPE))
            {
                // When an incoming Debtor table has no InclusiveTax column, a string column
                // defaulting to "false" is added so each row has a value before parsing.
                if (!docDs.Tables[DOCUMENTTYPE].Columns.Contains("InclusiveTax"))
                {
                    DataColumn dc = new DataColumn("InclusiveTax", System.Type.GetType("System.String"));
                    dc.DefaultValue = "false";
                    docDs.Tables[DOCUMENTTYPE].Columns.Add(dc);
                }
            }

            if (docDs.Tables.Contains(DOCUMENTTYPE))
            {
                // A missing RoundingMethod likewise becomes an Int32 column defaulting to -1.
                if (!docDs.Tables[DOCUMENTTYPE].Columns.Contains("RoundingMethod"))
                {
                    DataColumn dc = new DataColumn("RoundingMethod", System.Type.GetType("System.Int32"));
                    dc.DefaultValue = -1;
                    docDs.Tables[DOCUMENTTYPE].Columns.Add(dc);
                }
            }


            foreach (DataTable dt in docDs.Tables)
            {
                List<string> foreignKey = new List<string>(); //給子單查詢用的
                // The key is read from the first Debtor row of the document, so every
                // ContactDetail and BranchDetail row in it is tagged with that one AccNo. This
                // needs a Debtor table with at least one row.
                foreignKey.Add(docDs.Tables[DOCUMENTTYPE].Rows[0][FIRSTATTRIBUTE].ToString());
                string type = dt.TableName;
                switch (type)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns the XML supplied; SaveData passes this list
                        // on.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (myParseDs.Tables.Contains("master"))
                        { XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>()); }
                        break;
                    case "ContactDetail":
                        if (myParseDs.Tables.Contains("contactDetail"))
                        { XmlDocumentParser.ParseXMLTable(myParseDs.Tables["contactDetail"], dt, foreignKey); }
                        break;
                    case "BranchDetail":
                        if (myParseDs.Tables.Contains("branchDetail"))
                        { XmlDocumentParser.ParseXMLTable(myParseDs.Tables["branchDetail"], dt, foreignKey); }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Master rows are saved first. The detail work below runs through myDBSetting, so
        /// ParseXML, WriteXML or LoadRelatedMasterDocument must already have set it on this
        /// instance.
        /// </summary>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> excludeColumn = new List<string>();
            List<string> booleanColumn = new List<string>();

            // Progress reporting is optional; a null delegate is never called.
            bool showprogress = (saveProgress != null);
            string lookupQuery = "SELECT * FROM Debtor";

            excludeColumn.Add(FIRSTATTRIBUTE);
            string errorresult = XmlDocumentSaveData.SaveData(dbSetting, lookupQuery, DOCUMENTTYPE, ds.Tables["master"], excludeColumn, booleanColumn, myMasterBooleanColumn, myMasterXMLProvidedColumns, myMasterCustomColumnConverter, saveProgress, importCriteria);

            // Any master save error ends the method, so no contacts, branches or deletions are
            // processed.
            if (errorresult != "")
            {
                WriteErrorLog(errorresult);
                return;
            }

            foreach (DataRow dr in ds.Tables["master"].Rows)
            {
                // ImportAction is compared without case against the name of XmlAction.Delete, so
                // "delete" also matches.
                if (String.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                {
                    // Removes the debtor's contacts, its branches and the GLMast row with the same
                    // AccNo. No detail rows are saved for a deleted debtor, and no sleep follows.
                    myDBSetting.ExecuteNonQuery("DELETE FROM Contact WHERE AccNo=?", dr[FIRSTATTRIBUTE]);
                    myDBSetting.ExecuteNonQuery("DELETE FROM Branch WHERE AccNo=?", dr[FIRSTATTRIBUTE]);
                    myDBSetting.ExecuteNonQuery("DELETE FROM GLMast WHERE AccNo=?", dr[FIRSTATTRIBUTE]);
                }
                else
                {
                    if (ds.Tables.Contains("contactDetail"))
                    {
                        DataTable dt = ds.Tables["contactDetail"];
                        // Detail rows are matched to this debtor by the foreignKey0 value set
                        // during parsing.
                        foreach (DataRow detaildr in dt.Select("foreignKey0='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                        {
                            if (showprogress)
                            { saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1); }

                            // A contact without a Name is logged and skipped, because Name is half
                            // of the key used to find an existing row.
                            if (detaildr["Name"] == System.DBNull.Value)
                            {
                                WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveContactInfo_NameCannotBeNull, dr[FIRSTATTRIBUTE].ToString()));
                            }
                            else
                            {

                                string query = "";
                                bool addtodatabase = true;
                                // A null scalar means no Contact row exists for this AccNo and
                                // Name, so the row is inserted; otherwise the existing row is
                                // updated.
                                if (myDBSetting.ExecuteScalar("SELECT Name FROM Contact WHERE AccNo=? AND Name=?", dr[FIRSTATTRIBUTE].ToString(), detaildr["Name"].ToString()) == null)
                                {
                                    query = "INSERT INTO Contact(AccNo, Name, Department, DirectFax, DirectPhone, EmailAddress, IMAddress, IncludeInContactInfo, MobilePhone, Title, LastUpdate) VALUES(?,?,?,?,?,?,?,?,?,?,?)";
                                }
                                else
                                {
                                    query = "UPDATE Contact SET Department=?, DirectFax=?, DirectPhone=?, EmailAddress=?, IMAddress=?, IncludeInContactInfo=?, MobilePhone=?, Title=?, LastUpdate=? WHERE AccNo=? AND Name=?";
                                    addtodatabase = false;
                                }

                                try
                                {

                                    if (addtodatabase)
                                    {
                                        // Values bind to the ? placeholders by position: 11 values
                                        // in the insert's column order, with IncludeInContactInfo
                                        // converted to bool and 0 for LastUpdate.
                                        myDBSetting.ExecuteNonQuery(query, dr[FIRSTATTRIBUTE].ToString(), detaildr["Name"].ToString(), detaildr["Department"].ToString(), detaildr["DirectFax"].ToString(), detaildr["DirectPhone"].ToString(), detaildr["EmailAddress"].ToString(), detaildr["IMAddress"].ToString(), CYDETOR.Data.Convert.ToBoolean(detaildr["IncludeInContactInfo"]), detaildr["MobilePhone"].ToString(), detaildr["Title"].ToString(), 0);
                                    }
                                    else
                                    {
                                        // The update's order differs: the nine SET values come
                                        // first, then AccNo and Name for the WHERE clause.
                                        myDBSetting.ExecuteNonQuery(query, detaildr["Department"].ToString(), detaildr["DirectFax"].ToString(), detaildr["DirectPhone"].ToString(), detaildr["EmailAddress"].ToString(), detaildr["IMAddress"].ToString(), CYDETOR.Data.Convert.ToBoolean(detaildr["IncludeInContactInfo"]), detaildr["MobilePhone"].ToString(), detaildr["Title"].ToString(), 0, dr[FIRSTATTRIBUTE].ToString(), detaildr["Name"].ToString());
                                    }
                                }
                                catch (CYDETOR.Application.AppException ex)
                                {
                                    // Only AppException is caught; the error is logged for this
                                    // contact and the loop goes on. The stack trace is included
                                    // only when importCriteria.ShowStackTrack is set.
                                    string stacktrack = "";
                                    if (importCriteria.ShowStackTrack)
                                    {
                                        stacktrack = CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                                    }
                                    WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveContactInfo_Debtor, detaildr["Name"].ToString(), dr[FIRSTATTRIBUTE].ToString(), ex.Message, stacktrack));
                                }
                            }
                        }
                    }

                    if (ds.Tables.Contains("branchDetail"))
                    {
                        DataTable dt = ds.Tables["branchDetail"];
                        foreach (DataRow detaildr in dt.Select("foreignKey0='" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                        {
                            if (showprogress)
                            { saveProgress(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1); }

                            // A branch without a BranchCode is logged and skipped, since
                            // BranchCode keys the lookup.
                            if (detaildr["BranchCode"] == System.DBNull.Value)
                            {
                                WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveBranchInfo_BranchCodeCannotBeNull, dr[FIRSTATTRIBUTE].ToString()));
                            }
                            else
                            {
                                // Same insert-or-update choice as for contacts, keyed by AccNo and
                                // BranchCode.
                                string query = "";
                                bool addtodatabase = true;
                                //開始比對資料庫
                                if (myDBSetting.ExecuteScalar("SELECT BranchCode FROM Branch WHERE AccNo=? AND BranchCode=?", dr[FIRSTATTRIBUTE].ToString(), detaildr["BranchCode"].ToString()) == null)
                                {
                                    query = "INSERT INTO Branch(AccNo, BranchCode, Address1, Address2, Address3, Address4, BranchName, Contact, Fax1, Fax2, Phone1, Phone2, PostCode, LastUpdate) VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                                }
                                else
                                {
                                    query = "UPDATE Branch SET Address1=?, Address2=?, Address3=?, Address4=?, BranchName=?, Contact=?, Fax1=?, Fax2=?, Phone1=?, Phone2=?, PostCode=?, LastUpdate=? WHERE AccNo=? AND BranchCode=?";
                                    addtodatabase = false;
                                }
                                try
                                {
                                    if (addtodatabase)
                                    {
                                        // Fourteen positional values for the insert: AccNo,
                                        // BranchCode, eleven text fields and 0 for LastUpdate.
                                        myDBSetting.ExecuteNonQuery(query, dr[FIRSTATTRIBUTE].ToString(), detaildr["BranchCode"].ToString(), detaildr["Address1"].ToString(), detaildr["Address2"].ToString(), detaildr["Address3"].ToString(), detaildr["Address4"].ToString(), detaildr["BranchName"].ToString(), detaildr["Contact"].ToString(), detaildr["Fax1"].ToString(), detaildr["Fax2"].ToString(), detaildr["Phone1"].ToString(), detaildr["Phone2"].ToString(), detaildr["PostCode"].ToString(), 0);
                                    }
                                    else
                                    {
                                        // Twelve SET values, then AccNo and BranchCode for the
                                        // WHERE clause.
                                        myDBSetting.ExecuteNonQuery(query, detaildr["Address1"].ToString(), detaildr["Address2"].ToString(), detaildr["Address3"].ToString(), detaildr["Address4"].ToString(), detaildr["BranchName"].ToString(), detaildr["Contact"].ToString(), detaildr["Fax1"].ToString(), detaildr["Fax2"].ToString(), detaildr["Phone1"].ToString(), detaildr["Phone2"].ToString(), detaildr["PostCode"].ToString(), 0, dr[FIRSTATTRIBUTE].ToString(), detaildr["BranchCode"].ToString());
                                    }
                                }
                                catch (CYDETOR.Application.AppException ex)
                                {
                                    // Logged for this branch only; the loop goes on with the next
                                    // detail row.
                                    WriteErrorLog(CYDETOR.Localization.Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveBranchInfo_Debtor, detaildr["BranchCode"].ToString(), dr[FIRSTATTRIBUTE].ToString(), ex.Message));
                                }
                            }
                        }
                    }
                    
                    // Optional pause after each debtor that is not deleted, in the milliseconds
                    // Thread.Sleep takes.
                    if (importCriteria.SleepTime > 0)
                    { System.Threading.Thread.Sleep(importCriteria.SleepTime); }
                }
            }
        }

        #endregion

        #region Tools

        private void CreateParseTables()
        {
            // TOP 0 queries give the three tables' columns without rows. The renames by index
            // below depend on this order of adds.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Debtor", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Contact", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Branch", false));
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "contactDetail";
            myParseDs.Tables[2].TableName = "branchDetail";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myContactDetailExcludeColumn, myParseDs.Tables["contactDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myBranchDetailExcludeColumn, myParseDs.Tables["branchDetail"], "");

            // foreignKey0 is the column SaveData filters on to find each debtor's detail rows.
            myParseDs.Tables["contactDetail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["branchDetail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            // All keys become one string passed to List2, so the three queries select the same set
            // of AccNo values.
            string key = CYDETOR.Misc.StringHelper.ToList2String(keys);
            string masterQuery = "SELECT * FROM Debtor WHERE AccNo IN (SELECT * FROM List2(?))";
            string detailQuery = "SELECT * FROM Contact WHERE AccNo IN(SELECT * FROM List2(?))";
            string detail2Query = "SELECT * FROM Branch WHERE AccNo IN(SELECT * FROM List2(?))";

            DataTable masterDt = myDBSetting.GetDataTable(masterQuery, false, key);
            DataTable detailDt = myDBSetting.GetDataTable(detailQuery, false, key);
            DataTable detail2Dt = myDBSetting.GetDataTable(detail2Query, false, key, key);

            masterDt.TableName = "master";
            detailDt.TableName = "contactDetail";
            detail2Dt.TableName = "branchDetail";

            if (masterDt != null) { ds.Tables.Add(masterDt); }
            if (detailDt != null) { ds.Tables.Add(detailDt); }
            if (detail2Dt != null) { ds.Tables.Add(detail2Dt); }

            return ds;
        }

        /// <summary>
        /// Maps a stored code to XML text: "I" becomes "Invoice Date" and "D" becomes "Due Date";
        /// any other value gives an empty string.
        /// </summary>
        private string AgingOnToXML(object obj)
        {
            string str = "";
            if (obj.ToString() == "I")
            {
                str = "Invoice Date";
            }
            else if (obj.ToString() == "D")
            {
                str = "Due Date";
            }
            return str;
        }

        /// <summary>
        /// Reverse mapping, ignoring case: "due date" yields "D", and unrecognised text yields an
        /// empty string.
        /// </summary>
        private object AgingOnFromXML(string str)
        {
            object obj = "";
            if (String.Compare(str, "Invoice Date", true) == 0)
            {
                obj = "I";
            }
            else if (String.Compare(str, "Due Date", true) == 0)
            {
                obj = "D";
            }
            return obj;
        }

        /// <summary>
        /// "O", "B" and "N" become "Open Item", "Balance Forward" and "No Statement"; anything else
        /// becomes an empty string.
        /// </summary>
        private string StatementTypeToXML(object obj)
        {
            string str = "";
            if (obj.ToString() == "O")
            {
                str = "Open Item";
            }
            else if (obj.ToString() == "B")
            {
                str = "Balance Forward";
            }
            else if (obj.ToString() == "N")
            {
                str = "No Statement";
            }
            return str;
        }

        /// <summary>
        /// Reverse of StatementTypeToXML, ignoring case: "OPEN ITEM" gives "O", and unknown text
        /// gives an empty string.
        /// </summary>
        private object StatementTypeFromXML(string str)
        {
            object obj = "";
            if (String.Compare(str, "Open Item", true) == 0)
            {
                obj = "O";
            }
            else if (String.Compare(str, "Balance Forward", true) == 0)
            {
                obj = "B";
            }
            else if (String.Compare(str, "No Statement", true) == 0)
            {
                obj = "N";
            }
            return obj;
        }
        #endregion
    }
}

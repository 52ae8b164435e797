/*
 * Moves item serial numbers between the ItemSerialNo and ItemSerialNoDtl tables and XML, for both
 * export and import. On export, LoadData reads both tables in full and keeps only the rows inside
 * the requested serial ranges. WriteXML then writes each master row as an ItemSerialNo element
 * with its matching per-location Detail children, and LoadRelatedMasterDocument queues the
 * locations those details reference as Location documents. On import, ParseXML adds each XML
 * fragment to the shared myParseDs, whose master and detail tables are built on first use.
 * SaveData writes the master rows through the shared saver, then inserts, updates or deletes
 * detail rows one at a time. WriteXML, ParseXML and LoadRelatedMasterDocument store their
 * DBSetting in myDBSetting, which LoadData, CreateParseTables and the detail step of SaveData
 * read.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;

using CYDETOR.TelroNex.ImportExport.ImportData;
#endregion

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    /// <summary>
    /// XmlDocConverter for Item Serial No.
    /// </summary>
    public class XmlDocConverter_ItemSerialNo : TelmeMexXmlDocumentConverter
    {
        #region Public Constant Variables
        /// <summary>
        /// Serves as the XML element name for each serial-number record, as the table name ReadXml
        /// gives that element when parsing, and as the document label handed to the shared saver.
        /// </summary>
        public const string DOCUMENTTYPE = "ItemSerialNo";
        /// <summary>
        /// Passed to WriteStartElement as the first-attribute name and placed in the master exclude
        /// list. Together with SerialNumber it identifies a record in every filter and key list in
        /// this class.
        /// </summary>
        public const string FIRSTATTRIBUTE = "ItemCode";
        #endregion

        #region Private Variables
        /// <summary>
        /// Master columns kept out of the ordinary column output and the parse table. It holds only
        /// ItemCode, which is passed separately.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Columns that actually appeared in parsed XML. ParseXML fills it from each ItemSerialNo
        /// table and SaveData passes it to the shared saver. Because it is a field, it carries over
        /// between ParseXML calls on the same instance.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Both detail lists stay empty, so every ItemSerialNoDtl column is written and kept, and
        /// no detail column is treated as boolean.
        /// </summary>
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        #endregion

        #region Public Properties
        public string DocumentType { get { return DOCUMENTTYPE; } }
        /// <summary>
        /// Exposes the parse DataSet that ParseXML fills, with its tables named master and detail.
        /// </summary>
        public DataSet DS { get { return myParseDs; } }
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }
        public int LayerOfMaster { get { return myLayerOfMaster; } }
        #endregion

        #region Private Variables
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private int myLayerOfMaster;
        #endregion

        #region Constructor
        public XmlDocConverter_ItemSerialNo()
        {
            #region Set Up Master Columns of DataSet
            myMasterExcludeColumn.AddRange(new string[] {
                FIRSTATTRIBUTE
            });
            #endregion

            #region Set Up Master Boolean columns of DataSet
            myMasterBooleanColumn.AddRange(new string[] { });
            #endregion

            #region Set Up Detail Columns of DataSet
            myDetailExcludeColumn.AddRange(new string[] { });
            #endregion

            #region Set Up Detail Boolean columns of DataSet
            myDetailBooleanColumn.AddRange(new string[] { });
            #endregion

            myParseDs = new DataSet();
            // Serial numbers use layer 5. The Location converter uses 4, and the ItemType and
            // JournalType converters never assign theirs, so they stay at 0.
            myLayerOfMaster = 5;
        }
        #endregion

        #region IXmlDocumentConverter Members
        /// <summary>
        /// Load Related Master Document
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        /// <param name="masterXmlDocInput">Reference of all Master Related Document XMLInput</param>
        /// <param name="keys">Key Values</param>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            // Stored first because LoadData queries through myDBSetting.
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // LoadData returns a DataSet with no tables when no keys are given, so in that case
            // nothing is queued.
            if (!ds.Tables.Contains("master"))
                return;
            DataTable dt = ds.Tables["master"];
            DataTable dtDetail = ds.Tables["detail"];

            List<string> codeTable = new List<string>();
            // Collects each distinct Location found in the kept detail rows. For example, detail
            // rows at A, B, A give the list [A, B], which is then registered under the Location
            // document type.
            foreach (DataRow rowDetail in dtDetail.Rows)
            {
                if (!codeTable.Contains(rowDetail["Location"].ToString()))
                    codeTable.Add(rowDetail["Location"].ToString());
            }
            XmlDocumentWriter.AddToMasterXmlDocumentInput(codeTable, ref masterXmlDocInput, "Location");
        }

        /// <summary>
        /// Write XML element with keys
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        /// <param name="xmlWriter">XmlWriter</param>
        /// <param name="xmlAction">XML Action</param>
        /// <param name="masterXmlDocInput">Reference of all Master Related Document XMLInput</param>
        /// <param name="keys">Key Values</param>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // No master table means there were no keys, so nothing is written.
            if (!ds.Tables.Contains("master"))
                return;
            DataTable dt = ds.Tables["master"];
            // The name "Detail" is used here while LoadData names the table "detail".
            // DataTableCollection falls back to a case-insensitive match when there is no exact
            // one, so this lookup finds that table.
            DataTable dtDetail = ds.Tables["Detail"];

            foreach (DataRow row in dt.Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                DataRow[] rowDetails;
                // When no detail table is found, master elements are written without children.
                if (dtDetail != null)
                {
                    // Picks the detail rows of this exact item and serial number. Both values pass
                    // through StringHelper.ToSingleQuoteString before being placed inside the
                    // quoted filter literals.
                    rowDetails = dtDetail.Select("ItemCode='" + StringHelper.ToSingleQuoteString(row[FIRSTATTRIBUTE].ToString()) + "' AND SerialNumber='" + StringHelper.ToSingleQuoteString(row["SerialNumber"].ToString()) + "'");
                    foreach (DataRow rowDetail in rowDetails)
                    {
                        // Each detail row becomes a Detail element with no action and no first
                        // attribute. It is closed right away, so it sits nested inside the
                        // still-open master element.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, rowDetail, myDetailExcludeColumn, myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // The master element is closed only after its Detail children, which keeps them
                // nested in it.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Parse XML
        /// </summary>
        /// <param name="xmlCreator">XmlCreator for checking XMLWriteAction</param>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // The parse tables are built once, on the first call, and reused, so rows from every
            // parsed fragment pile up in myParseDs. myDBSetting must already be set because
            // CreateParseTables queries the database.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            // ReadXml infers tables from element names, so a fragment yields an ItemSerialNo table
            // and, when present, a Detail table.
            ds.ReadXml(reader);

            foreach (DataTable table in ds.Tables)
            {
                List<string> keyList = new List<string>();
                // ItemCode and SerialNumber are read from the first ItemSerialNo row and used as
                // parent keys for the Detail rows. Their order matches foreignKey0 and
                // foreignKey1, which SaveData filters on. A fragment is therefore expected to hold
                // a single serial-number record.
                keyList.AddRange(new string[] { ds.Tables[DOCUMENTTYPE].Rows[0][FIRSTATTRIBUTE].ToString(), ds.Tables[DOCUMENTTYPE].Rows[0]["SerialNumber"].ToString() });


                switch (table.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns the XML supplied before the rows are merged
                        // in.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);
                        if (myParseDs.Tables.Contains("master"))
                        {
                            // Master rows carry no parent keys, so an empty list is passed.
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        }
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, keyList);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Save Data to Database after parse for XMLFile
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        /// <param name="ds">DataSet which to Save</param>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            #region Save Master
            List<string> keyColumns = new List<string>();
            List<string> insertKeyColumns = new List<string>();
            // Progress reporting is optional in the detail loop. WriteErrorLog is called without a
            // null check, so the caller must supply it.
            bool enableProgress = saveProgress != null;

            string tableName = "ItemSerialNo";
            // The master key is the pair SerialNumber plus ItemCode. insertKeyColumns stays empty.
            keyColumns.Add("SerialNumber");
            keyColumns.Add(FIRSTATTRIBUTE);
            string message = XmlDocumentSaveData.SaveData(dbSetting, "SELECT * FROM " + tableName, DOCUMENTTYPE, ds.Tables["master"], keyColumns, insertKeyColumns, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);

            // A non-empty message from the master save is logged, and the whole detail step is
            // skipped.
            if (message != "")
            {
                WriteErrorLog(message);
                return;
            }
            #endregion

            #region Save Detail
            // Detail rows are handled per master row, after all master rows have been saved.
            foreach (DataRow row in ds.Tables["master"].Rows)
            {
                // ImportAction is compared case-insensitively with the name of the Delete action.
                // For a deleted serial number, all of its ItemSerialNoDtl rows are removed and no
                // parsed detail is applied. These statements run through myDBSetting, the setting
                // stored by the last ParseXML, WriteXML or LoadRelatedMasterDocument call, not
                // through the dbSetting argument.
                if (String.Compare(row["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                {
                    myDBSetting.ExecuteNonQuery("DELETE FROM ItemSerialNoDtl WHERE ItemCode=? AND SerialNumber=?", new object[]{row[FIRSTATTRIBUTE], row["SerialNumber"]});
                    continue;
                }

                if (ds.Tables.Contains("detail"))
                {
                    // Matches parsed detail rows to this master row through foreignKey0 (ItemCode)
                    // and foreignKey1 (SerialNumber).
                    DataRow[] rowsDetail = ds.Tables["detail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(row[FIRSTATTRIBUTE].ToString()) + "' AND foreignKey1='" + StringHelper.ToSingleQuoteString(row["SerialNumber"].ToString()) + "'");
                    foreach (DataRow rowDetail in rowsDetail)
                    {
                        if (enableProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, "ItemSerialNoDtl", row[FIRSTATTRIBUTE].ToString()), 1);

                        string sqlInsert = "";
                        bool isInsert = true;
                        // Works as an upsert keyed on ItemCode, SerialNumber and Location. If no
                        // row is found, the detail row is inserted; otherwise only Qty, CsgnQty
                        // and Cost are updated.
                        if (myDBSetting.ExecuteScalar("SELECT ItemCode FROM ItemSerialNoDtl WHERE ItemCode=? AND SerialNumber=? AND Location=?", new object[] { rowDetail[FIRSTATTRIBUTE].ToString(), rowDetail["SerialNumber"].ToString(), rowDetail["Location"] }) == null)
                            sqlInsert = "INSERT INTO ItemSerialNoDtl(SerialNumber, ItemCode, Location, Qty, CsgnQty, Cost) VALUES(?,?,?,?,?,?)";
                        else
                        {
                            sqlInsert = "UPDATE ItemSerialNoDtl SET Qty=?, CsgnQty=?, Cost=? WHERE ItemCode=? AND SerialNumber=? AND Location=?";
                            isInsert = false;
                        }
                        try
                        {
                            // Parameters are positional, so each array must follow the order of
                            // the ? marks in its statement. The insert array starts with
                            // SerialNumber, and the update array ends with the three key columns.
                            if (isInsert)
                                myDBSetting.ExecuteNonQuery(sqlInsert, new object[] { rowDetail["SerialNumber"], rowDetail[FIRSTATTRIBUTE], rowDetail["Location"], rowDetail["Qty"], rowDetail["CsgnQty"], rowDetail["Cost"] });
                            else
                                myDBSetting.ExecuteNonQuery(sqlInsert, new object[] { rowDetail["Qty"], rowDetail["CsgnQty"], rowDetail["Cost"], rowDetail[FIRSTATTRIBUTE], rowDetail["SerialNumber"], rowDetail["Location"] });
                        }
                        catch (AppException e)
                        {
                            #region AppException
                            // An AppException on one detail row is logged with its item, serial
                            // number and location, and the loop goes on to the next row. Other
                            // exception types are not caught here.
                            string stackTraceMessage = "";
                            if (importCriteria.ShowStackTrack)
                                stackTraceMessage = Localizer.GetString(ImportExportStringId.Code_StackTrack, e.StackTrace);
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveSerialNoDetail, rowDetail[FIRSTATTRIBUTE].ToString(), rowDetail["SerialNumber"].ToString(), rowDetail["Location"].ToString(), e.Message, stackTraceMessage));
                            #endregion
                        }
                    }
                }

                // Optional pause after each master row, given in milliseconds as Thread.Sleep
                // expects.
                if (importCriteria.SleepTime > 0)
                {
                    System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
            }
            #endregion
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Create Empty Parse Tables
        /// </summary>
        private void CreateParseTables()
        {
            #region myParseDs.Master
            // SELECT top 0 returns no rows, giving an empty table with the database schema to
            // parse into.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemSerialNo", false));
            myParseDs.Tables[0].TableName = "master";
            // Applies the master exclude list to this schema copy, passing ItemCode as the
            // first-attribute name.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            #endregion

            #region myParseDs.Details
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemSerialNoDtl", false));
            myParseDs.Tables[1].TableName = "detail";
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            // These extra columns hold each detail row's parent ItemCode and SerialNumber, which
            // SaveData matches on.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey1"));
            #endregion
        }

        /// <summary>
        /// Load Data To DataSet
        /// </summary>
        /// <param name="keys">Keys</param>
        /// <returns>DataSet</returns>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            List<string> arrKeyList = new List<string>();

            // Duplicate keys are dropped so the same range is not processed twice. With no keys at
            // all, the method returns an empty DataSet with no tables.
            foreach (string key in keys)
            {
                if (!arrKeyList.Contains(key))
                    arrKeyList.Add(key);
            }
            keys = arrKeyList.ToArray();

            if (keys.Length > 0)
            {
                string sql = "SELECT * FROM ItemSerialNo";
                string sqlDetail = "SELECT * FROM ItemSerialNoDtl";

                // Both tables are read in full here and filtered in memory below.
                DataTable tableMaster = myDBSetting.GetDataTable(sql, false);
                DataTable tableDetail = myDBSetting.GetDataTable(sqlDetail, false);

                if (tableMaster != null)
                {
                    // A temporary Needed flag marks rows that fall inside any requested range.
                    // Rows that are never marked keep null.
                    tableMaster.Columns.Add("Needed", typeof(bool));
                    tableDetail.Columns.Add("Needed", typeof(bool));
                    string[] keyValue;
                    foreach (string key in keys)
                    {
                        // Each key is split on "-:-" into lower serial, upper serial and item
                        // code. For example, "S001-:-S010-:-ITEM1" keeps the ITEM1 rows whose
                        // SerialNumber lies between S001 and S010 inclusive. Keys with fewer than
                        // three parts are ignored.
                        keyValue = key.Split(new string[] { "-:-" }, StringSplitOptions.None);
                        if (keyValue.Length >= 3)
                        {
                            DataRow[] rows = tableMaster.Select("SerialNumber>='" + StringHelper.ToSingleQuoteString(keyValue[0].ToString()) + "' AND SerialNumber<='" + StringHelper.ToSingleQuoteString(keyValue[1].ToString()) + "' AND ItemCode='" + StringHelper.ToSingleQuoteString(keyValue[2].ToString()) + "'");//Use key to filter
                            foreach (DataRow row in rows)
                            {
                                row["Needed"] = true;
                            }
                            DataRow[] rowsDetail = tableDetail.Select("SerialNumber>='" + StringHelper.ToSingleQuoteString(keyValue[0].ToString()) + "' AND SerialNumber<='" + StringHelper.ToSingleQuoteString(keyValue[1].ToString()) + "' AND ItemCode='" + StringHelper.ToSingleQuoteString(keyValue[2].ToString()) + "'");//Use key to filter
                            foreach (DataRow rowDetail in rowsDetail)
                            {
                                rowDetail["Needed"] = true;
                            }
                        }
                    }

                    // Rows flagged false or never flagged are deleted, and AcceptChanges then
                    // removes them from the table, leaving only the requested rows.
                    DataRow[] unneededRows = tableMaster.Select("Needed=false OR Needed IS NULL");
                    foreach (DataRow unneededRow in unneededRows)
                    {
                        unneededRow.Delete();
                    }
                    tableMaster.AcceptChanges();
                    ds.Tables.Add(tableMaster);
                    ds.Tables[0].TableName = "master";
                    
                    unneededRows = tableDetail.Select("Needed=false OR Needed IS NULL");
                    foreach (DataRow unneededRow in unneededRows)
                    {
                        unneededRow.Delete();
                    }
                    tableDetail.AcceptChanges();
                    tableDetail.TableName = "detail";
                    ds.Tables.Add(tableDetail);
                }
            }
            return ds;
        }
        #endregion
    }
}

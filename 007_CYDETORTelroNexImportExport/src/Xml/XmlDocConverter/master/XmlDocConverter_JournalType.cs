/*
 * Converts journal type records between the Journal table and XML, writing EntryType as a readable
 * label instead of its stored number. WriteXML loads rows for the requested JournalType codes and
 * writes one Journal element per row. It uses myMasterCustomColumnConverter, so EntryType goes out
 * through EntryTypeToXML. SaveData passes the same converter, so labels come back in through
 * EntryTypeFromXML. ParseXML adds parsed Journal elements to the master table of myParseDs, which
 * is built from the database schema on first use. No related master documents are registered, and
 * LayerOfMaster stays 0.
 */
#region Using
using System;
using System.Collections.Generic;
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
    /// XmlDocConverter for JournalType
    /// </summary>
    public class XmlDocConverter_JournalType : TelmeMexXmlDocumentConverter
    {
        #region Public Constant Variables
        /// <summary>
        /// Journal is both the XML element name and the database table name used in every query in
        /// this class.
        /// </summary>
        public const string DOCUMENTTYPE = "Journal";
        public const string FIRSTATTRIBUTE = "JournalType";
        #endregion

        #region Private Variables
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Binds the EntryType column to the pair of converter methods below. Both WriteXML and
        /// SaveData use it, so export and import map the same values.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myMasterCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        #endregion

        #region Public Properties
        public string DocumentType { get { return DOCUMENTTYPE; } }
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
        public XmlDocConverter_JournalType()
        {
            #region Set Up Master Columns of DataSet
            // JournalType is passed separately as the first-attribute name, so it is excluded from
            // the ordinary column list.
            myMasterExcludeColumn.AddRange(new string[] { 
                FIRSTATTRIBUTE
            });
            #endregion

            #region Set Up Master Boolean columns of DataSet
            myMasterBooleanColumn.AddRange(new string[] { });
            #endregion

            #region Set Up Master Custom columns of DataSet
            myMasterCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]{
                new XmlCustomDataTypeColumnConverter("EntryType", new ToXMLDataTypeDelegate(this.EntryTypeToXML), new FromXMLDataTypeDelegate(this.EntryTypeFromXML))
            });
            #endregion

            myParseDs = new DataSet();            
        }
        #endregion

        #region IXmlDocConverter Members
        /// <summary>
        /// Load Related Master Document
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        /// <param name="masterXmlDocInput">Reference of all Master Related Document XMLInput</param>
        /// <param name="keys">Key Values</param>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        /// <summary>
        /// Write XML element with keys
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        /// <param name="masterXmlDocInput">Reference of all Master Related Document XMLInput</param>
        /// <param name="xmlAction">XML Action</param>
        /// <param name="xmlWriter">XmlWriter</param>
        /// <param name="keys">Key Values</param>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // Stored first because LoadData queries through myDBSetting.
            this.myDBSetting = dbSetting;
            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master"))
                return;
            DataTable dt = ds.Tables["master"];

            foreach (DataRow row in dt.Rows)
            {
                // EntryType passes through the custom converter on the way out; the other columns
                // are written as they are.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, myMasterCustomColumnConverter);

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

            // The parse table is built once, on the first call, and reused, so rows from
            // successive fragments pile up. Building it needs myDBSetting, which is set just
            // above.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            foreach (DataTable table in ds.Tables)
            {
                string tableName = table.TableName;
                // Only the Journal table is merged; other inferred tables are ignored.
                switch (tableName)
                {
                    case DOCUMENTTYPE:
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);
                        if (myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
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

            // The table name comes from DOCUMENTTYPE, so the saver reads SELECT * FROM Journal,
            // keyed on JournalType.
            string sql = "SELECT * FROM " + DOCUMENTTYPE;
            keyColumns.Add(FIRSTATTRIBUTE);
            // The custom converter is passed so that EntryType labels from the XML are turned back
            // into numbers when saved. A non-empty result is logged below.
            string str = XmlDocumentSaveData.SaveData(dbSetting, sql, DOCUMENTTYPE, ds.Tables["master"], keyColumns, insertKeyColumns, myMasterBooleanColumn, myMasterXMLProvidedColumns, myMasterCustomColumnConverter, saveProgress, importCriteria);
            if (str != "")
            {
                WriteErrorLog(str);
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
            // SELECT top 0 gives the Journal schema without any rows.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM " + DOCUMENTTYPE, false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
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

            // Keys travel as one List2 string parameter, which the SQL function expands into the
            // IN list.
            string codeList = StringHelper.ToList2String(keys);
            string sql = "SELECT * FROM "+ DOCUMENTTYPE +" WHERE JournalType IN (SELECT * FROM List2(?))";

            DataTable tableMaster = myDBSetting.GetDataTable(sql, false, new object[] { codeList });
            if (tableMaster != null)
            {
                ds.Tables.Add(tableMaster);
            }
            // The table is renamed master, the name that WriteXML checks for.
            ds.Tables[0].TableName = "master";
            return ds;
        }

        /// <summary>
        /// Maps stored EntryType codes 0 to 3 to the labels written in XML, comparing against the
        /// value's text form. For example, a value of 2 gives "A/R Entry or Sales Entry". Any other
        /// value yields an empty string.
        /// </summary>
        private string EntryTypeToXML(object obj)
        {
            string str = "";
            if (obj.ToString() == "0")
            {
                str = "Payment Method";
            }
            else if (obj.ToString() == "1")
            {
                str = "Journal Entry Only";
            }
            else if (obj.ToString() == "2")
            {
                str = "A/R Entry or Sales Entry";
            }
            else if (obj.ToString() == "3")
            {
                str = "A/P Entry or Purchase Entry";
            }
            return str;
        }

        /// <summary>
        /// Maps the same four labels to JournalModel.Enum_EntryType values cast to int, matching
        /// case-insensitively. For example, "journal entry only" gives
        /// (int)JournalModel.Enum_EntryType.JournalEntryOnly. An unmatched label returns an empty
        /// string rather than a number.
        /// </summary>
        private object EntryTypeFromXML(string str)
        {
            object obj = "";
            if (String.Compare(str, "Payment Method",true) == 0)
            {
                obj = (int)JournalModel.Enum_EntryType.PaymentMethod;
            }
            else if (String.Compare(str, "Journal Entry Only",true) == 0)
            {
                obj = (int)JournalModel.Enum_EntryType.JournalEntryOnly;
            }
            else if (String.Compare(str, "A/R Entry or Sales Entry",true) == 0)
            {
                obj = (int)JournalModel.Enum_EntryType.SalesEntry;
            }
            else if (String.Compare(str, "A/P Entry or Purchase Entry", true) == 0)
            {
                obj = (int)JournalModel.Enum_EntryType.PurchaseEntry;
            }
            return obj;
        }
        #endregion
    }
}

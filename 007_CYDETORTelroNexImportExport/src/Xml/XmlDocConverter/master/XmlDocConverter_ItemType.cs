/*
 * Converts ItemType code records between the ItemType table and XML. WriteXML loads the rows for
 * the requested codes through LoadData and writes one ItemType element per row. ParseXML adds
 * parsed ItemType elements to the master table of myParseDs, whose schema is read from the
 * database on first use. SaveData hands that table to the shared saver, keyed on ItemType. No
 * related master documents are registered, and because the layer is never assigned, LayerOfMaster
 * reports 0.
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
    /// XmlDocConverter for ItemType
    /// </summary>
    public class XmlDocConverter_ItemType : TelmeMexXmlDocumentConverter
    {
        #region Public Constant Variables
        public const string DOCUMENTTYPE = "ItemType";
        /// <summary>
        /// The element name, the table name and the key column all share this same value.
        /// </summary>
        public const string FIRSTATTRIBUTE = "ItemType";
        #endregion

        #region Private Variables
        /// <summary>
        /// Holds ItemType, which is passed to the writer as the first-attribute name and so is kept
        /// out of the column list.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        #endregion

        #region Public Properties
        public string DocumentType { get { return "ItemType"; } }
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
        public XmlDocConverter_ItemType()
        {
            #region Set Up Master Columns of DataSet
            myMasterExcludeColumn.AddRange(new string[] { 
                "ItemType"
            });
            #endregion

            #region Set Up Master Boolean columns of DataSet
            myMasterBooleanColumn.AddRange(new string[] { });
            #endregion

            myParseDs = new DataSet();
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
            // Stored first because LoadData queries through myDBSetting.
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master"))
                return;
            DataTable dt = ds.Tables["master"];

            foreach (DataRow row in dt.Rows)
            {
                // Each row is written as an ItemType element and closed at once, with no child
                // elements.
                XmlDocumentWriter.WriteStartElement(xmlWriter, "ItemType", "ItemType", xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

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
                // Only tables named ItemType are merged; any other table ReadXml infers is
                // ignored.
                switch (tableName)
                {
                    case "ItemType":
                        // Records which columns the XML supplied, so SaveData can pass them to the
                        // shared saver.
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

            string sql = "SELECT * FROM ItemType";
            keyColumns.Add("ItemType");
            // The message is empty on success. Otherwise it is logged, which requires
            // WriteErrorLog to be non-null.
            string message = XmlDocumentSaveData.SaveData(dbSetting, sql, "ItemType", ds.Tables["master"], keyColumns, insertKeyColumns, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (message != "")
            {
                WriteErrorLog(message);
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
            // SELECT top 0 yields an empty table that carries the ItemType schema.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemType", false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], "ItemType");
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

            // All keys are packed into one string and passed as a single parameter. The SQL
            // function List2 turns that string back into rows for the IN filter.
            string codeList = StringHelper.ToList2String(keys);
            string sql = "SELECT * FROM ItemType WHERE ItemType IN (SELECT * FROM List2(?))";

            DataTable tableMaster = myDBSetting.GetDataTable(sql, false, new object[] { codeList });
            if (tableMaster != null)
            {
                ds.Tables.Add(tableMaster);
            }
            // The table is renamed master, the name that WriteXML checks for.
            ds.Tables[0].TableName = "master";
            return ds;
        }
        #endregion
    }
}

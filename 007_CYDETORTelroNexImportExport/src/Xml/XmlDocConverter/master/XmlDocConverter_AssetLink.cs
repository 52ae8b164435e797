/*
 * Moves AssetLink rows, keyed by the pair AssetAccNo and AssetDeprnAccNo, between the database and
 * XML. Keys arrive as "AssetAccNo:AssetDeprnAccNo" strings, the form XmlDocConverter_Account
 * queues, and LoadData turns them into an OR of pair conditions. WriteXML writes one AssetLink
 * element per loaded row. ParseXML builds a schema-only "master" table once and merges AssetLink
 * XML tables into it for SaveData. Both pair columns are listed in noFurtherUpdateIfUsed when
 * saving.
 */
namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml;

    public class XmlDocConverter_AssetLink : TelmeMexXmlDocumentConverter, IXmlDocumentConverter
    {
        /// <summary>
        /// Only AssetAccNo is excluded, although rows are matched on both columns.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private DataSet myParseDs;
        public const string DOCUMENTTYPE = "AssetLink";
        public const string FIRSTATTRIBUTE = "AssetAccNo";
        private List<string> myMasterBooleanColumn = new List<string>();
        private int myLayerOfMaster;
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private CYDETOR.Data.DBSetting myDBSetting;

        public XmlDocConverter_AssetLink()
        {
            this.myMasterExcludeColumn.AddRange(new string[] { "AssetAccNo" });
            this.myMasterBooleanColumn.AddRange(new string[0]);
            this.myParseDs = new DataSet();
            // Sets the value LayerOfMaster returns.
            this.myLayerOfMaster = 3;
        }

        private void CreateParseTables()
        {
            // The top 0 query returns the AssetLink column layout without rows.
            this.myParseDs.Tables.Add(this.myDBSetting.GetDataTable("SELECT top 0 * FROM AssetLink", false, new object[0]));
            this.myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(this.myMasterExcludeColumn, this.myParseDs.Tables["master"], "AssetAccNo");
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet set = new DataSet();
            string whereClause = "";
            List<string> excludeKeys = new List<string>();
            List<object> parameters = new List<object>();
            // Duplicate keys are dropped first, keeping first-seen order, so each pair adds one
            // condition.
            foreach (string key in keys)
            {
                if (!excludeKeys.Contains(key))
                {
                    excludeKeys.Add(key);
                }
            }
            keys = excludeKeys.ToArray();
            foreach (string key in keys)
            {
                // Splitting on ':' gives the two values bound, in order, to this condition's two ?
                // marks.
                string[] accountPair = key.Split(new char[] { ':' });
                whereClause = whereClause + "(AssetAccNo=? AND AssetDeprnAccNo=?) OR ";
                parameters.AddRange(accountPair);
            }
            // With no keys no query runs and an empty DataSet is returned, so the master check in
            // WriteXML writes nothing.
            if (whereClause != "")
            {
                // Cuts the trailing " OR " (four characters). For keys "A:B", "A:B", "C:D" this
                // leaves "(AssetAccNo=? AND AssetDeprnAccNo=?) OR (AssetAccNo=? AND
                // AssetDeprnAccNo=?)" with parameters A, B, C, D.
                whereClause = whereClause.Substring(0, whereClause.Length - 4);
                string xmlm = "SELECT * FROM AssetLink WHERE " + whereClause;
                DataTable table = this.myDBSetting.GetDataTable(xmlm, false, parameters.ToArray());
                if (table != null)
                {
                    set.Tables.Add(table);
                }
                set.Tables[0].TableName = "master";
            }
            return set;
        }

        /// <summary>
        /// Queues no further documents.
        /// </summary>
        public void LoadRelatedMasterDocument(CYDETOR.Data.DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;
            // The parse table is created only on the first call and then reused.
            if (this.myParseDs.Tables.Count == 0)
            {
                this.CreateParseTables();
            }
            DataSet set = new DataSet();
            set.ReadXml(reader);
            foreach (DataTable table in set.Tables)
            {
                string tableName = table.TableName;
                // Only XML tables named AssetLink are merged.
                if (tableName == "AssetLink")
                {
                    // Column names in the XML are kept for SaveData.
                    XMLConverter.ConvertDataColumnToList(ref this.myMasterXMLProvidedColumns, table);
                    if (this.myParseDs.Tables.Contains("master"))
                    {
                        XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["master"], table, new List<string>());
                    }
                }
            }
        }

        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> noFurtherUpdateIfUsed = new List<string>();
            List<string> noFurtherDelIfUsed = new List<string>();
            string xmlm = "SELECT * FROM AssetLink";
            noFurtherUpdateIfUsed.Add("AssetAccNo");
            // Both halves of the pair go into noFurtherUpdateIfUsed, not just the key column.
            noFurtherUpdateIfUsed.Add("AssetDeprnAccNo");
            string errorMessage = XmlDocumentSaveData.SaveData(dbSetting, xmlm, "AssetLink", ds.Tables["master"], noFurtherUpdateIfUsed, noFurtherDelIfUsed, this.myMasterBooleanColumn, this.myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (errorMessage != "")
            {
                WriteErrorLog(errorMessage);
            }
        }

        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;
            DataSet set = this.LoadData(keys);
            if (set.Tables.Contains("master"))
            {
                foreach (DataRow row in set.Tables["master"].Rows)
                {
                    // One AssetLink element per row, keyed by AssetAccNo and closed immediately.
                    XmlDocumentWriter.WriteStartElement(xmlWriter, "AssetLink", "AssetAccNo", xmlAction, row, this.myMasterExcludeColumn, this.myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                }
            }
        }

        public string DocumentType
        {
            get
            {
                return DOCUMENTTYPE;
            }
        }

        public DataSet DS
        {
            get
            {
                // Holds no tables until ParseXML first runs.
                return this.myParseDs;
            }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return this.myMasterXMLProvidedColumns;
            }
        }

        public int LayerOfMaster
        {
            get
            {
                return this.myLayerOfMaster;
            }
        }
    }
}

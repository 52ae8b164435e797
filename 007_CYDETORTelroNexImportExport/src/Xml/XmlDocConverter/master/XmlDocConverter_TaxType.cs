/*
 * Moves rows of the TaxType database table to and from XML for import and export. On export,
 * WriteXML loads the rows whose TaxType key is among the given keys and writes one element per
 * row, while LoadRelatedMasterDocument adds the GL accounts those rows name to masterXmlDocInput
 * as GLMast entries. On import, ParseXML reads an XML fragment and merges its TaxType elements
 * into the "master" table of myParseDs, whose schema comes from the database on the first call.
 * SaveData then writes a master table back to TaxType. Each public method stores the DBSetting it
 * receives before the private helpers use it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.Data;
using CYDETOR.Misc;


namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_TaxType : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "TaxType";
        /// <summary>
        /// Key column: filters LoadData's query and is handed to WriteStartElement as the element's
        /// first attribute.
        /// </summary>
        public const string FIRSTATTRIBUTE = "TaxType";

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Filled by ParseXML with the column names present in the parsed XML, then passed on by
        /// SaveData.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        /// <summary>
        /// Rows from every ParseXML call accumulate here in one "master" table, which DS exposes.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private int myLayerOfMaster;

        public XmlDocConverter_TaxType()
        {
            myMasterExcludeColumn.AddRange(new string[] {FIRSTATTRIBUTE});
            // These names go to WriteStartElement and to SaveData as the boolean columns.
            myMasterBooleanColumn.AddRange(new string[] {"Inclusive", "IsActive", "IsDefault", "IsZeroRate","UseTrxTaxAccNo"});

            myParseDs = new DataSet();
            myLayerOfMaster = 3;
        }

        public void LoadRelatedMasterDocument(CYDETOR.Data.DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            this.myDBSetting = dbSetting;
            DataSet ds = this.LoadData(keys);

            if (!ds.Tables.Contains("master"))
                return;

            DataTable master = ds.Tables["master"];
            List<string> accNoList = new List<string>();
            
            // Collects distinct TaxAccNo values. For example, rows with TaxAccNo A, A and B give
            // the list [A, B].
            foreach (DataRow row in master.Rows) 
            {
                if (!accNoList.Contains(row["TaxAccNo"].ToString()))
                    accNoList.Add(row["TaxAccNo"].ToString());
            }

            // Queues each collected account number as a GLMast document in the caller's list.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(accNoList, ref masterXmlDocInput, "GLMast");

        }

        

        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;
            DataSet ds = this.LoadData(keys);

            if (!ds.Tables.Contains("master")) return;

            foreach (DataRow row in ds.Tables["master"].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, 
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // The parse table is built once, on the first call. It needs myDBSetting, so the
            // assignment above must come first.
            if (myParseDs.Tables.Count == 0)
                this.CreateParseTables();

            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            // XML without IsZeroRate or UseTrxTaxAccNo still gets these columns, typed as string
            // with "false" as the default value.
            if (ds.Tables.Contains("TaxType") && !ds.Tables["TaxType"].Columns.Contains("IsZeroRate")) 
            {
                DataColumn col = new DataColumn("IsZeroRate", typeof(string));
                col.DefaultValue = "false";
                ds.Tables["TaxType"].Columns.Add(col);
            }

            if (ds.Tables.Contains("TaxType") && !ds.Tables["TaxType"].Columns.Contains("UseTrxTaxAccNo"))
            {
                DataColumn col = new DataColumn("UseTrxTaxAccNo", typeof(string));
                col.DefaultValue = "false";
                ds.Tables["TaxType"].Columns.Add(col);
            }


            // Only the table named after DOCUMENTTYPE is handled. Any other table that ReadXml
            // infers is ignored.
            foreach (DataTable table in ds.Tables)
            {
                string tableName = table.TableName;
                switch (tableName)
                {
                    case DOCUMENTTYPE:
                        // Records which columns this XML supplied before its rows are copied into
                        // the master table.
                        XMLConverter.ConvertDataColumnToList(ref this.myMasterXMLProvidedColumns, table);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        
                        break;
                }
            }
        }

        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> masterExcludeColumn = new List<string>();
            List<string> masterBooleanColumn = new List<string>();

            string sqlCmd = "SELECT * FROM TaxType";
            // The key column is excluded from the save.
            masterExcludeColumn.Add(DOCUMENTTYPE);

            string result = XmlDocumentSaveData.SaveData(dbSetting, sqlCmd, DOCUMENTTYPE, ds.Tables["master"],
                   masterExcludeColumn, masterBooleanColumn, myMasterBooleanColumn, myMasterXMLProvidedColumns,
                   new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);

            // An empty result means the save reported no error. Any other text goes to the error
            // log.
            if (result != "")
                WriteErrorLog.Invoke(result);
        }

        #region private
        private void CreateParseTables()
        {
            // "top 0" returns the table's columns with no rows, giving an empty table with the
            // database schema.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM "+ DOCUMENTTYPE +"", false));
            myParseDs.Tables[0].TableName = "master";

            // Drops the key column from the parse table.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], DOCUMENTTYPE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet DS = new DataSet();
            // Joins the keys into one string, which List2 in the SQL query turns into the IN set.
            string keyString = StringHelper.ToList2String(keys);
            const string sql = @"SELECT * FROM " + DOCUMENTTYPE + " WHERE " + FIRSTATTRIBUTE + " IN (SELECT * FROM List2(?))";
            DataTable tbl = myDBSetting.GetDataTable(sql, false, keyString);
            if (tbl != null)
                DS.Tables.Add(tbl);

            // Renamed to "master" so that callers find the rows under the same name the parse
            // table uses.
            DS.Tables[0].TableName = "master";

            return DS;
        }







        #endregion

    }
}

/*
 * Moves CNType master records between the database and XML. On export, WriteXML loads the
 * requested rows by key and writes each one as an empty CNType element. On import, ParseXML builds
 * an empty "master" table shaped like the CNType table, then merges each incoming CNType XML table
 * into it. SaveData then writes the rows back using the column list that ParseXML recorded. The
 * database setting is stored by WriteXML or ParseXML and read later by LoadData and
 * CreateParseTables, so one of those two must run first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_CNType : TelmeMexXmlDocumentConverter
    {
        #region implement TelmeMexXmlDocumentConverter's field and property ...
        /// <summary>
        /// Import-side data set. It is created in the constructor and gets its "master" table on
        /// the first ParseXML call. It is kept between calls, so rows from several ParseXML calls
        /// go into the same table exposed through DS.
        /// </summary>
        private DataSet myParseDs;
        public string DocumentType
        {
            get
            {
                return DOCUMENTTYPE;
            }
        }
        public new DataSet DS
        {
            get
            {
                return myParseDs;
            }
        }
        public new List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }
        /// <summary>
        /// Assigned at the start of WriteXML and ParseXML; LoadData and CreateParseTables read it
        /// without checking for null.
        /// </summary>
        private DBSetting myDBSetting;
        private int myLayerOfMaster;
        /// <summary>
        /// Nothing in this class assigns myLayerOfMaster, so this always reports the int default of
        /// 0.
        /// </summary>
        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }
        #endregion

        #region constructor ...
        public XmlDocConverter_CNType()
        {
            // The key column is also passed to RemoveExcludeColumn in CreateParseTables, so this
            // list shapes both the exported element and the import parse table.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "IsActive" });
            myParseDs = new DataSet();
        }
        #endregion

        #region used when export
        public const string DOCUMENTTYPE = "CNType";
        public const string FIRSTATTRIBUTE = "CNType";
        //we need to exclude the columns from showing in exported xml attribute.
        //or else, it will shows in first attribute.
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled from the incoming XML table during ParseXML and handed to SaveData, so SaveData
        /// depends on a ParseXML call having come first.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Adds nothing to masterXmlDocInput, so exporting CNType records queues no other master
        /// documents.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            // LoadData reads myDBSetting, so the assignment on the line above has to come first.
            DataSet lds = LoadData(keys);
            if (!lds.Tables.Contains("master"))
                return;

            //load document
            DataTable dt = lds.Tables["master"];
            // Writes one element per fetched row; a key with no matching row simply produces no
            // element.
            foreach (DataRow dr in dt.Rows)
            {
                //write tag start
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction,
                    dr, myMasterExcludeColumn, myMasterBooleanColumn, 
                    new List<XmlCustomDataTypeColumnConverter>());

                //end tag
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
        #endregion

        #region used when import
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            //change keys into for sql 'IN'
            string keys2List = CYDETOR.Misc.StringHelper.ToList2String(keys);
            // All keys travel as a single parameter string expanded by List2, so one query covers
            // any number of keys.
            string masterCmd = "SELECT * FROM CNType WHERE CNType IN (SELECT * FROM List2(?))";
            DataTable masterDt = myDBSetting.GetDataTable(masterCmd, false, keys2List);
            if (masterDt != null)
                ds.Tables.Add(masterDt);
            // Renames the result to "master", the name that WriteXML checks for.
            ds.Tables[0].TableName = "master";

            return ds;
        }
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The parse table is built only on the first call, and it needs myDBSetting, which is
            // set just above.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();
            DataSet tempDs = new DataSet();
            tempDs.ReadXml(reader);
            foreach (DataTable dt in tempDs.Tables)
            {
                string tableName = dt.TableName;
                // Only tables named CNType are merged; any other table read from the XML is
                // ignored.
                if (tableName == DOCUMENTTYPE)
                {
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                    if (myParseDs.Tables.Contains("master"))
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                }
            }
        }
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog
            , CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> autoNumberedColumns = new List<string>();
            List<string> computeFieldColumns = new List<string>();
            //primary key, and first attribute
            string versionSchema = "SELECT * FROM CNType";
            // The key column is listed as auto-numbered for the save.
            autoNumberedColumns.Add(FIRSTATTRIBUTE);
            string errorMessage = XmlDocumentSaveData.SaveData(dbSetting, versionSchema, DOCUMENTTYPE, ds.Tables["master"],
                autoNumberedColumns, computeFieldColumns, myMasterBooleanColumn, myMasterXMLProvidedColumns,
                new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            // An empty string means the save reported no error; any other text goes to the error
            // log.
            if (errorMessage != "")
                WriteErrorLog(errorMessage);
        }
        private void CreateParseTables()
        {
            // "top 0" returns the table's column layout with no rows, giving an empty table to
            // parse into.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CNType", false, new object[] { }));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }
        #endregion
    }
}

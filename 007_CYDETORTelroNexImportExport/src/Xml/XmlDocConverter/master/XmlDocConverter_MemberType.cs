using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.TelroNex.ImportExport.ImportData;

using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    /// <summary>
    /// Converter for member type records, keyed by the MemberType code alone.
    /// </summary>
    public class XmlDocConverter_MemberType : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "MemberType";
        public const string FIRSTATTRIBUTE = "MemberType";

        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private int myLayerOfMaster;

        /// <summary>
        /// The path of Document Type at Module: Rpt Template, Root Path: Maintenance
        /// </summary>
        public string DocumentType
        {
            get { return "MemberType"; }
        }

        /// <summary>
        /// The DataSet conatining the data get from XmlReader.
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// This class never assigns a layer, so the value stays at the int default of 0.
        /// </summary>
        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        /// <summary>
        /// The columns contained in a xml document. With this property, you can know whether the columns are
        /// provided in the document from external (not through exporting).
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public XmlDocConverter_MemberType()
        {
            // The key column is excluded from the general columns because it is written as the
            // element's first attribute.
            myMasterExcludeColumn.AddRange(new string[] { "MemberType" });
            myMasterBooleanColumn.AddRange(new string[] { });
            myParseDs = new DataSet();
        }

        /// <summary>
        /// Member types depend on no other master document, so nothing is queued here.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {

        }

        /// <summary>
        /// Write the DataSet returned from LoadData method into a xml file.
        /// </summary>
        /// <remarks>
        /// The xmlAction is to let user specified whether to add/update the xml document or to delete it</remarks>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet dsMaster = LoadData(keys);
            if (!dsMaster.Tables.Contains("master")) return;

            //master
            foreach (DataRow dataRow in dsMaster.Tables["master"].Rows)
            {
                // Unlike the price plan writer, this one passes the caller's xmlAction on to each
                // element.
                XmlDocumentWriter.WriteStartElement(xmlWriter, "MemberType", FIRSTATTRIBUTE, xmlAction, dataRow, myMasterExcludeColumn, myMasterBooleanColumn,new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Write the current XML Element return by xmlReader into the 'DataSet' property (including the DataTable object)
        /// </summary>
        /// <param name="dbSetting">The database connection setting to create the 'DataSet' property</param>
        /// <param name="reader">The XML Element that need to be parsed</param>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            //Create parse tables
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            ds.ReadXml(reader);
            foreach (DataTable dt in ds.Tables)
            {
                string xmlIdElementName = dt.TableName;
                switch (xmlIdElementName)
                {
                    // Only elements named MemberType are taken up. Any other table that ReadXml
                    // produces from the same reader is ignored.
                    case "MemberType":
                        // Remembers the columns present in the incoming document, so that columns
                        // it omits are not overwritten on save.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        //Make sure this type of xml document exists in the xml file
                        if (myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Save the data into database with the 'DS' property (passed by the ds parameter)
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> keyFieldList = new List<string>();
            List<string> uniqueFieldList = new List<string>();

            //Master
            string selectSql = "SELECT * FROM MemberType";
            // An imported row matches an existing one by its MemberType code alone.
            uniqueFieldList.Add("MemberType");
            string result = XmlDocumentSaveData.SaveData(dbSetting, selectSql, XmlDocConverter_MemberType.DOCUMENTTYPE, ds.Tables["master"], uniqueFieldList, keyFieldList,
                myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (result != "")
            {
                WriteErrorLog.Invoke(result);
            }
        }

        private void CreateParseTables()
        {
            // "top 0" fetches the table's columns without any data.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM MemberType", false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], "MemberType");
        }

        /// <summary>
        /// Get the data for writing into the DataSet property or writing into a xml reader
        /// </summary>
        /// <remarks>
        /// The keys parameter is for getting specific records</remarks>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            //master
            string keyStr = StringHelper.ToList2String(keys);
            // Keys are member type codes, passed to List2 as one joined string parameter.
            string sqlStmt = "SELECT * FROM MemberType WHERE MemberType IN (SELECT * FROM List2(?))";
            DataTable master = myDBSetting.GetDataTable(sqlStmt, false, keyStr);
            if (master != null)
            {
                ds.Tables.Add(master);
            }
            // The result table is renamed "master" because every other method looks it up by that
            // name.
            ds.Tables[0].TableName = "master";

            return ds;
        }
    }


    /// <summary>
    /// XmlDocumentConverter
    /// </summary>
    public class XmlDocConverter_Race : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "Race";
        public const string FIRSTATTRIBUTE = "Race";

        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private int myLayerOfMaster;

        /// <summary>
        /// The path of Document Type at Module: Rpt Template, Root Path: Maintenance
        /// </summary>
        public string DocumentType
        {
            get { return "Race"; }
        }

        /// <summary>
        /// The DataSet conatining the data get from XmlReader.
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// This class never assigns a layer, so the value stays at the int default of 0.
        /// </summary>
        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        /// <summary>
        /// The columns contained in a xml document. With this property, you can know whether the columns are
        /// provided in the document from external (not through exporting).
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public XmlDocConverter_Race()
        {
            myMasterExcludeColumn.AddRange(new string[] { "Race" });
            myMasterBooleanColumn.AddRange(new string[] { });
            myParseDs = new DataSet();
        }

        /// <summary>
        /// Races depend on no other master document, so nothing is queued here.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {

        }

        /// <summary>
        /// Write the DataSet returned from LoadData method into a xml file.
        /// </summary>
        /// <remarks>
        /// The xmlAction is to let user specified whether to add/update the xml document or to delete it</remarks>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet dsMaster = LoadData(keys);
            if (!dsMaster.Tables.Contains("master")) return;

            //master
            foreach (DataRow dataRow in dsMaster.Tables["master"].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, "Race", FIRSTATTRIBUTE, xmlAction, dataRow, myMasterExcludeColumn, myMasterBooleanColumn,new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Write the current XML Element return by xmlReader into the 'DataSet' property (including the DataTable object)
        /// </summary>
        /// <param name="dbSetting">The database connection setting to create the 'DataSet' property</param>
        /// <param name="reader">The XML Element that need to be parsed</param>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            //Create parse tables
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            ds.ReadXml(reader);
            foreach (DataTable dt in ds.Tables)
            {
                string xmlIdElementName = dt.TableName;
                switch (xmlIdElementName)
                {
                    // Only Race elements are read. Other tables in the same document are skipped.
                    case "Race":
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        //Make sure this type of xml document exists in the xml file
                        if (myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Save the data into database with the 'DS' property (passed by the ds parameter)
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> keyFieldList = new List<string>();
            List<string> uniqueFieldList = new List<string>();

            //Master
            string selectSql = "SELECT * FROM Race";
            // An imported row matches an existing one by its Race code alone.
            uniqueFieldList.Add("Race");
            string result = XmlDocumentSaveData.SaveData(dbSetting, selectSql, XmlDocConverter_Race.DOCUMENTTYPE, ds.Tables["master"], uniqueFieldList, keyFieldList,
                myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (result != "")
            {
                WriteErrorLog.Invoke(result);
            }
        }

        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Race", false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], "Race");
        }

        /// <summary>
        /// Get the data for writing into the DataSet property or writing into a xml reader
        /// </summary>
        /// <remarks>
        /// The keys parameter is for getting specific records</remarks>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            //master
            string keyStr = StringHelper.ToList2String(keys);
            // Keys are race codes, passed to List2 as one joined string.
            string sqlStmt = "SELECT * FROM Race WHERE Race IN (SELECT * FROM List2(?))";
            DataTable master = myDBSetting.GetDataTable(sqlStmt, false, keyStr);
            if (master != null)
            {
                ds.Tables.Add(master);
            }
            // The result table is renamed "master" because the other methods look it up by that
            // name.
            ds.Tables[0].TableName = "master";

            return ds;
        }
    }
}

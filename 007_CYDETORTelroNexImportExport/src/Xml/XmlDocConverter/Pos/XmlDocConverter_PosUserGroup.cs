/*
 * Moves PosUserGroup rows, keyed on UserGroupID, between the database and XML. WriteXML loads the
 * requested groups through LoadData and writes one childless PosUserGroup element per row.
 * ParseXML builds, on its first call, an empty "master" table shaped like the database table
 * without the key column, then copies each incoming PosUserGroup table into it. SaveData passes a
 * "master" table to XmlDocumentSaveData.SaveData, matching rows on UserGroupID. The DBSetting
 * stored by WriteXML or ParseXML is what LoadData and CreateParseTables query through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    /// <summary>
    /// The parse DataSet and the provided-column list are kept per instance and grow across
    /// ParseXML calls, since nothing here clears them.
    /// </summary>
    public class XmlDocConverter_PosUserGroup : TelmeMexXmlDocumentConverter
    {
       
        #region Variable Declaration 

        /// <summary>
        /// Names the database table, the written XML element and the only incoming table that
        /// ParseXML copies.
        /// </summary>
        public const string DOCUMENTTYPE = "PosUserGroup";
        /// <summary>
        /// Key column used in the LoadData filter and as SaveData's related key. It is excluded
        /// from written and parsed columns.
        /// </summary>
        public const string FIRSTATTRIBUTE = "UserGroupID";

        /// <summary>
        /// Built in the constructor and exposed as DS. CreateParseTables adds its one "master"
        /// table.
        /// </summary>
        private DataSet myParseDs;

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }
        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Contains only UserGroupID. It is applied when writing rows and when trimming the parse
        /// schema.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string> { };
        /// <summary>
        /// No boolean columns are declared for user groups, so this list stays empty.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string> { };
        /// <summary>
        /// Updated by reference in ParseXML from the incoming table's columns, then forwarded by
        /// SaveData.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string> { };

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        /// <summary>
        /// Left at 0 because the constructor does not set it.
        /// </summary>
        private int myLayerOfMaster = 0;
        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        /// <summary>
        /// CreateParseTables and LoadData dereference it, so it must be assigned by WriteXML or
        /// ParseXML first.
        /// </summary>
        private DBSetting myDBSetting;

        #endregion

        #region Constructor
        public XmlDocConverter_PosUserGroup()
        {
            myMasterExcludeColumn.AddRange(new string[] {
                FIRSTATTRIBUTE, });
            myMasterBooleanColumn.AddRange(new string[] { });

            myParseDs = new DataSet();

        }

        #endregion


        #region TelmeMexXmlDocumentConverter Members

        /// <summary>
        /// The body is empty: no related master documents are added for user groups.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {

        }
       

        #endregion

        #region IXmlDocumentConverter Members

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // If no "master" table was loaded, the method writes nothing.
            if (!ds.Tables.Contains("master")) return;

            foreach (DataRow row in ds.Tables["master"].Rows)
            {
                // Each row is opened and closed immediately, giving one element per group with no
                // nested content.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                
			    XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The schema table is created only when DS is still empty, so repeat calls add to it.
            if (myParseDs.Tables.Count == 0) CreateParseTables();

            DataSet ds = new DataSet();
            // ReadXml infers one table per element name. Tables not named PosUserGroup fall
            // through the check untouched.
            ds.ReadXml(reader);
            foreach (DataTable dt in ds.Tables)
            {
                string TableName = dt.TableName;

                if (TableName == DOCUMENTTYPE)
                {
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                    if (myParseDs.Tables.Contains("master"))
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                }
			}
        }
        /// <summary>
        /// Reads the "master" table from the ds argument, not from DS directly, and uses the
        /// dbSetting argument for the database.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {

            List<string> relatedKeyList = new List<string> { };
            // Left empty because user groups have no child tables.
            List<string> childDtlList = new List<string> { };

           

            string SQL = string.Format("SELECT * FROM {0}", DOCUMENTTYPE);

            // Rows are matched to the database on UserGroupID only.
            relatedKeyList.Add(FIRSTATTRIBUTE);
            

            string strError = XmlDocumentSaveData.SaveData(
                dbSetting,
                SQL,
                DOCUMENTTYPE,
                ds.Tables["master"], 
                relatedKeyList,
                childDtlList, 
                myMasterBooleanColumn,
                myMasterXMLProvidedColumns,
                new List<XmlCustomDataTypeColumnConverter> { },
                saveProgress,
                importCriteria);

            // An empty result means success. Otherwise the text is sent to WriteErrorLog.
            if (strError != "")
                WriteErrorLog(strError);
        }

        #endregion

        #region Private Method

        private void CreateParseTables()
        {
            // "top 0" fetches columns without rows; renaming to "master" makes the table findable
            // by ParseXML.
            myParseDs.Tables.Add(myDBSetting.GetDataTable(string.Format("SELECT top 0 * FROM {0}", DOCUMENTTYPE), false));
            myParseDs.Tables[0].TableName = "master";
            
            // Removes the UserGroupID column from the parse schema.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            // The keys are combined into a single value for the one ? parameter, so the query runs
            // once however many keys are given.
            string Keys = StringHelper.ToList2String(keys);
            string SQLfmt = "SELECT * FROM {1} WHERE {0} IN (SELECT * FROM List2(?))";
			string SQLHeader = string.Format(SQLfmt, FIRSTATTRIBUTE, DOCUMENTTYPE);
            
            DataTable dt = myDBSetting.GetDataTable(SQLHeader, false, Keys);
            if (dt != null) ds.Tables.Add(dt);
                       
            // WriteXML checks for this "master" name.
            ds.Tables[0].TableName = "master";

            return ds;
        }

        #endregion

    }
}

/*
 * Moves Member master records between the database and XML, keyed by MemberNo. Before export,
 * LoadRelatedMasterDocument collects the distinct foreign-key values from the selected members. It
 * queues them as GLMast, Area, Users, MemberType and Race inputs, so those related masters can be
 * exported with the members. WriteXML then writes each member row as an empty Member element. On
 * import, ParseXML merges incoming Member tables into an empty "master" table shaped like Member.
 * SaveData persists them with the column list that ParseXML captured. The stored database setting
 * must be set by LoadRelatedMasterDocument, WriteXML or ParseXML before LoadData or
 * CreateParseTables can run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_Member : TelmeMexXmlDocumentConverter
    {
        #region implement TelmeMexXmlDocumentConverter's field and property ...
        /// <summary>
        /// Import-side data set. Its "master" table is created once, on the first ParseXML call.
        /// Later calls add to the same table, which is exposed through DS.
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
        /// Assigned by LoadRelatedMasterDocument, WriteXML and ParseXML, and read by LoadData and
        /// CreateParseTables.
        /// </summary>
        private DBSetting myDBSetting;
        private int myLayerOfMaster;
        /// <summary>
        /// Reports the value fixed in the constructor; nothing else in this class changes it.
        /// </summary>
        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }
        #endregion

        #region constructor ...
        public XmlDocConverter_Member()
        {
            // MemberNo goes in the exclude list, so it is handled only as the first attribute and
            // is removed from the parse table by CreateParseTables.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // These columns go to the XML writer and to SaveData as boolean columns.
            myMasterBooleanColumn.AddRange(new string[] { "Individual", "IsActive"});
            myParseDs = new DataSet();
            myLayerOfMaster = 3;
        }
        #endregion

        #region used when export
        public const string DOCUMENTTYPE = "Member";
        public const string FIRSTATTRIBUTE = "MemberNo";
        //we need to exclude the columns from showing in exported xml attribute.
        //or else, it will shows in first attribute.
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled from the incoming XML during ParseXML and passed to SaveData, so parsing must
        /// happen before saving.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        /// <summary>
        /// Loads the same members that WriteXML will export and reduces their foreign-key columns
        /// to distinct values per target document. For example, two members sharing DebtorCode "D1"
        /// add "D1" to the GLMast list once.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet lds = LoadData(keys);
            if (!lds.Tables.Contains("master"))
                return;
            DataTable ldt = lds.Tables["master"];
            #region extract foreign keys ...
            // Each list keeps only distinct values, so a shared code is queued once however many
            // members use it.
            List<string> debtorCodes = new List<string>();
            List<string> memberTypes = new List<string>();
            List<string> races = new List<string>();
            List<string> areaCodes = new List<string>();
            List<string> createdByUsers = new List<string>();
            // Every value is taken through ToString, so a DBNull column adds an entry too,
            // deduplicated like any other value.
            foreach (DataRow ldr in ldt.Rows)
            {
                if (!debtorCodes.Contains(ldr["DebtorCode"].ToString()))
                    debtorCodes.Add(ldr["DebtorCode"].ToString());
                if (!memberTypes.Contains(ldr["MemberType"].ToString()))
                    memberTypes.Add(ldr["MemberType"].ToString());
                if (!races.Contains(ldr["Race"].ToString()))
                    races.Add(ldr["Race"].ToString());
                if (!areaCodes.Contains(ldr["AreaCode"].ToString()))
                    areaCodes.Add(ldr["AreaCode"].ToString());
                if (!createdByUsers.Contains(ldr["CreatedUserID"].ToString()))
                    createdByUsers.Add(ldr["CreatedUserID"].ToString());
                // Creator and last modifier go into the same list and are deduplicated across both
                // columns. A member created and last changed by the same user therefore adds that
                // user once.
                if (!createdByUsers.Contains(ldr["LastModifiedUserID"].ToString()))
                    createdByUsers.Add(ldr["LastModifiedUserID"].ToString());
            }
            #endregion

            #region add to xml input......
            // Each list is handed to AddToMasterXmlDocumentInput with the document type its values
            // belong to. masterXmlDocInput is passed by ref through to those calls.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorCodes, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(areaCodes, ref masterXmlDocInput, "Area");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(createdByUsers, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(memberTypes, ref masterXmlDocInput, "MemberType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(races, ref masterXmlDocInput, "Race");
            #endregion
        }
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet lds = LoadData(keys);
            if (!lds.Tables.Contains("master"))
                return;

            //load document
            DataTable dt = lds.Tables["master"];
            // Writes one element per fetched member; keys with no matching row produce nothing.
            foreach (DataRow dr in dt.Rows)
            {
                //write tag start
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction,
                    dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                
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
            // All keys travel in one parameter string expanded by List2, so one query serves any
            // number of MemberNo values.
            string masterCmd = "SELECT * FROM Member WHERE MemberNo IN (SELECT * FROM List2(?))";
            DataTable masterDt = myDBSetting.GetDataTable(masterCmd, false, keys2List);
            if (masterDt != null)
                ds.Tables.Add(masterDt);
            // Renames the result to "master", the name that both export methods check for.
            ds.Tables[0].TableName = "master";

            return ds;
        }
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The parse table is built once, and only after myDBSetting is set on the line above,
            // because CreateParseTables queries through it.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();
            DataSet tempDs = new DataSet();
            tempDs.ReadXml(reader);
            foreach (DataTable dt in tempDs.Tables)
            {
                string tableName = dt.TableName;
                // Only tables named Member are merged; other tables in the same XML are skipped.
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
            string versionSchema = "SELECT * FROM Member";
            // MemberNo, the key and first attribute, is listed as auto-numbered for the save.
            autoNumberedColumns.Add(FIRSTATTRIBUTE);
            string errorMessage = XmlDocumentSaveData.SaveData(dbSetting, versionSchema, DOCUMENTTYPE, ds.Tables["master"],
                autoNumberedColumns, computeFieldColumns, myMasterBooleanColumn, myMasterXMLProvidedColumns,
                new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            // An empty string means the save reported no error; any other text is passed to the
            // error log delegate.
            if (errorMessage != "")
                WriteErrorLog(errorMessage);
        }
        private void CreateParseTables()
        {
            // "top 0" fetches only the Member column layout, giving an empty table that incoming
            // rows are parsed into.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Member", false, new object[] { }));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }
        #endregion
    }
}

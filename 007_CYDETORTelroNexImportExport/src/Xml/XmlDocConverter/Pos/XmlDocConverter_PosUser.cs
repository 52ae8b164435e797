/*
 * Moves PosUser rows, keyed on UserID, between the database and XML, and names the user groups and
 * outlets those rows point to. For export, LoadRelatedMasterDocument and WriteXML each call
 * LoadData for the requested UserIDs. The first adds each distinct UserGroupID and Outlet to the
 * master document list as PosUserGroup and Location entries; the second writes one childless
 * PosUser element per row. For import, ParseXML copies incoming PosUser tables into a "master"
 * table built once from the database schema, and SaveData writes a "master" table through
 * XmlDocumentSaveData.SaveData. WriteXML, ParseXML and LoadRelatedMasterDocument store the
 * DBSetting that the private helpers query.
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
    /// DS and the provided-column list live on the instance and are not cleared here, so they
    /// accumulate across ParseXML calls.
    /// </summary>
    public class XmlDocConverter_PosUser : TelmeMexXmlDocumentConverter
    {
       
        #region Variable Declaration 

        /// <summary>
        /// Serves as the database table name, the XML element name, and the table name ParseXML
        /// accepts.
        /// </summary>
        public const string DOCUMENTTYPE = "PosUser";
        /// <summary>
        /// The key column. It filters LoadData, is left out of written and parsed columns, and is
        /// the only related key passed to SaveData.
        /// </summary>
        public const string FIRSTATTRIBUTE = "UserID";

        /// <summary>
        /// Exposed through DS. It receives its "master" table on the first ParseXML call.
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
        /// Only the key column is excluded, both in WriteStartElement and in the parse schema.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string> { };
        /// <summary>
        /// IsActive is the one boolean column. It is passed to WriteStartElement and to the save
        /// call.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string> { };
        /// <summary>
        /// Filled through ConvertDataColumnToList by ref, so the field may be replaced.
        /// MasterXMLProvidedColumnList returns whatever list it currently holds.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string> { };

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        private int myLayerOfMaster = 0;
        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        /// <summary>
        /// Must be set before LoadData or CreateParseTables, which both query through it.
        /// </summary>
        private DBSetting myDBSetting;

        #endregion

        #region Constructor
        public XmlDocConverter_PosUser()
        {
            myMasterExcludeColumn.AddRange(new string[] {
                FIRSTATTRIBUTE, });
            myMasterBooleanColumn.AddRange(new string[] { "IsActive" });

            myParseDs = new DataSet();

            // LayerOfMaster reports this value; the other members of this class never read it.
            myLayerOfMaster = 1;
        }

        #endregion


        #region TelmeMexXmlDocumentConverter Members

        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            // Stored first because LoadData queries through this field.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master")) return;

            DataTable dt = ds.Tables["master"];

            // Values are deduplicated with Contains. For example, three users in groups G1, G1 and
            // G2 give the list [G1, G2].
            List<string> UserGroupID = new List<string>();
            List<string> OutLet = new List<string>();
            
            foreach (DataRow row in dt.Rows)
            {
                // ToString turns a DBNull into an empty string, so users with no group add "" to
                // the list once.
                if (!UserGroupID.Contains(row["UserGroupID"].ToString())) UserGroupID.Add(row["UserGroupID"].ToString());
                if (!OutLet.Contains(row["Outlet"].ToString())) OutLet.Add(row["Outlet"].ToString());
            }

            // Group IDs go in under the PosUserGroup document and outlets under Location, so
            // masterXmlDocInput gains entries of both kinds.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(UserGroupID, ref masterXmlDocInput, "PosUserGroup");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(OutLet, ref masterXmlDocInput, "Location");
        }
       

        #endregion

        #region IXmlDocumentConverter Members

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // If the load gave no "master" table, nothing is written.
            if (!ds.Tables.Contains("master")) return;

            foreach (DataRow row in ds.Tables["master"].Rows)
            {
                // The start and end elements are written back to back, so each user becomes one
                // element without children.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                
			    XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The parse table is built on the first call only, and later calls copy into the same
            // table.
            if (myParseDs.Tables.Count == 0) CreateParseTables();

            DataSet ds = new DataSet();
            // Only the inferred table named PosUser is copied; other element tables are skipped.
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
        /// Expects ds to contain a "master" table, normally the one filled by ParseXML. The
        /// database comes from the dbSetting argument.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {

            List<string> relatedKeyList = new List<string> { };
            List<string> childDtlList = new List<string> { };

           

            string SQL = string.Format("SELECT * FROM {0}", DOCUMENTTYPE);

            // Users are matched on UserID alone, and the child list stays empty because no detail
            // tables exist.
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

            // Any non-empty result is treated as an error and logged as one message.
            if (strError != "")
                WriteErrorLog(strError);
        }

        #endregion

        #region Private Method

        private void CreateParseTables()
        {
            // "top 0" yields the column layout with no rows, and the table is renamed "master" for
            // ParseXML.
            myParseDs.Tables.Add(myDBSetting.GetDataTable(string.Format("SELECT top 0 * FROM {0}", DOCUMENTTYPE), false));
            myParseDs.Tables[0].TableName = "master";
            
            // Strips UserID from the parse schema before rows arrive.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            // All requested UserIDs become one parameter string bound to the single ? placeholder.
            string Keys = StringHelper.ToList2String(keys);
            string SQLfmt = "SELECT * FROM {1} WHERE {0} IN (SELECT * FROM List2(?))";
			string SQLHeader = string.Format(SQLfmt, FIRSTATTRIBUTE, DOCUMENTTYPE);
            
            DataTable dt = myDBSetting.GetDataTable(SQLHeader, false, Keys);
            if (dt != null) ds.Tables.Add(dt);
                       
            // LoadRelatedMasterDocument and WriteXML both look the table up by this "master" name.
            ds.Tables[0].TableName = "master";

            return ds;
        }

        #endregion

    }
}

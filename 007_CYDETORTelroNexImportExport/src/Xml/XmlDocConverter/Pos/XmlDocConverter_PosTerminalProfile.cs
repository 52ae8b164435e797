/*
 * Moves rows of the PosTerminalProfile table between the database and XML, keyed on
 * TerminalProfileID. Export runs through WriteXML, which calls LoadData to select the requested
 * keys into a "master" table and writes one childless element per row. Import runs through
 * ParseXML, which builds an empty "master" table from the database schema on first use and copies
 * each incoming PosTerminalProfile table into it. SaveData then hands a "master" table to
 * XmlDocumentSaveData.SaveData. WriteXML or ParseXML must run before the private helpers, because
 * they store the DBSetting those helpers query.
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
    /// DS and the provided-column list belong to the instance and are never cleared in this class,
    /// so they carry over from one ParseXML call to the next.
    /// </summary>
    public class XmlDocConverter_PosTerminalProfile : TelmeMexXmlDocumentConverter
    {
       
        #region Variable Declaration 

        /// <summary>
        /// Used as the database table name in every query, as the XML element name, and as the name
        /// an incoming DataTable must have in ParseXML.
        /// </summary>
        public const string DOCUMENTTYPE = "PosTerminalProfile";
        /// <summary>
        /// The key column. It filters LoadData, is excluded when writing and parsing, and is the
        /// only related key given to SaveData.
        /// </summary>
        public const string FIRSTATTRIBUTE = "TerminalProfileID";

        /// <summary>
        /// Created once in the constructor and exposed through DS. CreateParseTables gives it a
        /// single "master" table on the first ParseXML call.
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
        /// Holds only the key column. The same list is passed to WriteStartElement and, through
        /// RemoveExcludeColumn, shapes the parse table.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string> { };
        private List<string> myMasterBooleanColumn = new List<string> { };
        /// <summary>
        /// Set by ConvertDataColumnToList from the columns of incoming PosTerminalProfile tables.
        /// It is passed by ref, so the field itself may be replaced, and SaveData forwards it
        /// unchanged.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string> { };

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        /// <summary>
        /// Never changed in this class, so LayerOfMaster reports 0 for this document.
        /// </summary>
        private int myLayerOfMaster = 0;
        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        /// <summary>
        /// LoadData and CreateParseTables dereference this field, so WriteXML or ParseXML must set
        /// it before either of them runs.
        /// </summary>
        private DBSetting myDBSetting;

        #endregion

        #region Constructor
        public XmlDocConverter_PosTerminalProfile()
        {
            myMasterExcludeColumn.AddRange(new string[] {
                FIRSTATTRIBUTE, });
            myMasterBooleanColumn.AddRange(new string[] { });

            myParseDs = new DataSet();

        }

        #endregion


        #region TelmeMexXmlDocumentConverter Members

        /// <summary>
        /// The empty body adds no related master documents, so masterXmlDocInput is left as it came
        /// in.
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
            // If no "master" table came back, nothing is written.
            if (!ds.Tables.Contains("master")) return;

            foreach (DataRow row in ds.Tables["master"].Rows)
            {
                // The end element follows the start at once, so each row becomes one element with
                // no children. The caller's xmlAction is applied to every row.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                
			    XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The parse table is built only once, and later calls add rows to that same table.
            if (myParseDs.Tables.Count == 0) CreateParseTables();

            DataSet ds = new DataSet();
            // ReadXml infers a DataTable per repeated element name. Only the table named
            // PosTerminalProfile is used; any others are ignored.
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
        /// Works on the ds argument, not on DS, and expects it to hold a "master" table. It takes
        /// the database from dbSetting rather than from the stored field.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {

            List<string> relatedKeyList = new List<string> { };
            // This document has no detail tables, so the child list stays empty.
            List<string> childDtlList = new List<string> { };

           

            string SQL = string.Format("SELECT * FROM {0}", DOCUMENTTYPE);

            // Saved rows are matched to database rows on TerminalProfileID alone.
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

            // An empty string means no error was reported. Any other text goes to WriteErrorLog as
            // one message.
            if (strError != "")
                WriteErrorLog(strError);
        }

        #endregion

        #region Private Method

        private void CreateParseTables()
        {
            // "top 0" returns the table's columns with no rows, giving an empty schema to parse
            // into. The rename lets ParseXML's lookup find it.
            myParseDs.Tables.Add(myDBSetting.GetDataTable(string.Format("SELECT top 0 * FROM {0}", DOCUMENTTYPE), false));
            myParseDs.Tables[0].TableName = "master";
            
            // Removes the excluded key column from the parse schema before any rows are copied in.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            // All keys are joined into one string bound to the single ? placeholder, so one query
            // serves any number of keys.
            string Keys = StringHelper.ToList2String(keys);
            string SQLfmt = "SELECT * FROM {1} WHERE {0} IN (SELECT * FROM List2(?))";
			// Filled in, this reads SELECT * FROM PosTerminalProfile WHERE TerminalProfileID IN
			// (SELECT * FROM List2(?)).
			string SQLHeader = string.Format(SQLfmt, FIRSTATTRIBUTE, DOCUMENTTYPE);
            
            DataTable dt = myDBSetting.GetDataTable(SQLHeader, false, Keys);
            if (dt != null) ds.Tables.Add(dt);
                       
            // WriteXML's Contains check looks for this "master" name.
            ds.Tables[0].TableName = "master";

            return ds;
        }

        #endregion

    }
}

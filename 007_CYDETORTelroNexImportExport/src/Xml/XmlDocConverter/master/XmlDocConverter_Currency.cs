/*
 * Moves Currency rows between the database and XML for export and import. For export, LoadData
 * fetches the rows whose CurrencyCode is among the given keys into a table named "master".
 * WriteXML writes one element per row, and LoadRelatedMasterDocument queues the journal and GL
 * account codes those rows refer to. For import, ParseXML reads a document into a shared DS table,
 * built once from the Currency schema, and records which columns the XML supplied; SaveData then
 * hands that table to the generic saver. LoadRelatedMasterDocument, WriteXML and ParseXML first
 * store the passed DBSetting, which LoadData and CreateParseTables read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_Currency : TelmeMexXmlDocumentConverter
    {
        #region Variable

        public const string DOCUMENTTYPE = "Currency";
        public const string FIRSTATTRIBUTE = "CurrencyCode";
        /// <summary>
        /// Parse target that is kept across ParseXML calls. Its single "master" table is created
        /// once and keeps gathering rows; DS exposes it.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private int myLayerOfMaster;
        /// <summary>
        /// Columns left out of written elements and removed from the parse table. CurrencyCode is
        /// listed because it travels as the element's key attribute.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the column names found in the incoming XML, then handed to
        /// SaveData along with the parsed rows.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        #endregion

        #region Init

        public XmlDocConverter_Currency()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] {});

            myParseDs = new DataSet();
            myLayerOfMaster = 1;
        }
        #endregion
        #region IXmlDocumentConverter Members
        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS { get { return myParseDs; } }

        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        public int LayerOfMaster { get { return myLayerOfMaster; } }

        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet masterRecord = LoadData(keys);
            if (!masterRecord.Tables.Contains("master")) { return; }
            DataTable masterDt = masterRecord.Tables["master"];

            List<string> gltraceIDs = new List<string>();
            List<string> glMastAccNos = new List<string>();
            
            // Each journal type is added once to its list. Gain and loss account numbers share the
            // GL list, so an account used for both is queued once. A DBNull field becomes an empty
            // string via ToString.
            foreach (DataRow dr in masterDt.Rows)
            {
                if (!gltraceIDs.Contains(dr["GainLossJournalType"].ToString()))
                { gltraceIDs.Add(dr["GainLossJournalType"].ToString()); }
                if (!glMastAccNos.Contains(dr["FCGainAccount"].ToString()))
                { glMastAccNos.Add(dr["FCGainAccount"].ToString()); }
                if (!glMastAccNos.Contains(dr["FCLossAccount"].ToString()))
                { glMastAccNos.Add(dr["FCLossAccount"].ToString()); }
            }

            // Queues the collected codes in the caller's list under the document types "Journal"
            // and "GLMast".
            XmlDocumentWriter.AddToMasterXmlDocumentInput(gltraceIDs, ref masterXmlDocInput, "Journal");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(glMastAccNos, ref masterXmlDocInput, "GLMast");
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet masterRecord = LoadData(keys);
            if (!masterRecord.Tables.Contains("master")) { return; }
            foreach (DataRow dr in masterRecord.Tables["master"].Rows)
            {
                // There are no child elements, so each element is closed right after it is opened.
                // The empty converter list means no column gets a custom text mapping.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, System.Xml.XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The parse schema is built on the first call, just after myDBSetting is set, and is
            // reused afterwards.
            if (myParseDs.Tables.Count == 0)
            { CreateParseTables(); }

            DataSet docDs = new DataSet();
            docDs.ReadXml(reader);
            foreach (DataTable dt in docDs.Tables)
            {
                string type = dt.TableName;
                switch (type)
                {
                    case DOCUMENTTYPE:
                        // Only elements named Currency are used; tables that ReadXml produces for
                        // any other element are ignored.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (myParseDs.Tables.Contains("master"))
                        { XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>()); }
                        break;
                    default:
                        break;
                }
            }
        }

        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> excludeColumn = new List<string>();
            List<string> booleanColumn = new List<string>();
            string lookupQuery = "SELECT * FROM Currency";

            excludeColumn.Add(FIRSTATTRIBUTE);
            // CurrencyCode is excluded as a column to write. A non-empty return string is error
            // text and goes to the log.
            string errorresult = XmlDocumentSaveData.SaveData(dbSetting, lookupQuery, DOCUMENTTYPE, ds.Tables["master"], excludeColumn, booleanColumn, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (errorresult != "")
            { WriteErrorLog(errorresult); }
        }

        #endregion

        #region Tools

        private void CreateParseTables()
        {
            // TOP 0 yields the Currency table's columns with no rows, giving an empty table to
            // parse into.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Currency", false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            // All keys are packed into one string and passed as the single parameter of List2,
            // whose rows the IN clause uses as the key set.
            string key = CYDETOR.Misc.StringHelper.ToList2String(keys);
            string masterQuery = "SELECT * FROM Currency WHERE CurrencyCode IN (SELECT * FROM List2(?))";

            DataTable masterDt = myDBSetting.GetDataTable(masterQuery, false, key);

            if (masterDt != null) { ds.Tables.Add(masterDt); }

            ds.Tables[0].TableName = "master";

            return ds;
        }
        #endregion
    }
}

/*
 * Moves PosCashRecord rows, keyed by DocKey, between the database and XML as flat elements without
 * detail rows. LoadData reads the rows for a key list into a table named master. WriteXML emits
 * one element per row of that table, and LoadRelatedMasterDocument collects the distinct terminal,
 * user and session IDs and queues them as PosTerminal, PosUser and PosSession documents. ParseXML
 * gathers incoming PosCashRecord elements into the master table of the shared DS dataset and
 * records which columns the XML supplied. SaveData passes the master table and that column list to
 * XmlDocumentSaveData.SaveData, so the list is filled only after ParseXML has run.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    public class XmlDocConverter_PosCashRecord : TelmeMexXmlDocumentConverter
    {
        public const String DOCUMENTTYPE = "PosCashRecord";
        public const String FIRSTATTRIBUTE = "DocKey";

        private System.Data.DataSet myParseDs;
        private DBSetting myDBSetting;

        /// <summary>
        /// Holds only DocKey; CreateParseTables hands it to RemoveExcludeColumn, and WriteXML
        /// passes it with the key name.
        /// </summary>
        private List<String> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Only Sync; it is passed as a boolean column both when writing XML and when saving.
        /// </summary>
        private List<String> myMasterBooleanColumn = new List<string>();
        private List<String> myMasterXMLProvidedColumns = new List<string>();

        private int myLayerOfMaster;

        public String DocumentType
        {
            get { return XmlDocConverter_PosCashRecord.DOCUMENTTYPE; }
        }

        public System.Data.DataSet DS { get { return myParseDs; } }

        public List<String> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        public XmlDocConverter_PosCashRecord()
        {
            myMasterExcludeColumn.AddRange(new String[]
            { 
                XmlDocConverter_PosCashRecord.FIRSTATTRIBUTE 
            });

            myMasterBooleanColumn.AddRange(new String[]
            {
                "Sync"
            });

            myParseDs = new System.Data.DataSet();
            myLayerOfMaster = 3;
        }

        #region TelmeMexXmlDocumentConverter Members
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params String[] keys)
        {
            myDBSetting = dbSetting;
            System.Data.DataSet ds = LoadData(keys);

            // LoadData names its table master; when that table is absent, the method returns and
            // masterXmlDocInput is left unchanged.
            if (!ds.Tables.Contains("master"))
            {
                return;
            }

            System.Data.DataTable masterTable = ds.Tables["master"];

            List<String> m_lstPosTerminalID = new List<String>();
            List<String> m_lstPosUserID = new List<String>();
            List<String> m_lstPosSession = new List<String>();

            // Each of the three lists keeps one entry per distinct value, so rows with TerminalID
            // T1, T2, T1 give T1, T2.
            foreach (System.Data.DataRow r in masterTable.Rows)
            {
                if (!m_lstPosTerminalID.Contains(r["TerminalID"].ToString()))
                {
                    m_lstPosTerminalID.Add(r["TerminalID"].ToString());
                }

                if (!m_lstPosUserID.Contains(r["UserID"].ToString()))
                {
                    m_lstPosUserID.Add(r["UserID"].ToString());
                }
                if (!m_lstPosSession.Contains(r["Session"].ToString()))
                {
                    m_lstPosSession.Add(r["Session"].ToString());
                }
            }
            XmlDocumentWriter.AddToMasterXmlDocumentInput(m_lstPosTerminalID, ref masterXmlDocInput, "PosTerminal");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(m_lstPosUserID, ref masterXmlDocInput, "PosUser");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(m_lstPosSession, ref masterXmlDocInput, "PosSession");

        }

        public void WriteXML(DBSetting dbSetting, System.Xml.XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params String[] keys)
        {
            myDBSetting = dbSetting;
            System.Data.DataSet ds = LoadData(keys);

            if (!ds.Tables.Contains("master"))
            {
                return;
            }

            foreach (System.Data.DataRow dr in ds.Tables["master"].Rows)
            {
                // Each row becomes a childless element that carries the caller's xmlAction.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

        }

        public void ParseXML(DBSetting dbSetting, System.Xml.XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // CreateParseTables queries through myDBSetting, so it follows the assignment above
            // and runs only on the first call.
            if (myParseDs.Tables.Count == 0) { CreateParseTables(); }

            System.Data.DataSet x = new System.Data.DataSet();
            x.ReadXml(reader);

            foreach (System.Data.DataTable dt in x.Tables)
            {
                String m_Table = dt.TableName;

                // Only the PosCashRecord table is used: its columns feed the provided column list
                // and its rows go to the master parse table.
                if (m_Table == XmlDocConverter_PosCashRecord.DOCUMENTTYPE)
                {
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                    if (myParseDs.Tables.Contains("master"))
                    {
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                    }
                }
            }

        }

        public void SaveData(DBSetting dbSetting, System.Data.DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<String> m_OtherCompare = new List<string>();
            List<String> m_OtherSetValue = new List<string>();
            String m_queryCommand;

            m_queryCommand = "SELECT * FROM PosCashRecord";
            // Guid is given as an extra compare column, and no extra set values are passed.
            m_OtherCompare.Add("Guid");

            String m_message;
            // Uses the passed dbSetting directly without setting myDBSetting; ds must contain a
            // master table, as DS does after ParseXML.
            m_message = XmlDocumentSaveData.SaveData(dbSetting, m_queryCommand, XmlDocConverter_PosCashRecord.DOCUMENTTYPE, ds.Tables["master"], m_OtherCompare, m_OtherSetValue, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);

            // An empty message means nothing to report; otherwise it is logged as a single entry.
            if (m_message != "")
            {
                WriteErrorLog(m_message);
            }
        }
        #endregion

        #region private function
        private void CreateParseTables()
        {
            // A TOP 0 query gives the column schema without any rows.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PosCashRecord", false));

            myParseDs.Tables[0].TableName = "master";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private System.Data.DataSet LoadData(params String[] keys)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            String m_Keys = StringHelper.ToList2String(keys);
            String m_Command;

            System.Data.DataTable masterTable;

            m_Command = "SELECT * FROM PosCashRecord WHERE DocKey IN (SELECT * FROM List2(?))";
            masterTable = myDBSetting.GetDataTable(m_Command, false, m_Keys);

            if (masterTable != null)
            {
                ds.Tables.Add(masterTable);
            }
            // WriteXML, LoadRelatedMasterDocument and ParseXML all look the table up by the name
            // master.
            ds.Tables[0].TableName = "master";

            return ds;
        }
        #endregion
    }
}

/*
 * Converts location records between the Location table and XML. LoadRelatedMasterDocument scans
 * the selected locations for the area, payment method and GL account codes they reference, and
 * queues those codes as Area, PaymentMethod and GLMast documents. WriteXML writes one Location
 * element per row. ParseXML adds parsed Location elements to the master table of myParseDs, which
 * is built from the database schema on first use. SaveData saves that table through the shared
 * saver, keyed on Location, and IsActive is the only column handled as boolean.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Xml;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;

using CYDETOR.TelroNex.ImportExport.ImportData;
#endregion

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    /// <summary>
    /// XmlDocConverter for Location
    /// </summary>
    public class XmlDocConverter_Location : TelmeMexXmlDocumentConverter
    {
        #region Public Constant Variables
        public const string DOCUMENTTYPE = "Location";
        public const string FIRSTATTRIBUTE = "Location";
        #endregion

        #region Private Variables
        /// <summary>
        /// Holds Location, which goes out as the first-attribute name instead of as a regular
        /// column.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        #endregion

        #region Public Properties
        public string DocumentType { get { return "Location"; } }
        public DataSet DS { get { return myParseDs; } }
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }
        public int LayerOfMaster { get { return myLayerOfMaster; } }
        #endregion

        #region Private Variables
        private DataSet myParseDs;
        private DBSetting myDBSetting;
        private int myLayerOfMaster;
        #endregion

        #region Constructor
        public XmlDocConverter_Location()
        {
            #region Set Up Master Columns of DataSet
            myMasterExcludeColumn.AddRange(new string[] { 
                FIRSTATTRIBUTE
            });
            #endregion

            #region Set Up Master Boolean columns of DataSet
            // IsActive is passed to the writer and the saver as a boolean column.
            myMasterBooleanColumn.AddRange(new string[] { 
                "IsActive"
            });
            #endregion

            myParseDs = new DataSet();
            // Locations use layer 4. The ItemSerialNo converter uses 5, and ItemType and
            // JournalType stay at 0.
            myLayerOfMaster = 4;
        }
        #endregion

        #region IXmlDocumentConverter Members
        /// <summary>
        /// Load Related Master Document
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        /// <param name="masterXmlDocInput">Reference of all Master Related Document XMLInput</param>
        /// <param name="keys">Key Values</param>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            // Stored first because LoadData queries through myDBSetting.
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // If there is no master table, nothing was loaded, so nothing is queued.
            if (!ds.Tables.Contains("master"))
                return;
            DataTable dt = ds.Tables["master"];

            // One distinct-code list per referenced master type, filled across all selected rows.
            List<string> codeTableArea = new List<string>();
            List<string> codeTablePaymentMethod = new List<string>();
            List<string> codeTableGLMast = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                // Each code is added once per list even when many locations share it. A database
                // null becomes an empty string through ToString and is listed like any other code.
                if (!codeTableArea.Contains(row["AreaCode"].ToString()))
                    codeTableArea.Add(row["AreaCode"].ToString());

                // Five payment method columns feed a single list, so a method used as both the
                // cash and the cheque method appears only once.
                if (!codeTablePaymentMethod.Contains(row["CashPaymentMethod"].ToString()))
                    codeTablePaymentMethod.Add(row["CashPaymentMethod"].ToString());
                if (!codeTablePaymentMethod.Contains(row["DebitCardPaymentMethod"].ToString()))
                    codeTablePaymentMethod.Add(row["DebitCardPaymentMethod"].ToString());
                if (!codeTablePaymentMethod.Contains(row["VoucherPaymentMethod"].ToString()))
                    codeTablePaymentMethod.Add(row["VoucherPaymentMethod"].ToString());
                if (!codeTablePaymentMethod.Contains(row["ChequePaymentMethod"].ToString()))
                    codeTablePaymentMethod.Add(row["ChequePaymentMethod"].ToString());
                if (!codeTablePaymentMethod.Contains(row["PointPaymentMethod"].ToString()))
                    codeTablePaymentMethod.Add(row["PointPaymentMethod"].ToString());

                // Seven account columns feed the GLMast list, which is deduplicated the same way.
                if (!codeTableGLMast.Contains(row["RoundingAccNo"].ToString()))
                    codeTableGLMast.Add(row["RoundingAccNo"].ToString());
                if (!codeTableGLMast.Contains(row["DepositAccNo"].ToString()))
                    codeTableGLMast.Add(row["DepositAccNo"].ToString());
                if (!codeTableGLMast.Contains(row["ForfeitedAccNo"].ToString()))
                    codeTableGLMast.Add(row["ForfeitedAccNo"].ToString());
                if (!codeTableGLMast.Contains(row["CreditCardChargesAccNo"].ToString()))
                    codeTableGLMast.Add(row["CreditCardChargesAccNo"].ToString());
                if (!codeTableGLMast.Contains(row["PointPaymentAccNo"].ToString()))
                    codeTableGLMast.Add(row["PointPaymentAccNo"].ToString());
                if (!codeTableGLMast.Contains(row["ServiceChargeAccNo"].ToString()))
                    codeTableGLMast.Add(row["ServiceChargeAccNo"].ToString());
                if (!codeTableGLMast.Contains(row["VoucherForfeitedAccNo"].ToString()))
                    codeTableGLMast.Add(row["VoucherForfeitedAccNo"].ToString());
            }
            // The lists are registered under their document type names, in the order GLMast,
            // PaymentMethod, then Area.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(codeTableGLMast, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(codeTablePaymentMethod, ref masterXmlDocInput, "PaymentMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(codeTableArea, ref masterXmlDocInput, "Area");
        }

        /// <summary>
        /// Write XML element with keys
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        /// <param name="xmlWriter">XmlWriter</param>
        /// <param name="xmlAction">XML Action</param>
        /// <param name="masterXmlDocInput">Reference of all Master Related Document XMLInput</param>
        /// <param name="keys">Key Values</param>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master"))
                return;
            DataTable dt = ds.Tables["master"];

            foreach (DataRow row in dt.Rows)
            {
                // Each row becomes a Location element that is closed at once, with no children.
                XmlDocumentWriter.WriteStartElement(xmlWriter, "Location", FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Parse XML
        /// </summary>
        /// <param name="xmlCreator">XmlCreator for checking XMLWriteAction</param>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // The parse table is built once, on the first call, and reused, so rows from
            // successive fragments pile up. Building it needs myDBSetting, which is set just
            // above.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            foreach (DataTable table in ds.Tables)
            {
                string tableName = table.TableName;
                // Only tables named Location are merged; any other inferred table is ignored.
                switch (tableName)
                {
                    case "Location":
                        // Records which columns the XML supplied, so SaveData can pass them to the
                        // shared saver.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);
                        if (myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Save Data to Database after parse for XMLFile
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        /// <param name="ds">DataSet which to Save</param>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            #region Save Master
            List<string> keyColumns = new List<string>();
            List<string> insertKeyColumns = new List<string>();

            string sql = "SELECT * FROM Location";
            keyColumns.Add("Location");
            // An empty message means success; otherwise it is logged, which requires WriteErrorLog
            // to be non-null.
            string message = XmlDocumentSaveData.SaveData(dbSetting, sql, "Location", ds.Tables["master"], keyColumns, insertKeyColumns, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (message != "")
            {
                WriteErrorLog(message);
            }
            #endregion
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Create Empty Parse Tables
        /// </summary>
        private void CreateParseTables()
        {
            #region myParseDs.Master
            // SELECT top 0 yields an empty table that carries the Location schema.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Location", false));
            myParseDs.Tables[0].TableName = "master";
            // Applies the exclude list to the schema copy, passing Location as the first-attribute
            // name.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], "Location");
            #endregion
        }

        /// <summary>
        /// Load Data To DataSet
        /// </summary>
        /// <param name="keys">Keys</param>
        /// <returns>DataSet</returns>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            // All keys are packed into one string parameter, which the SQL function List2 expands
            // into rows for the IN filter.
            string codeList = StringHelper.ToList2String(keys);
            string sql = "SELECT * FROM Location WHERE Location IN (SELECT * FROM List2(?))";

            DataTable tableMaster = myDBSetting.GetDataTable(sql, false, new object[] { codeList });
            if (tableMaster != null)
            {
                ds.Tables.Add(tableMaster);
            }
            // The table is renamed master, the name that WriteXML and LoadRelatedMasterDocument
            // check for.
            ds.Tables[0].TableName = "master";
            return ds;
        }
        #endregion
    }
}

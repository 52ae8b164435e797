/*
 * Moves payment-method records, which are single rows with no detail lines, between the
 * PaymentMethod table and XML. On export, rows are loaded by their PaymentMethod code and written
 * one element each. The SpecialAccType value is translated to and from words by a registered
 * converter pair. LoadRelatedMasterDocument queues the GL accounts, journal types and
 * document-number formats those rows refer to. On import, ParseXML builds an empty master template
 * once and appends each reader's rows to DS. SaveData shortens the two format-name columns to 20
 * characters, then hands the whole table to XmlDocumentSaveData.SaveData. The public methods store
 * the DBSetting the private helpers query with.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_PaymentMethod : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "PaymentMethod";
        /// <summary>
        /// The key column has the same name as the document type, so the element and its key
        /// attribute are both called PaymentMethod.
        /// </summary>
        public const string FIRSTATTRIBUTE = "PaymentMethod";
        List<string> myMasterExcludeColumn = new List<string>();
        List<string> myMasterBooleanColumn = new List<string>();
        List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Holds the one converter pair for SpecialAccType; the same list goes to the writer and to
        /// SaveData, so export and import translate that column the same way.
        /// </summary>
        List<XmlCustomDataTypeColumnConverter> myMasterCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();


        DataSet myParseDs;
        DBSetting myDBSetting;
        int myLayerOfMaster;

        public XmlDocConverter_PaymentMethod()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "MergeBankChargeTrans", "AcceptChequeNo", "IsActive" });

            // Links the SpecialAccType column to the two private translation methods below, one
            // for each direction.
            myMasterCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { new XmlCustomDataTypeColumnConverter("SpecialAccType", new ToXMLDataTypeDelegate(SpecialAccTypeToXML), new FromXMLDataTypeDelegate(SpecialAccTypeFromXML)) });

            myParseDs = new DataSet();
            myLayerOfMaster = 3;
        }

        #region IXmlDocumentConverter Members

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return myParseDs; }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        #endregion

        #region TelmeMexXmlDocumentConverter Members

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        /// <summary>
        /// Gathers, without repeats, every account, journal type and number format referenced by
        /// the requested payment methods, and queues each group under its own document type so
        /// those records can be exported too.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            if (ds.Tables.Contains("master") == false)
            {
                return;
            }

            DataTable table = ds.Tables["master"];
            List<string> bankAccounts = new List<string>();
            List<string> journalTypes = new List<string>();
            List<string> docNoFormats = new List<string>();

            foreach (DataRow row in table.Rows)
            {
                if (bankAccounts.Contains(row["BankAccount"].ToString()) == false)
                {
                    bankAccounts.Add(row["BankAccount"].ToString());
                }

                // The bank-charge account goes into the same list as the bank account, since both
                // are queued as GLMast; a method whose two accounts are both X adds X once.
                if (bankAccounts.Contains(row["BankChargeAccount"].ToString()) == false)
                {
                    bankAccounts.Add(row["BankChargeAccount"].ToString());
                }

                if (journalTypes.Contains(row["JournalType"].ToString()) == false)
                {
                    journalTypes.Add(row["JournalType"].ToString());
                }

                // Payment and receipt format names share one list because both are queued as
                // DocNoFormat documents.
                if (docNoFormats.Contains(row["PaymentFormatName"].ToString()) == false)
                {
                    docNoFormats.Add(row["PaymentFormatName"].ToString());
                }

                if (docNoFormats.Contains(row["ReceiptFormatName"].ToString()) == false)
                {
                    docNoFormats.Add(row["ReceiptFormatName"].ToString());
                }
            }

            XmlDocumentWriter.AddToMasterXmlDocumentInput(bankAccounts, ref masterXmlDocInput, "GLMast");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(journalTypes, ref masterXmlDocInput, "Journal");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(docNoFormats, ref masterXmlDocInput, "DocNoFormat");
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            if (ds.Tables.Contains("master") == false)
            {
                return;
            }

            DataTable table = ds.Tables["master"];

            foreach (DataRow row in table.Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, "PaymentMethod", "PaymentMethod", xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, myMasterCustomColumnConverter);
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            DataSet readDataSet = new DataSet();
            readDataSet.ReadXml(reader);
            foreach (DataTable table in readDataSet.Tables)
            {
                string TableName = table.TableName;

                // Only the PaymentMethod table is used; any other table ReadXml infers from the
                // reader is ignored.
                switch (TableName)
                {
                    case "PaymentMethod":
                        {
                            XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, table);
                            if (myParseDs.Tables.Contains("master"))
                            {
                                XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                            }
                        }
                        break;


                }
            }
        }

        /// <summary>
        /// Unlike the package save, this does no per-row work beyond trimming; existence checks,
        /// actions and progress are left to XmlDocumentSaveData.SaveData, which returns one error
        /// string for the whole table.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
           

            List<string> excludeColumn = new List<string>();
            List<string> valueOverrideColumn = new List<string>();

            string SqlStatement = "SELECT * FROM PaymentMethod";
            string errorMsg = "";

            excludeColumn.Add("PaymentMethod");

            if (ds.Tables.Contains("master"))
            {
                DataTable table = ds.Tables["master"];

                foreach (DataRow row in table.Rows)
                {
                   
                    // The trim changes the rows of the caller's DataSet itself; a 25-character
                    // format name keeps its first 20 characters, and names of 20 or fewer are
                    // unchanged.
                    if (row["PaymentFormatName"].ToString().Length > 20)
                    {
                        row["PaymentFormatName"] = row["PaymentFormatName"].ToString().Substring(0, 20);
                    }


                    if (row["ReceiptFormatName"].ToString().Length > 20)
                    {
                        row["ReceiptFormatName"] = row["ReceiptFormatName"].ToString().Substring(0, 20);
                    }
                }

                // The converter list passes through here so SpecialAccType words from the XML are
                // turned back into codes during the save.
                errorMsg = XmlDocumentSaveData.SaveData(dbSetting, SqlStatement, DOCUMENTTYPE, table, excludeColumn, valueOverrideColumn, myMasterBooleanColumn, myMasterXMLProvidedColumns, myMasterCustomColumnConverter, saveProgress, importCriteria);
                if (errorMsg != "") WriteErrorLog(errorMsg);
            }
        }

        #endregion

        /// <summary>
        /// Builds the empty master template from the table schema with "top 0" and removes the key
        /// column, which travels as the first attribute.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PaymentMethod", false));
            

            myParseDs.Tables[0].TableName = "master";
            
            //remove unnecessary columns:
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            
        }

        /// <summary>
        /// Unlike the DocKey lists, codes are strings, so they are joined with ToList2String and
        /// expanded by the List2 function inside the IN subquery.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet returnData = new DataSet();

            string commaList = "";

            commaList = StringHelper.ToList2String(keys);
                
            string sqlMaster = "SELECT * FROM PaymentMethod WHERE PaymentMethod IN (SELECT * FROM List2(?))";

            DataTable master = myDBSetting.GetDataTable(sqlMaster, false, commaList);

            if (master != null) returnData.Tables.Add(master);


            returnData.Tables[0].TableName = "master";
            
            return returnData;
        }

        /// <summary>
        /// Maps the stored codes SBK, SCH, SDP and SOP to Bank, Cash, Deposit and Others for the
        /// XML; any other value becomes an empty string.
        /// </summary>
        private string SpecialAccTypeToXML(object obj)
        {
            string str = "";

            if (obj.ToString() == "SBK") str = "Bank";
            else if (obj.ToString() == "SCH") str = "Cash";
            else if (obj.ToString() == "SDP") str = "Deposit";
            else if (obj.ToString() == "SOP") str = "Others";

            return str;
        }

        /// <summary>
        /// Reverses SpecialAccTypeToXML, ignoring case, so "cash" gives "SCH"; an unmatched word
        /// gives an empty string.
        /// </summary>
        private object SpecialAccTypeFromXML(string str)
        {
            object obj = "";

            if (string.Compare(str, "Bank", true) == 0) obj = "SBK";
            else if (string.Compare(str, "Cash", true) == 0) obj = "SCH";
            else if (string.Compare(str, "Deposit", true) == 0) obj = "SDP";
            else if (string.Compare(str, "Others", true) == 0) obj = "SOP";

            return obj;
        }
    }
}

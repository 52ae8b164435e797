/*
 * Moves general-ledger account rows of the GLMast table between the database and XML, and works
 * out which other master records exported accounts depend on. LoadData fetches the requested
 * accounts plus the AssetLink and StockSet rows that refer to them. LoadRelatedMasterDocument
 * turns those rows into key lists queued under Currency, AccType, GLMast, AssetLink and StockSet,
 * while WriteXML writes one GLMast element per account. On import, ParseXML builds a schema-only
 * "master" table once and merges GLMast tables from the XML into it, and SaveData passes that
 * table to the shared save routine. CashFlowCategory goes through a custom converter in both
 * directions.
 */
namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml;

    public class XmlDocConverter_Account : TelmeMexXmlDocumentConverter, IXmlDocumentConverter
    {
        /// <summary>
        /// Holds the single CashFlowCategory converter, which both SaveData and WriteXML use to map
        /// stored codes to XML text and back.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myMasterCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        private List<string> myMasterExcludeColumn = new List<string>();
        private DataSet myParseDs;
        public const string DOCUMENTTYPE = "GLMast";
        public const string FIRSTATTRIBUTE = "AccNo";
        private List<string> myMasterBooleanColumn = new List<string>();
        private int myLayerOfMaster;
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private CYDETOR.Data.DBSetting myDBSetting;

        public XmlDocConverter_Account()
        {
            // AccNo is the key column, so it is the only excluded column; this type has no boolean
            // columns.
            this.myMasterExcludeColumn.AddRange(new string[] { "AccNo" });
            this.myMasterBooleanColumn.AddRange(new string[0]);
            this.myMasterCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { new XmlCustomDataTypeColumnConverter("CashFlowCategory", new ToXMLDataTypeDelegate(this.CashFlowCategoryToXML), new FromXMLDataTypeDelegate(this.CashFlowCategoryFromXML)) });
            this.myParseDs = new DataSet();
            // Sets the value LayerOfMaster returns: AssetLink uses 3, while AccType and Area leave
            // it at zero.
            this.myLayerOfMaster = 2;
        }

        /// <summary>
        /// Matches obj.ToString exactly and with case: "I" gives "Investing Activities", while any
        /// other value, such as "X" or a lower-case "i", gives an empty string.
        /// </summary>
        private string CashFlowCategoryToXML(object obj)
        {
            string str = "";
            if (obj.ToString() == "O")
            {
                str = "Operating Activities";
            }
            else if (obj.ToString() == "I")
            {
                str = "Investing Activities";
            }
            else if (obj.ToString() == "F")
            {
                str = "Financing Activities";
            }
            return str;
        }

        /// <summary>
        /// Reverses CashFlowCategoryToXML but ignores case, so "investing activities" yields "I";
        /// text that matches none of the three yields an empty string, not null.
        /// </summary>
        private object CashFlowCategoryFromXML(string str)
        {
            object category = "";
            if (string.Compare(str, "Operating Activities", true) == 0)
            {
                category = "O";
            }
            else if (string.Compare(str, "Investing Activities", true) == 0)
            {
                category = "I";
            }
            else if (string.Compare(str, "Financing Activities", true) == 0)
            {
                category = "F";
            }
            return category;
        }

        private void CreateParseTables()
        {
            // The top 0 query returns only the GLMast column layout, with no rows.
            this.myParseDs.Tables.Add(this.myDBSetting.GetDataTable("SELECT top 0 * FROM GLMast", false, new object[0]));
            this.myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(this.myMasterExcludeColumn, this.myParseDs.Tables["master"], "AccNo");
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet set = new DataSet();
            string[] keysArray = keys;
            // The same list string is bound to every ? below: once for GLMast, twice for AssetLink
            // and three times for StockSet.
            string list = CYDETOR.Misc.StringHelper.ToList2String(keysArray);
            string xmlm = "SELECT * FROM GLMast WHERE AccNo IN (SELECT * FROM List2(?))";
            // An AssetLink row is picked if either of its account columns holds one of the keys.
            string xmlm2 = "SELECT * FROM AssetLink WHERE AssetAccNo IN(SELECT * FROM List2(?)) OR AssetDeprnAccNo IN(SELECT * FROM List2(?))";
            // A StockSet row matches when any of OpenStock, CloseStock or BalanceStock holds a
            // key.
            string xmlm3 = "SELECT * FROM StockSet WHERE OpenStock IN(SELECT * FROM List2(?)) OR CloseStock IN(SELECT * FROM List2(?)) OR BalanceStock IN(SELECT * FROM List2(?))";
            DataTable table = this.myDBSetting.GetDataTable(xmlm, false, new object[] { list });
            // LoadRelatedMasterDocument and WriteXML look the tables up by the names master,
            // assetLink and stockSet.
            table.TableName = "master";
            if (table != null)
            {
                set.Tables.Add(table);
            }
            DataTable table2 = this.myDBSetting.GetDataTable(xmlm2, false, new object[] { list, list });
            table2.TableName = "assetLink";
            if (table2 != null)
            {
                set.Tables.Add(table2);
            }
            DataTable table3 = this.myDBSetting.GetDataTable(xmlm3, false, new object[] { list, list, list });
            table3.TableName = "stockSet";
            if (table3 != null)
            {
                set.Tables.Add(table3);
            }
            return set;
        }

        public void LoadRelatedMasterDocument(CYDETOR.Data.DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            this.myDBSetting = dbSetting;
            DataSet set = this.LoadData(keys);
            if (set.Tables.Contains("master"))
            {
                DataTable table = set.Tables["master"];
                DataTable assetLinkTable = set.Tables["assetLink"];
                DataTable stockSetTable = set.Tables["stockSet"];
                List<string> masterXMLColumnValueList = new List<string>();
                List<string> accTypes = new List<string>();
                List<string> accNos = new List<string>();
                List<string> assetLinkKeys = new List<string>();
                List<string> stockSetKeys = new List<string>();
                // Gathers the distinct CurrencyCode, AccType and ParentAccNo values of the
                // exported accounts; each Contains check keeps a value from being listed twice.
                foreach (DataRow row in table.Rows)
                {
                    if (!masterXMLColumnValueList.Contains(row["CurrencyCode"].ToString()))
                    {
                        masterXMLColumnValueList.Add(row["CurrencyCode"].ToString());
                    }
                    if (!accTypes.Contains(row["AccType"].ToString()))
                    {
                        accTypes.Add(row["AccType"].ToString());
                    }
                    if (!accNos.Contains(row["ParentAccNo"].ToString()))
                    {
                        accNos.Add(row["ParentAccNo"].ToString());
                    }
                }
                // Making AccNo the primary key lets Rows.Find tell whether a referenced account is
                // already among the exported rows.
                table.PrimaryKey = new DataColumn[] { table.Columns["AccNo"] };
                foreach (DataRow assetLinkRow in assetLinkTable.Rows)
                {
                    // An account named by an asset link is queued only if it is not exported in
                    // this batch and not already listed.
                    if ((table.Rows.Find(assetLinkRow["AssetAccNo"]) == null) && !accNos.Contains(assetLinkRow["AssetAccNo"].ToString()))
                    {
                        accNos.Add(assetLinkRow["AssetAccNo"].ToString());
                    }
                    if ((table.Rows.Find(assetLinkRow["AssetDeprnAccNo"]) == null) && !accNos.Contains(assetLinkRow["AssetDeprnAccNo"].ToString()))
                    {
                        accNos.Add(assetLinkRow["AssetDeprnAccNo"].ToString());
                    }
                    // Joins both account numbers with a colon, e.g. "1500:1510", the form
                    // XmlDocConverter_AssetLink.LoadData splits to build its query.
                    string assetLinkKey = assetLinkRow["AssetAccNo"].ToString() + ":" + assetLinkRow["AssetDeprnAccNo"].ToString();
                    if (!assetLinkKeys.Contains(assetLinkKey))
                    {
                        assetLinkKeys.Add(assetLinkKey);
                    }
                }
                foreach (DataRow stockSetRow in stockSetTable.Rows)
                {
                    if ((table.Rows.Find(stockSetRow["OpenStock"]) == null) && !accNos.Contains(stockSetRow["OpenStock"].ToString()))
                    {
                        accNos.Add(stockSetRow["OpenStock"].ToString());
                    }
                    if ((table.Rows.Find(stockSetRow["CloseStock"]) == null) && !accNos.Contains(stockSetRow["CloseStock"].ToString()))
                    {
                        accNos.Add(stockSetRow["CloseStock"].ToString());
                    }
                    if ((table.Rows.Find(stockSetRow["BalanceStock"]) == null) && !accNos.Contains(stockSetRow["BalanceStock"].ToString()))
                    {
                        accNos.Add(stockSetRow["BalanceStock"].ToString());
                    }
                    // Three-part key in OpenStock, CloseStock, BalanceStock order, e.g. "A:B:C".
                    string stockSetKey = stockSetRow["OpenStock"].ToString() + ":" + stockSetRow["CloseStock"].ToString() + ":" + stockSetRow["BalanceStock"].ToString();
                    if (!stockSetKeys.Contains(stockSetKey))
                    {
                        stockSetKeys.Add(stockSetKey);
                    }
                }
                // Each key list is queued under the document type that exports it; parent accounts
                // and linked accounts both go under GLMast.
                XmlDocumentWriter.AddToMasterXmlDocumentInput(masterXMLColumnValueList, ref masterXmlDocInput, "Currency");
                XmlDocumentWriter.AddToMasterXmlDocumentInput(accTypes, ref masterXmlDocInput, "AccType");
                XmlDocumentWriter.AddToMasterXmlDocumentInput(accNos, ref masterXmlDocInput, "GLMast");
                XmlDocumentWriter.AddToMasterXmlDocumentInput(assetLinkKeys, ref masterXmlDocInput, "AssetLink");
                XmlDocumentWriter.AddToMasterXmlDocumentInput(stockSetKeys, ref masterXmlDocInput, "StockSet");
            }
        }

        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Stored first because CreateParseTables runs its query through myDBSetting.
            this.myDBSetting = dbSetting;
            if (this.myParseDs.Tables.Count == 0)
            {
                this.CreateParseTables();
            }
            DataSet set = new DataSet();
            set.ReadXml(reader);
            foreach (DataTable table in set.Tables)
            {
                string tableName = table.TableName;
                // Only XML tables named GLMast are merged, and any other table the reader yields
                // is ignored.
                if (tableName == "GLMast")
                {
                    XMLConverter.ConvertDataColumnToList(ref this.myMasterXMLProvidedColumns, table);
                    if (this.myParseDs.Tables.Contains("master"))
                    {
                        XmlDocumentParser.ParseXMLTable(this.myParseDs.Tables["master"], table, new List<string>());
                    }
                }
            }
        }

        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> noFurtherUpdateIfUsed = new List<string>();
            List<string> noFurtherDelIfUsed = new List<string>();
            string xmlm = "SELECT * FROM GLMast";
            // AccNo is the only column in noFurtherUpdateIfUsed.
            noFurtherUpdateIfUsed.Add("AccNo");
            // Unlike the other converters, this one passes its CashFlowCategory converter so
            // imported text is turned back into codes.
            string errorMessage = XmlDocumentSaveData.SaveData(dbSetting, xmlm, "GLMast", ds.Tables["master"], noFurtherUpdateIfUsed, noFurtherDelIfUsed, this.myMasterBooleanColumn, this.myMasterXMLProvidedColumns, this.myMasterCustomColumnConverter, saveProgress, importCriteria);
            if (errorMessage != "")
            {
                WriteErrorLog(errorMessage);
            }
        }

        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;
            DataSet set = this.LoadData(keys);
            if (set.Tables.Contains("master"))
            {
                foreach (DataRow row in set.Tables["master"].Rows)
                {
                    // Each account becomes a GLMast element keyed by AccNo. The assetLink and
                    // stockSet tables loaded with it are not written here.
                    XmlDocumentWriter.WriteStartElement(xmlWriter, "GLMast", "AccNo", xmlAction, row, this.myMasterExcludeColumn, this.myMasterBooleanColumn, this.myMasterCustomColumnConverter);
                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                }
            }
        }

        public string DocumentType
        {
            get
            {
                // GLMast is also the element name in ParseXML and WriteXML and the queue name used
                // for related accounts.
                return DOCUMENTTYPE;
            }
        }

        public DataSet DS
        {
            get
            {
                return this.myParseDs;
            }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get
            {
                return this.myMasterXMLProvidedColumns;
            }
        }

        public int LayerOfMaster
        {
            get
            {
                return this.myLayerOfMaster;
            }
        }
    }
}

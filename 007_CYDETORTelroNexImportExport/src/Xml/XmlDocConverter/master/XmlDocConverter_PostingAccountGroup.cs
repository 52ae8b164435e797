/*
 * Moves posting account groups, which are single rows keyed by AccountGroup, between the
 * PostingAccountGroup table and XML. On export, rows are loaded by their group codes and written
 * one element each. LoadRelatedMasterDocument queues every GL account the groups refer to. On
 * import, ParseXML builds an empty master template once and appends each reader's rows to DS.
 * SaveData then passes the master table straight to XmlDocumentSaveData.SaveData. The public
 * methods store the DBSetting the private helpers use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_PostingAccountGroup : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "PostingAccountGroup";
        /// <summary>
        /// AccountGroup is the key written as the element's first attribute and used by LoadData to
        /// select rows.
        /// </summary>
        public const string FIRSTATTRIBUTE = "AccountGroup";
        List<string> myMasterExcludeColumn = new List<string>();
        List<string> myMasterBooleanColumn = new List<string>();
        List<string> myMasterXMLProvidedColumns = new List<string>();

        DataSet myParseDs;
        DBSetting myDBSetting;
        int myLayerOfMaster;

        public XmlDocConverter_PostingAccountGroup()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // No column of this table is listed as boolean, so the writer and the save get an
            // empty list.
            myMasterBooleanColumn.AddRange(new string[] { });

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
        /// Collects the account codes named in seven sales and purchase columns of each group into
        /// one list without repeats, and queues them all as GLMast documents.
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

            List<string> glaccounts = new List<string>();
            foreach (DataRow row in table.Rows)
            {
                // A code used in several columns or groups is added once; a group whose SalesCode
                // and CashSalesCode are both X contributes X once.
                if (glaccounts.Contains(row["SalesCode"].ToString()) == false)
                {
                    glaccounts.Add(row["SalesCode"].ToString());
                }

                if (glaccounts.Contains(row["CashSalesCode"].ToString()) == false)
                {
                    glaccounts.Add(row["CashSalesCode"].ToString());
                }

                if (glaccounts.Contains(row["SalesReturnCode"].ToString()) == false)
                {
                    glaccounts.Add(row["SalesReturnCode"].ToString());
                }

                if (glaccounts.Contains(row["SalesDiscountCode"].ToString()) == false)
                {
                    glaccounts.Add(row["SalesDiscountCode"].ToString());
                }

                if (glaccounts.Contains(row["PurchaseDiscountCode"].ToString()) == false)
                {
                    glaccounts.Add(row["PurchaseDiscountCode"].ToString());
                }

                if (glaccounts.Contains(row["PurchaseCode"].ToString()) == false)
                {
                    glaccounts.Add(row["PurchaseCode"].ToString());
                }

                if (glaccounts.Contains(row["PurchaseReturnCode"].ToString()) == false)
                {
                    glaccounts.Add(row["PurchaseReturnCode"].ToString());
                }
            }

            XmlDocumentWriter.AddToMasterXmlDocumentInput(glaccounts, ref masterXmlDocInput, "GLMast");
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
                // Each group is written as one self-contained element with no children, so it is
                // closed right after it is opened.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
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

                // Only the table named after DOCUMENTTYPE is copied into the template; other
                // tables from the reader are ignored.
                switch (TableName)
                {
                    case DOCUMENTTYPE:
                        {
                            // Records which columns the XML supplied, so the later save can tell
                            // supplied values from absent ones.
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
        /// Hands the whole parsed master table to XmlDocumentSaveData.SaveData and logs its
        /// combined error text once, when it is not empty.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> excludeColumn = new List<string>();
            List<string> valueOverrideColumn = new List<string>();

            string SqlStatement = "SELECT * FROM PostingAccountGroup";
            string errorMsg = "";

            // The key column is kept out of the copied values, as in the other master converters.
            excludeColumn.Add(FIRSTATTRIBUTE);

            errorMsg = XmlDocumentSaveData.SaveData(dbSetting, SqlStatement, DOCUMENTTYPE, ds.Tables["master"], excludeColumn, valueOverrideColumn, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);

            if (errorMsg != "") WriteErrorLog(errorMsg);
        }

        #endregion

        /// <summary>
        /// "top 0" gives an empty table with the database columns; the key column is then removed
        /// because it travels as the first attribute.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PostingAccountGroup", false));
            
            myParseDs.Tables[0].TableName = "master";
            
            //remove unnecessary columns:
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet returnData = new DataSet();

            string commaList = "";

            // Group codes are strings, so they are joined with ToList2String and expanded by List2
            // in the query, the same way as the payment-method codes.
            commaList = StringHelper.ToList2String(keys);
                

            string sqlMaster = "SELECT * FROM PostingAccountGroup WHERE AccountGroup IN (SELECT * FROM List2(?))";

            DataTable master = myDBSetting.GetDataTable(sqlMaster, false, commaList);

            if (master != null) returnData.Tables.Add(master);


            returnData.Tables[0].TableName = "master";
            
            return returnData;
        }
    }
}

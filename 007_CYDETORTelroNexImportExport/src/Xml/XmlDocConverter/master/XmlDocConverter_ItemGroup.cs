/*
 * Moves item group rows between the ItemGroup database table and XML documents. On export,
 * LoadRelatedMasterDocument first gathers the distinct GL account codes the selected groups refer
 * to and queues them as GLMast inputs, and WriteXML writes one element per group. On import,
 * ParseXML builds a schema-only "master" table once, appends every XML table named ItemGroup to it
 * and records the supplied columns. SaveData then writes the "master" table keyed on ItemGroup
 * using that column list, so ParseXML has to run before SaveData.
 */
using System;
using System.Data;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_ItemGroup : TelmeMexXmlDocumentConverter
    {
        #region Declaration
        public const string DOCUMENTTYPE = "ItemGroup";
        public const string FIRSTATTRIBUTE = "ItemGroup";

        /// <summary>
        /// Contains only "ItemGroup", which is also the first-attribute column. The list is used
        /// both when writing and when trimming the parse table.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Populated by ParseXML and read by SaveData, so it stays empty until an ItemGroup table
        /// has been parsed.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Receives rows from every ParseXML call in a single "master" table that is created once.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;

        private int myLayerOfMaster; 
        #endregion

        #region Public Properties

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

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }
        #endregion

        public XmlDocConverter_ItemGroup()
        {
            myMasterExcludeColumn.AddRange(new string[] { "ItemGroup" });           
            myMasterBooleanColumn.AddRange(new string[] { });         

            myParseDs = new DataSet();
            // Fixed at 3 and returned by LayerOfMaster.
            myLayerOfMaster = 3;
        }


        /// <summary>
        /// The keys select the same groups that WriteXML exports, so the GL codes queued here match
        /// the groups being written.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        // LoadData below runs through myDBSetting, so it is set first.
        myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // With no "master" table, nothing is queued in masterXmlDocInput.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable dtMaster = ds.Tables["master"];
            // Collects the codes without duplicates. For example, if two groups both use the same
            // SalesCode and PurchaseCode, each value is added once.
            List<string> idList = new List<string>();
            foreach (DataRow dr in dtMaster.Rows)
            {
                //GLMast
                if(!idList.Contains(dr["SalesCode"].ToString()))
                    idList.Add(dr["SalesCode"].ToString());
                // Each of the eight account columns goes through the same check-then-add step, and
                // the column values are read with ToString.
                if (!idList.Contains(dr["CashSalesCode"].ToString()))
                    idList.Add(dr["CashSalesCode"].ToString());
                if (!idList.Contains(dr["SalesReturnCode"].ToString()))
                    idList.Add(dr["SalesReturnCode"].ToString());
                if (!idList.Contains(dr["SalesDiscountCode"].ToString()))
                    idList.Add(dr["SalesDiscountCode"].ToString());
                if (!idList.Contains(dr["PurchaseDiscountCode"].ToString()))
                    idList.Add(dr["PurchaseDiscountCode"].ToString());
                if (!idList.Contains(dr["PurchaseCode"].ToString()))
                    idList.Add(dr["PurchaseCode"].ToString());
                if (!idList.Contains(dr["PurchaseReturnCode"].ToString()))
                    idList.Add(dr["PurchaseReturnCode"].ToString());
                if (!idList.Contains(dr["BalanceStockCode"].ToString()))
                    idList.Add(dr["BalanceStockCode"].ToString());
            }
            // The collected codes are passed in one call under the document type "GLMast", through
            // the ref list the caller supplied.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(idList, ref masterXmlDocInput, "GLMast");
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // LoadData needs myDBSetting, so it is assigned before loading.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // If no "master" table was loaded, the method returns without writing.
            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow masterDr in ds.Tables["master"].Rows)
            {
                // Writes one start element per group row with no custom converters and closes it
                // immediately.
                XmlDocumentWriter.WriteStartElement(xmlWriter,DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction,masterDr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
   
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Assigned first because CreateParseTables queries through it.
            myDBSetting = dbSetting;

            // Runs only on the first call, so repeated parses accumulate into the same table.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            //Read XML, store all data to a DataSet
            DataSet dsXML = new DataSet();
            dsXML.ReadXml(reader);

            //Loop DataSet's DataTable (all table irrelevant in sequence)
            foreach (DataTable dt in dsXML.Tables)
            {
                string tableName = dt.TableName;

                // Only tables named ItemGroup are merged, and other tables in the XML are skipped.
                if (tableName == DOCUMENTTYPE)
                {
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);

                    if (myParseDs.Tables.Contains("master"))
                    {
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                    }
                }
            }
        }

        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportData.ImportCriteria importCriteria)
        {
            List<string> primaryColumnList = new List<string>();
            List<string> allowEmptyPrimaryKeyList = new List<string>();
            string sqlSelect;

            sqlSelect = "SELECT * FROM ItemGroup";
            // Single-column key with no columns allowed to have an empty key.
            primaryColumnList.Add("ItemGroup");
            string result = XmlDocumentSaveData.SaveData(dbSetting, sqlSelect, DOCUMENTTYPE, ds.Tables["master"], primaryColumnList, allowEmptyPrimaryKeyList
                                                               , myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            // A non-empty result string is logged as an error, and an empty one means nothing is
            // logged.
            if (result != "")
                WriteErrorLog(result);
        }

        #region Private
        private void CreateParseTables()
        {
            // A zero-row select gives the database columns, and the table is renamed "master"
            // before the excluded column is removed by that name.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemGroup", false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], DOCUMENTTYPE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            // The keys become one string bound to the ? placeholder and passed to List2 in the IN
            // subquery.
            string keyStr = StringHelper.ToList2String(keys);

            string sqlCmd = "SELECT * FROM ItemGroup WHERE ItemGroup IN (SELECT * FROM List2(?))";

            DataTable dt = myDBSetting.GetDataTable(sqlCmd, false, keyStr);
            if (dt != null)
                ds.Tables.Add(dt);
            // The rename to "master" lets the callers' Contains checks find the table.
            ds.Tables[0].TableName = "master";
            return ds;
        } 
        #endregion
    }
}

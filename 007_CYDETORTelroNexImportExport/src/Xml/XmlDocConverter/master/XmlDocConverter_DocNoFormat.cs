/*
 * Moves rows of the DocNoFormat table to and from XML as DocNoFormat elements, keyed on the Name
 * column. Unlike the simpler converters, it maps the DocType column through a pair of functions.
 * When writing, a stored two-letter code becomes a readable label; when parsing and saving, a
 * label becomes a code again. WriteXML loads the requested names and writes each row with that
 * converter. ParseXML fills a "master" table that has DocNoFormat's columns and records which
 * columns the XML supplied. SaveData shortens each Name to 20 characters and passes the table, the
 * converter and the recorded columns to the shared saver, which matches rows on Name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;

using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_DocNoFormat : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "DocNoFormat";
        public string DocumentType { get { return DOCUMENTTYPE; } }

        public const string FIRSTATTRIBUTE = "Name";

        /// <summary>
        /// Built on the first ParseXML call and reused after that, so repeated parses add rows to
        /// the same "master" table.
        /// </summary>
        private DataSet myParseDs;
        public DataSet DS { get { return myParseDs; } }
        private DBSetting myDBSetting;

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();

        /// <summary>
        /// Set by ParseXML and read by SaveData as the columns the XML actually carried.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }
        /// <summary>
        /// Holds the DocType converter. The same instance is used for writing and saving, so both
        /// directions of the mapping stay paired.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myMasterCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        /// <summary>
        /// Stays 0; nothing here changes it.
        /// </summary>
        private int myLayerOfMaster = 0;
        public int LayerOfMaster { get { return myLayerOfMaster; } }

        public XmlDocConverter_DocNoFormat()
        {
            // Name, the key, is excluded from the general column list. The writer and the saver
            // receive it separately.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // IsDefault and OneMonthOneSet are handled as booleans when writing and saving.
            myMasterBooleanColumn.AddRange(new string[] { "IsDefault", "OneMonthOneSet" });

            // Binds the DocType column to DocTypeToXML for output and DocTypeFromXML for input.
            // For example, a stored "IV" is written as "Invoice", and "Invoice" reads back as
            // "IV".
            myMasterCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[]{
                                                        new XmlCustomDataTypeColumnConverter("DocType", new ToXMLDataTypeDelegate(DocTypeToXML), new FromXMLDataTypeDelegate(DocTypeFromXML))
                                                        });

            myParseDs = new DataSet();
        }

        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // Stored before LoadData runs, because LoadData queries through it.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            // Writes nothing if no "master" table was loaded.
            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow drMaster in ds.Tables["master"].Rows)
            {
                // Master Attribute
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, drMaster, myMasterExcludeColumn, myMasterBooleanColumn, myMasterCustomColumnConverter);

                // Closes the element opened for the current row.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The parse table is created on the first call only.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            // DocNoFormat elements become a table named DocNoFormat.
            ds.ReadXml(reader);

            foreach (DataTable dtTable in ds.Tables)
            {
                string sTableName = dtTable.TableName;

                if (sTableName == DOCUMENTTYPE)
                {
                    // Replaces, by reference, the provided-column list with this XML table's
                    // columns.
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dtTable);
                    if (myParseDs.Tables.Contains("master"))
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dtTable, new List<string>());
                }
            }
        }

        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> masterCompareColumn = new List<string>();
            List<string> masterDataLengCheck = new List<string>();

            // Every stored row is read for the saver to compare against.
            String getSQL = @"SELECT * FROM DocNoFormat";

            // Incoming rows are matched on Name.
            masterCompareColumn.Add(FIRSTATTRIBUTE);

            // Nothing is saved when the DataSet has no "master" table.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable masterTable = ds.Tables["master"];

            // Changes the rows of the passed DataSet in place, so the caller's table sees the
            // shortened names too.
            foreach ( DataRow masterRow in masterTable.Rows)
            {
                // Names of 20 characters or fewer are left unchanged. A 25-character name keeps
                // its first 20 characters. Two names that share their first 20 characters end up
                // with the same compare value.
                if (masterRow[FIRSTATTRIBUTE].ToString().Length > 20)
                {
                    masterRow[FIRSTATTRIBUTE] = masterRow[FIRSTATTRIBUTE].ToString().Substring(0, 20);
                }
            }


            // Unlike the other converters, this passes the DocType converter to the saver, so
            // DocType labels are mapped back to codes on the way in.
            String masterReturnString = XmlDocumentSaveData.SaveData(dbSetting, getSQL, DOCUMENTTYPE, masterTable, masterCompareColumn, masterDataLengCheck, myMasterBooleanColumn, myMasterXMLProvidedColumns, myMasterCustomColumnConverter, saveProgress, importCriteria);
            // Any text the saver returns is sent to the error log.
            if (masterReturnString != "") WriteErrorLog(masterReturnString);

        }

        private void CreateParseTables()
        {
            // Creating Master Table
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM DocNoFormat", false));
            myParseDs.Tables[0].TableName = "master";
            // Removes Name from the parse table.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet dataSource = new DataSet();
            // Joins the keys into one string for the single ? parameter of List2.
            String keysStr = StringHelper.ToList2String(keys);

            // Filters on Name, the key column.
            String masterSQL = @"SELECT * FROM DocNoFormat WHERE Name IN (SELECT * FROM List2(?))";
            DataTable masterDataTable = myDBSetting.GetDataTable(masterSQL, false, keysStr);
            if (masterDataTable != null)
                dataSource.Tables.Add(masterDataTable);
            dataSource.Tables[0].TableName = "master";

            return dataSource;
        }

        /// <summary>
        /// Turns a stored two-letter DocType code into the label written to XML. For example, "PV"
        /// becomes "Cash payment". A code that no case matches gives an empty string.
        /// </summary>
        private String DocTypeToXML(Object obj)
        {
            string value = "";
            // The value is compared as text, so whatever the column holds is converted with
            // ToString first.
            switch (obj.ToString())
            {
                case "OR":
                    value = "Cash Receipt";
                    break;
                case "PV":
                    value = "Cash payment";
                    break;
                case "JE":
                    value = "Journal Entry";
                    break;
                case "QT":
                    value = "Quotation";
                    break;
                case "SO":
                    value = "Sales Order";
                    break;
                case "DO":
                    value = "Delivery Order";
                    break;
                case "IV":
                    value = "Invoice";
                    break;
                case "CS":
                    value = "Cash Sale";
                    break;
                case "CN":
                    value = "Credit Note";
                    break;
                case "DN":
                    value = "Debit Note";
                    break;
                case "XS":
                    value = "Cancel S/O";
                    break;
                case "DR":
                    value = "Delivery Return";
                    break;
                case "CG":
                    value = "Consignment";
                    break;
                case "RQ":
                    value = "Request Quotation";
                    break;
                case "PO":
                    value = "Purchase Order";
                    break;
                case "GR":
                    value = "Goods Receive";
                    break;
                case "PI":
                    value = "Purchase Invoice";
                    break;
                case "CP":
                    value = "Cash Purchase";
                    break;
                case "PR":
                    value = "Purchase Return";
                    break;
                case "XP":
                    value = "Cancel P/O";
                    break;
                case "GT":
                    value = "Goods Return";
                    break;
                case "SG":
                    value = "Supplier Consignment";
                    break;
                case "SA":
                    value = "Stock Adjustment";
                    break;
                case "SI":
                    value = "Stock Issue";
                    break;
                case "WO":
                    value = "Stock Write Off";
                    break;
                case "AS":
                    value = "Stock Assembly";
                    break;
                case "AO":
                    value = "Stock Assembly Order";
                    break;
                case "UC":
                    value = "Stock UOM Conversion";
                    break;
                case "ST":
                    value = "Stock Transfer";
                    break;
                case "SR":
                    value = "Stock Receive";
                    break;
                default:
                    break;
            }
            // Still "" if no case matched.
            return value;
        }

        /// <summary>
        /// Turns a DocType label read from XML back into its two-letter code, the reverse of
        /// DocTypeToXML. For example, "Stock Transfer" gives "ST". A label that no case matches
        /// gives an empty string.
        /// </summary>
        private Object DocTypeFromXML(string str)
        {
            object value = "";
            // The comparison is an exact, case-sensitive string match.
            switch (str)
            {
                case "Cash Receipt":
                    value = "OR";
                    break;
                // Both capitalisations map to "PV". The lower-case form is the one DocTypeToXML
                // writes, so a written label reads back to the same code.
                case "Cash payment":
                case "Cash Payment":
                    value = "PV";
                    break;
                case "Journal Entry":
                    value = "JE";
                    break;
                case "Quotation":
                    value = "QT";
                    break;
                case "Sales Order":
                    value = "SO";
                    break;
                case "Delivery Order":
                    value = "DO";
                    break;
                case "Invoice":
                    value = "IV";
                    break;
                case "Cash Sale":
                    value = "CS";
                    break;
                case "Credit Note":
                    value = "CN";
                    break;
                case "Debit Note":
                    value = "DN";
                    break;
                case "Cancel S/O":
                    value = "XS";
                    break;
                case "Delivery Return":
                    value = "DR";
                    break;
                case "Consignment":
                    value = "CG";
                    break;
                case "Request Quotation":
                    value = "RQ";
                    break;
                case "Purchase Order":
                    value = "PO";
                    break;
                case "Goods Receive":
                    value = "GR";
                    break;
                case "Purchase Invoice":
                    value = "PI";
                    break;
                case "Cash Purchase":
                    value = "CP";
                    break;
                case "Purchase Return":
                    value = "PR";
                    break;
                case "Cancel P/O":
                    value = "XP";
                    break;
                case "Goods Return":
                    value = "GT";
                    break;
                case "Supplier Consignment":
                    value = "SG";
                    break;
                case "Stock Adjustment":
                    value = "SA";
                    break;
                case "Stock Issue":
                    value = "SI";
                    break;
                case "Stock Write Off":
                    value = "WO";
                    break;
                case "Stock Assembly":
                    value = "AS";
                    break;
                case "Stock Assembly Order":
                    value = "AO";
                    break;
                case "Stock UOM Conversion":
                    value = "UC";
                    break;
                case "Stock Transfer":
                    value = "ST";
                    break;
                case "Stock Receive":
                    value = "SR";
                    break;
                default:
                    break;
            }
            // Still "" when the label was not recognised.
            return value;
        }
    }
}

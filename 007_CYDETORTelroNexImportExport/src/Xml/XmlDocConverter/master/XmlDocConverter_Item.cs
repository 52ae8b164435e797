/*
 * Moves item master records, with their UOM, batch, replacement, sub code, BOM, price, opening and
 * serial number rows, between the database and XML. On export, LoadData reads every table for a
 * list of item codes into a DataSet with fixed table names. LoadRelatedMasterDocument collects the
 * codes of other masters those rows point to, and WriteXML writes one nested element per item. On
 * import, ParseXML merges each incoming XML document into the shared myParseDs, whose empty tables
 * are built from the database schema on the first call. SaveData then makes two passes: the first
 * saves each item entity, and the second rebuilds BOM, price and opening rows. myDBSetting is set
 * by the export and parse entry points and also read by SaveData, so one of them must run first.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using Convert = CYDETOR.Data.Convert;

using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Stock.ItemCurrencyPrice;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    /// <summary>
    /// Holds, for the master and for each detail section, a list of columns to leave out and a list
    /// of columns to treat as booleans. Both the writer and the parser read these lists, so a
    /// change to one list affects export and import together.
    /// </summary>
    public class XmlDocConverter_Item : TelmeMexXmlDocumentConverter
    {
        /// <summary>
        /// Master Document Type
        /// </summary>
        public const string DOCUMENTTYPE = "Item";

        /// <summary>
        /// First Attribute of Document type, Eg Document type = Debtor, FirstAttribute = AccNo 
        /// </summary>
        public const string FIRSTATTRIBUTE = "ItemCode";

        /// <summary>
        /// Set at the start of LoadRelatedMasterDocument, WriteXML and ParseXML, and read by
        /// LoadData and CreateParseTables. SaveData does not assign it but reads it for the login
        /// user and the opening GUID update, so it relies on an earlier call having set it.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;

        #region IXmlDocumentConverter Members

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        //To store the parsed xml into this DataSet
        private DataSet myParseDs;
        public DataSet DS
        {
            get { return myParseDs; }
        }

        //-----------
        //For Master

        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Columns named here are passed to the writer on export and, for the master, to UpdateRow
        /// on import, so both directions treat them as booleans.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled in ParseXML from the columns present in the parsed Item element, and passed to
        /// UpdateRow in SaveData together with each master row. It reflects the last document
        /// parsed.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        ////For UOM
        private List<string> myUOMDetailExcludeColumn = new List<string>();
        private List<string> myUOMDetailBooleanColumn = new List<string>();

        ////For Batch
        private List<string> myBatchDetailExcludeColumn = new List<string>();
        private List<string> myBatchDetailBooleanColumn = new List<string>();

        ////For Replacement
        private List<string> myReplacementDetailExcludeColumn = new List<string>();
        private List<string> myReplacementDetailBooleanColumn = new List<string>();

        ////For ItemSubCode
        private List<string> myItemSubCodeDetailExcludeColumn = new List<string>();
        private List<string> myItemSubCodeDetailBooleanColumn = new List<string>();

        ////For BOM
        private List<string> myBOMDetailExcludeColumn = new List<string>();
        private List<string> myBOMDetailBooleanColumn = new List<string>();

        ////For Price
        private List<string> myPriceDetailExcludeColumn = new List<string>();
        private List<string> myPriceDetailBooleanColumn = new List<string>();

        ////For Opening
        private List<string> myOpeningDetailExcludeColumn = new List<string>();
        private List<string> myOpeningDetailBooleanColumn = new List<string>();

        ////For SerialNoTransSubDetail
        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();

        /// <summary>
        /// Lets CostingMethod travel as text in XML while the database holds a number, using the
        /// two converter methods at the end of the class.
        /// </summary>
        private List<XmlCustomDataTypeColumnConverter> myMasterCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();

        
        #endregion

        /// <summary>
        /// Fixed at 4 by the constructor and exposed read-only through LayerOfMaster. Nothing in
        /// this class reads it.
        /// </summary>
        private int myLayerOfMaster;
        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        /// <summary>
        /// Fills every column list and the converter list once. Empty boolean lists are still
        /// created so that each section can pass a non-null list.
        /// </summary>
        public XmlDocConverter_Item()
        {
            // DocKey is left out of the master element, and ItemCode is left out because it is
            // written as the first attribute instead.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE, "DocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "StockControl", "HasSerialNo", "HasBatchNo", "IsActive", "IsCalcBonusPoint", "HasPromoter" });

            myUOMDetailExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myUOMDetailBooleanColumn.AddRange(new string[] {});

            myBatchDetailExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myBatchDetailBooleanColumn.AddRange(new string[] {});

            myReplacementDetailExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myReplacementDetailBooleanColumn.AddRange(new string[] {});

            myItemSubCodeDetailExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myItemSubCodeDetailBooleanColumn.AddRange(new string[] {});

            myBOMDetailExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myBOMDetailBooleanColumn.AddRange(new string[] {});

            // ItemPriceKey is left out so that imported prices get new keys. On import, SaveData
            // deletes the old price rows and adds new ones.
            myPriceDetailExcludeColumn.AddRange(new string[] { "ItemPriceKey", FIRSTATTRIBUTE });
            myPriceDetailBooleanColumn.AddRange(new string[] { "UseFixedPrice" });

            myOpeningDetailExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            myOpeningDetailBooleanColumn.AddRange(new string[] {});

            // Cancelled is the only boolean column in the serial number section.
            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            // Pairs the CostingMethod column with its to-XML and from-XML delegates. Only the
            // master section has a custom converter; the detail sections pass empty converter
            // lists.
            myMasterCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { 
               new XmlCustomDataTypeColumnConverter("CostingMethod", new ToXMLDataTypeDelegate(CostingMethodToXML), new FromXMLDataTypeDelegate(CostingMethodFromXML))
            });

            // myParseDs starts with no tables, and that empty state is what makes ParseXML call
            // CreateParseTables on its first run.
            myParseDs = new DataSet();
            myLayerOfMaster = 4;
        }

        /// <summary>
        /// Reads the same rows that WriteXML would write and queues, per master type, the distinct
        /// codes these items reference, so that those masters can be exported alongside them.
        /// masterXmlDocInput is passed by reference and grows with each call.
        /// </summary>
        public void LoadRelatedMasterDocument(CYDETOR.Data.DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet ds = LoadData(keys);
            // If the loaded DataSet has no master table, nothing is queued for any master type.
            if (!ds.Tables.Contains("master"))
                return;
            DataTable dt = ds.Tables["master"];
            DataTable dtReplacementDetail = ds.Tables["replacementDetail"];
            DataTable dtBomDetail = ds.Tables["bomDetail"];
            DataTable dtPriceDetail = ds.Tables["priceDetail"];
            DataTable dtOpeningDetail = ds.Tables["openingDetail"];

            // One list per referenced master type. The Contains checks keep each list free of
            // duplicates. DBNull values become empty strings through ToString and are collected
            // like any other code.
            List<string> arrayForeignKey0User = new List<string>();
            List<string> arrayForeignKey0ItemGroup = new List<string>();
            List<string> arrayForeignKey0ItemType = new List<string>();
            List<string> arrayForeignKey0ItemBrand = new List<string>();
            List<string> arrayForeignKey0ItemModel = new List<string>();
            List<string> arrayForeignKey0Item = new List<string>();
            List<string> arrayForeignKey0TaxType = new List<string>();
            List<string> arrayForeignKey0PriceCategory = new List<string>();
            List<string> arrayForeignKey0Debtor = new List<string>();
            List<string> arrayForeignKey0Creditor = new List<string>();
            List<string> arrayForeignKey0Location = new List<string>();

            foreach (DataRow dr in dt.Rows)
            {
                // Each master row contributes its group, type, brand, model, two tax types and two
                // user IDs.
                if (!arrayForeignKey0ItemGroup.Contains(dr["ItemGroup"].ToString()))
                    arrayForeignKey0ItemGroup.Add(dr["ItemGroup"].ToString());
                if (!arrayForeignKey0ItemType.Contains(dr["ItemType"].ToString()))
                    arrayForeignKey0ItemType.Add(dr["ItemType"].ToString());
                if (!arrayForeignKey0ItemBrand.Contains(dr["ItemBrand"].ToString()))
                    arrayForeignKey0ItemBrand.Add(dr["ItemBrand"].ToString());
                if (!arrayForeignKey0ItemModel.Contains(dr["ItemModel"].ToString()))
                    arrayForeignKey0ItemModel.Add(dr["ItemModel"].ToString());
                // Sales and purchase tax types go into one list. For example, SR and ZR on one
                // item and SR on another yield [SR, ZR].
                if (!arrayForeignKey0TaxType.Contains(dr["TaxType"].ToString()))
                    arrayForeignKey0TaxType.Add(dr["TaxType"].ToString());
                if (!arrayForeignKey0TaxType.Contains(dr["PurchaseTaxType"].ToString()))
                    arrayForeignKey0TaxType.Add(dr["PurchaseTaxType"].ToString());
                // The creating and last modifying users share one list, which is queued under
                // "Users".
                if (!arrayForeignKey0User.Contains(dr["CreatedUserID"].ToString()))
                    arrayForeignKey0User.Add(dr["CreatedUserID"].ToString());
                if (!arrayForeignKey0User.Contains(dr["LastModifiedUserID"].ToString()))
                    arrayForeignKey0User.Add(dr["LastModifiedUserID"].ToString());
            }
            // Rows.Find needs a primary key, so ItemCode is made the key here, before the
            // replacement and BOM loops use Find.
            dt.PrimaryKey = new DataColumn[] { dt.Columns[FIRSTATTRIBUTE] };

            // A replacement item code is queued only if it is not one of the items already loaded.
            // For example, when exporting A and B, with A replaced by B and by C, only C is queued
            // as an Item reference.
            foreach (DataRow dr in dtReplacementDetail.Rows)
            {
                if ((dt.Rows.Find(dr["ReplacementItemCode"]) == null) && (!arrayForeignKey0Item.Contains(dr["ReplacementItemCode"].ToString())))
                    arrayForeignKey0Item.Add(dr["ReplacementItemCode"].ToString());
            }
            // BOM sub items follow the same rule: codes among the loaded items are skipped, and
            // the rest go into the same Item list as the replacements.
            foreach (DataRow dr in dtBomDetail.Rows)
            {
                if ((dt.Rows.Find(dr["SubItemCode"]) == null) && (!arrayForeignKey0Item.Contains(dr["SubItemCode"].ToString())))
                    arrayForeignKey0Item.Add(dr["SubItemCode"].ToString());
            }

            // Every price row adds its price category. DebtorCode and CreditorCode come from the
            // outer joins in LoadData, so they are non-null only when the row's AccNo matches a
            // debtor or a creditor, and only then is the code queued under that type.
            foreach (DataRow dr in dtPriceDetail.Rows)
            {
                if (!arrayForeignKey0PriceCategory.Contains(dr["PriceCategory"].ToString()))
                    arrayForeignKey0PriceCategory.Add(dr["PriceCategory"].ToString());
                if (dr["DebtorCode"] != DBNull.Value)
                    if (!arrayForeignKey0Debtor.Contains(dr["DebtorCode"].ToString()))
                        arrayForeignKey0Debtor.Add(dr["DebtorCode"].ToString());
                if (dr["CreditorCode"] != DBNull.Value)
                    if (!arrayForeignKey0Creditor.Contains(dr["CreditorCode"].ToString()))
                        arrayForeignKey0Creditor.Add(dr["CreditorCode"].ToString());
            }

            // Each opening row contributes its stock location.
            foreach (DataRow dr in dtOpeningDetail.Rows)
            {
                if (!arrayForeignKey0Location.Contains(dr["Location"].ToString()))
                    arrayForeignKey0Location.Add(dr["Location"].ToString());
            }

            // Each list is handed to the writer with the master type name. Referenced items use
            // DOCUMENTTYPE, so they are queued as further Item documents.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0ItemGroup, ref masterXmlDocInput, "ItemGroup");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0ItemType, ref masterXmlDocInput, "ItemType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0ItemBrand, ref masterXmlDocInput, "ItemBrand");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0ItemModel, ref masterXmlDocInput, "ItemModel");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0TaxType, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0User, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0Item, ref masterXmlDocInput, DOCUMENTTYPE);
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0PriceCategory, ref masterXmlDocInput, "PriceCategory");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0Debtor, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0Creditor, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(arrayForeignKey0Location, ref masterXmlDocInput, "Location");
        }

        /// <summary>
        /// Writes one Item element per loaded item, with its detail rows as child elements in this
        /// fixed order: UOM, batch, replacement, sub code, BOM, price, then opening with the serial
        /// rows nested inside each opening. xmlAction is applied only to the item element; every
        /// child is written with NoAction.
        /// </summary>
        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master"))
                return;
            DataTable dt = ds.Tables["master"];

            DataTable dtUOMDetail = ds.Tables["uomDetail"];
            DataTable dtBatchDetail = ds.Tables["batchDetail"];
            DataTable dtReplacementDetail = ds.Tables["replacementDetail"];
            DataTable dtItemSubCodeDetail = ds.Tables["itemSubCodeDetail"];
            DataTable dtBomDetail = ds.Tables["bomDetail"];
            DataTable dtPriceDetail = ds.Tables["priceDetail"];
            DataTable dtOpeningDetail = ds.Tables["openingDetail"];
            DataTable dtSerialNoTransSubDetail = ds.Tables["serialNoTransSubDetail"];

            // The item element is opened first and closed only after all its children, so each
            // detail row ends up nested under the item it belongs to.
            foreach (DataRow dr in dt.Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, myMasterCustomColumnConverter);
                if (dtUOMDetail != null)
                {
                    // Detail rows are picked per item with a DataTable filter on ItemCode. The
                    // code passes through StringHelper.ToSingleQuoteString before it is placed
                    // inside the quoted filter literal.
                    foreach (DataRow drUOMDetail in dtUOMDetail.Select("ItemCode='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        // Detail elements get an empty first attribute name and an empty converter
                        // list, so only the master uses the CostingMethod conversion.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "UOMDetail", "", XmlAction.NoAction, drUOMDetail, myUOMDetailExcludeColumn, myUOMDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (dtBatchDetail != null)
                {
                    foreach (DataRow drBatchDetail in dtBatchDetail.Select("ItemCode='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "BatchDetail", "", XmlAction.NoAction, drBatchDetail, myBatchDetailExcludeColumn, myBatchDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (dtReplacementDetail != null)
                {
                    foreach (DataRow drReplacementDetail in dtReplacementDetail.Select("ItemCode='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "ReplacementDetail", "", XmlAction.NoAction, drReplacementDetail, myReplacementDetailExcludeColumn, myReplacementDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (dtItemSubCodeDetail != null)
                {
                    foreach (DataRow drItemSubCodeDetail in dtItemSubCodeDetail.Select("ItemCode='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "ItemSubCodeDetail", "", XmlAction.NoAction, drItemSubCodeDetail, myItemSubCodeDetailExcludeColumn, myItemSubCodeDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (dtBomDetail != null)
                {
                    foreach (DataRow drBomDetail in dtBomDetail.Select("ItemCode='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "BOMDetail", "", XmlAction.NoAction, drBomDetail, myBOMDetailExcludeColumn, myBOMDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // DebtorCode and CreditorCode exist only because of the joins in LoadData, which
                // LoadRelatedMasterDocument needs. They are removed from the shared price table
                // before any price row is written. The Contains checks make the removal a no-op
                // for the second and later items.
                if (dtPriceDetail != null)
                {
                    if (dtPriceDetail.Columns.Contains("DebtorCode"))
                        dtPriceDetail.Columns.Remove("DebtorCode");

                    if (dtPriceDetail.Columns.Contains("CreditorCode"))
                        dtPriceDetail.Columns.Remove("CreditorCode");

                    foreach (DataRow drPriceDetail in dtPriceDetail.Select("ItemCode='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "PriceDetail", "", XmlAction.NoAction, drPriceDetail, myPriceDetailExcludeColumn, myPriceDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (dtOpeningDetail != null)
                {
                    // Opening rows are written in Seq order. The second argument to Select is the
                    // sort expression.
                    foreach (DataRow drOpeningDetail in dtOpeningDetail.Select("ItemCode='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'", "Seq"))
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "OpeningDetail", "", XmlAction.NoAction, drOpeningDetail, myOpeningDetailExcludeColumn, myOpeningDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        // Serial rows are written inside the opening element, before that element
                        // is closed. They are matched numerically, with DtlKey equal to the
                        // opening row's ItemOpeningKey, so the filter has no quotes.
                        if (dtSerialNoTransSubDetail != null)
                        {
                            foreach (DataRow drSerialNoTransDtl in dtSerialNoTransSubDetail.Select("DtlKey=" + drOpeningDetail["ItemOpeningKey"].ToString()))
                            {
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, drSerialNoTransDtl, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }

                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the item element opened at the top of this loop iteration.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }


        /// <summary>
        /// Reads one XML document and appends its rows to the matching tables in myParseDs. Each
        /// call adds to what earlier calls parsed, so several documents can be merged before
        /// SaveData.
        /// </summary>
        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The parse tables are created once, on the first call, from the database schema,
            // which needs myDBSetting set just above.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            // ReadXml infers one table per element name, such as Item, UOMDetail and
            // OpeningDetail, so the table names below are the element names written by WriteXML.
            ds.ReadXml(reader);

            // For third-party XML, keys and sequences are reset by a helper that is given the
            // number of opening rows parsed so far. That number grows with each call.
            if (xmlCreator == XmlCreator.ThirdParty)
                XmlDocConverterHelper.ResetKeyNSeq(ds, myParseDs.Tables["openingDetail"].Rows.Count);

            foreach (DataTable dtParse in ds.Tables)
            {
                List<string> lstRef = new List<string>();
                // lstRef holds the ItemCode of the first Item row and is passed when parsing each
                // detail table. One document is therefore expected to describe one item: with two
                // items, every detail row would carry the first item's code.
                lstRef.Add(ds.Tables[DOCUMENTTYPE].Rows[0][FIRSTATTRIBUTE].ToString());

                switch (dtParse.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns the XML supplied before the Item rows are
                        // parsed into the master table. The master gets an empty reference list
                        // because it carries its own ItemCode.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dtParse);
                        if (myParseDs.Tables.Contains("master")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dtParse, new List<string>());
                        break;
                    case "UOMDetail":
                        if (myParseDs.Tables.Contains("uomDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["uomDetail"], dtParse, lstRef);
                        break;
                    case "BatchDetail":
                        if (myParseDs.Tables.Contains("batchDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["batchDetail"], dtParse, lstRef);
                        break;
                    case "ReplacementDetail":
                        if (myParseDs.Tables.Contains("replacementDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["replacementDetail"], dtParse, lstRef);
                        break;
                    case "ItemSubCodeDetail":
                        if (myParseDs.Tables.Contains("itemSubCodeDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["itemSubCodeDetail"], dtParse, lstRef);
                        break;
                    case "BOMDetail":
                        if (myParseDs.Tables.Contains("bomDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["bomDetail"], dtParse, lstRef);
                        break;
                    case "PriceDetail":
                        if (myParseDs.Tables.Contains("priceDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["priceDetail"], dtParse, lstRef);
                        break;
                    case "OpeningDetail":
                        if (myParseDs.Tables.Contains("openingDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["openingDetail"], dtParse, lstRef);
                        break;
                    case "SerialNoTransSubDetail":
                        // Serial rows get no item reference, and the serial parse table has no
                        // foreignKey0 column. They are later linked to opening rows through
                        // DtlKey.
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail")) XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], dtParse, new List<string>());
                        break;
                }
            }
        }

        /// <summary>
        /// Saves the parsed rows in two passes. The first pass inserts, updates or deletes each
        /// item, together with its UOM, batch, replacement and sub code rows. The second pass, run
        /// once every item has been handled, rebuilds BOM, price and opening rows. Errors of type
        /// AppException are logged per item and section, and the loop moves on to the next item.
        /// </summary>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> lstExcludeCreateType = new List<string>();
            // testFg is true only when a progress callback was supplied, and every progress call
            // below is guarded by it.
            bool testFg = saveProgress != null;
            string amt;

            // Total and ImportAction are parse-side columns that are not copied onto the item row
            // by UpdateRow.
            lstExcludeCreateType.AddRange(new string[] { "Total", "ImportAction" });

            if (!ds.Tables.Contains("master"))
                return;
            DataTable dt = ds.Tables["master"];
            ItemDataAccess itemDA = ItemDataAccess.Create(dbSetting);
            ItemBomDataAccess itemBomDA = ItemBomDataAccess.Create(dbSetting);
            ItemPriceDataAccess itemPriceDA = ItemPriceDataAccess.Create(dbSetting);
            ItemOpeningDataAccess itemOpeningDA = ItemOpeningDataAccess.Create(dbSetting);
            CurrencyPriceDataAccess.Create(dbSetting);
            //-----------------Insert or Update to <Document Type> Master Table-----------------

            foreach (DataRow dr in dt.Rows)
            {
                amt = "";
                try
                {
                    if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                    #region Insert or Update
                    // In this pass objDocKey holds a row count, not a key. A count above zero
                    // means the item already exists.
                    object objDocKey = dbSetting.ExecuteScalar("SELECT Count(*) FROM Item WHERE ItemCode=?", dr[FIRSTATTRIBUTE].ToString());
                    //To check is import action is valid
                    amt = XmlDocumentSaveData.ValidateImportAction(objDocKey, dr["ImportAction"].ToString());

                    // foundGlobal marks an item that the import should only reference. Its master
                    // fields, replacements, sub codes and existing UOM and batch rows are left as
                    // they are, and only UOM and batch rows that are missing get added.
                    bool foundGlobal = false;
                    if (amt != "")
                    {
                        if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 2);
                        // Any non-empty result other than Reference is used as a format string,
                        // with placeholders for the key name, the code and the document type. It
                        // is logged, and this item is skipped for the rest of this pass.
                        if (string.Compare(amt, XmlAction.Reference.ToString(), true) != 0)
                        {
                            WriteErrorLog(string.Format(amt, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                            continue;
                        }
                        else
                        {
                            foundGlobal = true;
                        }
                    }

                    // An existing item is loaded for editing, and a missing one starts as a new
                    // entity, so the steps below can treat both the same way.
                    ItemEntity entity;
                    //Create or Update the Item
                    if (Convert.ToInt32(objDocKey) > 0)
                    {
                        entity = itemDA.LoadItem(dr[FIRSTATTRIBUTE].ToString(), ItemEntryAction.Edit);
                    }
                    else
                    {
                        entity = itemDA.NewItem();
                    }

                    // A Delete action removes the item by code and skips everything else for this
                    // row. The entity loaded above is not saved, and the second pass later finds
                    // no Item row for it.
                    if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                    {
                        if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 2);
                        itemDA.Delete(dr[FIRSTATTRIBUTE].ToString()); continue;
                    }

                    //Copy value from ParseXML to <Document Type> Master Entity
                    if (!foundGlobal)
                        XmlDocumentSaveData.UpdateRow(entity.ItemTable.Rows[0], dr, lstExcludeCreateType, myMasterBooleanColumn, myMasterCustomColumnConverter, myMasterXMLProvidedColumns);
                    #endregion

                    #region Reset Child Master Record
                    // Replacement and sub code rows are cleared, last index first, so that
                    // removing a row does not shift the indexes still to be visited. The XML rows
                    // are added back below, which makes these two sections a full replacement
                    // rather than a merge.
                    if (!foundGlobal)
                    {
                        for (int i = entity.ItemReplacementTable.Rows.Count - 1; i >= 0; i--)
                        {
                            entity.DeleteItemReplacement(i);
                        }
                    }

                    if (!foundGlobal)
                    {
                        for (int i = entity.ItemSubCodeTable.Rows.Count - 1; i >= 0; i--)
                        {
                            entity.DeleteItemSubCode(i);
                        }
                    }
                    #endregion

                    #region Insert or Update Sub Types
                    //Insert or Update uomDetail
                    if (ds.Tables.Contains("uomDetail"))
                    {
                        // The UOM rows for this item are sorted by Rate, and then any row whose
                        // UOM equals the entity's BaseUom, ignoring case, is moved to the front.
                        // For example, sorted rows [BOX, PCS, CTN] with base PCS become [PCS, BOX,
                        // CTN].
                        DataRow[] rows = ds.Tables["uomDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(entity.ItemCode) + "'", "Rate");
                        List<DataRow> uomRows = new List<DataRow>();
                        foreach (DataRow row in rows)
                        {
                            if (string.Compare(entity.BaseUom, row["UOM"].ToString(), true) == 0)
                                uomRows.Insert(0, row);
                            else
                                uomRows.Add(row);
                        }

                        // rowCounter lets only the first ordered row, the base UOM when present,
                        // take over the entity's existing first UOM row.
                        int rowCounter = 0;
                        foreach (DataRow uomRow in uomRows)
                        {
                            rowCounter++;
                            if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                            DataRow[] foundUomRows = entity.ItemUomTable.Select("UOM='" + StringHelper.ToSingleQuoteString(uomRow["UOM"].ToString()) + "'");
                            // If the first row's UOM is not in the entity's UOM table, the
                            // entity's first UOM row is renamed and overwritten instead of a new
                            // row being added. For a new item, this reuses the row the new entity
                            // already has.
                            if (foundUomRows.Length == 0 && rowCounter == 1 && !foundGlobal)
                            {
                                //Assume the UOM is always base uom
                                entity.ItemUomTable.Rows[0]["UOM"] = uomRow["UOM"].ToString();
                                #region Not Yet Update ItemUOM Table
                                if (uomRow["Shelf"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["Shelf"] = uomRow["Shelf"].ToString();
                                if (uomRow["Price"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["Price"] = Convert.ToDecimal(uomRow["Price"]);
                                if (uomRow["Price2"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["Price2"] = Convert.ToDecimal(uomRow["Price2"]);
                                if (uomRow["Cost"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["Cost"] = Convert.ToDecimal(uomRow["Cost"]);
                                if (uomRow["RealCost"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["RealCost"] = Convert.ToDecimal(uomRow["RealCost"]);
                                // These four price limits are assigned without a DBNull check,
                                // unlike the fields around them.
                                entity.ItemUomTable.Rows[0]["MinSalePrice"] = Convert.ToDecimal(uomRow["MinSalePrice"]);
                                entity.ItemUomTable.Rows[0]["MaxSalePrice"] = Convert.ToDecimal(uomRow["MaxSalePrice"]);
                                entity.ItemUomTable.Rows[0]["MinPurchasePrice"] = Convert.ToDecimal(uomRow["MinPurchasePrice"]);
                                entity.ItemUomTable.Rows[0]["MaxPurchasePrice"] = Convert.ToDecimal(uomRow["MaxPurchasePrice"]);
                                if (uomRow["MinQty"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["MinQty"] = Convert.ToDecimal(uomRow["MinQty"]);
                                if (uomRow["MaxQty"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["MaxQty"] = Convert.ToDecimal(uomRow["MaxQty"]);
                                if (uomRow["NormalLevel"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["NormalLevel"] = Convert.ToDecimal(uomRow["NormalLevel"]);
                                if (uomRow["ReOLevel"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["ReOLevel"] = Convert.ToDecimal(uomRow["ReOLevel"]);
                                if (uomRow["ReOQty"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["ReOQty"] = Convert.ToDecimal(uomRow["ReOQty"]);
                                if (uomRow["FOCLevel"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["FOCLevel"] = Convert.ToDecimal(uomRow["FOCLevel"]);
                                if (uomRow["FOCQty"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["FOCQty"] = Convert.ToDecimal(uomRow["FOCQty"]);
                                if (uomRow["BonusPointQty"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["BonusPointQty"] = Convert.ToDecimal(uomRow["BonusPointQty"]);
                                if (uomRow["BonusPoint"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["BonusPoint"] = Convert.ToDecimal(uomRow["BonusPoint"]);
                                if (uomRow["Weight"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["Weight"] = Convert.ToDecimal(uomRow["Weight"]);
                                if (uomRow["WeightUOM"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["WeightUOM"] = uomRow["WeightUOM"].ToString();
                                if (uomRow["Volume"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["Volume"] = Convert.ToDecimal(uomRow["Volume"]);
                                if (uomRow["VolumeUOM"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["VolumeUOM"] = uomRow["VolumeUOM"].ToString();
                                if (uomRow["BarCode"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["BarCode"] = uomRow["BarCode"].ToString();
                                if (uomRow["RedeemBonusPoint"] != DBNull.Value)
                                    entity.ItemUomTable.Rows[0]["RedeemBonusPoint"] = Convert.ToInt32(uomRow["RedeemBonusPoint"]);
                                #endregion

                                // User-defined fields are copied from the XML row onto the same
                                // entity row that was just updated.
                                XmlDocumentSaveData.AssignUDF(entity.ItemUomTable.Rows[0], uomRow);
                                //To add UOM if not found 
                            }
                            else if (foundUomRows.Length == 0)
                            {
                                //Added entire new itemUOM link to specific item
                                ItemUomEntity itemUomEntity = entity.NewUom(Convert.ToDecimal(uomRow["Rate"])); //To create new UOM in Item
                                itemUomEntity.Uom = uomRow["UOM"].ToString();
                                #region Not Yet Add ItemUOM
                                if (uomRow["Shelf"] != DBNull.Value)
                                    itemUomEntity.Shelf = uomRow["Shelf"].ToString();
                                if (uomRow["Price"] != DBNull.Value)
                                    itemUomEntity.StandardSellingPrice = Convert.ToDecimal(uomRow["Price"]);
                                if (uomRow["Price2"] != DBNull.Value)
                                    itemUomEntity.StandardSellingPrice2 = Convert.ToDecimal(uomRow["Price2"]);
                                if (uomRow["Cost"] != DBNull.Value)
                                    itemUomEntity.StandardCost = Convert.ToDecimal(uomRow["Cost"]);
                                if (uomRow["RealCost"] != DBNull.Value)
                                    itemUomEntity.RealCost = Convert.ToDecimal(uomRow["RealCost"]);
                                itemUomEntity.MinSalePrice = Convert.ToDecimal(uomRow["MinSalePrice"]);
                                itemUomEntity.MaxSalePrice = Convert.ToDecimal(uomRow["MaxSalePrice"]);
                                itemUomEntity.MinPurchasePrice = Convert.ToDecimal(uomRow["MinPurchasePrice"]);
                                itemUomEntity.MaxPurchasePrice = Convert.ToDecimal(uomRow["MaxPurchasePrice"]);
                                if (uomRow["MinQty"] != DBNull.Value)
                                    itemUomEntity.MinQty = Convert.ToDecimal(uomRow["MinQty"]);
                                if (uomRow["MaxQty"] != DBNull.Value)
                                    itemUomEntity.MaxQty = Convert.ToDecimal(uomRow["MaxQty"]);
                                if (uomRow["NormalLevel"] != DBNull.Value)
                                    itemUomEntity.NormalLevel = Convert.ToDecimal(uomRow["NormalLevel"]);
                                if (uomRow["ReOLevel"] != DBNull.Value)
                                    itemUomEntity.ReOLevel = Convert.ToDecimal(uomRow["ReOLevel"]);
                                if (uomRow["ReOQty"] != DBNull.Value)
                                    itemUomEntity.ReOQty = Convert.ToDecimal(uomRow["ReOQty"]);
                                if (uomRow["FOCLevel"] != DBNull.Value)
                                    itemUomEntity.FOCLevel = Convert.ToDecimal(uomRow["FOCLevel"]);
                                if (uomRow["FOCQty"] != DBNull.Value)
                                    itemUomEntity.FOCQty = Convert.ToDecimal(uomRow["FOCQty"]);
                                if (uomRow["BonusPointQty"] != DBNull.Value)
                                    itemUomEntity.BonusPointQty = Convert.ToDecimal(uomRow["BonusPointQty"]);
                                if (uomRow["BonusPoint"] != DBNull.Value)
                                    itemUomEntity.BonusPoint = Convert.ToDecimal(uomRow["BonusPoint"]);
                                if (uomRow["Weight"] != DBNull.Value)
                                    itemUomEntity.Weight = Convert.ToDecimal(uomRow["Weight"]);
                                if (uomRow["WeightUOM"] != DBNull.Value)
                                    itemUomEntity.WeightUOM = uomRow["WeightUOM"].ToString();
                                if (uomRow["Volume"] != DBNull.Value)
                                    itemUomEntity.Volume = Convert.ToDecimal(uomRow["Volume"]);
                                if (uomRow["VolumeUOM"] != DBNull.Value)
                                    itemUomEntity.VolumeUOM = uomRow["VolumeUOM"].ToString();
                                if (uomRow["BarCode"] != DBNull.Value)
                                    itemUomEntity.BarCode = uomRow["BarCode"].ToString();
                                if (uomRow["RedeemBonusPoint"] != DBNull.Value)
                                    itemUomEntity.RedeemBonusPoint = Convert.ToInt32(uomRow["RedeemBonusPoint"]);
                                #endregion

                                // In this branch AssignUDF is given the whole UOM table, not a
                                // single row.
                                XmlDocumentSaveData.AssignUDF(entity.ItemUomTable, uomRow);
                            }
                            else if(!foundGlobal)
                            {

                                // An existing UOM is updated in place. A DBNull in the XML leaves
                                // the stored value as it is.
                                if (uomRow["Shelf"] != DBNull.Value)
                                    foundUomRows[0]["Shelf"] = uomRow["Shelf"].ToString();
                                if (uomRow["Price"] != DBNull.Value)
                                    foundUomRows[0]["Price"] = Convert.ToDecimal(uomRow["Price"]);
                                if (uomRow["Price2"] != DBNull.Value)
                                    foundUomRows[0]["Price2"] = Convert.ToDecimal(uomRow["Price2"]);
                                if (uomRow["Cost"] != DBNull.Value)
                                    foundUomRows[0]["Cost"] = Convert.ToDecimal(uomRow["Cost"]);
                                if (uomRow["RealCost"] != DBNull.Value)
                                    foundUomRows[0]["RealCost"] = Convert.ToDecimal(uomRow["RealCost"]);
                                foundUomRows[0]["MinSalePrice"] = Convert.ToDecimal(uomRow["MinSalePrice"]);
                                foundUomRows[0]["MaxSalePrice"] = Convert.ToDecimal(uomRow["MaxSalePrice"]);
                                foundUomRows[0]["MinPurchasePrice"] = Convert.ToDecimal(uomRow["MinPurchasePrice"]);
                                foundUomRows[0]["MaxPurchasePrice"] = Convert.ToDecimal(uomRow["MaxPurchasePrice"]);
                                if (uomRow["MinQty"] != DBNull.Value)
                                    foundUomRows[0]["MinQty"] = Convert.ToDecimal(uomRow["MinQty"]);
                                if (uomRow["MaxQty"] != DBNull.Value)
                                    foundUomRows[0]["MaxQty"] = Convert.ToDecimal(uomRow["MaxQty"]);
                                if (uomRow["NormalLevel"] != DBNull.Value)
                                    foundUomRows[0]["NormalLevel"] = Convert.ToDecimal(uomRow["NormalLevel"]);
                                if (uomRow["ReOLevel"] != DBNull.Value)
                                    foundUomRows[0]["ReOLevel"] = Convert.ToDecimal(uomRow["ReOLevel"]);
                                if (uomRow["ReOQty"] != DBNull.Value)
                                    foundUomRows[0]["ReOQty"] = Convert.ToDecimal(uomRow["ReOQty"]);
                                if (uomRow["FOCLevel"] != DBNull.Value)
                                    foundUomRows[0]["FOCLevel"] = Convert.ToDecimal(uomRow["FOCLevel"]);
                                if (uomRow["FOCQty"] != DBNull.Value)
                                    foundUomRows[0]["FOCQty"] = Convert.ToDecimal(uomRow["FOCQty"]);
                                if (uomRow["BonusPointQty"] != DBNull.Value)
                                    foundUomRows[0]["BonusPointQty"] = Convert.ToDecimal(uomRow["BonusPointQty"]);
                                if (uomRow["BonusPoint"] != DBNull.Value)
                                    foundUomRows[0]["BonusPoint"] = Convert.ToDecimal(uomRow["BonusPoint"]);
                                if (uomRow["Weight"] != DBNull.Value)
                                    foundUomRows[0]["Weight"] = Convert.ToDecimal(uomRow["Weight"]);
                                if (uomRow["WeightUOM"] != DBNull.Value)
                                    foundUomRows[0]["WeightUOM"] = uomRow["WeightUOM"].ToString();
                                if (uomRow["Volume"] != DBNull.Value)
                                    foundUomRows[0]["Volume"] = Convert.ToDecimal(uomRow["Volume"]);
                                if (uomRow["VolumeUOM"] != DBNull.Value)
                                    foundUomRows[0]["VolumeUOM"] = uomRow["VolumeUOM"].ToString();
                                if (uomRow["BarCode"] != DBNull.Value)
                                    foundUomRows[0]["BarCode"] = uomRow["BarCode"].ToString();
                                if (uomRow["RedeemBonusPoint"] != DBNull.Value)
                                    foundUomRows[0]["RedeemBonusPoint"] = Convert.ToInt32(uomRow["RedeemBonusPoint"]);

                                XmlDocumentSaveData.AssignUDF(foundUomRows[0], uomRow);
                            }
                        }
                    }

                    //Insert or Update batchDetail
                    if (ds.Tables.Contains("batchDetail"))
                    {
                        // Batches are matched by BatchNo. New ones are always added, existing ones
                        // are updated unless the item is reference-only, and batches absent from
                        // the XML are kept.
                        foreach (DataRow batchRow in ds.Tables["batchDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(entity.ItemCode) + "'"))
                        {
                            if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                            DataRow[] foundBatchRows = entity.ItemBatchTable.Select("BatchNo='" + StringHelper.ToSingleQuoteString(batchRow["BatchNo"].ToString()) + "'");
                            if (foundBatchRows.Length == 0)
                            {
                                ItemBatchEntity itemBatchEntity = entity.NewItemBatch();
                                itemBatchEntity.BatchNo = batchRow["BatchNo"].ToString();
                                #region Not Yet Add ItemBatch
                                if (batchRow["Description"] != DBNull.Value)
                                    itemBatchEntity.Description = batchRow["Description"].ToString();
                                if (batchRow["ManufacturedDate"] != DBNull.Value)
                                    itemBatchEntity.ManufacturedDate = Convert.ToDateTime(batchRow["ManufacturedDate"]);
                                if (batchRow["ExpiryDate"] != DBNull.Value)
                                    itemBatchEntity.ExpiryDate = Convert.ToDateTime(batchRow["ExpiryDate"]);
                                if (batchRow["LastSaleDate"] != DBNull.Value)
                                    itemBatchEntity.LastSaleDate = Convert.ToDateTime(batchRow["LastSaleDate"]);
                                #endregion
                            }
                            else if(!foundGlobal)
                            {
                                #region Not Yet Update ItemBatch
                                if (batchRow["Description"] != DBNull.Value)
                                    foundBatchRows[0]["Description"] = batchRow["Description"].ToString();
                                if (batchRow["ManufacturedDate"] != DBNull.Value)
                                    foundBatchRows[0]["ManufacturedDate"] = Convert.ToDateTime(batchRow["ManufacturedDate"]);
                                if (batchRow["ExpiryDate"] != DBNull.Value)
                                    foundBatchRows[0]["ExpiryDate"] = Convert.ToDateTime(batchRow["ExpiryDate"]);
                                if (batchRow["LastSaleDate"] != DBNull.Value)
                                    foundBatchRows[0]["LastSaleDate"] = Convert.ToDateTime(batchRow["LastSaleDate"]);
                                #endregion
                            }
                        }
                    }

                    //Insert replacementDetail
                    if (ds.Tables.Contains("replacementDetail") && !foundGlobal)
                    {
                        // The replacements cleared above are recreated from the XML.
                        // ReplacementDegree is converted from its string form.
                        foreach (DataRow replacementRow in ds.Tables["replacementDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(entity.ItemCode) + "'"))
                        {
                            if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                            ItemReplacementEntity itemReplacementEntity = entity.NewItemReplacement();
                            itemReplacementEntity.ReplacementItemCode = replacementRow["ReplacementItemCode"].ToString();
                            #region Not Yet Add Item
                            if (replacementRow["ReplacementDegree"] != DBNull.Value)
                                itemReplacementEntity.ReplacementDegree = Convert.ToDecimal(replacementRow["ReplacementDegree"].ToString());
                            if (replacementRow["Note"] != DBNull.Value)
                                itemReplacementEntity.Note = replacementRow["Note"].ToString();
                            #endregion
                        }
                    }

                    //Insert ItemSubCode
                    if (ds.Tables.Contains("itemSubCodeDetail") && !foundGlobal)
                    {
                        // One sub code entity is created per XML row. A row with no SubCode still
                        // produces an entity, with SubCode left unset.
                        foreach (DataRow subCodeRow in ds.Tables["itemSubCodeDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(entity.ItemCode) + "'"))
                        {
                            if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                            ItemSubCodeEntity itemSubCodeEntity = entity.NewItemSubCode();
                            if (subCodeRow["SubCode"] != DBNull.Value)
                                itemSubCodeEntity.SubCode = subCodeRow["SubCode"].ToString();
                        }
                    }

                    string userID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (dr["LastModifiedUserID"] != DBNull.Value)
                        userID = dr["LastModifiedUserID"].ToString();
                    bool postingOk = false;
                    itemDA.SaveData(entity, ref postingOk);
                    #endregion

                    List<object> parameters;
                    string updSQLClause;
                    // The created and last-modified values are written by a separate UPDATE after
                    // the entity save. The item code is appended last to match the final ? in
                    // WHERE ItemCode=?. No UPDATE runs when the helper builds an empty clause.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out parameters, out updSQLClause);
                    if (updSQLClause != "")
                    {
                        parameters.Add(dr[FIRSTATTRIBUTE]);
                        dbSetting.ExecuteNonQuery(string.Format("Update Item SET {0} WHERE ItemCode=?", updSQLClause), parameters.ToArray());
                    }

                    // An optional pause between items, in milliseconds, taken from the import
                    // criteria.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException ex)
                {
                    // Only AppException is caught. It is logged with the item code, and with the
                    // stack trace when ShowStackTrack is set. Other exception types leave
                    // SaveData.
                    string stackTrace = "";
                    if (importCriteria.ShowStackTrack)
                        stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrace));
                }
            }

            //-----------------Insert or Update to Sub Type Tables-----------------
            foreach (DataRow dr in dt.Rows)
            {
                // This second loop starts only after the first has processed every item. Here
                // objDocKey is the actual DocKey, and an item continues only when a positive key
                // is read back, so an item deleted in the first pass is passed over.
                object objDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM Item WHERE ItemCode=?", dr[FIRSTATTRIBUTE].ToString());
                if (Convert.ToInt64(objDocKey) > 0)
                {
                    //To check is import action is valid
                    amt = XmlDocumentSaveData.ValidateImportAction(objDocKey, dr["ImportAction"].ToString());
                    bool foundGlobal = false;
                    if (amt != "")
                    {
                        if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 2);
                        if (string.Compare(amt, XmlAction.Reference.ToString(), true) == 0)
                        {
                            foundGlobal = true;
                        }
                    }

                    // BOM, price and opening each have their own try block, so a failure in one is
                    // logged and the other two sections are still attempted for the same item.
                    try
                    {
                        if (foundGlobal == false)
                        {
                            #region Insert or Update Sub Types
                            //Insert or Update Item BOM
                            itemBomDA.Delete(dr[FIRSTATTRIBUTE].ToString());
                            // In the full path the item's BOM has just been deleted and is rebuilt
                            // from the XML rows in Seq order. With no BOM rows in the XML, the
                            // item is left without a BOM.
                            if (ds.Tables.Contains("bomDetail"))
                            {
                                DataRow[] rows = ds.Tables["bomDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'", "Seq");
                                if (rows.Length > 0)
                                {
                                    // An empty code with Append gives a new BOM entity. Its
                                    // AssemblyCost comes from the master row and its lines from
                                    // the XML rows.
                                    ItemBomEntity itemBomEntity = itemBomDA.LoadData("", ItemBomEntryAction.Append);
                                    itemBomEntity.ItemCode = dr[FIRSTATTRIBUTE].ToString();
                                    itemBomEntity.AssemblyCost = Convert.ToDecimal(dr["AssemblyCost"]);
                                    foreach (DataRow bomRow in rows)
                                    {
                                        if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                                        SubItemBomEntity itemDB = itemBomEntity.NewDetail();
                                        itemDB.SubItemCode = bomRow["SubItemCode"].ToString();
                                        itemDB.Qty = Convert.ToDecimal(bomRow["Qty"]);
                                        itemDB.OverheadCost = Convert.ToDecimal(bomRow["OverheadCost"]);
                                    }
                                    itemBomDA.SaveData(itemBomEntity);
                                }
                            }
                            #endregion
                        }
                        else if (ds.Tables.Contains("bomDetail"))
                        {
                            // For a reference-only item, a BOM is created only if the item has
                            // none. Otherwise, only sub items missing from the stored BOM are
                            // appended. For example, a stored BOM with S1 and S2 and XML lines S2
                            // and S3 adds only S3.
                            DataRow[] rows = ds.Tables["bomDetail"].Select(string.Format("foreignKey0='{0}'", StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString())), "Seq");
                            if (rows.Length > 0)
                            {
                                DataTable dtOri = itemBomDA.GetItemBom(dr[FIRSTATTRIBUTE].ToString());
                                if (dtOri.Rows.Count == 0)
                                {
                                    ItemBomEntity itemBomEntity = itemBomDA.LoadData("", ItemBomEntryAction.Append);
                                    itemBomEntity.ItemCode = dr[FIRSTATTRIBUTE].ToString();
                                    itemBomEntity.AssemblyCost = Convert.ToDecimal(dr["AssemblyCost"]);
                                    foreach (DataRow bomRow in rows)
                                    {
                                        if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                                        SubItemBomEntity itemDB = itemBomEntity.NewDetail();
                                        itemDB.SubItemCode = bomRow["SubItemCode"].ToString();
                                        itemDB.Qty = Convert.ToDecimal(bomRow["Qty"]);
                                        itemDB.OverheadCost = Convert.ToDecimal(bomRow["OverheadCost"]);
                                    }
                                    itemBomDA.SaveData(itemBomEntity);
                                }
                                else
                                {
                                    ItemBomEntity itemBomEntity = itemBomDA.LoadData(dr[FIRSTATTRIBUTE].ToString(), ItemBomEntryAction.Edit);
                                    foreach (DataRow bomRow in rows)
                                    {
                                        if (dtOri.Select(string.Format("SubItemCode='{0}'", StringHelper.ToSingleQuoteString(bomRow["SubItemCode"].ToString()))).Length == 0)
                                        {
                                            if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                                            SubItemBomEntity itemDB = itemBomEntity.NewDetail();
                                            itemDB.SubItemCode = bomRow["SubItemCode"].ToString();
                                            itemDB.Qty = Convert.ToDecimal(bomRow["Qty"]);
                                            itemDB.OverheadCost = Convert.ToDecimal(bomRow["OverheadCost"]);
                                        }
                                    }
                                    itemBomDA.SaveData(itemBomEntity);
                                }
                            }
                        }
                    }
                    catch (AppException ex)
                    {
                        string stackTrace = "";
                        if (importCriteria.ShowStackTrack)
                            stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveItemBOM, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrace));
                    }

                    try
                    {

                        if (foundGlobal == false)
                        {
                            //Insert or Update Item Price
                            ItemPriceEntities itemPriceEntities = itemPriceDA.LoadItemPrice(dr[FIRSTATTRIBUTE].ToString(), "", "", "", "", true, false, false, false);
                            // Every stored price row for the item is deleted and saved before the
                            // XML prices are added, so the item's price list is replaced, not
                            // merged.
                            foreach (DataRow row in itemPriceEntities.ItemPriceTable.Rows)
                                itemPriceEntities.Delete(Convert.ToInt64(row["ItemPriceKey"]));
                            itemPriceDA.SaveItemPrice(itemPriceEntities);

                            if (ds.Tables.Contains("priceDetail"))
                            {
                                foreach (DataRow priceRow in ds.Tables["priceDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                                {
                                    if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                                    ItemPriceEntity itemPriceEntity = itemPriceEntities.NewItemPrice();
                                    itemPriceEntity.ItemCode = dr[FIRSTATTRIBUTE].ToString();
                                    itemPriceEntity.UOM = priceRow["UOM"].ToString();
                                    if (priceRow["PriceCategory"] != DBNull.Value)
                                        itemPriceEntity.PriceCategory = priceRow["PriceCategory"].ToString();
                                    if (priceRow["AccNo"] != DBNull.Value)
                                        itemPriceEntity.AccNo = priceRow["AccNo"].ToString();
                                    itemPriceEntity.SuppCustItemCode = priceRow["SuppCustItemCode"].ToString();
                                    // The Reference property is filled from the XML column named
                                    // "ref".
                                    itemPriceEntity.Reference = priceRow["ref"].ToString();
                                    if (priceRow["UseFixedPrice"] != DBNull.Value)
                                        itemPriceEntity.UseFixedPrice = Convert.ToBoolean(priceRow["UseFixedPrice"]);
                                    itemPriceEntity.FixedPrice = Convert.ToDecimal(priceRow["FixedPrice"]);
                                    itemPriceEntity.FixedDetailDiscount = priceRow["FixedDetailDiscount"].ToString();
                                    if (priceRow["Qty1"] != DBNull.Value)
                                        itemPriceEntity.Qty1 = Convert.ToDecimal(priceRow["Qty1"]);
                                    if (priceRow["Qty2"] != DBNull.Value)
                                        itemPriceEntity.Qty2 = Convert.ToDecimal(priceRow["Qty2"]);
                                    if (priceRow["Qty3"] != DBNull.Value)
                                        itemPriceEntity.Qty3 = Convert.ToDecimal(priceRow["Qty3"]);
                                    if (priceRow["Qty4"] != DBNull.Value)
                                        itemPriceEntity.Qty4 = Convert.ToDecimal(priceRow["Qty4"]);
                                    if (priceRow["Price1"] != DBNull.Value)
                                        itemPriceEntity.Price1 = Convert.ToDecimal(priceRow["Price1"]);
                                    if (priceRow["Price2"] != DBNull.Value)
                                        itemPriceEntity.Price2 = Convert.ToDecimal(priceRow["Price2"]);
                                    if (priceRow["Price3"] != DBNull.Value)
                                        itemPriceEntity.Price3 = Convert.ToDecimal(priceRow["Price3"]);
                                    if (priceRow["Price4"] != DBNull.Value)
                                        itemPriceEntity.Price4 = Convert.ToDecimal(priceRow["Price4"]);
                                    if (priceRow["DetailDiscount1"] != DBNull.Value)
                                        itemPriceEntity.DetailDiscount1 = priceRow["DetailDiscount1"].ToString();
                                    if (priceRow["DetailDiscount2"] != DBNull.Value)
                                        itemPriceEntity.DetailDiscount2 = priceRow["DetailDiscount2"].ToString();
                                    if (priceRow["DetailDiscount3"] != DBNull.Value)
                                        itemPriceEntity.DetailDiscount3 = priceRow["DetailDiscount3"].ToString();
                                    if (priceRow["DetailDiscount4"] != DBNull.Value)
                                        itemPriceEntity.DetailDiscount4 = priceRow["DetailDiscount4"].ToString();
                                    if (priceRow["FOCLevel"] != DBNull.Value)
                                        itemPriceEntity.FOCLevel = Convert.ToDecimal(priceRow["FOCLevel"]);
                                    if (priceRow["FOCQty"] != DBNull.Value)
                                        itemPriceEntity.FOCQty = Convert.ToDecimal(priceRow["FOCQty"]);
                                    if (priceRow["BonusPointQty"] != DBNull.Value)
                                        itemPriceEntity.BonusPointQty = Convert.ToDecimal(priceRow["BonusPointQty"]);
                                    if (priceRow["BonusPoint"] != DBNull.Value)
                                        itemPriceEntity.BonusPoint = Convert.ToInt32(priceRow["BonusPoint"]);
                                }
                                // All new price rows for the item are saved in one call, after the
                                // loop.
                                itemPriceDA.SaveItemPrice(itemPriceEntities);
                            }
                        }
                        else if (ds.Tables.Contains("priceDetail"))
                        {
                            foreach (DataRow priceRow in ds.Tables["priceDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                            {
                                // For a reference-only item, the prices are loaded per XML row for
                                // the item and that row's UOM. A price is added only when none
                                // exists yet. For example, with a stored PCS price, XML rows for
                                // PCS and BOX add only BOX.
                                ItemPriceEntities itemPriceEntities = itemPriceDA.LoadItemPrice(dr[FIRSTATTRIBUTE].ToString(), priceRow["UOM"].ToString(), "", "", "", true, false, false, false);
                                if (itemPriceEntities.ItemPriceTable.Rows.Count == 0)
                                {
                                    if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                                    ItemPriceEntity itemPriceEntity = itemPriceEntities.NewItemPrice();
                                    itemPriceEntity.ItemCode = dr[FIRSTATTRIBUTE].ToString();
                                    itemPriceEntity.UOM = priceRow["UOM"].ToString();
                                    if (priceRow["PriceCategory"] != DBNull.Value)
                                        itemPriceEntity.PriceCategory = priceRow["PriceCategory"].ToString();
                                    if (priceRow["AccNo"] != DBNull.Value)
                                        itemPriceEntity.AccNo = priceRow["AccNo"].ToString();
                                    itemPriceEntity.SuppCustItemCode = priceRow["SuppCustItemCode"].ToString();
                                    itemPriceEntity.Reference = priceRow["ref"].ToString();
                                    if (priceRow["UseFixedPrice"] != DBNull.Value)
                                        itemPriceEntity.UseFixedPrice = Convert.ToBoolean(priceRow["UseFixedPrice"]);
                                    itemPriceEntity.FixedPrice = Convert.ToDecimal(priceRow["FixedPrice"]);
                                    itemPriceEntity.FixedDetailDiscount = priceRow["FixedDetailDiscount"].ToString();
                                    if (priceRow["Qty1"] != DBNull.Value)
                                        itemPriceEntity.Qty1 = Convert.ToDecimal(priceRow["Qty1"]);
                                    if (priceRow["Qty2"] != DBNull.Value)
                                        itemPriceEntity.Qty2 = Convert.ToDecimal(priceRow["Qty2"]);
                                    if (priceRow["Qty3"] != DBNull.Value)
                                        itemPriceEntity.Qty3 = Convert.ToDecimal(priceRow["Qty3"]);
                                    if (priceRow["Qty4"] != DBNull.Value)
                                        itemPriceEntity.Qty4 = Convert.ToDecimal(priceRow["Qty4"]);
                                    if (priceRow["Price1"] != DBNull.Value)
                                        itemPriceEntity.Price1 = Convert.ToDecimal(priceRow["Price1"]);
                                    if (priceRow["Price2"] != DBNull.Value)
                                        itemPriceEntity.Price2 = Convert.ToDecimal(priceRow["Price2"]);
                                    if (priceRow["Price3"] != DBNull.Value)
                                        itemPriceEntity.Price3 = Convert.ToDecimal(priceRow["Price3"]);
                                    if (priceRow["Price4"] != DBNull.Value)
                                        itemPriceEntity.Price4 = Convert.ToDecimal(priceRow["Price4"]);
                                    if (priceRow["DetailDiscount1"] != DBNull.Value)
                                        itemPriceEntity.DetailDiscount1 = priceRow["DetailDiscount1"].ToString();
                                    if (priceRow["DetailDiscount2"] != DBNull.Value)
                                        itemPriceEntity.DetailDiscount2 = priceRow["DetailDiscount2"].ToString();
                                    if (priceRow["DetailDiscount3"] != DBNull.Value)
                                        itemPriceEntity.DetailDiscount3 = priceRow["DetailDiscount3"].ToString();
                                    if (priceRow["DetailDiscount4"] != DBNull.Value)
                                        itemPriceEntity.DetailDiscount4 = priceRow["DetailDiscount4"].ToString();
                                    if (priceRow["FOCLevel"] != DBNull.Value)
                                        itemPriceEntity.FOCLevel = Convert.ToDecimal(priceRow["FOCLevel"]);
                                    if (priceRow["FOCQty"] != DBNull.Value)
                                        itemPriceEntity.FOCQty = Convert.ToDecimal(priceRow["FOCQty"]);
                                    if (priceRow["BonusPointQty"] != DBNull.Value)
                                        itemPriceEntity.BonusPointQty = Convert.ToDecimal(priceRow["BonusPointQty"]);
                                    if (priceRow["BonusPoint"] != DBNull.Value)
                                        itemPriceEntity.BonusPoint = Convert.ToInt32(priceRow["BonusPoint"]);
                                }
                                // The save runs once per XML price row, whether or not a row was
                                // added.
                                itemPriceDA.SaveItemPrice(itemPriceEntities);
                            }
                        }
                    }
                    catch (AppException ex)
                    {
                        string stackTrace = "";
                        if (importCriteria.ShowStackTrack)
                            stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveItemPrice, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrace));
                    }

                    try
                    {
                        if (foundGlobal == false)
                        {

                            //Insert or Update Item Opening
                            ItemOpeningCriteria itemOpeningCriteria = new ItemOpeningCriteria();
                            itemOpeningCriteria.ItemCodeFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.Equal;
                            itemOpeningCriteria.ItemCodeFilter.Add(dr[FIRSTATTRIBUTE].ToString());
                            // All stored opening rows for the item are loaded and marked deleted.
                            // XML rows are then matched by GUID, and a Found flag records which
                            // rows the XML supplied.
                            ItemOpeningEntities itemOpeningEntities = itemOpeningDA.LoadItemOpening(itemOpeningCriteria);
                            foreach (DataRow row in itemOpeningEntities.ItemOpeningTable.Rows)
                                row.Delete();

                            DataTable changedOpeningTable = itemOpeningEntities.ItemOpeningTable;
                            changedOpeningTable.Columns.Add(new DataColumn("Found", typeof(bool)));
                            // GUID becomes the primary key so that Rows.Find can match XML rows,
                            // and the temporary Found column tracks matches on both the opening
                            // and the serial tables.
                            changedOpeningTable.PrimaryKey = new DataColumn[] { changedOpeningTable.Columns["GUID"] };

                            itemOpeningEntities.ItemSerialNoTable.Columns.Add(new DataColumn("Found", typeof(bool)));
                            itemOpeningEntities.ItemSerialNoTable.PrimaryKey = new DataColumn[] { itemOpeningEntities.ItemSerialNoTable.Columns["GUID"] };
                            if (ds.Tables.Contains("openingDetail"))
                            {
                                foreach (DataRow openingRow in ds.Tables["openingDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'", "Seq"))
                                {
                                    if (testFg) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);

                                    // An XML row without a matching GUID gets a new opening row,
                                    // using the GUID from the XML when present and a new one
                                    // otherwise.
                                    DataRow itemOpeningRow = changedOpeningTable.Rows.Find(openingRow["GUID"]);
                                    if (itemOpeningRow == null)
                                    {
                                        itemOpeningRow = itemOpeningEntities.NewItemOpening().Row;
                                        if (openingRow["Guid"] != null && openingRow["Guid"] != DBNull.Value)
                                            itemOpeningRow["Guid"] = new Guid(openingRow["Guid"].ToString());
                                        else
                                            itemOpeningRow["Guid"] = System.Guid.NewGuid();
                                    }
                                    itemOpeningRow["Found"] = true;
                                    itemOpeningRow[FIRSTATTRIBUTE] = dr[FIRSTATTRIBUTE].ToString();
                                    itemOpeningRow["Uom"] = openingRow["UOM"].ToString();
                                    itemOpeningRow["Location"] = openingRow["Location"].ToString();
                                    if (openingRow["BatchNo"] != DBNull.Value)
                                        itemOpeningRow["BatchNo"] = openingRow["BatchNo"].ToString();
                                    itemOpeningRow["Qty"] = Convert.ToDecimal(openingRow["Qty"]);
                                    itemOpeningRow["Cost"] = Convert.ToDecimal(openingRow["Cost"]);
                                    // Seq comes from the XML row, so the stored opening order
                                    // follows the file.
                                    itemOpeningRow["Seq"] = Convert.ToInt32(openingRow["Seq"]);

                                    if (ds.Tables.Contains("serialNoTransSubDetail"))
                                    {
                                        string saveResultInfo = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString());
                                        // Serial rows are tied to this opening through DtlKey
                                        // equal to the XML row's ItemOpeningKey. They are added
                                        // against the item's DocKey and the saved row's
                                        // ItemOpeningKey.
                                        DataRow[] serialNoTransSubRows = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + openingRow["ItemOpeningKey"].ToString());
                                        if (serialNoTransSubRows.Length > 0)
                                        {
                                            //For adding cost for serialNoTransSubRows
                                            XmlDocConverterHelper.AddSerialNoTrans(serialNoTransSubRows, itemOpeningEntities.ItemSerialNoTable, Convert.ToInt64(objDocKey), Convert.ToInt64(itemOpeningRow["ItemOpeningKey"]), dr[FIRSTATTRIBUTE].ToString(), System.DBNull.Value, saveProgress, saveResultInfo, dbSetting);
                                        }
                                    }
                                    // Any opening row of a different item that holds the same GUID
                                    // is given a fresh GUID, so the GUID written here belongs only
                                    // to this item's row.
                                    myDBSetting.ExecuteNonQuery("Update ItemOpening Set GUID=? Where ItemCode<>? And GUID=?", System.Guid.NewGuid(), itemOpeningRow[FIRSTATTRIBUTE].ToString(), itemOpeningRow["Guid"].ToString());
                                }

                                // Serial rows not flagged Found are deleted, and the helper column
                                // is removed before the opening entities are saved.
                                foreach (DataRow itemSerialNoRow in itemOpeningEntities.ItemSerialNoTable.Select("Found=false OR Found IS NULL"))
                                {
                                    itemSerialNoRow.Delete();
                                }
                                itemOpeningEntities.ItemSerialNoTable.Columns.Remove("Found");

                                // The save happens only when the XML had an openingDetail table.
                                // Without one, the rows marked deleted above are not saved.
                                itemOpeningDA.Save(itemOpeningEntities);
                            }
                            // After the save, any opening row still lacking the Found flag is
                            // deleted in memory and the helper column is dropped.
                            foreach (DataRow itemOpeningRow in changedOpeningTable.Select("Found=false OR Found IS NULL"))
                            {
                                itemOpeningRow.Delete();
                            }
                            changedOpeningTable.Columns.Remove("Found");
                        }
                    }
                    catch (AppException ex)
                    {
                        string stackTrace = "";
                        if (importCriteria.ShowStackTrack)
                            stackTrace = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                        WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveItemOpening, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrace));
                    }

                    // The same optional pause as in the first pass, applied between items in the
                    // second pass.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
            }
        }

        /// <summary>
        /// Builds empty parse tables that copy the database columns, since "top 0" returns the
        /// schema with no rows. Tables are renamed by position, so the renames must follow the
        /// order of the Add calls.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Item", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemUOM", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemBatch", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemReplacement", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemSubCode", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemBOM", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemPrice", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM ItemOpening", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "uomDetail";
            myParseDs.Tables[2].TableName = "batchDetail";
            myParseDs.Tables[3].TableName = "replacementDetail";
            myParseDs.Tables[4].TableName = "itemSubCodeDetail";
            myParseDs.Tables[5].TableName = "bomDetail";
            myParseDs.Tables[6].TableName = "priceDetail";
            myParseDs.Tables[7].TableName = "openingDetail";
            myParseDs.Tables[8].TableName = "serialNoTransSubDetail";

            // Excluded columns are removed per section. The master passes FIRSTATTRIBUTE as the
            // extra argument, and the detail sections pass an empty string.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myUOMDetailExcludeColumn, myParseDs.Tables["uomDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myBatchDetailExcludeColumn, myParseDs.Tables["batchDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myReplacementDetailExcludeColumn, myParseDs.Tables["replacementDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myItemSubCodeDetailExcludeColumn, myParseDs.Tables["itemSubCodeDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myBOMDetailExcludeColumn, myParseDs.Tables["bomDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myPriceDetailExcludeColumn, myParseDs.Tables["priceDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myOpeningDetailExcludeColumn, myParseDs.Tables["openingDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");

            //for custom data type conversion
            if (myParseDs.Tables["master"].Columns.Contains("CostingMethod")) myParseDs.Tables["master"].Columns.Remove("CostingMethod");
            // CostingMethod is replaced by an untyped DataColumn, which defaults to string, so
            // names such as FIFO fit until CostingMethodFromXML turns them back into numbers.
            myParseDs.Tables["master"].Columns.Add(new DataColumn("CostingMethod"));

            // Each detail table except the serial table gets a foreignKey0 column. SaveData
            // selects a detail table's rows for an item through this column.
            myParseDs.Tables["uomDetail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["batchDetail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["replacementDetail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["itemSubCodeDetail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["bomDetail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["priceDetail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["openingDetail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Loads the item rows and every detail table for the given codes, using one list argument
        /// that all the queries share. The fixed table names are what the other methods look up.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string arg = StringHelper.ToList2String(keys);
            string sqlItem = "SELECT * FROM Item WHERE ItemCode IN (SELECT * FROM List2(?))";
            string sqlUOM = "SELECT * FROM ItemUOM WHERE ItemCode IN(SELECT * FROM List2(?))";
            string sqlBatch = "SELECT * FROM ItemBatch WHERE ItemCode IN(SELECT * FROM List2(?))";
            string sqlRpl = "SELECT * FROM ItemReplacement WHERE ItemCode IN(SELECT * FROM List2(?))";
            string sqlSubCode = "SELECT * FROM ItemSubCode WHERE ItemCode IN(SELECT * FROM List2(?))";
            string sqlBom = "SELECT * FROM ItemBOM WHERE ItemCode IN(SELECT * FROM List2(?))";
            // The price query outer-joins Debtor and Creditor on AccNo, so DebtorCode or
            // CreditorCode is non-null only when that account exists as that kind.
            // LoadRelatedMasterDocument relies on these two columns.
            string sqlPrice = "SELECT d.AccNo AS DebtorCode, c.AccNo AS CreditorCode, i.* from ItemPrice i LEFT OUTER JOIN Debtor d ON d.AccNo=i.AccNo LEFT OUTER JOIN Creditor c ON c.AccNo=i.AccNo WHERE i.ItemCode IN(SELECT * FROM List2(?))";
            string sqlOpening = "SELECT * FROM ItemOpening WHERE ItemCode IN(SELECT * FROM List2(?))";

            DataTable dt = myDBSetting.GetDataTable(sqlItem, false, arg);
            DataTable uomTable = myDBSetting.GetDataTable(sqlUOM, false, arg);
            DataTable batchTable = myDBSetting.GetDataTable(sqlBatch, false, arg);
            DataTable rplTable = myDBSetting.GetDataTable(sqlRpl, false, arg);
            DataTable subCodeTable = myDBSetting.GetDataTable(sqlSubCode, false, arg);
            DataTable bomTable = myDBSetting.GetDataTable(sqlBom, false, arg);
            DataTable priceTable = myDBSetting.GetDataTable(sqlPrice, false, arg);
            DataTable openingTable = myDBSetting.GetDataTable(sqlOpening, false, arg);

            // Serial rows are loaded by the keys of the opening rows just read, joined into a
            // comma string and filtered through List.
            List<string> openingStrings = new List<string>();
            foreach (DataRow row in openingTable.Rows)
                openingStrings.Add(row["ItemOpeningKey"].ToString());
            string sqlSerialNoTrans = "SELECT * FROM SerialNoTrans WHERE DtlKey IN(SELECT * FROM List(?))";
            string listString = StringHelper.IListToCommaString(openingStrings);
            DataTable serialNoTable = myDBSetting.GetDataTable(sqlSerialNoTrans, false, listString);

            // The fixed names given here are the names every caller uses to look up these tables.
            dt.TableName = "master";
            uomTable.TableName = "uomDetail";
            batchTable.TableName = "batchDetail";
            rplTable.TableName = "replacementDetail";
            subCodeTable.TableName = "itemSubCodeDetail";
            bomTable.TableName = "bomDetail";
            priceTable.TableName = "priceDetail";
            openingTable.TableName = "openingDetail";
            serialNoTable.TableName = "serialNoTransSubDetail";

            if (dt != null) ds.Tables.Add(dt);
            if (uomTable != null) ds.Tables.Add(uomTable);
            if (batchTable != null) ds.Tables.Add(batchTable);
            if (rplTable != null) ds.Tables.Add(rplTable);
            if (subCodeTable != null) ds.Tables.Add(subCodeTable);
            if (bomTable != null) ds.Tables.Add(bomTable);
            if (priceTable != null) ds.Tables.Add(priceTable);
            if (openingTable != null) ds.Tables.Add(openingTable);
            if (serialNoTable != null) ds.Tables.Add(serialNoTable);

            return ds;
        }

        #region Custom data type conversion

        /// <summary>
        /// Turns the stored number into the text written to XML: 0 becomes Fixed Cost, 1 Weighted
        /// Average, 2 FIFO, 3 LIFO and 4 Most Recently. Any other value becomes an empty string.
        /// </summary>
        private string CostingMethodToXML(object obj)
        {
            string result = "";
            if (obj.ToString() == "0") { result = "Fixed Cost"; }
            else if (obj.ToString() == "1") { result = "Weighted Average"; }
            else if (obj.ToString() == "2") { result = "FIFO"; }
            else if (obj.ToString() == "3") { result = "LIFO"; }
            else if (obj.ToString() == "4") { result = "Most Recently"; }
            return result;
        }
        /// <summary>
        /// The reverse of CostingMethodToXML, ignoring case, so "fifo" gives the boxed integer 2.
        /// Unknown text returns an empty string rather than a number.
        /// </summary>
        private object CostingMethodFromXML(string str)
        {
            object result = "";
            if (string.Compare(str, "Fixed Cost", true) == 0) { result = 0; }
            else if (string.Compare(str, "Weighted Average", true) == 0) { result = 1; }
            else if (string.Compare(str, "FIFO", true) == 0) { result = 2; }
            else if (string.Compare(str, "LIFO", true) == 0) { result = 3; }
            else if (string.Compare(str, "Most Recently", true) == 0) { result = 4; }
            return result;
        }
        #endregion
    }
}

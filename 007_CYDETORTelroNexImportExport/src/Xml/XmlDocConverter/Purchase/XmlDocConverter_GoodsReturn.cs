/*
 * Exports goods-return documents (table GT with detail table GTDtl and serial-number rows from
 * SerialNoTrans) to XML, reads such XML back into a staging DataSet, and saves the staged rows
 * into the database. WriteXML reads the requested documents through LoadData, writes one element
 * per document with nested Detail, PackageDetail and SerialNoTransSubDetail elements, and reports
 * the codes it referenced. ParseXML can be called repeatedly and appends each XML batch into
 * myParseDs, whose empty tables CreateParseTables builds on first use. SaveData then walks the
 * staged master rows, matches each one to an existing document by GUID or DocNo, and inserts,
 * updates, cancels or deletes it through GoodsReturnCommand.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn;
using CYDETOR.TelroNex.Stock.ItemPackage;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Purchase
{
    /// <summary>
    /// Converter for one document type; the column lists set up in the constructor are shared by
    /// writing, parse-table creation and saving.
    /// </summary>
    public class XmlDocConverter_GoodsReturn : IXmlDocumentConverter
    {
        /// <summary>
        /// Used as the XML element name for each document, as the table name ParseXML looks for,
        /// and as the document type in progress and error messages.
        /// </summary>
        public const string DOCUMENTTYPE = "GoodsReturn";
        /// <summary>
        /// Key column of the master row: it is excluded from the written columns (WriteStartElement
        /// receives it separately), kept in the parse table, and used to find existing documents
        /// when no GUID is present.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        //parse var
        private DataSet myParseDs;
        /// <summary>
        /// Filled by ParseXML with the column names present in the master XML element, and passed
        /// to UpdateRow in SaveData for the master row.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Master columns left out of the XML; CreateParseTables also drops them from the master
        /// parse table, except FIRSTATTRIBUTE.
        /// </summary>
        List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Master columns passed as booleans to the XML writer and to UpdateRow when saving.
        /// </summary>
        List<string> myMasterBooleanColumn = new List<string>();

        /// <summary>
        /// Detail columns left out of the XML and removed from the detail and package parse tables.
        /// </summary>
        List<string> myDetailExcludeColumn = new List<string>();
        List<string> myDetailBooleanColumn = new List<string>();
        /// <summary>
        /// Per-column converters for detail rows; DtlType is written and read through the helper's
        /// DtlType conversion pair instead of its raw value.
        /// </summary>
        List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter
            = new List<XmlCustomDataTypeColumnConverter>();

        /// <summary>
        /// Serial-number columns left out of the XML; they tie the row to its own document and are
        /// supplied again when the serial rows are attached on save.
        /// </summary>
        List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();
                
        /// <summary>
        /// Set at the start of WriteXML and ParseXML; LoadData, CreateParseTables and the
        /// from-document lookups use it instead of a parameter.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Running count passed to and returned from ResetNewDocNo, so new-document numbering
        /// continues across ParseXML calls until the master table is empty again.
        /// </summary>
        private int myNewDocCount;

        //parse var - end

        public XmlDocConverter_GoodsReturn()
        {
            // DocKey is database-specific and DocNo goes out separately as the element's first
            // attribute.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE });
            myMasterBooleanColumn.AddRange(new string[] { "PostToStock", "Cancelled", "CanSync", "InclusiveTax" });

            // Key columns that only have meaning inside the source database; package links travel
            // as PackageCode and source links as FromDocDtlGUID instead.
            myDetailExcludeColumn.AddRange(new string[] { "FOCDtlKey", "DocKey"
                , "PackageDocKey", "FromDocDtlKey" });
            myDetailBooleanColumn.AddRange(new string[] { "MainItem", "PrintOut", "AddToSubTotal" });
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] { 
                new XmlCustomDataTypeColumnConverter("DtlType", XmlDocConverterHelper.DtlTypeToXML,XmlDocConverterHelper.DtlTypeFromXML)
            });
                        
            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });

            // Stays empty until the first ParseXML call creates its tables.
            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        #region Members

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        /// <summary>
        /// The staging DataSet ParseXML fills and SaveData is expected to receive.
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        #endregion

        #region Public Method

        #region WriteXML

        /// <summary>
        /// Writes one DOCUMENTTYPE element per master row of the given DocKeys, then adds every
        /// referenced code, grouped by category, to masterXmlDocInput so the related records can be
        /// exported along with it.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput,
            XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            // Kept because a cancelled document switches xmlAction to Cancel for its own element
            // only.
            XmlAction originalXmlAction = xmlAction;

            // LoadData uses myDBSetting, so it must be assigned first.
            DataSet ds = LoadData(keys);

            // With no master table there is nothing to write and masterXmlDocInput is left
            // unchanged.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable dtMaster = ds.Tables["master"];
            DataTable dtDetail = ds.Tables["detail"];
            DataTable dtSerialNoTransSubDetail = ds.Tables["serialNoTransSubDetail"];

            // Each list collects distinct codes across all exported documents; a value is added
            // only if not already present.
            List<string> creditors = new List<string>();
            List<string> terms = new List<string>();
            List<string> agents = new List<string>();            
            List<string> taxcodes = new List<string>();
            List<string> currencyCode = new List<string>();
            List<string> users = new List<string>();
            List<string> items = new List<string>();
            List<string> locations = new List<string>();
            List<string> projects = new List<string>();
            List<string> depts = new List<string>();
            List<string> fonts = new List<string>();
            List<string> packages = new List<string>();

            foreach (DataRow dr in dtMaster.Rows)
            {
                // Restore the caller's action so a Cancel set for the previous document does not
                // carry over.
                xmlAction = originalXmlAction;

                if (!users.Contains(dr["LastModifiedUserID"].ToString()))
                    users.Add(dr["LastModifiedUserID"].ToString());
                if (!users.Contains(dr["CreatedUserID"].ToString()))
                    users.Add(dr["CreatedUserID"].ToString());
                if (!creditors.Contains(dr["CreditorCode"].ToString()))
                    creditors.Add(dr["CreditorCode"].ToString());
                if (!locations.Contains(dr["PurchaseLocation"].ToString()))
                    locations.Add(dr["PurchaseLocation"].ToString());
                if (!terms.Contains(dr["DisplayTerm"].ToString()))
                    terms.Add(dr["DisplayTerm"].ToString());
                if (!agents.Contains(dr["PurchaseAgent"].ToString()))
                    agents.Add(dr["PurchaseAgent"].ToString());
                if (!taxcodes.Contains(dr["Footer1TaxType"].ToString()))
                    taxcodes.Add(dr["Footer1TaxType"].ToString());
                if (!taxcodes.Contains(dr["Footer2TaxType"].ToString()))
                    taxcodes.Add(dr["Footer2TaxType"].ToString());
                if (!taxcodes.Contains(dr["Footer3TaxType"].ToString()))
                    taxcodes.Add(dr["Footer3TaxType"].ToString());
                if (!currencyCode.Contains(dr["CurrencyCode"].ToString()))
                    currencyCode.Add(dr["CurrencyCode"].ToString());

                // A cancelled document is written with the Cancel action whatever action the
                // caller asked for.
                if (Convert.TextToBoolean(dr["Cancelled"]))
                {
                    xmlAction = XmlAction.Cancel;
                }

                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr,
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (dtDetail != null)
                {
                    // Details of this document in seq order; the DocKey value is placed straight
                    // into the filter expression.
                    foreach (DataRow drDetail in dtDetail.Select("DocKey=" + dr["DocKey"].ToString(),
                        "seq"))
                    {
                        // Rows with an item code and a parent detail key are package components;
                        // they are skipped here and written under their parent as PackageDetail
                        // instead.
                        if(drDetail["ItemCode"].ToString().Trim().Length ==0 ||
                            drDetail["ParentDtlKey"].ToString().Trim().Length ==0)
                        {
                            // A detail that points to a package has its component rows nested
                            // below it.
                            bool blnPackage = drDetail["PackageDocKey"].ToString().Trim().Length !=0;

                            if (!items.Contains(drDetail["ItemCode"].ToString()))
                                items.Add(drDetail["ItemCode"].ToString());
                            if (!locations.Contains(drDetail["Location"].ToString()))
                                locations.Add(drDetail["Location"].ToString());
                            if (!depts.Contains(drDetail["DeptNo"].ToString()))
                                depts.Add(drDetail["DeptNo"].ToString());
                            if (!projects.Contains(drDetail["projNo"].ToString()))
                                projects.Add(drDetail["projNo"].ToString());
                            if (!taxcodes.Contains(drDetail["TaxType"].ToString()))
                                taxcodes.Add(drDetail["TaxType"].ToString());
                            if (!fonts.Contains(drDetail["fontStyle"].ToString()))
                                fonts.Add(drDetail["fontStyle"].ToString());
                            // Only non-empty package keys are collected, unlike the other code
                            // lists.
                            if (drDetail["PackageDocKey"].ToString().Trim().Length != 0 && !packages.Contains(drDetail["PackageDocKey"].ToString()))
                                packages.Add(drDetail["PackageDocKey"].ToString());

                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction,
                                drDetail, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

                            //for serial no with package
                            if (blnPackage)
                            {
                                // Component rows are those whose ParentDtlKey equals this detail's
                                // DtlKey, ordered by Seq.
                                foreach (DataRow drDetailPackage in dtDetail.Select("ParentDtlKey=" + drDetail["DtlKey"].ToString(),"Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", "", XmlAction.NoAction,
                                        drDetailPackage, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

                                    // Serial numbers of each package component are nested inside
                                    // that component's element.
                                    if (dtSerialNoTransSubDetail != null)
                                    {
                                        foreach (DataRow dr2 in dtSerialNoTransSubDetail.Select("DtlKey="
                                            + drDetailPackage["DtlKey"].ToString()))
                                        {
                                            XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction,
                                                dr2, mySerialNoTransSubDetailExcludeColumn,
                                                mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                                        }
                                    }
                                    
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }


                            // Serial numbers tied directly to this detail line, matched by its
                            // DtlKey.
                            if (dtSerialNoTransSubDetail != null)
                            {
                                foreach (DataRow dr2 in dtSerialNoTransSubDetail.Select("DtlKey="
                                    + drDetail ["DtlKey"].ToString ()))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction,
                                        dr2, mySerialNoTransSubDetailExcludeColumn,
                                        mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }

                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }
                
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
            // The category names given here label each code list in masterXmlDocInput.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditors, ref masterXmlDocInput, "Creditor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(terms, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(agents, ref masterXmlDocInput, "PurchaseAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(taxcodes, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(currencyCode, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(users, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(items, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locations, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projects, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(depts, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(fonts, ref masterXmlDocInput, "FontStyle");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(packages, ref masterXmlDocInput, "Package");
        }
        #endregion

        #region ParseXML
        /// <summary>
        /// Appends one XML batch to myParseDs: creates the staging tables on first use, renumbers
        /// the batch's keys and document numbers, then copies each XML table into the matching
        /// staging table.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // Tables are built once from the database schema, which needs myDBSetting set above.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            // An emptied staging set starts new-document numbering from zero again.
            if (myParseDs.Tables["master"].Rows.Count == 0)
                myNewDocCount = 0;

            DataSet dsNew = new DataSet();
            // ReadXml turns each element name (GoodsReturn, Detail, PackageDetail,
            // SerialNoTransSubDetail) into a DataTable of that name.
            dsNew.ReadXml(reader);

            // For third-party XML the helper is given the number of detail and package rows
            // already staged from earlier batches.
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                XmlDocConverterHelper.ResetKeyNSeq(dsNew, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);
            }

            List<string> newDtlKeySeqForeignKey0;
            // Also returns, through newDtlKeySeqForeignKey0, the column list that is passed only
            // when the Detail table is parsed.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dsNew, DOCUMENTTYPE, FIRSTATTRIBUTE, myNewDocCount, out newDtlKeySeqForeignKey0);

            // XML table names map to staging tables: DOCUMENTTYPE to master, Detail to detail,
            // PackageDetail to packageDetail, SerialNoTransSubDetail to serialNoTransSubDetail;
            // any other table is ignored.
            foreach (DataTable dt in dsNew.Tables)
            {
                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns the XML actually supplied, so that SaveData
                        // can limit the master update to them.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        }
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, newDtlKeySeqForeignKey0);
                        }
                        break;
                    case "PackageDetail":
                        if (myParseDs.Tables.Contains("packageDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["packageDetail"], dt, new List<string>());
                        }
                        break;
                    case "SerialNoTransSubDetail":
                        if (myParseDs.Tables.Contains("serialNoTransSubDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["serialNoTransSubDetail"], dt, new List<string>());
                        }
                        break;
                }
            }
        }
        #endregion

        #region SaveData

        /// <summary>
        /// Saves each staged master row as a goods-return document. Per document it decides insert
        /// or update, applies the import action, merges detail, package and serial rows matched by
        /// GUID, deletes unmatched ones, saves, updates source goods-received links and restores
        /// the created/modified fields.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress,
            WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> excludesColMaster = new List<string>();
            List<string> excludesColDetail = new List<string>();
            
            // Progress reporting is optional; WriteErrorLog is called without a null check.
            bool blnDoSaveProgress = (saveProgress != null);
            string strErrorMsg = "";

            // Master columns not copied onto the document, including the import action itself and
            // totals and local or tax-currency amounts.
            excludesColMaster.AddRange(new string[] { "ImportAction"
                , "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt", "Total"
                , "NetTotal", "LocalNetTotal", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt"
                , "TaxCurrencyTaxableAmt","LocalExTax"});

            // Detail columns not copied; keys, links and Seq are handled separately, for example
            // FromDocDtlKey through AssginSpecialFields and package keys through the package
            // command.
            excludesColDetail.AddRange(new string[] { "DtlKey", "SmallestQty", "SmallestUnitPrice","FromDocType","FromDocDtlKey"
            , "PackageDocKey", "ParentDtlKey","SubTotalExTax"
            , "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal"
            , "Guid", "foreignKey0", "Seq"});


            // Nothing to save without a master table.
            if (!ds.Tables.Contains("master"))
                return;

            DataTable dtMaster = ds.Tables["master"];
            DataTable dtDetail = null;

            if (ds.Tables.Contains("detail"))
            {
                // A copy is edited below, so the link rewrites do not change the caller's detail
                // table.
                dtDetail = ds.Tables["detail"].Copy();

                //get docKey from the database (matching based on guid, or docNo)
                DataTable dtFromDBTable = dtMaster.Copy();
                // dtFromDBTable mirrors the master rows, adding the DocKey each document already
                // has in GT, if any, keyed by DocNo for lookup from detail rows.
                dtFromDBTable.Columns.Add("DocKeyFromDB", typeof(string));
                foreach (DataRow dr in dtFromDBTable.Rows)
                {
                    string strColName;
                    // A non-empty GUID takes priority over DocNo when matching an existing
                    // document; the same rule is applied again in the main loop.
                    if (dtMaster.Columns.Contains("GUID") && dr["GUID"].ToString().Length > 0)
                    {
                        strColName = "GUID";
                    }
                    else
                    {
                        strColName = FIRSTATTRIBUTE;
                    }

                    // The column name comes from the two fixed choices above; the value is passed
                    // as a parameter.
                    object objDocKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM GT WHERE {0}=?", strColName), dr[strColName].ToString());
                    if (Convert.ToInt64(objDocKey) > 0)
                    {
                        dr["DocKeyFromDB"] = objDocKey.ToString();                        
                    }
                }
                // Detail rows refer to their document through foreignKey0, which holds the DocNo,
                // so DocNo serves as the lookup key.
                dtFromDBTable.PrimaryKey = new DataColumn[] { dtFromDBTable.Columns[FIRSTATTRIBUTE] };

                //get info of grdtl
                //get the columns from the db first
                DataRow[] drsMatching = dtDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'GR%'");
                // Lookup of the source goods-received rows, found by GUID, including their DocKey,
                // DocNo, transfer state and target DocKey.
                DataTable dtFromDocInfo = new DataTable();
                if (drsMatching.Length > 0)
                    dtFromDocInfo = XmlDocConverterHelper.GetFromDocTableInfo("GR", drsMatching, "GUID", myDBSetting);

                // Each entry of FullTransferFromDocList is turned back from the exported GUID form
                // into a local DocKey; entries that cannot be linked are blanked and logged.
                foreach (DataRow dr in drsMatching)
                {
                    List<string> resultDocNo = new List<string>();
                                       
                    // The DocNo list runs parallel to the link list by position and is only used
                    // in error messages.
                    string[] strArrFullTransferFromDocList = dr["FullTransferFromDocList"].ToString().Split(',');
                    string[] strArrFullTransferFromDocNoList = dr["FullTransferFromDocNoList"].ToString().Split(',');
                    int iCountOk = 0;
                    for (int i = 0; i < strArrFullTransferFromDocList.Length; i++)
                    {
                        // The entry minus its GR prefix is the GUID used as the lookup key.
                        DataRow drMatching = dtFromDocInfo.Rows.Find(strArrFullTransferFromDocList[i].Replace("GR",""));
                        if (drMatching != null)
                        {
                            // Whether the document being imported already exists in GT, found
                            // through this detail's foreignKey0.
                            bool blnDocKeyFromDBNull = dtFromDBTable.Rows.Find(dr["foreignKey0"]) ["DocKeyFromDB"] == DBNull.Value;

                            // A source not yet transferred can be linked freely.
                            if (!Convert.ToBoolean(drMatching["IsTransfer"]))
                            {//not transfer
                                strArrFullTransferFromDocList[i] = strArrFullTransferFromDocList[i].Replace(drMatching["GUID"].ToString(), drMatching["DocKey"].ToString());
                                iCountOk++;
                            }
                            else if (!blnDocKeyFromDBNull && dtFromDBTable.Rows.Find(dr["foreignKey0"]) ["DocKeyFromDB"].ToString() == drMatching["ToDocKey"].ToString())
                            {//this document has been linked to the grdtl transfer                                
                                // The source was transferred, but to this same existing document,
                                // so the link is kept.
                                strArrFullTransferFromDocList[i] = strArrFullTransferFromDocList[i].Replace(drMatching["GUID"].ToString(), drMatching["DocKey"].ToString());
                                iCountOk++;
                            }
                            else
                            {
                                // Transferred to another document: the link is dropped and logged
                                // with the source DocNo when the parallel list has one.
                                WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfGT_GoodsReceivedNoteTransfered,
                                    dr["foreignKey0"].ToString(), (i < strArrFullTransferFromDocNoList.Length ? strArrFullTransferFromDocNoList[i] : "")));
                                strArrFullTransferFromDocList[i] = "";
                            }
                        }
                        else
                        {
                            // No matching source row: logged as cancelled and dropped.
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfGT_GoodsReceivedNoteCancelled,
                                    dr["foreignKey0"].ToString(), (i < strArrFullTransferFromDocNoList.Length ? strArrFullTransferFromDocNoList[i] : "")));
                            strArrFullTransferFromDocList[i] = "";
                        }
                    }

                    // A blanked entry at either end leaves a stray comma, which the next two lines
                    // cut; for example entries GR15 and an empty one give GR15.
                    string strResult = StringHelper.IListToCommaString(strArrFullTransferFromDocList).Trim();
                    if (strResult.EndsWith(",")) strResult = strResult.Substring(0, strResult.Length - 1);
                    if (strResult.StartsWith(",")) strResult = strResult.Substring(1, strResult.Length - 1);

                    // No link left at all: every transfer field is cleared.
                    if (strResult.Trim() == "")
                    {
                        dr["FromDocType"] = DBNull.Value;
                        dr["FromDocNo"] = DBNull.Value;
                        dr["FromDocDtlGUID"] = DBNull.Value;
                        dr["FullTransferOption"] = DBNull.Value;
                        dr["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (iCountOk < strArrFullTransferFromDocList.Length)
                    {//if there is any reference not available anymore, remove single form reference
                        // Some links were dropped, for example 1 of 2 kept: the single-source
                        // fields are cleared and only the remaining list is kept.
                        dr["FromDocType"] = DBNull.Value;
                        dr["FromDocNo"] = DBNull.Value;
                        dr["FromDocDtlGUID"] = DBNull.Value;
                        dr["FullTransferFromDocList"] = strResult;
                    }
                    else
                    {
                        dr["FullTransferFromDocList"] = strResult;
                    }
                }
            }
                        
            // One command each for documents and packages is reused for all rows.
            GoodsReturnCommand cmd = GoodsReturnCommand.Create(dbSetting);
            ItemPackageMaintainanceCommand packageCmd = ItemPackageMaintainanceCommand.Create(dbSetting);
            
            foreach (DataRow dr in dtMaster.Rows)
            {
                strErrorMsg = "";

                // Only AppException is caught, so a failing document is logged and the loop moves
                // on to the next one.
                try
                {
                    if (blnDoSaveProgress) 
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString ()), 1);
                    
                    string strColName;
                    if (dtMaster.Columns.Contains("GUID") && dr["GUID"].ToString().Length > 0)
                    {
                        strColName = "GUID";
                    }
                    else
                    {
                        strColName = FIRSTATTRIBUTE;
                    }

                    // Same GUID-or-DocNo match as above, now to decide between insert and update.
                    object objDocKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM GT WHERE {0}=?", strColName), dr [strColName].ToString ());
                    // 0 means the document is new, 1 means it already exists.
                    int iInsertOrUpdate = 0;
                    if (objDocKey != null && objDocKey.ToString().Length > 0)
                        iInsertOrUpdate = 1;

                    // A non-empty result means the import action does not fit whether the document
                    // exists, and the row is skipped.
                    strErrorMsg = XmlDocumentSaveData.ValidateImportAction(iInsertOrUpdate, dr["ImportAction"].ToString());
                    if (strErrorMsg != "")
                    {
                        if (blnDoSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);

                        // A result equal to Reference, compared without case, skips the row
                        // without logging; any other result is used as a format string for the
                        // log.
                        if (string.Compare(strErrorMsg, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(string.Format(strErrorMsg, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));

                        continue;
                    }

                    // The saving user defaults to the logged-in user and is replaced by
                    // LastModifiedUserID when the row has one.
                    string strUserId = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;

                    if (dr["LastModifiedUserID"] != DBNull.Value)
                    {
                        strUserId = dr["LastModifiedUserID"].ToString();
                    }
                    
                    GoodsReturn doc;
                    if (Convert.ToInt32(iInsertOrUpdate)>0)
                    {
                        doc = cmd.Edit(Convert.ToInt64(objDocKey));
                        // Delete removes the existing document and skips all detail handling.
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (blnDoSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3); 
                            
                            cmd.Delete(doc.DocKey);
                            continue;
                        }
                        else
                        {
                            // With DoNotUpdateSameDoc only a Cancel or UnCancel flag change is
                            // saved; other contents of an existing document stay as they are.
                            if (importCriteria.DoNotUpdateSameDoc)
                            {
                                
                                if (blnDoSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);

                                doc.DisableCheckInactiveItem();
                                if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                {
                                    doc.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                    doc.Save(strUserId);
                                }
                                else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                {
                                    doc.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                    doc.Save(strUserId);
                                }
                                continue;
                            }
                            else
                            {
                                // Without that option the cancel flag is set here and the full
                                // update below also runs.
                                if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                                    doc.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                                    doc.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                            }
                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so for a new one
                        // they are logged and skipped.
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(string.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(),DOCUMENTTYPE, dr [FIRSTATTRIBUTE].ToString ())));
                            continue;
                        }
                        
                        doc = cmd.AddNew();
                    }

                    // Only columns supplied in the XML and not excluded are copied onto the
                    // document's master row.
                    XmlDocumentSaveData.UpdateRow(doc.MasterRow, dr, excludesColMaster, myMasterBooleanColumn,
                        new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);



                    // A temporary Found column marks database rows matched by the import; rows
                    // left unmarked are deleted before saving and the column is removed again.
                    DataTable dtFromDB = doc.DataTableDetail;
                    dtFromDB.Columns.Add(new DataColumn("Found", typeof(bool)));
                    // GUID becomes the primary key so incoming rows can be found by Rows.Find.
                    dtFromDB.PrimaryKey = new DataColumn[] {dtFromDB.Columns["GUID"]};

                    DataTable dtPackageFromDB = doc.DataTablePackageDetail;
                    dtPackageFromDB.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtPackageFromDB.PrimaryKey = new DataColumn[] { dtPackageFromDB.Columns["GUID"] };

                    ((PurchaseWithStockDocument)doc).DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    ((PurchaseWithStockDocument)doc).DataTableSerialNo.PrimaryKey = new DataColumn[] { ((PurchaseWithStockDocument)doc).DataTableSerialNo.Columns["GUID"] };


                    // Details belong to this document when foreignKey0 equals its DocNo; the DocNo
                    // is quoted through the helper before going into the filter.
                    if (dtDetail != null)
                    {
                        foreach (DataRow drDetail in dtDetail.Select("foreignKey0='" + StringHelper.ToSingleQuoteString(doc.DocNo) + "'", "Seq"))
                        {
                            if (blnDoSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                            
                            // An existing detail with the same GUID is updated in place; otherwise
                            // a new detail is added.
                            DataRow drSaveDetailRow = dtFromDB.Rows.Find(drDetail["GUID"]);
                            // PackageCode comes from the package join in LoadData or from the XML,
                            // and marks a line with package components.
                            bool blnPackage = drDetail["PackageCode"].ToString().Trim().Length !=0;

                            if (drSaveDetailRow == null)
                            {
                                drSaveDetailRow = doc.AddDetail().DetailRow;
                                // A new row keeps the incoming GUID so a later import can match it
                                // again; without one it gets a new GUID.
                                if (drDetail["Guid"] != null && drDetail["Guid"] != DBNull.Value)
                                    drSaveDetailRow["Guid"] = new Guid(drDetail["Guid"].ToString());
                                else
                                    drSaveDetailRow["Guid"] = Guid.NewGuid();
                            }

                            drSaveDetailRow["Found"] = true;
                            XmlDocumentSaveData.UpdateRow(drSaveDetailRow, drDetail, excludesColDetail, myDetailBooleanColumn,
                                myDetailCustomColumnConverter, null);
                            
                            // Fills the source link and serial numbers of this line; a returned
                            // message is logged and the line is still kept.
                            strErrorMsg = AssginSpecialFields(drSaveDetailRow, drDetail, dbSetting, ds, doc.DocKey, saveProgress, ((PurchaseWithStockDocument)doc).DataTableSerialNo, (string)doc.DocNo);
                            if (strErrorMsg != "")
                                WriteErrorLog(strErrorMsg);

                            //packageDetail
                            if (blnPackage)
                            {
                                // Package rows use the detail exclusions but do copy SmallestQty.
                                List<string> excludesColDetailPackage = new List<string>();
                                excludesColDetail.ForEach(delegate(string colName)
                                {
                                    if (colName != "SmallestQty")
                                        excludesColDetailPackage.Add(colName);
                                });

                                // The package is looked up by its code because package keys differ
                                // between databases.
                                ItemPackageMaintainance dtPackage = packageCmd.View(drDetail["PackageCode"].ToString());
                                if (dtPackage == null)
                                {
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, drDetail["PackageCode"].ToString(), doc.DocNo));
                                }
                                else
                                {
                                    // Links the line to the local package key and keeps the line's
                                    // own DtlKey as parent for its components.
                                    drSaveDetailRow["PackageDocKey"] = dtPackage.DocKey;
                                    Int64 iParentPackageDtlKey = Convert.ToInt64(drSaveDetailRow["DtlKey"]);

                                    // Components are staged in packageDetail of the caller's
                                    // DataSet, joined by ParentDtlKey to the staged line's DtlKey.
                                    foreach (DataRow drPackageDetail in ds.Tables["packageDetail"].Select("ParentDtlKey="
                                        + drDetail ["DtlKey"].ToString(), "Seq"))
                                    {
                                        if (blnDoSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1); 
                                        
                                        // As with lines, existing components are matched by GUID
                                        // and new ones are added under the parent line.
                                        DataRow drSavePackageRow = dtPackageFromDB.Rows.Find(drPackageDetail["GUID"]);
                                        if (drSavePackageRow == null)
                                        {
                                            drSavePackageRow = doc.AddPackageDetail(iParentPackageDtlKey).DataRow;
                                            if (drPackageDetail["Guid"] != null && drPackageDetail["Guid"] != DBNull.Value)
                                                drSavePackageRow["Guid"] = new Guid(drPackageDetail["Guid"].ToString());
                                            else
                                                drSavePackageRow["Guid"] = Guid.NewGuid();
                                        }

                                        drSavePackageRow["Found"] = true;

                                        // UpdateRow is given the package exclusion list built
                                        // above, which keeps SmallestQty.
                                        XmlDocumentSaveData.UpdateRow(drSavePackageRow, drPackageDetail, excludesColDetailPackage,
                                            myDetailBooleanColumn, myDetailCustomColumnConverter, null);
                                        
                                        // Source link and serial numbers of each component are set
                                        // the same way as for a line.
                                        strErrorMsg = AssginSpecialFields(drSavePackageRow, drPackageDetail, dbSetting, ds, doc.DocKey, saveProgress, ((PurchaseWithStockDocument)doc).DataTableSerialNo, (string)doc.DocNo);
                                        if (strErrorMsg != "")
                                            WriteErrorLog(strErrorMsg);


                                    }


                                }
                            }
                        
                        }
                    }


                    //delete rows that are missing
                    foreach (DataRow drDelete in dtFromDB.Select("Found=false OR Found IS NULL"))
                    {
                        // Lines, package rows and serial rows not matched by this import are
                        // deleted from the document.
                        drDelete.Delete();
                    }

                    foreach (DataRow drDelete in dtPackageFromDB.Select("Found=false OR Found IS NULL"))
                    {
                        drDelete.Delete();
                    }

                    foreach (DataRow drDelete in ((PurchaseWithStockDocument)doc).DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                    {
                        drDelete.Delete();
                    }

                    // Removing the marker columns before Save keeps them out of the saved tables.
                    dtFromDB.Columns.Remove("Found");
                    dtPackageFromDB.Columns.Remove("Found");
                    ((PurchaseWithStockDocument)doc).DataTableSerialNo.Columns.Remove("Found");

                    
                    // Totals are recalculated only for an existing document whose lines were
                    // changed.
                    if (Convert.ToInt32(iInsertOrUpdate)>0)
                    {
                        doc.CalcNetTotal();
                    }

                    // Numbers starting with <<New, as produced for new documents during parsing,
                    // are replaced by the plain <<New>> value before Save.
                    if (doc.DocNo.ToString().StartsWith("<<New"))
                    {
                        doc.DocNo = "<<New>>";
                    }

                    // Inactive-item checks are turned off so imported lines are saved as given.
                    doc.DisableCheckInactiveItem();
                    doc.Save(strUserId);

                    // Except for a Cancel import, the source goods-received rows of each
                    // transferred line are updated to point at the saved document.
                    if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
                    {
                        foreach (DataRow drDetail in doc.DataTableDetail.Rows)
                        {
                            // Only lines with a transfer option and a non-empty source list are
                            // updated.
                            if (drDetail["FullTransferOption"] != DBNull.Value &&
                                drDetail["FullTransferFromDocList"].ToString().Trim() != "")
                            {
                                string strFromDocType = "";
                                // Source type is GR only when the list contains that prefix;
                                // otherwise an empty type is passed.
                                if (drDetail["FullTransferFromDocList"] != DBNull.Value && drDetail["FullTransferFromDocList"].ToString().Contains("GR"))
                                {
                                    strFromDocType = "GR";
                                }

                                string strToDocType = "GT";
                                Int64 iToDocKey = doc.DocKey;
                                object objToDtlKey = DBNull.Value;
                                // Options above 1 also link the target line's DtlKey; otherwise
                                // only the document is linked.
                                if (Convert.ToInt32(drDetail["FullTransferOption"]) > 1)
                                {
                                    objToDtlKey = Convert.ToInt64(drDetail["DtlKey"]);
                                }
                                XmlDocConverterHelper.UpdateFromDocTable(strFromDocType, drDetail, myDBSetting, strToDocType, iToDocKey, objToDtlKey);
                            }
                        }
                    }

                    List<object> param;
                    string strUpdateFieldList = "";

                    // Builds the SET part and its parameters from the row's created and
                    // last-modified fields, which Save itself would set.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out param, out strUpdateFieldList);

                    if (strUpdateFieldList != "")
                    {
                        // DocNo is appended last to match the WHERE placeholder after the SET
                        // parameters.
                        param.Add(doc.DocNo.ToString());
                        dbSetting.ExecuteNonQuery("Update GT SET " + strUpdateFieldList + " WHERE DocNo=?", param.ToArray());
                    }

                    // Optional pause after each saved document.
                    if (importCriteria.SleepTime > 0)
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                }
                catch (AppException e)
                {
                    string strStackTrack = "";
                    if (importCriteria.ShowStackTrack)
                    {
                        strStackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, e.StackTrace);
                    }
                    // The stack trace text is added to the log only when ShowStackTrack is set.
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), e.Message,strStackTrack));
                }
            }
        }
        #endregion

        #endregion

        #region Private Method

        /// <summary>
        /// Builds the staging tables from the database schema (SELECT top 0 returns columns without
        /// rows), in the order master, detail, serialNoTransSubDetail, packageDetail.
        /// </summary>
        private void CreateParseTables()
        { 
            // Tables are renamed by position, so the three adds must stay in this order.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM GT",false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM GTDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            // Extra columns match the ones LoadData adds on export, so the values read from XML
            // have somewhere to go.
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";
            
            // Master keeps FIRSTATTRIBUTE even though it is in the exclude list, since it
            // identifies each document.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn
                , myParseDs.Tables["master"], FIRSTATTRIBUTE);

            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn
                , myParseDs.Tables["detail"], "");

            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn
                , myParseDs.Tables["serialNoTransSubDetail"], "");
            // packageDetail is copied after exclusions are removed but before foreignKey0 is
            // added, so it has the detail columns without foreignKey0.
            DataTable dt = myParseDs.Tables["detail"].Copy();
            dt.TableName = "packageDetail";
            myParseDs.Tables.Add(dt);

            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));

        }

        /// <summary>
        /// Loads the master, detail and serial-number rows of the given DocKeys and rewrites
        /// goods-received links into GUID form for export.
        /// </summary>
        DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            
            string strKeys = "";

            // All keys are passed as one comma string to the List function in each query.
            strKeys = StringHelper.IListToCommaString(keys);

            string sqlMaster = "SELECT * FROM GT WHERE DocKey IN (SELECT * FROM List(?))";
            // Adds PackageCode and, for lines from goods received, the source line's GUID, so
            // links can be restored in another database.
            string sqlDetail = "SELECT d.*, p.PackageCode, FromDocDtlGUID = CASE WHEN d.FromDocType = 'GR' THEN (SELECT q.GUID FROM GRDTL q WHERE q.DtlKey=d.FromDocDtlKey) END FROM GTDtl d LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey WHERE d.DocKey IN (SELECT * FROM List(?))";
            string sqlsubSerialNo = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable dtMaster = myDBSetting.GetDataTable(sqlMaster, false, strKeys);
            DataTable dtDetail = myDBSetting.GetDataTable(sqlDetail, false, strKeys);
            DataTable dtSerialNoTransSubDetail = myDBSetting.GetDataTable(sqlsubSerialNo, false, strKeys);
                        
            dtMaster.TableName = "master";
            dtDetail.TableName = "detail";
            dtSerialNoTransSubDetail.TableName = "serialNoTransSubDetail";

            // Filled below with the source DocNos, parallel to FullTransferFromDocList.
            dtDetail.Columns.Add("FullTransferFromDocNoList");
            //query from database - query once only
            //get the columns from the db first
            DataRow[] drsMatching = dtDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'GR%'");
            // Lookup of the source goods-received rows, found by DocKey this time.
            DataTable dtFromDocInfo = new DataTable();
            if (drsMatching.Length > 0)
                dtFromDocInfo = XmlDocConverterHelper.GetFromDocTableInfo("GR", drsMatching, "DocKey", myDBSetting);

            // Each entry goes from the DocKey form to the GUID form; for example an entry GR15
            // whose source has DocKey 15 becomes GR followed by that source's GUID, and the source
            // DocNo is added to the parallel list.
            foreach (DataRow dr in drsMatching)
            {
                List<string> resultDocNo = new List<string>();

                string[] strArrFullTransferFromDocList = dr["FullTransferFromDocList"].ToString().Split(',');
                for (int i = 0; i < strArrFullTransferFromDocList.Length; i++)
                {
                    // The entry minus its GR prefix is the DocKey used as the lookup key.
                    DataRow drMatching = dtFromDocInfo.Rows.Find(strArrFullTransferFromDocList[i].Replace("GR", ""));
                    if (drMatching != null)
                    {
                        // Unmatched entries stay unchanged and get an empty DocNo, so both lists
                        // keep the same positions.
                        strArrFullTransferFromDocList[i] = strArrFullTransferFromDocList[i].Replace(drMatching["DocKey"].ToString(), drMatching["GUID"].ToString());
                        resultDocNo.Add(drMatching[FIRSTATTRIBUTE].ToString());
                    }
                    else
                        resultDocNo.Add("");
                }
                dr["FullTransferFromDocList"] = StringHelper.IListToCommaString(strArrFullTransferFromDocList);
                dr["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(resultDocNo.ToArray ());
            }


            // Only tables that were returned are added; WriteXML checks for the master table.
            if (dtMaster != null)
                ds.Tables.Add(dtMaster);
            if (dtDetail != null)
                ds.Tables.Add(dtDetail);
            if (dtSerialNoTransSubDetail != null)
                ds.Tables.Add(dtSerialNoTransSubDetail);

            return ds;
        }

        /// <summary>
        /// Sets the source link and attaches serial numbers for one saved line or package
        /// component; returns an error message when the goods-received line cannot be found, or an
        /// empty string otherwise.
        /// </summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting,
            DataSet ds, Int64 docKey, ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo, string docNo)
        {
            string strErrorMsg = "";

            // A goods-received source given by GUID is resolved to the local GRDtl DtlKey.
            if (sourceRow["FromDocDtlGUID"] != DBNull.Value &&
                sourceRow["FromDocType"] != DBNull.Value && sourceRow["FromDocType"].ToString() == "GR")
            {
                object objFromDocDtlKey = dbSetting.ExecuteScalar("SELECT DtlKey FROM GRDtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                if(objFromDocDtlKey != null)
                {
                    saveRow["FromDocDtlKey"] = Convert.ToInt64(objFromDocDtlKey);
                    saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();

                }
                else
                {
                    // The link is left unset and the message is returned for the caller to log.
                    strErrorMsg = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfGT_GoodsReceivedNoteNotFound,
                        docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                }
            }

            // With a transfer option above zero the source type is kept; with none and no resolved
            // source line it is cleared.
            if(sourceRow["FromDocType"] != DBNull.Value &&
                (short)Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0)
            {
                saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
            }
            else if ((short)Convert.ToDBInt16 (sourceRow["FullTransferOption"]) <= 0 &&
                saveRow["FromDocDtlKey"]==DBNull.Value)
            {
                saveRow["FromDocType"] = DBNull.Value;
            }
            


            // Serial rows are matched by the DtlKey from the staged source row, which is the key
            // used in the XML, not the key of the saved row.
            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                string strReference = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, docNo);
               
                DataRow[] drsTransSubDetails = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());

                if (drsTransSubDetails.Length > 0)
                {
                    // Attached with the document key, the saved row's DtlKey, its item and its
                    // source line, under a reference naming this document.
                    XmlDocConverterHelper.AddSerialNoTrans(drsTransSubDetails,
                        dtblSerialNo, docKey, Convert.ToInt64(saveRow["DtlKey"]), saveRow["ItemCode"].ToString(), saveRow["FromDocDtlKey"], saveProgress, strReference, dbSetting);
                }
            
                
            }
            // Empty when the link was resolved or not needed.
            return strErrorMsg;
        }
        #endregion
    }

}

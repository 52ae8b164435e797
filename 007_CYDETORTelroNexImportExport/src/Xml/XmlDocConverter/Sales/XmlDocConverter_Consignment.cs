/*
 * Converts consignment documents between database rows and XML for import and export. WriteXML
 * loads the header, detail and serial-number rows for the given document keys, writes them as
 * nested elements, and reports every referenced debtor, agent, user, item, location, project and
 * department code to the caller's master input list. ParseXML adds each XML batch to template
 * tables held in myParseDs, created on the first call and reused afterwards. myNewDocCount is
 * carried across calls so placeholder numbers stay distinct between batches. SaveData matches each
 * parsed header to an existing record by GUID or source document, then adds, edits, cancels or
 * deletes it through ConsignmentCommand and reconciles its detail and serial rows.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using System.Xml.XPath;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.Consignment;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ImportExport.ImportData;

using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;

#endregion

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
    public class XmlDocConverter_Consignment : IXmlDocumentConverter
    {
        /// <summary>
        /// Holds the parsed rows from every ParseXML call, in tables named master, detail and
        /// serialNoTransSubDetail. It is exposed through DS and stays empty of tables until the
        /// first ParseXML call builds them.
        /// </summary>
        private DataSet myParseDs;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Running count of placeholder document numbers. It is handed to ResetNewDocNo and
        /// replaced by its return value, and it goes back to zero whenever the master parse table
        /// is empty.
        /// </summary>
        private int myNewDocCount;

        /// <summary>
        /// Used as the element name when writing, and matched against the table name when the XML
        /// is read back into a DataSet.
        /// </summary>
        public const string DOCUMENTTYPE = "Consignment";
        /// <summary>
        /// Name of the key column. It is written through the first-attribute argument of the
        /// writer, and detail rows are tied to their header by comparing foreignKey0 with this
        /// column's value.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Filled by ParseXML with the columns present on the Consignment element. SaveData passes
        /// it to UpdateRow for the header row.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        /// <summary>
        /// The exclude lists name columns left out when writing and removed from the parse tables.
        /// The boolean lists name columns passed to the writer and to UpdateRow as boolean fields.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();
        private List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        private List<string> mySerialNoTransSubDetailExcludeColumn = new List<string>();
        private List<string> mySerialNoTransSubDetailBooleanColumn = new List<string>();

        public XmlDocConverter_Consignment()
        {
            // DocKey, SourceKey and ReferAdjDocKey are database-local keys. SourceKey and
            // ReferAdjDocKey travel as SourceGUID and ReferAdjDocGUID instead. DocNo is listed
            // here and is also passed separately as the first-attribute name.
            myMasterExcludeColumn.AddRange(new string[] { "DocKey", FIRSTATTRIBUTE, "SourceKey", "ReferAdjDocKey" });
            myMasterBooleanColumn.AddRange(new string[] { "Cancelled", "CanSync" });
        
            myDetailExcludeColumn.AddRange(new string[] { "DocKey" });
            myDetailBooleanColumn.AddRange(new string[] { "Lost" });
           
            // Serial rows drop their own transaction key and the parent document key and type.
            // They are re-linked by DtlKey when parsed back.
            mySerialNoTransSubDetailExcludeColumn.AddRange(new string[] { "TransKey", "DocKey", "DocType" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new string[] { "Cancelled" });
        
            myParseDs = new DataSet();
            myNewDocCount = 0;

        }
        /// <summary>
        /// Writes one Consignment element per header row, each holding its Detail elements, and
        /// each Detail holding its SerialNoTransSubDetail elements. The code lists are passed to
        /// masterXmlDocInput only after all documents are written.
        /// </summary>
        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            // The action can be switched to Cancel for a single row. Keeping the caller's value
            // lets each row start from it again, so one cancelled document does not turn every
            // later document into Cancel.
            XmlAction orignalXmlAction = xmlAction;
           
            // LoadData reads myDBSetting, so the assignment above must come first.
            DataSet ds = LoadData(keys);
            if (ds.Tables.Contains("master") == false)
                return;

            DataTable dtblMaster = ds.Tables["master"];
            DataTable dtblDetail = ds.Tables["detail"];
            DataTable dtblSerialNo = ds.Tables["serialNoTransSubDetail"];
            // Each list collects distinct codes. The Contains check before each Add keeps a code
            // from being listed twice. For example, two documents for the same debtor add that
            // code only once.
            List<string> debtorCodeList = new List<string>();
            List<string> salesAgentList = new List<string>();
            List<string> userList = new List<string>();
            List<string> itemList = new List<string>();
            List<string> locationList = new List<string>();
            List<string> projectList = new List<string>();
            List<string> deptList = new List<string>();

            foreach (DataRow masterRow in dtblMaster.Rows)
            {
                xmlAction = orignalXmlAction;

                if (userList.Contains(masterRow["LastModifiedUserID"].ToString()) == false)
                    userList.Add(masterRow["LastModifiedUserID"].ToString());

                if (userList.Contains(masterRow["CreatedUserID"].ToString()) == false)
                    userList.Add(masterRow["CreatedUserID"].ToString());

                if (debtorCodeList.Contains(masterRow["DebtorCode"].ToString()) == false)
                    debtorCodeList.Add(masterRow["DebtorCode"].ToString());

                if (salesAgentList.Contains(masterRow["SalesAgent"].ToString()) == false)
                    salesAgentList.Add(masterRow["SalesAgent"].ToString());

                // A document stored as cancelled is always written with the Cancel action,
                // whatever the caller asked for.
                if (CYDETOR.Data.Convert.TextToBoolean(masterRow["Cancelled"]) == true)
                {
                    xmlAction = XmlAction.Cancel; 
                }

                // This element stays open while the detail elements are written inside it. It is
                // closed after the detail loop.
                XmlDocumentWriter.WriteStartElement(xmlWriter, XmlDocConverter_Consignment.DOCUMENTTYPE, XmlDocConverter_Consignment.FIRSTATTRIBUTE, xmlAction, masterRow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (dtblDetail != null)
                {
                    // Details are picked by the numeric DocKey of the current header and ordered
                    // by seq, so the written order follows the line sequence.
                    foreach (DataRow detailRow in dtblDetail.Select("DocKey=" + masterRow["DocKey"], "seq"))
                    {
                        if (itemList.Contains(detailRow["ItemCode"].ToString()) == false)
                            itemList.Add(detailRow["ItemCode"].ToString());

                        if (locationList.Contains(detailRow["Location"].ToString()) == false)
                            locationList.Add(detailRow["Location"].ToString());
                        
                        if(deptList.Contains(detailRow["DeptNo"].ToString())==false)
                            deptList.Add(detailRow["DeptNo"].ToString());

                        if (projectList.Contains(detailRow["projNo"].ToString()) == false)
                            projectList.Add(detailRow["projNo"].ToString());

                        // Detail and serial elements always carry NoAction; only the header
                        // carries the document's action.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailRow, myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);

                        if (dtblSerialNo != null)
                        {
                            // Serial rows are tied to their detail line by DtlKey, the same key
                            // AssginSpecialFields later uses to find them again.
                            foreach (DataRow serialNoRow in dtblSerialNo.Select("DtlKey=" + detailRow["DtlKey"].ToString()))
                            {
                                XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", "", XmlAction.NoAction, serialNoRow, mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                                XmlDocumentWriter.WriteEndElement(xmlWriter);
                            }
                        }

                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }

            // The collected codes are handed over under fixed type names, such as Debtor and Item,
            // after every document has been written.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorCodeList, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgentList, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userList, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(itemList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locationList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projectList, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(deptList, ref masterXmlDocInput, "Dept");
        }

        /// <summary>
        /// Reads one XML batch and appends its rows to the matching parse tables. Tables are
        /// created on the first call because CreateParseTables needs the myDBSetting assigned here.
        /// </summary>
        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
     
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }
            // An empty master table marks the start of a fresh parse, so numbering of placeholder
            // documents begins again.
            if (myParseDs.Tables["master"].Rows.Count == 0)
            {
                myNewDocCount = 0;
            }

          
            DataSet dsParse = new DataSet();
            // ReadXml infers one table per element name, so headers, details and serial rows each
            // land in their own table of dsParse.
            dsParse.ReadXml(reader);

            if (xmlCreator == XmlCreator.ThirdParty)
            {
                // Only third-party XML is renumbered. The number of detail rows already parsed is
                // passed so the helper can take earlier batches into account.
                XmlDocConverterHelper.ResetKeyNSeq(dsParse, myParseDs.Tables["detail"].Rows.Count);
            }

            // reset when _New and append _xxxx if the same _New is found in the xml.
            List<string> detailForeignKeyList = new List<string>();
            // The helper returns the updated counter and fills detailForeignKeyList, which is
            // passed only when the detail table is parsed.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dsParse, XmlDocConverter_Consignment.DOCUMENTTYPE, XmlDocConverter_Consignment.FIRSTATTRIBUTE, myNewDocCount, out detailForeignKeyList);
 
            // Tables with other names in the XML are ignored.
            foreach (DataTable dt in dsParse.Tables)
            {
                switch (dt.TableName)
                {
                        
                    case DOCUMENTTYPE:
                        // Records which header columns the XML supplied, before the rows are
                        // merged into the master parse table.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        }
                        break;
                    case "Detail":
                     
                        if (myParseDs.Tables.Contains("detail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, detailForeignKeyList);
                           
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
       
        /// <summary>
        /// Saves each parsed header as its own unit. A header that is skipped or fails is logged,
        /// and the loop moves on to the next one. Only AppException is caught; any other exception
        /// leaves the loop and the method.
        /// </summary>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {

            List<string> oriDtblMasterColumns = new List<string>();
            List<string> oriDtblDetailColumns = new List<string>();
            bool isShowProgress = (saveProgress != null);
            string fieldName = "";

            // These names are passed to UpdateRow together with the header and detail rows. Most
            // of them are keys, links or the action column that this method sets or reads itself.
            oriDtblMasterColumns.AddRange(new string[]{"ImportAction", "SourceKey", "SourceType", 
                                            "NetTotal", "ReferAdjDocKey", 
                                            "Guid", FIRSTATTRIBUTE });
            
            oriDtblDetailColumns.AddRange(new string[]{"DtlKey",
                                            "foreignKey0", "Seq",
                                			"Guid"});

            if (ds.Tables.Contains("master") == false)
                return;

            DataTable dtblMaster = ds.Tables["master"];
            DataTable dtblDetail = null;
            // The loop selects from a copy, so the parsed dataset's own detail table is left
            // untouched.
            if(ds.Tables.Contains("detail"))
                dtblDetail = ds.Tables["detail"].Copy();

            // One command object serves every document in the batch.
            ConsignmentCommand consignmentCommand = ConsignmentCommand.Create(dbSetting);
            Consignment consignment;

            foreach (DataRow masterRow in dtblMaster.Rows)
            {
                fieldName = "";
                try
                {
                    if (isShowProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE].ToString()), 1);

                    // Looks for an existing consignment with the incoming GUID. A null result
                    // means no record matched.
                    object objDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM Csgn WHERE GUID=?", new object[] { masterRow["Guid"] });
                    object sourceDocKey = null;

                    // The source link is resolved only when both SourceGUID and SourceType are
                    // present. SourceType IV looks in IV, and any other value looks in CS. If the
                    // source document is missing, the header is logged and skipped.
                    if (masterRow["SourceGUID"] != DBNull.Value && masterRow["SourceType"] != DBNull.Value)
                    {
                        string SQL = "SELECT DocKey FROM {0} WHERE GUID=?";
                        if (masterRow["SourceType"].ToString() == "IV")
                        {
                            SQL = string.Format(SQL, "IV");
                        }
                        else
                        {
                            SQL = string.Format(SQL, "CS");
                        }
                        sourceDocKey = dbSetting.ExecuteScalar(SQL, new object[] { masterRow["SourceGUID"].ToString() });
                        if (sourceDocKey == null)
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSaveOfCGN_SourceNotFound, masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE], masterRow["SourceType"], masterRow["Guid"].ToString()));
                            continue;
                        }

                    }
                    // 1 means an existing consignment was found, 0 means none was. For example,
                    // with no GUID match but a source invoice found, a Csgn row whose SourceKey
                    // and SourceType point at that invoice is taken as the existing record.
                    int docKeyAction = 0;
                    if (objDocKey!=null)
                    {
                        docKeyAction = 1;
                    }
                    else if (sourceDocKey != null)
                    {
                        objDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM Csgn WHERE SourceKey=? AND SourceType=?", new object[] { sourceDocKey, masterRow["SourceType"].ToString() });
                        if (objDocKey != null)
                        { 
                            docKeyAction = 1;
                        }
                    }
                    else
                    {
                        docKeyAction = 0;
                    }


                    // A non-empty result is a message template saying the action does not suit
                    // whether the document exists. The header is then skipped; a Reference result
                    // is skipped without logging.
                    fieldName = XmlDocumentSaveData.ValidateImportAction(docKeyAction, masterRow["ImportAction"].ToString());
                    if (fieldName != "")
                    {
                        if (isShowProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE].ToString()), 3);
                        //if user choose to ignore ref not found dialog, will not log it to ImportExportResultForm, ignore it totally.
                        if (String.Compare(fieldName, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(String.Format(fieldName, XmlDocConverter_Consignment.FIRSTATTRIBUTE, masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE], XmlDocConverter_Consignment.DOCUMENTTYPE));
                        continue;
                    }

                    string lastModifiedUserId;
                    // Falls back to the logged-in user of the stored myDBSetting when the XML
                    // gives no modifying user.
                    if (masterRow["LastModifiedUserID"] != DBNull.Value)
                    {
                        lastModifiedUserId = masterRow["LastModifiedUserID"].ToString();
                    }
                    else
                    {  
                        lastModifiedUserId = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                       
                    }

                    // Edit path: the existing record is opened, and the two flags relax
                    // negative-quantity and inactive-account checks for the import.
                    if (objDocKey != null)
                    {
                        long docKey = CYDETOR.Data.Convert.ToInt64(objDocKey);

                        consignment = consignmentCommand.Edit(docKey);
                        consignment.CheckNegativeOutstandingQty = false;
                        consignment.AllowInactiveAccNo = true;

                        // Delete removes the existing document and skips all remaining steps for
                        // this header.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (isShowProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE].ToString()), 3);
                         
                            consignmentCommand.Delete(consignment.DocKey);
                            continue;
                        }
                        // With DoNotUpdateSameDoc, an existing document only has its cancel state
                        // changed, and only for Cancel or UnCancel. Any other action leaves it as
                        // it is. In both cases the rest of the update is skipped.
                        if (importCriteria.DoNotUpdateSameDoc == true)
                        {
                            if (isShowProgress)
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE].ToString()), 3);


                            consignment.DisableCheckInactiveItem();


                            if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                consignment.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                                consignment.Save(lastModifiedUserId);
                            }
                            else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                consignment.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                                consignment.Save(lastModifiedUserId);
                            }

                            continue;
                        }
                        else
                        {
                            // Without that option, the cancel state is set here, and the full
                            // update below still runs.
                            if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                            {
                                consignment.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(true);
                            }
                            else if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                            {
                                consignment.MasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(false);
                            }

                        }
                    }
                    else
                    {
                        // Delete, Cancel and UnCancel need an existing document, so a missing one
                        // is logged and skipped.
                        if (string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                            string.Compare(masterRow["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                            string.Compare(masterRow["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, masterRow["ImportAction"].ToString(), DOCUMENTTYPE, masterRow["Guid"].ToString()));
                            continue;
                        }
                        consignment = consignmentCommand.AddNew();
                        consignment.CheckNegativeOutstandingQty = false;
                        consignment.AllowInactiveAccNo = true;

                        // Any DocNo beginning with <<New, including numbered placeholders, is
                        // stored as the single value <<New>>.
                        if (masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE].ToString().StartsWith("<<New"))
                        {
                            consignment.DocNo = "<<New>>";
                        }
                        else
                        {
                            consignment.DocNo = masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE].ToString();
                        }
                    }
                    // Storing the incoming GUID lets a later import of the same document match it
                    // by the GUID lookup above.
                    consignment.MasterRow["Guid"] = new Guid(masterRow["Guid"].ToString());
                    if (sourceDocKey != null)
                    {
                        consignment.MasterRow["SourceKey"] = sourceDocKey;
                        consignment.MasterRow["SourceType"] = masterRow["SourceType"].ToString();
                    }
                    // The adjustment link is resolved by GUID. If no adjustment has that GUID but
                    // the consignment already points at one, that adjustment row is given the
                    // incoming GUID.
                    if (masterRow["ReferAdjDocGuid"] != DBNull.Value)
                    {
                        object objReferAdjDocKey = dbSetting.ExecuteScalar("SELECT DocKey FROM ADJ WHERE GUID=?", new object[] { masterRow["ReferAdjDocGuid"].ToString() });
                        if (objReferAdjDocKey != null)
                        {
                            consignment.MasterRow["ReferAdjDocKey"] = CYDETOR.Data.Convert.ToInt64(objReferAdjDocKey);
                        }
                        else
                        {
                            if (consignment.MasterRow["ReferAdjDocKey"].ToString().Length > 0)
                            {
                                dbSetting.ExecuteScalar("UPDATE ADJ SET GUID=? WHERE DocKey=?", new object[] { masterRow["ReferAdjDocGuid"], consignment.MasterRow["ReferAdjDocKey"] });
                            }
                        }
                    }

                    // Copies the parsed header values onto the document's master row.
                    XmlDocumentSaveData.UpdateRow(consignment.MasterRow, masterRow, oriDtblMasterColumns, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);

                    DataTable dtSalesOrderDetail = consignment.DataTableDetail;

                    // Found marks the detail rows matched by the incoming XML. GUID is made the
                    // primary key so Rows.Find can match lines across imports. The serial table
                    // gets the same treatment.
                    dtSalesOrderDetail.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtSalesOrderDetail.PrimaryKey = new DataColumn[] { dtSalesOrderDetail.Columns["GUID"] };

                    consignment.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    consignment.DataTableSerialNo.PrimaryKey = new DataColumn[] { consignment.DataTableSerialNo.Columns["GUID"] };

                    if (dtblDetail != null)
                    {
                        // Details belong to this header when foreignKey0 equals its DocNo, with
                        // quotes escaped for the filter. They are processed in Seq order.
                        foreach (DataRow rowDt in dtblDetail.Select(string.Format("foreignKey0='{0}'", StringHelper.ToSingleQuoteString(masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE].ToString())), "Seq"))
                        {
                            if (isShowProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE].ToString()), 1);
                            }

                            // An incoming line with a known GUID updates that line. Otherwise a
                            // new line is added, keeping the incoming GUID or generating one when
                            // it is empty.
                            DataRow saveDtRow = dtSalesOrderDetail.Rows.Find(rowDt["GUID"]);
                            if (saveDtRow == null)
                            {
                                saveDtRow = consignment.AddDetail().Row;
                                if (rowDt["Guid"] != null && rowDt["Guid"] != DBNull.Value)
                                {
                                    saveDtRow["Guid"] = new Guid(rowDt["Guid"].ToString());
                                }
                                else
                                {
                                    saveDtRow["Guid"] = System.Guid.NewGuid();
                                }
                            }
                            saveDtRow["Found"] = true;

                            XmlDocumentSaveData.UpdateRow(saveDtRow, rowDt, oriDtblDetailColumns, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

                            // The line subtotal is recalculated after its values have been copied
                            // in.
                            consignment.CalcSubTotal(saveDtRow);
        
                            // Adds this line's serial numbers from the parsed dataset, linked to
                            // the saved line's DtlKey.
                            AssginSpecialFields(saveDtRow, rowDt, dbSetting, ds, consignment.DocKey, saveProgress, consignment.DataTableSerialNo, masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE].ToString());
                        }
                    }

                    // Lines and serial rows not marked Found are deleted, so lines missing from
                    // the XML are removed from an edited document.
                    foreach (DataRow rowDtForDelete in dtSalesOrderDetail.Select("Found=false OR Found IS NULL"))
                    {
                        rowDtForDelete.Delete();
                    }
                    foreach (DataRow rowDtForDelete in consignment.DataTableSerialNo.Select("Found=false OR Found IS NULL"))
                    {
                        rowDtForDelete.Delete();
                    }
      
                    // The helper columns are dropped before Save, leaving both tables with the
                    // columns they had when the document was opened.
                    dtSalesOrderDetail.Columns.Remove("Found");
                    consignment.DataTableSerialNo.Columns.Remove("Found");
  

                    consignment.DisableCheckInactiveItem();
                    consignment.Save(lastModifiedUserId);


                    List<object> param = null;
                    string createdModifiedSQL;
                    // Created and LastModified values taken from the XML are written after Save
                    // with a direct UPDATE on Csgn, matched by the document's Guid.
                    XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(masterRow, out param, out createdModifiedSQL);

                    if (createdModifiedSQL != "")
                    {
                        //Created, LastModified....
                        param.Add(consignment.MasterRow["Guid"].ToString());
                        dbSetting.ExecuteNonQuery(string.Format("Update Csgn SET {0} WHERE Guid=?", createdModifiedSQL), param.ToArray());

                    }

                    // pause for the configured sleep time after each document
                    if (importCriteria.SleepTime > 0)
                    {
                        System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    }
                }
                catch (AppException ex)
                {
                    string includeStackTrack = "";
                    // The stack trace is added to the logged message only when the import criteria
                    // ask for it.
                    if (importCriteria.ShowStackTrack)
                    {
                        includeStackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    }
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterRow[XmlDocConverter_Consignment.FIRSTATTRIBUTE].ToString(), ex.Message, includeStackTrack));
                }
            }

        
        }

        #region Helper

        /// <summary>
        /// Builds empty tables with the database schema, since top 0 returns columns but no rows.
        /// Names are assigned by position, so the order of the three adds matters. The extra GUID
        /// columns match what LoadData writes, and foreignKey0 lets parsed details point at their
        /// header's DocNo.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Csgn", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM CsgnDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));

            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
        
            myParseDs.Tables["master"].Columns.Add("SourceGUID");
            myParseDs.Tables["master"].Columns.Add("ReferAdjDocGUID");

            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";
            //remove exclude column.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], "");
            

            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// All keys are joined into one comma string and passed as the single parameter of List(?),
        /// so one query per table covers every requested document.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string keysStr = "";
            keysStr = StringHelper.IListToCommaString(keys);

            // SourceGUID is filled only for source types IV and CS and is null for any other type.
            // ReferAdjDocGUID is filled only when an adjustment key is set.
            string masterSql = "SELECT d.*, SourceGUID = CASE WHEN d.SourceType = 'IV' THEN (SELECT q.GUID FROM IV q WHERE q.DocKey=d.SourceKey) WHEN d.SourceType = 'CS' THEN (SELECT q.GUID FROM CS q WHERE q.DocKey=d.SourceKey) END, ReferAdjDocGUID = CASE WHEN d.ReferAdjDocKey IS NOT NULL THEN (SELECT a.GUID FROM ADJ a WHERE a.DocKey=d.ReferAdjDocKey) END FROM Csgn d WHERE d.DocKey IN (SELECT * FROM List(?))"; ;
            string detailSql = "SELECT * FROM CsgnDtl WHERE DocKey IN (SELECT * FROM List(?))";
            string serialNoTrans = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable dtblMaster = myDBSetting.GetDataTable(masterSql, false, new object[] { keysStr });
            DataTable dtblDetail = myDBSetting.GetDataTable(detailSql, false, new object[] { keysStr });
            DataTable dtblSerialNoTransSubDetail = myDBSetting.GetDataTable(serialNoTrans, false, new object[] { keysStr });

            dtblMaster.TableName = "master";
            dtblDetail.TableName = "detail";
            dtblSerialNoTransSubDetail.TableName = "serialNoTransSubDetail";

            if (dtblMaster != null)
                ds.Tables.Add(dtblMaster);

            if (dtblDetail != null)
                ds.Tables.Add(dtblDetail);

            if (dtblSerialNoTransSubDetail != null)
                ds.Tables.Add(dtblSerialNoTransSubDetail);

            return ds;
        }

        /// <summary>
        /// Finds the parsed serial rows whose DtlKey equals the incoming line's DtlKey. It hands
        /// them to AddSerialNoTrans with the document key and the saved line's DtlKey and ItemCode.
        /// Nothing is added when no serial table was parsed or no rows match.
        /// </summary>
        private void AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, DataSet ds, long docKey, ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo, string docNo)
        {
            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                string code_import_message = Localizer.GetString(ImportExportStringId.Code_Import, XmlDocConverter_Consignment.DOCUMENTTYPE, docNo);
                DataRow[] dtSerialSubDetails = ds.Tables["serialNoTransSubDetail"].Select(String.Concat("DtlKey", "=", sourceRow["DtlKey"]));
                if (dtSerialSubDetails.Length != 0)
                {
                    XmlDocConverterHelper.AddSerialNoTrans(dtSerialSubDetails, dtblSerialNo, docKey, CYDETOR.Data.Convert.ToInt64(saveRow["DtlKey"]), saveRow["ItemCode"].ToString(), DBNull.Value, saveProgress, code_import_message, dbSetting);
                }
            }
        }


        #endregion


    }
}

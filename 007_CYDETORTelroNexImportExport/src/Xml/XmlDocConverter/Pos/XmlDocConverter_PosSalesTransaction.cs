/*
 * Converts point-of-sale transactions between database rows and XML for import and export.
 * WriteXML loads a Pos header and its detail, payment, delivery, promotion and edit-session rows
 * for the given DocKey values. It writes one Pos element per header with that header's child rows
 * nested inside, and records the codes those rows refer to so related master data can be exported
 * too. ParseXML reads one XML fragment per call and appends its rows to tables shaped like the
 * database ones; these tables persist across calls and are exposed through DS. SaveData checks
 * each parsed document number against existing Pos rows and the requested import action, converts
 * boolean columns and hands the rows to PosImport.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml;
using System.Data;
using CYDETOR.TelroNex.POS;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    /// <summary>
    /// Implements IXmlDocumentConverter for the Pos document type. An instance keeps its parse
    /// tables, so rows parsed from several fragments build up in the same DataSet until the
    /// instance is discarded.
    /// </summary>
    public class XmlDocConverter_PosSalesTransaction : IXmlDocumentConverter
    {
        /// <summary>
        /// Parse target. It stays empty until the first ParseXML call builds its six tables through
        /// CreateParseTables, then is reused, so each later call adds rows instead of replacing
        /// them.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set by WriteXML and ParseXML, and read by LoadData, CreateParseTables and the PosImport
        /// created in SaveData. SaveData never sets it from its own argument, so one of the other
        /// two must run first.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Name of the element written for each transaction, and of the table that ReadXml produces
        /// for that element in ParseXML.
        /// </summary>
        public const string DOCUMENTTYPE = "Pos";
        /// <summary>
        /// Document number column. It is passed to the writer as the first attribute name, ties
        /// parsed child rows to their header, and becomes the primary key of the master copy in
        /// SaveData.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS { get { return myParseDs; } }


	    /// <summary>
	    /// DocNo is listed here as well, so it is handed to the writer as an excluded column while
	    /// also being named as the first attribute of each Pos element.
	    /// </summary>
	    private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// Header columns passed to the XML writer as booleans; SaveData later converts the same
        /// three back to the database text form.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Column names of the most recently parsed Pos table, filled by ParseXML and exposed
        /// through MasterXMLProvidedColumnList.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Both detail lists stay empty and are shared by every child element kind (Detail,
        /// Payment, DetailDelivery, DetailPromotion, EditSession) when writing.
        /// </summary>
        private List<string> myDetailExcludeColumn = new List<string>();
        private List<string> myDetailBooleanColumn = new List<string>();

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public XmlDocConverter_PosSalesTransaction()
        {
            this.myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            this.myMasterBooleanColumn.AddRange(new string[] { "Sync", "Posted", "Cancelled" });

            this.myDetailExcludeColumn.AddRange(new string[] { });
            this.myDetailBooleanColumn.AddRange(new string[] { });

            this.myParseDs = new DataSet();
        }
        /// <summary>
        /// Writes every loaded transaction and collects the distinct codes its rows reference. The
        /// xmlAction argument is overwritten for each header, so the caller's value never reaches
        /// the output. If no master table was loaded, the method returns without writing anything
        /// or adding to masterXmlDocInput.
        /// </summary>
        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, System.Xml.XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // LoadData reads the field, so it must be set before the load.
            this.myDBSetting = dbSetting;
            DataSet splitDs = LoadData(keys);
            if (!splitDs.Tables.Contains("master"))
                return;
            DataTable masterTable = splitDs.Tables["master"];
            // The DataSet indexer returns null for a missing table name, which is why each child
            // table is checked before use below.
            DataTable detailTable = splitDs.Tables["detail"];
            DataTable paymentTable = splitDs.Tables["payment"];
            DataTable detailDeliveryTable = splitDs.Tables["detail delivery"];
            DataTable detailPromotionTable = splitDs.Tables["detail promotion"];
            DataTable editSessionTable = splitDs.Tables["edit session"];

            // Each list keeps distinct values only, because every add is guarded by Contains; a
            // DBNull cell shows up in them as an empty string.
            List<string> debtorList = new List<string>();
            List<string> tableList = new List<string>();
            List<string> creditCardList = new List<string>();
            List<string> memberList = new List<string>();
            List<string> detailItemList = new List<string>();
            List<string> detailTaxTypeList = new List<string>();
            List<string> useridList = new List<string>();
            List<string> terminalIDList = new List<string>();
            List<string> detailPromoterList = new List<string>();
            List<string> sessionList = new List<string>();
            List<string> ccTypeList = new List<string>();
            List<string> dcTypeList = new List<string>();
            List<string> vcTypeList = new List<string>();
            foreach (DataRow row in masterTable.Rows)
            {
                if (!debtorList.Contains(row["DebtorCode"].ToString()))
                    debtorList.Add(row["DebtorCode"].ToString());
                if (!useridList.Contains(row["UserID"].ToString()))
                    useridList.Add(row["UserID"].ToString());
                if (!useridList.Contains(row["LastModifiedUserID"].ToString()))
                    useridList.Add(row["LastModifiedUserID"].ToString());
                if (!terminalIDList.Contains(row["TerminalID"].ToString()))
                    terminalIDList.Add(row["TerminalID"].ToString());
                if (!memberList.Contains(row["MemberNo"].ToString()))
                    memberList.Add(row["MemberNo"].ToString());
                if (!sessionList.Contains(row["Session"].ToString()))
                    sessionList.Add(row["Session"].ToString());
                // A cancelled header is written with the Cancel action, and every other header
                // with Add.
                if (CYDETOR.Data.Convert.TextToBoolean(row["Cancelled"]))
                {
                    xmlAction = XmlAction.Cancel;
                }
                else
                {
                    xmlAction = XmlAction.Add;
                }
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, this.myMasterExcludeColumn, this.myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                // Child rows are written inside the still-open Pos element in a fixed order:
                // Detail, Payment, DetailDelivery, DetailPromotion, EditSession. The Pos element
                // is closed only after all of them.
                if (detailTable != null)
                {
                    // Rows are selected with a filter built from the header's DocKey, without
                    // quotes; a DocKey of 15 gives the expression DocKey=15.
                    foreach (DataRow detailrow in detailTable.Select("DocKey=" + row["DocKey"].ToString()))
                    {
                        if (!detailItemList.Contains(detailrow["ItemCode"].ToString()))
                            detailItemList.Add(detailrow["ItemCode"].ToString());
                        if (!detailTaxTypeList.Contains(detailrow["TaxType"].ToString()))
                            detailTaxTypeList.Add(detailrow["TaxType"].ToString());
                        if (!detailPromoterList.Contains(detailrow["PromoterID"].ToString()))
                            detailPromoterList.Add(detailrow["PromoterID"].ToString());
                        if (!sessionList.Contains(detailrow["Session"].ToString()))
                            sessionList.Add(detailrow["Session"].ToString());

                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", "", XmlAction.NoAction, detailrow, this.myDetailExcludeColumn, this.myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                if (paymentTable != null)
                {
                    foreach (DataRow paymentRow in paymentTable.Select("DocKey=" + row["DocKey"].ToString()))
                    {
                        if (!sessionList.Contains(paymentRow["Session"].ToString()))
                            sessionList.Add(paymentRow["Session"].ToString());
                        if (!ccTypeList.Contains(paymentRow["CCType"].ToString()))
                            ccTypeList.Add(paymentRow["CCType"].ToString());
                        if (!dcTypeList.Contains(paymentRow["DCType"].ToString()))
                            dcTypeList.Add(paymentRow["DCType"].ToString());
                        if (!vcTypeList.Contains(paymentRow["VCType"].ToString()))
                            vcTypeList.Add(paymentRow["VCType"].ToString());
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "Payment", "", XmlAction.NoAction, paymentRow, this.myDetailExcludeColumn, this.myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                if (detailDeliveryTable != null)
                {
                    foreach (DataRow deliveryRow in detailDeliveryTable.Select("DocKey=" + row["DocKey"].ToString()))
                    {
                        if (!sessionList.Contains(deliveryRow["Session"].ToString()))
                            sessionList.Add(deliveryRow["Session"].ToString());
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "DetailDelivery", "", XmlAction.NoAction, deliveryRow, this.myDetailExcludeColumn, this.myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                if (detailPromotionTable != null)
                {
                    foreach (DataRow promotionRow in detailPromotionTable.Select("DocKey=" + row["DocKey"].ToString()))
                    {
                        if(!sessionList.Contains(row["Session"].ToString()))
                            sessionList.Add(row["Session"].ToString());
                        if (!detailItemList.Contains(promotionRow["ItemCode"].ToString()))
                            detailItemList.Add(promotionRow["ItemCode"].ToString());
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "DetailPromotion", "", XmlAction.NoAction, promotionRow, this.myDetailExcludeColumn, this.myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }
                if (editSessionTable != null)
                {
                    foreach (DataRow editRow in editSessionTable.Select("DocKey=" + row["DocKey"].ToString()))
                    {
                        if (!sessionList.Contains(row["Session"].ToString()))
                            sessionList.Add(row["Session"].ToString());
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "EditSession", "", XmlAction.NoAction, editRow, this.myDetailExcludeColumn, this.myDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                // Closes the Pos element opened for this header, after all of its child elements.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
            // Joins the non-empty voucher types with ", ", so the types A, an empty value and B
            // give "A, B". That single string becomes the parameter of the List(?) lookup below.
            string voucherTypes = "";
            foreach (var item in vcTypeList)
            {
                if (item.Length > 0)
                {
                    if (voucherTypes.Length > 0)
                        voucherTypes += ", ";
                    voucherTypes += item;
                }
            }
            DataTable vouchers = dbSetting.GetDataTable("SELECT VoucherKey FROM PosVoucher WHERE VoucherType IN (SELECT * FROM List(?))", false, voucherTypes);
            // The collected types are replaced by the matching VoucherKey values, so PosVoucher
            // references are exported by key rather than by type.
            vcTypeList.Clear();
            foreach (DataRow rw in vouchers.Rows)
            {
                vcTypeList.Add(rw["VoucherKey"].ToString());
            }
            // Registers each set of codes under the document type that owns it. PosCreditCard
            // receives both the credit card list and the credit card types taken from payments.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(debtorList, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(tableList, ref masterXmlDocInput, "PosTable");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(creditCardList, ref masterXmlDocInput, "PosCreditCard");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(memberList, ref masterXmlDocInput, "Member");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(useridList, ref masterXmlDocInput, "PosUser");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(terminalIDList, ref masterXmlDocInput, "PosTerminal");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(sessionList, ref masterXmlDocInput, "PosSession");

            XmlDocumentWriter.AddToMasterXmlDocumentInput(detailItemList, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(detailTaxTypeList, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(detailPromoterList, ref masterXmlDocInput, "PosPromoter");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(ccTypeList, ref masterXmlDocInput, "PosCreditCard");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(dcTypeList, ref masterXmlDocInput, "PosDebitCard");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(vcTypeList, ref masterXmlDocInput, "PosVoucher");
        }

        /// <summary>
        /// Appends one XML fragment's rows to the parse tables. The tables are built on first use,
        /// after the database setting is stored, because CreateParseTables queries through it.
        /// </summary>
        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, System.Xml.XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;
            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }
            DataSet ds = new DataSet();
            // ReadXml infers one table per element name, so the Pos element becomes table Pos and
            // each nested child kind gets its own table.
            ds.ReadXml(reader);
            foreach (DataTable table in ds.Tables)
            {
                // Rebuilt for every table, this list always holds the DocNo of the first Pos row.
                // The fragment must therefore contain a Pos element with at least one row, and it
                // is treated as a single transaction. SaveData later counts detail rows by
                // comparing foreignKey0 with this same DocNo.
                List<string> foreignKeyValues = new List<string>();
                foreignKeyValues.Add(ds.Tables[DOCUMENTTYPE].Rows[0][FIRSTATTRIBUTE].ToString());
                switch (table.TableName)
                {
                    // The header is parsed with no foreign key values. Tables whose names are not
                    // listed in the switch fall to default and are dropped.
                    case DOCUMENTTYPE:
                        XMLConverter.ConvertDataColumnToList(ref this.myMasterXMLProvidedColumns, table);
                        if (myParseDs.Tables.Contains("master"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        }
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], table, foreignKeyValues);
                        }
                        break;
                    case "Payment":
                        if (myParseDs.Tables.Contains("payment"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["payment"], table, foreignKeyValues);
                        }
                        break;
                    case "DetailDelivery":
                        if (myParseDs.Tables.Contains("detail delivery"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail delivery"], table, foreignKeyValues);
                        }
                        break;
                    case "DetailPromotion":
                        if (myParseDs.Tables.Contains("detail promotion"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail promotion"], table, foreignKeyValues);
                        }
                        break;
                    case "EditSession":
                        if (myParseDs.Tables.Contains("edit session"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["edit session"], table, foreignKeyValues);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Imports each parsed header together with the child tables. Apart from master, all five
        /// child tables must be present, because each one is copied without a check. The importer
        /// uses the stored setting, while the existence query uses the dbSetting argument.
        /// </summary>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> excludedMasterColumns = new List<string>();
            List<string> excludedDetailColumns = new List<string>();
            bool raiseProgress = saveProgress != null;
            string resultMessage = "";
            excludedMasterColumns.AddRange(new string[] { "ImportAction" });
            excludedDetailColumns.AddRange(new string[] { "foreignKey0" });
            if (!ds.Tables.Contains("master"))
                return;
            // masterData is the untouched original that the loop walks and that still carries
            // ImportAction; the copies lose the helper columns before they reach PosImport.
            DataTable masterData = ds.Tables["master"];
            DataTable masterTable = ds.Tables["master"].Copy();
            DataTable detailTable = ds.Tables["detail"].Copy();
            DataTable paymentTable = ds.Tables["payment"].Copy();
            DataTable detailDeliveryTable = ds.Tables["detail delivery"].Copy();
            DataTable detailPromotionTable = ds.Tables["detail promotion"].Copy();
            DataTable editSessionTable = ds.Tables["edit session"].Copy();
            // Setting the primary key throws if two headers share a DocNo or one has none. This
            // happens before the loop, so no document of the batch is saved.
            masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns[FIRSTATTRIBUTE] };
            if (masterTable.Columns.Contains("ImportAction"))
                masterTable.Columns.Remove("ImportAction");
            // foreignKey0 only links parsed child rows to their header and is not a database
            // column, so every child copy drops it.
            if (detailTable.Columns.Contains("foreignKey0"))
                detailTable.Columns.Remove("foreignKey0");
            if (paymentTable.Columns.Contains("foreignKey0")) 
                paymentTable.Columns.Remove("foreignKey0");
            if (detailDeliveryTable.Columns.Contains("foreignKey0"))
                detailDeliveryTable.Columns.Remove("foreignKey0");
            if (detailPromotionTable.Columns.Contains("foreignKey0"))
                detailPromotionTable.Columns.Remove("foreignKey0");
            if (editSessionTable.Columns.Contains("foreignKey0"))
                editSessionTable.Columns.Remove("foreignKey0");


            // Every header is passed the whole child tables rather than a per-document slice.
            PosImport importer = new PosImport(this.myDBSetting);
            foreach (DataRow masterData_row in masterData.Rows)
            {
                resultMessage = "";
                try
                {
                    // Progress steps are this header's detail lines plus one for the header
                    // itself; a document with 3 detail rows reports 4. Payment, delivery,
                    // promotion and edit-session rows are not counted.
                    int detailRecordCount = ds.Tables["detail"].Select("foreignKey0='" + masterData_row[FIRSTATTRIBUTE].ToString().ToSingleQuoteString() + "'").Length;
                    detailRecordCount++;
                    if (raiseProgress)
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import,DOCUMENTTYPE, masterData_row[FIRSTATTRIBUTE].ToString()), detailRecordCount);

                    // Count of existing Pos rows with this DocNo, which ValidateImportAction
                    // weighs against the row's ImportAction. A non-empty result means this
                    // document is skipped.
                    object foundRecord = dbSetting.ExecuteScalar("SELECT Count(*) FROM Pos WHERE DocNo=?", masterData_row[FIRSTATTRIBUTE].ToString());
                    resultMessage = XmlDocumentSaveData.ValidateImportAction(foundRecord, masterData_row["ImportAction"].ToString());
                    if (resultMessage != "")
                    {
                        if (raiseProgress)
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, masterData_row[FIRSTATTRIBUTE].ToString()), 2);
                        // A result equal to Reference, ignoring case, is skipped without a log
                        // entry. Any other result is used as a format string, filled with the key
                        // column name, the document number and the document type, and then logged.
                        if (String.Compare(resultMessage, XmlAction.Reference.ToString(), true) != 0)
                            WriteErrorLog(String.Format(resultMessage, FIRSTATTRIBUTE,masterData_row[FIRSTATTRIBUTE].ToString(),DOCUMENTTYPE));
                        continue;
                    }

                    // The copy holds the same rows as masterData, so this lookup by DocNo finds
                    // this header's row without the ImportAction column.
                    DataRow newMasterRow = masterTable.Rows.Find(masterData_row[FIRSTATTRIBUTE]);
                    // System.Convert.ToBoolean throws on DBNull or on text it cannot parse. That
                    // is caught below and logged like a failed save, so the loop moves on.
                    newMasterRow["Sync"] = CYDETOR.Data.Convert.BooleanToText(System.Convert.ToBoolean(newMasterRow["Sync"]));
                    newMasterRow["Posted"] = CYDETOR.Data.Convert.BooleanToText(System.Convert.ToBoolean(newMasterRow["Posted"]));
                    newMasterRow["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(System.Convert.ToBoolean(newMasterRow["Cancelled"]));

                        // Runs only when all three boolean conversions succeeded. The optional
                        // sleep follows each successful add to pace the import.
                        importer.AddPosRecord(newMasterRow, detailTable, paymentTable, detailDeliveryTable, detailPromotionTable, editSessionTable);
                        if (importCriteria.SleepTime > 0)
                            System.Threading.Thread.Sleep(importCriteria.SleepTime);
                    
                }
                catch (AppException ex)
                {
                    // Application, format and cast failures are logged against this DocNo, and the
                    // loop moves on to the next header; any other exception leaves the method. The
                    // stack trace is included only when ShowStackTrack is set.
                    string stackTrack = "";
                    if (importCriteria.ShowStackTrack)
                    {
                        stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace);
                    }

                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterData_row[FIRSTATTRIBUTE].ToString(), ex.Message, stackTrack));
                }
                catch (FormatException ex)
                {
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterData_row[FIRSTATTRIBUTE].ToString(), ex.Message, importCriteria.ShowStackTrack ? Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace) : ""));
                }
                catch (InvalidCastException ex)
                {
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, masterData_row[FIRSTATTRIBUTE].ToString(), ex.Message, importCriteria.ShowStackTrack ? Localizer.GetString(ImportExportStringId.Code_StackTrack, ex.StackTrace) : ""));
                }
            }
        }

        /// <summary>
        /// Builds empty parse tables that carry the database columns, since SELECT top 0 returns
        /// the schema with no rows. Names are assigned by index, so the order of the adds must
        /// match the renames below.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Pos", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PosDtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PosPayment", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PosDtlDelivery", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PosDtlPromotion", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM PosEditSession", false));


            this.myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            myParseDs.Tables[2].TableName = "payment";
            myParseDs.Tables[3].TableName = "detail delivery";
            myParseDs.Tables[4].TableName = "detail promotion";
            myParseDs.Tables[5].TableName = "edit session";

            // Only master and detail pass through RemoveExcludeColumn; the other child tables keep
            // every database column.
            XmlDocumentParser.RemoveExcludeColumn(this.myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(this.myDetailExcludeColumn, myParseDs.Tables["detail"], "");
            // Each child table gains foreignKey0 to carry its header's DocNo, and SaveData removes
            // it again before import.
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["payment"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["detail delivery"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["detail promotion"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["edit session"].Columns.Add(new DataColumn("foreignKey0"));
        }
        /// <summary>
        /// Loads header and child rows for the given DocKey values. The keys are joined into one
        /// comma-separated string and passed as the single parameter of List(?), so all six queries
        /// see the same key set.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string command = "";
            command = StringHelper.IListToCommaString(keys);

            string masterQuery = "SELECT * FROM Pos WHERE DocKey IN (SELECT * FROM List(?))";
            string detailQuery = "SELECT * FROM PosDtl WHERE DocKey IN (SELECT * FROM List(?))";
            string paymentQuery = "SELECT * FROM PosPayment WHERE DocKey IN (SELECT * FROM List(?))";
            string detailDeliveryQuery = "SELECT * FROM PosDtlDelivery WHERE DocKey IN (SELECT * FROM List(?))";
            string detailPromotionQuery = "SELECT * FROM PosDtlPromotion WHERE DocKey IN (SELECT * FROM List(?))";
            string editSessionQuery = "SELECT * FROM PosEditSession WHERE DocKey IN (SELECT * FROM List(?))";

            DataTable masterTable = myDBSetting.GetDataTable(masterQuery, false, command);
            DataTable detailTable = myDBSetting.GetDataTable(detailQuery, false, command);
            DataTable paymentTable = myDBSetting.GetDataTable(paymentQuery, false, command);
            DataTable detailDeliveryTable = myDBSetting.GetDataTable(detailDeliveryQuery, false, command);
            DataTable detailPromotionTable = myDBSetting.GetDataTable(detailPromotionQuery, false, command);
            DataTable editSessionTable = myDBSetting.GetDataTable(editSessionQuery, false, command);

            // WriteXML looks tables up by these names, and CreateParseTables uses the same names,
            // so writing and SaveData share one naming scheme.
            masterTable.TableName = "master";
            detailTable.TableName = "detail";
            paymentTable.TableName = "payment";
            detailDeliveryTable.TableName = "detail delivery";
            detailPromotionTable.TableName = "detail promotion";
            editSessionTable.TableName = "edit session";

            if (masterTable != null)
                ds.Tables.Add(masterTable);
            if (detailTable != null)
                ds.Tables.Add(detailTable);
            if (paymentTable != null)
                ds.Tables.Add(paymentTable);
            if (detailDeliveryTable != null)
                ds.Tables.Add(detailDeliveryTable);
            if (detailPromotionTable != null)
                ds.Tables.Add(detailPromotionTable);
            if (editSessionTable != null)
                ds.Tables.Add(editSessionTable);
            return ds;
        }
    }
}

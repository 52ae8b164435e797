/*
 * Moves documents stored in the DO, DODtl and SerialNoTrans tables between the database and XML,
 * and saves parsed XML back through DeliveryOrderCommand. WriteXML loads the rows for the given
 * keys through LoadData, nests Detail, PackageDetail and SerialNoTransSubDetail elements inside
 * each DeliveryOrder element, and hands the codes these documents reference to masterXmlDocInput
 * under category names. ParseXML adds the rows of each XML reader to the shared myParseDs, whose
 * empty tables CreateParseTables builds on the first call, and carries the new-document count
 * across calls in myNewDocCount. SaveData takes a DataSet with that shape and turns the QT and SO
 * transfer lists from GUIDs back into database keys. It then creates, edits, cancels or deletes
 * one document per master row, with AssginSpecialFields resolving each detail's source link and
 * attaching its serial rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.ItemPackage;
using CYDETOR.TelroNex.Authentication;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Sales
{
    /// <summary>
    /// Implements IXmlDocumentConverter for the DeliveryOrder element; one instance keeps its parse
    /// state in fields, so rows from several ParseXML calls on the same instance collect in one
    /// DataSet.
    /// </summary>
    public class XmlDocConverter_DeliveryOrder : IXmlDocumentConverter
    {
        /// <summary>
        /// Holds the master, detail, packageDetail and serialNoTransSubDetail tables built by
        /// CreateParseTables; every ParseXML call adds to them and DS exposes them, with no tables
        /// until the first parse.
        /// </summary>
        DataSet myParseDs;
        /// <summary>
        /// Master columns left out on both sides: WriteStartElement skips them on export and
        /// RemoveExcludeColumn drops them from the parse master table; FIRSTATTRIBUTE is in the
        /// list and is also passed to both helpers on its own.
        /// </summary>
        List<String> myMasterExcludeColumn = new List<String>();
        /// <summary>
        /// Master columns treated as booleans by the writer on export and by UpdateRow in SaveData,
        /// so one list serves both directions.
        /// </summary>
        List<String> myMasterBooleanColumn = new List<String>();
        /// <summary>
        /// Column names of the parsed DeliveryOrder table, filled by ConvertDataColumnToList in
        /// ParseXML and passed as the last argument to UpdateRow for master rows in SaveData.
        /// </summary>
        List<String> myMasterXMLProvidedColumns = new List<String>();
        /// <summary>
        /// Detail columns kept out of Detail and PackageDetail elements on export and removed from
        /// the parse detail table, which packageDetail is then copied from.
        /// </summary>
        List<String> myDetailExcludeColumn = new List<String>();
        List<String> myDetailBooleanColumn = new List<String>();
        /// <summary>
        /// DtlType is the only detail column with a custom converter: DtlTypeToXML on export and
        /// DtlTypeFromXML when the value is read back.
        /// </summary>
        List<XmlCustomDataTypeColumnConverter> myDetailCustomColumnConverter = new List<XmlCustomDataTypeColumnConverter>();
        /// <summary>
        /// Serial rows lose their own keys and document type in XML; on save AddSerialNoTrans is
        /// given the saved document's DocKey and the saved detail's DtlKey instead.
        /// </summary>
        List<String> mySerialNoTransSubDetailExcludeColumn = new List<String>();
        List<String> mySerialNoTransSubDetailBooleanColumn = new List<String>();
        /// <summary>
        /// Set by WriteXML and ParseXML; CreateParseTables and LoadData read it, and SaveData also
        /// reads this field, not its dbSetting argument, for the QT/SO lookups, the login user and
        /// the source-document update, so one of those two calls must have run first.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Running count passed into ResetNewDocNo and replaced by its return value on every
        /// ParseXML call; it goes back to zero only while the parsed master table holds no rows.
        /// </summary>
        Int32 myNewDocCount;

        /// <summary>
        /// Used as the master element name on export, as the case label that picks the master table
        /// out of parsed XML, and in progress and error messages.
        /// </summary>
        public const string DOCUMENTTYPE = "DeliveryOrder";
        /// <summary>
        /// The DocNo column: written as the master element's key attribute, and used to find an
        /// existing document in SaveData when the row has no usable GUID.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocNo";

        #region IXmlDocumentConverter Members

        public string DocumentType
        {
            get
            {
                return DOCUMENTTYPE;
            }
        }

        /// <summary>
        /// The accumulated parse DataSet; it holds no tables until ParseXML has run once.
        /// </summary>
        public DataSet DS
        {
            get
            {
                return myParseDs;
            }
        }

        public List<String> MasterXMLProvidedColumnList
        {
            get
            {
                return myMasterXMLProvidedColumns;
            }
        }

        #endregion

        /// <summary>
        /// Fills the column lists that WriteXML, ParseXML and SaveData share; the parse DataSet
        /// starts empty because its tables need a DBSetting, which only arrives with ParseXML.
        /// </summary>
        public XmlDocConverter_DeliveryOrder()
        {
            myMasterExcludeColumn.AddRange(new String[] {"DocKey", XmlDocConverter_DeliveryOrder.FIRSTATTRIBUTE, 
                "ToDocKey", "ToDtlKey", "ToDocType", "GSTJEDocKey"});
            myMasterBooleanColumn.AddRange(new String[] { "PostToStock", "Transferable", "Cancelled", "CanSync", "InclusiveTax" });

            // PackageDocKey is not exported; WriteXML reports its values as Package references,
            // and SaveData looks the package up again through the PackageCode column that LoadData
            // joins in.
            myDetailExcludeColumn.AddRange(new String[] { "FOCDtlKey", "DocKey", "PackageDocKey", "FromDocDtlKey" });
            myDetailBooleanColumn.AddRange(new String[] { "MainItem", "Transferable" ,"PrintOut", "AddToSubTotal", "IsValueTransferedItem"});
            myDetailCustomColumnConverter.AddRange(new XmlCustomDataTypeColumnConverter[] {
                new XmlCustomDataTypeColumnConverter("DtlType", 
                    new ToXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeToXML),
                    new FromXMLDataTypeDelegate(XmlDocConverterHelper.DtlTypeFromXML))
            });

            // Only Cancelled is treated as a boolean in serial rows.
            mySerialNoTransSubDetailExcludeColumn.AddRange(new String[] { "TransKey", "DocKey", "DocType", "FromDocDtlKey" });
            mySerialNoTransSubDetailBooleanColumn.AddRange(new String[] { "Cancelled" });

            myParseDs = new DataSet();
            myNewDocCount = 0;
        }

        /// <summary>
        /// Writes one DeliveryOrder element per master row of the given keys and appends the
        /// distinct codes those documents use to masterXmlDocInput. myDBSetting is set first
        /// because LoadData reads it.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            XmlAction newXmlAction = xmlAction;
            // LoadData returns the master, detail and serial tables with FullTransferFromDocList
            // already turned into GUIDs and FullTransferFromDocNoList added.
            DataSet dsWrite = LoadData(keys);
            // With no master table nothing is written and masterXmlDocInput is left unchanged.
            if (dsWrite.Tables.Contains("master") == false) return;
            DataTable dt = dsWrite.Tables["master"];
            // The detail and serial tables are null-checked below, so a document without them is
            // still written as a bare master element.
            DataTable dtDetail = dsWrite.Tables["detail"];
            DataTable dtSerialNo = dsWrite.Tables["serialNoTransSubDetail"];

            // Each candidate list collects distinct values through Contains checks; DBNull and
            // blank fields become empty strings through ToString and are added like any other
            // value.
            List<String> candidateDebtorCode = new List<String>();
            List<String> candidateSalesAgent = new List<String>();
            List<String> candidateDisplayTerm = new List<String>();
            List<String> candidateTaxType = new List<String>();
            List<String> candidateCurrencyCode = new List<String>();
            List<String> candidateItemCode = new List<String>();
            List<String> candidateLocation = new List<String>();
            List<String> candidateShippingMethod = new List<String>();
            List<String> candidateUserID = new List<String>();
            List<String> candidateClass3Code = new List<String>();
            List<String> candidateClass4Code = new List<String>();
            List<String> candidateClass5Code = new List<String>();
            List<String> candidatePackage = new List<String>();

            foreach (DataRow dr in dt.Rows)
            {
                #region foreach master
                // Reset per row, so a Cancel forced by one cancelled document does not carry over
                // to the next one.
                newXmlAction = xmlAction;
                if (!candidateUserID.Contains(dr["LastModifiedUserID"].ToString()))
                {
                    candidateUserID.Add(dr["LastModifiedUserID"].ToString());
                }
                if (!candidateUserID.Contains(dr["CreatedUserID"].ToString()))
                {
                    candidateUserID.Add(dr["CreatedUserID"].ToString());
                }
                if (!candidateDebtorCode.Contains(dr["DebtorCode"].ToString()))
                {
                    candidateDebtorCode.Add(dr["DebtorCode"].ToString());
                }
                if (!candidateLocation.Contains(dr["SalesLocation"].ToString()))
                {
                    candidateLocation.Add(dr["SalesLocation"].ToString());
                }
                if (!candidateDisplayTerm.Contains(dr["DisplayTerm"].ToString()))
                {
                    candidateDisplayTerm.Add(dr["DisplayTerm"].ToString());
                }
                if (!candidateSalesAgent.Contains(dr["SalesAgent"].ToString()))
                {
                    candidateSalesAgent.Add(dr["SalesAgent"].ToString());
                }
                // All three footer tax types and every exported detail's TaxType go into one list,
                // published once as TaxType.
                if (!candidateTaxType.Contains(dr["Footer1TaxType"].ToString()))
                {
                    candidateTaxType.Add(dr["Footer1TaxType"].ToString());
                }
                if (!candidateTaxType.Contains(dr["Footer2TaxType"].ToString()))
                {
                    candidateTaxType.Add(dr["Footer2TaxType"].ToString());
                }
                if (!candidateTaxType.Contains(dr["Footer3TaxType"].ToString()))
                {
                    candidateTaxType.Add(dr["Footer3TaxType"].ToString());
                }
                if (!candidateCurrencyCode.Contains(dr["CurrencyCode"].ToString()))
                {
                    candidateCurrencyCode.Add(dr["CurrencyCode"].ToString());
                }
                if (!candidateShippingMethod.Contains(dr["ShipVia"].ToString()))
                {
                    candidateShippingMethod.Add(dr["ShipVia"].ToString());
                }
                // A cancelled document is always written with the Cancel action, whatever
                // xmlAction the caller passed.
                if (Convert.TextToBoolean(dr["Cancelled"]))
                {
                    newXmlAction = XmlAction.Cancel;
                }
                // The master element stays open until the WriteEndElement after its details, so
                // every Detail element nests inside its document.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, XmlDocConverter_DeliveryOrder.FIRSTATTRIBUTE, newXmlAction, dr,
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (dtDetail != null)
                {
                    // Detail rows of this document in seq order; the DocKey value is concatenated
                    // into the filter as it stands.
                    foreach (DataRow drDetail in dtDetail.Select("DocKey=" + dr["DocKey"].ToString(), "seq"))
                    {
                        // A row is written at this level when it has no ItemCode or no
                        // ParentDtlKey; a row with both is a package child and is written only
                        // under its parent below.
                        if ((drDetail["ItemCode"].ToString().Trim().Length == 0 ||
                            drDetail["ParentDtlKey"].ToString().Trim().Length == 0))//to exclude child package
                        {
                            // A row counts as a package when PackageDocKey is set; its children
                            // are then looked up by ParentDtlKey.
                            bool bIsPackage = (drDetail["PackageDocKey"].ToString().Trim().Length != 0);
                            
                            if (!candidateItemCode.Contains(drDetail["ItemCode"].ToString()))
                            {
                                candidateItemCode.Add(drDetail["ItemCode"].ToString());
                            }
                            if (!candidateLocation.Contains(drDetail["Location"].ToString()))
                            {
                                candidateLocation.Add(drDetail["Location"].ToString());
                            }
                            // DeptNo feeds candidateClass4Code, projNo candidateClass3Code and
                            // fontStyle candidateClass5Code; these are published as Dept, Project
                            // and FontStyle.
                            if (!candidateClass4Code.Contains(drDetail["DeptNo"].ToString()))
                            {
                                candidateClass4Code.Add(drDetail["DeptNo"].ToString());
                            }
                            if (!candidateClass3Code.Contains(drDetail["projNo"].ToString()))
                            {
                                candidateClass3Code.Add(drDetail["projNo"].ToString());
                            }
                            if (!candidateTaxType.Contains(drDetail["TaxType"].ToString()))
                            {
                                candidateTaxType.Add(drDetail["TaxType"].ToString());
                            }
                            if (!candidateClass5Code.Contains(drDetail["fontStyle"].ToString()))
                            {
                                candidateClass5Code.Add(drDetail["fontStyle"].ToString());
                            }
                            // Unlike the other lists, an empty PackageDocKey is not added.
                            if ((drDetail["PackageDocKey"].ToString().Trim().Length != 0) && (!candidatePackage.Contains(drDetail["PackageDocKey"].ToString())))
                            {
                                candidatePackage.Add(drDetail["PackageDocKey"].ToString());
                            }
                            // Opens the Detail element; package children and serial rows written
                            // before the matching WriteEndElement nest inside it.
                            XmlDocumentWriter.WriteStartElement(xmlWriter, "Detail", String.Empty, XmlAction.NoAction, drDetail,
                                myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                            if (bIsPackage)
                            {
                                // Package children become PackageDetail elements inside the parent
                                // Detail, each with its own serial rows; their ItemCode, Location
                                // and class values are not added to the candidate lists.
                                foreach (DataRow PDrDetail in dtDetail.Select("ParentDtlKey=" + drDetail["DtlKey"].ToString(), "Seq"))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "PackageDetail", String.Empty, XmlAction.NoAction, PDrDetail,
                                        myDetailExcludeColumn, myDetailBooleanColumn, myDetailCustomColumnConverter);
                                    if (dtSerialNo != null)
                                    {
                                        foreach (DataRow drSerialNo in dtSerialNo.Select("DtlKey=" + PDrDetail["DtlKey"].ToString()))
                                        {
                                            XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", String.Empty, XmlAction.NoAction, drSerialNo,
                                                mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                                        }
                                    }
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }
                            // The parent row's own serial rows come after its package children,
                            // still inside the same Detail element.
                            if (dtSerialNo != null)
                            {
                                foreach (DataRow drSerialNo in dtSerialNo.Select("DtlKey=" + drDetail["DtlKey"].ToString()))
                                {
                                    XmlDocumentWriter.WriteStartElement(xmlWriter, "SerialNoTransSubDetail", String.Empty, XmlAction.NoAction, drSerialNo,
                                        mySerialNoTransSubDetailExcludeColumn, mySerialNoTransSubDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                                    XmlDocumentWriter.WriteEndElement(xmlWriter);
                                }
                            }
                            // Closes the Detail element opened above; start and end calls must
                            // stay paired or the nesting of later rows shifts.
                            XmlDocumentWriter.WriteEndElement(xmlWriter);
                        }
                    }
                }

                // Closes the DeliveryOrder element of this master row.
                XmlDocumentWriter.WriteEndElement(xmlWriter);
                #endregion
            }

            // Each candidate list is handed over with the category name it is recorded under;
            // masterXmlDocInput is passed by ref, so the helper may replace the caller's list.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateDebtorCode, ref masterXmlDocInput, "Debtor");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateDisplayTerm, ref masterXmlDocInput, "DisplayTerm");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateSalesAgent, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateTaxType, ref masterXmlDocInput, "TaxType");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateCurrencyCode, ref masterXmlDocInput, "Currency");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateUserID, ref masterXmlDocInput, "Users");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateShippingMethod, ref masterXmlDocInput, "ShippingMethod");

            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateItemCode, ref masterXmlDocInput, "Item");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateLocation, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateClass3Code, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateClass4Code, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidateClass5Code, ref masterXmlDocInput, "FontStyle");

            XmlDocumentWriter.AddToMasterXmlDocumentInput(candidatePackage, ref masterXmlDocInput, "Package");
        }

        /// <summary>
        /// Reads one XML reader and adds its rows to the matching tables of myParseDs, so repeated
        /// calls collect documents from several sources; myDBSetting is set first because
        /// CreateParseTables reads it.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }
            // The new-document count restarts only while no master rows have been parsed yet.
            if (myParseDs.Tables["master"].Rows.Count == 0)
            {
                myNewDocCount = 0;
            }

            DataSet dsParse = new DataSet();
            // ReadXml infers one DataTable per repeated element name, so DeliveryOrder, Detail,
            // PackageDetail and SerialNoTransSubDetail elements arrive as tables with those names.
            dsParse.ReadXml(reader);

            #region ResetKeyNSeq
            // For third-party XML the keys and sequence numbers are reset with an offset equal to
            // the detail plus package-detail rows already parsed; after a first file with 5
            // details and 2 package rows, the second file is offset by 7.
            if (xmlCreator == XmlCreator.ThirdParty)
            {
                XmlDocConverterHelper.ResetKeyNSeq(dsParse, myParseDs.Tables["detail"].Rows.Count + myParseDs.Tables["packageDetail"].Rows.Count);
            }
            #endregion

            List<string> excludeColumnList;
            // ResetNewDocNo works on the DeliveryOrder table through FIRSTATTRIBUTE, takes and
            // returns the running count, and also gives back a column list that only the Detail
            // table uses below.
            myNewDocCount = XmlDocConverterHelper.ResetNewDocNo(dsParse, DOCUMENTTYPE, XmlDocConverter_DeliveryOrder.FIRSTATTRIBUTE, myNewDocCount, out excludeColumnList);
            
            
            // Tables whose names match none of the four cases are ignored.
            foreach (DataTable dt in dsParse.Tables)
            {
                #region foreach table
                switch (dt.TableName)
                {
                    case XmlDocConverter_DeliveryOrder.DOCUMENTTYPE:
                        // The master's XML column names are recorded here and later passed to
                        // UpdateRow for master rows in SaveData.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (myParseDs.Tables.Contains("master"))
                        {
                            // Each table is merged into its counterpart in myParseDs; only Detail
                            // passes a non-empty exclusion list, the one produced by
                            // ResetNewDocNo.
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt,new List<string>());
                        }
                        break;
                    case "Detail":
                        if (myParseDs.Tables.Contains("detail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["detail"], dt, excludeColumnList);
                        }
                        break;
                    case "PackageDetail":
                        // packageDetail exists only after CreateParseTables has copied the detail
                        // schema; the Contains check skips PackageDetail rows when it is missing.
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
            #endregion
        }

        /// <summary>
        /// Saves every master row of ds as a document. The QT and SO transfer lists are first
        /// resolved in a copy of the detail table. Then each master row is looked up, its
        /// ImportAction checked, and the document is deleted, cancelled or uncancelled, or merged
        /// by GUID with the XML details and saved.
        /// </summary>
        public void SaveData(DBSetting dbSetting, System.Data.DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<String> masterExcludesCol = new List<string>();
            List<String> detailExcludesCol = new List<string>();
            // The progress callback is optional, but WriteErrorLog is called without a null check
            // and must be supplied.
            bool bSaveProgress = (saveProgress != null);
            string validateResult = "";

            // These master columns are excluded when UpdateRow copies the XML row into the
            // document.
            masterExcludesCol.AddRange(new string[]{"ImportAction", 
                "Footer1LocalAmt", "Footer2LocalAmt", "Footer3LocalAmt",
                "Total",
                "NetTotal", "LocalNetTotal", "AnalysisNetTotal", "LocalAnalysisNetTotal",
                "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalExTax", "LocalTotalCost" 
            });
            // Keys, transferred quantities, link columns and computed amounts are excluded from
            // detail copying; package children use this list without SmallestQty.
            detailExcludesCol.AddRange(new string[]{"DtlKey", 
                "TransferedQty", "SmallestQty", "FOCTransferedQty", "SmallestUnitPrice",
                "FromDocType", "FromDocDtlKey", "PackageDocKey", "ParentDtlKey", 
                "SubTotalExTax", "LocalTax", "TaxCurrencyTax", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "LocalSubTotal", "Guid", "foreignKey0", "Seq"
            });

            // Nothing is saved, and no error logged, when ds has no master table.
            if (ds.Tables.Contains("master") == false) return;
            
            DataTable dt = ds.Tables["master"];
            DataTable dtblDetail = null;
            if (ds.Tables.Contains("detail"))
            {
                // The detail table is copied, so the link rewriting below changes only this copy
                // and not the caller's DataSet.
                dtblDetail = ds.Tables["detail"].Copy();

                #region Assign FullTransferFromDocList
                // A copy of the master rows with DocKeyFromDB, which holds the DocKey of a
                // document already in DO with the same GUID or DocNo and stays DBNull when none
                // exists.
                DataTable dtTemp = dt.Copy();
                dtTemp.Columns.Add("DocKeyFromDB", typeof(string));
                foreach (DataRow dr in dtTemp.Rows)
                {
                    string docNoColName;
                    // A non-empty GUID takes priority over DocNo when the master table has a GUID
                    // column; SaveData uses the same rule again in its main loop.
                    if (dt.Columns.Contains("GUID") && dr["GUID"].ToString().Length > 0)
                    {
                        docNoColName = "GUID";
                    }
                    else
                    {
                        docNoColName = XmlDocConverter_DeliveryOrder.FIRSTATTRIBUTE;
                    }
                    object obj = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM DO WHERE {0}=?", docNoColName), dr[docNoColName].ToString());
                    // Only a positive DocKey counts as a match; otherwise DocKeyFromDB stays
                    // DBNull.
                    if (Convert.ToInt64(obj) > 0)
                    {
                        dr["DocKeyFromDB"] = obj.ToString();
                    }
                }

                // Keyed by DocNo so each detail row can find its master through foreignKey0, which
                // holds the master's DocNo; duplicate DocNo values make this assignment throw.
                dtTemp.PrimaryKey = new DataColumn[] { dtTemp.Columns[XmlDocConverter_DeliveryOrder.FIRSTATTRIBUTE] };

                // Only lists starting with QT are handled here, so a list is classed by its first
                // entry alone.
                DataRow[] drQTRows = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'QT%'");


                DataTable dtblQTTemp = new DataTable();
                if (drQTRows.Length > 0)
                {
                    // GetFromDocTableInfo is keyed by GUID here, the reverse of LoadData, so the
                    // loop below can Find each entry by its GUID.
                    dtblQTTemp = XmlDocConverterHelper.GetFromDocTableInfo("QT", drQTRows, "GUID", myDBSetting);
                }
                foreach (DataRow drDetailRow in drQTRows)
                {
                    // str holds the list entries and ntos the DocNos that LoadData wrote in the
                    // same order; when ntos is shorter, messages show an empty DocNo for the
                    // missing positions.
                    string[] str = drDetailRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                    String[] ntos = drDetailRow["FullTransferFromDocNoList"].ToString().Split(new char[] { ',' });

                    // Counts entries that stay linked; comparing it with str.Length decides below
                    // whether every source link survived.
                    int iFullTransfered = 0;
                    for (int i = 0; i < str.Length; i++)
                    {
                        // Each entry is QT followed by the source document's GUID; stripping QT
                        // gives the key to Find.
                        DataRow drQTTemp = dtblQTTemp.Rows.Find(str[i].Replace("QT", ""));
                        if (drQTTemp != null)
                        {
                            // True when this detail's master is not in the database yet; this
                            // relies on foreignKey0 matching a master DocNo in dtTemp.
                            bool isNewTrans = (dtTemp.Rows.Find(drDetailRow["foreignKey0"])["DocKeyFromDB"] == System.DBNull.Value);
                            // A source that is not yet transferred can be linked: its GUID in the
                            // entry is replaced by its DocKey.
                            if (!Convert.ToBoolean(drQTTemp["IsTransfer"]))
                            {
                                #region if from doc is not tranfered
                                str[i] = str[i].Replace(drQTTemp["GUID"].ToString(), drQTTemp["DocKey"].ToString());
                                iFullTransfered++;
                            }
                            #endregion
                            else
                            {
                                #region else from doc is transfered
                                if ((!isNewTrans) &&
                                    dtTemp.Rows.Find(drDetailRow["foreignKey0"])["DocKeyFromDB"].ToString() == drQTTemp["ToDocKey"].ToString())
                                {
                                    str[i] = str[i].Replace(drQTTemp["GUID"].ToString(), drQTTemp["DocKey"].ToString());
                                    iFullTransfered++;
                                }
                                else
                                {
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfDO_QuotationTransfered, drDetailRow["foreignKey0"].ToString(), (i < ntos.Length ? ntos[i] : "")));
                                    str[i] = "";
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            #region From doc is deleted
                            // No source row was found for the GUID, so the entry is logged and
                            // blanked.
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfDO_QuotationCancelled, drDetailRow["foreignKey0"].ToString(), (i < ntos.Length ? ntos[i] : "")));
                            str[i] = "";
                        }
                        #endregion
                    }
                    #region Update FullTransferFromDocNoList and FullTransferFromDocList
                    // Blanked entries leave empty items in the joined list; only one leading and
                    // one trailing comma are stripped, so blanks in the middle stay as empty
                    // items.
                    string newFullTransferFromDocList = StringHelper.IListToCommaString(str).Trim();
                    if (newFullTransferFromDocList.EndsWith(","))
                    {
                        newFullTransferFromDocList = newFullTransferFromDocList.Substring(0, newFullTransferFromDocList.Length - 1);
                    }
                    if (newFullTransferFromDocList.StartsWith(","))
                    {
                        newFullTransferFromDocList = newFullTransferFromDocList.Substring(1, newFullTransferFromDocList.Length - 1);
                    }
                    // Every entry was dropped: the row loses its source link entirely, including
                    // FullTransferOption.
                    if (newFullTransferFromDocList.Trim() == "")
                    {
                        drDetailRow["FromDocType"] = DBNull.Value;
                        drDetailRow["FromDocNo"] = DBNull.Value;
                        drDetailRow["FromDocDtlGUID"] = DBNull.Value;
                        drDetailRow["FullTransferOption"] = DBNull.Value;
                        drDetailRow["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (iFullTransfered < str.Length)
                    {
                        // Some entries were dropped: the single-source link fields are cleared,
                        // while the reduced list and FullTransferOption are kept.
                        drDetailRow["FromDocType"] = DBNull.Value;
                        drDetailRow["FromDocNo"] = DBNull.Value;
                        drDetailRow["FromDocDtlGUID"] = DBNull.Value;
                        drDetailRow["FullTransferFromDocList"] = newFullTransferFromDocList;
                    }
                    else
                    {
                        // Every entry stayed linked: only the list, now holding DocKeys, is
                        // replaced.
                        drDetailRow["FullTransferFromDocList"] = newFullTransferFromDocList;
                    }
                    #endregion
                }


                // Same resolution as the QT block for lists starting with SO, with SO-specific
                // error messages; a list counts as SO only when its first entry starts with SO.
                DataRow[] drSORows = dtblDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'SO%'");

                DataTable dtblSOTemp = new DataTable();
                if (drSORows.Length > 0)
                {
                    dtblSOTemp = XmlDocConverterHelper.GetFromDocTableInfo("SO", drSORows, "GUID", myDBSetting);

                }
                foreach (DataRow drDetailRow in drSORows)
                {
                    string[] str = drDetailRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                    String[] ntos = drDetailRow["FullTransferFromDocNoList"].ToString().Split(new char[] { ',' });

                    int iFullTransfered = 0;
                    for (int i = 0; i < str.Length; i++)
                    {
                        // Entries are SO followed by a GUID and are looked up with SO stripped.
                        DataRow drSOTemp = dtblSOTemp.Rows.Find(str[i].Replace("SO", ""));
                        if (drSOTemp != null)
                        {
                            bool isNewTrans = (dtTemp.Rows.Find(drDetailRow["foreignKey0"])["DocKeyFromDB"] == System.DBNull.Value);
                            if (!Convert.ToBoolean(drSOTemp["IsTransfer"]))
                            {
                                #region if from doc is not tranfered
                                str[i] = str[i].Replace(drSOTemp["GUID"].ToString(), drSOTemp["DocKey"].ToString());
                                iFullTransfered++;
                            }
                            #endregion
                            else
                            {
                                #region else from doc is transfered
                                if ((!isNewTrans) &&
                                    dtTemp.Rows.Find(drDetailRow["foreignKey0"])["DocKeyFromDB"].ToString() == drSOTemp["ToDocKey"].ToString())
                                {
                                    str[i] = str[i].Replace(drSOTemp["GUID"].ToString(), drSOTemp["DocKey"].ToString());
                                    iFullTransfered++;
                                }
                                else
                                {
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfDO_SOTransfered, drDetailRow["foreignKey0"].ToString(), (i < ntos.Length ? ntos[i] : "")));
                                    str[i] = "";
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            #region From doc is deleted
                            WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfDO_SOCancelled, drDetailRow["foreignKey0"].ToString(), (i < ntos.Length ? ntos[i] : "")));
                            str[i] = "";
                        }
                        #endregion
                    }
                    #region Update FullTransferFromDocNoList and FullTransferFromDocList
                    // The same comma trimming and three-way outcome as the QT block decide what
                    // happens to the row's link fields.
                    string newFullTransferFromDocList = StringHelper.IListToCommaString(str).Trim();
                    if (newFullTransferFromDocList.EndsWith(","))
                    {
                        newFullTransferFromDocList = newFullTransferFromDocList.Substring(0, newFullTransferFromDocList.Length - 1);
                    }
                    if (newFullTransferFromDocList.StartsWith(","))
                    {
                        newFullTransferFromDocList = newFullTransferFromDocList.Substring(1, newFullTransferFromDocList.Length - 1);
                    }
                    if (newFullTransferFromDocList.Trim() == "")
                    {
                        drDetailRow["FromDocType"] = DBNull.Value;
                        drDetailRow["FromDocNo"] = DBNull.Value;
                        drDetailRow["FromDocDtlGUID"] = DBNull.Value;
                        drDetailRow["FullTransferOption"] = DBNull.Value;
                        drDetailRow["FullTransferFromDocList"] = DBNull.Value;
                    }
                    else if (iFullTransfered < str.Length)
                    {
                        drDetailRow["FromDocType"] = DBNull.Value;
                        drDetailRow["FromDocNo"] = DBNull.Value;
                        drDetailRow["FromDocDtlGUID"] = DBNull.Value;
                        drDetailRow["FullTransferFromDocList"] = newFullTransferFromDocList;
                    }
                    else
                    {
                        drDetailRow["FullTransferFromDocList"] = newFullTransferFromDocList;
                    }
                    #endregion
                }
                #endregion
            }
            // Both commands are created once and reused for every master row.
            DeliveryOrderCommand deliveryOrderCmd = DeliveryOrderCommand.Create(dbSetting);
            ItemPackageMaintainanceCommand ipCmd = ItemPackageMaintainanceCommand.Create(dbSetting);

            foreach (DataRow dr in dt.Rows)
            {
                // Cleared per row, so a message from the previous document's details cannot
                // trigger the validation branch.
                validateResult = "";
                // Only AppException is caught below: one document's application error is logged
                // and the loop moves to the next row, while any other exception leaves SaveData
                // and the remaining rows are not saved.
                try
                {
                    if (bSaveProgress)
                    {
                        // Progress is reported with 1 while work goes on and with 3 on the paths
                        // that skip the full save (failed validation, delete, unchanged document).
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                    }

                    string docNoColName;
                    if (dt.Columns.Contains("GUID") && dr["GUID"].ToString().Length > 0)
                    {
                        docNoColName = "GUID";
                    }
                    else
                    {
                        docNoColName = XmlDocConverter_DeliveryOrder.FIRSTATTRIBUTE;
                    }
                    object docKey;
                    // The lookup uses the same GUID-before-DocNo rule as above; any non-empty
                    // result counts as an existing document.
                    docKey = dbSetting.ExecuteScalar(string.Format("SELECT DocKey FROM DO WHERE {0}=?", docNoColName), dr[docNoColName].ToString());
                    int docExists = 0;
                    if (docKey != null && docKey.ToString().Length > 0)
                    {
                        docExists = 1;
                    }
                    // ValidateImportAction returns an empty string when ImportAction suits whether
                    // the document exists, otherwise a format string; a result equal to
                    // XmlAction.Reference skips the row without logging.
                    validateResult = XmlDocumentSaveData.ValidateImportAction(docExists, dr["ImportAction"].ToString());
                    if (validateResult != "")
                    {
                        if (bSaveProgress)
                        {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
                        }
                        if (string.Compare(validateResult, XmlAction.Reference.ToString(), true) != 0)
                        {
                            WriteErrorLog(String.Format(validateResult, FIRSTATTRIBUTE, dr[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));
                        }
                        continue;
                    }
                    // The save runs under the XML's LastModifiedUserID when present, otherwise
                    // under the logged-in user.
                    string loginUserID = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
                    if (dr["LastModifiedUserID"] != DBNull.Value)
                    {
                        loginUserID = dr["LastModifiedUserID"].ToString();
                    }
                    DeliveryOrder aDeliveryOrder;
                    if (Convert.ToInt32(docExists) > 0)
                    {
                        aDeliveryOrder = deliveryOrderCmd.Edit(CYDETOR.Data.Convert.ToInt64(docKey));
                        // Delete removes the existing document and skips the merge entirely.
                        if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            if (bSaveProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
                            }
                            deliveryOrderCmd.Delete(aDeliveryOrder.DocKey);
                            continue;
                        }
                        else if (importCriteria.DoNotUpdateSameDoc)
                        {
                            if (bSaveProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 3);
                            }
                            aDeliveryOrder.DisableCheckInactiveItem();
                            if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) ==0)
                            {
                                aDeliveryOrder.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                                aDeliveryOrder.Save(loginUserID);
                            }
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) ==0)
                            {
                                aDeliveryOrder.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                                aDeliveryOrder.Save(loginUserID);
                            }
                            continue;
                        }
                        else
                        {
                            // Without DoNotUpdateSameDoc the cancel flag is set here and the rest
                            // of the XML row is merged and saved below.
                            if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) ==0)
                            {
                                aDeliveryOrder.MasterRow["Cancelled"] = Convert.BooleanToText(true);
                            }
                            else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) ==0)
                            {
                                aDeliveryOrder.MasterRow["Cancelled"] = Convert.BooleanToText(false);
                            }
                        }
                    }
                    else if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0 ||
                        string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                        string.Compare(dr["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                    {
                        WriteErrorLog(String.Format(Localizer.GetString(ImportExportStringId.ErrorMessage_CannotFindDoc, dr["ImportAction"].ToString(), DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString())));
                        continue;//go to next "dr"
                    }
                    else
                    {
                        aDeliveryOrder = deliveryOrderCmd.AddNew();
                    }

                    //initialize event handler to handle any ask, like credit limit or overdue limit confirmation
                    aDeliveryOrder.ViolateCreditLimitEvent += new ViolateCreditLimitEventHandler(XmlDocConverterHelper.AskSalesCreditLimitControlEvent);
                    aDeliveryOrder.ViolateOverdueLimitEvent += new ViolateOverdueLimitEventHandler(XmlDocConverterHelper.AskSalesOverdueLimitControlEvent);
                    aDeliveryOrder.IsAllowSuspendedAcc = true;

                    // Copies the XML master values except the computed totals, passing the columns
                    // the XML supplied.
                    XmlDocumentSaveData.UpdateRow(aDeliveryOrder.MasterRow, dr, masterExcludesCol, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>(), myMasterXMLProvidedColumns);
                    DataTable dtblDetail1 = aDeliveryOrder.DataTableDetail;
                    // A temporary Found column marks which existing detail, package and serial
                    // rows the XML still contains; unmarked rows are deleted after the merge and
                    // the column is removed before Save.
                    dtblDetail1.Columns.Add(new DataColumn("Found", typeof(bool)));
                    // GUID is the key, so XML rows match existing rows by GUID rather than DtlKey.
                    dtblDetail1.PrimaryKey = new DataColumn[] { dtblDetail1.Columns["GUID"] };

                    DataTable dtblPackageDetail1 = aDeliveryOrder.DataTablePackageDetail;
                    dtblPackageDetail1.Columns.Add(new DataColumn("Found", typeof(bool)));
                    dtblPackageDetail1.PrimaryKey = new DataColumn[] { dtblPackageDetail1.Columns["GUID"] };

                    aDeliveryOrder.DataTableSerialNo.Columns.Add(new DataColumn("Found", typeof(bool)));
                    aDeliveryOrder.DataTableSerialNo.PrimaryKey = new DataColumn[] { aDeliveryOrder.DataTableSerialNo.Columns["GUID"] };

                    if (dtblDetail != null)
                    {
                        #region process saving detail
                        // Detail rows belong to this master when foreignKey0 equals the document's
                        // DocNo after the master merge, quoted through ToSingleQuoteString; they
                        // are taken in Seq order.
                        foreach (DataRow drDetail in dtblDetail.Select("foreignKey0='" + StringHelper.ToSingleQuoteString((string)aDeliveryOrder.DocNo) + "'", "Seq"))
                        {
                            if (bSaveProgress)
                            {
                                saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                            }

                            DataRow drDetail1 = dtblDetail1.Rows.Find(drDetail["GUID"]);
                            bool bIsPackage = (drDetail["PackageCode"].ToString().Trim().Length != 0);

                            // A row missing from the document is added and keeps the XML GUID when
                            // there is one, so a later import of the same XML finds it by GUID
                            // instead of adding it again.
                            if (drDetail1 == null)
                            {
                                drDetail1 = aDeliveryOrder.AddDetail().DetailRow;//packagedetail will be add when create package
                                if (drDetail["Guid"] != null && drDetail["Guid"] != System.DBNull.Value)
                                {
                                    drDetail1["Guid"] = new Guid(drDetail["Guid"].ToString());
                                }
                                else
                                {
                                    drDetail1["Guid"] = Guid.NewGuid();
                                }
                            }
                            drDetail1["Found"] = true;

                            // The XML values are copied over existing or new rows alike; keys,
                            // link columns and computed amounts stay as the document has them.
                            XmlDocumentSaveData.UpdateRow(drDetail1, drDetail, detailExcludesCol, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

                            // Runs after UpdateRow so the resolved FromDocDtlKey and FromDocType
                            // take effect; a returned message is logged but the document is still
                            // saved.
                            validateResult = AssginSpecialFields(drDetail1, drDetail, dbSetting, ds, aDeliveryOrder.DocKey, saveProgress, aDeliveryOrder.DataTableSerialNo, (string)aDeliveryOrder.DocNo);
                            if (validateResult != "")
                            {
                                WriteErrorLog(validateResult);
                            }

                            if (bIsPackage)
                            {
                                // Package children copy SmallestQty, which parent rows do not.
                                List<string> excludesColDetailPackage = new List<string>();
                                detailExcludesCol.ForEach(colName =>
                                {
                                    if (colName != "SmallestQty")
                                    {
                                        excludesColDetailPackage.Add(colName);
                                    }
                                });

                                // The package is looked up by PackageCode; if it is missing the
                                // error is logged and no child rows are added, but the parent
                                // detail is kept.
                                ItemPackageMaintainance aPackageMaintenance = ipCmd.View(drDetail["PackageCode"].ToString());

                                if (aPackageMaintenance == null)
                                {
                                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailFindPackage, drDetail["PackageCode"].ToString(), aDeliveryOrder.DocNo));
                                }
                                else
                                {
                                    drDetail1["PackageDocKey"] = aPackageMaintenance.DocKey;
                                    // The saved parent's DtlKey, under which new package children
                                    // are attached.
                                    Int64 pdtlkey = CYDETOR.Data.Convert.ToInt64(drDetail1["DtlKey"]);
                                    // Children are found in the parse packageDetail table through
                                    // the parent's XML DtlKey, which this table needs to exist
                                    // whenever a detail row has a PackageCode.
                                    foreach (DataRow pDrDetail in ds.Tables["packageDetail"].Select("ParentDtlKey=" + drDetail["DtlKey"].ToString(), "Seq"))
                                    {
                                        if (bSaveProgress)
                                        {
                                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                                        }

                                        DataRow pDrDetail1 = dtblPackageDetail1.Rows.Find(pDrDetail["GUID"]);

                                        if (pDrDetail1 == null)
                                        {
                                            pDrDetail1 = aDeliveryOrder.AddPackageDetail(pdtlkey).DataRow;
                                            if (pDrDetail["Guid"] != null && pDrDetail["Guid"] != System.DBNull.Value)
                                            {
                                                pDrDetail1["Guid"] = new Guid(pDrDetail["Guid"].ToString());
                                            }
                                            else
                                            {
                                                pDrDetail1["Guid"] = Guid.NewGuid();
                                            }
                                        }
                                        pDrDetail1["Found"] = true;
                                        XmlDocumentSaveData.UpdateRow(pDrDetail1, pDrDetail, excludesColDetailPackage, myDetailBooleanColumn, myDetailCustomColumnConverter, null);

                                        // Each package child gets its own source link and serial
                                        // rows, the same as a top-level detail.
                                        validateResult = AssginSpecialFields(pDrDetail1, pDrDetail, dbSetting, ds, aDeliveryOrder.DocKey, saveProgress, aDeliveryOrder.DataTableSerialNo, (string)aDeliveryOrder.DocNo);
                                        if (validateResult != "")
                                        {
                                            WriteErrorLog(validateResult);
                                        }
                                    }
                                }//else from if(package==null)
                            }
                        }//end foreach
                        #endregion
                    }
                    // Existing rows that no XML row marked are deleted, so an edited document ends
                    // up with exactly the details present in the XML.
                    DataRow[] detailRows = dtblDetail1.Select("Found=false OR Found IS NULL");
                    foreach (DataRow detailRow in detailRows)
                    {
                        detailRow.Delete();
                    }

                    DataRow[] packageDetailRows = dtblPackageDetail1.Select("Found=false OR Found IS NULL");
                    foreach (DataRow packageDetailRow in packageDetailRows)
                    {
                        packageDetailRow.Delete();
                    }

                    // Serial rows with Found false or unset are deleted the same way.
                    DataRow[] snRows = aDeliveryOrder.DataTableSerialNo.Select("Found=false OR Found IS NULL");
                    foreach (DataRow snRow in snRows)
                    {
                        snRow.Delete();
                    }
                    // The helper columns are removed before Save so they are not part of what gets
                    // saved.
                    dtblDetail1.Columns.Remove("Found");
                    dtblPackageDetail1.Columns.Remove("Found");
                    aDeliveryOrder.DataTableSerialNo.Columns.Remove("Found");

                    // Net totals are recalculated here only for edited documents.
                    if (Convert.ToInt32(docExists) > 0)
                    {
                        aDeliveryOrder.CalcNetTotal();
                    }
                    // Runs after the detail merge, because detail rows were selected by the
                    // un-normalised DocNo in foreignKey0; any DocNo beginning with "<<New" is
                    // saved as "<<New>>".
                    if (aDeliveryOrder.DocNo.ToString().StartsWith("<<New"))
                    {
                        aDeliveryOrder.DocNo = (DBString)"<<New>>";
                    }
                    aDeliveryOrder.DisableCheckInactiveItem();

                    aDeliveryOrder.Save(loginUserID);

                    #region process update FullTransferFromDoc
                    // After a successful Save the source documents are updated for each detail
                    // that still has a FullTransferOption and a non-empty list, unless the action
                    // was Cancel.
                    if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) != 0)
                    {
                        foreach (DataRow detailRow in aDeliveryOrder.DataTableDetail.Rows)
                        {
                            if (detailRow["FullTransferOption"] != DBNull.Value
                                && detailRow["FullTransferFromDocList"].ToString().Trim() != "")
                            {
                                string fromDocType = "";
                                // The type comes from whichever text the list contains, QT checked
                                // first; if neither appears, fromDocType stays empty.
                                if (detailRow["FullTransferFromDocList"].ToString().Contains("QT"))
                                {
                                    fromDocType = "QT";
                                }
                                else if (detailRow["FullTransferFromDocList"].ToString().Contains("SO"))
                                {
                                    fromDocType = "SO";
                                }
                                string toDocType = "DO";
                                Int64 toDocKey = aDeliveryOrder.DocKey;

                                object toDtlkey = DBNull.Value;
                                // An option above 1 passes the saved detail's DtlKey as the
                                // target; 1 or less passes DBNull.
                                if (Convert.ToInt32(detailRow["FullTransferOption"]) > 1)
                                {
                                    toDtlkey = Convert.ToInt64(detailRow["DtlKey"]);
                                }
                                XmlDocConverterHelper.UpdateFromDocTable(fromDocType, detailRow, myDBSetting, toDocType, toDocKey, toDtlkey);
                            }
                        }
                    }
                    #endregion

                    List<Object> objListUpdateCreatedLastModifiedUser;
                    string stringUpdateCreatedLastModifiedUser;

                    #region Update CreatedUserID,CreatedDate,LastModifiedUserID and LastModifiedDate
                    {
                        // When the XML carries created or modified user and date values, they are
                        // written straight to the DO row after Save.
                        XmlDocumentSaveData.ConstructCreatedLastModifiedUpdateSQL(dr, out objListUpdateCreatedLastModifiedUser, out stringUpdateCreatedLastModifiedUser);

                        if (stringUpdateCreatedLastModifiedUser != "")
                        {
                            // DocNo is appended last to fill the WHERE placeholder; it is read
                            // after Save, so it holds the number the document was saved with.
                            objListUpdateCreatedLastModifiedUser.Add(aDeliveryOrder.DocNo.ToString());
                            dbSetting.ExecuteNonQuery("Update DO SET " + stringUpdateCreatedLastModifiedUser + " WHERE DocNo=?", objListUpdateCreatedLastModifiedUser.ToArray());
                        }
                        // Optional pause between documents; Thread.Sleep takes the value in
                        // milliseconds.
                        if (importCriteria.SleepTime > 0)
                        {
                            System.Threading.Thread.Sleep(importCriteria.SleepTime);
                        }
                    }
                    #endregion
                }
                catch (AppException aex)
                {
                    string msg2 = aex.Message;
                    // A serial number that does not exist for transfer gets a hint added to its
                    // message.
                    if (aex is CYDETOR.TelroNex.SerialNumber2.SNNotExistForTransfer)
                    {
                        msg2 += "For transfered serial number, you are required to import the stock in document together.";
                    }
                    // The stack trace is included only when ShowStackTrack is set.
                    string stack = importCriteria.ShowStackTrack ? Localizer.GetString(ImportExportStringId.Code_StackTrack, aex.StackTrace) : "";
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString(), msg2, stack));
                }
            }
        }
    
        /// <summary>
        /// Builds empty tables with the DO, DODtl and SerialNoTrans schemas, since a top 0 select
        /// returns columns but no rows, then adds XML-only columns and drops excluded ones.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM DO", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM DODtl", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM SerialNoTrans", false));
            // Naming by index relies on the order of the three Add calls above.
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "detail";
            // PackageCode, FromDocDtlGUID and FullTransferFromDocNoList match the extra columns
            // LoadData adds for export, so those values come back on import.
            myParseDs.Tables["detail"].Columns.Add("PackageCode");
            myParseDs.Tables["detail"].Columns.Add("FromDocDtlGUID");
            myParseDs.Tables["detail"].Columns.Add("FullTransferFromDocNoList");
            myParseDs.Tables[2].TableName = "serialNoTransSubDetail";
            
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], XmlDocConverter_DeliveryOrder.FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myDetailExcludeColumn, myParseDs.Tables["detail"], string.Empty);
            XmlDocumentParser.RemoveExcludeColumn(mySerialNoTransSubDetailExcludeColumn, myParseDs.Tables["serialNoTransSubDetail"], string.Empty);

            // packageDetail is copied from detail after exclusion, so it shares that schema but
            // lacks foreignKey0, which only detail gets afterwards.
            DataTable dtPackageDetail = myParseDs.Tables["detail"].Copy();
            dtPackageDetail.TableName = "packageDetail";
            myParseDs.Tables.Add(dtPackageDetail);
            myParseDs.Tables["detail"].Columns.Add(new DataColumn("foreignKey0"));
        }

        /// <summary>
        /// Reads the DO rows for the given DocKeys, their DODtl rows with PackageCode and the
        /// source detail GUID, and their SerialNoTrans rows, then rewrites each QT or SO transfer
        /// list from DocKeys to GUIDs and fills FullTransferFromDocNoList with the matching DocNos.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet tempDs = new DataSet();
            string docKeyStr = "";
            // All keys are joined into one comma string, which each query passes as the single
            // parameter of List(?).
            docKeyStr = CYDETOR.Misc.StringHelper.IListToCommaString(keys);

            #region Table master
            string SQLSelectMasterCommand = "SELECT * FROM DO WHERE DocKey IN (SELECT * FROM List(?))";
            // FromDocDtlGUID is the GUID of the QT or SO source detail and NULL for any other
            // FromDocType; AssginSpecialFields turns it back into a DtlKey on save.
            string SQLSelectDetailCommand = "SELECT d.*, p.PackageCode, FromDocDtlGUID = CASE WHEN d.FromDocType = 'QT'"
                + " THEN (SELECT q.GUID FROM QTDTL q WHERE q.DtlKey=d.FromDocDtlKey) "
                + "WHEN d.FromDocType = 'SO'"
                + " THEN (SELECT s.GUID FROM SODTL s WHERE s.DtlKey=d.FromDocDtlKey) END "
                + "FROM DODtl d "
                + "LEFT OUTER JOIN Package p ON p.DocKey=d.PackageDocKey "
                + "WHERE d.DocKey IN (SELECT * FROM List(?))";
            string SQLSelectSerialNoTransCommand = "SELECT * FROM SerialNoTrans WHERE DocKey IN(SELECT * FROM List(?))";

            DataTable dt = myDBSetting.GetDataTable(SQLSelectMasterCommand, false, docKeyStr);
            DataTable dtDetail = myDBSetting.GetDataTable(SQLSelectDetailCommand, false, docKeyStr);
            DataTable dtSerialNo = myDBSetting.GetDataTable(SQLSelectSerialNoTransCommand, false, docKeyStr);

            dt.TableName = "master";
            dtDetail.TableName = "detail";
            dtSerialNo.TableName = "serialNoTransSubDetail";

            dtDetail.Columns.Add("FullTransferFromDocNoList");
            DataRow[] drQTRows = dtDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'QT%'");
            DataTable dtblQTTemp = new DataTable();
            if (drQTRows.Length > 0)
            {
                // Keyed by DocKey here, the reverse of SaveData, which keys the same lookup by
                // GUID.
                dtblQTTemp = XmlDocConverterHelper.GetFromDocTableInfo("QT", drQTRows, "DocKey", myDBSetting);
            }
            foreach (DataRow drDetailRow in drQTRows)
            {
                List<string> ntos = new List<string>();
                string[] str = drDetailRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                for (int i = 0; i < str.Length; i++)
                {
                    // An entry such as QT15 is looked up by 15 and becomes QT followed by that
                    // document's GUID, and its DocNo goes to ntos at the same position.
                    DataRow drQTTemp = dtblQTTemp.Rows.Find(str[i].Replace("QT", ""));
                    if (drQTTemp != null)
                    {
                        str[i] = str[i].Replace(drQTTemp["DocKey"].ToString(), drQTTemp["GUID"].ToString());
                        ntos.Add(drQTTemp[XmlDocConverter_DeliveryOrder.FIRSTATTRIBUTE].ToString());
                    }
                    else // Deleted, then no map: a blank DocNo keeps the two lists in step
                        ntos.Add("");
                }
                // Both lists are written back with the same number of entries, so SaveData can
                // pair them by index.
                drDetailRow["FullTransferFromDocList"] = StringHelper.IListToCommaString(str);
                drDetailRow["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(ntos.ToArray());
            }

            DataRow[] drSORows = dtDetail.Select("FullTransferFromDocList IS NOT NULL AND FullTransferFromDocList LIKE 'SO%'");

            DataTable dtblSOTemp = new DataTable();
            if (drSORows.Length > 0)
            {
                dtblSOTemp = XmlDocConverterHelper.GetFromDocTableInfo("SO", drSORows, "DocKey", myDBSetting);
            }
            foreach (DataRow drDetailRow in drSORows)
            {
                List<string> ntos = new List<string>();
                string[] str = drDetailRow["FullTransferFromDocList"].ToString().Split(new char[] { ',' });
                for (int i = 0; i < str.Length; i++)
                {
                    // The same rewrite for SO entries: the DocKey after the prefix is replaced by
                    // the GUID and the DocNo is recorded, or a blank when not found.
                    DataRow drSOTemp = dtblSOTemp.Rows.Find(str[i].Replace("SO", ""));
                    if (drSOTemp != null)
                    {
                        str[i] = str[i].Replace(drSOTemp["DocKey"].ToString(), drSOTemp["GUID"].ToString());
                        ntos.Add(drSOTemp[XmlDocConverter_DeliveryOrder.FIRSTATTRIBUTE].ToString());
                    }
                    else
                        ntos.Add("");
                }
                drDetailRow["FullTransferFromDocList"] = StringHelper.IListToCommaString(str);
                drDetailRow["FullTransferFromDocNoList"] = StringHelper.IListToCommaString(ntos.ToArray());
            }

            // Only non-null tables are added, so WriteXML's checks for the master, detail and
            // serial tables cover a query that returned nothing.
            if (dt != null)
            {
                tempDs.Tables.Add(dt);
            }
            if (dtDetail != null)
            {
                tempDs.Tables.Add(dtDetail);
            }
            if (dtSerialNo != null)
            {
                tempDs.Tables.Add(dtSerialNo);
            }
            #endregion
            return tempDs;
        }

        /// <summary>
        /// Resolves one saved detail row's link to its source detail and attaches its serial rows;
        /// returns an empty string, or a localized message when the source detail is not found, and
        /// never stops the save itself.
        /// </summary>
        private string AssginSpecialFields(DataRow saveRow, DataRow sourceRow, DBSetting dbSetting, DataSet ds, Int64 docKey, ProgressSaveTableUpdateDelegate saveProgress, DataTable dtblSerialNo, string docNo)
        {
            string msg = "";
            #region check from doc
            // Cleared first, so FromDocDtlKey stays DBNull unless the GUID lookup below succeeds.
            saveRow["FromDocDtlKey"] = System.DBNull.Value;
            // Both the source GUID and the type are needed; other FromDocType values leave the row
            // unlinked without a message.
            if (sourceRow["FromDocDtlGUID"] != System.DBNull.Value && sourceRow["FromDocType"] != System.DBNull.Value)
            {
                object obj;
                if (sourceRow["FromDocType"].ToString() == "QT")
                {
                    obj = dbSetting.ExecuteScalar("SELECT DtlKey FROM QTDtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                    // A null result means no QTDtl row has that GUID, which is reported through
                    // msg.
                    if (obj != null)
                    {
                        saveRow["FromDocDtlKey"] = Convert.ToInt64(obj);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                    {
                        msg = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfDO_QuotationNotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                    }
                }
                else if (sourceRow["FromDocType"].ToString() == "SO")
                {
                    obj = dbSetting.ExecuteScalar("SELECT DtlKey FROM SODtl WHERE GUID=?", sourceRow["FromDocDtlGUID"].ToString());
                    // The same lookup in SODtl for SO sources.
                    if (obj != null)
                    {
                        saveRow["FromDocDtlKey"] = Convert.ToInt64(obj);
                        saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
                    }
                    else
                    {
                        msg = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToAssignLinkOfDO_SONotFound, docNo, saveRow["ItemCode"].ToString(), sourceRow["FromDocNo"].ToString());
                    }
                }
            }

            // FullTransferOption 2 with FromDocType SO keeps SO even when the detail lookup
            // failed; option 0 with no resolved key clears the type; option 0 with a resolved key
            // keeps the type set above.
            if ((short)Convert.ToDBInt16(sourceRow["FullTransferOption"]) > 0 && sourceRow["FromDocType"] != System.DBNull.Value)
            {
                saveRow["FromDocType"] = sourceRow["FromDocType"].ToString();
            }
            else if ((short)Convert.ToDBInt16(sourceRow["FullTransferOption"]) <= 0 && saveRow["FromDocDtlKey"] == System.DBNull.Value)
            {
                saveRow["FromDocType"] = System.DBNull.Value;
            }
            #endregion
            #region SerialNoTrans
            if (ds.Tables.Contains("serialNoTransSubDetail"))
            {
                string tempMessage = Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, docNo);
                // Serial rows are matched by the source row's XML DtlKey and attached under the
                // saved row's DtlKey, together with the resolved FromDocDtlKey.
                DataRow[] drSerialNos = ds.Tables["serialNoTransSubDetail"].Select("DtlKey=" + sourceRow["DtlKey"].ToString());
                if (drSerialNos.Length > 0)
                {
                    XmlDocConverterHelper.AddSerialNoTrans(drSerialNos, dtblSerialNo, docKey, CYDETOR.Data.Convert.ToInt64(saveRow["DtlKey"]),
                        saveRow["ItemCode"].ToString(), saveRow["FromDocDtlKey"], saveProgress, tempMessage, dbSetting);
                }
            }
            #endregion
            return msg;
        }
    }
}

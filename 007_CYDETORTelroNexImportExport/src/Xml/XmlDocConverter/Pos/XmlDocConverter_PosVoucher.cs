/*
 * Exports and imports vouchers, each a PosVoucher header with PosVoucherDtl and PosVoucherLocation
 * child rows linked by VoucherKey. For export, LoadData selects all three tables by VoucherKey.
 * WriteXML nests each header's detail and location rows inside its element, and
 * LoadRelatedMasterDocument lists the payment methods, users and locations the vouchers refer to.
 * For import, ParseXML fills three parse tables named after the XML elements. SaveData then looks
 * up each header by VoucherType, merges it into the existing database rows or builds new ones, and
 * saves the three tables in one transaction per voucher. A public method must set myDBSetting
 * before LoadData or CreateParseTables runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{

    /// <summary>
    /// DS is created once and never cleared here, so parse tables collect rows from every ParseXML
    /// call on the same instance.
    /// </summary>
    public class XmlDocConverter_PosVoucher : TelmeMexXmlDocumentConverter
    {
       
        #region Variable Declaration 
		
		public const string DOCUMENTTYPE = "PosVoucher";
		/// <summary>
		/// Names only the XML element and the parse table. The matching database table is
		/// PosVoucherDtl, formed as DOCUMENTTYPE plus "Dtl".
		/// </summary>
		public const string DETAILTYPE = "PosVoucherDetail";
		/// <summary>
		/// Element and parse-table name for location rows. The database table is
		/// PosVoucherLocation.
		/// </summary>
		public const string DETAILTYPE2 = "PosVoucherLocation";
        /// <summary>
        /// Identifies a voucher on import and is excluded from written header columns. Export and
        /// the child tables use VoucherKey instead.
        /// </summary>
        public const string FIRSTATTRIBUTE = "VoucherType";

        private DataSet myParseDs;

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }
        public DataSet DS
        {
            get { return myParseDs; }
        }

        private List<string> myMasterExcludeColumn = new List<string> { };
        private List<string> myMasterBooleanColumn = new List<string> { };
        private List<string> myMasterXMLProvidedColumns = new List<string> { };

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        private int myLayerOfMaster = 0;
        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        private DBSetting myDBSetting;

        #endregion

        #region Constructor
        public XmlDocConverter_PosVoucher()
        {
            myMasterExcludeColumn.AddRange(new string[] {
                FIRSTATTRIBUTE, });
            // SaveData normalises these four columns through ToBoolean and BooleanToText, and
            // WriteXML passes them to WriteStartElement.
            myMasterBooleanColumn.AddRange(new string[] { "ValidForAllOutlet", "IsFree", "IsInternal", "IsActive" });

            myParseDs = new DataSet();

            // Reported through LayerOfMaster; nothing else in this class reads it.
            myLayerOfMaster = 4;
        }

        #endregion


        #region TelmeMexXmlDocumentConverter Members

        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            // Stored before LoadData, which queries through this field.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // The header table must be present. Location values are read from the "voucher
            // location" table below.
            if (!ds.Tables.Contains("voucher")) return;

            List<string> PaymentMethod = new List<string>();
            List<string> UserID = new List<string>();
            List<string> Location = new List<string>();
            

            foreach (DataRow row in ds.Tables["voucher"].Rows)
            {
                if (!PaymentMethod.Contains(row["PaymentMethod"].ToString())) PaymentMethod.Add(row["PaymentMethod"].ToString());
                // Creator and last modifier share one list. A voucher created and modified by U1
                // therefore adds U1 only once.
                if (!UserID.Contains(row["CreatedUserID"].ToString())) UserID.Add(row["CreatedUserID"].ToString());
                if (!UserID.Contains(row["LastModifiedUserID"].ToString())) UserID.Add(row["LastModifiedUserID"].ToString());
            }

            // Locations come from the child location rows, not from any header column.
            foreach (DataRow row in ds.Tables["voucher location"].Rows)
            {
                if (!Location.Contains(row["Location"].ToString())) Location.Add(row["Location"].ToString());
            }

            // Three lists go out under the PaymentMethod, PosUser and Location document names.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(PaymentMethod, ref masterXmlDocInput, "PaymentMethod");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(UserID, ref masterXmlDocInput, "PosUser");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(Location, ref masterXmlDocInput, "Location");
        }
       

        #endregion

        #region IXmlDocumentConverter Members

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // If no header table was loaded, nothing is written, including child rows.
            if (!ds.Tables.Contains("voucher")) return;

            foreach (DataRow row in ds.Tables["voucher"].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

					// Called between the header's start and end elements, so detail rows are
					// nested inside their voucher's element.
					WriteDetailXml(xmlWriter, ds.Tables["voucher detail"], 
						DETAILTYPE, 
						row);
					// Location rows follow the detail rows inside the same header element.
					WriteDetailXml(xmlWriter, ds.Tables["voucher location"], 
						DETAILTYPE2, 
						row);
			    XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // Builds the three schema tables on the first call; later calls add rows to them.
            if (myParseDs.Tables.Count == 0) CreateParseTables();

            DataSet ds = new DataSet();
            ds.ReadXml(reader);
            foreach (DataTable dt in ds.Tables)
            {
				// Incoming tables are matched to parse tables by name: PosVoucher,
				// PosVoucherDetail and PosVoucherLocation. Other element tables are ignored.
				if (myParseDs.Tables.Contains(dt.TableName)) {
					// Provided columns are recorded from the header table only.
					if (dt.TableName == DOCUMENTTYPE)
					{
						XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
					}
					XmlDocumentParser.ParseXMLTable(myParseDs.Tables[dt.TableName], dt, new List<string>());
				}
			}
        }
        /// <summary>
        /// Expects ds to contain the three element-named tables, normally DS after ParseXML. Each
        /// header row is validated, merged or created, and saved on its own.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, CYDETOR.TelroNex.ImportExport.ImportData.ImportCriteria importCriteria)
        {
			myDBSetting = dbSetting;
			// Clone copies the schema only. These tables are starting values and are replaced for
			// each voucher.
			DataTable dtMaster = ds.Tables[DOCUMENTTYPE].Clone();
			DataTable dtDetail = ds.Tables[DETAILTYPE].Clone();
			DataTable dtDetail2 = ds.Tables[DETAILTYPE2].Clone();

            string errMsg = "";
            bool isSaveProgress = (saveProgress != null);

            foreach (DataRow row in ds.Tables[DOCUMENTTYPE].Rows)
            {
                // Counts the header plus each detail and location row processed. For example, 3
                // detail rows and 2 locations give 6.
                int progressCount = 1;
                // Counts database headers that share this VoucherType. The result feeds the
                // import-action check and the existing/new choice.
                object obj = dbSetting.ExecuteScalar(string.Format("SELECT COUNT(*) FROM {0} WHERE {1}=?", DOCUMENTTYPE, FIRSTATTRIBUTE), row[FIRSTATTRIBUTE].ToString());

                // An empty message lets the row through; anything else skips this voucher.
                errMsg = XmlDocumentSaveData.ValidateImportAction(obj, row["ImportAction"].ToString());

                if (errMsg != "")
                {
                    // A message equal to "Reference" (case ignored) skips silently. Any other
                    // message is logged, filled with the key column, its value and the document
                    // type.
                    if (string.Compare(errMsg, XmlAction.Reference.ToString(), true) != 0)
                        WriteErrorLog(string.Format(errMsg, FIRSTATTRIBUTE, row[FIRSTATTRIBUTE].ToString(), DOCUMENTTYPE));

                    continue;
                }

                // Setting dtMaster
                if (CYDETOR.Data.Convert.ToInt32(obj) > 0)
				{
					// Existing voucher: the header is reloaded by VoucherType, and its children
					// are loaded by the database VoucherKey of the first match.
					dtMaster = dbSetting.GetDataTable(string.Format("SELECT * FROM {0} WHERE {1}=?", DOCUMENTTYPE, FIRSTATTRIBUTE), true, row[FIRSTATTRIBUTE].ToString());
					dtDetail = dbSetting.GetDataTable(string.Format("SELECT * FROM {0}Dtl WHERE VoucherKey = ?", DOCUMENTTYPE), true, dtMaster.Rows[0]["VoucherKey"].ToString());
					dtDetail2 = dbSetting.GetDataTable(string.Format("SELECT * FROM {0}Location WHERE VoucherKey = ?", DOCUMENTTYPE), true, dtMaster.Rows[0]["VoucherKey"].ToString());

					// Only the first matching database header is merged into.
					DataRow targetRow = dtMaster.Rows[0];
					foreach (DataColumn dc in row.Table.Columns)
					{
						if (dtMaster.Columns.Contains(dc.ColumnName))
						{
							if (myMasterBooleanColumn.Contains(dc.ColumnName))
							{
								// Booleans are normalised and written only when they differ, so an
								// unchanged value leaves the row unmodified.
								if (!(targetRow[dc.ColumnName].Equals(CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(row[dc.ColumnName])))))
									targetRow[dc.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(row[dc.ColumnName]));
							}
							else
							{
                                // LastModifiedUserID, LastModified and VoucherKey are never taken
                                // from the XML, so the database key and audit fields stay as they
                                // are.
                                if (!(targetRow[dc.ColumnName].Equals(row[dc.ColumnName]))
                                    && dc.ColumnName != "LastModifiedUserID" && dc.ColumnName != "LastModified" && dc.ColumnName != "VoucherKey")
									targetRow[dc.ColumnName] = row[dc.ColumnName];
							}
						}
					}

					// Incoming child rows are selected by the XML's VoucherKey through a filter
					// string. For example, key 15 gives "VoucherKey = 15".
					foreach (DataRow dr in ds.Tables[DETAILTYPE].Select("VoucherKey = " + row["VoucherKey"]))
					{
					    progressCount++;
						// Rows.Find needs the loaded detail table to have a primary key. Here it
						// is searched by VoucherNo alone.
						DataRow targetDtl = dtDetail.Rows.Find(dr["VoucherNo"].ToString());
						// A new detail row takes the database VoucherKey, not the one in the XML.
						if (targetDtl == null) { targetDtl = dtDetail.NewRow(); targetDtl["VoucherKey"] = targetRow["VoucherKey"]; }
						foreach (DataColumn dc in dr.Table.Columns)
						{
							// Skipping VoucherKey keeps the database link. Other columns are
							// copied only when they differ.
							if (dc.ColumnName != "VoucherKey" && !targetDtl[dc.ColumnName].Equals(dr[dc.ColumnName]))
								targetDtl[dc.ColumnName] = dr[dc.ColumnName];
						}
						
						// A Detached row came from NewRow and must be added; found rows already
						// belong to the table.
						if (targetDtl.RowState == DataRowState.Detached)
							dtDetail.Rows.Add(targetDtl);
					}
					foreach (DataRow dr in ds.Tables[DETAILTYPE2].Select("VoucherKey = " + row["VoucherKey"]))
					{
					    progressCount++;
						// Location rows are found by the two-part key: VoucherKey as Int64 plus
						// Location.
						DataRow targetDtl = dtDetail2.Rows.Find(new object[] { CYDETOR.Data.Convert.ToInt64(targetRow["VoucherKey"]), dr["Location"].ToString() });
						if (targetDtl == null) { targetDtl = dtDetail2.NewRow(); targetDtl["VoucherKey"] = targetRow["VoucherKey"]; }
						foreach (DataColumn dc in dr.Table.Columns)
						{
							if (dc.ColumnName != "VoucherKey" && !targetDtl[dc.ColumnName].Equals(dr[dc.ColumnName]))
								targetDtl[dc.ColumnName] = dr[dc.ColumnName];
						}
						
						if (targetDtl.RowState == DataRowState.Detached)
							dtDetail2.Rows.Add(targetDtl);
					}
					// GetChanges returns null when a table has no pending changes. The audit
					// fields are stamped only if something changed, so an identical reimport
					// leaves them alone.
					if (dtMaster.GetChanges() != null || dtDetail.GetChanges() != null || dtDetail2.GetChanges() != null)
					{
						targetRow["LastModified"] = DateTime.Now;
						targetRow["LastModifiedUserID"] = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
					}
				}
				else
				{
					// A new voucher starts from empty tables with the parse schema, so rows left
					// by the previous voucher are not carried into this one.
					dtMaster = ds.Tables[DOCUMENTTYPE].Clone();
					dtDetail = ds.Tables[DETAILTYPE].Clone();
					dtDetail2 = ds.Tables[DETAILTYPE2].Clone();
					// New voucher: every incoming column that exists in the parse schema is
					// copied, including the XML's VoucherKey.
					DataRow targetRow = dtMaster.NewRow();
					foreach (DataColumn dc in row.Table.Columns)
					{
						if (dtMaster.Columns.Contains(dc.ColumnName))
						{
							if (myMasterBooleanColumn.Contains(dc.ColumnName))
							{
								// Booleans are stored in the text form BooleanToText gives,
								// matching the existing-voucher branch.
								targetRow[dc.ColumnName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(row[dc.ColumnName]));
							}
							else
							{
								targetRow[dc.ColumnName] = row[dc.ColumnName];
							}
						}
					}
					// Child rows are copied column for column, keeping the XML VoucherKey, so they
					// stay linked to the new header.
					foreach (DataRow dr in ds.Tables[DETAILTYPE].Select("VoucherKey = " + row["VoucherKey"]))
					{
					    progressCount++;
						DataRow targetDtl = dtDetail.NewRow();
						foreach (DataColumn dc in dr.Table.Columns)
						{
							targetDtl[dc.ColumnName] = dr[dc.ColumnName];
						}
						dtDetail.Rows.Add(targetDtl);
					}
					foreach (DataRow dr in ds.Tables[DETAILTYPE2].Select("VoucherKey = " + row["VoucherKey"]))
					{
					    progressCount++;
						DataRow targetDtl = dtDetail2.NewRow();
						foreach (DataColumn dc in dr.Table.Columns)
						{
							targetDtl[dc.ColumnName] = dr[dc.ColumnName];
						}
						dtDetail2.Rows.Add(targetDtl);
					}
					
					// The header row is added after its children are built. In this branch all
					// three tables hold only new rows.
					dtMaster.Rows.Add(targetRow);
				}

				// Each voucher gets its own transaction, so a failed save does not stop the next
				// voucher.
				using (DBSetting dbSettingTx = dbSetting.StartTransaction())
				{
					try
					{
						// The header is saved first, then the details, then the locations. Commit
						// follows only when all three saves return.
						dbSettingTx.SimpleSaveDataTable(dtMaster, string.Format("SELECT * FROM {0}", DOCUMENTTYPE));
						dbSettingTx.SimpleSaveDataTable(dtDetail, string.Format("SELECT * FROM {0}Dtl", DOCUMENTTYPE));
						dbSettingTx.SimpleSaveDataTable(dtDetail2, string.Format("SELECT * FROM {0}Location", DOCUMENTTYPE));
					
						dbSettingTx.Commit();
						
						// Progress is reported only after a successful commit, with the row count
						// gathered above.
						if (isSaveProgress) saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString()), progressCount);
					}
					catch (AppException e)
					{
						string stackTrack = "";
						// The stack trace is added to the log only when the import criteria ask
						// for it.
						if (importCriteria.ShowStackTrack)
						{
							stackTrack = Localizer.GetString(ImportExportStringId.Code_StackTrack, e.StackTrace);
						}
						// Only AppException is caught and logged here; other exception types leave
						// the method.
						WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToSave, DOCUMENTTYPE, row[FIRSTATTRIBUTE].ToString(), e.Message, stackTrack));
						
					}
				}
            }
            
        }
        #endregion

        #region Private Method

        private void CreateParseTables()
        {
			// "TOP 0" returns column layouts without rows for the header and both child tables.
			myParseDs.Tables.Add(myDBSetting.GetDataTable(string.Format("SELECT TOP 0 * FROM {0}", DOCUMENTTYPE), false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable(string.Format("SELECT TOP 0 * FROM {0}Dtl", DOCUMENTTYPE), false));
			myParseDs.Tables.Add(myDBSetting.GetDataTable(string.Format("SELECT TOP 0 * FROM {0}Location", DOCUMENTTYPE), false));
            // Renaming to the element names lets ParseXML match incoming tables by name.
            myParseDs.Tables[0].TableName = DOCUMENTTYPE;
			myParseDs.Tables[1].TableName = DETAILTYPE;
			myParseDs.Tables[2].TableName = DETAILTYPE2;
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();
            string Keys = StringHelper.ToList2String(keys);
			// Keys are treated as VoucherKey values, not VoucherType, and the same filter is
			// applied to the header and both child tables.
			string SQLHeader = string.Format("SELECT * FROM {1} WHERE {0} IN (SELECT * FROM List2(?))", "VoucherKey", DOCUMENTTYPE);
			string SQLDetail1 = string.Format("SELECT * FROM {1}Dtl WHERE {0} IN (SELECT * FROM List2(?))", "VoucherKey", DOCUMENTTYPE);
			string SQLDetail2 = string.Format("SELECT * FROM {1}Location WHERE {0} IN (SELECT * FROM List2(?))", "VoucherKey", DOCUMENTTYPE);

            // One combined key string is bound to the ? placeholder of all three queries.
            DataTable dtHeader = myDBSetting.GetDataTable(SQLHeader, false, Keys);
            DataTable dtDetail1 = myDBSetting.GetDataTable(SQLDetail1, false, Keys);
            DataTable dtDetail2 = myDBSetting.GetDataTable(SQLDetail2, false, Keys);
            // A null result is left out. The names set here are the ones WriteXML and
            // LoadRelatedMasterDocument look up.
            if (dtHeader != null) { dtHeader.TableName = "voucher"; ds.Tables.Add(dtHeader); }
            if (dtDetail1 != null) { dtDetail1.TableName = "voucher detail"; ds.Tables.Add(dtDetail1); }
            if (dtDetail2 != null) { dtDetail2.TableName = "voucher location"; ds.Tables.Add(dtDetail2); }
            
            return ds;
        }

		
		private void WriteDetailXml(XmlWriter xmlWriter, DataTable detailTable, string node, DataRow sourceRow)
		{
			// A child table missing from the load simply writes no child elements.
			if (detailTable == null) return;
			// Selects only this header's child rows by its VoucherKey value.
			foreach (DataRow drDtl in detailTable.Select("VoucherKey = " + sourceRow["VoucherKey"]))
			{
				// Child elements get no key attribute name, NoAction, and no excluded or boolean
				// columns.
				XmlDocumentWriter.WriteStartElement(xmlWriter, node, "", XmlAction.NoAction, drDtl, new List<string>{ }, new List<string> { }, new List<XmlCustomDataTypeColumnConverter> { });
                
			    XmlDocumentWriter.WriteEndElement(xmlWriter);
			}
		}
        #endregion

    }
}

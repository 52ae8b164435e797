/*
 * Gives an invoicing document its shared helper members and its export routines. Undo resumption,
 * inquiry reloads and user confirmations are raised through events that an outer layer may
 * subscribe to; when nothing subscribes, each falls back to a fixed result. The detail helpers
 * read the current (not deleted) rows of the detail and package detail tables in Seq order, and
 * copy common fields from the neighbouring detail row into a new one. Export writes either the
 * DataSet as XML with its schema, whole or cut down to chosen detail keys, or a tab-separated
 * text. That text has a header block of master fields and UDFs, then a column title line, then one
 * line per detail row followed by its package rows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Misc;
using DBConvert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
    public abstract partial class InvoicingDocument : IImportExport, IDisposable
    {
        #region Public Static Method

        public void ResumeUndo(bool captureChanges)
        {
            // The one-argument overload always passes true for captureChanges and hands on the
            // negated argument as keepCurrentChanges, so ResumeUndo(true) becomes (true, false)
            // and ResumeUndo(false) becomes (true, true).
            ResumeUndo(true, !captureChanges);
        }

        public void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            // The event is raised only when something has subscribed; otherwise resuming undo does
            // nothing here.
            if (ResumeUndoEvent != null)
            {
                ResumeUndoEvent(captureChanges, keepCurrentChanges);
            }
        }

        /// <summary>
        /// 重新刷新INquiry
        /// </summary>
        protected void ReloadInquiryUserControl()
        {
            // With no subscriber the reload request is dropped without error.
            if (this.ReloadInquiryUserControlEvent != null)
            {
                this.ReloadInquiryUserControlEvent();
            }
        }

        public DataRow[] GetValidDetailRows()
        {
            // The empty filter together with CurrentRows returns added, modified and unchanged
            // rows but leaves deleted ones out, sorted by Seq ascending.
            return mydtDetail.Select("", "Seq", DataViewRowState.CurrentRows);
        }

        public DataRow[] GetValidPackageDetailRows(long dtlKey)
        {
            // Returns only the package rows whose ParentDtlKey equals the given detail key, in Seq
            // order and without deleted rows; a key with no package rows gives an empty array.
            return mydtPackageDetail.Select(string.Format("ParentDtlKey = {0}", dtlKey), "Seq", DataViewRowState.CurrentRows);
        }

        protected bool ConfirmNotSameMainAddress()
        {
            // With no subscriber this returns false, so the answer defaults to not confirmed.
            return ConfirmNotSameMainAddressEvent != null && ConfirmNotSameMainAddressEvent();
        }

        /// <summary>
        /// Check docdate 要选择Tax Code
        /// </summary>
        /// <param name="fromDocDate">要检查的doc date</param>
        /// <returns>true=before, false=not before</returns>
        protected bool IsDocDateBeforeGSTStartDate(DateTime fromDocDate)
        {
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            // The registry holds the GST start date as a "yyyyMMdd" string; an empty value falls
            // back to the default below.
            string strGSTStartDate = reg.GetString(new GSTStartDate());

            if (strGSTStartDate == "")
            {
                //默认startdate GST (DocDate >= 1/4/2015)
                strGSTStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
            }

            // Only year and month are used and the day is forced to 1, so "20150415" gives 1 April
            // 2015. The string must have at least six characters for both Substring calls to
            // succeed.
            DateTime gstStartDate = new DateTime(DBConvert.ToInt32(strGSTStartDate.Substring(0, 4)), DBConvert.ToInt32(strGSTStartDate.Substring(4, 2)), 1);
            // The comparison is strict, so a document dated exactly on the start date counts as
            // not before it and returns false.
            if (fromDocDate.CompareTo(gstStartDate) < 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 提示询问confirmapply default tax code
        /// </summary>
        /// <returns></returns>
        protected bool ConfirmApplyDefaultTaxCode()
        {
            // When tax types are switched off globally or for this document, the user is never
            // asked.
            if ((myCommonCommand.UseTaxType == false) || (this.IsAllowRunTaxType == false))
            {
                return false;
            }

            // An empty document has no detail tax codes to apply, so it returns false without
            // asking.
            if (DetailCount == 0)
            {
                return false;
            }

            // Needs all of these: tax base currency "MYR", a registry option value of 0, and a
            // subscriber answering true. Because && short-circuits, the registry is read and the
            // event raised only when the earlier conditions already hold.
            return ((myCommonCommand.TaxBaseCurrencyCode == "MYR") && (DBRegistry.Create(myDBSetting).GetInt32(new RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) && ConfirmApplyDefaultTaxCodeEvent != null && ConfirmApplyDefaultTaxCodeEvent());
        }

        /// <summary>
        /// 如果有event接就要用event来用户confirm那条信息
        /// 没event接就用参数defaultAnswer
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="defaultAnswer"></param>
        /// <returns></returns>
        protected bool GetUserConfirmation(string msg, bool defaultAnswer)
        {
            if (GeneralConfirmationEvent != null)
            {
                // The subscriber's answer replaces defaultAnswer entirely, even when the two
                // differ.
                return GeneralConfirmationEvent(msg);
            }
            else
            {
                return defaultAnswer;
            }
        }

        public bool IsModified()
        {
            // With no shadow master table the method reports no modification at once, before the
            // detail tables are checked.
            if (myDataSet.Tables.IndexOf(ShadowMasterTableName) < 0)
            {
                return false;
            }

            // GetChanges returns null when a table has no added, modified or deleted rows, so any
            // detail edit counts as a modification.
            if (mydtDetail.GetChanges() != null)
            {
                return true;
            }

            if (mydtPackageDetail.GetChanges() != null)
            {
                return true;
            }

            DataTable dtMaster = myDataSet.Tables[MasterTableName];
            DataTable dtShadowMaster = myDataSet.Tables[ShadowMasterTableName];
            // Master changes are found by comparing the master table with its shadow snapshot, not
            // by row state.
            return !DataTableHelper.IsTablesEqual(dtMaster, dtShadowMaster);
        }

        protected DataRow GetLastDetailRow(int seq)
        {
            // Picks the row with the greatest Seq below the given one. For Seqs 10, 20 and 30 and
            // seq 25, it returns the row with Seq 20.
            DataRow[] rows = mydtDetail.Select(string.Format("Seq < {0}", seq), "Seq DESC");
            if (rows.Length == 0)
            {
                // When nothing lies below, as at the top of the list, it falls back to the lowest
                // Seq at or above the given value. That may be the row itself if it already
                // carries that Seq.
                rows = mydtDetail.Select(string.Format("Seq >= {0}", seq), "Seq");
            }

            if (rows.Length > 0)
            {
                return rows[0];
            }
            else
            {
                // Null only when neither query finds a row.
                return null;
            }
        }

        protected void CopyLastDetailRow(DataRow row)
        {
            // Fields taken from the neighbouring detail row so that a new line inherits its PO,
            // delivery, project and department values.
            string[] copyFields =
                new string[]
                {
                    "YourPONo", "YourPODate", "OurPONo", "OurPODate", "DeliveryDate", "EstimatedDeliveryDate", "ProjNo",
                    "DeptNo"
                };

            //copy last detail row
            DataRow lastRow = GetLastDetailRow(DBConvert.ToInt32(row["Seq"]));
            if (lastRow != null)
            {
                foreach (string fieldName in copyFields)
                {
                    // Fields missing from this document's detail table are skipped, so one list
                    // serves document types whose tables lack some of these columns.
                    if (row.Table.Columns.Contains(fieldName))
                    {
                        row[fieldName] = lastRow[fieldName];
                    }
                }
                // Derived types can copy further fields through this overload. It runs only when a
                // neighbouring row was found, and after the common fields above.
                CopyLastDetailRow(lastRow, row);
            }
        }

        /// <summary>
        /// The base implementation copies nothing extra.
        /// </summary>
        protected virtual void CopyLastDetailRow(DataRow lastRow, DataRow row)
        {
        }

        protected bool IsCalculatedDetailRow(DataRow row)
        {
            string dtlType = row["DtlType"].ToString();
            // A row counts as calculated when DtlType is S, D or V, or when it is N with a nonzero
            // CalcByPercent. An N row with CalcByPercent 0 returns false.
            return dtlType == "S" || dtlType == "D" || dtlType == "V" || (DBConvert.ToDecimal(row["CalcByPercent"]) != 0m && dtlType == "N");
        }

        protected bool CanCopyMasterField(string columnName)
        {
            // The three CanCopy methods only negate membership in their exclusion hashtables; a
            // name that is not listed may always be copied.
            return !myNotCopyMasterFieldsHashtable.Contains(columnName);
        }

        protected bool CanCopyDetailField(string columnName)
        {
            return !myNotCopyDetailFieldsHashtable.Contains(columnName);
        }

        protected bool CanCopyPackageDetailField(string columnName)
        {
            return !myNotCopyPackageDetailFieldsHashtable.Contains(columnName);
        }

        #endregion

        #region IImportExport Members

        public string ExportAsXml()
        {
            using (StringWriter writer = new StringWriter())
            {
                // WriteSchema puts the table definitions into the XML, so a reader can rebuild the
                // same tables before loading the rows.
                myDataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
        }

        public string ExportAsXml(long[] dtlKeys)
        {
            using (StringWriter writer = new StringWriter())
            {
                // Builds a cut-down DataSet holding only the requested detail rows, then
                // serialises it the same way as the full export.
                DataSet ds = CopyNewDataSet(dtlKeys);
                ds.WriteXml(writer, XmlWriteMode.WriteSchema);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Copy后重新生成一个新的dataset，加入dtlkeys条目
        /// </summary>
        public DataSet CopyNewDataSet(long[] dtlKeys)
        {
            // An empty key array means the whole document, and a full copy with data is returned.
            if (dtlKeys.Length == 0)
            {
                return myDataSet.Copy();
            }
            else
            {
                // Clone copies structure only, so rows are imported one by one below; ImportRow
                // keeps each row's values and row state.
                DataSet newDataSet = myDataSet.Clone();
                DataTable newMasterTable = newDataSet.Tables[MasterTableName];
                DataTable newDetailTable = newDataSet.Tables[DetailTableName];
                DataTable newPackageDetailTable = newDataSet.Tables[PackageDetailTableName];
                // The master row is imported once, whatever keys are passed.
                newMasterTable.ImportRow(MasterRow);
                for (int i = 0; i < dtlKeys.Length; i++)
                {
                    long dtlKey = dtlKeys[i];

                    // Find looks the key up through the detail table's primary key; a key with no
                    // matching row is skipped without error.
                    DataRow dtlRow = mydtDetail.Rows.Find(dtlKey);
                    if (dtlRow != null)
                    {
                        newDetailTable.ImportRow(dtlRow);
                        // PackageDocKey turns into an empty string when it is DBNull, so package
                        // rows are copied only for details that belong to a package.
                        if (dtlRow["PackageDocKey"].ToString().Length > 0)
                        {
                            Array.ForEach<DataRow>(GetValidPackageDetailRows(dtlKey), newPackageDetailTable.ImportRow);
                        }
                    }

                }
                return newDataSet;
            }
        }

        public string ExportAsTabDelimiterText()
        {
            string documentType = "";
            // Maps the two-letter DocType to a title; an unknown type leaves the title empty, so
            // the first line holds only the product name and a space.
            if (DocType == "IV")
            {
                documentType = "Invoice";
            }
            else if (DocType == "CS")
            {
                documentType = "Cash Sale";
            }
            else if (DocType == "QT")
            {
                documentType = "Quotation";
            }
            else if (DocType == "SO")
            {
                documentType = "Sales Order";
            }
            else if (DocType == "DO")
            {
                documentType = "Delivery Order";
            }
            else if (DocType == "CN")
            {
                documentType = "Credit Note";
            }
            else if (DocType == "DN")
            {
                documentType = "Debit Note";
            }
            else if (DocType == "RQ")
            {
                documentType = "Request Quotation";
            }
            else if (DocType == "PI")
            {
                documentType = "Purchase Invoice";
            }
            else if (DocType == "CP")
            {
                documentType = "Cash Purchase";
            }
            else if (DocType == "PO")
            {
                documentType = "Purchase Order";
            }
            else if (DocType == "GR")
            {
                documentType = "Goods Receive Note";
            }
            else if (DocType == "PR")
            {
                documentType = "Purchase Return";
            }

            StringBuilder sb = new StringBuilder();

            // The product name comes from the current OEM setting; a blank line follows the title
            // line.
            sb.AppendLine(string.Format("{0} {1}", OEM.GetCurrentOEM().ProductName, documentType));
            sb.AppendLine();

            DataTable dtMaster = myDataSet.Tables[MasterTableName];
            // The detail and package tables are copied, so the added columns and PackageCode
            // values below never touch the document's own tables. The master table is only read.
            DataTable dtDetail = myDataSet.Tables[DetailTableName].Copy();
            DataTable dtPackageDetail = myDataSet.Tables[PackageDetailTableName].Copy();
            // Header values come from the first master row, so the master table must hold at least
            // one row.
            DataRow row = dtMaster.Rows[0];

            // These columns are added when missing so the title line below always lists them.
            if (!dtDetail.Columns.Contains("PackageCode"))
            {
                dtDetail.Columns.Add("PackageCode", typeof(string));
            }

            if (!dtDetail.Columns.Contains("PackageDetailItemCode"))
            {
                dtDetail.Columns.Add("PackageDetailItemCode", typeof(string));
            }

            foreach (DataRow item in dtDetail.Rows)
            {
                // Deleted rows are skipped because reading their fields would throw, and rows
                // without a package keep an empty PackageCode.
                if (item.RowState != DataRowState.Deleted && item["PackageDocKey"] != DBNull.Value)
                {
                    // Each packaged detail row issues its own database query to look up the
                    // package code by DocKey.
                    item["PackageCode"] = myDBSetting.ExecuteScalar("Select PackageCode From Package Where DocKey=?", DBConvert.ToInt64(item["PackageDocKey"])).ToString();
                }
            }


            // The master table carries either debtor or creditor columns; when both exist, the
            // debtor one wins.
            if (row.Table.Columns.Contains("DebtorCode"))
            {
                sb.AppendLine("DebtorCode" + "\t" + row["DebtorCode"].ToString());
            }
            else if (row.Table.Columns.Contains("CreditorCode"))
            {
                sb.AppendLine("CreditorCode" + "\t" + row["CreditorCode"].ToString());
            }

            if (row.Table.Columns.Contains("DebtorName"))
            {
                sb.AppendLine("DebtorName" + "\t" + row["DebtorName"].ToString());
            }
            else if (row.Table.Columns.Contains("CreditorName"))
            {
                sb.AppendLine("CreditorName" + "\t" + row["CreditorName"].ToString());
            }

            // These fields are written from the document's properties with no column check.
            sb.AppendLine("InvAddr1" + "\t" + InvAddr1.ToString());
            sb.AppendLine("InvAddr2" + "\t" + InvAddr2.ToString());
            sb.AppendLine("InvAddr3" + "\t" + InvAddr3.ToString());
            sb.AppendLine("InvAddr4" + "\t" + InvAddr4.ToString());

            sb.AppendLine("BranchCode" + "\t" + BranchCode.ToString());

            if (row.Table.Columns.Contains("SalesLocation"))
            {
                sb.AppendLine("SalesLocation" + "\t" + row["SalesLocation"].ToString());
            }
            else if (row.Table.Columns.Contains("PurchaseLocation"))
            {
                sb.AppendLine("PurchaseLocation" + "\t" + row["PurchaseLocation"].ToString());
            }

            sb.AppendLine("DocNo" + "\t" + DocNo.ToString());
            DateTime date = (DateTime)DocDate;
            // The date is formatted through the general settings, so the exported text follows the
            // configured date format.
            sb.AppendLine("Date" + "\t" + myGeneralSetting.FormatDate(date));
            sb.AppendLine("DisplayTerm" + "\t" + DisplayTerm.ToString());
            if (row.Table.Columns.Contains("SalesAgent"))
            {
                sb.AppendLine("SalesAgent" + "\t" + row["SalesAgent"].ToString());
            }
            else if (row.Table.Columns.Contains("PurchaseAgent"))
            {
                sb.AppendLine("PurchaseAgent" + "\t" + row["PurchaseAgent"].ToString());
            }

            // ShipVia and ShipInfo are written only when the master table has those columns.
            if (row.Table.Columns.Contains("ShipVia"))
            {
                sb.AppendLine("ShipVia" + "\t" + ShipVia.ToString());
            }

            if (row.Table.Columns.Contains("ShipInfo"))
            {
                sb.AppendLine("ShipInfo" + "\t" + ShipInfo.ToString());
            }

            sb.AppendLine("CurrencyCode" + "\t" + CurrencyCode.ToString());
            sb.AppendLine("CurrencyRate" + "\t" + CurrencyRate.ToString());
            if (row.Table.Columns.Contains("ToTaxCurrencyRate"))
            {
                sb.AppendLine("ToTaxCurrencyRate" + "\t" + ToTaxCurrencyRate.ToString());
            }

            if (row.Table.Columns.Contains("MemberNo"))
            {
                sb.AppendLine("MemberNo" + "\t" + row["MemberNo"].ToString());
            }

            sb.AppendLine("Description" + "\t" + Description.ToString());
            sb.AppendLine("Ref" + "\t" + Ref.ToString());
            sb.AppendLine("Remark1" + "\t" + Remark1.ToString());
            sb.AppendLine("Remark2" + "\t" + Remark2.ToString());
            sb.AppendLine("Remark3" + "\t" + Remark3.ToString());
            sb.AppendLine("Remark4" + "\t" + Remark4.ToString());
            sb.AppendLine("Attention" + "\t" + Attention.ToString());
            sb.AppendLine("Phone1" + "\t" + Phone1.ToString());
            sb.AppendLine("Fax1" + "\t" + Fax1.ToString());

            if (row.Table.Columns.Contains("DeliverAddr1"))
            {
                sb.AppendLine("DeliverAddr1" + "\t" + row["DeliverAddr1"].ToString());
            }

            if (row.Table.Columns.Contains("DeliverAddr2"))
            {
                sb.AppendLine("DeliverAddr2" + "\t" + row["DeliverAddr2"].ToString());
            }

            if (row.Table.Columns.Contains("DeliverAddr3"))
            {
                sb.AppendLine("DeliverAddr3" + "\t" + row["DeliverAddr3"].ToString());
            }

            if (row.Table.Columns.Contains("DeliverAddr4"))
            {
                sb.AppendLine("DeliverAddr4" + "\t" + row["DeliverAddr4"].ToString());
            }

            if (row.Table.Columns.Contains("SalesExemptionNo"))
            {
                sb.AppendLine("SalesExemptionNo" + "\t" + row["SalesExemptionNo"].ToString());
            }

            // Unlike most fields, which write an empty value, a null expiry date leaves its line
            // out altogether.
            if (row.Table.Columns.Contains("SalesExemptionExpiryDate"))
            {
                if (row["SalesExemptionExpiryDate"] != DBNull.Value)
                {
                    DateTime dtExpiry = DBConvert.ToDateTime(row["SalesExemptionExpiryDate"]);
                    sb.AppendLine("SalesExemptionExpiryDate" + "\t" + myGeneralSetting.FormatDate(dtExpiry));
                }
            }



            sb.AppendLine("Footer1Amt" + "\t" + Footer1Amt.ToString());
            sb.AppendLine("Footer2Amt" + "\t" + Footer2Amt.ToString());
            sb.AppendLine("Footer3Amt" + "\t" + Footer3Amt.ToString());

            // Only UDFs of this document type whose column exists in the master table are
            // exported; UDF types not listed below write nothing.
            foreach (UDFColumn col in new UDFUtil(myDBSetting).GetUDF(myDocType))
            {
                if (dtMaster.Columns.Contains(col.FieldName))
                {
                    if (col.Type == UDFType.Text
                        || col.Type == UDFType.MultiSelection
                        || col.Type == UDFType.List
                        || col.Type == UDFType.MultiList)
                    {
                        // Text-like UDF values are wrapped by StringHelper.AddDoubleQuoteString,
                        // while numeric, boolean and date values are written unquoted.
                        sb.AppendLine(col.FieldName + "\t" +
                                      StringHelper.AddDoubleQuoteString(row[col.FieldName].ToString()));
                    }
                    else if (col.Type == UDFType.Bool)
                    {
                        sb.AppendLine(col.FieldName + "\t" + DBConvert.TextToBoolean(row[col.FieldName]));
                    }
                    else if (col.Type == UDFType.Date)
                    {
                        string udfDate = "";
                        // A null date UDF writes its name followed by an empty value.
                        if (row[col.FieldName] != DBNull.Value)
                        {
                            udfDate = myGeneralSetting.FormatDate(DBConvert.ToDateTime(row[col.FieldName]));
                        }
                        sb.AppendLine(col.FieldName + "\t" + udfDate);
                    }
                    else if (col.Type == UDFType.Decimal)
                    {
                        sb.AppendLine(col.FieldName + "\t" + DBConvert.ToDecimal(row[col.FieldName]));
                    }
                    else if (col.Type == UDFType.Int)
                    {
                        sb.AppendLine(col.FieldName + "\t" + DBConvert.ToInt32(row[col.FieldName]));
                    }
                }
            }

            // Detail UDFs are registered under the document type with "DTL" appended.
            UDFColumn[] detailUDFColumns =
                new UDFUtil(myDBSetting).GetUDF(myDocType + "DTL");
            StringBuilder sbDetailColumnTitle = new StringBuilder();
            // The title line is built in a fixed order, and each present column name is followed
            // by a tab.
            if (dtDetail.Columns.Contains("ItemCode"))
            {
                sbDetailColumnTitle.Append("ItemCode" + "\t");
            }
            if (dtDetail.Columns.Contains("PackageCode"))
            {
                sbDetailColumnTitle.Append("PackageCode" + "\t");
            }
            if (dtDetail.Columns.Contains("PackageDetailItemCode"))
            {
                sbDetailColumnTitle.Append("PackageDetailItemCode" + "\t");
            }
            if (dtDetail.Columns.Contains("Description"))
            {
                sbDetailColumnTitle.Append("Description" + "\t");
            }
            if (dtDetail.Columns.Contains("UOM"))
            {
                sbDetailColumnTitle.Append("UOM" + "\t");
            }
            if (dtDetail.Columns.Contains("UserUOM"))
            {
                sbDetailColumnTitle.Append("UserUOM" + "\t");
            }
            if (dtDetail.Columns.Contains("BatchNo"))
            {
                sbDetailColumnTitle.Append("BatchNo" + "\t");
            }
            if (dtDetail.Columns.Contains("ProjNo"))
            {
                sbDetailColumnTitle.Append("ProjNo" + "\t");
            }
            if (dtDetail.Columns.Contains("DeptNo"))
            {
                sbDetailColumnTitle.Append("DeptNo" + "\t");
            }
            if (dtDetail.Columns.Contains("Qty"))
            {
                sbDetailColumnTitle.Append("Qty" + "\t");
            }
            if (dtDetail.Columns.Contains("FOCQty"))
            {
                sbDetailColumnTitle.Append("FOCQty" + "\t");
            }
            if (dtDetail.Columns.Contains("UnitPrice"))
            {
                sbDetailColumnTitle.Append("UnitPrice" + "\t");
            }
            if (dtDetail.Columns.Contains("UnitCost"))
            {
                sbDetailColumnTitle.Append("UnitCost" + "\t");
            }
            if (dtDetail.Columns.Contains("Discount"))
            {
                sbDetailColumnTitle.Append("Discount" + "\t");
            }
            if (dtDetail.Columns.Contains("SubTotal"))
            {
                sbDetailColumnTitle.Append("SubTotal" + "\t");
            }
            if (dtDetail.Columns.Contains("LocalTotalCost"))
            {
                sbDetailColumnTitle.Append("LocalTotalCost" + "\t");
            }
            if (dtDetail.Columns.Contains("TaxType"))
            {
                sbDetailColumnTitle.Append("TaxType" + "\t");
            }
            if (dtDetail.Columns.Contains("TaxRate"))
            {
                sbDetailColumnTitle.Append("TaxRate" + "\t");
            }
            if (dtDetail.Columns.Contains("SalesExemptionNo"))
            {
                sbDetailColumnTitle.Append("SalesExemptionNo" + "\t");
            }
            if (dtDetail.Columns.Contains("AccNo"))
            {
                sbDetailColumnTitle.Append("AccNo" + "\t");
            }

            if (dtDetail.Columns.Contains("DeliveryDate"))
            {
                sbDetailColumnTitle.Append("DeliveryDate" + "\t");
            }

            if (dtDetail.Columns.Contains("EstimatedDeliveryDate"))
            {
                sbDetailColumnTitle.Append("EstimatedDeliveryDate" + "\t");
            }

            if (dtDetail.Columns.Contains("OurDONo"))
            {
                sbDetailColumnTitle.Append("OurDONo" + "\t");
            }

            if (dtDetail.Columns.Contains("OurDODate"))
            {
                sbDetailColumnTitle.Append("OurDODate" + "\t");
            }

            if (dtDetail.Columns.Contains("Transferable"))
            {
                sbDetailColumnTitle.Append("Transferable" + "\t");
            }

            if (dtDetail.Columns.Contains("YourPONo"))
            {
                sbDetailColumnTitle.Append("YourPONo" + "\t");
            }

            if (dtDetail.Columns.Contains("YourPODate"))
            {
                sbDetailColumnTitle.Append("YourPODate" + "\t");
            }

            if (dtDetail.Columns.Contains("AddToSubTotal"))
            {
                sbDetailColumnTitle.Append("AddToSubTotal" + "\t");
            }

            if (dtDetail.Columns.Contains("PrintOut"))
            {
                sbDetailColumnTitle.Append("PrintOut" + "\t");
            }

            if (dtDetail.Columns.Contains("ForConsignment"))
            {
                sbDetailColumnTitle.Append("ForConsignment" + "\t");
            }

            if (dtDetail.Columns.Contains("Location"))
            {
                sbDetailColumnTitle.Append("Location" + "\t");
            }

            if (dtDetail.Columns.Contains("Numbering"))
            {
                sbDetailColumnTitle.Append("Numbering" + "\t");
            }

            if (dtDetail.Columns.Contains("FurtherDescription"))
            {
                // FurtherDescription gets no trailing tab, because each detail UDF column below
                // adds its own leading tab.
                sbDetailColumnTitle.Append("FurtherDescription");
            }

            foreach (UDFColumn col in detailUDFColumns)
            {
                if (dtDetail.Columns.Contains(col.FieldName))
                {
                    sbDetailColumnTitle.Append('\t');
                    sbDetailColumnTitle.Append(col.FieldName);
                }
            }
            // The title line comes after the header block and before the data lines.
            sb.AppendLine(sbDetailColumnTitle.ToString());

            // Select with an empty filter leaves deleted rows out and sorts by Seq. Each detail
            // line is written first, with the flag false, and then its package detail lines, with
            // the flag true.
            foreach (DataRow detailRow in dtDetail.Select("", "Seq"))
            {
                GenerateDetailAndPackageDetailRow(row, detailRow, sb, detailUDFColumns, false);
                long dtlKey = DBConvert.ToInt64(detailRow["DtlKey"]);
                // Package rows are matched by ParentDtlKey in the copied package table and written
                // in Seq order. A detail row without any produces just its own line.
                DataRow[] packageDetailRows = dtPackageDetail.Select("ParentDtlKey=" + dtlKey, "Seq");
                foreach (DataRow packageDetailRow in packageDetailRows)
                {
                    GenerateDetailAndPackageDetailRow(row, packageDetailRow, sb, detailUDFColumns, true);
                }
            }

            // The result is one string with every line ended by AppendLine's newline.
            return sb.ToString();
        }

        #endregion
    }
}

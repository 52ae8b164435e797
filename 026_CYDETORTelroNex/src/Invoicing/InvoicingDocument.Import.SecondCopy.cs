/*
 * Imports data into an invoicing document from two kinds of input: a DataSet and tab-delimited
 * text. In the DataSet, the first table holds the master row, the second holds the detail rows,
 * and a table named by PackageDetailTableName can hold package lines. In the text, rows of field
 * name and value for the master come first, then a header row starting with ItemCode, then one row
 * per detail line. Both paths suspend grid updates, undo and net-total calculation while rows are
 * added, and resume them in finally blocks. In the text path every detail row is sorted into a
 * normal item, a package or a package line, and one shared ImportToDetailTable converts each cell
 * by field group, with rounding and localized errors. The document's header properties at the end
 * read and write the same master row, myRow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;

using DBConvert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.DataCache;
using CYDETOR.TelroNex.Module;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Invoicing
{
    public abstract partial class InvoicingDocument : IImportExport, IDisposable
	{
        #region import

        /// <summary>
        /// Copies a DataSet into this document, but only when its first table is named
        /// MasterTableName; any other DataSet is silently ignored. Master fields are copied only
        /// when wholeDocument is true. Detail rows (Tables[1]) are always appended after the
        /// existing ones, never merged into them.
        /// </summary>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            // Rejects the import before any table is touched, so a document opened only for
            // viewing is never partly changed.
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot import into a document which is in View mode.");
            if (newDataSet.Tables.Count > 0 && newDataSet.Tables[0].TableName == MasterTableName)
            {
                if (wholeDocument == true)
                {
                    if (newDataSet.Tables.Count > 0)
                    {
                        // BeginLoadData turns off notifications, index upkeep and constraint
                        // checks on the master table while fields are copied; EndLoadData in the
                        // finally turns them back on and checks constraints, so a constraint error
                        // surfaces there.
                        mydtMaster.BeginLoadData();
                        bool agentIsActive = true;
                        try
                        {
                            DataTable dtMaster = newDataSet.Tables[0];
                            // Only the first source row is read; extra master rows are ignored,
                            // and an empty master table leaves the document's master unchanged.
                            if (dtMaster.Rows.Count > 0)
                            {
                                DataRow masterRow = dtMaster.Rows[0];
                                foreach (DataColumn column in dtMaster.Columns)
                                {
                                    // A field is copied only when CanCopyMasterField allows it and
                                    // the document's master table has a column of that name; other
                                    // source columns are skipped.
                                    if (CanCopyMasterField(column.ColumnName))
                                    {
                                        int index = mydtMaster.Columns.IndexOf(column.ColumnName);
                                        if (index >= 0)
                                        {
                                            if (column.ColumnName == "SalesAgent")
                                            {
                                                // An agent counts as active only if at least one
                                                // SalesAgent row with that code has IsActive = 'T';
                                                // the count decides whether the imported code is
                                                // kept.
                                                agentIsActive = (int)myDBSetting.ExecuteScalar("Select Count(*) From SalesAgent Where SalesAgent = ? AND IsActive = 'T'", new object[] { masterRow[column] }) > 0;
                                            }
                                            else if (column.ColumnName == "PurchaseAgent")
                                            {
                                                agentIsActive = (int)myDBSetting.ExecuteScalar("Select Count(*) From PurchaseAgent Where PurchaseAgent = ? AND IsActive = 'T'", new object[] { masterRow[column] }) > 0;
                                            }
                                            // agentIsActive keeps its last value across columns,
                                            // so this test also checks the column name; only the
                                            // agent column that was just looked up can be cleared.
                                            if ((column.ColumnName == "SalesAgent" && !agentIsActive) || (column.ColumnName == "PurchaseAgent" && !agentIsActive))
                                            {
                                                // An inactive or unknown agent is stored as DBNull
                                                // rather than copied, so the document does not take
                                                // on an agent that is no longer active.
                                                myRow[index] = DBNull.Value;
                                            }
                                            else
                                            {
                                                // Values are written to myRow, the document's own
                                                // master row, at the matching column index, not to
                                                // the source row.
                                                myRow[index] = masterRow[column];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        finally
                        {
                            mydtMaster.EndLoadData();
                        }
                    }
                }
                if (newDataSet.Tables.Count > 1)
                {
                    // Active tax types are looked up with Rows.Find, which relies on this table
                    // having a primary key on the tax type.
                    DataTable dtTaxType = GetActiveTaxTypeTable();
                    DataTable dtDetail = newDataSet.Tables[1];
                    DataView dvDetail = dtDetail.DefaultView;
                    // When the source has a Seq column, rows are read in Seq order, so the new
                    // lines keep their sequence; otherwise the source table's own row order is
                    // used.
                    if (dtDetail.Columns.IndexOf("Seq") >= 0)
                    {
                        dvDetail.Sort = "Seq";
                    }
                    DataTable dtPackageDetail;
                    // The package detail table is optional; when it is absent, imported lines get
                    // no package lines.
                    if (newDataSet.Tables.Contains(PackageDetailTableName))
                        dtPackageDetail = newDataSet.Tables[PackageDetailTableName];
                    else
                        dtPackageDetail = null;
                    mydtDetail.BeginLoadData();
                    // Grid refresh, undo recording and net-total calculation stay suspended for
                    // the whole loop. The finally block turns them back on in reverse order, even
                    // if an import step throws.
                    SuspendGridUpdateAndUndo(true);
                    
                    this.DisableCalcNetTotal();
                    try
                    {
                        for (int i = 0; i < dvDetail.Count; i++)
                        {
                            DataRowView drView = dvDetail[i];
                            // The detail row is created lazily, on the first copyable column that
                            // also exists in the document. A source row with no such column
                            // therefore adds no line.
                            DataRow detailRow = null;
                            foreach (DataColumn column in dtDetail.Columns)
                            {
                                if (CanCopyDetailField(column.ColumnName))
                                {
                                    int index = mydtDetail.Columns.IndexOf(column.ColumnName);
                                    if (index >= 0)
                                    {
                                        if (detailRow == null)
                                        {
                                            // InternalAddNormalDetail appends the new line, and
                                            // the last row of mydtDetail is taken as that line.
                                            InternalAddNormalDetail();
                                            detailRow = mydtDetail.Rows[mydtDetail.Rows.Count - 1];
                                        }
                                        // Read-only document columns are never written; the AccNo
                                        // check below still runs for them.
                                        if (!mydtDetail.Columns[index].ReadOnly)
                                        {
                                            if (string.Compare(column.ColumnName, "TaxType", true) == 0)
                                            {
                                                // A tax type is written only if it is among the
                                                // active ones, using the active table's own value.
                                                // An inactive or unknown code leaves the new line's
                                                // default tax type in place.
                                                DataRow drActive = dtTaxType.Rows.Find(drView[column.ColumnName]);
                                                if (drActive != null)
                                                {
                                                    detailRow[index] = drActive["TaxType"];
                                                }
                                            }
                                            else
                                                detailRow[index] = drView[column.ColumnName];
                                        }
                                        if (column.ColumnName == "AccNo")
                                        {
                                            // This is an exclusive-or: UpdateDetailAccountNo runs
                                            // only when exactly one of the document table and the
                                            // source table has a BonusPoint column. For example,
                                            // it runs for a document with BonusPoint importing a
                                            // source without it, and not when both or neither have
                                            // it.
                                            if ((detailRow.Table.Columns.Contains("BonusPoint") && !dtDetail.Columns.Contains("BonusPoint")) ||
                                                (!detailRow.Table.Columns.Contains("BonusPoint") && dtDetail.Columns.Contains("BonusPoint")))
                                            {
                                                UpdateDetailAccountNo(detailRow);
                                            }
                                        }
                                    }
                                }
                            }
                            // Package lines are copied only for a source row that produced a new
                            // line.
                            if (detailRow != null && dtPackageDetail != null)
                            {
                                // Package lines are matched by the source row's own Dtlkey and
                                // taken in Seq order, but they are attached below to the new
                                // line's Dtlkey. For example, source lines with ParentDtlKey 7 end
                                // up under whatever key the new line received.
                                DataRow[] detailRows = dtPackageDetail.Select(string.Format("ParentDtlKey = {0}", DBConvert.ToInt64(drView["Dtlkey"])), "Seq Asc");
                                // This scratch table pairs each new package line's DtlKey with the
                                // imported TaxableAmt, so the amounts can be written in a second
                                // pass.
                                DataTable dt = new DataTable();
                                dt.Columns.Add("DtlKey", typeof(long));
                                dt.Columns.Add("TaxableAmt", typeof(decimal));

                                foreach (DataRow dr in detailRows)
                                {
                                    // Each package line is created under the new parent line, and
                                    // its fields are then set one by one from the source row.
                                    InvoicingPackageDetailRecord record = InternalAddPackageDetail(DBConvert.ToInt64(detailRow["Dtlkey"]));
                                    record.ItemCode = DBConvert.ToDBString(dr["ItemCode"]);
                                    record.Description = DBConvert.ToDBString(dr["Description"]);
                                    record.FurtherDescription = DBConvert.ToDBString(dr["FurtherDescription"]);
                                    record.UOM = DBConvert.ToDBString(dr["UOM"]);
                                    record.Qty = DBConvert.ToDBDecimal(dr["SubQty"]);
                                    record.UnitPrice = DBConvert.ToDBDecimal(dr["UnitPrice"]);
                                    // As for detail lines, the package line's tax type is set only
                                    // when it is active; otherwise the new record keeps its
                                    // default.
                                    if (dtTaxType.Rows.Find(dr["TaxType"]) != null)
                                    {
                                        record.TaxType = DBConvert.ToDBString(dr["TaxType"]);
                                    }
                                    record.TaxAdjustment = DBConvert.ToDBDecimal(dr["TaxAdjustment"]);
                                    record.LocalTaxAdjustment = DBConvert.ToDBDecimal(dr["LocalTaxAdjustment"]);
                                    DataRow drDt = dt.NewRow();
                                    drDt["DtlKey"] = record.DtlKey;
                                    drDt["TaxableAmt"] = dr["TaxableAmt"];
                                    dt.Rows.Add(drDt);
                                }
                                // The second pass runs after every package line of this parent has
                                // been added and filled. It looks each one up again by DtlKey and
                                // sets TaxableAmt last.
                                foreach (DataRow dr in dt.Rows)
                                {
                                    // Rows.Find on mydtPackageDetail relies on its primary key
                                    // being DtlKey; a key that is not found is skipped.
                                    DataRow drToUpdate = mydtPackageDetail.Rows.Find(DBConvert.ToInt64(dr["Dtlkey"]));
                                    if (drToUpdate != null)
                                    {
                                        InvoicingPackageDetailRecord rec = CreateInvoicingPackageDetailRecord(drToUpdate);
                                        rec.TaxableAmt = DBConvert.ToDBDecimal(dr["TaxableAmt"]);
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Net-total calculation is turned back on before grid updates and undo
                        // resume, and before EndLoadData re-checks the detail table.
                        this.EnableCalcNetTotal();

                        ResumeGridUpdateAndUndo(true);
                        mydtDetail.EndLoadData();
                    }
                }
            }
        }

        /// <summary>
        /// Allow import the tab delimited text into current Invoicing Document
        /// </summary>
        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            //Check the column count. at least 2 columns for Field Name and Field Value
            DataTable dtTemp = StringHelper.TabDelimittedTextToDataTable(tabText);
            // Text with fewer than two columns cannot hold a name and value pair, so the method
            // returns false without changing anything.
            if (dtTemp.Columns.Count < 2)
                return false;

            bool hadApply = false;
            DataTable masterTable = myDataSet.Tables[MasterTableName];
            // The document must already have its master row, because master fields are written
            // into Rows[0].
            DataRow masterRow = masterTable.Rows[0];

            //loop all records, perform only 1 scan.
            SuspendGridUpdateAndUndo(true);

            // Net-total calculation and grid/undo updates are paused for all added rows and
            // restored in the finally block, even when a bad value throws an AppException.
            this.DisableCalcNetTotal();
            try
            {
                string strFieldName;
                // Rows before the ItemCode header are master name/value pairs. The header row
                // itself is also offered to ImportToMasterTable when wholeDocument is true.
                for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                    DataRow row = dtTemp.Rows[i];

                    if (wholeDocument == true)
                    {
                        // hadApply is passed into each helper and returned by it, and becomes true
                        // once any cell is written, so the final result says whether anything was
                        // imported.
                        hadApply = ImportToMasterTable(hadApply, masterRow, row, i);
                    }

                    // To check the row if changed from master field to detail field
                    if (string.Compare(row[0].ToString(), "ItemCode", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        // The header row supplies the field name for each column of every detail
                        // row below it.
                        DataRow colRow = row;  // store the latest field name row, may be detail or master row.
                        //Reset Parent DetailKey
                        long parentDtlKey = -1;
                        // Every row after the header is treated as a detail row; none of them is
                        // read as a master pair.
                        for (int rowIndex = i + 1; rowIndex < dtTemp.Rows.Count; rowIndex++)
                        {
                            string itemCode = "";
                            string packageCode = "";
                            string packageDetailItemCode = "";
                            string nextItemCode = "";
                            string nextPackageCode = "";
                            string nextPackageDetailItemCode = "";
                            DataRow curRow = dtTemp.Rows[rowIndex];
                            DataRow nextRow = null;
                            // prevParentDtlKey is the package key set by the row just processed;
                            // parentDtlKey is reset to -1 so that a chain of package lines
                            // continues only if this row sets it again.
                            long prevParentDtlKey = parentDtlKey;
                            parentDtlKey = -1;
                            // The next row is read too, because whether a package row gets
                            // explicit lines depends on what follows it. The last row has no next
                            // row, so its next codes stay empty.
                            if (dtTemp.Rows.Count > rowIndex + 1)
                            {
                                nextRow = dtTemp.Rows[rowIndex + 1];
                            }
                            foreach (DataColumn col in dtTemp.Columns)
                            {
                                // Column roles come from the header text, compared in lower case,
                                // so ItemCode, PackageCode and PackageDetailItemCode can sit in
                                // any column.
                                strFieldName = colRow[col].ToString().ToLowerInvariant();
                                if (strFieldName == "itemcode")
                                {
                                    itemCode = curRow[col].ToString();
                                    if (nextRow != null)
                                        nextItemCode = nextRow[col].ToString();
                                }
                                else if (strFieldName == "packagecode")
                                {
                                    packageCode = curRow[col].ToString();
                                    if (nextRow != null)
                                        nextPackageCode = nextRow[col].ToString();
                                }
                                else if (strFieldName == "packagedetailitemcode")
                                {
                                    packageDetailItemCode = curRow[col].ToString();
                                    if (nextRow != null)
                                        nextPackageDetailItemCode = nextRow[col].ToString();
                                }
                            }
                            // A row with an item code is always a normal detail line, even if
                            // package columns are also filled.
                            if(itemCode!="")
                            {
                                hadApply = ImportToDetailTable(dtTemp, hadApply, rowIndex, colRow);
                            }
                            else if (packageCode != "")
                            {
                                // A package row followed by a row with only a package detail item
                                // code becomes a package line whose parts are listed explicitly,
                                // and parentDtlKey receives its DtlKey. Any other package row is
                                // added whole through InternalAddPackage.
                                if (nextItemCode == "" && nextPackageCode == "" && nextPackageDetailItemCode != "")
                                {
                                    hadApply = ImportToPackageMasterTable(ref parentDtlKey, packageCode, dtTemp, hadApply, rowIndex, colRow);
                                }
                                else
                                {
                                    hadApply = ImportToPackageMasterDetailTable(packageCode, dtTemp, hadApply, rowIndex, colRow);
                                }
                            }
                            else if(packageDetailItemCode!="" && prevParentDtlKey!=-1)
                            {
                                hadApply = ImportToPackageDetailTable(prevParentDtlKey, dtTemp, hadApply, rowIndex, colRow);
                                if (nextItemCode == "" && nextPackageCode == "" && nextPackageDetailItemCode != "")
                                {
                                    // The parent key is carried forward only while the next row is
                                    // again a pure package detail row, so the chain stops at the
                                    // first row of any other kind.
                                    parentDtlKey = prevParentDtlKey;
                                }
                            }
                            else
                            {
                                // A row with none of the three codes, or a package detail row with
                                // no package line before it, is imported as a normal detail line.
                                hadApply = ImportToDetailTable(dtTemp, hadApply, rowIndex, colRow);
                            }
                        }
                        // Only one detail section is read: after the rows below the header are
                        // done, the outer loop stops.
                        break;
                    }
                }
            }
            finally
            {
                this.EnableCalcNetTotal();
                ResumeGridUpdateAndUndo(true);
            }
            return hadApply;
        }

        /// <summary>
        /// Adds a normal detail line and fills it from the current text row. If no line is added,
        /// the overload below receives null and returns hadApply unchanged.
        /// </summary>
        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            DataRow detailRow = null;
            InvoicingCommonDetailRecord record = InternalAddNormalDetail();
            if (record != null)
                detailRow = record.DataRow;
            return ImportToDetailTable(detailRow, tempTable, hadApply, currentRowIndex, columnRow, false);
        }

        /// <summary>
        /// Adds a normal detail line linked by PackageDocKey to the package found by code, fills it
        /// from the row, and returns its DtlKey through dtlKey so that the following package lines
        /// can attach to it.
        /// </summary>
        private bool ImportToPackageMasterTable(ref long dtlKey, string packageCode, DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            object packKey = myDBSetting.ExecuteScalar("Select DocKey From Package Where PackageCode=?", new object[] { packageCode });
            // When the package lookup yields null, no line is added, dtlKey keeps -1, and the
            // package detail rows that follow fall through to normal detail lines.
            if (packKey == null)
                return hadApply;
            DataRow detailRow = null;
            InvoicingCommonDetailRecord record = InternalAddNormalDetail();
            if (record != null)
            {
                detailRow = record.DataRow;
                detailRow["PackageDocKey"] = (long)packKey;
            }
            hadApply = ImportToDetailTable(detailRow, tempTable, hadApply, currentRowIndex, columnRow, false);
            dtlKey = record.DtlKey;
            return hadApply;
        }

        /// <summary>
        /// Adds the whole package through InternalAddPackage, then overlays the row's own values
        /// onto the line that call returns.
        /// </summary>
        private bool ImportToPackageMasterDetailTable(string packageCode, DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            DataRow detailRow = null;
            InvoicingCommonDetailRecord record = InternalAddPackage(packageCode);
            if (record != null)
                detailRow = record.DataRow;
            return ImportToDetailTable(detailRow, tempTable, hadApply, currentRowIndex, columnRow, false);
        }

        /// <summary>
        /// Adds a package line under parentDtlKey and fills it with isPackageDetail set, so item
        /// code and quantity are read from the package-line columns.
        /// </summary>
        private bool ImportToPackageDetailTable(long parentDtlKey, DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            DataRow detailRow = null;
            InvoicingPackageDetailRecord record = InternalAddPackageDetail(parentDtlKey);
            if (record != null)
                detailRow = record.DataRow;
            return ImportToDetailTable(detailRow, tempTable, hadApply, currentRowIndex, columnRow, true);
        }

        /// <summary>
        /// Writes each non-empty cell of the current row into detailRow. The header row's
        /// lower-case field name picks a conversion group, and the method returns true once any
        /// cell is applied. A cell that cannot be converted throws an AppException naming the field
        /// and the row index within the parsed text.
        /// </summary>
        private bool ImportToDetailTable(DataRow detailRow, DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow, bool isPackageDetail)
        {
            if (detailRow != null)
            {
                DataTable dtTaxType = GetActiveTaxTypeTable();
                DataRow row = tempTable.Rows[currentRowIndex];
                // ht1 holds plain text fields, which are truncated to the column's MaxLength. The
                // tax type also sits here but has its own lookup.
                Hashtable ht1 = new Hashtable();
                ht1.Add("accno", null);
                ht1.Add("itemcode", null);
                ht1.Add("description", null);
                ht1.Add("uom", null);
                ht1.Add("useruom", null);
                ht1.Add("batchno", null);
                ht1.Add("location", null);
                ht1.Add("projno", null);
                ht1.Add("deptno", null);
                ht1.Add("discount", null);
                ht1.Add("taxtype", null);
                ht1.Add("ourdono", null);
                ht1.Add("yourpono", null);
                ht1.Add("estimateddeliverydate", null);
                ht1.Add("numbering", null);

                // ht2 fields are stored as rich text, ht3 fields are parsed as dates, and ht4
                // fields are stored as boolean text.
                Hashtable ht2 = new Hashtable();
                ht2.Add("furtherdescription", null);

                Hashtable ht3 = new Hashtable();
                ht3.Add("deliverydate", null);
                ht3.Add("ourdodate", null);
                ht3.Add("yourpodate", null);

                Hashtable ht4 = new Hashtable();
                ht4.Add("transferable", null);
                ht4.Add("addtosubtotal", null);
                ht4.Add("printout", null);
                ht4.Add("forconsignment", null);


                // ht5 quantities, ht6 costs and ht7 percentages are rounded by the document's
                // decimal settings before they are stored.
                Hashtable ht5 = new Hashtable();
                ht5.Add("qty", null);
                ht5.Add("focqty", null);

                Hashtable ht6 = new Hashtable();
                ht6.Add("unitcost", null);
                ht6.Add("localtotalcost", null);

                Hashtable ht7 = new Hashtable();
                ht7.Add("taxrate", null);

                // ht8 takes multi-line UDF text stored as is, ht9 takes decimal UDFs, and ht10
                // takes integer UDFs; all three are filled only from the UDF list below.
                Hashtable ht8 = new Hashtable();
                Hashtable ht9 = new Hashtable();
                Hashtable ht10 = new Hashtable();

                UDFUtil udf = new UDFUtil(myDBSetting);
                // Detail UDFs are read under the document type plus "DTL" and sorted into the
                // groups by type. Hashtable.Add throws on a duplicate key, so a UDF whose
                // lower-cased name already sits in a group stops the import with an exception.
                var htUDFFields = udf.GetUDF(this.myDocType + "DTL");
                foreach (UDFColumn column in htUDFFields)
                {
                    if (column.Type == UDFType.CheckBox)
                    {
                        ht4.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Date)
                    {
                        ht3.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.MultiLineText)
                    {
                        ht8.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Memo)
                    {
                        ht2.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Text || column.Type == UDFType.List || column.Type == UDFType.MultiText)
                    {
                        ht1.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Decimal)
                    {
                        ht9.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Integer)
                    {
                        ht10.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                }
                string newFieldName;
                foreach (DataColumn col in tempTable.Columns)
                {
                    // Empty cells are skipped, so a blank cell keeps the value the new line
                    // already had.
                    if (row[col].ToString().Length > 0)
                    {
                        bool hasApply = false;
                        newFieldName = columnRow[col].ToString().ToLowerInvariant();
                        // For a package line, a stray ItemCode column is ignored and
                        // PackageDetailItemCode is written as ItemCode instead.
                        if (isPackageDetail)
                        {
                            // does not contain item code, therefore we should translated into ItemCode
                            if (newFieldName == "itemcode")
                                continue;
                            else if (newFieldName == "packagedetailitemcode")
                                newFieldName = "itemcode";
                        }
                        // DataColumnCollection lookups ignore case, so the lower-cased name still
                        // finds a column such as ItemCode. Names with no matching column are
                        // dropped silently.
                        if (detailRow.Table.Columns.Contains(newFieldName))
                        {
                            if (ht1.ContainsKey(newFieldName))
                            {
                                if (newFieldName == "taxtype")
                                {
                                    DataRow drActive = dtTaxType.Rows.Find(row[col]);
                                    if (drActive != null)
                                    {
                                        detailRow[newFieldName] = drActive["TaxType"];
                                    }
                                }
                                else
                                {
                                    // MaxLength is -1 when a column has no limit, so text is cut
                                    // only for a positive size. For example, with MaxLength 10, a
                                    // 12-character value keeps its first 10 characters.
                                    int size = detailRow.Table.Columns[newFieldName].MaxLength;

                                    if (size > 0 && row[col].ToString().Length > size)
                                    {
                                        detailRow[newFieldName] = row[col].ToString().Substring(0, size);
                                    }
                                    else
                                    {
                                        detailRow[newFieldName] = row[col].ToString();
                                    }
                                    hasApply = true;
                                }
                            }
                            else if (ht8.ContainsKey(newFieldName))
                            {
                                detailRow[newFieldName] = row[col].ToString();
                                hasApply = true;
                            }
                            else if (ht2.ContainsKey(newFieldName))
                            {
                                // Memo text is turned into rich text with an Arial font before it
                                // is stored.
                                detailRow[newFieldName] = Rtf.ToArialRichText(row[col].ToString());
                                hasApply = true;
                            }
                            else if (ht3.ContainsKey(newFieldName))
                            {
                                try
                                {
                                    // A date that cannot be read in either format throws in
                                    // ConvertToDateTimeFormat and is reported here.
                                    detailRow[newFieldName] = ConvertToDateTimeFormat(row[col].ToString());
                                }
                                catch
                                {
                                    throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidDateFormat, newFieldName, currentRowIndex)));
                                }
                                hasApply = true;
                            }

                            else if (ht4.ContainsKey(newFieldName))
                            {
                                // The text is read as a boolean and written back in the column's
                                // own boolean text form, so the stored value is normalized
                                // whatever spelling the import used.
                                detailRow[newFieldName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(row[col]));
                                hasApply = true;
                            }
                            else if (ht9.ContainsKey(newFieldName))
                            {
                                try
                                {
                                    detailRow[newFieldName] = DBConvert.ToDecimal(row[col]);
                                    hasApply = true;
                                }
                                catch
                                {
                                    throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, newFieldName, currentRowIndex)));
                                }
                            }
                            else if (ht10.ContainsKey(newFieldName))
                            {
                                try
                                {
                                    detailRow[newFieldName] = DBConvert.ToInt32(row[col]);
                                    hasApply = true;
                                }
                                catch
                                {
                                    throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, newFieldName, currentRowIndex)));
                                }
                            }
                            else if (ht5.ContainsKey(newFieldName))
                            {
                                try
                                {
                                    if (isPackageDetail && newFieldName == "qty")
                                    {
                                        // A package line keeps its quantity in SubQty, so an
                                        // imported Qty is rounded and stored there rather than in
                                        // a Qty column.
                                        detailRow["subqty"] = myDecimalSetting.RoundQuantity(DBConvert.ToDecimal(row[col]));
                                    }
                                    else
                                    {
                                        detailRow[newFieldName] = myDecimalSetting.RoundQuantity(DBConvert.ToDecimal(row[col]));
                                    }
                                    hasApply = true;
                                }
                                catch
                                {
                                    throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, newFieldName, currentRowIndex)));
                                }
                            }
                            else if (ht6.ContainsKey(newFieldName))
                            {
                                try
                                {
                                    detailRow[newFieldName] = myDecimalSetting.RoundCost(DBConvert.ToDecimal(row[col]));
                                    hasApply = true;
                                }
                                catch
                                {
                                    throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, newFieldName, currentRowIndex)));
                                }
                            }
                            else if (ht7.ContainsKey(newFieldName))
                            {
                                try
                                {
                                    detailRow[newFieldName] = myDecimalSetting.RoundPercent(DBConvert.ToDecimal(row[col]));
                                    hasApply = true;
                                }
                                catch
                                {
                                    throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, newFieldName, currentRowIndex)));
                                }
                            }
                            else if (newFieldName == "unitprice")
                            {
                                try
                                {
                                    // Unit price is rounded with the document's own RoundPrice,
                                    // while the subtotal below uses currency rounding.
                                    detailRow["UnitPrice"] = this.RoundPrice(DBConvert.ToDecimal(row[col]));
                                    hasApply = true;
                                }
                                catch
                                {
                                    throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, "UnitPrice", currentRowIndex)));
                                }
                            }
                            else if (newFieldName == "subtotal")
                            {
                                try
                                {
                                    detailRow["Subtotal"] = myDecimalSetting.RoundCurrency(DBConvert.ToDecimal(row[col]));
                                    hasApply = true;
                                }
                                catch
                                {
                                    throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, "SubTotal", currentRowIndex)));
                                }
                            }
                        }
                        if (hasApply)
                            hadApply = true;
                    }
                }
            }
            return hadApply;
        }
        /// <summary>
        /// Applies one name/value row to the master: column 0 names the field, column 1 holds the
        /// value. Rows with an empty value change nothing and return hadApply as it came in.
        /// </summary>
        private bool ImportToMasterTable(bool hadApply, DataRow masterRow, DataRow row, int currentRowIndex)
        {
            if (row[1].ToString().Length > 0)
            {
                // ht1 holds master text fields, truncated to the column's MaxLength; text, list
                // and multi-text UDFs are added to it below.
                Hashtable ht1 = new Hashtable();
                ht1.Add("debtorcode", null);
                ht1.Add("creditorcode", null);
                ht1.Add("debtorname", null);
                ht1.Add("creditorname", null);
                ht1.Add("invaddr1", null);
                ht1.Add("invaddr2", null);
                ht1.Add("invaddr3", null);
                ht1.Add("invaddr4", null);
                ht1.Add("branchcode", null);
                ht1.Add("saleslocation", null);
                ht1.Add("purchaselocation", null);
                ht1.Add("docno", null);
                ht1.Add("displayterm", null);
                ht1.Add("salesagent", null);
                ht1.Add("purchaseagent", null);
                ht1.Add("shipvia", null);
                ht1.Add("shipinfo", null);
                ht1.Add("currencycode", null);
                ht1.Add("memberno", null);
                ht1.Add("description", null);
                ht1.Add("ref", null);
                ht1.Add("remark1", null);
                ht1.Add("remark2", null);
                ht1.Add("remark3", null);
                ht1.Add("remark4", null);
                ht1.Add("attention", null);
                ht1.Add("phone1", null);
                ht1.Add("fax1", null);
                ht1.Add("deliveraddr1", null);
                ht1.Add("deliveraddr2", null);
                ht1.Add("deliveraddr3", null);
                ht1.Add("deliveraddr4", null);
                ht1.Add("salesexemptionno", null);

                // Footer amounts are rounded as currency.
                Hashtable ht2 = new Hashtable();
                ht2.Add("footer1amt", null);
                ht2.Add("footer2amt", null);
                ht2.Add("footer3amt", null);

                Hashtable ht45 = new Hashtable();
                Hashtable ht46 = new Hashtable();
                Hashtable ht47 = new Hashtable();
                Hashtable ht48 = new Hashtable();

                UDFUtil udf = new UDFUtil(myDBSetting);
                // Master UDFs are read under the plain document type and sorted by type into
                // decimal (ht45), integer (ht46), checkbox (ht47) and date (ht48) groups.
                // Hashtable.Add throws if a lower-cased UDF name is already present.
                var htUDFFields = udf.GetUDF(myDocType);
                foreach (UDFColumn column in htUDFFields)
                {
                    if (column.Type == UDFType.CheckBox)
                    {
                        ht47.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Date)
                    {
                        ht48.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Text || column.Type == UDFType.List || column.Type == UDFType.MultiText)
                    {
                        ht1.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Decimal)
                    {
                        ht45.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                    else if (column.Type == UDFType.Integer)
                    {
                        ht46.Add(column.FieldName.ToLowerInvariant(), null);
                    }
                }

                bool hasApply = false;
                string newFieldName = row[0].ToString().ToLowerInvariant();
                // A field called Date is treated as DocDate, so it is set through the DocDate
                // property below.
                if (newFieldName == "date")
                    newFieldName = "docdate";

                if (masterRow.Table.Columns.Contains(newFieldName))
                {
                    if (ht1.ContainsKey(newFieldName))
                    {
                        int size = masterRow.Table.Columns[newFieldName].MaxLength;

                        if (size > 0 && row[1].ToString().Length > size)
                        {
                            masterRow[newFieldName] = row[1].ToString().Substring(0, size);
                        }
                        else
                        {
                            masterRow[newFieldName] = row[1].ToString();
                        }
                        hasApply = true;
                    }
                    else if (ht2.ContainsKey(newFieldName))
                    {
                        try
                        {
                            masterRow[newFieldName] = myDecimalSetting.RoundCurrency(DBConvert.ToDecimal(row[1].ToString()));
                        }
                        catch
                        {
                            throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, newFieldName, currentRowIndex)));
                        }
                        hasApply = true;
                    }
                    else if (ht48.ContainsKey(newFieldName))
                    {
                        try
                        {
                            masterRow[newFieldName] = ConvertToDateTimeFormat(row[1].ToString());
                        }
                        catch
                        {
                            throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidDateFormat, newFieldName, currentRowIndex)));
                        }
                        hasApply = true;
                    }
                    else if (ht45.ContainsKey(newFieldName))
                    {
                        try
                        {
                            masterRow[newFieldName] = DBConvert.ToDecimal(row[1]);
                        }
                        catch
                        {
                            throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, newFieldName, currentRowIndex)));
                        }
                        hasApply = true;
                    }
                    else if (ht46.ContainsKey(newFieldName))
                    {
                        try
                        {
                            masterRow[newFieldName] = DBConvert.ToInt32(row[1]);
                        }
                        catch
                        {
                            throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, newFieldName, currentRowIndex)));
                        }
                        hasApply = true;
                    }
                    else if (ht47.ContainsKey(newFieldName))
                    {
                        masterRow[newFieldName] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.TextToBoolean(row[1]));
                        hasApply = true;
                    }
                    else if (newFieldName == "currencyrate")
                    {
                        try
                        {
                            // The rate is set through the CurrencyRate property instead of being
                            // written straight into the column.
                            CurrencyRate = DBConvert.ToDBDecimal(row[1]);
                        }
                        catch
                        {
                            throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, "CurrencyRate", currentRowIndex)));
                        }
                        hasApply = true;

                    }
                    else if (newFieldName == "totaxcurrencyrate")
                    {
                        try
                        {
                            ToTaxCurrencyRate = DBConvert.ToDBDecimal(row[1]);
                        }
                        catch
                        {
                            throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidNumberFormat, "ToTaxCurrencyRate", currentRowIndex)));
                        }
                        hasApply = true;

                    }
                    else if (newFieldName == "docdate")
                    {
                        try
                        {
                            // A parsed date goes through the DocDate property, whose setter keeps
                            // only the date part.
                            object dt = ConvertToDateTimeFormat(row[1].ToString());
                            if (dt != DBNull.Value)
                            {
                                DocDate = (DateTime)dt;
                            }
                        }
                        catch
                        {
                            throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidDateFormat, "Date", currentRowIndex)));
                        }
                        hasApply = true;
                    }
                }
                // SalesExemptionExpiryDate is handled only when no branch above applied. It is
                // written by its exact column name and parsed as a date.
                if (!hasApply && string.Compare(row[0].ToString(), "SalesExemptionExpiryDate", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    try
                    {
                        masterRow["SalesExemptionExpiryDate"] = ConvertToDateTimeFormat(row[1].ToString());
                    }
                    catch
                    {
                        throw new AppException((Localizer.GetString((Enum)InvoicingStringId.ErrorMessage_InvalidDateFormat, "SalesExemptionExpiryDate", currentRowIndex)));
                    }
                    hasApply = true;
                }
                if (hasApply)
                    hadApply = true;
            }
            return hadApply;
        }
        /// <summary>
        /// Reads the text with the configured short date format first, then with MM/dd/yyyy. If
        /// both fail the parse exception is rethrown, so the caller reports the date.
        /// </summary>
        private object ConvertToDateTimeFormat(string dateTimeString)
        {
            // A new DateTimeFormatInfo is created for each call, so changing its pattern for the
            // retry affects no shared culture.
            System.Globalization.DateTimeFormatInfo dtFormat = new System.Globalization.DateTimeFormatInfo();
            dtFormat.ShortDatePattern = myGeneralSetting.ShortDateFormat;
            try
            {
                // Convert.ToDateTime parses with this provider; the short date pattern guides the
                // order of day, month and year.
                return System.Convert.ToDateTime(dateTimeString, dtFormat);
            }
            catch
            {
                //Try again to input as the general Month/Date/Year format.
                dtFormat.ShortDatePattern = "MM/dd/yyyy";
                return System.Convert.ToDateTime(dateTimeString, dtFormat);
            }
        }

        #endregion

        /// <summary>
        /// Returns the document's UDF record, held in myUDF.
        /// </summary>
        public UDFRecord UDF
		{
			get { return myUDF; }
		}
		/// <summary>
		/// Reads and writes DocNo on the master row, converting to and from DBString so that DBNull
		/// and null strings carry over.
		/// </summary>
		public DBString DocNo
		{
			get { return DBConvert.ToDBString(myRow["DocNo"]); }
			set { myRow["DocNo"] = DBConvert.ToDBObject(value); }
		}
		/// <summary>
		/// The key is only read here; the document has no setter for it.
		/// </summary>
		public long DocKey
		{
			get { return DBConvert.ToInt64(myRow["DocKey"]); }
		}
		/// <summary>
		/// Reads DocDate from the master row. The setter strips the time part, so an imported date
		/// with a time keeps only its date, and an empty value stores DBNull.
		/// </summary>
		public DBDateTime DocDate
		{
			get { return DBConvert.ToDBDateTime(myRow["DocDate"]); }
			set
			{
				if (value.HasValue)
					myRow["DocDate"] = DBConvert.ToDBObject(((DateTime)value).Date);
				else
					myRow["DocDate"] = DBNull.Value;
			}
		}
		/// <summary>
		/// Some master tables lack a DocDate2 column. For those, the getter returns DBNull and the
		/// setter does nothing; otherwise it behaves like DocDate.
		/// </summary>
		public DBDateTime DocDate2
		{
			get 
			{
				if (!myRow.Table.Columns.Contains("DocDate2"))
					return DBNull.Value;
				else
					return DBConvert.ToDBDateTime(myRow["DocDate2"]); 
			}
			set 
			{
				if (myRow.Table.Columns.Contains("DocDate2"))
				{
					if (value.HasValue)
						myRow["DocDate2"] = DBConvert.ToDBObject(((DateTime)value).Date);
					else
						myRow["DocDate2"] = DBNull.Value;
				}
			}
		}
	}
}

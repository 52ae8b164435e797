/*
 * Moves document lines in and out in tabular form: it renders one detail or package-detail row as
 * a tab-separated line, and it loads master, detail and package-detail data from an XML string, a
 * DataSet or tab-delimited text. ImportFromXml parses the XML into a DataSet and hands it to
 * ImportFromDataSet. That method copies the first row of the first table into the master row and
 * each row of the second table into a new detail row, attaching package details by parent key.
 * ImportFromTabDelimitedText turns the text into a table, finds a header row beginning with
 * ItemCode, and sends each later row to one of the private ImportTo helpers according to which
 * code columns hold values. Both import paths suspend grid updates, undo and net total calculation
 * while loading, and restore them in finally blocks.
 */
using System;
using System.Data;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Data;
using CYDETOR.Utils;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Abstract base invoicing document class
    /// </summary>
	public abstract partial class InvoicingDocument : CYDETOR.TelroNex.Document.IImportExport, IDisposable
    {
        /// <summary>
        /// Generate the detail and package detail row, for export to text file or clipboard.
        /// </summary>
        /// <param name="masterRow">The data row of the master.</param>
        /// <param name="r">The data row of detail or package detail.</param>
        /// <param name="strBuilder">The builder that receives the generated line.</param>
        /// <param name="detailUDFCols">The user defined columns of the detail.</param>
        /// <param name="isPackageDetail">Export a package detail.</param>
        private void GenerateDetailAndPackageDetailRow(DataRow masterRow, DataRow r, StringBuilder strBuilder, UDF.UDFColumn[] detailUDFCols, bool isPackageDetail)
        {
            // The line is built left to right: each known column present in the row's table adds
            // its value and a tab, and absent columns add nothing, so the field layout follows the
            // source table's schema. The package-detail item code slot and the NUL-trimmed further
            // description are the exceptions.
            string s = "";

            // Item Code, Package Code or Package Detail Item Code
            if (!isPackageDetail)
            {
                // For a normal detail row, the first three fields are item code, package code and
                // an always-empty package-detail item code slot. The first two appear only when
                // their columns exist.
                if (r.Table.Columns.Contains("ItemCode"))
                    s += Misc.StringHelper.AddDoubleQuoteString(r["ItemCode"].ToString()) + "\t";

                if (r.Table.Columns.Contains("PackageCode"))
                    s += Misc.StringHelper.AddDoubleQuoteString(r["PackageCode"].ToString()) + "\t";

                s += "\t"; // Package Detail Item Code.
            }
            else
            {
                // For a package detail row, the two leading fields are left empty and the item
                // code goes into the third slot. Under a matching header, the import side then
                // sees only a package-detail item code and treats the row as a package detail.
                s += "\t\t"; // Item Code.

                if (r.Table.Columns.Contains("ItemCode"))
                    s += Misc.StringHelper.AddDoubleQuoteString(r["ItemCode"].ToString()) + "\t";
            }

            // Description
            if (r.Table.Columns.Contains("Description"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["Description"].ToString()) + "\t";

            // UOM
            if (r.Table.Columns.Contains("UOM"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["UOM"].ToString()) + "\t";

            // User UOM
            if (r.Table.Columns.Contains("UserUOM"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["UserUOM"].ToString()) + "\t";

            // Batch No
            if (r.Table.Columns.Contains("BatchNo"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["BatchNo"].ToString()) + "\t";

            // Project No
            if (r.Table.Columns.Contains("ProjNo"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["ProjNo"].ToString()) + "\t";

            // Department No
            if (r.Table.Columns.Contains("DeptNo"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["DeptNo"].ToString()) + "\t";

            // Quantity
            if (r.Table.Columns.Contains("Qty"))
            {
                // Numeric values are not quoted; they go through the decimal setting, so the text
                // carries the configured quantity precision.
                decimal qty = CYDETOR.Data.Convert.ToDecimal(r["Qty"]);
                s += ((Settings.BaseDecimalSetting)myDecimalSetting).FormatQuantity(qty) + "\t";
            }

            // FOC Quantity
            if (r.Table.Columns.Contains("FOCQty"))
            {
                decimal qty = CYDETOR.Data.Convert.ToDecimal(r["FOCQty"]);
                s += ((Settings.BaseDecimalSetting)myDecimalSetting).FormatQuantity(qty) + "\t";
            }

            // Unit Price
            if (r.Table.Columns.Contains("UnitPrice"))
            {
                decimal qty = CYDETOR.Data.Convert.ToDecimal(r["UnitPrice"]);

                // A master table with a DebtorCode column selects sales-price formatting,
                // otherwise purchase-price formatting. GetActiveTaxTypeTable uses the same test to
                // choose supply or purchase tax types.
                if (masterRow.Table.Columns.Contains("DebtorCode"))
                    s += ((Settings.BaseDecimalSetting)myDecimalSetting).FormatSalesPrice(qty) + "\t";
                else
                    s += ((Settings.BaseDecimalSetting)myDecimalSetting).FormatPurchasePrice(qty) + "\t";
            }

            // Unit Cost
            if (r.Table.Columns.Contains("UnitCost"))
            {
                decimal qty = CYDETOR.Data.Convert.ToDecimal(r["UnitCost"]);
                s += ((Settings.BaseDecimalSetting)myDecimalSetting).FormatCost(qty) + "\t";
            }

            // Discount
            if (r.Table.Columns.Contains("Discount"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["Discount"].ToString()) + "\t";

            // Sub Total
            if (r.Table.Columns.Contains("SubTotal"))
            {
                decimal qty = CYDETOR.Data.Convert.ToDecimal(r["SubTotal"]);
                s += ((Settings.BaseDecimalSetting)myDecimalSetting).FormatCurrency(qty) + "\t";
            }

            // Local Total Cost
            if (r.Table.Columns.Contains("LocalTotalCost"))
            {
                decimal qty = CYDETOR.Data.Convert.ToDecimal(r["LocalTotalCost"]);
                s += ((Settings.BaseDecimalSetting)myDecimalSetting).FormatCost(qty) + "\t";
            }

            // Tax Type
            if (r.Table.Columns.Contains("TaxType"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["TaxType"].ToString()) + "\t";

            // The tax rate is written in the percent format of the decimal setting.
            if (r.Table.Columns.Contains("TaxRate"))
            {
                decimal qty = CYDETOR.Data.Convert.ToDecimal(r["TaxRate"]);
                s += ((Settings.BaseDecimalSetting)myDecimalSetting).FormatPercent(qty) + "\t";
            }

            // Exemption Number
            if (r.Table.Columns.Contains("SalesExemptionNo"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["SalesExemptionNo"].ToString()) + "\t";

            // Account Number
            if (r.Table.Columns.Contains("AccNo"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["AccNo"].ToString()) + "\t";

            // Delivery Date
            if (r.Table.Columns.Contains("DeliveryDate"))
            {
                // A null delivery date gives an empty field, but the tab is still added so that
                // later fields keep their positions.
                string stringValue = "";
                if (r["DeliveryDate"] != DBNull.Value)
                    stringValue = myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(r["DeliveryDate"]));

                s += stringValue + "\t";
            }

            // Estimated Date
            if (r.Table.Columns.Contains("EstimatedDeliveryDate"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["EstimatedDeliveryDate"].ToString()) + "\t";

            // DO Number
            if (r.Table.Columns.Contains("OurDONo"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["OurDONo"].ToString()) + "\t";

            // DO Date
            if (r.Table.Columns.Contains("OurDODate"))
            {
                string stringValue = "";
                if (r["OurDODate"] != DBNull.Value)
                    stringValue = myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(r["OurDODate"]));

                s += stringValue + "\t";
            }

            // Boolean flags pass through TextToBoolean and bool.ToString, so they appear as "True"
            // or "False" rather than as the stored text.
            if (r.Table.Columns.Contains("Transferable"))
                s += CYDETOR.Data.Convert.TextToBoolean(r["Transferable"]).ToString() + "\t";

            // PO Number
            if (r.Table.Columns.Contains("YourPONo"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["YourPONo"].ToString()) + "\t";

            // PO Date
            if (r.Table.Columns.Contains("YourPODate"))
            {
                string stringValue = "";
                if (r["YourPODate"] != DBNull.Value)
                    stringValue = myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(r["YourPODate"]));

                s += stringValue + "\t";
            }

            if (r.Table.Columns.Contains("AddToSubTotal"))
                s += CYDETOR.Data.Convert.TextToBoolean(r["AddToSubTotal"]).ToString() + "\t";

            if (r.Table.Columns.Contains("PrintOut"))
                s += CYDETOR.Data.Convert.TextToBoolean(r["PrintOut"]).ToString() + "\t";

            if (r.Table.Columns.Contains("ForConsignment"))
                s += CYDETOR.Data.Convert.TextToBoolean(r["ForConsignment"]).ToString() + "\t";

            if (r.Table.Columns.Contains("Location"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["Location"].ToString()) + "\t";

            if (r.Table.Columns.Contains("Numbering"))
                s += Misc.StringHelper.AddDoubleQuoteString(r["Numbering"].ToString()) + "\t";

            // Trailing NUL characters are stripped before quoting, for example "abc\0\0" shrinks
            // from length 5 to 3 and becomes "abc". No tab follows this field; each user-defined
            // value instead writes its own leading tab.
            if (r.Table.Columns.Contains("FurtherDescription"))
            {
                string furtherDescription = r["FurtherDescription"].ToString();
                int i = furtherDescription.Length;
                while ((i > 0) && (furtherDescription[i - 1] == '\0')) i--;
                furtherDescription = furtherDescription.Substring(0, i);

                s += Misc.StringHelper.AddDoubleQuoteString(furtherDescription);
            }

            // User defined columns
            foreach (UDF.UDFColumn udf in detailUDFCols)
            {
                // A user-defined column missing from this row's table is skipped with no
                // placeholder field.
                if (!r.Table.Columns.Contains(udf.FieldName))
                    continue;

                // Text-like types are quoted, while booleans, dates and numbers are written
                // unquoted in their own formats. A type not handled by any branch adds no field at
                // all.
                if (udf.Type == UDFType.Text || udf.Type == UDFType.RowSource || udf.Type == UDFType.Link || udf.Type == UDFType.Dimension)
                    s += "\t" + Misc.StringHelper.AddDoubleQuoteString(r[udf.FieldName].ToString());
                else if (udf.Type == UDFType.MemoText)
                {
                    // Memo text gets the same trailing-NUL trimming as FurtherDescription.
                    string additionalText = r[udf.FieldName].ToString();
                    int i = additionalText.Length;
                    while ((i > 0) && (additionalText[i - 1] == '\0')) i--;
                    additionalText = additionalText.Substring(0, i);

                    s += "\t" + Misc.StringHelper.AddDoubleQuoteString(additionalText);
                }
                else if (udf.Type == UDFType.BooleanCheckBox)
                    s += "\t" + CYDETOR.Data.Convert.TextToBoolean(r[udf.FieldName]).ToString();
                else if (udf.Type == UDFType.DateTime)
                {
                    // A null date gives an empty field after its tab.
                    string dateValue = "";
                    if (r[udf.FieldName] != DBNull.Value)
                        dateValue = myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(r[udf.FieldName]));

                    s += "\t" + dateValue;
                }
                else if (udf.Type == UDFType.Numeric)
                    s += "\t" + CYDETOR.Data.Convert.ToDecimal(r[udf.FieldName]).ToString();
                else if (udf.Type == UDFType.Integer)
                    s += "\t" + CYDETOR.Data.Convert.ToInt32(r[udf.FieldName]).ToString();
            }

            // AppendLine ends the row with the environment newline, so a caller that calls this
            // once per row gets one row per line.
            strBuilder.AppendLine(s);
        }

        /// <summary>
        /// Returns the active tax types that imported rows may use. A detail table with its own
        /// SupplyPurchase column accepts both kinds; otherwise a master with DebtorCode limits them
        /// to 'S' and any other master to 'P'. Callers look rows up with Rows.Find on the tax type
        /// value.
        /// </summary>
        private DataTable GetActiveTaxTypeTable()
        {
            DataTable dt;
            if (mydtDetail.Columns.Contains("SupplyPurchase"))
                dt = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' ORDER BY TaxType", true);
            else if (mydtMaster.Columns.Contains("DebtorCode"))
                dt = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='S' ORDER BY TaxType", true);
            else
                dt = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType", true);

            // With case sensitivity off, Rows.Find matches a tax type whatever its casing, for
            // example "abc" finds "ABC". Callers then copy the stored casing from the found row.
            dt.CaseSensitive = false;

            return dt;
        }

        /// <summary>
        /// Import the data into the document from an xml string.
        /// </summary>
        /// <param name="xmlString">The xml string of the data set to import.</param>
        /// <param name="wholeDocument">Also import data from the Master table.</param>
        public void ImportFromXml(string xmlString, bool wholeDocument)
        {
            // The XML is read with DTD processing prohibited and no resolver, so a document
            // containing a DTD fails to load and no outside resources are fetched. The reader and
            // the DataSet are disposed after the import, whether it returns or throws;
            // ImportFromDataSet copies values into the document's own tables before then.
            DataSet d = new DataSet();
            System.IO.StringReader reader = new System.IO.StringReader(xmlString);
            try
            {
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                settings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reader, settings))
                    d.ReadXml(xmlReader, XmlReadMode.Auto);
                ImportFromDataSet(d, wholeDocument);
            }
            finally
            {
                reader.Dispose();
                d.Dispose();
            }
        }

        /// <summary>
        /// Import the data into the document from an DataSet.
        /// </summary>
        /// <param name="newDataSet">The data set to import.</param>
        /// <param name="wholeDocument">Also import data from the Master table.</param>
        public void ImportFromDataSet(DataSet newDataSet, bool wholeDocument)
        {
            // Import is refused up front in View mode, before any table is touched.
            if (myAction == Action.View)
                throw new InvalidOperationException("Cannot import into a document which is in View mode.");

            // Nothing is imported unless the first table carries the master table name; any other
            // layout returns without a change or an error.
            if ((newDataSet.Tables.Count > 0) && (newDataSet.Tables[0].TableName == MasterTableName))
            {
                if (wholeDocument && (newDataSet.Tables.Count > 0))
                {
                    // Only the first source master row is used. A column is copied when
                    // CanCopyMasterField allows it and the document's master table has a column of
                    // the same name, and the value is written into myRow by index.
                    mydtMaster.BeginLoadData();
                    try
                    {
                        DataTable dtMaster = newDataSet.Tables[0];
                        if (dtMaster.Rows.Count > 0)
                        {
                            DataRow drMaster = dtMaster.Rows[0];
                            foreach (DataColumn c in dtMaster.Columns)
                                if (CanCopyMasterField(c.ColumnName))
                                {
                                    int i = mydtMaster.Columns.IndexOf(c.ColumnName);
                                    if (i >= 0)
                                    {
                                        bool retVal = true;
                                        // Agent codes are checked against active agents in the
                                        // database. For example, an imported SalesAgent that is
                                        // unknown or inactive has a count of 0, so the master
                                        // field is set to DBNull instead of the imported code.
                                        if (c.ColumnName == "SalesAgent")
                                            retVal = CYDETOR.Data.Convert.ToInt32(myDBSetting.ExecuteScalar("Select Count(*) From SalesAgent Where SalesAgent = ? AND IsActive = 'T'", drMaster[c])) > 0;
                                        else
                                            if (c.ColumnName == "PurchaseAgent")
                                                retVal = CYDETOR.Data.Convert.ToInt32(myDBSetting.ExecuteScalar("Select Count(*) From PurchaseAgent Where PurchaseAgent = ? AND IsActive = 'T'", drMaster[c])) > 0;

                                        if ((c.ColumnName == "SalesAgent" && retVal == false) || (c.ColumnName == "PurchaseAgent" && retVal == false))
                                            myRow[i] = DBNull.Value;
                                        else
                                            myRow[i] = drMaster[c];
                                     }
                                }
                        }
                    }
                    finally
                    {
                        mydtMaster.EndLoadData();
                    }
                }

                // The second table is treated as the detail table whatever its name.
                if (newDataSet.Tables.Count > 1)
                {
                    DataTable dtTaxType = GetActiveTaxTypeTable();

                    DataTable dtDetail = newDataSet.Tables[1];
                    // Sorting the view by Seq, when that column exists, makes the new detail rows
                    // follow the source order rather than the table's storage order.
                    DataView dv = dtDetail.DefaultView;
                    if (dtDetail.Columns.IndexOf("Seq") >= 0)
                        dv.Sort = "Seq";

                    // Package details are optional and looked up by name. Without them, package
                    // rows import as plain details.
                    DataTable dtPackageDetail = newDataSet.Tables.Contains(PackageDetailTableName) ? newDataSet.Tables[PackageDetailTableName] : null;
                    mydtDetail.BeginLoadData();
                    // Grid updates, undo and net total calculation stay off for the whole detail
                    // loop. The finally block turns them back on in reverse order even if a row
                    // fails.
                    SuspendGridUpdateAndUndo(true);
                    DisableCalcNetTotal();
                    try
                    {
                        // Copy the detail
                        for (int j = 0; j < dv.Count; j++)
                        {
                            DataRowView drView = dv[j];
                            // The target row is created lazily, when the first copyable column
                            // that also exists in the document is met. A source row with no such
                            // column adds no detail, and its package details are skipped because
                            // dr stays null.
                            DataRow dr = null;

                            foreach (DataColumn c in dtDetail.Columns)
                                if (CanCopyDetailField(c.ColumnName))
                                {
                                    int i = mydtDetail.Columns.IndexOf(c.ColumnName);
                                    if (i >= 0)
                                    {
                                        if (dr == null)
                                        {
                                            InternalAddNormalDetail();
                                            dr = mydtDetail.Rows[mydtDetail.Rows.Count - 1];
                                        }
                                        // Read-only target columns keep their values, but the
                                        // AccNo check below still runs for them.
                                        if (!mydtDetail.Columns[i].ReadOnly)
                                        {
                                            // The column name is compared case-insensitively. An
                                            // imported tax type that is not an active tax type for
                                            // this document is dropped, so the new row keeps its
                                            // default tax type.
                                            if (string.Compare(c.ColumnName, "TaxType", true) == 0)
                                            {
                                                DataRow taxRow = dtTaxType.Rows.Find(drView[c.ColumnName]);
                                                if (taxRow != null)
                                                    dr[i] = taxRow["TaxType"];
                                            }
                                            else
                                                dr[i] = drView[c.ColumnName];
                                        }
                                        // UpdateDetailAccountNo runs only when BonusPoint exists
                                        // on exactly one side, in the document's detail table or
                                        // in the source detail table. When both have it or neither
                                        // does, the imported AccNo stands as copied.
                                        if (c.ColumnName == "AccNo")
                                            if ((dr.Table.Columns.Contains("BonusPoint") && (!dtDetail.Columns.Contains("BonusPoint"))) ||
                                                (!dr.Table.Columns.Contains("BonusPoint")) && dtDetail.Columns.Contains("BonusPoint"))

                                                UpdateDetailAccountNo(dr);
                                    }
                                }

                            // Copy the package detail
                            if ((dr != null) && (dtPackageDetail != null))
                            {
                                // Package details are matched by ParentDtlKey against the source
                                // row's own Dtlkey, not the new row's key, and are ordered by Seq.
                                DataRow[] packages = dtPackageDetail.Select(string.Format("ParentDtlKey = {0}", 
                                    CYDETOR.Data.Convert.ToInt64(drView["Dtlkey"])), "Seq Asc");

                                // Pairs of new DtlKey and imported TaxableAmt are collected here.
                                // They are applied in a second pass, after every package detail of
                                // this row has been added and given its other values.
                                DataTable packageTaxableInfoTable = new DataTable();
                                packageTaxableInfoTable.Columns.Add("DtlKey", typeof(long));
                                packageTaxableInfoTable.Columns.Add("TaxableAmt", typeof(decimal));

                                if (packages.Length > 0)
                                {
                                    // Clear the Supply/Purchase and tax type if it is a package, and use the
                                    // Supply/Purchase and tax type of package details instead.
                                    if (dr.Table.Columns.Contains("SupplyPurchase"))
                                        dr["SupplyPurchase"] = DBNull.Value;
                                    if (dr.Table.Columns.Contains("TaxType"))
                                        dr["TaxType"] = DBNull.Value;
                                }

                                foreach (DataRow ipd in packages)
                                {
                                    // Each package detail is attached to the key of the newly
                                    // added detail row, so the source keys never reach the
                                    // document.
                                    InvoicingPackageDetailRecord r = InternalAddPackageDetail(
                                        CYDETOR.Data.Convert.ToInt64(dr["Dtlkey"]));

                                    r.ItemCode = CYDETOR.Data.Convert.ToDBString(ipd["ItemCode"]);
                                    r.Description = CYDETOR.Data.Convert.ToDBString(ipd["Description"]);
                                    r.FurtherDescription = CYDETOR.Data.Convert.ToDBString(ipd["FurtherDescription"]);
                                    r.UOM = CYDETOR.Data.Convert.ToDBString(ipd["UOM"]);
                                    // The source SubQty column feeds the package detail's Qty.
                                    r.Qty = CYDETOR.Data.Convert.ToDBDecimal(ipd["SubQty"]);
                                    r.UnitPrice = CYDETOR.Data.Convert.ToDBDecimal(ipd["UnitPrice"]);

                                    // Only take over the tax type if it is still an active tax type.
                                    if (dtTaxType.Rows.Find(ipd["TaxType"]) != null)
                                        r.TaxType = CYDETOR.Data.Convert.ToDBString(ipd["TaxType"]);

                                    // Tax adjustments are copied as imported and are not
                                    // recomputed here.
                                    r.TaxAdjustment = CYDETOR.Data.Convert.ToDBDecimal(ipd["TaxAdjustment"]);
                                    r.LocalTaxAdjustment = CYDETOR.Data.Convert.ToDBDecimal(ipd["LocalTaxAdjustment"]);

                                    DataRow rw = packageTaxableInfoTable.NewRow();
                                    rw["DtlKey"] = r.DtlKey;
                                    rw["TaxableAmt"] = ipd["TaxableAmt"];
                                    packageTaxableInfoTable.Rows.Add(rw);
                                }

                                foreach (DataRow row in packageTaxableInfoTable.Rows)
                                {
                                    // Each collected key is looked up again in the document's
                                    // package detail table. A key that is no longer found is
                                    // skipped, and a found row is wrapped in a record before its
                                    // TaxableAmt is set.
                                    DataRow rw = mydtPackageDetail.Rows.Find(CYDETOR.Data.Convert.ToInt64(row["Dtlkey"]));
                                    if (rw != null)
                                        CreateInvoicingPackageDetailRecord(rw).TaxableAmt = CYDETOR.Data.Convert.ToDBDecimal(row["TaxableAmt"]);
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Net total calculation is re-enabled before the grid and undo resume, and
                        // the detail table leaves load mode last.
                        EnableCalcNetTotal();
                        ResumeGridUpdateAndUndo(true);
                        mydtDetail.EndLoadData();
                    }
                }
            }
        }

        /// <summary>
        /// Import the data into the document from a tab delimited text.
        /// </summary>
        /// <param name="tabText">The tab delimited text.</param>
        /// <param name="wholeDocument">Also import data into the Master table.</param>
        public bool ImportFromTabDelimitedText(string tabText, bool wholeDocument)
        {
            // Text that parses into fewer than two columns is rejected with false before anything
            // in the document changes.
            DataTable dtTemp = Misc.StringHelper.TabDelimittedTextToDataTable(tabText);
            if (dtTemp.Columns.Count < 2) return false;

            bool hadApply = false;

            // The master table is assumed to hold a row, and its first row is the one
            // ImportToMasterTable updates.
            DataTable dtMaster = myDataSet.Tables[MasterTableName];
            DataRow masterRow = dtMaster.Rows[0];

            SuspendGridUpdateAndUndo(true);

            DisableCalcNetTotal();
            try
            {
                for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                    DataRow row = dtTemp.Rows[i];
                    // The flag is passed through every helper and returned updated, so the final
                    // result reflects all rows. ImportToMasterTable receives each row up to and
                    // including the header row, because the loop breaks after the details below
                    // the first header.
                    if (wholeDocument) hadApply = ImportToMasterTable(hadApply, masterRow, row, i);
                    // The header row is the first row whose first cell is "ItemCode" in any
                    // casing. Its cells name the columns of every row below it, and if no such row
                    // exists no detail is imported.
                    if (string.Compare(row[0].ToString(), "ItemCode", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        DataRow columnRow = row;
                        // Holds the parent detail key for the next row only. Each inner iteration
                        // reads it into parentDtlKey and resets it to -1, so a package parent key
                        // is carried across one row at a time.
                        long pendingPackeageParentDtlKey = -1;

                        for (int j = (i + 1); j < dtTemp.Rows.Count; j++)
                        {
                            string itemCode = "", packageCode = "", packageDetailItemCode = "";
                            string nextItemCode = "", nextPackageCode = "", nextPackageDetailItemCode = "";

                            DataRow tempRow = dtTemp.Rows[j];
                            DataRow nextRow = null;

                            long parentDtlKey = pendingPackeageParentDtlKey;
                            pendingPackeageParentDtlKey = -1;

                            // A one-row lookahead tells whether the next row is a lone
                            // package-detail row. The last row has no next row, so its next codes
                            // stay empty.
                            if (dtTemp.Rows.Count > (j + 1))
                                nextRow = dtTemp.Rows[j + 1];

                            // Header cells are lowercased so code columns are recognised whatever
                            // their casing in the header.
                            foreach (DataColumn c in dtTemp.Columns)
                            {
                                string s = columnRow[c].ToString().ToLowerInvariant();
                                if (s == "itemcode")
                                {
                                    itemCode = tempRow[c].ToString();
                                    if (nextRow != null)
                                        nextItemCode = nextRow[c].ToString();
                                }
                                else
                                    if (s == "packagecode")
                                    {
                                        packageCode = tempRow[c].ToString();
                                        if (nextRow != null)
                                            nextPackageCode = nextRow[c].ToString();
                                    }
                                    else
                                        if (s == "packagedetailitemcode")
                                        {
                                            packageDetailItemCode = tempRow[c].ToString();
                                            if (nextRow != null)
                                                nextPackageDetailItemCode = nextRow[c].ToString();
                                        }
                            }

                            // For example, a package code row followed by a row holding only a
                            // package-detail item code goes through ImportToPackageMasterTable,
                            // which stores the new parent key for the next row. Each further
                            // package-detail-only row passes that key on. A package code row not
                            // followed that way goes through ImportToPackageMasterDetailTable, and
                            // a package-detail row with no pending parent, or a row with no codes,
                            // becomes a normal detail.
                            if (itemCode != "")
                                hadApply = ImportToDetailTable(dtTemp, hadApply, j, columnRow);
                            else if (packageCode != "")
                            {
                                if (nextItemCode == "" && nextPackageCode == "" && nextPackageDetailItemCode != "")
                                    hadApply = ImportToPackageMasterTable(ref pendingPackeageParentDtlKey, packageCode, 
                                        dtTemp, hadApply, j, columnRow);
                                else
                                    hadApply = ImportToPackageMasterDetailTable(packageCode, dtTemp, hadApply, j, columnRow);
                            }
                            else if ((packageDetailItemCode != "") && (parentDtlKey != -1))
                            {
                                hadApply = ImportToPackageDetailTable(parentDtlKey, dtTemp, hadApply, j, columnRow);
                                if (nextItemCode == "" && nextPackageCode == "" && nextPackageDetailItemCode != "")
                                    pendingPackeageParentDtlKey = parentDtlKey;
                            }
                            else
                                hadApply = ImportToDetailTable(dtTemp, hadApply, j, columnRow);
                        }
                        // Only the block under the first header is processed, and later rows were
                        // already consumed by the inner loop.
                        break;
                    }
                }
            }
            finally
            {
                // Calculation, grid updates and undo are restored even when a row throws. This
                // path does not put the detail table into load mode.
                EnableCalcNetTotal();
                ResumeGridUpdateAndUndo(true);
            }

            return hadApply;
        }

        /// <summary>
        /// Adds a plain detail row and fills it from the text row. If InternalAddNormalDetail gives
        /// no record, a null row is passed on to the shared overload.
        /// </summary>
        private bool ImportToDetailTable(DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            DataRow drTemp = null;
            InvoicingCommonDetailRecord r = InternalAddNormalDetail();
            if (r != null)
                drTemp = r.DataRow;

            return ImportToDetailTable(drTemp, tempTable, hadApply, currentRowIndex, columnRow, false);
        }

        /// <summary>
        /// An unknown package code returns before any row is added and leaves dtlKey at the -1 the
        /// caller set. The package-detail rows that follow then fall through to normal details.
        /// </summary>
        private bool ImportToPackageMasterTable(ref long dtlKey, string packageCode, DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            object o = myDBSetting.ExecuteScalar("Select DocKey From Package Where PackageCode=?", packageCode);
            if (o == null)
                return hadApply;

            DataRow drTemp = null;
            InvoicingCommonDetailRecord r = InternalAddNormalDetail();
            if (r != null)
            {
                drTemp = r.DataRow;
                // The parent row takes the package's DocKey, and its SupplyPurchase and TaxType
                // are cleared, as in the DataSet import, so tax comes from the package details.
                drTemp["PackageDocKey"] = (long)o;
                if (drTemp.Table.Columns.Contains("SupplyPurchase"))
                    drTemp["SupplyPurchase"] = DBNull.Value;
                if (drTemp.Table.Columns.Contains("TaxType"))
                    drTemp["TaxType"] = DBNull.Value;
            }

            hadApply = ImportToDetailTable(drTemp, tempTable, hadApply, currentRowIndex, columnRow, false);
            // The new row's key goes back through the ref parameter so the caller can attach the
            // next package-detail row to it.
            dtlKey = r.DtlKey;

            return hadApply;
        }

        /// <summary>
        /// Used when a package code row is not followed by a lone package-detail row. The package
        /// is added by code through InternalAddPackage, and the text row's values are then applied
        /// to the resulting row.
        /// </summary>
        private bool ImportToPackageMasterDetailTable(string packageCode, DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            DataRow drTemp = null;
            InvoicingCommonDetailRecord r = InternalAddPackage(packageCode);
            if (r != null)
                drTemp = r.DataRow;

            return ImportToDetailTable(drTemp, tempTable, hadApply, currentRowIndex, columnRow, false);
        }

        /// <summary>
        /// Adds a package detail under the given parent key. The final true tells the shared
        /// overload that the row is a package detail.
        /// </summary>
        private bool ImportToPackageDetailTable(long parentDtlKey, DataTable tempTable, bool hadApply, int currentRowIndex, DataRow columnRow)
        {
            DataRow drTemp = null;
            InvoicingPackageDetailRecord r = InternalAddPackageDetail(parentDtlKey);
            if (r != null)
                drTemp = r.DataRow;

            return ImportToDetailTable(drTemp, tempTable, hadApply, currentRowIndex, columnRow, true);
        }
    }
}
